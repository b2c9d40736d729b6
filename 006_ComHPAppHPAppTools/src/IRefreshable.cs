namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Summary description for IRefreshable.
	/// </summary>
	public interface IRefreshable
	{
		/// <summary>
		/// Reloads the page's settings.
		/// </summary>
		void RefreshSettings();
	}
}
