#region LogTools Namespace Declaration
namespace Com.HP.App.HPTools.LogTools
{
	/// <summary>
	/// Holds whether the device traffic of an object manager is to be logged.
	/// </summary>
	public class HPLogger
	{
		private bool _initiateLogging;

		public HPLogger(bool initiateLogging)
		{
			_initiateLogging = initiateLogging;
		}

		public bool InitiateLogging
		{
			set { _initiateLogging = value; }
		}
	}
}
#endregion
