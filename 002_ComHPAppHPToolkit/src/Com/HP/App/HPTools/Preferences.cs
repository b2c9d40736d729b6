#region HPTools Namespace Declaration
namespace Com.HP.App.HPTools
{
	#region System Namespace Declaration
	using System;
	using System.Collections.Specialized;
	using System.Configuration;
	using System.IO;
	#endregion

	/// <summary>
	/// Reads the running program's settings (the appSettings of its .config file).
	/// </summary>
	public static class Preferences
	{
		/// <summary>
		/// Read once: under Mono, the first use of System.Web's encoder puts its own configuration
		/// in place of the program's, after which appSettings come back empty.
		/// </summary>
		private static NameValueCollection _settings;

		/// <summary>
		/// Returns the setting's text, or null when it is not set. RootDirectory defaults to the
		/// program's folder, and a relative folder setting (a key ending in Directory) is taken
		/// under the program's folder.
		/// </summary>
		public static object GetValue(string key)
		{
			if (_settings == null)
			{
				_settings = new NameValueCollection(ConfigurationManager.AppSettings);
			}
			string value = _settings[key];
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
