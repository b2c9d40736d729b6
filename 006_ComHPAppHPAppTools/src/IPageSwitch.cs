namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Summary description for IPageSwitch.
	/// </summary>
	public interface IPageSwitch
	{
		/// <summary>
		/// The bool reports whether the switch to the next page happened.
		/// </summary>
		bool SwitchToNextPage();
	}
}
