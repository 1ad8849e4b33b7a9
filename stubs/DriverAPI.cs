// Stand-in for the editor's driver base library (ComSystem.BaseClasses.EditDriver), written from what src/ calls.
using System;
using System.Collections.Specialized;
using System.Globalization;

namespace ComSystem.BaseClasses.EditDriver
{
	/// <summary>
	/// A driver's settings and its device table: the editor's link to the driver runtime.
	/// </summary>
	public class DriverAPI
	{
		/// <summary>Device name, code, whether a number follows, whether it is a system device.</summary>
		static readonly object[][] m_Devices = {
			new object[] { "SLIN", (UInt16)0x80, true, true },
			new object[] { "SLOUT", (UInt16)0x81, true, false },
			new object[] { "STATE", (UInt16)0xE0, false, false },
			new object[] { "DT", (UInt16)0x60, true, false },
			new object[] { "ORDER", (UInt16)0x61, false, false },
		};

		OrderedDictionary m_Values = new OrderedDictionary();

		/// <summary>A setting by key; null when unset. Keys keep the order first set.</summary>
		public object this[string key]
		{
			get { return m_Values[key]; }
			set { m_Values[key] = value; }
		}

		/// <summary>The place of a setting in the order first set, or -1.</summary>
		internal int IndexOf(string key)
		{
			int i = 0;
			foreach (string k in m_Values.Keys)
			{
				if (k == key)
					return i;
				i++;
			}
			return -1;
		}

		static object[] FindDevice(byte[] item)
		{
			return Array.Find(m_Devices, d => (UInt16)d[1] == BitConverter.ToUInt16(item, 2));
		}

		/// <summary>
		/// Parses name + number (+ "." + bit in bit mode) into an item: bytes 2-3 the device code,
		/// 4-7 the number, 8 the bit. 0 on success.
		/// </summary>
		public int StringToDeviceItem(UInt16 model, string text, ref byte[] item, bool fBit)
		{
			int n = 0;
			while (n < text.Length && char.IsLetter(text[n]))
				n++;
			object[] dev = Array.Find(m_Devices, d => (string)d[0] == text.Substring(0, n));
			string[] parts = text.Substring(n).Split('.');
			UInt32 number = 0;
			byte bit = 0;

			if (dev == null)
				return 1;
			if ((bool)dev[2])
			{
				if (parts.Length != (fBit ? 2 : 1)
					|| !UInt32.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out number)
					|| (fBit && !Byte.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out bit)))
					return 2;
			}
			else if (text.Length != n)
				return 3;

			item = new byte[9];
			BitConverter.GetBytes((UInt16)dev[1]).CopyTo(item, 2);
			BitConverter.GetBytes(number).CopyTo(item, 4);
			item[8] = bit;
			return 0;
		}

		/// <summary>The reverse of StringToDeviceItem, the number in plain decimal. 0 on success.</summary>
		public int DeviceItemToString(UInt16 model, byte[] item, ref string text, bool fBit)
		{
			object[] dev = FindDevice(item);

			if (dev == null)
				return 1;
			text = (string)dev[0];
			if ((bool)dev[2])
			{
				text += BitConverter.ToUInt32(item, 4).ToString(CultureInfo.InvariantCulture);
				if (fBit)
					text += "." + item[8];
			}
			return 0;
		}

		/// <summary>Whether the item is a system device.</summary>
		public bool IsSystemDeviceItem(byte[] item)
		{
			object[] dev = FindDevice(item);
			return dev != null && (bool)dev[3];
		}

		/// <summary>The default item for IDM 0 (system), 1 (bit) or 2 (word): SLIN number 1, bit 0.</summary>
		public int GetDefaultAddress(UInt16 model, byte IDM, ref byte[] item)
		{
			return StringToDeviceItem(model, "SLIN1", ref item, false);
		}
	}
}
