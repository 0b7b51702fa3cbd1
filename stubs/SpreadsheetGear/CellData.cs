// Stand-in helper (no SpreadsheetGear counterpart): converts cell values between the SpreadsheetGear conventions and EPPlus, and formats cell text with ExcelNumberFormat.
using System.Collections.Concurrent;
using System.Globalization;
using OfficeOpenXml;

namespace SpreadsheetGear
{
    internal static class CellData
    {
        /// <summary>An EPPlus cell value as SpreadsheetGear returns it: numbers and dates as double, errors as ValueError.</summary>
        public static object ToSg(object v)
        {
            switch (v)
            {
                case null: return null;
                case double d: return d;
                case string s: return s.Length == 0 ? s : s;
                case bool b: return b;
                // ToOADate gives Excel's serial only from March 1900 on, and it takes no account
                // of a workbook in the 1904 date system.
                case System.DateTime dt: return dt.ToOADate();
                case System.TimeSpan ts: return ts.TotalDays;
                case ExcelErrorValue e: return ToSgError(e.Type);
                case int _: case long _: case float _: case decimal _: case short _: case byte _: case uint _: case ulong _: case ushort _: case sbyte _:
                    return System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
                case object[,] arr: return arr.Length > 0 ? ToSg(arr[0, 0]) : null;
                default: return v.ToString();
            }
        }

        /// <summary>A value given to SpreadsheetGear as EPPlus stores it.</summary>
        public static object ToEp(object v)
        {
            switch (v)
            {
                case null: return null;
                case double d: return d;
                case string s: return s;
                case bool b: return b;
                case System.DateTime dt: return dt.ToOADate();
                case System.TimeSpan ts: return ts.TotalDays;
                case ValueError e: return e == ValueError.None ? null : MakeError(ToEpError(e));
                case System.DBNull _: return null;
                case char c: return c.ToString();
                case System.Enum en: return en.ToString();
                case int _: case long _: case float _: case decimal _: case short _: case byte _: case uint _: case ulong _: case ushort _: case sbyte _:
                    return System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }

        private static System.Reflection.MethodInfo createError;

        /// <summary>An EPPlus error value (its factory is internal to EPPlus).</summary>
        public static ExcelErrorValue MakeError(eErrorType t)
        {
            if (createError == null)
                createError = typeof(ExcelErrorValue).GetMethod("Create", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(eErrorType) }, null);
            return (ExcelErrorValue)createError.Invoke(null, new object[] { t });
        }

        public static ValueError ToSgError(eErrorType t)
        {
            switch (t)
            {
                case eErrorType.Div0: return ValueError.Div0;
                case eErrorType.NA: return ValueError.NA;
                case eErrorType.Name: return ValueError.Name;
                case eErrorType.Null: return ValueError.Null;
                case eErrorType.Num: return ValueError.Num;
                case eErrorType.Ref: return ValueError.Ref;
                default: return ValueError.Value;
            }
        }

        public static eErrorType ToEpError(ValueError e)
        {
            switch (e)
            {
                case ValueError.Div0: return eErrorType.Div0;
                case ValueError.NA: return eErrorType.NA;
                case ValueError.Name: return eErrorType.Name;
                case ValueError.Null: return eErrorType.Null;
                case ValueError.Num: return eErrorType.Num;
                case ValueError.Ref: return eErrorType.Ref;
                default: return eErrorType.Value;
            }
        }

        public static string ErrorText(ValueError e)
        {
            switch (e)
            {
                case ValueError.Div0: return "#DIV/0!";
                case ValueError.NA: return "#N/A";
                case ValueError.Name: return "#NAME?";
                case ValueError.Null: return "#NULL!";
                case ValueError.Num: return "#NUM!";
                case ValueError.Ref: return "#REF!";
                case ValueError.Value: return "#VALUE!";
                default: return "";
            }
        }

        public static ValueType TypeOf(object sgValue)
        {
            switch (sgValue)
            {
                case null: return ValueType.Empty;
                case double _: return ValueType.Number;
                case bool _: return ValueType.Logical;
                case ValueError _: return ValueType.Error;
                case string s: return s.Length == 0 ? ValueType.Empty : ValueType.Text;
                default: return ValueType.Text;
            }
        }

        private static readonly ConcurrentDictionary<string, ExcelNumberFormat.NumberFormat> formats = new ConcurrentDictionary<string, ExcelNumberFormat.NumberFormat>();

        /// <summary>
        /// The kind of a number format: a date or time format by the parts it shows (its quoted
        /// text and [..] parts left out), "@" text, a "%" format percent, an "E+" one scientific.
        /// </summary>
        public static NumberFormatType FormatType(string numberFormat)
        {
            if (string.IsNullOrEmpty(numberFormat) || string.Equals(numberFormat, "General", System.StringComparison.OrdinalIgnoreCase)) return NumberFormatType.General;
            if (numberFormat == "@") return NumberFormatType.Text;
            var nf = formats.GetOrAdd(numberFormat, f => new ExcelNumberFormat.NumberFormat(f));
            if (nf.IsValid && nf.IsDateTimeFormat)
            {
                string parts = System.Text.RegularExpressions.Regex.Replace(numberFormat, "\"[^\"]*\"|\\[[^\\]]*\\]|\\\\.", "").ToLowerInvariant();
                bool date = parts.IndexOfAny(new[] { 'y', 'd' }) >= 0 || !parts.Contains("h") && !parts.Contains("s");
                bool time = parts.IndexOfAny(new[] { 'h', 's' }) >= 0;
                return date && time ? NumberFormatType.DateTime : date ? NumberFormatType.Date : NumberFormatType.Time;
            }
            // SpreadsheetGear has further kinds, such as currency and fraction, which come out as
            // Number here.
            if (numberFormat.Contains("%")) return NumberFormatType.Percent;
            return numberFormat.IndexOf("E+", System.StringComparison.OrdinalIgnoreCase) >= 0 ? NumberFormatType.Scientific : NumberFormatType.Number;
        }

        /// <summary>The text a cell shows for its value under its number format, as Excel shows it.</summary>
        public static string Format(object sgValue, string numberFormat)
        {
            switch (sgValue)
            {
                case null: return "";
                // Text is shown as it is, whatever the format, while Excel applies a format's
                // fourth section, the text one, to text values.
                case string s: return s;
                case bool b: return b ? "TRUE" : "FALSE";
                case ValueError e: return ErrorText(e);
                case double d:
                    if (double.IsNaN(d) || double.IsInfinity(d)) return "#NUM!";
                    string fmt = string.IsNullOrEmpty(numberFormat) ? "General" : numberFormat;
                    try
                    {
                        var nf = formats.GetOrAdd(fmt, f => new ExcelNumberFormat.NumberFormat(f));
                        if (nf.IsValid)
                        {
                            if (nf.IsDateTimeFormat)
                            {
                                // Serials from -657435 up, the OLE Automation range, are shown as
                                // dates here, while Excel shows hashes for any negative date and
                                // fills the column width rather than ten.
                                if (d < -657435 || d > 2958465) return new string('#', 10);
                                return nf.Format(System.DateTime.FromOADate(d), CultureInfo.CurrentCulture, false);
                            }
                            return nf.Format(d, CultureInfo.CurrentCulture, false);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    // An invalid format or a formatter failure falls back to .NET's own number
                    // text, which can show more digits than Excel's General format.
                    return d.ToString(CultureInfo.CurrentCulture);
                default: return sgValue.ToString();
            }
        }
    }
}
