/*
 * Maps an XML document for XmlSerializer: a root AlertHelpCodes element holds repeated Model
 * elements, and each Model is named by an attribute and holds repeated Value elements.
 */
using System.Xml.Serialization;

namespace Com.HP.App.HPAppTools
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class AlertHelpCodes
    {
        [System.Xml.Serialization.XmlElementAttribute("Model")]
        public AlertHelpCodesModel[] Model;
    }

    public class AlertHelpCodesModel
    {
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public AlertHelpCodesModelValue[] Value;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }

    public class AlertHelpCodesModelValue
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataType;

        /// <summary>
        /// The element's text content lands here, while name and dataType come from attributes on
        /// the same Value element.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
