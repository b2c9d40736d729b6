using System;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Device security tree (DevMgmt/SecurityDyn.xml), readable and writable: the admin password.
	/// </summary>
	[XmlRoot("SecurityDyn", Namespace = "", IsNullable = false)]
	public class hpLedmSecurityDyn : XmlDataModel
	{
		/// <summary>
		/// The admin password; empty means the device has no password. Writing the tree with an
		/// empty value clears it.
		/// </summary>
		public string AdminPassword { get; set; }
	}
}
