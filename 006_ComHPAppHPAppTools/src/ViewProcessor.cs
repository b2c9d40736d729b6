using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

using Com.HP.App.HPTools;
using Com.HP.App.HPToolkit;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// The view of one device: its localized strings, and the pages and configuration values of
	/// its model, read by InitializeView from the model's UIConfiguration file
	/// (DefaultsDirectory\UIConfiguration\&lt;model name&gt;.xml).
	/// </summary>
	public class ViewProcessor
	{
		#region private variables
		private StringFactory _stringFactory;
		private Hashtable _valueList = new Hashtable();
		private PageType[] _pageList;
		#endregion

		public ViewProcessor(StringFactory stringFactory)
		{
			_stringFactory = stringFactory;
		}

		public StringFactory StringFactory
		{
			get { return _stringFactory; }
		}

		/// <summary>
		/// The ConfigurationList values by name, each converted to its dataType (a System type
		/// name such as Boolean or Int32; String when none). Empty before InitializeView.
		/// </summary>
		public Hashtable ValueList
		{
			get { return _valueList; }
		}

		/// <summary>
		/// The model's pages; null until InitializeView has run.
		/// </summary>
		public PageType[] PageList
		{
			get { return _pageList; }
		}

		/// <summary>
		/// Reads the model's UIConfiguration file; a missing or malformed file throws.
		/// </summary>
		public void InitializeView(string modelName)
		{
			string configurationFile = Path.Combine(Path.Combine((string)Preferences.GetValue("DefaultsDirectory"), "UIConfiguration"), modelName + ".xml");
			UIConfiguration configuration;
			using (Stream s = new FileStream(configurationFile, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				configuration = (UIConfiguration)new XmlSerializer(typeof(UIConfiguration)).Deserialize(s);
			}

			_valueList = new Hashtable();
			foreach (UIConfigurationValue value in configuration.ConfigurationList ?? new UIConfigurationValue[0])
			{
				Type dataType = Type.GetType("System." + (value.dataType ?? "String"), true, true);
				_valueList[value.name] = Convert.ChangeType(value.Value, dataType, CultureInfo.InvariantCulture);
			}
			_pageList = configuration.PageList ?? new PageType[0];
		}

		/// <summary>
		/// The page of that name, or null.
		/// </summary>
		public PageType GetPage(string pageName)
		{
			foreach (PageType page in _pageList)
			{
				if (page.name == pageName)
				{
					return page;
				}
			}
			return null;
		}
	}
}
