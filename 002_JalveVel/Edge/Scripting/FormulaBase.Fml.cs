using System.Reflection;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// FML: another formula's output, or another symbol's series, and the provider's extra series.
    /// </summary>
    public abstract partial class FormulaBase
    {
        // Nested FML runs on this thread; a formula that reaches itself again stops here.
        [ThreadStatic]
        private static int fmlDepth;

        private const int MaxFmlDepth = 8;

        private static readonly object typesLock = new object();
        private static Dictionary<string, List<Type>> formulaTypes;
        private static int formulaTypesAssemblyCount;

        /// <summary>
        /// The output of another formula on the current bars: "Name(args)[Output]#TF" (see
        /// FormulaSpec). The formula is found by class name among the loaded FormulaBase classes
        /// (a group prefix such as "HK." narrows it by namespace). Args that are not numbers are
        /// read from this script's fields of the same names. "[0]" or no output takes the first.
        /// A price name ("C", "CLOSE", "H" ...) gives that series. NaN on every bar when nothing
        /// matches.
        /// </summary>
        public FormulaData FML(string p0) => FML(DataProvider ?? currentProvider, p0);

        /// <summary>The formula (or price series) evaluated on the given bars.</summary>
        public FormulaData FML(IDataProvider p0, string p1)
        {
            return Evaluate(p0, p1, false) ?? new FormulaData(NaNs(p0?.Count ?? CurrentBarCount));
        }

        /// <summary>
        /// Another symbol's series, aligned bar for bar with the current bars by date (each bar
        /// takes the other symbol's last bar on or before its date; NaN before its first bar).
        /// The code is a price name ("C" loads the close), a formula "Name(args)[Output]", or the
        /// name of one of this script's own outputs, which re-runs this script on the other
        /// symbol. The bars come through the provider's DataManager.
        /// </summary>
        public FormulaData FML(string p0, string p1)
        {
            IDataProvider here = DataProvider ?? currentProvider;
            IDataProvider other = string.IsNullOrWhiteSpace(p0) ? here : here?.DataManager?.GetData(p0.Trim());
            if (other == null)
                return new FormulaData(NaNs(here?.Count ?? 0));
            FormulaData data = ReferenceEquals(other, here) ? Evaluate(other, p1, true) : EvaluateOn(other, p1);
            if (data is null)
                return new FormulaData(NaNs(here?.Count ?? 0));
            return ReferenceEquals(other, here) ? data : AlignByDate(data, other, here);
        }

        /// <summary>Another symbol's series, the symbol taken from the series' Name.</summary>
        public FormulaData FML(FormulaData p0, string p1) => FML(p0?.Name, p1);

        /// <summary>An extra series the provider carries under the name (NaN on every bar when it has none).</summary>
        public FormulaData ER_EXTRA_DATA(string p0) => Column(DataProvider ?? currentProvider, p0);

        // Runs the code on another symbol's bars, with the provider switched for the run.
        private FormulaData EvaluateOn(IDataProvider other, string code)
        {
            IDataProvider saved = currentProvider;
            try
            {
                currentProvider = other;
                return Evaluate(other, code, true);
            }
            finally
            {
                currentProvider = saved;
            }
        }

        private FormulaData Evaluate(IDataProvider dp, string code, bool allowSelf)
        {
            if (dp == null || string.IsNullOrWhiteSpace(code))
                return null;
            string trimmed = code.Trim();
            if (IsPriceName(trimmed))
                return Column(dp, trimmed.ToUpperInvariant());
            if (string.Equals(trimmed, "STOCK", StringComparison.OrdinalIgnoreCase))
                return StockOf(dp);
            if (fmlDepth >= MaxFmlDepth)
                return null;
            fmlDepth++;
            try
            {
                FormulaSpec spec = FormulaSpec.Parse(trimmed);
                FormulaBase formula = CreateFormula(spec.Name);
                if (formula == null && allowSelf && spec.Args == null)
                {
                    // The name of one of this script's own outputs: run a fresh copy, with this
                    // script's current parameter field values, on the bars.
                    formula = (FormulaBase)Activator.CreateInstance(GetType());
                    foreach (FormulaParam p in Params)
                    {
                        FieldInfo field = FindField(p.Name);
                        object value = field?.GetValue(this);
                        formula.SetParam(p.Name, value != null ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : p.Value);
                    }
                    return formula.Execute(dp)[trimmed];
                }
                if (formula == null)
                    return null;
                if (spec.Args != null)
                    formula.SetParamValues(spec.Args, this);
                return formula.RunSpec(spec, dp);
            }
            finally
            {
                fmlDepth--;
            }
        }

        /// <summary>
        /// Runs this formula for the spec's output on the bars; with a longer timeframe suffix it
        /// runs on the bars compressed to that timeframe and gives each bar the value of the
        /// compressed bar of its period.
        /// </summary>
        internal FormulaData RunSpec(FormulaSpec spec, IDataProvider dp)
        {
            Func<DateTime, long> period = PeriodOf(spec.Timeframe);
            if (period == null)
                return spec.Pick(Execute(dp));
            MemoryDataProvider compressed = Compress(dp, period, out int[] barToPeriod);
            FormulaData data = spec.Pick(Execute(compressed));
            if (data is null)
                return null;
            var r = new double[barToPeriod.Length];
            for (int i = 0; i < r.Length; i++)
                r[i] = data.Get(barToPeriod[i]);
            return new FormulaData(r) { Name = data.Name };
        }

        /// <summary>
        /// The period key of a date for a timeframe suffix: W/WEEK (weeks from Monday), M/MONTH,
        /// Q/QUARTER, Y/YEAR, each optionally followed by a count that is ignored ("#W1"). Null for
        /// none or a daily timeframe (D, DAY, DAY1 ...), which runs on the bars as they are.
        /// </summary>
        private static Func<DateTime, long> PeriodOf(string timeframe)
        {
            string tf = (timeframe ?? "").Trim().ToUpperInvariant().TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            switch (tf)
            {
                case "W": case "WK": case "WEEK": case "WEEKLY":
                    return d => d.Date.AddDays(-(((int)d.DayOfWeek + 6) % 7)).Ticks;
                case "M": case "MONTH": case "MONTHLY":
                    return d => d.Year * 12L + d.Month;
                case "Q": case "QUARTER": case "QUARTERLY":
                    return d => d.Year * 4L + (d.Month - 1) / 3;
                case "Y": case "YEAR": case "YEARLY":
                    return d => d.Year;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The bars compressed to periods: open of the first bar, highest high, lowest low, close
        /// and date of the last bar, summed volume. barToPeriod gives each bar's compressed index.
        /// </summary>
        private static MemoryDataProvider Compress(IDataProvider dp, Func<DateTime, long> period, out int[] barToPeriod)
        {
            double[] date = dp["DATE"], open = dp["OPEN"], high = dp["HIGH"], low = dp["LOW"], close = dp["CLOSE"], volume = dp["VOLUME"];
            int n = dp.Count;
            barToPeriod = new int[n];
            var o = new List<double>(); var h = new List<double>(); var l = new List<double>();
            var c = new List<double>(); var v = new List<double>(); var d = new List<double>();
            long key = long.MinValue;
            for (int i = 0; i < n; i++)
            {
                long k = date != null ? period(DateTime.FromOADate(date[i])) : 0;
                if (i == 0 || k != key)
                {
                    key = k;
                    o.Add(open?[i] ?? double.NaN); h.Add(high?[i] ?? double.NaN); l.Add(low?[i] ?? double.NaN);
                    c.Add(close?[i] ?? double.NaN); v.Add(volume?[i] ?? double.NaN); d.Add(date?[i] ?? double.NaN);
                }
                else
                {
                    int j = c.Count - 1;
                    h[j] = Math.Max(h[j], high?[i] ?? double.NaN);
                    l[j] = Math.Min(l[j], low?[i] ?? double.NaN);
                    c[j] = close?[i] ?? double.NaN;
                    v[j] += volume?[i] ?? double.NaN;
                    d[j] = date?[i] ?? double.NaN;
                }
                barToPeriod[i] = c.Count - 1;
            }
            var result = new MemoryDataProvider(dp.DataManager);
            result.LoadBinary(new[] { o.ToArray(), h.ToArray(), l.ToArray(), c.ToArray(), v.ToArray(), d.ToArray() });
            result.SetStringData("Code", dp.GetStringData("Code"));
            result.SetStringData("Name", dp.GetStringData("Name"));
            return result;
        }

        private static bool IsPriceName(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "C": case "CLOSE": case "O": case "OPEN": case "H": case "HIGH":
                case "L": case "LOW": case "V": case "VOL": case "VOLUME": case "DATE":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The other symbol's values placed on this symbol's bars by date.</summary>
        private static FormulaData AlignByDate(FormulaData data, IDataProvider from, IDataProvider to)
        {
            double[] fromDates = from["DATE"], toDates = to["DATE"];
            if (fromDates == null || toDates == null)
                return data;
            var r = NaNs(toDates.Length);
            int j = -1;
            for (int i = 0; i < toDates.Length; i++)
            {
                while (j + 1 < fromDates.Length && fromDates[j + 1] <= toDates[i])
                    j++;
                if (j >= 0)
                    r[i] = data.Get(j);
            }
            return AlignSubData(new FormulaData(r) { Name = data.Name, RenderType = data.RenderType }, data, from, to);
        }

        /// <summary>
        /// A new instance of the loaded FormulaBase class named by the formula string
        /// ("Group.Name(args)[Output]"), with the args set as its parameters; null when no class
        /// has that name. An exact full name wins, then a full name ending in ".Group.Name", then
        /// the class name alone (ignoring case).
        /// </summary>
        public static FormulaBase CreateFormula(string formula)
        {
            FormulaSpec spec = FormulaSpec.Parse(formula);
            if (string.IsNullOrEmpty(spec.Name))
                return null;
            Type type = FindFormulaType(spec.Name);
            if (type == null)
                return null;
            var instance = (FormulaBase)Activator.CreateInstance(type);
            if (spec.Args != null)
                instance.SetParamValues(spec.Args, null);
            return instance;
        }

        /// <summary>
        /// The host's lookup of the classes of its script libraries, asked first by FindFormulaType
        /// so that a script library compiled again while the program runs replaces the older copy.
        /// </summary>
        public static Func<string, Type> FormulaTypeResolver { get; set; }

        /// <summary>The loaded FormulaBase class of the name (see CreateFormula), or null.</summary>
        public static Type FindFormulaType(string name)
        {
            string n = name.Trim();
            Type hosted = FormulaTypeResolver?.Invoke(n);
            if (hosted != null)
                return hosted;
            string shortName = n.Contains('.') ? n.Substring(n.LastIndexOf('.') + 1) : n;
            Dictionary<string, List<Type>> types = LoadedFormulaTypes();
            if (!types.TryGetValue(shortName, out List<Type> candidates))
                return null;
            // A bare name shared by several libraries means the system script (namespace VALLATRO):
            // the others are reached with their group prefix ("Scan.MK_PP", "HPETF.R3System").
            candidates = candidates.OrderBy(t => (t.Namespace ?? "").Count(ch => ch == '.')).ToList();
            return candidates.FirstOrDefault(t => string.Equals(t.FullName, n, StringComparison.OrdinalIgnoreCase))
                ?? candidates.FirstOrDefault(t => t.FullName != null && t.FullName.EndsWith("." + n, StringComparison.OrdinalIgnoreCase))
                ?? (n == shortName ? candidates.FirstOrDefault() : null);
        }

        // Class name -> FormulaBase classes of the loaded assemblies; rebuilt when assemblies are added.
        private static Dictionary<string, List<Type>> LoadedFormulaTypes()
        {
            lock (typesLock)
            {
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (formulaTypes != null && formulaTypesAssemblyCount == assemblies.Length)
                    return formulaTypes;
                var map = new Dictionary<string, List<Type>>(StringComparer.OrdinalIgnoreCase);
                foreach (Assembly assembly in assemblies)
                {
                    // Script libraries loaded from memory are the host's to find: its lookup knows
                    // the copies in force, so a script deleted from a library is not found here.
                    if (FormulaTypeResolver != null && (assembly.IsDynamic || string.IsNullOrEmpty(assembly.Location)))
                        continue;
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types.Where(t => t != null).ToArray();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    foreach (Type t in types)
                    {
                        if (t.IsAbstract || !typeof(FormulaBase).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null)
                            continue;
                        if (!map.TryGetValue(t.Name, out List<Type> list))
                            map[t.Name] = list = new List<Type>();
                        list.Add(t);
                    }
                }
                formulaTypes = map;
                formulaTypesAssemblyCount = assemblies.Length;
                return map;
            }
        }
    }
}
