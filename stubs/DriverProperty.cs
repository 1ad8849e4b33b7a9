// Stand-in for the editor's driver base library (ComSystem.BaseClasses.EditDriver), written from what src/ calls.
using System;
using System.Collections.Generic;

namespace ComSystem.BaseClasses.EditDriver
{
	/// <summary>
	/// Base of a driver's properties class, which the editor creates and calls.
	/// </summary>
	public class DriverProperty
	{
		Dictionary<uint, DriverAPI> m_APIs = new Dictionary<uint, DriverAPI>();

		/// <summary>The driver's settings, one store per DriverID for the life of this object.</summary>
		protected DriverAPI DriverAPIs(uint DriverID)
		{
			if (!m_APIs.ContainsKey(DriverID))
				m_APIs[DriverID] = new DriverAPI();
			return m_APIs[DriverID];
		}

		/// <summary>The base's control for a group: the machine station's SIO part, else null.</summary>
		public virtual IDriverControl NewGUI(uint DriverID, string Group)
		{
			return Group == "guimachinesio" ? new PortSIOControl() : null;
		}

		/// <summary>The absolute address of a setting: its place in the driver's settings, 0xFFFFFFFF when unset.</summary>
		public virtual uint InQuiry(uint DriverID, string Key)
		{
			return (uint)DriverAPIs(DriverID).IndexOf(Key);
		}

		public virtual Object GetPropertySummary(uint DriverID, string strKey)
		{
			return null;
		}

		public virtual Object GetPropertyName(uint DriverID)
		{
			return null;
		}

		public virtual Object GetPropertyMakerName(uint DriverID)
		{
			return null;
		}
	}
}
