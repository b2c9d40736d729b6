/*
 * Maps the device's ProductConfigCap XML to two capability flags that XmlSerializer fills from the
 * device's answer.
 */
using System;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Product configuration capabilities tree (DevMgmt/ProductConfigCap.xml).
	/// </summary>
	[XmlRoot("ProductConfigCap", Namespace = "", IsNullable = false)]
	public class hpLedmProductConfigCap : XmlDataModel
	{
		/// <summary>
		/// When the device omits an element, XmlSerializer leaves its flag at the bool default,
		/// false.
		/// </summary>
		public bool ColorPrintingSupported { get; set; }

		public bool FaxSupported { get; set; }
	}
}
