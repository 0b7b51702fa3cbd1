using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml.Linq;
using JalveVel.Core;

namespace JalveVel.Properties
{
    /// <summary>
    /// Saves the user-scoped settings of each settings class to its own file in the program's
    /// state folder (PathResolver.ApplicationStateDir), so settings live beside the rest of the
    /// program's state and follow it when the state folder is pointed elsewhere.
    /// </summary>
    public sealed class StateFolderSettingsProvider : SettingsProvider, IApplicationSettingsProvider
    {
        private static readonly bool isMono = Type.GetType("Mono.Runtime") != null;

        // Settings groups just reset; Mono's ApplicationSettingsBase.Reset saves the values in
        // memory between resetting the store and reloading, and that save must not undo the reset.
        private readonly HashSet<string> resetGroups = new HashSet<string>();

        public override string ApplicationName
        {
            get { return "JalveVel"; }
            set { }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(string.IsNullOrEmpty(name) ? nameof(StateFolderSettingsProvider) : name, config);
        }

        private static string settingsFilename(SettingsContext context)
        {
            string groupName = context["GroupName"] as string ?? "Settings";
            return Path.Combine(PathResolver.ApplicationStateDir, "Settings", groupName + ".xml");
        }

        private static Dictionary<string, string> load(string filename)
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(filename))
                return values;

            try
            {
                foreach (XElement setting in XElement.Load(filename).Elements("setting"))
                {
                    values[(string)setting.Attribute("name")] = setting.Value;
                }
            }
            catch (Exception exc)
            {
                // An unreadable file counts as no saved values, so the defaults apply.
                Serilog.Log.Warning(exc, "Settings file {SettingsFile} could not be read", filename);
            }
            return values;
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            Dictionary<string, string> saved = load(settingsFilename(context));
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property);
                // An empty text stands for no saved value, except for a string setting.
                if (saved.TryGetValue(property.Name, out string serialized)
                    && (serialized.Length > 0 || property.PropertyType == typeof(string)))
                {
                    value.SerializedValue = serialized;
                }
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            string filename = settingsFilename(context);
            lock (resetGroups)
            {
                if (resetGroups.Remove(filename) && isMono)
                    return;
            }

            Dictionary<string, string> saved = load(filename);
            foreach (SettingsPropertyValue value in collection)
            {
                // Application-scoped settings are read-only and never written; a value not changed
                // in this run keeps what was saved.
                if (value.Property.Attributes[typeof(UserScopedSettingAttribute)] == null || !value.IsDirty)
                    continue;

                object serialized = value.SerializedValue;
                if (serialized == null)
                    saved.Remove(value.Name);
                else
                    saved[value.Name] = serialized as string ?? Convert.ToBase64String((byte[])serialized);
                value.IsDirty = false;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            var root = new XElement("settings");
            foreach (KeyValuePair<string, string> pair in saved)
            {
                root.Add(new XElement("setting", new XAttribute("name", pair.Key), pair.Value));
            }
            root.Save(filename);
        }

        public void Reset(SettingsContext context)
        {
            string filename = settingsFilename(context);
            if (File.Exists(filename))
                File.Delete(filename);
            lock (resetGroups)
            {
                resetGroups.Add(filename);
            }
        }

        public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            // Settings are not kept per version, so the previous version is the current one.
            var value = new SettingsPropertyValue(property);
            if (load(settingsFilename(context)).TryGetValue(property.Name, out string serialized))
                value.SerializedValue = serialized;
            return value;
        }

        public void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
        }
    }
}
