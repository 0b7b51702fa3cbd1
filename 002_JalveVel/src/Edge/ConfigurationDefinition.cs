using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace JalveVel.Edge
{
    /// <summary>
    /// One named configuration the user can keep several of, such as a data provider: it is
    /// listed in the definitions dialog, edited by its view and saved with its settings.
    /// </summary>
    public abstract class ConfigurationDefinition
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }

        /// <summary>
        /// The name the definitions grid shows in its Name column.
        /// </summary>
        public string DisplayName => Name;

        /// <summary>
        /// What the user is told when this definition is chosen as default but cannot be used.
        /// </summary>
        [Browsable(false)]
        public virtual string NotSelectableMessage => string.Format("{0} is not available on this computer.", Name);

        /// <summary>
        /// True when the user may edit and remove this definition.
        /// </summary>
        public virtual bool IsConfigurable()
        {
            return true;
        }

        /// <summary>
        /// True when this definition can be used (chosen as default, picked in lists).
        /// </summary>
        public virtual bool IsSelectable()
        {
            return true;
        }

        public override string ToString()
        {
            return Name;
        }

        #region Saving

        // Settings are the public read/write properties of simple types (text, numbers, flags,
        // enums, dates); each is stored as an attribute named after it.
        static IEnumerable<PropertyInfo> settingProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                            && (p.PropertyType == typeof(string) || p.PropertyType.IsPrimitive || p.PropertyType.IsEnum
                                || p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(decimal)));
        }

        /// <summary>
        /// This definition as an XML element carrying its type and settings.
        /// </summary>
        public XElement ToXml()
        {
            XElement element = new XElement("Definition", new XAttribute("Type", GetType().FullName));
            foreach (PropertyInfo p in settingProperties(GetType()))
            {
                object value = p.GetValue(this);
                if (value != null)
                    element.SetAttributeValue(p.Name, Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return element;
        }

        /// <summary>
        /// The definition an element written by ToXml describes; null when its type is unknown.
        /// </summary>
        public static ConfigurationDefinition FromXml(XElement element)
        {
            Type type = Type.GetType((string)element.Attribute("Type") ?? string.Empty)
                        ?? typeof(ConfigurationDefinition).Assembly.GetType((string)element.Attribute("Type") ?? string.Empty);
            if (type == null || !typeof(ConfigurationDefinition).IsAssignableFrom(type) || type.IsAbstract)
                return null;

            ConfigurationDefinition definition = (ConfigurationDefinition)Activator.CreateInstance(type);
            foreach (PropertyInfo p in settingProperties(type))
            {
                XAttribute a = element.Attribute(p.Name);
                if (a == null)
                    continue;
                object value = p.PropertyType.IsEnum
                    ? Enum.Parse(p.PropertyType, a.Value)
                    : Convert.ChangeType(a.Value, p.PropertyType, CultureInfo.InvariantCulture);
                p.SetValue(definition, value);
            }
            return definition;
        }

        #endregion
    }
}
