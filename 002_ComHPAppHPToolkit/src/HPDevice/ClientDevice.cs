/*
 * Wraps one enumerated printer's PrinterInfo and exposes its fields as read-only properties, read
 * afresh from that info on each access. It also carries the list that owns it and the connection
 * override it was created with. ClientDeviceList.Add creates each one and passes itself as the
 * owning list.
 */
using System;
using System.Collections;

namespace Com.HP.App.HPToolkit.HPDevice
{
    /// <summary>
    /// A device found for this client, described by its PrinterInfo and kept in a device list.
    /// </summary>
    public class ClientDevice : Device
    {
        private PrinterInfo _info;
        private IEnumerateClientDeviceList _deviceList;
        private ConnectionOverride _overrideConnection;

        public ClientDevice(PrinterInfo info, IEnumerateClientDeviceList deviceList, ConnectionOverride overrideConnection)
        {
            _info = info;
            _deviceList = deviceList;
            _overrideConnection = overrideConnection;
        }

        public string ModelName
        {
            get { return _info.modelName; }
        }

        public string PortName
        {
            get { return _info.portName; }
        }

        public uint PortNumber
        {
            get { return _info.portNum; }
        }

        public bool IsNetworked
        {
            get { return _info.isNetworked; }
        }

        public ArrayList AddressesListFromEnumeration
        {
            // A missing address list yields a new empty ArrayList, so callers never see null, but
            // anything added to that new list is not kept.
            get { return _info.addrsFromEnum ?? new ArrayList(); }
        }

        public ConnectionOverride OverrideConnection
        {
            get { return _overrideConnection; }
        }

        public string DevGuid
        {
            get { return _info.guid; }
        }

        public IEnumerateClientDeviceList DeviceList
        {
            get { return _deviceList; }
        }
    }
}
