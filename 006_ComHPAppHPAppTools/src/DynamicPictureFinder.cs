/*
 * Builds a lookup table of dynamic pictures for one model from an XML file under a product folder.
 * The constructor derives the folder, then loads the file if it exists. Loading sets the XML type
 * and file name first, because the DynamicObj getter reads both and throws if either is null.
 * DynamicObj opens the file through XmlStream and deserializes it. Only entries whose model list
 * names this model are copied into the table that Values exposes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.App.HPAppTools
{
    class DynamicPictureFinder
    {
        #region "Fields"
        protected Type _dynXmlType = null;
        protected string _basePath;
        protected readonly string ProductDirectoryName = "\\products";
        protected readonly string DynamicPictureListFile = "\\DynamicPicturesByModel.xml";
        protected string _xmlFileName = null;
        protected string _modelName;
        
        /// <summary>
        /// Keyed by each value's name. Hashtable.Add throws ArgumentException if a name repeats,
        /// even across two matching model entries.
        /// </summary>
        protected System.Collections.Hashtable _table; //Master table containing ALL codes

        #endregion

        #region "Constructors"
        public DynamicPictureFinder( string basePath, string BaseModelName, string ModelName )
        {
            // For example, "C:\App" and "X" give "C:\App\products\X", and the list file is then
            // "C:\App\products\X\DynamicPicturesByModel.xml".
            basePath = basePath + this.ProductDirectoryName + 
                "\\" + BaseModelName;
            this._basePath = basePath;
            this._modelName = ModelName;

            _table = new Hashtable();

            // Loading happens in the constructor, so a missing file leaves an empty table. A
            // malformed file makes construction throw.
            LoadCodeList( basePath );
        }

        #endregion

        /// <summary>
        /// Returns the live table rather than a copy. ShutDown does not clear it.
        /// </summary>
        public Hashtable Values
        {
            get
            {
                return _table;
            }
        }

        /// <summary>
        /// The Code List is located under the product data directory.
        /// </summary>
        /// <param name="basePath">The product directory 'C:\Program Files\Repository Name\products\ProductName'</param>
        protected void LoadCodeList( string basePath )
        {
            FileInfo dynamicPictureList = new FileInfo( basePath + this.DynamicPictureListFile );
            // When the file is absent this returns quietly and no error is logged.
            if( dynamicPictureList.Exists )
                LoadCodeList( dynamicPictureList );
        }
        /// <summary>
        /// Load the Dynamic Picture list file and add its entries
        /// to the lookup table.
        /// </summary>
        /// <param name="dynamicPictureListFile">The Dynamic Picture list file</param>
        protected void LoadCodeList( FileInfo dynamicPictureListFile )
        {
            DynXmlType = typeof( DynamicPictureMap );
            XmlFileName = dynamicPictureListFile.FullName;

            // Both properties must be set before this read, since DynamicObj depends on them.
            DynamicPictureMap dynamicPictures = (DynamicPictureMap)this.DynamicObj;

            AddDynamicPicturesListToMasterList( dynamicPictures );
        }

        /// <summary>
        /// Adds a collection of Dynamic Pictures to the master list.
        /// </summary>
        /// <param name="dynamicPictures">A list of Dynamic Pictures</param>
        protected void AddDynamicPicturesListToMasterList( DynamicPictureMap dynamicPictures )
        {
            DynamicPictureMapModel[] models = dynamicPictures.Model;

            foreach( DynamicPictureMapModel model in models )
            {
                #region "Split by delineated"
                // The name attribute can list several models. For example, "A, B" splits and trims
                // to ["A", "B"].
                List<string> splitList = new List<string>(  model.name.Split( ',' ) );

                // strip out white space:
                splitList = splitList.ConvertAll<string>(
                    delegate (string str){
                        return str.Trim();
                    }
                );
                #endregion

                // Matching uses ordinal, case-sensitive string equality, so "a" does not match
                // "A".
                if( splitList.Contains( _modelName ) )
                {
                    DebugOutput.WriteLine( "ModelName" + _modelName + " found.", 1 );
                    DynamicPictureMapModelValue[] mapList = model.Value;
                    foreach( DynamicPictureMapModelValue map in mapList )
                    {
                        _table.Add( map.name, map.Value );
                    }
                }
                else
                {
                    DebugOutput.WriteLine( "Modelname: " + 
                        this._modelName + " not found in " + model, 1 );
                }
            }
        }

        #region "Protected Properties"
        protected string XmlFileName
        {
            get
            {
                if( _xmlFileName == null )
                {
                    throw new System.NullReferenceException( "XmlFileName cannot be null" );
                }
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
                if( _dynXmlType == null )
                    throw new System.NullReferenceException( "---> Device.DynXmlType: Dynamic XML Type is null." );
                return _dynXmlType;
            }
            set
            {
                _dynXmlType = value;
            }
        }

        protected object DynamicObj
        {
            get
            {
                // The stream is opened outside the try, so a missing file throws before any
                // logging. Once opened, it is closed on both success and failure.
                Stream s = this.XmlStream;
                try
                {
                    XmlSerializer serializer = new XmlSerializer( this.DynXmlType );
                    object obj = serializer.Deserialize( s );

                    return obj;
                }
                catch( Exception e )
                {
                    DebugOutput.WriteLine( "---> Device.DynamicObj:  Error: " + e.Message, 1 );
                    // The error is rethrown after logging, so it reaches the constructor's caller.
                    throw;
                }
                finally
                {
                    s.Close();
                }
            }
        }

        protected Stream XmlStream
        {
            get
            {
                // Each read opens a new stream that other readers can share. The caller must close
                // it.
                return new FileStream( this.XmlFileName, FileMode.Open,
                    FileAccess.Read, FileShare.Read );
            }
        }
        #endregion

        /// <summary>
        /// Clears only the path and type fields. The model name and table stay as they were.
        /// </summary>
        public void ShutDown()
        {
            _dynXmlType = null;
            _basePath = null;
            _xmlFileName = null;
        }
    }
}
