/*
 * Delegates for the ClientDeviceList events: connection state changes, whose args must be cast to
 * DevConnectionStateEventArgs, and device additions and removals.
 */
using System;

namespace Com.HP.App.HPToolkit.HPDevice
{
    /// <summary>
    /// Raised with a DevConnectionStateEventArgs.
    /// </summary>
    public delegate void DeviceConnectionStateEventHandler(object sender, EventArgs e);

    public delegate void DeviceEnumAddEventHandler(object sender, DevEnumEventArgs e);

    public delegate void DeviceEnumRemoveEventHandler(object sender, EnumerationRemovalEventArgs e);
}
