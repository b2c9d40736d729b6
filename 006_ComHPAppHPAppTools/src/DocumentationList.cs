using System.IO;
using System.Xml.Serialization;

using Com.HP.App.HPTools;
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// The help documentation of the device's model, from
	/// RootDirectory\products\&lt;base model&gt;\Documentation.xml (a DocumentationContent): the
	/// Value named DocumentFileName gives the help file in that folder, the other Values give help
	/// topic ids by topic name. Without the file there is no documentation.
	/// </summary>
	public class DocumentationList
	{
		private string _productDirectory;
		private DocumentationContent _content;

		public DocumentationList(ClientDevice device)
		{
			_productDirectory = Path.Combine(Path.Combine((string)Preferences.GetValue("RootDirectory"), "products"), (string)device["BaseModelName"]);
			string documentationFile = Path.Combine(_productDirectory, "Documentation.xml");
			if (File.Exists(documentationFile))
			{
				using (Stream s = new FileStream(documentationFile, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					_content = (DocumentationContent)new XmlSerializer(typeof(DocumentationContent)).Deserialize(s);
				}
			}
		}

		/// <summary>
		/// The full path of the model's help file, or null.
		/// </summary>
		public string GetDocumentFileName()
		{
			string fileName = GetTopicLink("DocumentFileName");
			return fileName == null ? null : Path.Combine(_productDirectory, fileName);
		}

		/// <summary>
		/// The help topic id for the topic, or null.
		/// </summary>
		public string GetTopicLink(string topic)
		{
			if (_content != null && _content.Value != null)
			{
				foreach (DocumentationContentValue value in _content.Value)
				{
					if (value.name == topic)
					{
						return value.Value;
					}
				}
			}
			return null;
		}
	}
}
