/*
 * These are xUnit tests of the CSTCRZM3 property class. They cover its name strings, the control
 * that NewGUI returns for each group, and how the serial and device screens load and save
 * settings. They also check the summaries and InQuiry. Settings are kept per DriverID inside one
 * property object, so controls opened for driver 1 share one store, and the summary and InQuiry
 * tests read what those controls wrote.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ComSystem.BaseClasses.EditDriver;
using Xunit;

// Windows Forms controls are made one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComSystem.Drivers.CSTCRZM3.Tests
{
	public class DriverPropertyTests
	{
		CSTCRZM3.DriverProperty m_Property = new CSTCRZM3.DriverProperty();

		/// <summary>Opens a group's screen as the editor does, with an address stored or not.</summary>
		DriverControl Open(string group, string address)
		{
			// The address is stored before ControlInitialize and the load, so that the screen
			// starts from it.
			DriverControl c = (DriverControl)m_Property.NewGUI(1, group);
			c.DriverAPIs["dev,address"] = address;
			c.ControlInitialize(group, 0, address);
			c.DoDataExchange(false);
			return c;
		}

		[Fact]
		public void NameAndMakerComeFromTheStringResource()
		{
			Assert.Equal("CRZM3", m_Property.GetPropertyName(1));
			Assert.Equal("CST", m_Property.GetPropertyMakerName(1));
		}

		[Theory]
		[InlineData("guiportsio", typeof(CSTCRZM3.PortSIOControl))]
		[InlineData("guimachinesio", typeof(ComSystem.BaseClasses.EditDriver.PortSIOControl))]
		[InlineData("guibitdevice", typeof(CSTCRZM3.DeviceControl))]
		[InlineData("guiworddevice", typeof(CSTCRZM3.DeviceControl))]
		[InlineData("guidsystemdevice", typeof(CSTCRZM3.DeviceControl))]
		public void NewGUIGivesEachGroupItsControl(string group, Type type)
		{
			DriverControl c = (DriverControl)m_Property.NewGUI(1, group);

			Assert.IsType(type, c);
			Assert.Equal(group, c.Group);
			Assert.NotNull(c.DriverAPIs);
			// A group with no screen yields null.
			Assert.Null(m_Property.NewGUI(1, "guiunknown"));
		}

		[Fact]
		public void SerialScreenLoadsAndSavesTheSioSettings()
		{
			DriverControl c = (DriverControl)m_Property.NewGUI(1, "guiportsio");
			ComboBox cbSpeed = (ComboBox)c.ControlGet("cbSpeed");
			// The tests expect these codes to select the shown choices. For example, speed "0576"
			// selects "57600" (index 3) and siotype "4" checks RS-422 4-wire.
			string[] stored = { "siotype=4", "speed=0576", "length=1", "parity=4", "stop=2", "flow=2", "timeout=300", "retry=3", "txwait=10" };
			foreach (string s in stored)
				c.DriverAPIs["[sio]," + s.Split('=')[0]] = s.Split('=')[1];

			Assert.Equal(new[] { "9600", "19200", "38400", "57600", "115200" }, cbSpeed.Items.Cast<string>());
			Assert.Equal(0u, c.DoDataExchange(false));
			Assert.Equal("57600", cbSpeed.Text);
			foreach (string name in new[] { "rdRS422_4", "rdLength7", "rdParityOdd", "rdStop2", "rdFlowXONXOFF" })
				Assert.True(((RadioButton)c.ControlGet(name)).Checked, name);
			Assert.Equal(300m, ((NumericUpDown)c.ControlGet("udTimeout")).Value);

			cbSpeed.SelectedIndex = 0;
			((RadioButton)c.ControlGet("rdRS232c")).Checked = true;
			((RadioButton)c.ControlGet("rdParityNone")).Checked = true;
			((NumericUpDown)c.ControlGet("udRetry")).Value = 5;
			c.DoDataExchange(true);
			// The save writes back the code, not the text: index 0 of the combo ("9600") becomes
			// "0096".
			Assert.Equal("0096", c.DriverAPIs["[sio],speed"]);
			Assert.Equal("1", c.DriverAPIs["[sio],siotype"]);
			Assert.Equal("1", c.DriverAPIs["[sio],parity"]);
			Assert.Equal("5", c.DriverAPIs["[sio],retry"]);
		}

		[Fact]
		public void WordDeviceScreenSavesTheChosenAddress()
		{
			DriverControl c = Open("guiworddevice", "SLIN1");
			ComboBox type = (ComboBox)c.ControlGet("ComboDeviceType");
			TextBox address = (TextBox)c.ControlGet("EditAddress");

			// STATE, which the device table also holds, is not offered on the word screen.
			Assert.Equal(new[] { "SLIN", "SLOUT", "DT", "ORDER" }, type.Items.Cast<string>());
			type.SelectedItem = "DT";
			// Changing the type keeps the typed number. The key "2" then appends to it, so "1"
			// becomes "12" and the save gives "DT12".
			Assert.Equal("1", address.Text);
			((Button)c.ControlGet("Btn2")).PerformClick();
			Assert.Equal(0u, c.DoDataExchange(true));
			Assert.Equal("DT12", c.DriverAPIs["dev,address"]);

			((Button)c.ControlGet("BtnA")).PerformClick();
			// The addresses "12A" and "" both fail to save with 0xFFFFFFFF, and the stored "DT12"
			// stays.
			Assert.Equal(0xFFFFFFFFu, c.DoDataExchange(true));
			((Button)c.ControlGet("BtnClr")).PerformClick();
			Assert.Equal(0xFFFFFFFFu, c.DoDataExchange(true));
			Assert.Equal("DT12", c.DriverAPIs["dev,address"]);

			// ORDER takes no number, so the screen clears the address and disables the keypad.
			type.SelectedItem = "ORDER";
			Assert.Equal("", address.Text);
			Assert.False(address.Enabled);
			Assert.False(c.ControlGet("Btn1").Enabled);
			Assert.Equal(0u, c.DoDataExchange(true));
			Assert.Equal("ORDER", c.DriverAPIs["dev,address"]);
		}

		[Theory]
		[InlineData("guibitdevice", "SLOUT25.3", "SLOUT", "25.3")]
		[InlineData("guibitdevice", null, "SLIN", "1.0")]
		[InlineData("guidsystemdevice", "DT5", "SLIN", "1")]
		public void DeviceScreenLoadsTheStoredOrDefaultAddress(string group, string stored, string device, string address)
		{
			// With no stored address, the bit screen shows the default SLIN 1 with bit 0. The
			// system screen treats DT5 the same way as a missing address.
			DriverControl c = Open(group, stored);

			Assert.Equal(device, c.ControlGet("ComboDeviceType").Text);
			Assert.Equal(address, c.ControlGet("EditAddress").Text);
		}

		[Fact]
		public void SummariesShowTheSavedSettings()
		{
			DriverControl c = (DriverControl)m_Property.NewGUI(1, "guiportsio");
			c.DriverAPIs["[sio],speed"] = "1152";
			c.DriverAPIs["[sio],stop"] = "1";
			c.DriverAPIs["[node],station"] = "7";

			// The serial summary lists only what the screen shows: the speed, the stop bits and
			// three zeros. Unset radios add nothing, and the station goes only into the node
			// summary.
			Assert.Equal("115200, 1 stop bit, 0, 0, 0", m_Property.GetPropertySummary(1, "[sio,summary]"));
			Assert.Equal("7", m_Property.GetPropertySummary(1, "[node,summary]"));
			Assert.Null(m_Property.GetPropertySummary(1, "[dev,summary]"));
		}

		[Fact]
		public void InQuiryGivesTheSettingsAbsoluteAddress()
		{
			// Open stores "dev,address" first, at index 0, so "dev,model" lands at index 1. A key
			// never set gives -1 cast to uint, which is 0xFFFFFFFF.
			Open("guiworddevice", "DT5").DriverAPIs["dev,model"] = "0";

			Assert.Equal(1u, m_Property.InQuiry(1, "dev,model"));
			Assert.Equal(0xFFFFFFFFu, m_Property.InQuiry(1, "dev,unknown"));
		}
	}
}
