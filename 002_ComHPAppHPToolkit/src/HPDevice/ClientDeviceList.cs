/*
 * Keeps ClientDevice objects in a Hashtable keyed by device GUID and raises three events for
 * listeners. Add builds the device with this list as its owner, stores it and reports its port
 * name. Remove drops a device and reports its port name only if it was present. Connection state
 * changes from the ServiceCommunicator are raised again as DeviceConnectionStateEvent, with the
 * GUID and the state.
 */
using System;
using System.Collections;
using HPServiceCommunicator;

namespace Com.HP.App.HPToolkit.HPDevice
{
    /// <summary>
    /// The client's devices, keyed by GUID. Passes on the service's connection state changes
    /// and tells when a device is added or removed.
    /// </summary>
    public class ClientDeviceList : IEnumerateClientDeviceList
    {
        private Hashtable _deviceList = new Hashtable();

        public event DeviceConnectionStateEventHandler DeviceConnectionStateEvent;
        public event DeviceEnumAddEventHandler ClientEnumerationAdditionEvent;
        public event DeviceEnumRemoveEventHandler ClientEnumerationRemoveEvent;

        public ClientDeviceList(ServiceCommunicator service)
        {
            // Every state change the service reports is forwarded for any GUID, whether or not
            // that device is in this list.
            service.ConnectionStateChanged += new ServiceCommunicator.ConnectionStateChangedHandler(ConnectionStateChanged);
        }

        public Hashtable DeviceList
        {
            get { return _deviceList; }
        }

        public ClientDevice this[string devRef]
        {
            // A GUID that is not in the table gives null rather than throwing.
            get { return (ClientDevice)_deviceList[devRef]; }
        }

        /// <summary>
        /// Adds a device for the printer and returns it.
        /// </summary>
        public ClientDevice Add(PrinterInfo info, Device.ConnectionOverride overrideConnection)
        {
            ClientDevice device = new ClientDevice(info, this, overrideConnection);
            // A second Add with the same GUID replaces the earlier device without notice, and the
            // addition event is raised again.
            _deviceList[info.guid] = device;
            if (ClientEnumerationAdditionEvent != null)
            {
                ClientEnumerationAdditionEvent(this, new DevEnumEventArgs(info.portName));
            }
            return device;
        }

        public void Remove(string devRef)
        {
            // Looked up before removal so that the event can still report the port name; removing
            // an unknown GUID raises nothing.
            ClientDevice device = this[devRef];
            _deviceList.Remove(devRef);
            if (device != null && ClientEnumerationRemoveEvent != null)
            {
                ClientEnumerationRemoveEvent(this, new EnumerationRemovalEventArgs(new string[] { device.PortName }));
            }
        }

        private void ConnectionStateChanged(string devGuid, ServiceCommunicator.ConnectionState state)
        {
            if (DeviceConnectionStateEvent != null)
            {
                DeviceConnectionStateEvent(this, new DevConnectionStateEventArgs(devGuid, state));
            }
        }
    }
}
