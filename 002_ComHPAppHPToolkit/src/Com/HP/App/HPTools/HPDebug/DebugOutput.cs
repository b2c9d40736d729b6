#region HPDebug Namespace Declaration
namespace Com.HP.App.HPTools.HPDebug
{
	#region System Namespace Declaration
	using System;
	using System.Diagnostics;
	#endregion

	/// <summary>
	/// Writes debug lines to the trace listeners. A line is written when its level is at most the
	/// DebugLevel setting; 0 or no setting turns the output off.
	/// </summary>
	public class DebugOutput
	{
		public const int ERROR = 1;
		public const int WARN = 2;

		public enum Level { L2 = 2, L3 = 3 };

		public static bool IsDebugEnabled()
		{
			return DebugLevel > 0;
		}

		public static void WriteLine(string message, int level)
		{
			if (level <= DebugLevel)
			{
				Trace.WriteLine(message);
			}
		}

		public static void WriteLine(string format, int level, params object[] args)
		{
			if (level <= DebugLevel)
			{
				Trace.WriteLine(String.Format(format, args));
			}
		}

		private static int DebugLevel
		{
			get
			{
				int level;
				return Int32.TryParse((string)Preferences.GetValue("DebugLevel"), out level) ? level : 0;
			}
		}
	}
}
#endregion
