using System;
using System.ComponentModel;
using System.Reflection;

namespace JalveVel.Edge
{
    /// <summary>
    /// The base of every selector the Entries and Exits designers build: a series selector picks
    /// the bars of one symbol that are events, an event selector picks among the events of one
    /// date. A selector's public properties are its settings, edited in the designer's property
    /// grid and written as "Name (Setting=value, ...)" by RankSelectorSerializer.
    /// </summary>
    public abstract class Selector : ICloneable
    {
        /// <summary>
        /// A copy whose settings can change without changing this selector; settings that are
        /// themselves cloneable (the series functions) are copied too.
        /// </summary>
        public virtual object Clone()
        {
            Selector clone = (Selector)MemberwiseClone();
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0)
                    continue;
                if (p.GetValue(this, null) is ICloneable value)
                    p.SetValue(clone, value.Clone(), null);
            }
            return clone;
        }

        /// <summary>
        /// The name the designers show: the DisplayName attribute of the class, or its name.
        /// </summary>
        [Browsable(false)]
        public virtual string DisplayName
        {
            get
            {
                DisplayNameAttribute attribute = (DisplayNameAttribute)Attribute.GetCustomAttribute(GetType(), typeof(DisplayNameAttribute));
                return attribute != null && !string.IsNullOrEmpty(attribute.DisplayName) ? attribute.DisplayName : GetType().Name;
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
