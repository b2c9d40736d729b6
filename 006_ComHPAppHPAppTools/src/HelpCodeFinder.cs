/*
 * Loads the help codes for one model from an XML file under a products folder and exposes them as
 * a name-to-value table. The constructor builds the folder path, then loads the file if it exists.
 * Loading sets the serializer type and file name, then reads DynamicObj, which opens a read-only
 * stream through XmlStream, deserializes it and closes it. Only Model entries whose
 * comma-separated name list, once trimmed, contains the model name feed their values into the
 * shared table.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Collections;

using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.App.HPAppTools
{
    public class HelpCodeFinder
    {
        // Protected Constants

        protected readonly string ProductDirectoryName = "\\products";
        protected readonly string HelpCodeListFile = "\\AlertHelpCodesByModel.xml";

        // Protected Members
        protected System.Type _dynXmlType;
        protected string _basePath;
        protected string _xmlFileName; protected string _modelName; // field for a constructor.
        protected System.Collections.Hashtable _table; // contains key, help code / value, help code list pairs.

        // Constructor
        public HelpCodeFinder(string basePath, string BaseModelName, string ModelName)
        {
            // Null names are only logged and construction goes on; a null ModelName matches no
            // entry, so the table stays empty.
            if (BaseModelName == null)
            {
                DebugOutput.WriteLine("HelpCodeFinder:  BaseModelName is null.  No Help codes will be returned.", 2);
            }
            if (ModelName == null)
            {
                DebugOutput.WriteLine("HelpCodeFinder:  ModelName is null.  No Help codes will be returned.", 2);
            }
            // For basePath "C:\app" and BaseModelName "X" this gives "C:\app\products\X", and the
            // file read is "C:\app\products\X\AlertHelpCodesByModel.xml".
            basePath = basePath + ProductDirectoryName + "\\" + BaseModelName;
            _basePath = basePath;
            _modelName = ModelName;
            _table = new Hashtable();
            LoadCodeList(basePath);
        }

        public System.Collections.Hashtable Values
        {
            get { return _table; }
        }

        // Functions
        protected void LoadCodeList(string basePath)
        {
            FileInfo inf = new FileInfo(basePath + HelpCodeListFile);
            // A missing file is only logged, so Values returns an empty table rather than null.
            if (inf.Exists)
            {
                LoadCodeList(inf);
            }
            else
            {
                DebugOutput.WriteLine("HelpCodeFinder.LoadCodeList():  Cound not find file:" + inf, 2);
            }
        }

        protected void LoadCodeList(FileInfo helpCodeListFile)
        {
            // Both properties must be set before DynamicObj is read, because its getter uses them
            // to pick the serializer type and open the file.
            DynXmlType = typeof(AlertHelpCodes);
            XmlFileName = helpCodeListFile.FullName;
            AlertHelpCodes helpCodes = (AlertHelpCodes)DynamicObj;
            AddHelpCodeListToMasterList(helpCodes);
        }

        protected void AddHelpCodeListToMasterList(AlertHelpCodes helpCodes)
        {
            AlertHelpCodesModel[] models;
            models = helpCodes.Model;
            List<string> modelNameList;

            foreach (AlertHelpCodesModel aModel in models)
            {
                //  remove any leading and trailing blanks from the modelname strings
                modelNameList = new List<string>(aModel.name.Split(','));
                // For a name of "A, B" the list becomes ["A", "B"], so a model name "B" matches;
                // matching is exact and case-sensitive.
                modelNameList = modelNameList.ConvertAll(delegate(string str) { return str.Trim(); });

                if (modelNameList.Contains(_modelName))
                {
                    DebugOutput.WriteLine("ModelName: " + _modelName + " found.", 1);
                    AlertHelpCodesModelValue[] hcValue;
                    hcValue = aModel.Value;
                    foreach (AlertHelpCodesModelValue aHelpCode in hcValue)
                    {
                        // Hashtable.Add throws on a duplicate key, for example when two matching
                        // models share a help code name, and that exception leaves the
                        // constructor.
                        _table.Add(aHelpCode.name, aHelpCode.Value);
                    }
                }
                else
                {
                    DebugOutput.WriteLine("Modelname: " + _modelName + " not found in " + aModel.name, 1);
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

        protected System.Type DynXmlType
        {
            set
            {
                _dynXmlType = value;
            }
            get
            {
                return _dynXmlType;
            }
        }

        protected object DynamicObj
        {
            get
            {
                Stream o = XmlStream;
                // The stream is opened before the try, so an open failure is not logged here; once
                // it is open, finally closes it whether deserialization succeeds or throws, and
                // errors are logged and rethrown.
                try
                {
                    XmlSerializer ser = new XmlSerializer(DynXmlType);
                    object dynamicObj = ser.Deserialize(o);
                    return dynamicObj;
                }
                catch (System.Exception e)
                {
                    DebugOutput.WriteLine("---> Device.DynamicObj:  Error: " + e.Message, 1);
                    throw;
                }
                finally
                {
                    o.Close();
                }
            }
        }

        protected System.IO.Stream XmlStream
        {
            get
            {
                return new System.IO.FileStream(XmlFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            }
        }

        /// <summary>
        /// The path and type fields are cleared, but the table and model name are kept, so Values
        /// still returns the loaded codes.
        /// </summary>
        public void ShutDown()
        {
            _dynXmlType = null;
            _basePath = null;
            _xmlFileName = null;
        }
    }
}
