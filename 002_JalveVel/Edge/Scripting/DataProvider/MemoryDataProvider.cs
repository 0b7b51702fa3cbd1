namespace JalveVel.Edge.Scripting.DataProvider
{
    /// <summary>
    /// An IDataProvider over bars held in memory: the price columns plus any extra named series
    /// and strings.
    /// </summary>
    public class MemoryDataProvider : IDataProvider
    {
        private readonly Dictionary<string, double[]> series = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public MemoryDataProvider()
        {
        }

        public MemoryDataProvider(IDataManager dataManager)
        {
            DataManager = dataManager;
        }

        /// <summary>Bars from dates and the price columns (all of the same length).</summary>
        public MemoryDataProvider(DateTime[] dates, double[] open, double[] high, double[] low, double[] close, double[] volume)
        {
            LoadBinary(new[] { open, high, low, close, volume, Array.ConvertAll(dates, d => d.ToOADate()) });
        }

        public IDataManager DataManager { get; set; }

        public int Count
        {
            get { return series.TryGetValue("CLOSE", out var c) ? c.Length : 0; }
        }

        public double[] this[string name]
        {
            get
            {
                if (name == null)
                    return null;
                series.TryGetValue(NormalizeName(name), out var data);
                return data;
            }
        }

        /// <summary>
        /// Loads the columns in the order open, high, low, close, volume, date (OLE automation dates).
        /// </summary>
        public void LoadBinary(double[][] columns)
        {
            string[] names = { "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME", "DATE" };
            for (int i = 0; i < names.Length && i < columns.Length; i++)
                series[names[i]] = columns[i];
        }

        /// <summary>Sets a named series (a price column or an extra one).</summary>
        public void SetData(string name, double[] data)
        {
            series[NormalizeName(name)] = data;
        }

        public string GetStringData(string name)
        {
            if (name == null)
                return null;
            strings.TryGetValue(name, out var value);
            return value;
        }

        public void SetStringData(string name, string value)
        {
            strings[name] = value;
        }

        // "C", "VOL" and the like name the same columns as "CLOSE" and "VOLUME".
        private static string NormalizeName(string name)
        {
            switch (name.Trim().ToUpperInvariant())
            {
                case "O": return "OPEN";
                case "H": return "HIGH";
                case "L": return "LOW";
                case "C": return "CLOSE";
                case "V":
                case "VOL": return "VOLUME";
                default: return name.Trim();
            }
        }
    }
}
