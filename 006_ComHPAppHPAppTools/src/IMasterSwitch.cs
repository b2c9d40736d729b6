namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Summary description for IMasterSwitch.
	/// </summary>
	public interface IMasterSwitch
	{
		/// <summary>
		/// Signature matches an event handler for device polling events.
		/// </summary>
		void MasterSwitchCallBack(object sender, Com.HP.App.HPToolkit.DevicePollingEventArgs e); 
	}
}
