using System;

namespace Com.HP.HPXML
{
	/// <summary>
	/// Base of every device data tree object. A tree class derives from it and is a plain
	/// XmlSerializer class, so XmlObjectManager can turn the device's XML into the object and an
	/// object back into the XML it writes to the device.
	/// </summary>
	public abstract class XmlDataModel
	{
	}
}
