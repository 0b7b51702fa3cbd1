/*
 * Keeps name–value pairs for one template in memory and stores them in an XML file, one per
 * template, under the user config folder's TemplateSettings subfolder. ForTemplate loads the file
 * if it exists; Get, Has and Set work only on the in-memory dictionary, and nothing reaches disk
 * until Save rewrites the whole file. A file that cannot be read is logged and treated as empty,
 * so the next Save replaces it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Serilog;

namespace JalveVel.Core
{
    /// <summary>
    /// Values remembered for one report template (such as the last warehouse files used), kept in
    /// an XML file of the user's config folder named for the template.
    /// </summary>
    public sealed class TemplateSettings
    {
        readonly string filename;
        /// <summary>
        /// Keys are compared with the default comparer, so "Folder" and "folder" are different
        /// settings.
        /// </summary>
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        TemplateSettings(string filename)
        {
            this.filename = filename;
            // A missing file simply means no settings yet.
            if (!File.Exists(filename))
                return;
            try
            {
                // Each Setting element gives one entry; when a name repeats, the last one in the
                // file wins.
                foreach (XElement e in XDocument.Load(filename).Root.Elements("Setting"))
                    values[(string)e.Attribute("Name")] = (string)e.Attribute("Value");
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Could not read template settings {Filename}", filename);
            }
        }

        public static TemplateSettings ForTemplate(string templateName)
        {
            // Characters not allowed in file names become underscores, so "Trade/Summary" is
            // stored as "Trade_Summary.xml".
            foreach (char c in Path.GetInvalidFileNameChars())
                templateName = templateName.Replace(c, '_');
            return new TemplateSettings(Path.Combine(PathResolver.UserConfigDir, "TemplateSettings", templateName + ".xml"));
        }

        public bool Has(string key)
        {
            // A key read from the file without a Value attribute holds null, and Has treats it as
            // absent.
            return values.ContainsKey(key) && values[key] != null;
        }

        public string Get(string key, string defaultValue)
        {
            return values.TryGetValue(key, out string value) && value != null ? value : defaultValue;
        }

        /// <summary>
        /// A null value removes the setting.
        /// </summary>
        public void Set(string key, string value)
        {
            if (value == null)
                values.Remove(key);
            else
                values[key] = value;
        }

        public void Save()
        {
            XElement root = new XElement("TemplateSettings");
            foreach (KeyValuePair<string, string> kv in values)
                root.Add(new XElement("Setting", new XAttribute("Name", kv.Key), new XAttribute("Value", kv.Value)));
            // The TemplateSettings folder is created on the first Save, since ForTemplate never
            // creates it.
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            new XDocument(root).Save(filename);
        }
    }
}
