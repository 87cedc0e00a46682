/*
 * Reads, writes and removes key/value pairs kept as add elements with key and value attributes
 * under the first appSettings element of an XML file whose path each call supplies. All three
 * public methods load the file through loadConfigDocument and find the entry with an XPath query
 * on its key. Only the writing and removing methods save the document back. No state is kept
 * between calls, so every call reloads the file from disk.
 */
using System;
using System.Xml;
using System.IO;

namespace priraTia
{
    /// <summary>
    /// Uygulamanın config dosyası üzerine yazma, okuma ve silme yapmak için kullanılır.
    /// </summary>
    public class AppConfig
    {
        #region Dispose...
        public void Dispose()
        {
        }
        #endregion

        #region Config Settings
        /// <summary>
        /// Returns the value attribute of the matching entry. A missing file, a missing appSettings
        /// element, a missing key or a failing query each give an empty string. A file that exists
        /// but is not well-formed XML throws from loadConfigDocument, because that call runs
        /// outside the try.
        /// </summary>
        public static string ReadSetting(string configfile, string key)
        {
            string result = "";
            if (!System.IO.File.Exists(configfile))
                return "";
            System.Xml.XmlDocument xmlDoc = loadConfigDocument(configfile);
            System.Xml.XmlNode node = xmlDoc.SelectSingleNode("//appSettings");
            if (node == null)
                return "";
            try
            {
                System.Xml.XmlElement elem = (System.Xml.XmlElement)node.SelectSingleNode(string.Format("add[@key='{0}']", key));
                if (elem != null)
                {
                    result = elem.GetAttribute("value");
                }
                else {
                    return "";
                }
            }
            catch
            {
                return "";
            }
            return result;
        }

        public static void WriteSetting(string configfile, string key, string value)
        {
            // A missing file is first created as a skeleton with empty configSections and
            // appSettings, so the lookup below finds a parent for the new entry.
            if (!System.IO.File.Exists(configfile))
            {
                System.IO.StreamWriter sw= System.IO.File.CreateText(configfile);
                sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                sw.WriteLine("<configuration>");
                sw.WriteLine("    <configSections>");
                sw.WriteLine("    </configSections>");
                sw.WriteLine("  <appSettings>");
                sw.WriteLine("  </appSettings>");
                sw.WriteLine("</configuration>");
                sw.Flush();
                sw.Close();
            }

            System.Xml.XmlDocument xmlDoc = loadConfigDocument(configfile);
            System.Xml.XmlNode node = xmlDoc.SelectSingleNode("//appSettings");
            if (node == null)
                return;
            try
            {
                System.Xml.XmlElement elem = (System.Xml.XmlElement)node.SelectSingleNode(string.Format("add[@key='{0}']", key));
                // An existing key has its value overwritten in place; otherwise a new add element
                // is appended to appSettings.
                if (elem != null)
                {
                    elem.SetAttribute("value", value);
                }
                else
                {
                    elem = xmlDoc.CreateElement("add");
                    elem.SetAttribute("key", key);
                    elem.SetAttribute("value", value);
                    node.AppendChild(elem);
                }
                // Any error while changing or saving is swallowed, and the file on disk stays as
                // it was.
                xmlDoc.Save(configfile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the other two methods this one does not check that the file exists, so a missing
        /// file surfaces as the exception from loadConfigDocument. An absent key makes RemoveChild
        /// fail inside the try, so nothing is saved.
        /// </summary>
        public static void RemoveSetting(string configfile, string key)
        {
            System.Xml.XmlDocument xmlDoc = loadConfigDocument(configfile);
            System.Xml.XmlNode node = xmlDoc.SelectSingleNode("//appSettings");

            try
            {
                if (node == null)
                    return;
                node.RemoveChild(node.SelectSingleNode(string.Format("add[@key='{0}']", key)));
                xmlDoc.Save(configfile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads with XmlResolver set to null so no external resources are fetched while parsing.
        /// Only FileNotFoundException is rewrapped; other load errors reach the caller unchanged.
        /// </summary>
        private static System.Xml.XmlDocument loadConfigDocument(string configfile)
        {
            System.Xml.XmlDocument doc = null;
            try
            {
                doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.Load(configfile);
                return doc;
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new Exception("No configuration file found.", e);
            }
        }
        #endregion
    }
}
