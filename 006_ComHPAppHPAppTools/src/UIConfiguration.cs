/*
 * Classes mapped by XmlSerializer to a UI configuration document. The root holds typed
 * configuration values, view lists, a list of pages and a menu reference. Views nest display
 * contexts, categories and positions; at each level an Items array mixes Page elements with the
 * next level down, and the element's name decides which class is created. A page points at content
 * and password assemblies and names the pages that can follow it.
 */
using System.Xml.Serialization;
using Com.HP.App.HPTools;

namespace Com.HP.App.HPAppTools 
{
	/// <summary>
	/// The root element is UIConfiguration in no namespace; IsNullable false means no xsi:nil root.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class UIConfiguration {
		
		/// <summary>
		/// Written as a ConfigurationList wrapper element whose children are Value elements.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Value", IsNullable=false)]
		public UIConfigurationValue[] ConfigurationList;
		
		/// <summary>
		/// XmlElement drops the wrapper, so each ViewList element sits directly under the root.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ViewList")]
		public UIConfigurationViewList[] ViewList;
		
		/// <summary>
		/// Written as a PageList wrapper with Page children, each read as a PageType.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Page", IsNullable=false)]
		public PageType[] PageList;
		
		public UIConfigurationMenu Menu;
	}
	
	/// <summary>
	/// name and dataType are attributes and the element text is the value; the text stays a string,
	/// with no conversion to dataType here.
	/// </summary>
	public class UIConfigurationValue {
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string dataType;
		
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value;
	}
	
	
	public class UIConfigurationMenu {
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string assembly;
		
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value;
	}

    public class UIConfigurationViewDisplayDisplayContextCategoryPositionMenu 
    {
        public PageType Page;

        /// <summary>
        /// sbyte holds -128 to 127; an id outside that range fails deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte id;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string title;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayContextLink;
    }

    /// <summary>
    /// Content, NextPage, PasswordPage and Target are child elements, with NextPage repeating
    /// without a wrapper; name and handler are attributes.
    /// </summary>
    public class PageType
    {

        public PageTypeContent Content;

        [System.Xml.Serialization.XmlElementAttribute("NextPage")]
        public PageTypeNextPage[] NextPage;

        public PageTypePasswordPage PasswordPage;

        public string Target;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string handler;
    }

    public class PageTypeContent
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string assembly;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool needStartupModules;

        /// <summary>
        /// XmlSerializer sets this true when the needStartupModules attribute is present and writes
        /// that attribute only when it is true, so false here means absent rather than false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool needStartupModulesSpecified; 

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool needDevice;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool needDeviceSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pageName;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    public class PageTypeNextPage
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        /// <summary>
        /// The @ escapes the C# keyword; the XML attribute is named override.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @override;
    }

    public class PageTypePasswordPage
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string assembly;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    public class UIConfigurationViewDisplayDisplayContextCategoryPosition
    {

        /// <summary>
        /// Page and Menu elements are kept in document order in one array, each created as the type
        /// its element name maps to.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Page", typeof(PageType))]
        [System.Xml.Serialization.XmlElementAttribute("Menu", typeof(UIConfigurationViewDisplayDisplayContextCategoryPositionMenu))]
        public object[] Items;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte id;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string title;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayContextLink;
    }

    public class UIConfigurationViewDisplayDisplayContextCategory
    {

        [System.Xml.Serialization.XmlElementAttribute("Position", typeof(UIConfigurationViewDisplayDisplayContextCategoryPosition))]
        [System.Xml.Serialization.XmlElementAttribute("Page", typeof(PageType))]
        public object[] Items;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte id;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string title;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayContextLink;
    }

    public class UIConfigurationViewDisplayDisplayContext
    {

        [System.Xml.Serialization.XmlElementAttribute("Page", typeof(PageType))]
        [System.Xml.Serialization.XmlElementAttribute("Category", typeof(UIConfigurationViewDisplayDisplayContextCategory))]
        public object[] Items;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }

	public class UIConfigurationViewDisplay {
		
		/// <summary>
		/// Written as a DisplayContextList wrapper with DisplayContext children.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("DisplayContext", IsNullable=false)]
		public UIConfigurationViewDisplayDisplayContext[] DisplayContextList;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name;
	}
}
