/*
 * Takes a settings group and key=value pairs from the command line and opens that group's screen
 * from the CSTCRZM3 property class inside a modal dialog. The pairs go into the screen's settings
 * store before ControlInitialize and the first load, so the screen shows them. If the user
 * confirms with OK, the program prints the stored address and the serial and node summaries.
 */
using System;
using System.Windows.Forms;
using ComSystem.BaseClasses.EditDriver;
using DriverProperty = ComSystem.Drivers.CSTCRZM3.DriverProperty;

namespace Example
{
	/// <summary>
	/// Does the editor's part: opens one group's settings screen of the CSTCRZM3 driver.
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("Usage: Example GROUP [key=value ...]");
				return 1;
			}
			DriverProperty property = new DriverProperty();
			Console.WriteLine("{0} ({1})", property.GetPropertyName(1), property.GetPropertyMakerName(1));

			DriverControl control = property.NewGUI(1, args[0]) as DriverControl;
			if (control == null)
			{
				Console.WriteLine("No screen for group {0}", args[0]);
				return 1;
			}
			DriverAPI api = control.DriverAPIs;
			for (int i = 1; i < args.Length; i++)
			{
				int eq = args[i].IndexOf('=');
				// The key is the text before the first '=' and the value is the rest, so
				// "dev,address=DT5" stores "DT5" under "dev,address".
				api[args[i].Substring(0, eq)] = args[i].Substring(eq + 1);
			}
			// Convert.ToUInt16 turns a missing "dev,model" (null) into model 0.
			control.ControlInitialize(args[0], Convert.ToUInt16(api["dev,model"]), (string)api["dev,address"]);
			control.DoDataExchange(false);

			Form form = new Form();
			Button ok = new Button();
			Button cancel = new Button();
			form.Text = args[0];
			ok.Text = "OK";
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			// Places OK and Cancel 80 pixels apart at the right edge, 8 pixels below the screen.
			ok.Location = new System.Drawing.Point(control.Width - 160, control.Bottom + 8);
			cancel.Location = new System.Drawing.Point(control.Width - 80, control.Bottom + 8);
			// As in the editor, the screen stays open until its settings save.
			ok.Click += delegate
			{
				// OK closes the dialog only when the save returns 0. A failed save keeps the
				// dialog open, and the user can still leave with Cancel.
				if (control.DoDataExchange(true) == 0)
					form.DialogResult = DialogResult.OK;
			};
			form.Controls.AddRange(new Control[] { control, ok, cancel });
			form.ClientSize = new System.Drawing.Size(control.Width, ok.Bottom + 8);
			if (form.ShowDialog() != DialogResult.OK)
				return 0;

			Console.WriteLine("dev,address: {0}", api["dev,address"]);
			Console.WriteLine("[sio,summary]: {0}", property.GetPropertySummary(1, "[sio,summary]"));
			Console.WriteLine("[node,summary]: {0}", property.GetPropertySummary(1, "[node,summary]"));
			return 0;
		}
	}
}
