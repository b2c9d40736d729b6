using System;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Consumable capabilities tree (DevMgmt/ConsumableConfigCap.xml): which cartridges the device takes.
	/// </summary>
	[XmlRoot("ConsumableConfigCap", Namespace = "", IsNullable = false)]
	public class hpLedmConsumableConfigCap : XmlDataModel
	{
		[XmlArray("ConsumableLabelCodeSupport")]
		[XmlArrayItem("ConsumableLabelCode")]
		public ConsumableLabelCodes[] ConsumableLabelCodeSupport { get; set; }
	}
}
