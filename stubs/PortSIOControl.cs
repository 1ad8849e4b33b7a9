// Stand-in for the editor's driver base library (ComSystem.BaseClasses.EditDriver), written from what src/ calls.
using System;
using System.Windows.Forms;

namespace ComSystem.BaseClasses.EditDriver
{
	/// <summary>
	/// Serial-port screen; as it stands, the machine station's SIO part, which exchanges the station number.
	/// </summary>
	public class PortSIOControl : DriverControl
	{
		public PortSIOControl()
		{
			AddGroup(0, "Type", "rdRS232c", "RS-232C", "rdRS422_2", "RS-422 2-wire", "rdRS422_4", "RS-422 4-wire");
			AddGroup(50, "Data length", "rdLength7", "7 bits", "rdLength8", "8 bits");
			AddGroup(100, "Parity", "rdParityNone", "No parity", "rdParityEven", "Even parity", "rdParityOdd", "Odd parity");
			AddGroup(150, "Stop bits", "rdStop1", "1 stop bit", "rdStop2", "2 stop bits");
			AddGroup(200, "Flow control", "rdFlowNone", "No flow", "rdFlowXONXOFF", "XON/XOFF", "rdFlowEr", "ER");

			ComboBox cbSpeed = new ComboBox();
			cbSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
			AddField(0, "Speed", "cbSpeed", cbSpeed);
			AddField(30, "Timeout", "udTimeout", new NumericUpDown());
			AddField(60, "Retry", "udRetry", new NumericUpDown());
			AddField(90, "TX wait", "udTxWait", new NumericUpDown());
			AddField(120, "Station", "udStation", new NumericUpDown()).Name = "lbStation";

			Size = new System.Drawing.Size(510, 250);
			Button bnDefault = new Button();
			bnDefault.Name = "bnDefault";
			bnDefault.Text = "Default";
			bnDefault.SetBounds(340, 160, 75, 23);
			Controls.Add(bnDefault);
		}

		/// <summary>A GroupBox at y holding radios given as name, text pairs.</summary>
		void AddGroup(int y, string title, params string[] radios)
		{
			GroupBox box = new GroupBox();
			box.Text = title;
			box.SetBounds(0, y, 330, 45);
			for (int i = 0; i < radios.Length; i += 2)
			{
				RadioButton rd = new RadioButton();
				rd.Name = radios[i];
				rd.Text = radios[i + 1];
				rd.SetBounds(8 + i / 2 * 105, 17, 105, 22);
				box.Controls.Add(rd);
			}
			Controls.Add(box);
		}

		/// <summary>A labelled field at y in the right column; returns the label.</summary>
		Label AddField(int y, string title, string name, Control field)
		{
			Label label = new Label();
			label.Text = title;
			label.SetBounds(340, y + 3, 60, 20);
			field.Name = name;
			field.SetBounds(400, y, 100, 21);
			NumericUpDown ud = field as NumericUpDown;
			if (ud != null)
				ud.Maximum = 99999;
			Controls.Add(label);
			Controls.Add(field);
			return label;
		}

		/// <summary>Exchanges the station number.</summary>
		public override UInt32 DoDataExchange(bool bSave)
		{
			DDX_Text(bSave, "udStation", "[node],station");
			return 0;
		}
	}
}
