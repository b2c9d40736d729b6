#region HPTools Namespace Declaration
namespace Com.HP.App.HPTools
{
	#region System Namespace Declaration
	using System;
	using System.Configuration;
	#endregion

	/// <summary>
	/// Reads the running program's settings (the appSettings of its .config file).
	/// </summary>
	public static class Preferences
	{
		/// <summary>
		/// Returns the setting's text, or null when it is not set. RootDirectory defaults to the
		/// program's folder.
		/// </summary>
		public static object GetValue(string key)
		{
			string value = ConfigurationManager.AppSettings[key];
			if (value == null && key == "RootDirectory")
			{
				value = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
			}
			return value;
		}
	}
}
#endregion
