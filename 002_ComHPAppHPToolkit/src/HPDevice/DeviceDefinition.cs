namespace Com.HP.App.HPToolkit.HPDevice
{
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class DeviceDefinition {
    
    private DeviceDefinitionFileFormat fileFormatField;
    
    private DeviceDefinitionModelList modelListField;
    
    private DeviceDefinitionConstructorList constructorListField;
    
    private DeviceDefinitionConnection[] connectionListField;
    
    private DeviceDefinitionXmlObjectManager[] xmlObjectManagerListField;
    
    private ObjectListTypeObject[] objectListField;
    
    public DeviceDefinitionFileFormat FileFormat {
        get {
            return this.fileFormatField;
        }
        set {
            this.fileFormatField = value;
        }
    }
    
    public DeviceDefinitionModelList ModelList {
        get {
            return this.modelListField;
        }
        set {
            this.modelListField = value;
        }
    }
    
    public DeviceDefinitionConstructorList ConstructorList {
        get {
            return this.constructorListField;
        }
        set {
            this.constructorListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Connection", IsNullable=false)]
		public DeviceDefinitionConnection[] ConnectionList {
        get {
            return this.connectionListField;
        }
        set {
            this.connectionListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("XmlObjectManager", IsNullable=false)]
		public DeviceDefinitionXmlObjectManager[] XmlObjectManagerList {
        get {
            return this.xmlObjectManagerListField;
        }
        set {
            this.xmlObjectManagerListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Object", IsNullable=false)]
		public ObjectListTypeObject[] ObjectList {
        get {
            return this.objectListField;
        }
        set {
            this.objectListField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DeviceDefinitionFileFormat {
    
    private string formatField;
    
    private decimal versionField;
    
    public string Format {
        get {
            return this.formatField;
        }
        set {
            this.formatField = value;
        }
    }
    
    public decimal Version {
        get {
            return this.versionField;
        }
        set {
            this.versionField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ValueType {
    
    private string nameField;
    
    private string dataTypeField;
    
    private string valueField;

		/// <summary>
		/// Construct an empty ValueType. Needed for serialization.
		/// </summary>
    public ValueType() {}
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string dataType {
        get {
            return this.dataTypeField;
        }
        set {
            this.dataTypeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DeviceDefinitionModelList {
    
    private DeviceDefinitionModelListModel modelField;
    
    public DeviceDefinitionModelListModel Model {
        get {
            return this.modelField;
        }
        set {
            this.modelField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DeviceDefinitionModelListModel {
    
    private string inheritsField;
    
    private string valueField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string inherits {
        get {
            return this.inheritsField;
        }
        set {
            this.inheritsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DeviceDefinitionConstructorList {
    
    private ValueType[] valueListField;
    
    private ObjectListTypeObject[] objectListField;
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Value", IsNullable=false)]
		public ValueType[] ValueList {
        get {
            return this.valueListField;
        }
        set {
            this.valueListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Object", IsNullable=false)]
		public ObjectListTypeObject[] ObjectList {
        get {
            return this.objectListField;
        }
        set {
            this.objectListField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ObjectListTypeObject {
    
    private string classNameField;
    
    private object[] parameterListField;
    
    private string nameField;
    
    private string assemblyField;
    
    public string ClassName {
        get {
            return this.classNameField;
        }
        set {
            this.classNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("UseObject", typeof(string), IsNullable=false)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Value", typeof(ValueType), IsNullable=false)]
	public object[] ParameterList {
        get {
            return this.parameterListField;
        }
        set {
            this.parameterListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string assembly {
        get {
            return this.assemblyField;
        }
        set {
            this.assemblyField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DeviceDefinitionConnection {
    
    private ValueType[] valueListField;
    
    private ObjectListTypeObject[] objectListField;
    
    private string nameField;
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Value", IsNullable=false)]
    public ValueType[] ValueList {
        get {
            return this.valueListField;
        }
        set {
            this.valueListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Object", IsNullable=false)]
		public ObjectListTypeObject[]ObjectList {
        get {
            return this.objectListField;
        }
        set {
            this.objectListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DeviceDefinitionXmlObjectManager {
    
    private ValueType[] valueListField;
    
    private ObjectListTypeObject[] objectListField;
    
    private string nameField;
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Value", IsNullable=false)]
    public ValueType[] ValueList {
        get {
            return this.valueListField;
        }
        set {
            this.valueListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Object", IsNullable=false)]
    public ObjectListTypeObject[] ObjectList {
        get {
            return this.objectListField;
        }
        set {
            this.objectListField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
}


}
