/*
 * Contract for a client-device source exposing a device Hashtable, lookup by string reference, and
 * events for connection changes and enumeration additions and removals.
 */
using System.Collections;

namespace Com.HP.App.HPToolkit.HPDevice
{
    public interface IEnumerateClientDeviceList
    {
        Hashtable DeviceList { get; }
        ClientDevice this[string devRef]
        {
            get;
        }
        event DeviceConnectionStateEventHandler DeviceConnectionStateEvent;
        event DeviceEnumAddEventHandler ClientEnumerationAdditionEvent;
        event DeviceEnumRemoveEventHandler ClientEnumerationRemoveEvent;
    }
}
