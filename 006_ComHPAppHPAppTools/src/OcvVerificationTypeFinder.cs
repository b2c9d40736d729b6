using System;
using System.IO;
using System.Xml.Serialization;
using Com.HP.App.HPTools;
using Com.HP.App.AppConstants;
using System.Collections;
using System.Collections.Generic;

namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// This object helps the ocv-services project find the correct ocv verification type based
    /// on the product name.
    /// </summary>
    public class OcvVerificationTypeFinder
    {
        protected readonly string ProductDirectoryName = "\\products";
        protected readonly string HelpCodeListFile = "\\OcvVerificationTypesByModel.xml";
        protected Type _dynXmlType;
        protected string _basePath;
        protected string _xmlFileName;
        protected string _modelName;
        protected Hashtable _table;

        /// <summary>
        /// OcvVerificationTypeFinder Constructor
        /// </summary>
        /// <param name="basePath">path of the products directory</param>
        /// <param name="BaseModelName">BaseModel name of the printer, ie ED-817</param>
        /// <param name="ModelName">Model name of the printer, ie LaserJet 9065</param>
        public OcvVerificationTypeFinder(string basePath, string BaseModelName, string ModelName)
        {
            if (BaseModelName == null)
            {
                HPDebug.DebugOutput.WriteLine("OcvVerificationTypeFinder:  BaseModelName is null.  No Verification types will be returned.", HPDebug.DebugOutput.WARN);
            }
            if (ModelName == null)
            {
                HPDebug.DebugOutput.WriteLine("OcvVerificationTypeFinder:  ModelName is null.  No Verification types will be returned.", HPDebug.DebugOutput.WARN);
            }

            // A null BaseModelName joins as empty text, so loading still runs, against the
            // products directory itself. Example: basePath C:\App and ED-817 give
            // C:\App\products\ED-817.
            basePath = basePath + ProductDirectoryName + "\\" + BaseModelName;

            this._basePath = basePath;
            this._modelName = ModelName;

            _table = new Hashtable();
            LoadVerificationTypes(basePath);
        }

        /// <summary>
        /// Return a hash of the values.
        /// </summary>
        public Hashtable Values
        {
            get
            {
                return _table;
            }
        }

        /// <summary>
        /// Here we load the name of the XML file first.  Then we attempt to de-serialize it and create
        /// a new instance of it.
        /// </summary>
        protected void LoadVerificationTypes(string basePath)
        {
            // A missing file only logs a warning. Values is then an empty table, not null.
            FileInfo helpCodeListFileInfo = new FileInfo(basePath + this.HelpCodeListFile);
            if (helpCodeListFileInfo.Exists)
            {
                LoadVerificationTypes(helpCodeListFileInfo);
            }
            else
            {
                HPDebug.DebugOutput.WriteLine("OcvVerificationTypeFinder.LoadVerificationTypes():  Cound not find file:" + helpCodeListFileInfo, HPDebug.DebugOutput.WARN);
            }

        }


        /// <summary>
        /// Once we know which file to read, we read it and add it to the constants hash.
        /// </summary>
        /// <param name="helpCodeListFile">a fileinfo object for the file to read</param>
        protected void LoadVerificationTypes(FileInfo helpCodeListFile)
        {
            // DynamicObj reads both of these properties, so they must be set before it is read.
            DynXmlType = typeof(OcvVerificationTypes);
            XmlFileName = helpCodeListFile.FullName;
            OcvVerificationTypes tryaOcvVerificationTypes = (OcvVerificationTypes)DynamicObj;
            AddVerificationTypesToMasterList(tryaOcvVerificationTypes);

        }

        protected void AddVerificationTypesToMasterList(OcvVerificationTypes verificationTypes)
        {
            OcvVerificationTypesModel[] modelsList = verificationTypes.Model;
            foreach (OcvVerificationTypesModel model in modelsList)
            {
                // The name attribute is a comma-separated list. Entries are trimmed and then
                // matched exactly and case-sensitively, so "LaserJet 9065, LaserJet 9055" matches
                // either model. A null _modelName matches nothing.
                List<string> modelList = new List<string>(model.name.Split(','));
                modelList = modelList.ConvertAll<string>( delegate(string str)
                {
                    return str.Trim();
                }
                );
                
                if (modelList.Contains(_modelName))
                {
                    HPDebug.DebugOutput.WriteLine("ModelName: " + _modelName + " found.", HPDebug.DebugOutput.ERROR);
                    OcvVerificationTypesModelValue[] verficationTypeValues = model.Value;
                    foreach (OcvVerificationTypesModelValue verificationType in verficationTypeValues)
                    {
                        // Each value is stored under two keys: its name, and its name plus "SSN".
                        // Hashtable.Add throws ArgumentException on a repeated key, so a name seen
                        // twice across matching models stops the load.
                        _table.Add(verificationType.name, verificationType.Value);
                        _table.Add(verificationType.name + "SSN", verificationType.reverseSSN);
                    }
                }
                else
                {
                    HPDebug.DebugOutput.WriteLine("Modelname: " + _modelName + " not found in " + model.name, HPDebug.DebugOutput.ERROR);
                }
            }
        }

        protected string XmlFileName
        {
            get
            {
                return _xmlFileName;
            }
            set
            {
                _xmlFileName = value;
            }
        }

        protected Type DynXmlType
        {
            get
            {
                return _dynXmlType;
            }
            set
            {
                _dynXmlType = value;
            }
        }
        protected Object DynamicObj
        {
            get
            {
                Stream stream = XmlStream;
                try
                {
                    XmlSerializer sc = new XmlSerializer(DynXmlType);
                    Object dynObj = sc.Deserialize(stream);
                    return dynObj;
                }
                catch (Exception e)
                {
                    HPDebug.DebugOutput.WriteLine("---> Device.DynamicObj:  Error: " + e.Message, HPDebug.DebugOutput.ERROR);
                    // Rethrown after logging, so a malformed file escapes the constructor.
                    throw;
                }
                finally
                {
                    // Closing in finally releases the file even when deserialization throws.
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Get a new instance of an XML stream for the file to be read.
        /// </summary>
        protected Stream XmlStream
        {
            get
            {
                // Every read opens a new stream that the caller must close. FileShare.Read lets
                // other readers open the file meanwhile.
                return (Stream)new FileStream(XmlFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
        }

        /// <summary>
        /// Clears only the loading state. _table and _modelName are kept, so Values still answers
        /// after ShutDown.
        /// </summary>
        public void ShutDown()
        {
            _dynXmlType = null;
            _basePath = null;
            _xmlFileName = null;
        }

    }
}
