using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using JalveVel.Edge.TechnicalAnalysis;

namespace JalveVel.Edge
{
    /// <summary>
    /// The selectors and series functions the program itself defines, as designer library items:
    /// the event selectors (rank selectors and the like) the event designer offers, and the
    /// series and candle functions a selector's settings are chosen from.
    /// </summary>
    public static class DesignerCodeLibrary
    {
        /// <summary>
        /// The event selectors of the program (Basic category), by display name, then the candle
        /// patterns (Candle category), each a candle pattern selector of its candle function.
        /// </summary>
        public static List<DesignerCodeLibraryItem> GetExecutingAssemblySelectors()
        {
            List<DesignerCodeLibraryItem> candles = GetExecutingAssemblySeriesFunctions().FindAll(i => i.Category == DesignerCodeCategory.CandlePatternFunction);
            candles.ForEach(i => { i.Category = DesignerCodeCategory.Candle; i.IsSeriesSelector = true; });
            return itemsOf(typeof(EventSelector), DesignerCodeCategory.Basic, "Selectors").Concat(candles).ToList();
        }

        /// <summary>
        /// The series functions of the program, candle functions included (their category is
        /// CandlePatternFunction), by display name.
        /// </summary>
        public static List<DesignerCodeLibraryItem> GetExecutingAssemblySeriesFunctions()
        {
            List<DesignerCodeLibraryItem> items = itemsOf(typeof(SeriesFunction), DesignerCodeCategory.SeriesFunction, "Series Functions");
            foreach (DesignerCodeLibraryItem item in items.Where(i => typeof(CandleFunction).IsAssignableFrom(i.CreateType)))
            {
                item.Category = DesignerCodeCategory.CandlePatternFunction;
                item.DisplayCategory = "Candle Patterns";
            }
            return items;
        }

        private static List<DesignerCodeLibraryItem> itemsOf(Type baseType, DesignerCodeCategory category, string displayCategory)
        {
            Type[] types;
            try
            {
                types = typeof(DesignerCodeLibrary).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            return types
                .Where(t => !t.IsAbstract && baseType.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => new DesignerCodeLibraryItem
                {
                    Name = t.Name,
                    DisplayName = ((DisplayNameAttribute)Attribute.GetCustomAttribute(t, typeof(DisplayNameAttribute)))?.DisplayName ?? t.Name,
                    Description = ((DescriptionAttribute)Attribute.GetCustomAttribute(t, typeof(DescriptionAttribute)))?.Description ?? string.Empty,
                    CreateType = t,
                    Category = category,
                    DisplayCategory = displayCategory,
                    IsSeriesSelector = typeof(SeriesSelector).IsAssignableFrom(t),
                })
                .OrderBy(i => i.DisplayName, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }
    }
}
