using System;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Holds the parts of the shop-for-supplies tree and its XML namespaces. The tree's root and
	/// own elements use the prefix "ss", the shared dictionary elements (Version) the prefix "dd";
	/// the supplies ordering page inserts an ss:Referrer after the first &lt;/dd:Version&gt; of the
	/// device's response.
	/// </summary>
	public static class ShopForSupplies
	{
		public const string SsNamespace = "urn:x-ledm:shopforsupplies";
		public const string DdNamespace = "urn:x-ledm:dictionaries";

		/// <summary>
		/// Revision of the tree.
		/// </summary>
		[XmlType(Namespace = DdNamespace)]
		public class Version
		{
			public string Revision { get; set; }

			public string Date { get; set; }
		}

		/// <summary>
		/// The model identifier the supplies store knows the device by.
		/// </summary>
		[XmlType(Namespace = SsNamespace)]
		public class GloballyUniqueDeviceModelID
		{
			[XmlText]
			public string Value { get; set; }
		}
	}

	/// <summary>
	/// Shop-for-supplies tree (DevMgmt/ShopForSupplies.xml): what the supplies ordering page sends
	/// to the supplies store.
	/// </summary>
	[XmlRoot("ShopForSupplies", Namespace = ShopForSupplies.SsNamespace, IsNullable = false)]
	public class hpLedmShopForSupplies : XmlDataModel
	{
		private XmlSerializerNamespaces _xmlns;

		public hpLedmShopForSupplies()
		{
			_xmlns = new XmlSerializerNamespaces();
			_xmlns.Add("ss", ShopForSupplies.SsNamespace);
			_xmlns.Add("dd", ShopForSupplies.DdNamespace);
		}

		/// <summary>
		/// Makes a serialized object use the "ss" and "dd" prefixes.
		/// </summary>
		[XmlNamespaceDeclarations]
		public XmlSerializerNamespaces Xmlns
		{
			get { return _xmlns; }
			set { _xmlns = value; }
		}

		[XmlElement(Namespace = ShopForSupplies.DdNamespace)]
		public ShopForSupplies.Version Version { get; set; }

		[XmlElement(Namespace = ShopForSupplies.SsNamespace)]
		public ShopForSupplies.GloballyUniqueDeviceModelID GloballyUniqueDeviceModelID { get; set; }
	}
}
