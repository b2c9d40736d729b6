namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Summary description for INeedsHelp.
	/// </summary>
	public interface INeedsHelp
	{
		/// <summary>
		/// Lets callers check for help before calling DisplayHelp.
		/// </summary>
		bool SupportsHelp
		{
			get;
		}

		void DisplayHelp();
	}
}
