using System.Globalization;
using System.Reflection;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// The base of every script. A script registers its parameters with AddParam in its
    /// constructor, declares a public field of the same name for each, and overrides Run, which
    /// assigns DataProvider first and returns the series to draw in a FormulaPackage.
    ///
    /// This file holds the core: the provider, the parameters, the names the host reads, and the
    /// way to run a script (Execute, GetFormulaData). The price series are in
    /// FormulaBase.Series.cs and the functions in the other FormulaBase.*.cs files.
    /// </summary>
    public abstract partial class FormulaBase
    {
        // The provider of the formula that runs on this thread. Static functions use its bar count
        // to expand constants into series; Execute saves and restores it around nested runs (FML).
        [ThreadStatic]
        private static IDataProvider currentProvider;

        private IDataProvider dataProvider;

        #region Provider and Run

        /// <summary>
        /// The bars the script runs on. Every series function (C, H, L, REF, MA, FML, ATR ...)
        /// reads its bars through it, so Run assigns it first.
        /// </summary>
        public IDataProvider DataProvider
        {
            get { return dataProvider; }
            set
            {
                dataProvider = value;
                currentProvider = value;
            }
        }

        /// <summary>The bar count of the provider of the formula running on this thread (0 when none).</summary>
        internal static int CurrentBarCount => currentProvider?.Count ?? 0;

        /// <summary>
        /// Computes the script's output series on the bars. Scripts override it; a script without
        /// its own Run has no output.
        /// </summary>
        public virtual FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            return new FormulaPackage(new FormulaData[0], "");
        }

        /// <summary>The script's long name shown in the library.</summary>
        public virtual string LongName => TypeName;

        /// <summary>What the script does, shown in the library.</summary>
        public virtual string Description => "";

        /// <summary>
        /// Runs the script on the bars: copies the parameter values into the script's fields,
        /// calls Run, and remembers the output names (LastOutputLineNames).
        /// </summary>
        public FormulaPackage Execute(IDataProvider dp)
        {
            IDataProvider saved = currentProvider;
            try
            {
                ApplyParams();
                DataProvider = dp;
                FormulaPackage package = Run(dp) ?? new FormulaPackage(new FormulaData[0], "");
                LastOutputLineNames = package.OutputNames;
                return package;
            }
            finally
            {
                currentProvider = saved;
            }
        }

        /// <summary>Runs the script on the bars and returns its output series by name (empty names left out).</summary>
        public Dictionary<string, FormulaData> ExecuteNamed(IDataProvider dp)
        {
            var result = new Dictionary<string, FormulaData>(StringComparer.OrdinalIgnoreCase);
            foreach (FormulaData f in Execute(dp).Outputs)
                if (!(f is null) && !string.IsNullOrEmpty(f.Name) && !result.ContainsKey(f.Name))
                    result[f.Name] = f;
            return result;
        }

        /// <summary>
        /// Runs the formula written as "Name(args)[Output]#TF" (this script is the Name) on the bars
        /// and returns the output: the one named in brackets, or the first when none is named. The
        /// args set the parameters in order; a timeframe such as "#W" runs on weekly bars.
        /// </summary>
        public FormulaData GetFormulaData(IDataProvider dp, string formula)
        {
            var spec = FormulaSpec.Parse(formula);
            if (spec.Args != null)
                SetParamValues(spec.Args, null);
            return RunSpec(spec, dp);
        }

        #endregion

        #region Names

        /// <summary>The class name of the script.</summary>
        public string TypeName => GetType().Name;

        /// <summary>The formula's name as the library knows it (the class name).</summary>
        public string FormulaName => TypeName;

        /// <summary>The name shown to the user: the long name, or the class name when there is none.</summary>
        public string DisplayName => string.IsNullOrEmpty(LongName) ? TypeName : LongName;

        /// <summary>The name with the current parameter values, for example "MA(10)" (just "MA" without parameters).</summary>
        public string FullName => FormulaName + GetParamString();

        /// <summary>The class name, as the library item of the script is named.</summary>
        public string Name => TypeName;

        /// <summary>The name with its group (the last part of the namespace), for example "My.TREND", as FML and GetFormulaByName take it.</summary>
        public string CombineName
        {
            get
            {
                string ns = GetType().Namespace;
                return string.IsNullOrEmpty(ns) ? TypeName : ns.Substring(ns.LastIndexOf('.') + 1) + "." + TypeName;
            }
        }

        /// <summary>
        /// The formula string the script was created from (a trailing "!" puts it on the left
        /// axis); FullName when it was not set.
        /// </summary>
        public string CreateName
        {
            get { return createName ?? FullName; }
            set { createName = value; }
        }

        private string createName;

        /// <summary>Whether the chart hides the script.</summary>
        public bool Hidden { get; set; }

        /// <summary>Output names the chart hides; null when all are shown.</summary>
        public List<string> HiddenOutputLines { get; set; }

        /// <summary>The output names of the last run, in order; null before the first run.</summary>
        public List<string> LastOutputLineNames { get; set; }

        /// <summary>The current parameter values in brackets, for example "(10,2)"; "" without parameters.</summary>
        public string GetParamString()
        {
            if (Params.Count == 0)
                return "";
            return "(" + string.Join(",", Params.Select(p => p.Value)) + ")";
        }

        #endregion

        #region Parameters

        /// <summary>The parameters registered by AddParam, in order.</summary>
        public List<FormulaParam> Params { get; } = new List<FormulaParam>();

        /// <summary>
        /// Registers a parameter: its name, default, range, description and kind. The default is
        /// copied into the public field of the same name at once (see ApplyParams).
        /// </summary>
        public void AddParam(string name, string defaultValue, string minimum, string maximum, string description, FormulaParamType type)
        {
            var param = new FormulaParam(name?.Trim(), defaultValue, minimum, maximum, description, type) { Owner = Params };
            Params.RemoveAll(p => string.Equals(p.Name, param.Name, StringComparison.OrdinalIgnoreCase));
            Params.Add(param);
            SetField(param.Name, param.Value);
        }

        public void AddParam(string p0, string p1, string Fr, string To, string Incremental)
        {
            AddParam(p0, p1, Fr, To, Incremental, default(FormulaParamType));
        }

        public void AddParam(string paramName, string defaultValue, string minimum, string maximum)
        {
            AddParam(paramName, defaultValue, minimum, maximum, "", default(FormulaParamType));
        }

        /// <summary>The last number is the parameter kind as a number (0 is the default kind).</summary>
        public void AddParam(string name, string defaultValue, string minimum, string maximum, string description, int type)
        {
            AddParam(name, defaultValue, minimum, maximum, description, (FormulaParamType)type);
        }

        public void AddParam(string name, string defaultValue)
        {
            AddParam(name, defaultValue, "", "", "", default(FormulaParamType));
        }

        public void AddParam(string name, FormulaParamType type, string defaultValue, string minimum, string maximum, string description)
        {
            AddParam(name, defaultValue, minimum, maximum, description, type);
        }

        public void AddParam(string name, string defaultValue, FormulaParamType type)
        {
            AddParam(name, defaultValue, "", "", "", type);
        }

        /// <summary>The registered parameter of the name (case-insensitive, trimmed), or null.</summary>
        public FormulaParam GetParam(string name)
        {
            string n = name?.Trim();
            return Params.FirstOrDefault(p => string.Equals(p.Name, n, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Sets a parameter's value (and its field). False when there is no such parameter.</summary>
        public bool SetParam(string name, string value)
        {
            FormulaParam param = GetParam(name);
            if (param == null)
                return false;
            param.Value = value;
            SetField(param.Name, value);
            return true;
        }

        /// <summary>
        /// Sets the parameters in order from the values; a value that is not a number but names a
        /// field of the caller (for FML inside another script) takes that field's value.
        /// </summary>
        internal void SetParamValues(IList<string> values, FormulaBase caller)
        {
            for (int i = 0; i < values.Count && i < Params.Count; i++)
            {
                string value = values[i].Trim();
                if (caller != null && !IsNumber(value))
                {
                    FieldInfo callerField = caller.FindField(value);
                    if (callerField != null)
                        value = Convert.ToString(callerField.GetValue(caller), CultureInfo.InvariantCulture);
                }
                Params[i].Value = value;
            }
            ApplyParams();
        }

        /// <summary>
        /// Copies every parameter value into the script's public instance field of the same name,
        /// matched case-insensitively with the parameter name trimmed ("Per " fills the field PER).
        /// Numbers are read with the invariant culture; string fields get the text.
        /// </summary>
        public void ApplyParams()
        {
            foreach (FormulaParam p in Params)
                SetField(p.Name, p.Value);
        }

        private void SetField(string name, string value)
        {
            FieldInfo field = FindField(name);
            if (field == null || field.IsInitOnly)
                return;
            Type t = field.FieldType;
            if (t == typeof(string))
            {
                field.SetValue(this, value);
                return;
            }
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                return;
            if (t == typeof(double))
                field.SetValue(this, d);
            else if (t == typeof(int))
                field.SetValue(this, (int)d);
            else if (t == typeof(float))
                field.SetValue(this, (float)d);
            else if (t == typeof(decimal))
                field.SetValue(this, (decimal)d);
            else if (t == typeof(long))
                field.SetValue(this, (long)d);
            else if (t == typeof(bool))
                field.SetValue(this, d != 0);
            else if (t == typeof(FormulaData))
                field.SetValue(this, new FormulaData(d));
        }

        /// <summary>The public instance field of the name: exact case first, then ignoring case; the name is trimmed.</summary>
        internal FieldInfo FindField(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            string n = name.Trim();
            FieldInfo[] fields = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
            return fields.FirstOrDefault(f => f.Name == n)
                ?? fields.FirstOrDefault(f => string.Equals(f.Name, n, StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsNumber(string s)
        {
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        #endregion

        #region Constants

        // Names the scripts read for "no value", numbers and false.
        public static double NaN => double.NaN;
        public static double NAN => double.NaN;
        public static double NULL => double.NaN;
        public static double NoneValue => double.NaN;
        public static double ND => double.NaN;
        public static double NaD => double.NaN;
        public static double DNA => double.NaN;
        public static double One => 1;
        public static double Zero => 0;
        public static bool FALSE => false;
        public static bool False => false;

        // Colour names (only used inside nameof by the scripts).
        public static string ColorBlack => "ColorBlack";
        public static string ColorRed => "ColorRed";

        #endregion

        #region Helpers for the functions

        /// <summary>The values of a series; a constant expanded to the current bar count (at least one bar).</summary>
        internal static double[] Values(FormulaData x)
        {
            if (x is null)
                return new double[Math.Max(CurrentBarCount, 1)].Select(_ => double.NaN).ToArray();
            return x.IsConstant ? x.ToArray(Math.Max(CurrentBarCount, 1)) : x.Data;
        }

        /// <summary>A series of NaN over n bars.</summary>
        internal static double[] NaNs(int n)
        {
            var r = new double[n];
            for (int i = 0; i < n; i++)
                r[i] = double.NaN;
            return r;
        }

        /// <summary>
        /// A window function: for each bar i, f over the values of the last N bars including bar i,
        /// N read from the period on that bar (a number or a per-bar series). NaN where the window
        /// is not full, where it holds a NaN, or where N has no value. When allForZero is set, N of
        /// 0 or less means every bar since the last NaN (a running total); otherwise it gives NaN.
        /// </summary>
        internal static FormulaData Window(FormulaData x, FormulaData period, Func<double[], int, int, double> f, bool allForZero = false)
        {
            double[] v = Values(x);
            int len = v.Length;
            var r = new double[len];
            // nanCount[i] = NaN values among v[0..i-1], so a window test is one subtraction.
            var nanCount = new int[len + 1];
            int lastNaN = -1;
            var lastNaNAt = new int[len];
            for (int i = 0; i < len; i++)
            {
                nanCount[i + 1] = nanCount[i] + (double.IsNaN(v[i]) ? 1 : 0);
                if (double.IsNaN(v[i]))
                    lastNaN = i;
                lastNaNAt[i] = lastNaN;
            }
            for (int i = 0; i < len; i++)
            {
                double p = period is null ? 0 : period.Get(i);
                if (double.IsNaN(p))
                {
                    r[i] = double.NaN;
                    continue;
                }
                int n = (int)p;
                int start;
                if (n <= 0)
                {
                    if (!allForZero || double.IsNaN(v[i]))
                    {
                        r[i] = double.NaN;
                        continue;
                    }
                    start = lastNaNAt[i] + 1;
                }
                else
                {
                    start = i - n + 1;
                    if (start < 0 || nanCount[i + 1] - nanCount[start] > 0)
                    {
                        r[i] = double.NaN;
                        continue;
                    }
                }
                r[i] = f(v, start, i);
            }
            return new FormulaData(r);
        }

        /// <summary>A recursive filter: for each bar, next(previous output, input); NaN inputs give NaN and restart it.</summary>
        internal static FormulaData Recursive(FormulaData x, Func<double[], int, double> seed, Func<double, double, int, double> next)
        {
            double[] v = Values(x);
            var r = NaNs(v.Length);
            double prev = double.NaN;
            for (int i = 0; i < v.Length; i++)
            {
                if (double.IsNaN(v[i]))
                {
                    prev = double.NaN;
                    continue;
                }
                prev = double.IsNaN(prev) ? seed(v, i) : next(prev, v[i], i);
                r[i] = prev;
            }
            return new FormulaData(r);
        }

        #endregion
    }
}
