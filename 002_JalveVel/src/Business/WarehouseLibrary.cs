/*
 * Records the locations of the warehouse HTML, workbook and snapshot files, plus a workbook and
 * snapshot for each group index, in one per-user XML file. The document has a Warehouse element
 * with Filename and LastModifiedDate attributes and Workbook and Snapshot children. It also has an
 * Indexes element holding one Index per GroupName. Every method reloads the file through
 * GetConfigRootElement, and every setter saves the whole document back, so nothing is cached
 * between calls. SetWarehouseHtml has to run before SetWorkbookFilename or SetSnapshotFilename,
 * which expect Warehouse to exist. Most getters log errors and return null instead of throwing.
 */
using Serilog;
using System.Xml.Linq;
using JalveVel.Core;

namespace JalveVel.Business
{
    public class WarehouseLibrary
    {
        public static bool ConfigExists()
        {
            return File.Exists(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml);
        }

        public static void DeleteConfigXml()
        {
            if ((File.Exists(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml)))
            {
                File.Delete(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml);
            }
        }

        public static XElement GetConfigRootElement()
        {
            // Empty Configuration root when the file is missing or not valid XML. Only
            // XmlException is caught here; other load errors reach the caller, and the filename
            // getters below catch them in their own handlers.
            XElement result = new XElement("Configuration");
            if ((File.Exists(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml)))
            {
                try
                {
                    Log.Debug("Loading PELRATRA Warehouse Indexes Configuration");
                    result = XElement.Load(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml);
                }
                catch (System.Xml.XmlException ex)
                {
                    Log.Debug(ex, "Error loading PELRATRA Warehouse Indexes Configuration XML");
                }
            }
            return result;
        }

        public static void SetWarehouseHtml(string filename, DateTime lastModified)
        {
            XAttribute attrFilename = new XAttribute("Filename", filename);
            // XAttribute writes the DateTime in XML date-time form, which the DateTime cast in
            // GetWarehouseHtmlModifiedDate parses back.
            XAttribute attrLastModified = new XAttribute("LastModifiedDate", lastModified);
            XElement rootElement = GetConfigRootElement();
            XElement warehouseElement = rootElement.Element("Warehouse");
            if (warehouseElement == null)
            {
                warehouseElement = new XElement("Warehouse");
                rootElement.Add(warehouseElement);
            }
            // Only the attributes are replaced; Workbook and Snapshot children already under
            // Warehouse are kept.
            warehouseElement.ReplaceAttributes(attrFilename, attrLastModified);
            rootElement.Save(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml);
        }

        public static DateTime GetWarehouseHtmlModifiedDate()
        {
            // Not guarded. With no Warehouse element this throws NullReferenceException, and with
            // no LastModifiedDate attribute the explicit DateTime conversion throws
            // ArgumentNullException.
            return (DateTime)GetConfigRootElement()
                .Element("Warehouse")
                .Attribute("LastModifiedDate");
        }

        public static void SetWorkbookFilename(string filename)
        {
            XElement rootElement = GetConfigRootElement();
            // Throws NullReferenceException if Warehouse does not exist yet, so SetWarehouseHtml
            // must have been called first.
            XElement warehouseSnapshotsElement = rootElement.Element("Warehouse").Element("Workbook");
            // Removing and re-adding, instead of updating in place, keeps a single Workbook child
            // but moves it after any Snapshot sibling.
            if (warehouseSnapshotsElement != null) warehouseSnapshotsElement.Remove();
            warehouseSnapshotsElement = new XElement("Workbook", new XAttribute("Filename", filename));
            rootElement.Element("Warehouse").Add(warehouseSnapshotsElement);
            rootElement.Save(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml);
        }

        internal static void SetSnapshotFilename(string filename)
        {
            XElement rootElement = GetConfigRootElement();
            // Same remove-and-append pattern as the workbook, with the same need for an existing
            // Warehouse element.
            XElement snapshotElement = rootElement.Element("Warehouse").Element("Snapshot");
            if (snapshotElement != null) snapshotElement.Remove();
            snapshotElement = new XElement("Snapshot", new XAttribute("Filename", filename));
            rootElement.Element("Warehouse").Add(snapshotElement);
            rootElement.Save(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml);
        }

        internal static void SetIndex(string groupName, string workbook, string Snapshot)
        {
            XElement rootElement = GetConfigRootElement();
            XElement indexesElement = rootElement.Element("Indexes");
            if (indexesElement == null)
            {
                indexesElement = new XElement("Indexes");
                rootElement.Add(indexesElement);
            }
            // The GroupName match ignores case, so "Tech" and "TECH" share one Index. An Index
            // without a GroupName attribute makes this lookup throw.
            XElement indexElement = indexesElement
                .Descendants("Index")
                .Where(q => string.Compare(q.Attribute("GroupName").Value, groupName, true) == 0)
                .FirstOrDefault();
            if (indexElement == null)
            {
                indexElement = new XElement("Index", new XAttribute("GroupName", groupName));
                indexesElement.Add(indexElement);
            }
            // RemoveNodes clears only child elements, so GroupName keeps the spelling from when
            // the Index was created. For example, SetIndex("TECH", ...) on an existing "Tech"
            // entry leaves GroupName="Tech".
            indexElement.RemoveNodes();
            indexElement.Add(new XElement("Workbook", new XAttribute("Filename", workbook)));
            indexElement.Add(new XElement("Snapshot", new XAttribute("Filename", Snapshot)));

            rootElement.Save(PathResolver.UserConfigPELRATRAWarehouseIndexesConfigurationXml);
        }

        internal static string GetIndexSymbolListName(string groupName)
        {
            // Reduces the stored snapshot path to its bare name, e.g. "Data/Tech.csv" becomes
            // "Tech". A null or empty result passes through unchanged.
            string indexSnapshotFilename = GetIndexSnapshotFilename(groupName);
            if (!string.IsNullOrEmpty(indexSnapshotFilename))
            {
                indexSnapshotFilename = Path.GetFileNameWithoutExtension(indexSnapshotFilename);
            }
            return indexSnapshotFilename;
        }

        internal static string GetIndexSnapshotFilename(string groupName)
        {
            string result = null;
            try
            {
                // Searches every Index in the document, not only those under Indexes, and the
                // first case-insensitive match wins.
                XElement indexElement = GetConfigRootElement()
                      .Descendants("Index")
                      .Where(q => string.Compare(q.Attribute("GroupName").Value, groupName, true) == 0)
                      .FirstOrDefault();
                if (indexElement != null)
                {
                    // An Index without a Snapshot child throws here and the catch leaves the
                    // result null, the same result as an unknown group.
                    result = indexElement.Element("Snapshot").Attribute("Filename").Value;
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Error getting index snapshot filename");
            }
            return result;
        }

        internal static string GetIndexWorkbookFilename(string groupName)
        {
            string result = null;
            try
            {
                XElement indexElement = GetConfigRootElement()
                      .Descendants("Index")
                      .Where(q => string.Compare(q.Attribute("GroupName").Value, groupName, true) == 0)
                      .FirstOrDefault();
                if (indexElement != null)
                {
                    // Same lookup as GetIndexSnapshotFilename. A missing Workbook child or
                    // Filename attribute yields null through the catch.
                    result = indexElement.Element("Workbook").Attribute("Filename").Value;
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Error getting index workbook filename");
            }
            return result;
        }

        public static string GetWarehouseHtmlFilename()
        {
            string result = null;
            try
            {
                XElement warehouseElement = GetConfigRootElement()
                      .Element("Warehouse");
                if (warehouseElement != null)
                {
                    // A Warehouse without a Filename attribute throws NullReferenceException,
                    // which is caught below, so the result stays null.
                    result = warehouseElement.Attribute("Filename").Value;
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Error getting warehouse HTML filename");
            }
            return result;
        }

        internal static string GetWarehouseSymbolListName()
        {
            // Same reduction to a bare name as GetIndexSymbolListName, applied to the warehouse
            // snapshot path.
            string warehouseSnapshotFilename = GetWarehouseSnapshotFilename();
            if (!string.IsNullOrEmpty(warehouseSnapshotFilename))
            {
                warehouseSnapshotFilename = Path.GetFileNameWithoutExtension(warehouseSnapshotFilename);
            }
            return warehouseSnapshotFilename;
        }

        internal static string GetWarehouseSnapshotFilename()
        {
            string result = null;
            try
            {
                XElement warehouseElement = GetConfigRootElement()
                      .Element("Warehouse");
                // Each level is null-checked, so a missing Warehouse, Snapshot or Filename returns
                // null without going through the catch.
                if (warehouseElement != null)
                {
                    XElement snapshotElement = warehouseElement.Element("Snapshot");
                    if (snapshotElement != null)
                    {
                        XAttribute fileattr = snapshotElement.Attribute("Filename");
                        if (fileattr != null)
                        {
                            result = fileattr.Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Error getting warehouse snapshot filename");
            }
            return result;
        }

        public static string GetWarehouseWorkbookFilename()
        {
            string result = null;
            try
            {
                XElement warehouseElement = GetConfigRootElement()
                      .Element("Warehouse");
                if (warehouseElement != null)
                {
                    // A Warehouse without a Workbook child, such as before SetWorkbookFilename has
                    // run, throws here and ends as null.
                    result = warehouseElement.Element("Workbook").Attribute("Filename").Value;
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex, "Error getting warehouse workbook filename");
            }
            return result;
        }
    }
}
