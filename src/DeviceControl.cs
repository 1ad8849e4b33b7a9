/*
 * Edits a device address as a device type picked from a combo box plus an address typed into a
 * text box, for the system, bit and word device groups. ControlInitialize fills the combo and the
 * m_Tbl map from device code to type name for the current group. Changing the selection puts in a
 * starting address and turns the address box and on-screen keypad on or off. DoDataExchange on
 * save joins the type and address text, checks it by parsing and re-formatting it through m_api,
 * and stores the result under "dev,address"; on load it parses the stored address, finds the type
 * name from the device code and splits the string back into the two controls. ControlInitialize
 * has to run before DoDataExchange, because exchange fails while m_Tbl is empty.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

namespace ComSystem.Drivers.CSTCRZM3
{
#pragma warning disable 1591
    public class DeviceControl : ComSystem.BaseClasses.EditDriver.DeviceControl
	{
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cached once in the constructor and used by the selection handler and by DoDataExchange.
        /// </summary>
        ComboBox m_ComboDeviceType;
        TextBox EditAddress;

		public DeviceControl()
		{
			InitializeComponent();

            // Starts empty and is filled only by ControlInitialize, so DoDataExchange returns
            // failure until that has run for a known group.
            m_Tbl = new Hashtable();
            m_ComboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
            // The handler is attached once here, so each later selection change resets the address
            // text and the enabled state.
            m_ComboDeviceType.SelectedIndexChanged += new EventHandler(ComboDeviceType_SelectedIndexChanged);
            EditAddress = (TextBox)ControlGet("EditAddress");
		}

		/// <summary>
		/// リソースのクリーンアップを行います。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(DeviceControl));
            // 
            // DeviceControl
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
            this.Name = "DeviceControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        }

        /// <summary>
        /// An unknown strGroup adds nothing, which leaves both the combo and m_Tbl empty.
        /// </summary>
        public override void ControlInitialize(string strGroup, UInt16 usModel, string strAddress)
        {
            ComboBox cb = (ComboBox)ControlGet("ComboDeviceType");

            switch (strGroup)
            {
                case "guidsystemdevice":	//システム
                    cb.Items.Add("SLIN");
                    // The keys must equal the 16-bit code that DoDataExchange reads from bytes 2
                    // and 3 of a parsed device item, or a stored address cannot be shown again.
                    m_Tbl[0x80] = "SLIN";	//	入力局番
                    break;

                case "guibitdevice":	//ビットデバイス
                    cb.Items.Add("SLIN");
                    m_Tbl[0x80] = "SLIN";	//	入力局番

                    cb.Items.Add("SLOUT");
                    m_Tbl[0x81] = "SLOUT";	//	出力局番

                    cb.Items.Add("STATE");
                    m_Tbl[0xE0] = "STATE";	//	状態

                    //アドレス区切り表示の設定
                    SetSeparator(".");
                    break;

                case "guiworddevice":	//ワードデバイス
                    cb.Items.Add("SLIN");
                    m_Tbl[0x80] = "SLIN";	//	入力局番

                    cb.Items.Add("SLOUT");
                    m_Tbl[0x81] = "SLOUT";	//	出力局番

                    cb.Items.Add("DT");
                    m_Tbl[0x60] = "DT";	//	データメモリ

                    cb.Items.Add("ORDER");
                    m_Tbl[0x61] = "ORDER";	//	オーダー
                    break;
            }
        }

        private void ComboDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextBox BoxAddress = (TextBox)ControlGet("EditAddress");

            // With no selection, the "as" cast gives null and the default branch runs.
            switch (m_ComboDeviceType.SelectedItem as string)
            {
                // These types take no address, so the text is cleared and input is disabled; the
                // return skips the re-enable at the end.
                case "STATE":	//状態
                case "ORDER":	//オーダー
                    BoxAddress.Text = "";
                    BoxAddress.Enabled = false;
                    EnableKeyPad(false);
                    return;

                case "SLIN":	//入力局番
                    // Bit addresses carry a separated bit part, so the bit group gets "01.0" and
                    // other groups get "01".
                    if (this.Group == "guibitdevice")
                        BoxAddress.Text = "01.0";
                    else
                        BoxAddress.Text = "01";
                    break;

                case "SLOUT":	//出力局番
                    if (this.Group == "guibitdevice")
                        BoxAddress.Text = "25.0";
                    else
                        BoxAddress.Text = "25";
                    break;

                case "DT":	//データメモリ
                    BoxAddress.Text = "1";
                    BoxAddress.Enabled = true;
                    EnableKeyPad(true);
                    return;

                default:
                    BoxAddress.Enabled = true;
                    EnableKeyPad(true);
                    return;
            }
            // Only SLIN and SLOUT reach this point, through their break statements.
            BoxAddress.Enabled = true;
            EnableKeyPad(true);
        }

        private void EnableKeyPad(bool bOnOffStatus)
        {
            ControlEnable("BtnA", bOnOffStatus);	//テンキー'A'
            ControlEnable("BtnB", bOnOffStatus);	//テンキー'B'
            ControlEnable("BtnC", bOnOffStatus);	//テンキー'C'
            ControlEnable("BtnD", bOnOffStatus);	//テンキー'D'
            ControlEnable("BtnE", bOnOffStatus);	//テンキー'E'
            ControlEnable("BtnF", bOnOffStatus);	//テンキー'F'
            ControlEnable("Btn0", bOnOffStatus);	//テンキー'0'
            ControlEnable("Btn1", bOnOffStatus);	//テンキー'1'
            ControlEnable("Btn2", bOnOffStatus);	//テンキー'2'
            ControlEnable("Btn3", bOnOffStatus);	//テンキー'3'
            ControlEnable("Btn4", bOnOffStatus);	//テンキー'4'
            ControlEnable("Btn5", bOnOffStatus);	//テンキー'5'
            ControlEnable("Btn6", bOnOffStatus);	//テンキー'6'
            ControlEnable("Btn7", bOnOffStatus);	//テンキー'7'
            ControlEnable("Btn8", bOnOffStatus);	//テンキー'8'
            ControlEnable("Btn9", bOnOffStatus);	//テンキー'9'
            ControlEnable("BtnBack", bOnOffStatus);	//テンキー'BackSpace'
            ControlEnable("BtnClr", bOnOffStatus);	//テンキー'Clr'
            ControlEnable("BtnSep", bOnOffStatus);	//テンキー'.'
        }

        /// <summary>
        /// Returns 0 on success and 0xFFFFFFFF on any failure, including exceptions.
        /// </summary>
        public override UInt32 DoDataExchange(bool bSave)
        {
            byte[] ab = null;
            byte[] ab2 = null;

            if (m_Tbl.Count == 0)
            {
                return 0xFFFFFFFF;
            }

            try
            {
                UInt16 model = Convert.ToUInt16(m_api["dev,model"]);

                if (bSave == true)
                {
                    // STATE and ORDER may be saved with an empty address; every other type needs a
                    // selection and some address text.
                    switch (m_ComboDeviceType.SelectedItem as string)
                    {
                        case "STATE":
                        case "ORDER":
                            EnableKeyPad(false);
                            break;
                        default:
                            EnableKeyPad(true);
                            if (m_ComboDeviceType.SelectedIndex == -1 || EditAddress.Text.Length <= 0)
                            {
                                return 0xFFFFFFFF;
                            }
                            break;
                    }

                    // Uses the combo's Text, not SelectedItem, so "SLIN" with "01.0" gives
                    // "SLIN01.0".
                    string addr = m_ComboDeviceType.Text + EditAddress.Text;
                    bool fBit = false;

                    if (this.Group == "guibitdevice")
                    {
                        fBit = true;
                    }

                    // Strings longer than 32 characters skip parsing and fall through to the
                    // failure path.
                    if (addr.Length <= 32)
                    {
                        // Parsing and then formatting again means the stored string is the form
                        // DeviceItemToString produces, not the raw user text.
                        if (0 == m_api.StringToDeviceItem(model, addr, ref ab, fBit))
                        {
                            if (0 == m_api.DeviceItemToString(model, ab, ref addr, fBit))
                            {
                                // In the system group the parsed item must also pass
                                // IsSystemDeviceItem.
                                if (this.Group != "guidsystemdevice" || m_api.IsSystemDeviceItem(ab) != false)
                                {
                                    m_api["dev,address"] = addr;
                                    return 0;
                                }
                            }
                        }
                    }

                    // Any failed check ends here, and the text is selected and focused so the user
                    // can correct it.
                    EditAddress.SelectAll();
                    EditAddress.Focus();
                }
                else
                {
                    string addr = (string)m_api["dev,address"];
                    bool fBit = false;

                    if (this.Group == "guibitdevice")
                    {
                        fBit = true;
                    }

                    if (addr != null)
                    {
                        if (0 == m_api.StringToDeviceItem(model, addr, ref ab, fBit))
                        {
                            if (this.Group != "guidsystemdevice" || m_api.IsSystemDeviceItem(ab) != false)
                            {
                                m_api.DeviceItemToString(model, ab, ref addr, fBit);
                                UInt16 DevCode;
                                // Low byte ab[2], high byte ab[3]; for example, ab[2]=0x80 and
                                // ab[3]=0x00 give 0x80, which maps to "SLIN".
                                DevCode = (UInt16)(ab[2] | (ab[3] << 8));
                                string v = (string)m_Tbl[(int)DevCode];
                                if (v != null && v != "")
                                {
                                    m_ComboDeviceType.Text = v;
                                    // Removes the type prefix, so "SLIN01.0" becomes "01.0". This
                                    // relies on the formatted string starting with the table name.
                                    EditAddress.Text = addr.Substring(v.Length);
                                    return 0;
                                }
                            }
                        }
                    }

                    // Reached when there is no stored address or it can't be shown; the group
                    // picks a default kind: 0 system, 1 bit, 2 word.
                    Byte IDM;
                    if (this.Group == "guidsystemdevice")
                        IDM = 0;
                    else if (this.Group == "guibitdevice")
                        IDM = 1;
                    else
                        IDM = 2;

                    // The default address is formatted and stored, then the base exchange runs;
                    // the combo and text box are not filled here.
                    if (0 == m_api.GetDefaultAddress(model, IDM, ref ab2))
                    {
                        if (0 == m_api.DeviceItemToString(model, ab2, ref addr, fBit))
                        {
                            m_api["dev,address"] = addr;
                            return base.DoDataExchange(bSave);
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as a failed model conversion, gives the failure code.
                return 0xFFFFFFFF;
            }
            return 0xFFFFFFFF;
        }
    }
#pragma warning restore 1591
}
