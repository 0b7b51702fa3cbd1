using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Serilog;

namespace JalveVel.Core
{
    /// <summary>
    /// The saved chart layouts: the user's (MyLayouts.xml in the user's chart layouts folder) and
    /// the ones shipped with the program (ChartLayouts.xml), each a Layouts element of Layout
    /// elements (Name, Category, AreaScripts, AreaSizes, Period, BarType, Symbol).
    /// </summary>
    public static class ChartLayoutLibrary
    {
        public static IEnumerable<XElement> GetMyLayoutsXMLQuery()
        {
            return load(PathResolver.MyLayoutsXml);
        }

        public static IEnumerable<XElement> GetSystemLayoutsXMLQuery()
        {
            return load(PathResolver.ApplicationChartLayoutsXmlFilename);
        }

        private static IEnumerable<XElement> load(string path)
        {
            if (!File.Exists(path))
                return Enumerable.Empty<XElement>();
            try
            {
                return XElement.Load(path).Elements("Layout").ToList();
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Unable to read chart layouts from {Path}", path);
                return Enumerable.Empty<XElement>();
            }
        }
    }
}
