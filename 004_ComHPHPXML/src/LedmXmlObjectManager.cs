/*
 * Implements the XmlObjectManager operations for LEDM trees by turning a tree class name into a
 * file name or a device URL, then deserializing the returned bytes into that class. Reads go
 * through GetTree, which picks the file path or the service path by connection type. Writes
 * serialize the object and send it through SetData to the same URL. Overloads without a timeout
 * pass -1, and the Type overloads reduce to the class name, so all lookups share TreeUrl and
 * TreeType. Mappers are built as LEDM mappers, either read-only or settable.
 */
using System;
using System.Collections;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.Mapper;

namespace Com.HP.HPXML
{
	/// <summary>
	/// The object manager of LEDM devices. A tree is named by its class in
	/// Com.HP.HPXML.DD.LEDMObjects, hpLedmXxx, and lives on the device at /DevMgmt/Xxx.xml, or in
	/// the file Xxx.xml of the test file location.
	/// </summary>
	public class LedmXmlObjectManager : XmlObjectManager
	{
		/// <summary>
		/// Cut from the front of each tree name, so names must begin with it: hpLedmSecurityDyn
		/// becomes SecurityDyn, giving /DevMgmt/SecurityDyn.xml or SecurityDyn.xml. A name shorter
		/// than this prefix makes Substring throw.
		/// </summary>
		private const string TreeClassPrefix = "hpLedm";
		private const string TreeNamespace = "Com.HP.HPXML.DD.LEDMObjects.";

		/// <summary>
		/// Constructor for test mode object managers, reading the trees from files.
		/// </summary>
		public LedmXmlObjectManager(string fileLocation, string connectionInfo, string port) : base(fileLocation, connectionInfo, port)
		{
		}

		/// <summary>
		/// Constructor for discovered devices, reached through the service.
		/// </summary>
		public LedmXmlObjectManager(ClientDevice device, string devGuid, IBeldaFenService hsc, bool deviceConnected, string pollingUrl)
			: base(device, devGuid, hsc, deviceConnected, pollingUrl)
		{
		}

		#region Connection settings
		public override string DevicePort
		{
			set { _port = value; }
		}

		public override string DeviceAddress
		{
			set { _connectionInfo = value; }
		}

		public override ConnectionType DeviceConnectionType
		{
			get { return _connType; }
			set { _connType = value; }
		}

		public override string TestFileLocation
		{
			// Adds a trailing backslash when it is absent, so C:\tests becomes C:\tests\ and file
			// names can be appended directly.
			set { _fileLocation = value.EndsWith("\\") ? value : value + "\\"; }
		}
		#endregion

		#region Trees
		public override XmlDataModel GetTreeObject(string treeName, int timeOut)
		{
			byte[] treeData = GetTree(treeName, timeOut);
			// When GetTree gives no bytes, the method returns null and does not try to
			// deserialize.
			return treeData == null ? null : (XmlDataModel)DeserializeXmlIntoObject(treeData, TreeType(treeName));
		}

		public override XmlDataModel GetTreeObject(string treeName)
		{
			return GetTreeObject(treeName, -1);
		}

		public override XmlDataModel GetTreeObject(Type treeType, int timeOut)
		{
			return GetTreeObject(treeType.Name, timeOut);
		}

		public override XmlDataModel GetTreeObject(Type treeType)
		{
			return GetTreeObject(treeType.Name, -1);
		}

		public override XmlDataModel GetNewSettableLedmObject(string treeName)
		{
			return GetNewSettableLedmObject(TreeType(treeName));
		}

		public override XmlDataModel GetNewSettableLedmObject(Type treeType)
		{
			// Builds an empty tree with the class's public parameterless constructor; nothing is
			// read from the device.
			return (XmlDataModel)Activator.CreateInstance(treeType);
		}

		/// <summary>
		/// Reads the named trees. treeObjects gets each tree read, treeResponses the response code
		/// of each tree that could not be read; true when every tree was read.
		/// </summary>
		public override bool GetMultipleTreeObjects(ArrayList treeNames, out Hashtable treeObjects, out Hashtable treeResponses, int timeOut)
		{
			treeObjects = new Hashtable();
			treeResponses = new Hashtable();
			Hashtable trees;
			// In file mode each tree is read one at a time. Otherwise one request per name is
			// built with the stored password, and the whole set goes through GetMultipleTrees in a
			// single call.
			if (_connType == ConnectionType.File)
			{
				trees = new Hashtable();
				foreach (string treeName in treeNames)
				{
					trees[treeName] = GetTree(treeName, timeOut);
				}
			}
			else
			{
				Hashtable requests = new Hashtable();
				foreach (string treeName in treeNames)
				{
					requests[treeName] = new HPServiceCommunicator.DeviceRequest(TreeUrl(treeName), null, _password, timeOut);
				}
				// A null result is treated as an empty table, so every requested tree then lands
				// in treeResponses and the method returns false.
				trees = GetMultipleTrees(requests, timeOut) ?? new Hashtable();
			}
			foreach (string treeName in treeNames)
			{
				byte[] treeData = trees[treeName] as byte[];
				if (treeData != null)
				{
					treeObjects[treeName] = DeserializeXmlIntoObject(treeData, TreeType(treeName));
				}
				else
				{
					// Records whatever stood in place of the bytes, whether a response code or
					// null. Hashtable keeps null values, so an unread tree is counted even when it
					// has no code.
					treeResponses[treeName] = trees[treeName];
				}
			}
			return treeResponses.Count == 0;
		}

		public override bool GetMultipleTreeObjects(ArrayList treeNames, out Hashtable treeObjects, out Hashtable treeResponses)
		{
			return GetMultipleTreeObjects(treeNames, out treeObjects, out treeResponses, -1);
		}

		public override Hashtable GetMultipleTreeObjects(ArrayList treeNames, int timeOut)
		{
			Hashtable treeObjects;
			Hashtable treeResponses;
			GetMultipleTreeObjects(treeNames, out treeObjects, out treeResponses, timeOut);
			return treeObjects;
		}

		public override Hashtable GetMultipleTreeObjects(ArrayList treeNames)
		{
			return GetMultipleTreeObjects(treeNames, -1);
		}

		public override byte[] SetLedmObject(string treeName, string body, SetType setMethod, int timeOut)
		{
			return SetData(TreeUrl(treeName), body, setMethod, timeOut);
		}

		public override byte[] SetLedmObject(string treeName, string body, SetType setMethod)
		{
			return SetLedmObject(treeName, body, setMethod, -1);
		}

		public override byte[] SetLedmObject(XmlDataModel ledmObj, SetType setMethod, int timeOut)
		{
			// The tree name, and so the URL, comes from the object's runtime class name; for
			// example, an hpLedmSecurityDyn is written to /DevMgmt/SecurityDyn.xml.
			return SetLedmObject(ledmObj.GetType().Name, SerializeObjectIntoXml(ledmObj), setMethod, timeOut);
		}

		public override byte[] SetLedmObject(XmlDataModel ledmObj, SetType setMethod)
		{
			return SetLedmObject(ledmObj, setMethod, -1);
		}

		public override void DeleteRequest(string url)
		{
			// Sends a Remove with no body to the given URL as it stands, without building the URL
			// from a tree name.
			SetData(url, null, SetType.Remove);
		}

		/// <summary>
		/// Holds nothing of its own to release.
		/// </summary>
		public override void CleanUp()
		{
		}

		private byte[] GetTree(string treeName, int timeOut)
		{
			if (_connType == ConnectionType.File)
			{
				// File mode ignores the timeout and reads the tree name, without its prefix and
				// with .xml appended.
				return GetTreeFromFile(treeName.Substring(TreeClassPrefix.Length) + ".xml");
			}
			return GetTreeData(TreeUrl(treeName), timeOut);
		}

		private static string TreeUrl(string treeName)
		{
			return "/DevMgmt/" + treeName.Substring(TreeClassPrefix.Length) + ".xml";
		}

		private static Type TreeType(string treeName)
		{
			// Looks up the class in the assembly that defines XmlDataModel; passing true makes an
			// unknown name throw instead of returning null.
			return typeof(XmlDataModel).Assembly.GetType(TreeNamespace + treeName, true);
		}
		#endregion

		#region Mappers
		public override UiElementMapper GetUiElementMapper(string uiElementMapperName)
		{
			return GetUiElementMapperDataModel(uiElementMapperName, UiElementMapperClassDataModel.LEDM, false);
		}

		public override UiElementMapper GetNewSettableUiElementMapper(string uiElementMapperName)
		{
			return GetUiElementMapperDataModel(uiElementMapperName, UiElementMapperClassDataModel.LEDM, true);
		}
		#endregion
	}
}
