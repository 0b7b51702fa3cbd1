/*
 * Stores and reads the CSV export settings (output folder, sort direction and header row) in one
 * per-user XML file. Every getter and setter goes through GetConfigRootElement, which reloads the
 * file on each call. Nothing is cached: each setter loads the whole document, changes one element
 * and saves it all back. Getters swallow errors and fall back to defaults when the file, element
 * or attribute is missing.
 */
using JalveVel.Core;
using JalveVel.Edge;
using Serilog;
using System.Xml.Linq;

namespace JalveVel.Business;

public class ExportToCSVLibrary
{
    public static bool ConfigExists()
    {
        return File.Exists(PathResolver.UserConfigExportToCSVConfigurationXml);
    }

    public static void DeleteConfigXml()
    {
        if (File.Exists(PathResolver.UserConfigExportToCSVConfigurationXml))
        {
            File.Delete(PathResolver.UserConfigExportToCSVConfigurationXml);
        }
    }

    /// <summary>
    /// Returns an empty Configuration element when the file is absent or is not well-formed XML. A
    /// setter called afterwards then saves a new file holding only its own setting in place of the
    /// unreadable one.
    /// </summary>
    public static XElement GetConfigRootElement()
    {
        XElement configElement = new("Configuration");

        if (File.Exists(PathResolver.UserConfigExportToCSVConfigurationXml))
        {
            try
            {
                Log.Debug("Loading ExportToCSV Configuration");
                configElement = XElement.Load(PathResolver.UserConfigExportToCSVConfigurationXml);
            }
            catch (System.Xml.XmlException ex)
            {
                Log.Debug(ex, "Error Loading ExportToCSV Configuration");
            }
        }
        return configElement;
    }

    public static string GetOutputFolder()
    {
        string result = string.Empty;
        try
        {
            // A missing OutputFolder element or Path attribute makes this chain throw a
            // NullReferenceException, which the catch turns into the empty-string result.
            result = GetConfigRootElement().Element("OutputFolder").Attribute("Path").Value;
        }
        catch (Exception)
        {
            //ignored
        }
        return result;
    }

    public static void SetOutputFolder(string folder)
    {
        XAttribute attr = new("Path", folder);
        XElement rootElement = GetConfigRootElement();
        XElement folderElement = rootElement.Element("OutputFolder");
        if (folderElement == null)
        {
            folderElement = new("OutputFolder");
            rootElement.Add(folderElement);
        }
        // ReplaceAttributes drops every existing attribute on the element before adding Path, so
        // OutputFolder only ever carries that one attribute.
        folderElement.ReplaceAttributes(attr);
        rootElement.Save(PathResolver.UserConfigExportToCSVConfigurationXml);
    }

    public static string GetSortDirectionAsString()
    {
        return GetSortDirection() == SortDirection.Ascending ? "Ascending" : "Descending";
    }

    public static SortDirection GetSortDirection()
    {
        SortDirection result = SortDirection.Ascending;
        try
        {
            string value = GetConfigRootElement().Element("SortDirection").Attribute("Value").Value;
            // Only the first letter decides. "Descending", "desc" or "d" give Descending.
            // "Ascending", an empty value or any other text keep the Ascending default, as does a
            // missing element.
            if (value.StartsWith("D", StringComparison.InvariantCultureIgnoreCase))
            {
                result = SortDirection.Descending;
            }
        }
        catch (Exception)
        {
            //ignored
        }
        return result;
    }

    public static void SetSortDirection(string sortDirString)
    {
        // The string is stored as given without checking; GetSortDirection later reads it by its
        // first letter alone.
        XAttribute attr = new("Value", sortDirString);
        XElement rootElement = GetConfigRootElement();
        XElement sortDirElement = rootElement.Element("SortDirection");
        if (sortDirElement == null)
        {
            sortDirElement = new("SortDirection");
            rootElement.Add(sortDirElement);
        }
        sortDirElement.ReplaceAttributes(attr);
        rootElement.Save(PathResolver.UserConfigExportToCSVConfigurationXml);
    }

    public static void SetSortDirection(SortDirection sortDir)
    {
        string sortDirString = sortDir == SortDirection.Ascending ? "Ascending" : "Descending";
        SetSortDirection(sortDirString);
    }

    public static string GetIncludeHeaderRowAsString()
    {
        return GetIncludeHeaderRow() ? "Yes" : "No";
    }

    public static bool GetIncludeHeaderRow()
    {
        bool result = true;
        try
        {
            string value = GetConfigRootElement().Element("IncludeHeader").Attribute("Value").Value;
            // Any value starting with N or n turns the header off. Everything else, including
            // "false", leaves it on, and a missing element also gives true.
            if (value.StartsWith("N", StringComparison.InvariantCultureIgnoreCase))
            {
                result = false;
            }
        }
        catch (Exception)
        {
            //ignored
        }
        return result;
    }

    public static void SetIncludeHeaderRow(bool includeHeader)
    {
        string includeHeaderString = includeHeader ? "Yes" : "No";
        SetIncludeHeaderRow(includeHeaderString);
    }

    public static void SetIncludeHeaderRow(string includeHeaderString)
    {
        // Stored unchecked like the sort direction, so "false" written here still reads back as
        // true.
        XAttribute attr = new("Value", includeHeaderString);
        XElement rootElement = GetConfigRootElement();
        XElement includeHeaderElement = rootElement.Element("IncludeHeader");
        if (includeHeaderElement == null)
        {
            includeHeaderElement = new("IncludeHeader");
            rootElement.Add(includeHeaderElement);
        }
        // As with the other setters, this replaces all attributes on IncludeHeader with the single
        // Value attribute before the whole document is saved.
        includeHeaderElement.ReplaceAttributes(attr);
        rootElement.Save(PathResolver.UserConfigExportToCSVConfigurationXml);
    }
}
