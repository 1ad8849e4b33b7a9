// Stand-in for the editor's driver base library (ComSystem.BaseClasses.EditDriver), written from what src/ calls.
using System;
using System.Collections;
using System.Windows.Forms;

namespace ComSystem.BaseClasses.EditDriver
{
	/// <summary>
	/// Device-address screen: device type, address and a keypad that types into the address.
	/// </summary>
	public class DeviceControl : DriverControl
	{
		/// <summary>Device code to device name.</summary>
		protected Hashtable m_Tbl;
		ComboBox m_Type = new ComboBox();
		TextBox m_Address = new TextBox();
		string m_Separator;

		public DeviceControl()
		{
			string keys = "789A456B123C0DEF";
			string[] others = { "Back", "Clr", "Sep" };

			m_Type.Name = "ComboDeviceType";
			m_Type.DropDownStyle = ComboBoxStyle.DropDownList;
			m_Type.SetBounds(0, 0, 100, 21);
			m_Address.Name = "EditAddress";
			m_Address.SetBounds(110, 0, 120, 21);
			Controls.Add(m_Type);
			Controls.Add(m_Address);
			for (int i = 0; i < keys.Length + others.Length; i++)
			{
				Button btn = new Button();
				btn.Text = i < keys.Length ? keys.Substring(i, 1) : others[i - keys.Length];
				btn.Name = "Btn" + btn.Text;
				btn.SetBounds(i % 4 * 45, 30 + i / 4 * 30, 42, 27);
				btn.Click += new EventHandler(Key_Click);
				Controls.Add(btn);
			}
			SetSeparator("");
		}

		/// <summary>Sets the separator that BtnSep types and shows.</summary>
		public void SetSeparator(string separator)
		{
			m_Separator = separator;
			ControlGet("BtnSep").Text = separator;
			ControlShow("BtnSep", separator != "");
		}

		void Key_Click(object sender, EventArgs e)
		{
			string key = ((Control)sender).Name.Substring(3);
			string text = m_Address.Text;

			if (key == "Back")
				m_Address.Text = text.Substring(0, Math.Max(text.Length - 1, 0));
			else if (key == "Clr")
				m_Address.Text = "";
			else
				m_Address.Text = text + (key == "Sep" ? m_Separator : key);
		}

		/// <summary>Shows "dev,address" as the device-type entry it starts with and the rest as the address.</summary>
		public override UInt32 DoDataExchange(bool bSave)
		{
			string addr = m_api["dev,address"] as string;

			if (bSave)
			{
				m_api["dev,address"] = m_Type.Text + m_Address.Text;
				return 0;
			}
			foreach (string v in m_Type.Items)
			{
				if (addr != null && addr.StartsWith(v))
				{
					m_Type.SelectedItem = v;
					m_Address.Text = addr.Substring(v.Length);
					return 0;
				}
			}
			return 0xFFFFFFFF;
		}
	}
}
