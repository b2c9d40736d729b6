using System.Xml.Serialization;

namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// The DynamicPicturesByModel.xml file: for each Model (a comma-separated list of model names),
    /// Value elements naming the picture for an alert picture id such as "jamInPrinter_tray2".
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class DynamicPictureMap
    {
        [System.Xml.Serialization.XmlElementAttribute("Model")]
        public DynamicPictureMapModel[] Model;
    }

    public class DynamicPictureMapModel
    {
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public DynamicPictureMapModelValue[] Value;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }

    public class DynamicPictureMapModelValue
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        /// <summary>
        /// The picture, from the element's text.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
