/*
 * Holds the properties of one printer: connection and network state, port, addresses, identity
 * strings, driver and version details, plus WSD data.
 */
using System;
using System.Collections;

namespace Com.HP.App.HPToolkit.HPDevice
{
    /// <summary>
    /// A value type, so copies duplicate the fields, but copies still share the same ArrayList and
    /// array objects.
    /// </summary>
    public struct PrinterInfo
    {
        public Boolean isConnected;
        public uint portNum;
        public ArrayList friendlyNames;
        public String guid;
        public ArrayList addrsFromEnum;
        public ArrayList ipv6Addresses;
        public Boolean isNetworked;
        public Boolean ledmPrinter;
        public String macAddress;
        public String modelName;
        public String serialNumber;
        public String driverName;
        public String hostName;
        public String portName;
        public String printerName;
        public String version;
        public String[] wsdInfo;
    }
}
