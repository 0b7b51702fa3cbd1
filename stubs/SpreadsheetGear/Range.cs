// Stand-in for SpreadsheetGear.IRange (and IAreas): one or more rectangular areas of a worksheet, zero-based, over EPPlus cells.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using OfficeOpenXml;

namespace SpreadsheetGear
{
    internal sealed partial class CellRange : IRange
    {
        internal readonly Worksheet Sheet;
        internal readonly Area[] AreaList;
        private readonly int mode; // 0 cells, 1 rows, 2 columns (what foreach walks)

        internal CellRange(Worksheet sheet, Area area, int mode = 0)
        {
            Sheet = sheet;
            AreaList = new[] { area };
            this.mode = mode;
        }

        internal CellRange(Worksheet sheet, IEnumerable<Area> areas, int mode = 0)
        {
            Sheet = sheet;
            AreaList = areas.ToArray();
            if (AreaList.Length == 0) AreaList = new[] { new Area(0, 0, 0, 0) };
            this.mode = mode;
        }

        internal Area A => AreaList[0];
        private ExcelWorksheet Ws => Sheet.Ws;
        private Workbook Book => Sheet.Book;
        internal ExcelRange Xr(Area a) => Ws.Cells[a.R1 + 1, a.C1 + 1, a.R2 + 1, a.C2 + 1];
        private ExcelRange Cell(int r, int c) => Ws.Cells[r + 1, c + 1];

        private CellRange Make(Area a) => new CellRange(Sheet, a);

        private CellRange Rel(int r1, int c1, int r2, int c2)
        {
            int ar1 = A.R1 + r1, ac1 = A.C1 + c1, ar2 = A.R1 + r2, ac2 = A.C1 + c2;
            if (System.Math.Min(ar1, ar2) < 0 || System.Math.Min(ac1, ac2) < 0 || System.Math.Max(ar1, ar2) > Addr.MaxRow || System.Math.Max(ac1, ac2) > Addr.MaxCol)
                throw new System.ArgumentOutOfRangeException("row/column", "The cell lies outside the worksheet.");
            return Make(new Area(ar1, ac1, ar2, ac2));
        }

        /// <summary>The part of an area that holds cells (clipped to the sheet's used area); null when none.</summary>
        internal Area? Clamp(Area a)
        {
            var d = Ws.Dimension;
            if (d == null) return null;
            var used = new Area(d.Start.Row - 1, d.Start.Column - 1, d.End.Row - 1, d.End.Column - 1);
            if (!used.Intersects(a)) return null;
            return used.Intersect(a);
        }

        // ---- addressing ----
        public IRange this[int rangeRow, int columnIndex] => Rel(rangeRow, columnIndex, rangeRow, columnIndex);
        public IRange this[int rangeRow, int columnIndex, int lastRangeRow, int lastColumnIndex] => Rel(rangeRow, columnIndex, lastRangeRow, lastColumnIndex);

        public IRange this[string address]
        {
            get
            {
                var r = Sheet.ParseReference(address, A.R1, A.C1);
                if (r == null) throw new System.ArgumentException("Invalid reference: " + address);
                return r;
            }
        }

        public IRange Cells => new CellRange(Sheet, AreaList);
        public IRange Range => new CellRange(Sheet, AreaList);
        public IRange Rows => new CellRange(Sheet, AreaList, 1);
        public IRange Columns => new CellRange(Sheet, AreaList, 2);
        public IRange EntireRow => new CellRange(Sheet, AreaList.Select(a => new Area(a.R1, 0, a.R2, Addr.MaxCol)), mode);
        public IRange EntireColumn => new CellRange(Sheet, AreaList.Select(a => new Area(0, a.C1, Addr.MaxRow, a.C2)), mode);
        public IAreas Areas => new AreaSet(this);
        public IWorksheet Worksheet => Sheet;
        public IWorkbookSet WorkbookSet => Book.Set;

        public int Row => A.R1;
        public int Column => A.C1;
        public int RowCount => A.Rows;
        public int ColumnCount => A.Cols;
        public int CellCount => (int)System.Math.Min(int.MaxValue, AreaList.Sum(a => (long)a.Rows * a.Cols));
        public bool IsEntireRows => AreaList.All(a => a.C1 == 0 && a.C2 == Addr.MaxCol);
        public bool IsEntireColumns => AreaList.All(a => a.R1 == 0 && a.R2 == Addr.MaxRow);

        public string Address => GetAddress(true, true, ReferenceStyle.A1, false, null);

        public string GetAddress(bool rowAbsolute, bool columnAbsolute) => GetAddress(rowAbsolute, columnAbsolute, ReferenceStyle.A1, false, null);

        public string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external) => GetAddress(rowAbsolute, columnAbsolute, referenceStyle, external, null);

        /// <summary>The address text; external prefixes the sheet name; R1C1 relative parts count from relativeTo (else A1).</summary>
        public string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external, IRange relativeTo)
        {
            int br = relativeTo?.Row ?? 0, bc = relativeTo?.Column ?? 0;
            string prefix = external ? Addr.QuoteSheet(Ws.Name) + "!" : "";
            return string.Join(",", AreaList.Select(a => prefix + (referenceStyle == ReferenceStyle.R1C1 ? Addr.R1C1(a, rowAbsolute, columnAbsolute, br, bc) : Addr.A1(a, rowAbsolute, columnAbsolute))));
        }

        public IRange Offset(int rowOffset, int columnOffset)
            => new CellRange(Sheet, AreaList.Select(a => new Area(a.R1 + rowOffset, a.C1 + columnOffset, a.R2 + rowOffset, a.C2 + columnOffset)));

        public IRange Intersect(IRange range)
        {
            if (!(range is CellRange o) || o.Sheet != Sheet) return null;
            var list = new List<Area>();
            foreach (var a in AreaList)
                foreach (var b in o.AreaList)
                    if (a.Intersects(b)) list.Add(a.Intersect(b));
            return list.Count == 0 ? null : new CellRange(Sheet, list);
        }

        public IRange Union(IRange range)
        {
            if (range == null) return this;
            var o = (CellRange)range;
            if (o.Sheet != Sheet) throw new System.ArgumentException("Ranges on different worksheets.");
            var list = AreaList.ToList();
            foreach (var b in o.AreaList)
                if (!list.Any(a => a.Intersects(b) && a.Intersect(b).Equals(b))) list.Add(b);
            return new CellRange(Sheet, Merge(list));
        }

        public IRange Subtract(IRange range)
        {
            if (!(range is CellRange o) || o.Sheet != Sheet) return this;
            var list = AreaList.ToList();
            foreach (var b in o.AreaList)
            {
                var next = new List<Area>();
                foreach (var a in list)
                {
                    if (!a.Intersects(b)) { next.Add(a); continue; }
                    var i = a.Intersect(b);
                    if (i.R1 > a.R1) next.Add(new Area(a.R1, a.C1, i.R1 - 1, a.C2));
                    if (i.R2 < a.R2) next.Add(new Area(i.R2 + 1, a.C1, a.R2, a.C2));
                    if (i.C1 > a.C1) next.Add(new Area(i.R1, a.C1, i.R2, i.C1 - 1));
                    if (i.C2 < a.C2) next.Add(new Area(i.R1, i.C2 + 1, i.R2, a.C2));
                }
                list = next;
            }
            return list.Count == 0 ? null : new CellRange(Sheet, Merge(list));
        }

        /// <summary>Joins areas that together form one rectangle.</summary>
        private static List<Area> Merge(List<Area> list)
        {
            bool changed = true;
            while (changed && list.Count > 1)
            {
                changed = false;
                for (int i = 0; i < list.Count && !changed; i++)
                    for (int j = i + 1; j < list.Count && !changed; j++)
                    {
                        Area a = list[i], b = list[j];
                        if (a.C1 == b.C1 && a.C2 == b.C2 && (a.R2 + 1 == b.R1 || b.R2 + 1 == a.R1))
                        { list[i] = new Area(System.Math.Min(a.R1, b.R1), a.C1, System.Math.Max(a.R2, b.R2), a.C2); list.RemoveAt(j); changed = true; }
                        else if (a.R1 == b.R1 && a.R2 == b.R2 && (a.C2 + 1 == b.C1 || b.C2 + 1 == a.C1))
                        { list[i] = new Area(a.R1, System.Math.Min(a.C1, b.C1), a.R2, System.Math.Max(a.C2, b.C2)); list.RemoveAt(j); changed = true; }
                    }
            }
            return list;
        }

        public IRange MergeArea
        {
            get
            {
                string addr = Ws.MergedCells[A.R1 + 1, A.C1 + 1];
                if (addr != null && Addr.TryParseArea(addr, out Area m)) return Make(m);
                return Make(new Area(A.R1, A.C1, A.R1, A.C1));
            }
        }

        public bool MergeCells
        {
            get => Ws.MergedCells[A.R1 + 1, A.C1 + 1] != null;
            set
            {
                foreach (var a in AreaList) Xr(a).Merge = value;
                Sheet.Touch();
            }
        }

        /// <summary>The defined name (sheet or workbook) that refers to exactly this range; null when none.</summary>
        public IName Name
        {
            get
            {
                foreach (var n in Sheet.Names.Concat(Book.Names))
                    if (Equals(n.RefersToRange)) return n;
                return null;
            }
        }

        // ---- values ----
        public object Value
        {
            get
            {
                if (AreaList.Length == 1 && A.Rows == 1 && A.Cols == 1) return Sheet.GetCell(A.R1, A.C1);
                var a = A;
                if (a.Rows > 100000 || a.Cols > 1000)
                {
                    var c = Clamp(a);
                    if (c == null) return null;
                    a = new Area(a.R1, a.C1, c.Value.R2, c.Value.C2);
                }
                var arr = new object[a.Rows, a.Cols];
                for (int r = 0; r < a.Rows; r++)
                    for (int c = 0; c < a.Cols; c++)
                        arr[r, c] = Sheet.GetCell(a.R1 + r, a.C1 + c);
                return arr;
            }
            set
            {
                if (value is object[,] arr)
                {
                    int rows = arr.GetLength(0), cols = arr.GetLength(1);
                    int lr = arr.GetLowerBound(0), lc = arr.GetLowerBound(1);
                    for (int r = 0; r < System.Math.Min(rows, A.Rows); r++)
                        for (int c = 0; c < System.Math.Min(cols, A.Cols); c++)
                            SetCell(A.R1 + r, A.C1 + c, arr[lr + r, lc + c]);
                }
                else
                {
                    foreach (var a in AreaList)
                        for (int r = a.R1; r <= a.R2; r++)
                            for (int c = a.C1; c <= a.C2; c++)
                                SetCell(r, c, value);
                }
                Sheet.Touch();
            }
        }

        private void SetCell(int r, int c, object value)
        {
            var cell = Cell(r, c);
            // A leading apostrophe keeps the rest as text, as Excel's quote prefix does.
            if (value is string s && s.StartsWith("'"))
            {
                cell.Value = s.Substring(1);
                cell.Style.QuotePrefix = true;
                return;
            }
            cell.Value = CellData.ToEp(value);
            if (value is System.DateTime && cell.Style.Numberformat.NumFmtID == 0) cell.Style.Numberformat.Format = "m/d/yyyy";
        }

        public void SetText(string text)
        {
            foreach (var a in AreaList) Xr(a).Value = string.IsNullOrEmpty(text) ? null : text;
            Sheet.Touch();
        }

        public string Text
        {
            get
            {
                object v = Sheet.GetCell(A.R1, A.C1);
                if (v == null) return "";
                return CellData.Format(v, v is double ? Cell(A.R1, A.C1).Style.Numberformat.Format : null);
            }
        }

        public ValueType ValueType => CellData.TypeOf(Sheet.GetCell(A.R1, A.C1));

        public string Formula
        {
            get => FormulaText(false);
            set => SetFormula(value, false);
        }

        public string FormulaR1C1
        {
            get => FormulaText(true);
            set => SetFormula(value, true);
        }

        private string FormulaText(bool r1c1)
        {
            var cell = Cell(A.R1, A.C1);
            string f = r1c1 ? cell.FormulaR1C1 : cell.Formula;
            if (!string.IsNullOrEmpty(f)) return "=" + f;
            object v = CellData.ToSg(cell.Value);
            return v is double d ? d.ToString("R", CultureInfo.InvariantCulture) : v is bool b ? (b ? "TRUE" : "FALSE") : v is ValueError e ? CellData.ErrorText(e) : (v?.ToString() ?? "");
        }

        /// <summary>Enters text as a user would: "=..." becomes a formula (relative to each cell), else a number, logical or text.</summary>
        private void SetFormula(string text, bool r1c1)
        {
            foreach (var a in AreaList)
            {
                if (text != null && text.Length > 1 && text[0] == '=')
                {
                    string f = text.Substring(1);
                    for (int r = a.R1; r <= a.R2; r++)
                        for (int c = a.C1; c <= a.C2; c++)
                        {
                            var cell = Cell(r, c);
                            if (r1c1) cell.FormulaR1C1 = f;
                            else cell.Formula = r == a.R1 && c == a.C1 ? f : ExcelCellBase.TranslateFromR1C1(ExcelCellBase.TranslateToR1C1(f, a.R1 + 1, a.C1 + 1), r + 1, c + 1);
                        }
                }
                else
                {
                    object v = ParseConstant(text);
                    for (int r = a.R1; r <= a.R2; r++)
                        for (int c = a.C1; c <= a.C2; c++)
                            Cell(r, c).Value = v;
                }
            }
            Sheet.Touch();
        }

        internal static object ParseConstant(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double d)) return d;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            if (string.Equals(text, "TRUE", System.StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(text, "FALSE", System.StringComparison.OrdinalIgnoreCase)) return false;
            return text;
        }

        // ---- formats ----
        public string NumberFormat
        {
            get => Cell(A.R1, A.C1).Style.Numberformat.Format;
            set
            {
                foreach (var a in AreaList) Xr(a).Style.Numberformat.Format = value;
                Sheet.Touch();
            }
        }

        public NumberFormatType NumberFormatType => CellData.FormatType(Cell(A.R1, A.C1).Style.Numberformat.Format);

        public IFont Font => new Font(() => AreaList.Select(Xr).Select(x => x.Style.Font), Sheet);
        public IInterior Interior => new Interior(() => AreaList.Select(Xr).Select(x => x.Style.Fill), Sheet);

        public bool WrapText
        {
            get => Cell(A.R1, A.C1).Style.WrapText;
            set
            {
                foreach (var a in AreaList) Xr(a).Style.WrapText = value;
                Sheet.Touch();
            }
        }

        /// <summary>Width of the first column in characters; setting it sets every column of the range.</summary>
        public double ColumnWidth
        {
            get => Metrics.ColumnWidthChars(Ws, A.C1);
            set
            {
                foreach (var a in AreaList)
                {
                    int last = a.C2;
                    if (IsEntireRows) last = System.Math.Min(last, Ws.Dimension?.End.Column - 1 ?? 0);
                    for (int c = a.C1; c <= last; c++) Ws.Column(c + 1).Width = value;
                }
                Sheet.Touch();
            }
        }

        public bool Hidden
        {
            get
            {
                if (IsEntireRows) return Ws.Row(A.R1 + 1).Hidden;
                if (IsEntireColumns) return Ws.Column(A.C1 + 1).Hidden;
                return Ws.Row(A.R1 + 1).Hidden || Ws.Column(A.C1 + 1).Hidden;
            }
            set
            {
                foreach (var a in AreaList)
                {
                    if (a.C1 == 0 && a.C2 == Addr.MaxCol) for (int r = a.R1; r <= a.R2; r++) Ws.Row(r + 1).Hidden = value;
                    else if (a.R1 == 0 && a.R2 == Addr.MaxRow) for (int c = a.C1; c <= a.C2; c++) Ws.Column(c + 1).Hidden = value;
                }
                Sheet.Touch();
            }
        }

        public void AutoFit()
        {
            // mode is not consulted, so even Rows.AutoFit() fits column widths and never row
            // heights, unlike SpreadsheetGear, which fits row heights there. Any EPPlus failure is
            // swallowed, leaving the widths as they were.
            foreach (var a in AreaList)
            {
                var c = Clamp(a);
                if (c == null) continue;
                try { Xr(c.Value).AutoFitColumns(); } catch (System.Exception) { }
            }
            Sheet.Touch();
        }

        public IHyperlinks Hyperlinks => new Hyperlinks(Sheet, this);

        public IFormatConditions FormatConditions => new FormatConditions(this);

        // ---- selection ----
        public void Select()
        {
            Sheet.Selection = this;
            Sheet.ActiveCell = Make(new Area(A.R1, A.C1, A.R1, A.C1));
            try { Ws.Select(string.Join(",", AreaList.Select(a => Addr.A1(a, false, false))), false); } catch (System.Exception) { }
            Sheet.Select();
            Sheet.RaiseSelectionChanged();
        }

        // ---- enumeration ----
        public IEnumerator<IRange> GetEnumerator()
        {
            foreach (var a in AreaList)
            {
                if (mode == 1)
                {
                    for (int r = a.R1; r <= a.R2; r++) yield return Make(new Area(r, a.C1, r, a.C2));
                }
                else if (mode == 2)
                {
                    for (int c = a.C1; c <= a.C2; c++) yield return Make(new Area(a.R1, c, a.R2, c));
                }
                else
                {
                    for (int r = a.R1; r <= a.R2; r++)
                        for (int c = a.C1; c <= a.C2; c++) yield return Make(new Area(r, c, r, c));
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override bool Equals(object obj)
            => obj is CellRange o && o.Sheet == Sheet && o.AreaList.Length == AreaList.Length && o.AreaList.Zip(AreaList, (x, y) => x.Equals(y)).All(b => b);

        public override int GetHashCode() => AreaList.Aggregate(Sheet.GetHashCode(), (h, a) => h * 31 + a.GetHashCode());

        /// <summary>The absolute external address, e.g. Values!$A$2:$D$40, ready to follow "=" in a name.</summary>
        public override string ToString() => GetAddress(true, true, ReferenceStyle.A1, true, null);
    }

    /// <summary>The areas of a multi-area range.</summary>
    internal sealed class AreaSet : IAreas
    {
        private readonly CellRange range;
        public AreaSet(CellRange range) { this.range = range; }
        public int Count => range.AreaList.Length;
        public IRange this[int index] => new CellRange(range.Sheet, range.AreaList[index]);
        public IEnumerator<IRange> GetEnumerator() => range.AreaList.Select(a => (IRange)new CellRange(range.Sheet, a)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
