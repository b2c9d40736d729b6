using System;
using System.Collections;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Product status tree (DevMgmt/ProductStatusDyn.xml): the device's current status entries and
	/// its alert table.
	/// </summary>
	[XmlRoot("ProductStatusDyn", Namespace = "", IsNullable = false)]
	public class hpLedmProductStatusDyn : XmlDataModel
	{
		private ArrayList _statusEntries = new ArrayList();

		/// <summary>
		/// The status entries (ProductStatusDetails) in the device's order; empty when none.
		/// </summary>
		[XmlElement("Status", typeof(ProductStatusDetails))]
		public ArrayList StatusEntries
		{
			get { return _statusEntries; }
			set { _statusEntries = value; }
		}

		/// <summary>
		/// The alerts, or null when the device sends no alert table.
		/// </summary>
		[XmlArray("AlertTable")]
		[XmlArrayItem("Alert")]
		public ProductStatus.Alert[] AlertTable { get; set; }
	}
}
