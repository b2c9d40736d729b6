namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Marks a page that shows the main window's tool bar items (Print, Refresh, Help).
	/// </summary>
	public interface IToolBarItems
	{
	}
}
