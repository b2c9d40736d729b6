namespace Com.HP.App.HPToolkit
{
	/// <summary>
	/// Implemented by the clients that register with the FUSManager for polling events.
	/// </summary>
	public interface IFUSEvents
	{
		void FUSCallBack(object sender, DevicePollingEventArgs e);
	}
}
