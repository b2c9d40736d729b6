/*
 * Loads a list of error definitions from an XML file in the configured defaults directory and
 * turns each entry into an ErrorType. The constructor must read the document before building the
 * array, because the array step queries that document. Any read or format problem throws from the
 * constructor.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using Com.HP.App.HPTools;
using Com.HP.App.AppConstants;

namespace Com.HP.App.HPAppTools
{
	public class ErrorList
	{
		private XmlDocument _errorListDoc;
		private ErrorType[] _errorListArray;

		public ErrorList ()
		{
			InitErrorListDocument();
			InitErrorListArray();
		}

		public ErrorType[] GetErrorListArray()
		{
			return _errorListArray;
		}

		private void InitErrorListDocument()
		{
			// Use a StreamReader to initialize a XmlDocument
			string DefaultsDir = (string) Preferences.GetValue ("DefaultsDirectory");
			string errorListFile = DefaultsDir + "\\" + IErrorConstants.ErrorListXMLFile;
			
			StreamReader streamReader =  null;
			string errorListXML = null;
			try
			{
				streamReader = new StreamReader( errorListFile );
				errorListXML = streamReader.ReadToEnd();
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if(streamReader != null)
				{
					streamReader.Close();
				}
			}

			_errorListDoc = new XmlDocument();
			// With a null resolver, external references in the file are not resolved.
			_errorListDoc.XmlResolver = null;
			_errorListDoc.LoadXml( errorListXML );
		}

		private void InitErrorListArray()
		{
			// GetElementsByTagName matches descendants at any depth, not only direct children.
			XmlNodeList errors =  _errorListDoc.GetElementsByTagName( IErrorConstants.ErrorEntry );

			IEnumerator enumerator = errors.GetEnumerator();
			if( enumerator == null )
			{
				throw new Exception( "Invalid Error file format" );
			}

			// The first pass counts the entries to size the array. Reset then rewinds the
			// enumerator for the second pass, which fills it.
			int size = 0;
			// get the number of errors
			while( enumerator.MoveNext() ) // goes through each error element
			{
				size++;
			}
			if( size == 0 )
			{
				throw new Exception( "Invalid Error file format" );
			}

			_errorListArray = new ErrorType[ size ];
			enumerator.Reset();
			size = 0;

			while ( enumerator.MoveNext() )  // loop through errors
			{
				XmlElement errorElement = (XmlElement) enumerator.Current;
				string id = errorElement.GetAttribute(IErrorConstants.ErrorIDAtribName);
				// A missing or non-numeric id makes Int32.Parse throw.
				int errorID = Int32.Parse( id );

				XmlNodeList nodeList = errorElement.GetElementsByTagName( IErrorConstants.ErrorText1Tag );
				// The first text element is required exactly once. Zero or two copies reject the
				// whole file.
				if( nodeList == null || nodeList.Count != 1 )
				{
					throw new Exception( "Invalid Error file format" );
				}
				string errorText1 = nodeList[ 0 ].InnerText;

				nodeList = errorElement.GetElementsByTagName( IErrorConstants.ErrorText2Tag );
				string errorText2 = null;
				if(nodeList != null && nodeList.Count > 0)
				{
					errorText2 = nodeList[0].InnerText;
					// A present but empty second text is stored as null, the same as an absent
					// one.
					if(errorText2.Equals(""))
						errorText2 = null;
				}

				ErrorType error = new ErrorType(errorID, errorText1, errorText2);

				_errorListArray[ size ] = error;

				size++;

			} // while ( enumerator.MoveNext() )
		}


	}
}
