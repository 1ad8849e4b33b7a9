using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ComSystem.BaseClasses.EditDriver;

namespace ComSystem.Drivers.CSTCRZM3
{
	/// <summary>
	/// CST driver properties controller class.
	/// 
	/// Assemble controller UI is performed by this class.
	/// </summary>
	public class DriverProperty : ComSystem.BaseClasses.EditDriver.DriverProperty
	{
		/// <summary>
		/// class constructor
		/// </summary>
		public DriverProperty()
		{
		}

        /// <summary>
		/// Return controller UI class<br/>
		/// <br/>
		/// created controller UI class.<br/>
		/// <b>Must</b> return a <see cref="DriverControl"/> type.<br/>
		/// If not using base class controller, you can return any class you want.<br/>
		/// If that class doesn't have a "Group" property is, traditional interface approach will be used  
		/// </summary>
		/// <param name="DriverID">Not currently used</param>
		/// <param name="Group">Controlled group name. Can be converted into an absolute address.</param>
		/// <returns>Controller UI class. In general, your created class should inherit the base class to create processing routines.</returns>
		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			IDriverControl c = null;
			
			if (Group == "guiportsio")
			{
				c = new PortSIOControl();
			}
			else if (Group == "guimachinesio")
			{
				//機器局の場合親機が標準の機器では左にSIO設定 右にHOSTLINK機器設定の連携可能パラメータ
				//を作成するのでSIO設定の部分をベースクラスで作成する
				//親機が標準機器の場合GetPropertiesSheet()を作成しない場合は自動で作成される

				c = base.NewGUI(DriverID, Group);
			}
			else if (Group == "guibitdevice")
			{
				// One DeviceControl class serves the bit, word and system groups. It reads Group
				// in DoDataExchange to pick bit mode and to check system devices, so Group must be
				// set before data exchange.
				c = new DeviceControl();
			}
			else if (Group == "guiworddevice")
			{
				c = new DeviceControl();
			}
			else if (Group == "guidsystemdevice")
			{
				c = new DeviceControl();
			}

			// Groups not listed fall through with c still null, and the caller gets no control.
			// The casts below assume every control returned here derives from DriverControl; any
			// other type would throw InvalidCastException.
			if (c == null)
				return null;

			((DriverControl)c).DriverAPIs = DriverAPIs(DriverID);
			((DriverControl)c).Group = Group;

			return c;
		}

        /// <summary>
        /// アブソリュートアドレスを取得する
        /// </summary>
        /// <param name="DriverID"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public override uint InQuiry(uint DriverID, string Key)
        {
            return base.InQuiry(DriverID, Key);
        }

        /// <summary>
		/// Property dialog configuration information returns summary text
		/// </summary>
		/// <param name="DriverID">Not currently used</param>
		/// <param name="strKey">Key string for configuration information</param>
		/// <returns>Configuration information of summary text. If you want to work without this, return a null.</returns>
		public override Object GetPropertySummary(uint DriverID, string strKey)
		{
			DriverControl c = null;

			switch (strKey)
			{
				case "[node,summary]":
					// This builds a throwaway control only to produce summary text. Any other key
					// returns null.
					c = NewGUI(DriverID, "guimachinesio") as DriverControl;
					break;
				case "[sio,summary]":
					c = NewGUI(DriverID, "guiportsio") as DriverControl;
					break;
			}

			if (c == null)
				return null;

			return c.GetSummary();
		}

		//=========================================================
		/// <summary>
		/// Communcation driver name to return【External call】
		/// </summary>
		/// <param name="DriverID">not used</param>
		/// <returns>Communication driver name</returns>
		public override Object GetPropertyName(uint DriverID)
		{
            // The resource base name comes from the runtime type's namespace, for example
            // "ComSystem.Drivers.CSTCRZM3.String". Moving this class or a subclass to another
            // namespace breaks the lookup.
            string BaseName = string.Format("{0}.String", GetType().Namespace);
            ResourceManager rm =  new ResourceManager(BaseName, Assembly.GetExecutingAssembly());
            // GetString returns null when the key is absent from the resources.
            return rm.GetString("Name");
		}


		//=========================================================
		/// <summary>
		/// Maker name to return【External call】
		/// </summary>
		/// <param name="DriverID">not used</param>
		/// <returns>Maker name</returns>
		public override Object GetPropertyMakerName(uint DriverID)
		{
            string BaseName = string.Format("{0}.String", GetType().Namespace);
            ResourceManager rm = new ResourceManager(BaseName, Assembly.GetExecutingAssembly());
            return rm.GetString("MakerName");
		}

	}
}
