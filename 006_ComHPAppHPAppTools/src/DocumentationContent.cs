using System.Xml.Serialization;

namespace Com.HP.App.HPAppTools
{
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DocumentationContent
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public DocumentationContentValue[] Value;
    }

    /// <remarks/>
    public class DocumentationContentValue
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataType;

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
