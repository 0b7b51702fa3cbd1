// Stand-in helper (no SpreadsheetGear counterpart): A1 and R1C1 address parsing and formatting for the range wrappers.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SpreadsheetGear
{
    /// <summary>One rectangular area, zero-based and inclusive.</summary>
    internal struct Area
    {
        public int R1, C1, R2, C2;
        public Area(int r1, int c1, int r2, int c2) { R1 = System.Math.Min(r1, r2); C1 = System.Math.Min(c1, c2); R2 = System.Math.Max(r1, r2); C2 = System.Math.Max(c1, c2); }
        public int Rows => R2 - R1 + 1;
        public int Cols => C2 - C1 + 1;
        public bool Contains(int r, int c) => r >= R1 && r <= R2 && c >= C1 && c <= C2;
        public bool Intersects(Area o) => !(o.R1 > R2 || o.R2 < R1 || o.C1 > C2 || o.C2 < C1);
        public Area Intersect(Area o) => new Area(System.Math.Max(R1, o.R1), System.Math.Max(C1, o.C1), System.Math.Min(R2, o.R2), System.Math.Min(C2, o.C2));
        public override bool Equals(object obj) => obj is Area a && a.R1 == R1 && a.C1 == C1 && a.R2 == R2 && a.C2 == C2;
        public override int GetHashCode() => (R1 * 31 + C1) * 31 + R2 * 7 + C2;
    }

    internal static class Addr
    {
        public const int MaxRow = 1048575;
        public const int MaxCol = 16383;

        public static string ColumnLetters(int col)
        {
            var sb = new StringBuilder();
            int n = col + 1;
            while (n > 0)
            {
                int m = (n - 1) % 26;
                sb.Insert(0, (char)('A' + m));
                n = (n - 1) / 26;
            }
            return sb.ToString();
        }

        public static int ColumnIndex(string letters)
        {
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant()) n = n * 26 + (ch - 'A' + 1);
            return n - 1;
        }

        public static string QuoteSheet(string name)
        {
            if (Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_\.]*$") && !Regex.IsMatch(name, @"^[A-Za-z]{1,3}[0-9]+$")) return name;
            return "'" + name.Replace("'", "''") + "'";
        }

        public static string Cell(int r, int c, bool absRow, bool absCol)
            => (absCol ? "$" : "") + ColumnLetters(c) + (absRow ? "$" : "") + (r + 1).ToString(CultureInfo.InvariantCulture);

        public static string A1(Area a, bool absRow, bool absCol)
        {
            bool entireCols = a.R1 == 0 && a.R2 == MaxRow;
            bool entireRows = a.C1 == 0 && a.C2 == MaxCol;
            if (entireCols && !entireRows)
                return (absCol ? "$" : "") + ColumnLetters(a.C1) + ":" + (absCol ? "$" : "") + ColumnLetters(a.C2);
            if (entireRows && !entireCols)
                return (absRow ? "$" : "") + (a.R1 + 1) + ":" + (absRow ? "$" : "") + (a.R2 + 1);
            // A whole sheet comes out here as a cell range such as A1:XFD1048576, while Excel
            // writes all cells as rows, $1:$1048576.
            string s = Cell(a.R1, a.C1, absRow, absCol);
            if (a.R1 != a.R2 || a.C1 != a.C2) s += ":" + Cell(a.R2, a.C2, absRow, absCol);
            return s;
        }

        static string R1C1Part(char k, int v, int baseV, bool abs)
        {
            if (abs) return k + (v + 1).ToString(CultureInfo.InvariantCulture);
            int d = v - baseV;
            return d == 0 ? k.ToString() : k + "[" + d.ToString(CultureInfo.InvariantCulture) + "]";
        }

        public static string R1C1(Area a, bool absRow, bool absCol, int baseRow, int baseCol)
        {
            bool entireCols = a.R1 == 0 && a.R2 == MaxRow;
            bool entireRows = a.C1 == 0 && a.C2 == MaxCol;
            if (entireCols && !entireRows)
                return R1C1Part('C', a.C1, baseCol, absCol) + (a.C1 != a.C2 ? ":" + R1C1Part('C', a.C2, baseCol, absCol) : "");
            if (entireRows && !entireCols)
                return R1C1Part('R', a.R1, baseRow, absRow) + (a.R1 != a.R2 ? ":" + R1C1Part('R', a.R2, baseRow, absRow) : "");
            // The whole sheet likewise comes out here as a cell range, not in Excel's rows-only
            // form such as R1:R1048576.
            string s = R1C1Part('R', a.R1, baseRow, absRow) + R1C1Part('C', a.C1, baseCol, absCol);
            if (a.R1 != a.R2 || a.C1 != a.C2) s += ":" + R1C1Part('R', a.R2, baseRow, absRow) + R1C1Part('C', a.C2, baseCol, absCol);
            return s;
        }

        static readonly Regex CellRx = new Regex(@"^\$?([A-Za-z]{1,3})\$?([0-9]+)$");
        static readonly Regex ColRx = new Regex(@"^\$?([A-Za-z]{1,3})$");
        static readonly Regex RowRx = new Regex(@"^\$?([0-9]+)$");

        /// <summary>Splits "Sheet!A1:B2" into the sheet name (or null) and the address part.</summary>
        public static void SplitSheet(string address, out string sheet, out string rest)
        {
            sheet = null;
            rest = address.Trim();
            int bang = rest.LastIndexOf('!');
            if (bang < 0) return;
            string s = rest.Substring(0, bang);
            rest = rest.Substring(bang + 1);
            if (s.StartsWith("'") && s.EndsWith("'") && s.Length >= 2) s = s.Substring(1, s.Length - 2).Replace("''", "'");
            int rb = s.LastIndexOf(']');
            if (rb >= 0) s = s.Substring(rb + 1);
            sheet = s;
        }

        /// <summary>Parses one A1 area ("B2", "A1:C3", "A:C", "2:5"); false when it is no address.</summary>
        public static bool TryParseArea(string text, out Area area)
        {
            area = default;
            string[] parts = text.Trim().Split(':');
            if (parts.Length == 1)
            {
                var m = CellRx.Match(parts[0]);
                if (!m.Success) return false;
                int c = ColumnIndex(m.Groups[1].Value), r = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) - 1;
                if (c > MaxCol || r < 0 || r > MaxRow) return false;
                area = new Area(r, c, r, c);
                return true;
            }
            if (parts.Length != 2) return false;
            var m1 = CellRx.Match(parts[0]); var m2 = CellRx.Match(parts[1]);
            if (m1.Success && m2.Success)
            {
                area = new Area(int.Parse(m1.Groups[2].Value, CultureInfo.InvariantCulture) - 1, ColumnIndex(m1.Groups[1].Value),
                                int.Parse(m2.Groups[2].Value, CultureInfo.InvariantCulture) - 1, ColumnIndex(m2.Groups[1].Value));
                return area.R1 >= 0 && area.R2 <= MaxRow && area.C2 <= MaxCol;
            }
            var c1 = ColRx.Match(parts[0]); var c2 = ColRx.Match(parts[1]);
            if (c1.Success && c2.Success)
            {
                area = new Area(0, ColumnIndex(c1.Groups[1].Value), MaxRow, ColumnIndex(c2.Groups[1].Value));
                return area.C2 <= MaxCol;
            }
            var r1 = RowRx.Match(parts[0]); var r2 = RowRx.Match(parts[1]);
            if (r1.Success && r2.Success)
            {
                area = new Area(int.Parse(r1.Groups[1].Value, CultureInfo.InvariantCulture) - 1, 0, int.Parse(r2.Groups[1].Value, CultureInfo.InvariantCulture) - 1, MaxCol);
                return area.R1 >= 0 && area.R2 <= MaxRow;
            }
            return false;
        }

        static readonly Regex R1C1Rx = new Regex(@"^(?:R(\[-?\d+\]|\d+)?)?(?:C(\[-?\d+\]|\d+)?)?$", RegexOptions.IgnoreCase);

        static bool TryR1C1Ref(string text, int baseRow, int baseCol, out int r1, out int r2, out int c1, out int c2)
        {
            r1 = r2 = c1 = c2 = 0;
            var m = R1C1Rx.Match(text.Trim());
            if (!m.Success || text.Trim().Length == 0) return false;
            string t = text.Trim().ToUpperInvariant();
            bool hasR = t.StartsWith("R"), hasC = t.Contains("C");
            int Part(Group g, int b) => !g.Success ? b : g.Value.StartsWith("[") ? b + int.Parse(g.Value.Trim('[', ']'), CultureInfo.InvariantCulture) : int.Parse(g.Value, CultureInfo.InvariantCulture) - 1;
            if (hasR) { r1 = r2 = Part(m.Groups[1], baseRow); } else { r1 = 0; r2 = MaxRow; }
            if (hasC) { c1 = c2 = Part(m.Groups[2], baseCol); } else { c1 = 0; c2 = MaxCol; }
            return true;
        }

        /// <summary>Parses one R1C1 area ("R1C1", "R2C3:R5C4", "C3", "R[1]C") relative to a base cell.</summary>
        public static bool TryParseAreaR1C1(string text, int baseRow, int baseCol, out Area area)
        {
            area = default;
            string[] parts = text.Trim().Split(':');
            if (parts.Length == 1)
            {
                if (!TryR1C1Ref(parts[0], baseRow, baseCol, out int r1, out int r2, out int c1, out int c2)) return false;
                area = new Area(r1, c1, r2, c2);
                return true;
            }
            if (parts.Length != 2) return false;
            if (!TryR1C1Ref(parts[0], baseRow, baseCol, out int a1, out int a2, out int b1, out int b2)) return false;
            if (!TryR1C1Ref(parts[1], baseRow, baseCol, out int x1, out int x2, out int y1, out int y2)) return false;
            area = new Area(System.Math.Min(a1, x1), System.Math.Min(b1, y1), System.Math.Max(a2, x2), System.Math.Max(b2, y2));
            return true;
        }

        /// <summary>Splits a reference list on commas that are outside quotes.</summary>
        public static List<string> SplitList(string text)
        {
            var list = new List<string>();
            var sb = new StringBuilder();
            bool q = false;
            foreach (char ch in text)
            {
                if (ch == '\'') q = !q;
                if (ch == ',' && !q) { list.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(ch);
            }
            list.Add(sb.ToString());
            return list;
        }
    }
}
