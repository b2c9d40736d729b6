/*
 * Parses XML from a string or a stream into an XmlDocument, then flattens its leaf values into a
 * Hashtable keyed by dotted element paths. Each constructor turns off external resolution, loads
 * the document, clones the root and passes the clone to ParseDeviceXML, which recurses with a
 * fresh copy of the parent path for each branch. Load or walk failures are caught and shown
 * through LastError instead of thrown. GetEntryEnumerator and GetDataTable read the table, either
 * whole or filtered.
 */
namespace Com.HP.HPXML
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Text;
	using System.Collections;
	using Com.HP.App.HPTools.HPDebug;

	public class HPXmlDocument
	{
		private XmlTextReader					reader;
		private Hashtable						xmlDataTable;
		private XmlNode							topNode;
		private string							m_lastError;
		private XmlDocument						m_Doc;
		/// <summary>
		/// This service allows the user of this class to create an HPXmlDocument type
		/// without supplying it with an XML document.  The data can be loaded in later via the
		/// Document property.
		/// </summary>
		public HPXmlDocument()
		{
			m_Doc = new XmlDocument();	
		}
		public HPXmlDocument(string xmlData)
		{
			if(xmlData == null)
			{
				throw new System.NullReferenceException();
			}

			DebugOutput.WriteLine("HPXmlDocument() xmlData STRING length = " + xmlData.Length.ToString(), 4);
			DebugOutput.WriteLine("HPXmlDocument() xmlData STRING data raw from device (not parsed yet):\r\n" + xmlData, 5);

			if(m_Doc == null)
			{
				m_Doc = new XmlDocument();
			}
			try
			{
				StringBuilder	xmlBuf = new StringBuilder();
			
				xmlDataTable			= new Hashtable();
				m_Doc.PreserveWhitespace	= false;
				// No XmlResolver is set, so DTDs or external entities named in the data are not
				// fetched while loading.
				m_Doc.XmlResolver		= null;
				m_Doc.LoadXml(xmlData);
		
				XmlElement root		= m_Doc.DocumentElement;

				if (root != null)
				{
					// ParseDeviceXML compares nodes with topNode by reference, so this clone must
					// also be the node the walk starts from.
					topNode				= (XmlNode) root.CloneNode(true);
					ParseDeviceXML(topNode, xmlBuf);
				}

			}
			catch(Exception e)
			{
				DebugOutput.WriteLine("--> HPXmlDocument() STRING exception: {0}", 1, e.Message);
				m_lastError = "res_xml_parse_exception";

			}
		}

		public XmlDocument Document
		{ 
			get{return m_Doc;} 
		}

		public HPXmlDocument(Stream xmlStream)
		{
			if(xmlStream == null)
			{
				throw new XmlException("input stream is null");
			}

			if(m_Doc == null)
			{
				m_Doc = new XmlDocument();
			}
			try
			{
				StringBuilder	xmlBuf = new StringBuilder();

				xmlDataTable		= new Hashtable();
				reader				= new XmlTextReader(xmlStream);
				reader.WhitespaceHandling	= WhitespaceHandling.None;
				reader.XmlResolver			= null;
				m_Doc.XmlResolver			= null;
				m_Doc.Load(reader);
		
				XmlElement root		= m_Doc.DocumentElement;

				if (root != null)
				{
					topNode				= (XmlNode) root.CloneNode(true);
					ParseDeviceXML(topNode, xmlBuf);
				}

			}
			catch(Exception e)
			{
				DebugOutput.WriteLine("--> HPXmlDocument() STREAM exception: {0}", 1, e.Message);
				m_lastError = "res_xml_parse_exception";
			}
			finally
			{
				DebugOutput.WriteLine("--> HPXmlDocument(): XML STREAM output:\r\n{0}", 5, m_Doc.OuterXml);
				if (reader != null)
				{
					reader.Close();
				}

			}
		}
		public string LastError
		{
			get{ return m_lastError; }
		}

		/// <summary>
		/// Node names build the key and leaf values fill the table, and the root's own name is left
		/// out. For &lt;r&gt;&lt;a&gt;&lt;b&gt;5&lt;/b&gt;&lt;/a&gt;&lt;/r&gt;, the text under b is
		/// stored as "a.b" = "5". An empty &lt;c/&gt; directly under the root has no path yet, so
		/// it is stored as ".c" with a null value.
		/// </summary>
		private void ParseDeviceXML(XmlNode node, StringBuilder xmlBuf)
		{
			if(node == null)
			{
				return;
			}

			if(node.HasChildNodes)
			{
				if(node != topNode)
				{
					if (xmlBuf.Length == 0)
						xmlBuf.Append(node.Name);
					else
						xmlBuf.Append("." + node.Name);
				}
				node = node.FirstChild;
				while(node != null)
				{
					// An "id" child adds its text to the path and is consumed together with the
					// sibling that follows it, so <x><id>2</id><v>7</v></x> gives "x.2.v"; an
					// "id" that is the last child ends the loop.
					if(node.Name == "id")
					{
						XmlNode	valueNode	= node.FirstChild;
						xmlBuf.Append("." + valueNode.Value);
						StringBuilder tempBuf	= new StringBuilder(xmlBuf.ToString());
						node					= node.NextSibling;
						ParseDeviceXML(node, tempBuf);
						if(node != null)
							node				= node.NextSibling;
					}
					else
					{
						// Each sibling starts from its own copy of the path, so a name added in
						// one branch does not leak into the next.
						StringBuilder tempBuf = new StringBuilder(xmlBuf.ToString());
						ParseDeviceXML(node, tempBuf);
						node					= node.NextSibling;
					}
				}
			}
			else
			{
				if(node.NodeType == XmlNodeType.Element)
				{
					xmlBuf.Append("." + node.Name);
				}
				// Repeated paths overwrite each other, so <r><a>1</a><a>2</a></r> leaves the
				// single entry "a" = "2".
				xmlDataTable[xmlBuf.ToString()]	= node.Value;
				DebugOutput.WriteLine("--> HPXmlDocument.ParseDeviceXML(), XML Data: {0} = {1}", 5, xmlBuf.ToString(), node.Value);
			}
		}

		/// <summary>
		/// A null filter enumerates the whole table. Otherwise, entries whose key contains the
		/// filter as a case-sensitive substring are copied into a new table. Null is returned when
		/// nothing matches.
		/// </summary>
		public IDictionaryEnumerator GetEntryEnumerator(string filterString)
		{
			IDictionaryEnumerator enumerator = xmlDataTable.GetEnumerator();
			if(filterString == null)
			{
				return xmlDataTable.GetEnumerator();
			}
			else
			{
				Hashtable ht = new Hashtable();
				while(enumerator.MoveNext())
				{
					if(((string)enumerator.Key).IndexOf(filterString) != -1)
					{
						ht.Add(enumerator.Key, enumerator.Value);
						DebugOutput.WriteLine("{0} = {1}", 5, enumerator.Key, enumerator.Value);
					}
				}

				if(ht.Count == 0)
				{
					return null;
				} 
				else
				{
					return ht.GetEnumerator();
				}
			}
		}


		/// <summary>
		/// A null filter returns the internal table itself, so a caller's changes alter this
		/// document's data. A filtered result is a separate table, and null when nothing matches.
		/// </summary>
		public Hashtable GetDataTable(string filterString)
		{
			IDictionaryEnumerator enumerator = xmlDataTable.GetEnumerator();
			if(filterString == null)
			{
				return xmlDataTable;
			}
			else
			{
				Hashtable ht = new Hashtable();
				while(enumerator.MoveNext())
				{
					if(((string)enumerator.Key).IndexOf(filterString) != -1)
					{
						ht.Add(enumerator.Key, enumerator.Value);
						DebugOutput.WriteLine("{0} = {1}", 5, enumerator.Key, enumerator.Value);
					}
				}

				if(ht.Count == 0)
				{
					return null;
				} 
				else
				{
					return (ht);
				}
			}
		}
	}
}
