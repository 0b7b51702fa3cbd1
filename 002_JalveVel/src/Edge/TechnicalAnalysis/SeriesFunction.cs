using System;
using System.ComponentModel;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.TechnicalAnalysis
{
    /// <summary>
    /// A function of a symbol's bars that gives one value a bar, chosen in a selector's designer
    /// for each of the selector's SeriesFunction settings. Its own public properties are its
    /// parameters.
    /// </summary>
    public abstract class SeriesFunction : ICloneable
    {
        /// <summary>
        /// The function's value on each bar of the data, oldest first; NaN where it has none.
        /// </summary>
        public abstract double[] Calculate(IDataProvider data);

        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            DisplayNameAttribute attribute = (DisplayNameAttribute)Attribute.GetCustomAttribute(GetType(), typeof(DisplayNameAttribute));
            return attribute != null && !string.IsNullOrEmpty(attribute.DisplayName) ? attribute.DisplayName : GetType().Name;
        }
    }
}
