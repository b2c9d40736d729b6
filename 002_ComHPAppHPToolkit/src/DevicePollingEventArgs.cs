#region Object Namespace
namespace Com.HP.App.HPToolkit
{
	using System;

	/// <summary>
	/// Asks the FUS clients to enable (true) or disable (false) their polling of the device.
	/// </summary>
	public class DevicePollingEventArgs : EventArgs
	{
		public DevicePollingEventArgs(bool enablePolling)
		{
			_enablePolling=enablePolling;
		}

		public bool EnablePolling
		{
			get{return _enablePolling;}
		}

		private bool _enablePolling;
	}

	public delegate void DevicePollingEventHandler(object sender, DevicePollingEventArgs e);
}
#endregion
