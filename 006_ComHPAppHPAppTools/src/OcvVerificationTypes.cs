using System.Xml.Serialization;

namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// The OcvVerificationTypesByModel.xml file: for each Model (a comma-separated list of model
    /// names), Value elements giving a verification type by name, with its reverseSSN attribute.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class OcvVerificationTypes
    {
        [System.Xml.Serialization.XmlElementAttribute("Model")]
        public OcvVerificationTypesModel[] Model;
    }

    public class OcvVerificationTypesModel
    {
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public OcvVerificationTypesModelValue[] Value;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }

    public class OcvVerificationTypesModelValue
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reverseSSN;

        /// <summary>
        /// The verification type, from the element's text.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
