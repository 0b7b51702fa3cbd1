// Stand-in for SpreadsheetGear.IRange editing: clear, copy with paste types, data tables, insert/delete, fill, filter, find and sort, over EPPlus cells.
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using OfficeOpenXml;

namespace SpreadsheetGear
{
    internal sealed partial class CellRange
    {
        /// <summary>One stored cell: position, value, formula (A1, without '=') and style.</summary>
        private struct CellCopy
        {
            public int R, C;
            public object Value;
            public string Formula;
            public int StyleId;
            public string NumberFormat;
        }

        /// <summary>The cells that exist (value, formula or style) inside an area.</summary>
        private List<CellCopy> Snapshot(Area area, bool withFormats)
        {
            var list = new List<CellCopy>();
            var c = Clamp(area);
            if (c == null) return list;
            foreach (var cell in Xr(c.Value))
            {
                var cc = new CellCopy
                {
                    R = cell.Start.Row - 1,
                    C = cell.Start.Column - 1,
                    Value = cell.Value,
                    Formula = cell.Formula,
                    StyleId = cell.StyleID
                };
                if (withFormats) cc.NumberFormat = cell.Style.Numberformat.Format;
                list.Add(cc);
            }
            return list;
        }

        private static string Translate(string formula, int fromRow, int fromCol, int toRow, int toCol)
            => ExcelCellBase.TranslateFromR1C1(ExcelCellBase.TranslateToR1C1(formula, fromRow + 1, fromCol + 1), toRow + 1, toCol + 1);

        public void ClearContents()
        {
            foreach (var a in AreaList)
                foreach (var cc in Snapshot(a, false))
                    if (cc.Value != null || !string.IsNullOrEmpty(cc.Formula)) Cell(cc.R, cc.C).Value = null;
            Sheet.Touch();
        }

        public void Clear()
        {
            foreach (var a in AreaList)
            {
                var c = Clamp(a);
                if (c == null) continue;
                foreach (var m in Ws.MergedCells.ToList())
                    if (m != null && Addr.TryParseArea(m, out Area ma) && c.Value.Intersects(ma)) Ws.Cells[m].Merge = false;
                Xr(c.Value).Clear();
            }
            Sheet.Touch();
        }

        public void Copy(IRange destination) => Copy(destination, PasteType.All, PasteOperation.None, false, false);

        public void Copy(IRange destination, PasteType pasteType) => Copy(destination, pasteType, PasteOperation.None, false, false);

        public void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation) => Copy(destination, pasteType, pasteOperation, false, false);

        /// <summary>
        /// Copies the first area to the destination's top-left cell (repeated when the destination is
        /// a whole multiple of the source): values, formulas (references shifted as Excel does),
        /// formats and merges according to the paste type.
        /// </summary>
        public void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
        {
            // pasteOperation is never read, so Add, Subtract, Multiply and Divide paste as
            // PasteOperation.None does, unlike SpreadsheetGear, which combines the copied values
            // with those already in the destination.
            var dest = (CellRange)destination;
            var src = A;
            bool values = pasteType != PasteType.Formats;
            bool formulas = pasteType == PasteType.All || pasteType == PasteType.AllExceptValidationAndMergeConditionalFormatting || pasteType == PasteType.Formulas || pasteType == PasteType.FormulasAndNumberFormats;
            bool styles = pasteType == PasteType.All || pasteType == PasteType.AllExceptValidationAndMergeConditionalFormatting || pasteType == PasteType.Formats;
            bool numberFormats = pasteType == PasteType.FormulasAndNumberFormats || pasteType == PasteType.ValuesAndNumberFormats;
            if (values && !formulas) Book.EnsureCalculated();

            var cells = Snapshot(src, numberFormats || pasteType == PasteType.FormattedText);
            int srcRows = src.Rows, srcCols = src.Cols;
            var used = Clamp(src);
            if (IsEntireColumns || IsEntireRows)
            {
                if (used == null) { srcRows = 0; srcCols = 0; }
                else { srcRows = used.Value.R2 - src.R1 + 1; srcCols = used.Value.C2 - src.C1 + 1; }
            }
            int outRows = transpose ? srcCols : srcRows, outCols = transpose ? srcRows : srcCols;
            var d = dest.A;
            int tilesR = 1, tilesC = 1;
            if (!dest.IsEntireColumns && !dest.IsEntireRows && outRows > 0 && outCols > 0)
            {
                if (d.Rows > outRows && d.Rows % outRows == 0) tilesR = d.Rows / outRows;
                if (d.Cols > outCols && d.Cols % outCols == 0) tilesC = d.Cols / outCols;
            }

            var destWs = dest.Ws;
            var styleMap = new Dictionary<int, int>();
            bool sameBook = ReferenceEquals(destWs.Workbook, Ws.Workbook);
            int MapStyle(int id)
            {
                if (sameBook) return id;
                if (!styleMap.TryGetValue(id, out int mapped))
                {
                    mapped = CloneStyle(destWs.Workbook.Styles, Ws.Workbook.Styles, id);
                    styleMap[id] = mapped;
                }
                return mapped;
            }

            for (int tr = 0; tr < tilesR; tr++)
                for (int tc = 0; tc < tilesC; tc++)
                {
                    int baseR = d.R1 + tr * outRows, baseC = d.C1 + tc * outCols;
                    if (!skipBlanks && outRows > 0 && outCols > 0)
                    {
                        var region = new Area(baseR, baseC, baseR + outRows - 1, baseC + outCols - 1);
                        var target = new CellRange(dest.Sheet, region);
                        if (values) target.ClearContents();
                        if (styles)
                            foreach (var cc in target.Snapshot(region, false)) destWs.Cells[cc.R + 1, cc.C + 1].StyleID = 0;
                    }
                    foreach (var cc in cells)
                    {
                        int or = cc.R - src.R1, oc = cc.C - src.C1;
                        if (transpose) { int t = or; or = oc; oc = t; }
                        int r = baseR + or, c = baseC + oc;
                        if (r > Addr.MaxRow || c > Addr.MaxCol) continue;
                        var cell = destWs.Cells[r + 1, c + 1];
                        bool hasFormula = !string.IsNullOrEmpty(cc.Formula);
                        if (skipBlanks && cc.Value == null && !hasFormula) { if (styles) cell.StyleID = MapStyle(cc.StyleId); continue; }
                        if (pasteType == PasteType.FormattedText)
                            cell.Value = cc.Value == null ? null : CellData.Format(CellData.ToSg(cc.Value), cc.NumberFormat);
                        else if (formulas && hasFormula)
                            cell.Formula = Translate(cc.Formula, cc.R, cc.C, r, c);
                        else if (values)
                            cell.Value = cc.Value; // as calculated when copied: a paste onto itself has cleared the cell
                        if (styles) cell.StyleID = MapStyle(cc.StyleId);
                        else if (numberFormats && cc.NumberFormat != null) cell.Style.Numberformat.Format = cc.NumberFormat;
                    }
                    if (pasteType == PasteType.All && !transpose)
                    {
                        foreach (var m in Ws.MergedCells.ToList())
                        {
                            if (m == null || !Addr.TryParseArea(m, out Area ma)) continue;
                            if (ma.R1 >= src.R1 && ma.R2 <= src.R2 && ma.C1 >= src.C1 && ma.C2 <= src.C2)
                            {
                                var t = new Area(baseR + ma.R1 - src.R1, baseC + ma.C1 - src.C1, baseR + ma.R2 - src.R1, baseC + ma.C2 - src.C1);
                                try { destWs.Cells[t.R1 + 1, t.C1 + 1, t.R2 + 1, t.C2 + 1].Merge = true; } catch (System.Exception) { }
                            }
                        }
                    }
                }
            if ((styles || pasteType == PasteType.All) && IsEntireColumns && dest.IsEntireColumns && !transpose)
                for (int c = 0; c < srcCols; c++) destWs.Column(d.C1 + c + 1).Width = Metrics.ColumnWidthChars(Ws, src.C1 + c);
            if ((styles || pasteType == PasteType.All) && IsEntireRows && dest.IsEntireRows && !transpose)
                for (int r = 0; r < srcRows; r++)
                {
                    var row = Ws.Row(src.R1 + r + 1);
                    if (row.CustomHeight) destWs.Row(d.R1 + r + 1).Height = row.Height;
                }
            dest.Sheet.Touch();
        }

        private static MethodInfo cloneStyle;

        /// <summary>Copies a cell style of another workbook into this one (EPPlus does this internally for sheet copies).</summary>
        private static int CloneStyle(ExcelStyles to, ExcelStyles from, int styleId)
        {
            if (styleId == 0) return 0;
            try
            {
                if (cloneStyle == null)
                    cloneStyle = typeof(ExcelStyles).GetMethod("CloneStyle", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(ExcelStyles), typeof(int) }, null);
                return (int)cloneStyle.Invoke(to, new object[] { from, styleId });
            }
            catch (System.Exception)
            {
                // When the EPPlus style cannot be cloned, the cell falls back to the default
                // style, unlike SpreadsheetGear, which carries the format into the other workbook.
                return 0;
            }
        }

        /// <summary>Writes a table: a header row of column names (unless NoColumnHeaders), then the rows.</summary>
        public void CopyFromDataTable(DataTable dataTable, Data.SetDataFlags flags)
        {
            int r = A.R1;
            bool headers = (flags & Data.SetDataFlags.NoColumnHeaders) == 0;
            if (headers)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) Cell(r, A.C1 + c).Value = dataTable.Columns[c].ColumnName;
                r++;
            }
            foreach (DataRow row in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    object v = row[c];
                    var cell = Cell(r, A.C1 + c);
                    cell.Value = CellData.ToEp(v);
                    if (v is System.DateTime && cell.Style.Numberformat.NumFmtID == 0) cell.Style.Numberformat.Format = "m/d/yyyy";
                }
                r++;
            }
            Sheet.Touch();
        }

        // ---- insert / delete ----
        public void Insert()
        {
            if (IsEntireRows || IsEntireColumns) Insert(IsEntireRows ? InsertShiftDirection.Down : InsertShiftDirection.Right);
            else Insert(A.Cols >= A.Rows ? InsertShiftDirection.Down : InsertShiftDirection.Right);
        }

        public void Insert(InsertShiftDirection shiftDirection)
        {
            var a = A;
            if (IsEntireRows)
            {
                if (a.R1 > 0) Ws.InsertRow(a.R1 + 1, a.Rows, a.R1);
                else Ws.InsertRow(a.R1 + 1, a.Rows);
            }
            else if (IsEntireColumns)
            {
                if (a.C1 > 0) Ws.InsertColumn(a.C1 + 1, a.Cols, a.C1);
                else Ws.InsertColumn(a.C1 + 1, a.Cols);
            }
            else if (shiftDirection == InsertShiftDirection.Down)
                MoveBlock(new Area(a.R1, a.C1, Addr.MaxRow, a.C2), a.Rows, 0);
            else
                MoveBlock(new Area(a.R1, a.C1, a.R2, Addr.MaxCol), 0, a.Cols);
            Sheet.Touch();
        }

        public void Delete()
        {
            if (IsEntireRows || IsEntireColumns) Delete(IsEntireRows ? DeleteShiftDirection.Up : DeleteShiftDirection.Left);
            else Delete(A.Cols >= A.Rows ? DeleteShiftDirection.Up : DeleteShiftDirection.Left);
        }

        public void Delete(DeleteShiftDirection shiftDirection)
        {
            var a = A;
            if (IsEntireRows)
            {
                // The names wholly inside the deleted rows become #REF!, as in Excel.
                // (put back after the rows go; a sheet's own such name, which EPPlus can neither
                // move nor save as a formula, is dropped)
                var book = Sheet.Book;
                var gone = new List<System.Tuple<ExcelNamedRangeCollection, string, string>>();
                foreach (var coll in new[] { book.Xl.Names }.Concat(book.Xl.Worksheets.Where(w => !(w is ExcelChartsheet)).Select(w => w.Names)))
                    foreach (var n in coll.Where(n => n.Worksheet?.Name == Ws.Name && n.Start != null && n.Start.Row - 1 >= a.R1 && n.End.Row - 1 <= a.R2).ToList())
                    {
                        gone.Add(System.Tuple.Create(coll, n.Name, n.NameComment));
                        coll.Remove(n.Name);
                    }
                Ws.DeleteRow(a.R1 + 1, a.Rows, true);
                foreach (var g in gone.Where(g => g.Item1 == book.Xl.Names))
                    g.Item1.AddFormula(g.Item2, "#REF!").NameComment = g.Item3;
            }
            else if (IsEntireColumns) Ws.DeleteColumn(a.C1 + 1, a.Cols);
            else
            {
                var c = Clamp(a);
                if (c != null) Xr(c.Value).Clear();
                if (shiftDirection == DeleteShiftDirection.Up)
                {
                    if (a.R2 < Addr.MaxRow) MoveBlock(new Area(a.R2 + 1, a.C1, Addr.MaxRow, a.C2), -a.Rows, 0);
                    ShiftNamesUp(a);
                }
                else if (a.C2 < Addr.MaxCol) MoveBlock(new Area(a.R1, a.C2 + 1, a.R2, Addr.MaxCol), 0, -a.Cols);
            }
            Sheet.Touch();
        }

        /// <summary>
        /// The names of ranges within the deleted cells' columns follow the cells shifted up, as in
        /// Excel: below the deletion they move up, across it they shrink.
        /// </summary>
        private void ShiftNamesUp(Area a)
        {
            var book = Sheet.Book;
            foreach (var coll in new[] { book.Xl.Names }.Concat(book.Xl.Worksheets.Where(w => !(w is ExcelChartsheet)).Select(w => w.Names)))
                foreach (var n in coll.ToList())
                {
                    if (n.Worksheet == null || n.Worksheet.Name != Ws.Name || n.Start == null || (n.Address ?? "").Contains(","))
                        continue;
                    int r1 = n.Start.Row - 1, r2 = n.End.Row - 1, c1 = n.Start.Column - 1, c2 = n.End.Column - 1;
                    if (c1 < a.C1 || c2 > a.C2 || r2 < a.R1 || (r1 >= a.R1 && r2 <= a.R2))
                        continue;
                    int newR1 = r1 < a.R1 ? r1 : (r1 > a.R2 ? r1 - a.Rows : a.R1);
                    int newR2 = r2 > a.R2 ? r2 - a.Rows : a.R1 - 1;
                    string comment = n.NameComment;
                    coll.Remove(n.Name);
                    coll.Add(n.Name, n.Worksheet.Cells[newR1 + 1, c1 + 1, newR2 + 1, c2 + 1]).NameComment = comment;
                }
        }

        /// <summary>Moves the existing cells of an area by whole rows/columns (cut and paste: formulas keep their text).</summary>
        private void MoveBlock(Area area, int dr, int dc)
        {
            // Formulas are written back unchanged, and no formula anywhere else is adjusted,
            // unlike SpreadsheetGear, which shifts references to the moved cells. For example,
            // inserting at A2 with shift down moves A3's "=A2" to A4 still reading "=A2", which is
            // now the blank inserted cell, where SpreadsheetGear would give "=A3".
            var cells = Snapshot(area, false);
            var c = Clamp(area);
            // Hyperlinks move with their cells.
            var links = new List<(int R, int C, System.Uri Link)>();
            if (c != null)
                foreach (var x in Xr(c.Value))
                    if (x.Hyperlink != null) links.Add((x.Start.Row - 1 + dr, x.Start.Column - 1 + dc, x.Hyperlink));
            if (c != null) Xr(c.Value).Clear();
            foreach (var cc in cells)
            {
                int r = cc.R + dr, col = cc.C + dc;
                if (r < 0 || col < 0 || r > Addr.MaxRow || col > Addr.MaxCol) continue;
                var cell = Cell(r, col);
                if (!string.IsNullOrEmpty(cc.Formula)) cell.Formula = cc.Formula;
                else cell.Value = cc.Value;
                cell.StyleID = cc.StyleId;
            }
            foreach (var l in links)
                if (l.R >= 0 && l.C >= 0) Cell(l.R, l.C).Hyperlink = l.Link;
        }

        // ---- fill ----
        public void FillDown()
        {
            foreach (var a in AreaList)
            {
                if (a.Rows < 2) continue;
                for (int c = a.C1; c <= a.C2; c++) FillFrom(a.R1, c, new Area(a.R1 + 1, c, a.R2, c));
            }
            Sheet.Touch();
        }

        public void FillRight()
        {
            foreach (var a in AreaList)
            {
                if (a.Cols < 2) continue;
                for (int r = a.R1; r <= a.R2; r++) FillFrom(r, a.C1, new Area(r, a.C1 + 1, r, a.C2));
            }
            Sheet.Touch();
        }

        private void FillFrom(int r, int c, Area target)
        {
            var src = Cell(r, c);
            string f = src.Formula;
            int style = src.StyleID;
            var block = Xr(target);
            if (!string.IsNullOrEmpty(f))
            {
                // Each cell gets its own formula: EPPlus's shared formulas do not move references
                // to other sheets ("Close!RC").
                string r1c1 = ExcelCellBase.TranslateToR1C1(f, r + 1, c + 1);
                for (int rr = target.R1; rr <= target.R2; rr++)
                    for (int cc = target.C1; cc <= target.C2; cc++) Cell(rr, cc).Formula = ExcelCellBase.TranslateFromR1C1(r1c1, rr + 1, cc + 1);
            }
            else
            {
                object v = src.Value;
                for (int rr = target.R1; rr <= target.R2; rr++)
                    for (int cc = target.C1; cc <= target.C2; cc++) Cell(rr, cc).Value = v;
            }
            block.StyleID = style;
        }

        // ---- autofilter ----
        public void AutoFilter()
        {
            if (Ws.AutoFilterAddress != null)
            {
                var af = new AutoFilter(Sheet);
                af.ShowAllData();
                Ws.Cells[Ws.AutoFilterAddress.Address].AutoFilter = false;
                Sheet.FilterCriteria.Clear();
            }
            else
            {
                var a = A;
                if (a.Rows == 1)
                {
                    var used = Ws.Dimension;
                    if (used != null && used.End.Row - 1 > a.R2) a = new Area(a.R1, a.C1, used.End.Row - 1, a.C2);
                }
                Xr(a).AutoFilter = true;
            }
            Sheet.Touch();
        }

        /// <summary>
        /// Filters the worksheet's autofilter range (made from this range when there is none): rows
        /// whose cell in the field column does not match the criteria are hidden. The field counts
        /// from the filter range's first column.
        /// </summary>
        public void AutoFilter(int field, object criteria1, AutoFilterOperator filterOperator, object criteria2, bool visibleDropDown)
        {
            // visibleDropDown is ignored, so the drop-down arrow always stays, unlike
            // SpreadsheetGear, which hides it when false.
            if (Ws.AutoFilterAddress == null) AutoFilter();
            Sheet.FilterCriteria[field] = (criteria1, filterOperator, criteria2);
            new AutoFilter(Sheet).ApplyFilter();
        }

        internal static bool MatchesCriteria(string text, object criteria)
        {
            if (criteria == null) return true;
            if (criteria is System.Collections.IEnumerable list && !(criteria is string))
            {
                foreach (object o in list) if (MatchesCriteria(text, o)) return true;
                return false;
            }
            string crit = criteria.ToString();
            string op = "=";
            foreach (var candidate in new[] { "<>", ">=", "<=", "=", ">", "<" })
                if (crit.StartsWith(candidate)) { op = candidate; crit = crit.Substring(candidate.Length); break; }
            bool isNum = double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double tv);
            bool critNum = double.TryParse(crit, NumberStyles.Float, CultureInfo.CurrentCulture, out double cv);
            if (op != "=" && op != "<>" && isNum && critNum)
            {
                switch (op)
                {
                    case ">=": return tv >= cv;
                    case "<=": return tv <= cv;
                    case ">": return tv > cv;
                    case "<": return tv < cv;
                }
            }
            string pattern = "^" + Regex.Escape(crit).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            bool eq = crit.Length == 0 ? string.IsNullOrEmpty(text) : Regex.IsMatch(text ?? "", pattern, RegexOptions.IgnoreCase);
            return op == "<>" ? !eq : eq;
        }

        // ---- find ----
        public IRange Find(string what) => Find(what, null, FindLookIn.Formulas, LookAt.Part, SearchOrder.ByRows, SearchDirection.Next, false);

        public IRange Find(string what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder)
            => Find(what, after, lookIn, lookAt, searchOrder, SearchDirection.Next, false);

        /// <summary>The first cell after 'after' (default: the top-left cell, searched last) whose text matches; null when none.</summary>
        public IRange Find(string what, IRange after, FindLookIn lookIn, LookAt lookAt, SearchOrder searchOrder, SearchDirection searchDirection, bool matchCase)
        {
            if (lookIn == FindLookIn.Values) Book.EnsureCalculated();
            var found = new List<(int r, int c)>();
            var cmp = matchCase ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase;
            foreach (var a in AreaList)
            {
                var cl = Clamp(a);
                if (cl == null) continue;
                foreach (var cell in Xr(cl.Value))
                {
                    string text;
                    if (lookIn == FindLookIn.Formulas && !string.IsNullOrEmpty(cell.Formula)) text = "=" + cell.Formula;
                    else
                    {
                        object v = CellData.ToSg(cell.Value);
                        if (v == null) continue;
                        text = lookIn == FindLookIn.Values ? CellData.Format(v, v is double ? cell.Style.Numberformat.Format : null) : (v is double d ? d.ToString(CultureInfo.CurrentCulture) : CellData.Format(v, null));
                    }
                    bool ok = lookAt == LookAt.Whole ? string.Equals(text, what, cmp) : text.IndexOf(what ?? "", cmp) >= 0;
                    if (ok) found.Add((cell.Start.Row - 1, cell.Start.Column - 1));
                }
            }
            if (found.Count == 0) return null;
            System.Comparison<(int r, int c)> order = searchOrder == SearchOrder.ByColumns
                ? (x, y) => x.c != y.c ? x.c.CompareTo(y.c) : x.r.CompareTo(y.r)
                : (x, y) => x.r != y.r ? x.r.CompareTo(y.r) : x.c.CompareTo(y.c);
            found.Sort(order);
            if (searchDirection == SearchDirection.Previous) found.Reverse();
            var start = after != null ? (after.Row, after.Column) : (A.R1, A.C1);
            foreach (var p in found)
            {
                int k = order(p, start);
                if (searchDirection == SearchDirection.Previous ? k < 0 : k > 0) return Make(new Area(p.r, p.c, p.r, p.c));
            }
            var first = found[0];
            return Make(new Area(first.r, first.c, first.r, first.c));
        }

        // ---- sort ----
        /// <summary>
        /// Sorts the rows (SortOrientation.Rows, keys are column offsets) or the columns (keys are row
        /// offsets) of the first area; numbers before text before logicals before errors, blanks last.
        /// </summary>
        public bool Sort(SortOrientation orientation, bool matchCase, params SortKey[] keys)
        {
            Book.EnsureCalculated();
            var a = A;
            var used = Clamp(a);
            if (used == null || keys == null || keys.Length == 0) return false;
            a = new Area(a.R1, a.C1, System.Math.Min(a.R2, used.Value.R2), System.Math.Min(a.C2, used.Value.C2));
            bool byRows = orientation == SortOrientation.Rows;
            int count = byRows ? a.Rows : a.Cols;
            var cells = Snapshot(a, false);
            var lines = new List<List<CellCopy>>();
            for (int i = 0; i < count; i++) lines.Add(new List<CellCopy>());
            foreach (var cc in cells) lines[byRows ? cc.R - a.R1 : cc.C - a.C1].Add(cc);
            object KeyValue(int line, SortKey key)
            {
                int r = byRows ? a.R1 + line : a.R1 + key.Key, c = byRows ? a.C1 + key.Key : a.C1 + line;
                return CellData.ToSg(Ws.GetValue(r + 1, c + 1));
            }
            var idx = Enumerable.Range(0, count).ToList();
            var sorted = idx.OrderBy(i => i, Comparer<int>.Create((x, y) =>
            {
                foreach (var k in keys)
                {
                    int res = CompareSortValues(KeyValue(x, k), KeyValue(y, k), k.Order == SortOrder.Descending, k.DataOption == SortDataOption.TextAsNumbers, matchCase);
                    if (res != 0) return res;
                }
                return 0;
            })).ToList();
            Xr(a).Clear();
            for (int pos = 0; pos < count; pos++)
            {
                int from = sorted[pos];
                foreach (var cc in lines[from])
                {
                    int r = byRows ? a.R1 + pos : cc.R, c = byRows ? cc.C : a.C1 + pos;
                    var cell = Cell(r, c);
                    if (!string.IsNullOrEmpty(cc.Formula)) cell.Formula = Translate(cc.Formula, cc.R, cc.C, r, c);
                    else cell.Value = cc.Value;
                    cell.StyleID = cc.StyleId;
                }
            }
            Sheet.Touch();
            return true;
        }

        private static int Rank(object v) => v is double ? 0 : v is string ? 1 : v is bool ? 2 : 3;

        private static int CompareSortValues(object x, object y, bool descending, bool textAsNumbers, bool matchCase)
        {
            if (textAsNumbers)
            {
                if (x is string xs && double.TryParse(xs, NumberStyles.Float, CultureInfo.CurrentCulture, out double xd)) x = xd;
                if (y is string ys && double.TryParse(ys, NumberStyles.Float, CultureInfo.CurrentCulture, out double yd)) y = yd;
            }
            bool xb = x == null || (x is string s1 && s1.Length == 0), yb = y == null || (y is string s2 && s2.Length == 0);
            if (xb || yb) return xb && yb ? 0 : xb ? 1 : -1;
            int rx = Rank(x), ry = Rank(y);
            int res;
            if (rx != ry) res = rx.CompareTo(ry);
            else if (x is double dx) res = dx.CompareTo((double)y);
            else if (x is string sx) res = string.Compare(sx, (string)y, matchCase ? System.StringComparison.CurrentCulture : System.StringComparison.CurrentCultureIgnoreCase);
            else if (x is bool bx) res = bx.CompareTo((bool)y);
            else res = 0;
            return descending ? -res : res;
        }
    }
}
