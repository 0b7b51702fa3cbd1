/*
 * Keeps the folder that holds group lists in a per-user XML file, as the Path attribute of a
 * Folder element under the Configuration root. The setter reloads the file through
 * GetConfigRootElement, adds Folder if needed and saves the whole document. The getter reads the
 * value back with no fallback.
 */
using Serilog;
using System.Xml.Linq;
using JalveVel.Core;

namespace JalveVel.Business
{
    public class GroupHistoryAnalysisLibrary
    {
        public static bool ConfigExists()
        {
            return File.Exists(PathResolver.UserConfigGroupHistoryAnalysisConfigurationXml);
        }

        public static void DeleteConfigXml()
        {
            if ((File.Exists(PathResolver.UserConfigGroupHistoryAnalysisConfigurationXml)))
            {
                File.Delete(PathResolver.UserConfigGroupHistoryAnalysisConfigurationXml);
            }
        }

        public static XElement GetConfigRootElement()
        {
            // Stays an empty Configuration element when the file is absent or fails to parse as
            // XML; a parse failure is only logged at debug level.
            XElement result = new XElement("Configuration");
            if ((File.Exists(PathResolver.UserConfigGroupHistoryAnalysisConfigurationXml)))
            {
                try
                {
                    Log.Debug("Loading PELRATRA Group Inclusion Configuration");
                    result = XElement.Load(PathResolver.UserConfigGroupHistoryAnalysisConfigurationXml);
                }
                catch (System.Xml.XmlException ex)
                {
                    Log.Debug(ex, "Error Loading PELRATRA Group Inclusion Configuration");
                }
            }
            return result;
        }

        public static void SetGroupListsFolder(string folder)
        {
            XAttribute attr = new XAttribute("Path", folder);
            XElement rootElement = GetConfigRootElement();
            XElement indexElement = rootElement.Element("Folder");
            if (indexElement == null)
            {
                indexElement = new XElement("Folder");
                rootElement.Add(indexElement);
            }
            // ReplaceAttributes clears any other attributes on Folder, leaving Path as its only
            // one.
            indexElement.ReplaceAttributes(attr);
            rootElement.Save(PathResolver.UserConfigGroupHistoryAnalysisConfigurationXml);
        }

        public static string GetGroupListsFolder()
        {
            // There is no error handling here. A missing file, Folder element or Path attribute
            // ends in a NullReferenceException for the caller rather than a default value.
            return GetConfigRootElement()
                .Element("Folder")
                .Attribute("Path").Value;
        }
    }
}
