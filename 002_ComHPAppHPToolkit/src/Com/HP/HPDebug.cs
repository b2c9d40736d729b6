#region Namespace Declaration
namespace Com.HP
{
	/// <summary>
	/// Lets code under Com.HP name the debug output as HPDebug.DebugOutput and read the page log
	/// levels, as it does where only Com.HP.App.HPTools is imported.
	/// </summary>
	public static class HPDebug
	{
		public const int LOGMASK_PAGE_LOAD = 3;
		public const int LOGMASK_PAGE_DATA_DUMP = 5;

		public class DebugOutput : Com.HP.App.HPTools.HPDebug.DebugOutput
		{
		}
	}
}
#endregion
