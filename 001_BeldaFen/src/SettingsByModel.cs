/*
 * Looks up a value for a model in an XML settings file. lookup reparses the file on each call and
 * takes the first node under the matching Model element. ToXPathLiteral quotes the model name so
 * that any quote characters stay inside the XPath predicate.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.IO;

namespace BeldaFen
{
    public class SettingsByModel
    {
        private string _fileName;


        public SettingsByModel(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Returns false and leaves value_out unchanged when the file is missing or nothing
        /// matches; otherwise it writes the node's string value and returns true.
        /// </summary>
        public bool lookup(string Model, string id_in, ref string value_out)
        {

            if (File.Exists(_fileName))
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are ignored and no resolver is set, so parsing fetches no external entities
                // or files.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                XPathDocument theXmlDoc;
                using (XmlReader reader = XmlReader.Create(_fileName, readerSettings))
                {
                    theXmlDoc = new XPathDocument(reader);
                }
                XPathNavigator navigator;
                navigator = theXmlDoc.CreateNavigator();

                navigator.MoveToRoot();
                
                //Select the Model node with the specified ID_out 
                XPathNodeIterator iterator;
                // Only the model name is quoted; id_in is inserted into the path as written.
                string selectStr = "/SettingsByModel/Model[@name=" + ToXPathLiteral(Model) + "]/" + id_in;
                iterator = navigator.Select(selectStr);
                if (iterator.MoveNext())
                {
                    value_out = iterator.Current.Value;
                    return true;
                }
            }


                return false;
        }

        private static string ToXPathLiteral(string value)
        {
            if (value == null)
            {
                return "''";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            // With both quote kinds, a'b"c becomes concat('a',"'",'b"c'), because XPath 1.0
            // literals have no escape for the quote that encloses them.
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
    }
}
