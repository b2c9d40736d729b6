#region HPTools Namespace Declaration
namespace Com.HP.App.HPTools
{
	#region System Namespace Declaration
	using System;
	using System.Configuration;
	using System.IO;
	#endregion

	/// <summary>
	/// Reads the running program's settings (the appSettings of its .config file).
	/// </summary>
	public static class Preferences
	{
		/// <summary>
		/// Returns the setting's text, or null when it is not set. RootDirectory defaults to the
		/// program's folder, and a relative folder setting (a key ending in Directory) is taken
		/// under the program's folder.
		/// </summary>
		public static object GetValue(string key)
		{
			string value = ConfigurationManager.AppSettings[key];
			string programFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
			if (value == null && key == "RootDirectory")
			{
				value = programFolder;
			}
			else if (value != null && key.EndsWith("Directory") && !Path.IsPathRooted(value))
			{
				value = Path.Combine(programFolder, value);
			}
			return value;
		}
	}
}
#endregion
