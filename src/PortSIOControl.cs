/*
 * Sets up the serial port settings page. The constructor replaces the speed choices with five baud
 * rates, hides the station controls and moves the default button to the bottom-right corner.
 * DoDataExchange ties each radio button, the speed combo and the three numeric fields to "[sio]"
 * keys through the base DDX helpers, in whichever direction bSave selects.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace ComSystem.Drivers.CSTCRZM3
{
#pragma warning disable 1591
    public class PortSIOControl : ComSystem.BaseClasses.EditDriver.PortSIOControl
    {
        private System.ComponentModel.IContainer components;
        
        public PortSIOControl()
        {
            InitializeComponent();


            ComboBox cbSpeed = (ComboBox)ControlGet("cbSpeed");

            // Clearing first drops any speeds the base class put in, leaving exactly these five.
            cbSpeed.Items.Clear();
            cbSpeed.Items.AddRange(new object[] {
            "9600",		//BaudRate 9600
            "19200",	//BaudRate 19200
            "38400",	//BaudRate 38400
            "57600",	//BaudRate 57600
            "115200"	//BaudRate 115200
            });

            // Station number is not used on this page, so its label and up-down control are
            // hidden.
            ControlShow("lbStation", false);
            ControlShow("udStation", false);

            // SIO設定デフォルトボタン
            Button btn;
            btn = (Button)ControlGet("bnDefault");
            // Puts the button's bottom-right corner on the control's bottom-right corner.
            btn.Location = new System.Drawing.Point(this.Size.Width - btn.Size.Width,
                                                    this.Size.Height - btn.Size.Height);
        }

        /// <summary>
        /// リソースのクリーンアップを行います。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			ResourceManager resources = new ResourceManager(typeof(PortSIOControl));
            // 
            // PortSIOControl
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PortSIOControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        }

        public override UInt32 DoDataExchange(bool bSave)
        {

			// Each radio button is tied to one value of a shared key, so the buttons for "siotype"
			// stand for "1", "2" and "4".
			DDX_Radio(bSave, "rdRS232c", string.Format("[sio],{0}", "siotype"), "1");
			DDX_Radio(bSave, "rdRS422_2", string.Format("[sio],{0}", "siotype"), "2");
			DDX_Radio(bSave, "rdRS422_4", string.Format("[sio],{0}", "siotype"), "4");

            // The five codes line up in order with the five speeds added in the constructor, so
            // "9600" pairs with "0096" and "115200" with "1152". Both lists must keep the same
            // order and length.
            DDX_Combo(bSave, "cbSpeed", string.Format("[sio],{0}", "speed"), 
                new string[] { "0096", "0192", "0384", "0576", "1152" });

			DDX_Radio(bSave, "rdLength7", string.Format("[sio],{0}", "length"), "1");
			DDX_Radio(bSave, "rdLength8", string.Format("[sio],{0}", "length"), "2");

			DDX_Radio(bSave, "rdParityNone", string.Format("[sio],{0}", "parity"), "1");
			DDX_Radio(bSave, "rdParityEven", string.Format("[sio],{0}", "parity"), "2");
			DDX_Radio(bSave, "rdParityOdd", string.Format("[sio],{0}", "parity"), "4");

			DDX_Radio(bSave, "rdStop1", string.Format("[sio],{0}", "stop"), "1");
			DDX_Radio(bSave, "rdStop2", string.Format("[sio],{0}", "stop"), "2");

			DDX_Radio(bSave, "rdFlowNone", string.Format("[sio],{0}", "flow"), "1");
			DDX_Radio(bSave, "rdFlowXONXOFF", string.Format("[sio],{0}", "flow"), "2");
			DDX_Radio(bSave, "rdFlowEr", string.Format("[sio],{0}", "flow"), "4");

			DDX_Text(bSave, "udTimeout", string.Format("[sio],{0}", "timeout"));
			DDX_Text(bSave, "udRetry", string.Format("[sio],{0}", "retry"));
			DDX_Text(bSave, "udTxWait", string.Format("[sio],{0}", "txwait"));


            // Returns 0 whatever the controls hold; this method does no checking of its own.
            return 0;
        }
    }
#pragma warning restore 1591
}
