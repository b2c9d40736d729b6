#region HPToolkit Namespace Declaration
namespace Com.HP.App.HPToolkit
{
#endregion

	#region System.NameSpace Declaration
	using System;
	using System.Collections.Specialized;
	using System.IO;
	#endregion

	#region HPToolkit Namespace Declaration
	using Com.HP.App.HPTools;
	#endregion

	/// <summary>
	/// Localized strings read from a key=value properties file. For the culture "fr-FR" the file
	/// name_fr_FR.properties is read if it exists, else name_fr.properties, else the file itself.
	/// A relative file name is taken under the RootDirectory setting.
	/// </summary>
	public class StringFactory
	{
		#region Properties and variables
		private NameValueCollection _strings = new NameValueCollection();
		private string _language;
		private string _country;
		#endregion

		public StringFactory(string propertiesFile, string cultureName)
		{
			string[] cultureParts = (cultureName ?? String.Empty).Split('-');
			_language = cultureParts[0];
			_country = cultureParts.Length > 1 ? cultureParts[cultureParts.Length - 1] : String.Empty;

			if (!Path.IsPathRooted(propertiesFile))
			{
				propertiesFile = Path.Combine((string)Preferences.GetValue("RootDirectory"), propertiesFile);
			}
			string baseName = Path.Combine(Path.GetDirectoryName(propertiesFile), Path.GetFileNameWithoutExtension(propertiesFile));
			string extension = Path.GetExtension(propertiesFile);
			foreach (string candidate in new string[] { baseName + "_" + _language + "_" + _country + extension, baseName + "_" + _language + extension })
			{
				if (_language.Length > 0 && File.Exists(candidate))
				{
					propertiesFile = candidate;
					break;
				}
			}
			foreach (string line in File.ReadAllLines(propertiesFile))
			{
				int separator = line.IndexOf('=');
				if (separator > 0 && !line.TrimStart().StartsWith("#"))
				{
					_strings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
				}
			}
		}

		/// <summary>
		/// Returns the text for the key; a missing key comes back as the key itself, never null.
		/// </summary>
		public string GetString(string key)
		{
			return _strings[key] ?? key;
		}

		public string Language
		{
			get { return _language; }
		}

		public string Country
		{
			get { return _country; }
		}
	}
}
