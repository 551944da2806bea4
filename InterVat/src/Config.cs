/*
 * Reads string settings from a Config.xml file in the folder of the running assembly. Each
 * property read loads and parses the whole file again, so edits to the file show up on the next
 * read.
 */
using System.IO;
using System.Reflection;
using System.Xml;

namespace InterVat
{
    class Config
    {
        /// <summary>
        /// Holds the document from the latest load; each GetApplicationSettings call replaces it.
        /// </summary>
        private static XmlDocument xmlDocument;

        public Config()
        {

        }

        private static string GetAppSettingsLocation()
        {
            string binDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return binDir + "\\" + @"Config.xml";
        }

        private static XmlDocument GetApplicationSettings()
        {
            xmlDocument = new XmlDocument();
            xmlDocument.Load(GetAppSettingsLocation());
            return xmlDocument;
        }

        private static string GetSetting(string xpath)
        {
            // If no node matches, SelectSingleNode returns null and reading InnerText throws
            // NullReferenceException; a missing file makes Load throw instead.
            return GetApplicationSettings().SelectSingleNode(xpath).InnerText;
        }

        public static string SiteNL
        {
            get
            {
                return GetSetting("//Config/SiteNL");
            }
        }

        public static string SiteFR
        {
            get
            {
                return GetSetting("//Config/SiteFR");
            }
        }
    }
}
