// Stand-in for SpreadsheetGear.IWorksheet (with Advanced.Cells.IValues), IChartSheet and IWorksheetWindowInfo, over an EPPlus ExcelWorksheet.
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using SpreadsheetGear.Advanced.Cells;

namespace SpreadsheetGear
{
    internal sealed class Worksheet : IWorksheet
    {
        internal readonly Workbook Book;
        internal readonly ExcelWorksheet Ws;
        private readonly Names names;
        private readonly WorksheetWindowInfo windowInfo;
        private Shapes.ShapeCollection shapes;

        /// <summary>The selected range and active cell, as a view shows them.</summary>
        internal CellRange Selection;
        internal CellRange ActiveCell;

        internal Worksheet(Workbook book, ExcelWorksheet ws)
        {
            Book = book;
            Ws = ws;
            names = new Names(book, this);
            windowInfo = new WorksheetWindowInfo(this);
            Selection = ActiveCell = new CellRange(this, new Area(0, 0, 0, 0));
        }

        internal Shapes.ShapeCollection ShapeList => shapes ?? (shapes = new Shapes.ShapeCollection(this));

        internal void BeforeSave() => shapes?.BeforeSave();

        /// <summary>Raised after cells or window settings were written, so a view showing the sheet repaints.</summary>
        internal event System.Action Changed;

        internal void Touch()
        {
            Book.Touch();
            Changed?.Invoke();
        }

        /// <summary>Tells a view showing the sheet that its window settings changed, so it redraws.</summary>
        internal void RaiseChanged() => Changed?.Invoke();

        public string Name
        {
            get => Ws.Name;
            set { Ws.Name = value; Touch(); }
        }

        public SheetType Type => SheetType.Worksheet;
        public IWorkbook Workbook => Book;
        public IWorkbookSet WorkbookSet => Book.Set;

        public SheetVisibility Visible
        {
            get => Ws.Hidden == eWorkSheetHidden.Visible ? SheetVisibility.Visible : Ws.Hidden == eWorkSheetHidden.Hidden ? SheetVisibility.Hidden : SheetVisibility.VeryHidden;
            set => Ws.Hidden = value == SheetVisibility.Visible ? eWorkSheetHidden.Visible : value == SheetVisibility.Hidden ? eWorkSheetHidden.Hidden : eWorkSheetHidden.VeryHidden;
        }

        public void Select() => Book.Activate(Ws);

        public IRange Cells => new CellRange(this, new Area(0, 0, Addr.MaxRow, Addr.MaxCol));
        public IRange Range => Cells;

        public IRange UsedRange
        {
            get
            {
                var d = Ws.Dimension;
                if (d == null) return new CellRange(this, new Area(0, 0, 0, 0));
                return new CellRange(this, new Area(d.Start.Row - 1, d.Start.Column - 1, d.End.Row - 1, d.End.Column - 1));
            }
        }

        public INames Names => names;
        public SpreadsheetGear.Shapes.IShapes Shapes => ShapeList;
        public IWorksheetWindowInfo WindowInfo => windowInfo;

        public IAutoFilter AutoFilter => Ws.AutoFilterAddress != null ? new AutoFilter(this) : null;

        public IHyperlinks Hyperlinks => new Hyperlinks(this, null);

        public ISheet CopyAfter(ISheet sheet) => CopyTo(sheet, true);

        public ISheet CopyBefore(ISheet sheet) => CopyTo(sheet, false);

        private ISheet CopyTo(ISheet sheet, bool after)
        {
            // The place must be a worksheet here, and a chart sheet given as the place throws an
            // InvalidCastException, unlike SpreadsheetGear, which takes any sheet.
            var target = (Worksheet)sheet;
            var book = target.Book;
            Book.EnsureCalculated();
            var copy = book.Xl.Worksheets.Add(book.UniqueSheetName(Ws.Name), Ws);
            if (after) book.Xl.Worksheets.MoveAfter(copy.Name, target.Ws.Name);
            else book.Xl.Worksheets.MoveBefore(copy.Name, target.Ws.Name);
            // The copy's own names refer to the copy, as in Excel (EPPlus keeps the original's sheet).
            foreach (var n in copy.Names.ToList())
            {
                string address = n.FullAddress ?? "";
                if (n.Start == null || !(address.StartsWith(Ws.Name + "!") || address.StartsWith("'" + Ws.Name.Replace("'", "''") + "'!")))
                    continue;
                string comment = n.NameComment;
                copy.Names.Remove(n.Name);
                copy.Names.Add(n.Name, copy.Cells[n.Start.Row, n.Start.Column, n.End.Row, n.End.Column]).NameComment = comment;
            }
            var result = (Worksheet)book.Wrap(copy);
            shapes?.CopyFormControlsTo(result.ShapeList);
            book.Touch();
            return result;
        }

        public void MoveAfter(ISheet sheet)
        {
            Book.Xl.Worksheets.MoveAfter(Ws.Name, sheet.Name);
            Book.Touch();
        }

        public void MoveBefore(ISheet sheet)
        {
            Book.Xl.Worksheets.MoveBefore(Ws.Name, sheet.Name);
            Book.Touch();
        }

        public void Delete()
        {
            // The names that refer to the sheet become #REF!, keeping their comments, as in Excel.
            foreach (var coll in new[] { Book.Xl.Names }.Concat(Book.Xl.Worksheets.Where(w => w != Ws && !(w is ExcelChartsheet)).Select(w => w.Names)))
                foreach (var n in coll.Where(n => n.Worksheet == Ws && !string.IsNullOrEmpty(n.Address) && !n.Address.StartsWith("#")).ToList())
                {
                    string comment = n.NameComment;
                    coll.Remove(n.Name);
                    coll.AddFormula(n.Name, "#REF!").NameComment = comment;
                }
            Book.Xl.Worksheets.Delete(Ws);
            Book.Forget(Ws);
            Book.Touch();
        }

        /// <summary>Evaluates a formula (with or without '=') in the context of this sheet, e.g. "MIN(ER_SERIES2)".</summary>
        public object EvaluateValue(string formula)
        {
            Book.EnsureCalculated();
            string f = formula.TrimStart();
            if (f.StartsWith("=")) f = f.Substring(1);
            object result;
            try
            {
                result = Ws.Calculate(f, new OfficeOpenXml.FormulaParsing.ExcelCalculationOption { AllowCirculareReferences = true });
            }
            catch (System.Exception)
            {
                return ValueError.Value;
            }
            if (result is ExcelErrorValue e) return CellData.ToSgError(e.Type);
            if (result is IEnumerable<object> seq && !(result is string)) result = seq.FirstOrDefault();
            return CellData.ToSg(result);
        }

        // IValues
        internal object GetCell(int row, int col)
        {
            object v = Ws.GetValue(row + 1, col + 1);
            if (Book.Dirty && !string.IsNullOrEmpty(Ws.Cells[row + 1, col + 1].Formula))
            {
                Book.EnsureCalculated();
                v = Ws.GetValue(row + 1, col + 1);
            }
            return CellData.ToSg(v);
        }

        public IValue this[int row, int column]
        {
            get
            {
                object v = GetCell(row, column);
                if (v == null || (v is string s && s.Length == 0)) return null;
                return new CellValue(v);
            }
        }

        public void SetNumber(int row, int column, double number)
        {
            Ws.Cells[row + 1, column + 1].Value = number;
            Book.Touch();
        }

        public void SetText(int row, int column, string text)
        {
            Ws.Cells[row + 1, column + 1].Value = string.IsNullOrEmpty(text) ? null : text;
            Book.Touch();
        }

        public void Clear(int row, int column)
        {
            Ws.Cells[row + 1, column + 1].Value = null;
            Book.Touch();
        }

        public bool IsValidNumber(double number) => !double.IsNaN(number) && !double.IsInfinity(number);

        /// <summary>Criteria set through IRange.AutoFilter, by field.</summary>
        internal readonly Dictionary<int, (object c1, AutoFilterOperator op, object c2)> FilterCriteria = new Dictionary<int, (object, AutoFilterOperator, object)>();

        /// <summary>Raised when a range of the sheet is selected through IRange.Select.</summary>
        internal event System.Action SelectionChanged;

        internal void RaiseSelectionChanged() => SelectionChanged?.Invoke();

        /// <summary>
        /// Resolves "B2", "A1:C3", "A:A", "2:2", "A1:B2,D4", "Sheet 2!A1" or a defined name. Addresses
        /// without a sheet count from (baseRow, baseCol); null when the text is no reference.
        /// </summary>
        internal CellRange ParseReference(string text, int baseRow, int baseCol)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            Worksheet target = null;
            var areas = new List<Area>();
            foreach (string part in Addr.SplitList(text.Trim()))
            {
                Addr.SplitSheet(part, out string sheetName, out string rest);
                Worksheet ws = sheetName == null ? this : Book.AllWorksheets.FirstOrDefault(w => string.Equals(w.Ws.Name, sheetName, System.StringComparison.OrdinalIgnoreCase));
                if (ws == null) return null;
                if (target != null && target != ws) return null;
                target = ws;
                if (Addr.TryParseArea(rest, out Area a))
                {
                    if (sheetName == null) a = new Area(a.R1 + baseRow, a.C1 + baseCol, a.R2 + baseRow, a.C2 + baseCol);
                    areas.Add(a);
                    continue;
                }
                var named = ws.Names[rest]?.RefersToRange as CellRange;
                if (named == null) return null;
                if (target != named.Sheet && areas.Count > 0) return null;
                target = named.Sheet;
                areas.AddRange(named.AreaList);
            }
            return target == null ? null : new CellRange(target, areas);
        }

        public override string ToString() => Ws.Name;

        private sealed class CellValue : IValue
        {
            private readonly object v;
            public CellValue(object v) { this.v = v; }
            public Advanced.Cells.ValueType Type
            {
                get
                {
                    switch (CellData.TypeOf(v))
                    {
                        case ValueType.Number: return Advanced.Cells.ValueType.Number;
                        case ValueType.Logical: return Advanced.Cells.ValueType.Logical;
                        case ValueType.Error: return Advanced.Cells.ValueType.Error;
                        case ValueType.Text: return Advanced.Cells.ValueType.Text;
                        default: return Advanced.Cells.ValueType.Empty;
                    }
                }
            }
            public double Number => v is double d ? d : 0.0;
            public string Text => v as string;
            public bool Logical => v is bool b && b;
        }
    }

    /// <summary>Window settings of one worksheet, kept in the EPPlus sheet view.</summary>
    internal sealed class WorksheetWindowInfo : IWorksheetWindowInfo
    {
        private readonly Worksheet sheet;
        private int scrollRow, scrollColumn, splitRows, splitColumns, frozenRow, frozenColumn;
        private bool frozen;

        public WorksheetWindowInfo(Worksheet sheet)
        {
            this.sheet = sheet;
            // A sheet saved with frozen panes opens frozen.
            if (sheet.Ws.WorksheetXml.SelectSingleNode("//*[local-name()='sheetView']/*[local-name()='pane'][starts-with(@state,'frozen')]") is System.Xml.XmlElement pane)
            {
                frozen = true;
                int.TryParse(pane.GetAttribute("ySplit"), out splitRows);
                int.TryParse(pane.GetAttribute("xSplit"), out splitColumns);
                scrollRow = splitRows; scrollColumn = splitColumns;
            }
        }

        private ExcelWorksheetView View => sheet.Ws.View;

        /// <summary>Row and column headings shown; a sheet that does not say so shows them, as Excel does.</summary>
        public bool DisplayHeadings
        {
            get
            {
                var attr = sheet.Ws.WorksheetXml.SelectSingleNode("//*[local-name()='sheetView']/@showRowColHeaders");
                return attr == null || View.ShowHeaders;
            }
            set { if (value != DisplayHeadings) { View.ShowHeaders = value; sheet.RaiseChanged(); } }
        }

        /// <summary>Freezing keeps SplitRows rows and SplitColumns columns from the scroll position in place (with no split,
        /// those above and left of the active cell); ScrollRow and ScrollColumn are then the first of the scrolling part.
        /// Unfreezing removes the split and shows the window from the frozen part's top-left again.</summary>
        public bool FreezePanes
        {
            get => frozen;
            set
            {
                if (value == frozen) return;
                frozen = value;
                if (value)
                {
                    if (splitRows == 0 && splitColumns == 0)
                    {
                        splitRows = System.Math.Max(0, sheet.ActiveCell.Row - scrollRow);
                        splitColumns = System.Math.Max(0, sheet.ActiveCell.Column - scrollColumn);
                    }
                    frozenRow = scrollRow; frozenColumn = scrollColumn;
                    scrollRow += splitRows; scrollColumn += splitColumns;
                    Changed();
                }
                else
                {
                    scrollRow = frozenRow; scrollColumn = frozenColumn;
                    splitRows = splitColumns = frozenRow = frozenColumn = 0;
                    View.UnFreezePanes();
                }
                sheet.RaiseChanged();
            }
        }

        public int ScrollRow { get => scrollRow; set => scrollRow = System.Math.Max(value, FrozenRow + FrozenRows); }
        public int ScrollColumn { get => scrollColumn; set => scrollColumn = System.Math.Max(value, FrozenColumn + FrozenColumns); }
        public int SplitRows { get => splitRows; set { splitRows = value; Changed(); } }
        public int SplitColumns { get => splitColumns; set { splitColumns = value; Changed(); } }

        /// <summary>The first frozen row and column, and how many are frozen (none when not frozen).</summary>
        internal int FrozenRow => frozenRow;
        internal int FrozenColumn => frozenColumn;
        internal int FrozenRows => frozen ? splitRows : 0;
        internal int FrozenColumns => frozen ? splitColumns : 0;

        // The saved file keeps the freeze.
        private void Changed()
        {
            if (frozen && (splitRows > 0 || splitColumns > 0)) View.FreezePanes(frozenRow + splitRows + 1, frozenColumn + splitColumns + 1);
        }

        public int Zoom
        {
            get => View.ZoomScale <= 0 ? 100 : View.ZoomScale;
            set { if (value != Zoom) { View.ZoomScale = value; sheet.RaiseChanged(); } }
        }

        /// <summary>Points from the sheet's left edge to the left edge of a (possibly fractional) column.</summary>
        public double ColumnToPoints(double column)
        {
            int whole = (int)System.Math.Floor(column);
            double pts = 0;
            for (int c = 0; c < whole; c++) pts += ColumnWidthPoints(c);
            if (column > whole) pts += (column - whole) * ColumnWidthPoints(whole);
            return pts;
        }

        /// <summary>Points from the sheet's top edge to the top edge of a (possibly fractional) row.</summary>
        public double RowToPoints(double row)
        {
            int whole = (int)System.Math.Floor(row);
            double pts = 0;
            for (int r = 0; r < whole; r++) pts += RowHeightPoints(r);
            if (row > whole) pts += (row - whole) * RowHeightPoints(whole);
            return pts;
        }

        internal double ColumnWidthPoints(int col) => Metrics.ColumnWidthPixels(sheet.Ws, col) * 0.75;

        internal double RowHeightPoints(int row) => Metrics.RowHeightPoints(sheet.Ws, row);
    }

    /// <summary>Column and row sizes of a sheet.</summary>
    internal static class Metrics
    {
        public static double ColumnWidthChars(ExcelWorksheet ws, int col)
        {
            var c = ws.Column(col + 1);
            if (c.Hidden) return 0;
            return c.Width > 0 ? c.Width : ws.DefaultColWidth;
        }

        public static int ColumnWidthPixels(ExcelWorksheet ws, int col)
        {
            double w = ColumnWidthChars(ws, col);
            if (w <= 0) return 0;
            double mfw = (double)ws.Workbook.MaxFontWidth;
            if (mfw <= 0) mfw = 7;
            return (int)System.Math.Truncate(((256 * w + System.Math.Truncate(128 / mfw)) / 256) * mfw);
        }

        public static double RowHeightPoints(ExcelWorksheet ws, int row)
        {
            var r = ws.Row(row + 1);
            if (r.Hidden) return 0;
            return r.Height > 0 ? r.Height : (ws.DefaultRowHeight > 0 ? ws.DefaultRowHeight : 15);
        }
    }

    /// <summary>A chart sheet of the workbook.</summary>
    internal sealed class ChartSheet : IChartSheet
    {
        private readonly Workbook book;
        private readonly ExcelChartsheet cs;
        private Charts.Chart chart;

        public ChartSheet(Workbook book, ExcelChartsheet cs) { this.book = book; this.cs = cs; }

        public string Name { get => cs.Name; set => cs.Name = value; }
        public SheetType Type => SheetType.Chart;
        public IWorkbook Workbook => book;
        /// <summary>
        /// A very hidden chart sheet reads as Hidden, and setting VeryHidden only hides it, unlike
        /// SpreadsheetGear, which keeps all three states for chart sheets too.
        /// </summary>
        public SheetVisibility Visible
        {
            get => cs.Hidden == eWorkSheetHidden.Visible ? SheetVisibility.Visible : SheetVisibility.Hidden;
            set => cs.Hidden = value == SheetVisibility.Visible ? eWorkSheetHidden.Visible : eWorkSheetHidden.Hidden;
        }
        public void Select() => book.Activate(cs);
        public Charts.IChart Chart => chart ?? (chart = new Charts.Chart(book, cs.Chart));
        public override string ToString() => cs.Name;
    }
}
