/*
 * Types that XmlSerializer maps onto a DriverList root of repeated Model elements. Each Model
 * holds repeated Driver text elements and the attributes name, inherits, connectionType and
 * partNumber. An attribute that is absent leaves its field null.
 */
namespace Com.HP.App.HPToolkit.HPDevice
{
using System.Xml.Serialization;

[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class DriverList {
    
    [System.Xml.Serialization.XmlElementAttribute("Model")]
    public DriverListModel[] Model;
}

public class DriverListModel {
    
    [System.Xml.Serialization.XmlElementAttribute("Driver")]
    public string[] Driver;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string inherits;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string connectionType;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string partNumber;
}


}
