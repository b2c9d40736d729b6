/*
 * XML shape for one model: repeated ViewDisplay elements and a modelName attribute.
 */
using System.Xml.Serialization;

namespace Com.HP.App.HPAppTools
{
	public class UIConfigurationViewList
	{
        [XmlElement("ViewDisplay")]
        public UIConfigurationViewDisplay[] ViewDisplay;

        [XmlAttribute]
        public string modelName;
	}
}
