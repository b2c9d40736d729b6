#region Namespace Declaration
namespace Com.HP.App.HPToolkit.HPDevice
{
	#region System Namespace Declaration
	using System;
	using System.IO;
	using System.Collections.Specialized;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Runtime.Serialization;
	#endregion

	#region HPTools Namespace Declaration
	using Com.HP.App.HPTools.HPDebug;
	#endregion

	#region Class Name
	/// <summary>
	/// Maps each driver name to the DriverListModel that lists it, so a driver listed under several
	/// models resolves to the last one loaded.
	/// </summary>
	[Serializable]
	public class ModelFinder : NameObjectCollectionBase
	{
		#region Members
		protected Type _dynXmlType;
		protected string _xmlFileName;
		protected NameValueCollection _inheritedModels;

		/// <summary>
		/// Appended to each subfolder path, so it must keep its leading backslash.
		/// </summary>
		protected readonly string DriverListFile="\\DriverList.xml";
		#endregion
		
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public ModelFinder():base()
		{
			this._inheritedModels = new NameValueCollection();
		}
		#endregion

		#region Deserialization constructor
		/// <summary>
		/// deserialization constructor.
		/// </summary>
		/// <param name="info">
		/// The <see cref="SerializationInfo"/> which carries the serialization info.
		/// </param>
		/// <param name="context">
		/// The <see cref="StreamingContext"/> which specifies the serialization context.
		/// </param>
		protected ModelFinder( SerializationInfo info,
			StreamingContext context ) : base( info,
			context )
		{
			this._inheritedModels = (NameValueCollection) info.GetValue( "inheritedModels", typeof(NameValueCollection) );
		}
		#endregion

		#region ISerializable Members

		/// <summary>
		/// Implements the ISerializable interface.
		/// Is called when the object is serialized.
		/// </summary>
		/// <param name="info">
		/// The <see cref="SerializationInfo"/> which carries the serialization info.
		/// </param>
		/// <param name="context">
		/// The <see cref="StreamingContext"/> which specifies the serialization context.
		/// </param>
		public override void GetObjectData( SerializationInfo info,
			StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( "inheritedModels", this._inheritedModels );
		}
		#endregion
		
		/// <summary>
		/// Returns null for an unknown driver name.
		/// </summary>
		public DriverListModel this[ string key ]
		{
			get{ return (DriverListModel) BaseGet(key); }
		}

		#region publicly exposed functions
		/// <summary>
		/// Reads DriverList.xml from each immediate subfolder of basePath; a missing base folder
		/// returns 0. The count is of files loaded, not models.
		/// </summary>
		public int LoadModels(string basePath)	//return the count of loaded driverLists
		{			
			int driverListCount = 0;		
			DirectoryInfo baseDir = new DirectoryInfo(basePath);

			if(baseDir.Exists)
			{
				String[] modelDirs = Directory.GetDirectories(basePath);
				FileInfo driverListFile;
				DriverList driverList;

				foreach(string modelDirPath in modelDirs)
				{
					driverListFile = new FileInfo(modelDirPath + DriverListFile);

					if(driverListFile.Exists)
					{
						// A parse failure is logged and rethrown, ending the whole load with
						// earlier files already merged.
						driverList = GetDriverListXmlObject(driverListFile);
						AddDriverListToMasterList(driverList);
						driverListCount++;
					}
				}
			}

			return driverListCount;
		}
		#endregion

		#region internal methods
		//retrieve the driverList object
		protected DriverList GetDriverListXmlObject(FileInfo driverListFile)
		{
			using (FileStream stream = new FileStream(driverListFile.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				try
				{
					Type  driverListType  = typeof(DriverList);
					XmlSerializer s = new XmlSerializer( driverListType );
					XmlTextReader xmlReader = new XmlTextReader( stream );
					// Disabling the resolver stops the file from pulling in external entities or
					// DTDs.
					xmlReader.XmlResolver = null;
					return (DriverList)s.Deserialize( xmlReader );
				}
				catch (Exception e)
				{
					DebugOutput.WriteLine( "ModelFinder.LoadDriverList: exception: {0}",1, e.Message );
					throw;
				}
			}
		}

		//open up the driverList and stick all the dictionary objects into the the bigger *one*
		protected void AddDriverListToMasterList(DriverList driverList)
		{
			DriverListModel[] driverListModels = driverList.Model;

			// A file with no Model elements leaves Model null, and adds nothing.
			if (driverListModels == null)
				return;

			foreach (DriverListModel model in driverListModels)
			{
				string temp= model.inherits;

				// Only models that declare a parent are recorded, keyed by model name; a later
				// file overwrites an earlier one.
				if(temp!=null)
					this._inheritedModels[model.name]=temp;

				string[] driverModels = model.Driver;

				// A Model with no Driver elements leaves Driver null, and maps no driver.
				if (driverModels == null)
					continue;

				foreach (string driverModel in driverModels)
				{
					BaseSet(driverModel, model);
				
				}
				
			}

		}

		public NameValueCollection Parents
		{
			get
			{
				return this._inheritedModels;
			}
		}

		#endregion

	}
	#endregion
}
#endregion
