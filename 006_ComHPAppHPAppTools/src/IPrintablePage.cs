namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Summary description for IPrintablePage.
	/// </summary>
	public interface IPrintablePage
	{
		/// <summary>
		/// Prints the page's own content.
		/// </summary>
		void PrintPage();
	}
}
