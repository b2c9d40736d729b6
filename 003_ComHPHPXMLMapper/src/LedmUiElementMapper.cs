using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text;

using Com.HP.HPXML;

namespace Com.HP.HPXML.Mapper
{
	/// <summary>
	/// Base of the LEDM mappers: holds the object manager the mapper reads its trees from and
	/// writes them through.
	/// </summary>
	public abstract class LedmUiElementMapper : UiElementMapper
	{
		private XmlObjectManager _objectManager;

		protected LedmUiElementMapper(XmlObjectManager xmlObjManager)
		{
			_objectManager = xmlObjManager;
		}

		protected XmlObjectManager ObjectManager
		{
			get { return _objectManager; }
		}

		#region WriteSettings

		/// <summary>
		/// A mapper with nothing to write sends nothing. The mappers that write, or refuse to,
		/// hide this with their own WriteSettings.
		/// </summary>
		public void WriteSettings(XmlObjectManager.SetType setMethod)
		{
		}

		/// <summary>
		/// Writes the tree to the device. Returns the device's response text, empty when the
		/// device answered with no body, or null when nothing was sent (device not connected).
		/// Whether the device took it is in ObjectManager.CurrentResponseCode (null = success).
		/// </summary>
		protected string WriteSettings(XmlDataModel ledmObject, XmlObjectManager.SetType setMethod)
		{
			byte[] response = _objectManager.SetLedmObject(ledmObject, setMethod);
			return response == null ? null : Encoding.UTF8.GetString(response);
		}

		#endregion

		/// <summary>
		/// Reads the key=value lines of an embedded resource of the named assembly. Lines starting
		/// with '#' and lines without '=' are skipped; a value may itself hold '='.
		/// </summary>
		protected NameValueCollection LoadStringMap(string assemblyName, string resourceName)
		{
			NameValueCollection stringMap = new NameValueCollection();
			using (StreamReader reader = new StreamReader(Assembly.Load(assemblyName).GetManifestResourceStream(resourceName)))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int separator = line.IndexOf('=');
					if (!line.StartsWith("#") && separator > 0)
					{
						stringMap[line.Substring(0, separator)] = line.Substring(separator + 1);
					}
				}
			}
			return stringMap;
		}
	}
}
