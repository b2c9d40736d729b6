using System;
using System.Collections;

namespace Com.HP.App.HPToolkit.HPDevice
{
    /// <summary>
    /// A device and the objects the application keeps for it, by name ("XmlObjectManager",
    /// "ViewProcessor", "BaseModelName", ...). A name never set gives null.
    /// </summary>
    public class Device
    {
        public enum ConnectionOverride { None, File };

        private Hashtable _objects = new Hashtable();

        public object this[string key]
        {
            get { return _objects[key]; }
            set { _objects[key] = value; }
        }
    }
}
