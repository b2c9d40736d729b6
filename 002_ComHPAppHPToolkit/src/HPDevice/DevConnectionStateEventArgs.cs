/*
 * Event data pairing a device identifier string with a ServiceCommunicator connection state. Both
 * are set once in the constructor and are only readable afterwards, so a handler learns which
 * device the reported state belongs to.
 */
#region Namespace Declaration
namespace Com.HP.App.HPToolkit.HPDevice
{
	#region System Namespace Declaration
	using System;
	#endregion

	#region Class Name
	public class DevConnectionStateEventArgs : EventArgs
	{
		#region Members
		private string _deviceGuid;
		private HPServiceCommunicator.ServiceCommunicator.ConnectionState _connection;
		#endregion

		#region Constructor
		public DevConnectionStateEventArgs(string DeviceGuid,HPServiceCommunicator.ServiceCommunicator.ConnectionState Connection)
		{
			_deviceGuid=DeviceGuid;
			_connection =Connection;
		}
		#endregion

		#region Properties
		public string DeviceGuid
		{
			get{return this._deviceGuid;}
		}
		public HPServiceCommunicator.ServiceCommunicator.ConnectionState Connection
		{
			get{return this._connection;}
		}
		#endregion
	}
	#endregion
}
#endregion
