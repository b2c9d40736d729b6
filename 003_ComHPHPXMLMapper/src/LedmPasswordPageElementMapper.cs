using System;

using Com.HP.HPXML;
using Com.HP.HPXML.DD.LEDMObjects;

namespace Com.HP.HPXML.Mapper
{
	/// <summary>
	/// Maps the device's admin password (the security tree) for the password page. Only the
	/// settable form, built with set true, starts from an empty tree instead of the device's.
	/// </summary>
	public class LedmPasswordPageElementMapper : LedmUiElementMapper, PasswordPageElementMapper
	{
		private hpLedmSecurityDyn _securityDyn;

		public LedmPasswordPageElementMapper(XmlObjectManager xmlObjManager, bool set) : base(xmlObjManager)
		{
			if (set)
			{
				_securityDyn = (hpLedmSecurityDyn)ObjectManager.GetNewSettableLedmObject(typeof(hpLedmSecurityDyn));
				return;
			}
			_securityDyn = (hpLedmSecurityDyn)xmlObjManager.GetTreeObject(typeof(hpLedmSecurityDyn));
		}

		/// <summary>
		/// Writes the security tree, and with it the password, to the device. The outcome is in
		/// the object manager's CurrentResponseCode ("401" when the device refused the
		/// credentials held by the manager).
		/// </summary>
		public new void WriteSettings(XmlObjectManager.SetType setMethod)
		{
			if (_securityDyn != null)
			{
				WriteSettings(_securityDyn, setMethod);
			}
		}

		/// <summary>
		/// The admin password; empty clears it when written.
		/// </summary>
		public string Password
		{
			get { return _securityDyn.AdminPassword; }
			set { _securityDyn.AdminPassword = value; }
		}

		/// <summary>
		/// No LEDM tree of the device carries the product serial number, so there is none.
		/// </summary>
		public string ProductSerialNumber
		{
			get { return null; }
		}
	}
}
