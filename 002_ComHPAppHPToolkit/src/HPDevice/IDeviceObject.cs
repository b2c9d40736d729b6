namespace Com.HP.App.HPToolkit.HPDevice
{
    /// <summary>
    /// Marks an object that the application keeps for a device.
    /// </summary>
    public interface IDeviceObject
    {
    }
}
