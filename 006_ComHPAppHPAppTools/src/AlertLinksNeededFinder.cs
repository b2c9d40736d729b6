/*
 * Reads the model's alert links file and gathers, per kind of link, the set of alert IDs that
 * offer it. The constructor builds the path from the base model folder and deserializes the file
 * into AlertLinksNeeded. AddAlertLinksToTables then merges the lists of every Model entry whose
 * name list contains the model name. Each table maps an alert ID to itself, so it serves as a set.
 * Tables are filled only during construction; when the file is missing they stay empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// Finds, for the model, which alerts offer which links (fraud information, order supplies,
    /// supplies status, return and recycling, supplies offers), from
    /// products\&lt;base model&gt;\AlertLinksNeededByModel.xml. Each table is keyed by alert ID.
    /// </summary>
    public class AlertLinksNeededFinder
    {
        #region "Fields"
        /// <summary>
        /// Both names start with a backslash because the path is built by string concatenation.
        /// </summary>
        protected readonly string ProductDirectoryName = "\\products";
        protected readonly string AlertLinksListFile = "\\AlertLinksNeededByModel.xml";
        /// <summary>
        /// Compared exactly, case included, with each trimmed name in a Model entry.
        /// </summary>
        protected string _modelName;
        /// <summary>
        /// Set only after the file was read and deserialized without throwing.
        /// </summary>
        protected bool _successInGettingNewFile;
        /// <summary>
        /// These four tables are created up front, so their getters never return null even without
        /// a file.
        /// </summary>
        protected Hashtable _fraudInformationTable = new Hashtable();
        protected Hashtable _orderSuppliesTable = new Hashtable();
        protected Hashtable _suppliesStatusTable = new Hashtable();
        protected Hashtable _returnAndRecyclingTable = new Hashtable();
        /// <summary>
        /// Stays null until a matching entry has a SuppliesOffers list.
        /// </summary>
        protected Hashtable _suppliesOffersTable;
        #endregion

        #region "Constructors"
        public AlertLinksNeededFinder(string basePath, string BaseModelName, string ModelName)
        {
            _modelName = ModelName;
            // With basePath "X" and base model "B", the file is
            // X\products\B\AlertLinksNeededByModel.xml.
            FileInfo alertLinksList = new FileInfo(basePath + ProductDirectoryName + "\\" + BaseModelName + AlertLinksListFile);
            if (alertLinksList.Exists)
            {
                using (Stream s = new FileStream(alertLinksList.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // A malformed file makes XmlSerializer throw out of the constructor, leaving
                    // SuccessInGettingNewFile false.
                    AddAlertLinksToTables((AlertLinksNeeded)new XmlSerializer(typeof(AlertLinksNeeded)).Deserialize(s));
                }
                _successInGettingNewFile = true;
            }
            else
            {
                DebugOutput.WriteLine("AlertLinksNeededFinder:  Could not find file:" + alertLinksList, 2);
            }
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// True once the model's links file was read; the tables are empty until then.
        /// </summary>
        public bool SuccessInGettingNewFile
        {
            get { return _successInGettingNewFile; }
        }

        public Hashtable FraudInformationTable
        {
            get { return _fraudInformationTable; }
        }

        public Hashtable OrderSuppliesTable
        {
            get { return _orderSuppliesTable; }
        }

        public Hashtable SuppliesStatusTable
        {
            get { return _suppliesStatusTable; }
        }

        public Hashtable ReturnAndRecyclingTable
        {
            get { return _returnAndRecyclingTable; }
        }

        /// <summary>
        /// Null unless the model's entry has a SuppliesOffers list.
        /// </summary>
        public Hashtable SuppliesOffersTable
        {
            get { return _suppliesOffersTable; }
        }
        #endregion

        /// <summary>
        /// Adds the lists of every Model entry naming the model (a comma-separated list, trimmed).
        /// </summary>
        protected void AddAlertLinksToTables(AlertLinksNeeded alertLinks)
        {
            foreach (AlertLinksNeededModel model in alertLinks.Model)
            {
                // For name "A, B" the split gives "A" and " B"; trimming makes "B" match a model
                // named "B".
                List<string> modelNameList = new List<string>(model.name.Split(','));
                if (modelNameList.ConvertAll(delegate(string str) { return str.Trim(); }).Contains(_modelName))
                {
                    // When several entries match, their lists are merged into the same tables.
                    AddAlertIDs(_fraudInformationTable, model.FraudInformation);
                    AddAlertIDs(_orderSuppliesTable, model.OrderSupplies);
                    AddAlertIDs(_suppliesStatusTable, model.SuppliesStatus);
                    AddAlertIDs(_returnAndRecyclingTable, model.ReturnAndRecycling);
                    if (model.SuppliesOffers != null)
                    {
                        // Created by the first matching entry that has the list, then reused by
                        // later ones.
                        _suppliesOffersTable = _suppliesOffersTable ?? new Hashtable();
                        AddAlertIDs(_suppliesOffersTable, model.SuppliesOffers);
                    }
                }
            }
        }

        protected void AddAlertIDs(Hashtable table, string[] alertIDs)
        {
            // An element absent from the entry deserializes as null and adds nothing.
            if (alertIDs != null)
            {
                foreach (string alertID in alertIDs)
                {
                    // The indexer overwrites, so an ID listed twice is kept once and never throws.
                    table[alertID] = alertID;
                }
            }
        }
    }

    /// <summary>
    /// The AlertLinksNeededByModel.xml file: Model elements (name: comma-separated model names)
    /// holding one list per link, each a list of &lt;AlertID&gt; elements.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class AlertLinksNeeded
    {
        /// <summary>
        /// No wrapper element: Model elements repeat directly under the root.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Model")]
        public AlertLinksNeededModel[] Model;
    }

    public class AlertLinksNeededModel
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        /// <summary>
        /// Each list is a wrapper element holding AlertID children, such as FraudInformation
        /// containing several AlertID elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("AlertID")]
        public string[] FraudInformation;

        [System.Xml.Serialization.XmlArrayItemAttribute("AlertID")]
        public string[] OrderSupplies;

        [System.Xml.Serialization.XmlArrayItemAttribute("AlertID")]
        public string[] SuppliesStatus;

        [System.Xml.Serialization.XmlArrayItemAttribute("AlertID")]
        public string[] ReturnAndRecycling;

        [System.Xml.Serialization.XmlArrayItemAttribute("AlertID")]
        public string[] SuppliesOffers;
    }
}
