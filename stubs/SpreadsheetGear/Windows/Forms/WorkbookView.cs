// Stand-in for SpreadsheetGear.Windows.Forms.WorkbookView: a Windows Forms control showing the active worksheet as an owner-drawn grid with sheet tabs, cell selection and editing, links to places in the workbook followed on a click, on-sheet buttons and scroll bars.
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows.Forms
{
    using Color = System.Drawing.Color;

    public class WorkbookView : UserControl
    {
        private const int HeaderWidth = 46, HeaderHeight = 20;
        private readonly GridCanvas canvas;
        private readonly VScrollBar vbar = new VScrollBar();
        private readonly HScrollBar hbar = new HScrollBar();
        private readonly ToolStrip tabs = new ToolStrip();
        private readonly TextBox editor = new TextBox();
        private readonly Dictionary<FormControlShape, Control> shapeControls = new Dictionary<FormControlShape, Control>();
        private readonly object ownLock = new object();
        private readonly Stack<object> heldLocks = new Stack<object>();
        private object shownAtLock;
        private Workbook workbook;
        private Worksheet shownSheet;
        private FormulaBar formulaBar;
        private CellRange anchor;

        public WorkbookView()
        {
            canvas = new GridCanvas(this) { Dock = DockStyle.Fill };
            vbar.Dock = DockStyle.Right;
            hbar.Dock = DockStyle.Bottom;
            tabs.Dock = DockStyle.Bottom;
            tabs.GripStyle = ToolStripGripStyle.Hidden;
            tabs.RenderMode = ToolStripRenderMode.System;
            vbar.Minimum = 0; vbar.Maximum = 1000; vbar.LargeChange = 20;
            hbar.Minimum = 0; hbar.Maximum = 200; hbar.LargeChange = 5;
            vbar.Scroll += (s, e) => { if (CurrentWindow != null) { CurrentWindow.ScrollRow = vbar.Value; RefreshView(); } };
            hbar.Scroll += (s, e) => { if (CurrentWindow != null) { CurrentWindow.ScrollColumn = hbar.Value; RefreshView(); } };
            // The sheet keeps the keyboard and the wheel when its scroll bars are used.
            vbar.GotFocus += (s, e) => canvas.Focus();
            hbar.GotFocus += (s, e) => canvas.Focus();
            editor.Visible = false;
            editor.BorderStyle = BorderStyle.FixedSingle;
            editor.KeyDown += Editor_KeyDown;
            editor.Leave += (s, e) => CommitEdit(true);
            canvas.Controls.Add(editor);
            Controls.Add(canvas);
            Controls.Add(vbar);
            Controls.Add(hbar);
            Controls.Add(tabs);
            // As the library does, a new view shows a new blank workbook.
            ActiveWorkbook = emptyViewSet.Workbooks.Add();
        }

        // ---- designer properties ----
        [DefaultValue(true)] public bool AllowChartExplorer { get; set; } = true;
        [DefaultValue(true)] public bool AllowEditCommands { get; set; } = true;
        [DefaultValue(true)] public bool AllowRangeExplorer { get; set; } = true;
        [DefaultValue(true)] public bool AllowShapeExplorer { get; set; } = true;
        [DefaultValue(true)] public bool AllowWorkbookDesigner { get; set; } = true;
        [DefaultValue(true)] public bool AllowWorkbookExplorer { get; set; } = true;

        /// <summary>Colour of the area beyond the last row and column.</summary>
        public Color ExtraColor { get; set; } = SystemColors.AppWorkspace;

        /// <summary>Saved designer state of the original control; kept and not used.</summary>
        [Browsable(false)] public string WorkbookSetState { get; set; }

        /// <summary>The formula bar that shows and edits the active cell of this view.</summary>
        [DefaultValue(null)]
        public FormulaBar FormulaBar
        {
            get => formulaBar;
            set
            {
                formulaBar?.Attach(null);
                formulaBar = value;
                formulaBar?.Attach(this);
            }
        }

        // ---- events ----
        public event RangeSelectionChangedEventHandler RangeSelectionChanged;
        public event RangeChangedEventHandler RangeChanged;
        public event ShapeActionEventHandler ShapeAction;
        public event ShapeSelectionChangedEventHandler ShapeSelectionChanged;
        public event ShapeSelectionChangingEventHandler ShapeSelectionChanging;
        public event CellBeginEditEventHandler CellBeginEdit;
        public event ActiveTabChangedEventHandler ActiveTabChanged;

        // ---- workbook ----
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWorkbook ActiveWorkbook
        {
            get => workbook;
            set
            {
                if (workbook != null) workbook.SheetActivated -= Workbook_SheetActivated;
                workbook = value as Workbook;
                if (workbook != null) workbook.SheetActivated += Workbook_SheetActivated;
                bool changed = workbook?.ActiveSheet != shownSheet;
                ShowSheet(workbook?.ActiveSheet as Worksheet);
                RebuildTabs();
                // Showing another workbook's sheet changes the active tab as picking a tab does.
                if (changed) ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs());
            }
        }

        // The set of a view that shows no workbook yet: a view always has a workbook set.
        private readonly WorkbookSet emptyViewSet = new WorkbookSet();

        [Browsable(false)] public IWorkbookSet ActiveWorkbookSet => workbook?.Set ?? emptyViewSet;

        [Browsable(false)] public ISheet ActiveSheet => workbook?.ActiveSheet;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWorksheet ActiveWorksheet
        {
            get => workbook?.ActiveSheet as IWorksheet;
            set => value?.Select();
        }

        [Browsable(false)] public IWorksheetWindowInfo ActiveWorksheetWindowInfo => ActiveWorksheet?.WindowInfo;

        [Browsable(false)] public IRange ActiveCell => shownSheet?.ActiveCell;

        [Browsable(false)] public IRange RangeSelection => shownSheet?.Selection;

        private WorksheetWindowInfo CurrentWindow => shownSheet?.WindowInfo as WorksheetWindowInfo;

        private void Workbook_SheetActivated(ISheet sheet)
        {
            if (InvokeRequired) { BeginInvoke(new System.Action(() => Workbook_SheetActivated(sheet))); return; }
            bool changed = sheet != shownSheet;
            ShowSheet(sheet as Worksheet);
            RebuildTabs();
            if (changed) ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs());
        }

        private void ShowSheet(Worksheet sheet)
        {
            if (shownSheet != null)
            {
                shownSheet.Changed -= Sheet_Changed;
                shownSheet.SelectionChanged -= Sheet_SelectionChanged;
            }
            shownSheet = sheet;
            if (shownSheet != null)
            {
                shownSheet.Changed += Sheet_Changed;
                shownSheet.SelectionChanged += Sheet_SelectionChanged;
            }
            RefreshView();
        }

        private void Sheet_Changed()
        {
            if (IsDisposed) return;
            if (IsHandleCreated && InvokeRequired) BeginInvoke(new System.Action(RefreshView));
            else RefreshView();
        }

        private void Sheet_SelectionChanged()
        {
            RaiseSelectionChanged();
            EnsureVisible(shownSheet.ActiveCell);
        }

        // ---- locking ----
        /// <summary>Takes the lock of the shown workbook set (or of the view when it shows none); calls nest.</summary>
        public void GetLock()
        {
            object l = (object)workbook?.Set ?? ownLock;
            if (l is IWorkbookSet set) set.GetLock(); else Monitor.Enter(l);
            if (heldLocks.Count == 0) shownAtLock = Showing;
            heldLocks.Push(l);
        }

        // What the view shows: the workbook, its sheet and how often the workbook was changed.
        private object Showing => (workbook, shownSheet, workbook?.Changes);

        /// <summary>Releases the lock taken by the matching GetLock and repaints the view when what it shows changed under the lock.</summary>
        public void ReleaseLock()
        {
            if (heldLocks.Count == 0) return;
            object l = heldLocks.Pop();
            if (l is IWorkbookSet set) set.ReleaseLock(); else if (Monitor.IsEntered(l)) Monitor.Exit(l);
            if (heldLocks.Count == 0)
            {
                // A view whose workbook was closed shows the workbook its set holds now.
                if (workbook != null && !workbook.Set.List.Contains(workbook)) ActiveWorkbook = workbook.Set.List.LastOrDefault();
                if (!Equals(Showing, shownAtLock)) Sheet_Changed();
            }
        }

        // ---- geometry ----
        private double ZoomFactor => (CurrentWindow?.Zoom ?? 100) / 100.0;

        internal int ColWidthPx(int col) => (int)System.Math.Round(Metrics.ColumnWidthPixels(shownSheet.Ws, col) * ZoomFactor);

        internal int RowHeightPx(int row) => (int)System.Math.Round(Metrics.RowHeightPoints(shownSheet.Ws, row) / 0.75 * ZoomFactor);

        private int RowHeaderWidth => shownSheet == null || CurrentWindow.DisplayHeadings ? HeaderWidth : 0;
        private int ColHeaderHeight => shownSheet == null || CurrentWindow.DisplayHeadings ? HeaderHeight : 0;

        /// <summary>Columns and rows in the order the view shows them: the frozen ones, then those from the scroll position.</summary>
        private IEnumerable<int> ShownColumns() => Enumerable.Range(CurrentWindow.FrozenColumn, CurrentWindow.FrozenColumns).Concat(Enumerable.Range(CurrentWindow.ScrollColumn, Addr.MaxCol + 1 - CurrentWindow.ScrollColumn));

        private IEnumerable<int> ShownRows() => Enumerable.Range(CurrentWindow.FrozenRow, CurrentWindow.FrozenRows).Concat(Enumerable.Range(CurrentWindow.ScrollRow, Addr.MaxRow + 1 - CurrentWindow.ScrollRow));

        /// <summary>Left edge (canvas pixels) of a column; may be negative when scrolled past.</summary>
        internal int ColumnX(int col)
        {
            int first = CurrentWindow.ScrollColumn, x = RowHeaderWidth;
            for (int c = CurrentWindow.FrozenColumn; c < CurrentWindow.FrozenColumn + CurrentWindow.FrozenColumns; c++) { if (c == col) return x; x += ColWidthPx(c); }
            if (col >= first) for (int c = first; c < col; c++) x += ColWidthPx(c);
            else for (int c = col; c < first; c++) x -= ColWidthPx(c);
            return x;
        }

        internal int RowY(int row)
        {
            int first = CurrentWindow.ScrollRow, y = ColHeaderHeight;
            for (int r = CurrentWindow.FrozenRow; r < CurrentWindow.FrozenRow + CurrentWindow.FrozenRows; r++) { if (r == row) return y; y += RowHeightPx(r); }
            if (row >= first) for (int r = first; r < row; r++) y += RowHeightPx(r);
            else for (int r = row; r < first; r++) y -= RowHeightPx(r);
            return y;
        }

        private bool HitCell(Point canvasPoint, out int row, out int col)
        {
            row = col = -1;
            if (shownSheet == null || canvasPoint.X < RowHeaderWidth || canvasPoint.Y < ColHeaderHeight) return false;
            int x = RowHeaderWidth;
            foreach (int c in ShownColumns()) { int w = ColWidthPx(c); if (canvasPoint.X < x + w) { col = c; break; } x += w; if (x > canvas.Width + 2000) return false; }
            int y = ColHeaderHeight;
            foreach (int r in ShownRows()) { int h = RowHeightPx(r); if (canvasPoint.Y < y + h) { row = r; break; } y += h; if (y > canvas.Height + 2000) return false; }
            return row >= 0 && col >= 0;
        }

        /// <summary>The cell under a point given in this control's client coordinates; null outside the cells.</summary>
        public IRange LocationToRange(Point location)
        {
            var p = canvas.PointToClient(PointToScreen(location));
            if (!HitCell(p, out int row, out int col)) return null;
            return new CellRange(shownSheet, new Area(row, col, row, col));
        }

        // ---- refresh ----
        private void RefreshView()
        {
            if (IsDisposed) return;
            if (shownSheet != null && CurrentWindow != null)
            {
                vbar.Maximum = System.Math.Max(1000, (shownSheet.Ws.Dimension?.End.Row ?? 0) + 50);
                hbar.Maximum = System.Math.Max(50, (shownSheet.Ws.Dimension?.End.Column ?? 0) + 10);
                // A frozen window's bars scroll only the part below and right of the frozen rows and columns.
                vbar.Minimum = CurrentWindow.FrozenRow + CurrentWindow.FrozenRows;
                hbar.Minimum = CurrentWindow.FrozenColumn + CurrentWindow.FrozenColumns;
                vbar.Value = System.Math.Min(vbar.Maximum, System.Math.Max(vbar.Minimum, CurrentWindow.ScrollRow));
                hbar.Value = System.Math.Min(hbar.Maximum, System.Math.Max(hbar.Minimum, CurrentWindow.ScrollColumn));
            }
            tabs.Visible = workbook != null && workbook.DisplayWorkbookTabs;
            SyncShapeControls();
            formulaBar?.ShowCell(ActiveCell);
            canvas.Invalidate();
        }

        private void RebuildTabs()
        {
            tabs.Items.Clear();
            if (workbook == null) return;
            foreach (var sheet in workbook.Sheets)
            {
                if (sheet.Visible != SheetVisibility.Visible && sheet != workbook.ActiveSheet) continue;
                var s = sheet;
                var b = new ToolStripButton(s.Name) { Checked = s == workbook.ActiveSheet, CheckOnClick = false };
                b.Click += (o, e) => { CommitEdit(true); s.Select(); };
                tabs.Items.Add(b);
            }
        }

        /// <summary>Places a Button or scroll bar for every form control of the shown sheet.</summary>
        private void SyncShapeControls()
        {
            var wanted = shownSheet?.ShapeList.Controls ?? new List<FormControlShape>();
            foreach (var kv in shapeControls.ToList())
                if (!wanted.Contains(kv.Key)) { canvas.Controls.Remove(kv.Value); kv.Value.Dispose(); shapeControls.Remove(kv.Key); }
            foreach (var shape in wanted)
            {
                if (!shapeControls.TryGetValue(shape, out var ctl))
                {
                    ctl = CreateShapeControl(shape);
                    shapeControls[shape] = ctl;
                    canvas.Controls.Add(ctl);
                }
                double z = ZoomFactor;
                var win = CurrentWindow;
                int x = ColumnX(win.ScrollColumn) + (int)System.Math.Round((shape.Left - win.ColumnToPoints(win.ScrollColumn)) / 0.75 * z);
                int y = RowY(win.ScrollRow) + (int)System.Math.Round((shape.Top - win.RowToPoints(win.ScrollRow)) / 0.75 * z);
                ctl.Bounds = new Rectangle(x, y, System.Math.Max(4, (int)System.Math.Round(shape.Width / 0.75 * z)), System.Math.Max(4, (int)System.Math.Round(shape.Height / 0.75 * z)));
                if (ctl is ScrollBar sb)
                {
                    sb.Minimum = shape.Min;
                    sb.Maximum = System.Math.Max(shape.Min, shape.Max) + System.Math.Max(1, shape.LargeChange) - 1;
                    sb.SmallChange = System.Math.Max(1, shape.SmallChange);
                    sb.LargeChange = System.Math.Max(1, shape.LargeChange);
                    sb.Value = System.Math.Min(System.Math.Max(shape.Value, shape.Min), System.Math.Max(shape.Min, shape.Max));
                }
                else ctl.Text = shape.Text;
            }
        }

        private Control CreateShapeControl(FormControlShape shape)
        {
            if (shape.Type == FormControlType.ScrollBar)
            {
                ScrollBar sb = shape.Height >= shape.Width ? new VScrollBar() : new HScrollBar();
                sb.ValueChanged += (s, e) =>
                {
                    if (shape.Value == sb.Value) return;
                    shape.Value = sb.Value;
                    ShapeAction?.Invoke(this, new ShapeActionEventArgs(shape, ShapeActionType.Scroll, sb));
                };
                return sb;
            }
            var b = new Button { Text = shape.Text, FlatStyle = FlatStyle.System, TabStop = false };
            b.Click += (s, e) =>
            {
                CommitEdit(true);
                ShapeAction?.Invoke(this, new ShapeActionEventArgs(shape, ShapeActionType.Click, b));
            };
            return b;
        }

        // ---- selection ----
        private void Select(int row, int col, bool extend)
        {
            if (shownSheet == null) return;
            var cell = new CellRange(shownSheet, new Area(row, col, row, col));
            if (extend && anchor != null)
            {
                shownSheet.Selection = new CellRange(shownSheet, new Area(anchor.Row, anchor.Column, row, col));
            }
            else
            {
                anchor = cell;
                shownSheet.Selection = cell;
                shownSheet.ActiveCell = cell;
            }
            RaiseSelectionChanged();
            EnsureVisible(extend ? cell : shownSheet.ActiveCell);
            RefreshView();
        }

        private void RaiseSelectionChanged()
        {
            formulaBar?.ShowCell(ActiveCell);
            RangeSelectionChanged?.Invoke(this, new RangeSelectionChangedEventArgs(RangeSelection));
            canvas.Invalidate();
        }

        private void EnsureVisible(IRange cell)
        {
            if (cell == null || CurrentWindow == null) return;
            var win = CurrentWindow;
            if (cell.Row < win.ScrollRow && cell.Row >= win.FrozenRow + win.FrozenRows) win.ScrollRow = cell.Row;
            else if (RowY(cell.Row + 1) > canvas.Height) win.ScrollRow = System.Math.Max(0, win.ScrollRow + 1 + (RowY(cell.Row + 1) - canvas.Height) / System.Math.Max(1, RowHeightPx(cell.Row)));
            if (cell.Column < win.ScrollColumn && cell.Column >= win.FrozenColumn + win.FrozenColumns) win.ScrollColumn = cell.Column;
            else if (ColumnX(cell.Column + 1) > canvas.Width) win.ScrollColumn = System.Math.Min(cell.Column, win.ScrollColumn + 1);
        }

        // ---- editing ----
        private CellRange editing;

        internal void BeginEdit(string initialText)
        {
            if (shownSheet == null || shownSheet.ActiveCell == null) return;
            var args = new CellBeginEditEventArgs();
            CellBeginEdit?.Invoke(this, args);
            if (args.Cancel) return;
            editing = shownSheet.ActiveCell;
            int x = ColumnX(editing.Column), y = RowY(editing.Row);
            editor.Bounds = new Rectangle(x, y, System.Math.Max(60, ColWidthPx(editing.Column)), System.Math.Max(18, RowHeightPx(editing.Row)));
            editor.Text = initialText ?? editing.Formula;
            editor.Visible = true;
            editor.Focus();
            editor.SelectionStart = editor.Text.Length;
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { CommitEdit(true); e.SuppressKeyPress = true; MoveActive(1, 0); }
            else if (e.KeyCode == Keys.Escape) { CommitEdit(false); e.SuppressKeyPress = true; }
        }

        private void CommitEdit(bool keep)
        {
            if (editing == null) return;
            var cell = editing;
            editing = null;
            editor.Visible = false;
            if (keep) SetCellText(cell, editor.Text);
            canvas.Focus();
        }

        /// <summary>Enters text into a cell as a user would, then raises RangeChanged.</summary>
        internal void SetCellText(IRange cell, string text)
        {
            GetLock();
            try { cell.Formula = text; }
            finally { ReleaseLock(); }
            RangeChanged?.Invoke(this, new RangeChangedEventArgs(cell));
        }

        private void MoveActive(int dr, int dc)
        {
            var a = shownSheet?.ActiveCell;
            if (a == null) return;
            Select(System.Math.Max(0, System.Math.Min(Addr.MaxRow, a.Row + dr)), System.Math.Max(0, System.Math.Min(Addr.MaxCol, a.Column + dc)), false);
        }

        internal void HandleKey(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up: MoveActive(-1, 0); break;
                case Keys.Down: case Keys.Enter: MoveActive(1, 0); break;
                case Keys.Left: MoveActive(0, -1); break;
                case Keys.Right: case Keys.Tab: MoveActive(0, 1); break;
                case Keys.PageDown: MoveActive(20, 0); break;
                case Keys.PageUp: MoveActive(-20, 0); break;
                case Keys.F2: BeginEdit(null); break;
                case Keys.Delete:
                    if (AllowEditCommands && RangeSelection != null)
                    {
                        var args = new CellBeginEditEventArgs();
                        CellBeginEdit?.Invoke(this, args);
                        if (!args.Cancel)
                        {
                            GetLock();
                            try { RangeSelection.ClearContents(); } finally { ReleaseLock(); }
                            RangeChanged?.Invoke(this, new RangeChangedEventArgs(RangeSelection));
                        }
                    }
                    break;
                default: return;
            }
            e.Handled = true;
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshView();
        }

        protected override void OnContextMenuStripChanged(System.EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            canvas.ContextMenuStrip = ContextMenuStrip;
        }

        // ---- canvas ----
        /// <summary>The drawn grid. Mouse events are passed on to the view in its own coordinates.</summary>
        private sealed class GridCanvas : Control
        {
            private readonly WorkbookView view;
            private bool dragging;

            public GridCanvas(WorkbookView view)
            {
                this.view = view;
                DoubleBuffered = true;
                SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                BackColor = Color.White;
            }

            private MouseEventArgs ToView(MouseEventArgs e)
            {
                var p = view.PointToClient(PointToScreen(e.Location));
                return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Focus();
                view.CommitEdit(true);
                if (e.Button == MouseButtons.Left && view.HitCell(e.Location, out int r, out int c))
                {
                    view.Select(r, c, (ModifierKeys & Keys.Shift) != 0);
                    dragging = true;
                }
                view.OnMouseDown(ToView(e));
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (dragging && e.Button == MouseButtons.Left && view.HitCell(e.Location, out int r, out int c))
                {
                    var sel = view.RangeSelection;
                    if (sel == null || sel.Row + sel.RowCount - 1 != r || sel.Column + sel.ColumnCount - 1 != c) view.Select(r, c, true);
                }
                view.OnMouseMove(ToView(e));
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                dragging = false;
                view.OnMouseUp(ToView(e));
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                view.OnMouseClick(ToView(e));
                // A click on a link to a place in the workbook shows that place, on a hidden sheet too.
                if (e.Button == MouseButtons.Left && view.HitCell(e.Location, out int r, out int c)
                    && view.shownSheet.Ws.Cells[r + 1, c + 1].Hyperlink is OfficeOpenXml.ExcelHyperLink link && !string.IsNullOrEmpty(link.ReferenceAddress))
                    view.shownSheet.ParseReference(link.ReferenceAddress, 0, 0)?.Select();
            }

            protected override void OnMouseDoubleClick(MouseEventArgs e)
            {
                base.OnMouseDoubleClick(e);
                view.OnMouseDoubleClick(ToView(e));
                if (e.Button == MouseButtons.Left && view.HitCell(e.Location, out _, out _)) view.BeginEdit(null);
            }

            protected override void OnMouseWheel(MouseEventArgs e)
            {
                base.OnMouseWheel(e);
                var win = view.CurrentWindow;
                if (win == null) return;
                win.ScrollRow = System.Math.Max(0, win.ScrollRow - System.Math.Sign(e.Delta) * 3);
                view.RefreshView();
            }

            protected override void OnGotFocus(System.EventArgs e)
            {
                base.OnGotFocus(e);
                view.OnGotFocus(e);
            }

            protected override bool IsInputKey(Keys keyData)
            {
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Tab: case Keys.Enter: return true;
                }
                return base.IsInputKey(keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                view.HandleKey(e);
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                base.OnKeyPress(e);
                if (!char.IsControl(e.KeyChar) && view.AllowEditCommands) { view.BeginEdit(e.KeyChar.ToString()); e.Handled = true; }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                try { view.Paint(e.Graphics, ClientSize); }
                catch (System.Exception ex) { e.Graphics.DrawString(ex.Message, Font, Brushes.Red, 4, 4); }
            }
        }

        // ---- painting ----
        private readonly Dictionary<int, System.Drawing.Font> fonts = new Dictionary<int, System.Drawing.Font>();

        private void Paint(Graphics g, Size size)
        {
            g.Clear(Color.White);
            if (shownSheet == null) { g.Clear(ExtraColor); return; }
            var ws = shownSheet.Ws;
            int hx = RowHeaderWidth, hy = ColHeaderHeight;
            var cols = new List<(int col, int x, int w)>();
            int x0 = hx, y0 = hy;
            foreach (int c in ShownColumns().TakeWhile(c => x0 < size.Width)) { int w = ColWidthPx(c); if (w > 0) cols.Add((c, x0, w)); x0 += w; }
            var rows = new List<(int row, int y, int h)>();
            foreach (int r in ShownRows().TakeWhile(r => y0 < size.Height)) { int h = RowHeightPx(r); if (h > 0) rows.Add((r, y0, h)); y0 += h; }
            var fmt = new StringFormat { Trimming = StringTrimming.None, FormatFlags = StringFormatFlags.NoWrap, LineAlignment = StringAlignment.Center };
            var baseFont = Font;
            using (var gridPen = new Pen(Color.FromArgb(218, 220, 224)))
            {
                foreach (var (row, y, h) in rows)
                    foreach (var (col, x, w) in cols)
                    {
                        var cell = ws.Cells[row + 1, col + 1];
                        var rect = new Rectangle(x, y, w, h);
                        var fill = cell.Style.Fill;
                        if (fill.PatternType == OfficeOpenXml.Style.ExcelFillStyle.Solid && !string.IsNullOrEmpty(fill.BackgroundColor.Rgb))
                            using (var b = new SolidBrush(Colours.FromEp(fill.BackgroundColor).ToDrawing())) g.FillRectangle(b, rect);
                        g.DrawRectangle(gridPen, rect);
                    }
            }
            foreach (var (row, y, h) in rows)
                foreach (var (col, x, w) in cols)
                {
                    object v = shownSheet.GetCell(row, col);
                    if (v == null) continue;
                    var cell = ws.Cells[row + 1, col + 1];
                    string text = CellData.Format(v, v is double ? cell.Style.Numberformat.Format : null);
                    if (text.Length == 0) continue;
                    var f = cell.Style.Font;
                    var font = f.Bold ? GetFont(baseFont, FontStyle.Bold) : baseFont;
                    Color colour = string.IsNullOrEmpty(f.Color.Rgb) ? Color.Black : Colours.FromEp(f.Color).ToDrawing();
                    fmt.Alignment = v is double || v is bool ? StringAlignment.Far : StringAlignment.Near;
                    var hor = cell.Style.HorizontalAlignment;
                    if (hor == OfficeOpenXml.Style.ExcelHorizontalAlignment.Center) fmt.Alignment = StringAlignment.Center;
                    else if (hor == OfficeOpenXml.Style.ExcelHorizontalAlignment.Right) fmt.Alignment = StringAlignment.Far;
                    else if (hor == OfficeOpenXml.Style.ExcelHorizontalAlignment.Left) fmt.Alignment = StringAlignment.Near;
                    // A left-aligned text runs on over the empty cells to its right and stops at the first that holds a value.
                    int run = w;
                    if (fmt.Alignment == StringAlignment.Near)
                        foreach (var (next, _, nw) in cols) { if (next <= col) continue; if (shownSheet.GetCell(row, next) != null) break; run += nw; }
                    var rect = new RectangleF(x + 2, y, run - 4, h);
                    using (var b = new SolidBrush(colour)) g.DrawString(text, font, b, rect, fmt);
                }
            PaintCharts(g, size);
            // selection
            var sel = shownSheet.Selection;
            if (sel != null)
            {
                var a = (sel).A;
                int x1 = ColumnX(a.C1), y1 = RowY(a.R1), x2 = ColumnX(a.C2) + ColWidthPx(a.C2), y2 = RowY(a.R2) + RowHeightPx(a.R2);
                using (var b = new SolidBrush(Color.FromArgb(40, 33, 115, 70))) g.FillRectangle(b, x1, y1, x2 - x1, y2 - y1);
                using (var p = new Pen(Color.FromArgb(33, 115, 70), 2)) g.DrawRectangle(p, x1, y1, x2 - x1, y2 - y1);
            }
            // headers
            if (hx > 0 || hy > 0)
            {
                var hfmt = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                using (var hb = new SolidBrush(Color.FromArgb(240, 240, 240)))
                using (var hp = new Pen(Color.FromArgb(200, 200, 200)))
                {
                    g.FillRectangle(hb, 0, 0, size.Width, hy);
                    g.FillRectangle(hb, 0, 0, hx, size.Height);
                    foreach (var (col, x, w) in cols) { g.DrawRectangle(hp, x, 0, w, hy); g.DrawString(Addr.ColumnLetters(col), Font, Brushes.Black, new RectangleF(x, 0, w, hy), hfmt); }
                    foreach (var (row, y, h) in rows) { g.DrawRectangle(hp, 0, y, hx, h); g.DrawString((row + 1).ToString(), Font, Brushes.Black, new RectangleF(0, y, hx, h), hfmt); }
                }
            }
        }

        private System.Drawing.Font GetFont(System.Drawing.Font baseFont, FontStyle style)
        {
            if (!fonts.TryGetValue((int)style, out var f)) fonts[(int)style] = f = new System.Drawing.Font(baseFont, style);
            return f;
        }

        /// <summary>Draws each chart of the sheet: its frame, title and series (columns, or lines for line and scatter charts).</summary>
        private void PaintCharts(Graphics g, Size size)
        {
            var win = CurrentWindow;
            double z = ZoomFactor;
            foreach (var shape in shownSheet.ShapeList.All().OfType<DrawingShape>())
            {
                int x = ColumnX(win.ScrollColumn) + (int)System.Math.Round((shape.Left - win.ColumnToPoints(win.ScrollColumn)) / 0.75 * z);
                int y = RowY(win.ScrollRow) + (int)System.Math.Round((shape.Top - win.RowToPoints(win.ScrollRow)) / 0.75 * z);
                int w = (int)System.Math.Round(shape.Width / 0.75 * z), h = (int)System.Math.Round(shape.Height / 0.75 * z);
                if (x > size.Width || y > size.Height || x + w < 0 || y + h < 0 || w < 4 || h < 4) continue;
                var rect = new Rectangle(x, y, w, h);
                g.FillRectangle(Brushes.White, rect);
                g.DrawRectangle(Pens.Gray, rect);
                var chart = shape.Chart as Charts.Chart;
                if (chart == null) { g.DrawString(shape.Text, Font, Brushes.Black, rect); continue; }
                string title = chart.HasTitle ? chart.ChartTitle.Text : "";
                int top = y + 4;
                if (!string.IsNullOrEmpty(title)) { g.DrawString(title, GetFont(Font, FontStyle.Bold), Brushes.Black, new RectangleF(x, top, w, 18), new StringFormat { Alignment = StringAlignment.Center }); top += 20; }
                var plot = new Rectangle(x + 30, top + 4, w - 40, y + h - top - 24);
                if (plot.Width < 10 || plot.Height < 10) continue;
                var all = new List<(Charts.ISeries s, double[] v)>();
                for (int i = 0; i < chart.SeriesCollection.Count; i++)
                {
                    var s = chart.SeriesCollection[i];
                    var vals = (s.Values as CellRange)?.Select(c => c.Value is double d ? d : double.NaN).ToArray() ?? new double[0];
                    all.Add((s, vals));
                }
                var nums = all.SelectMany(p => p.v).Where(d => !double.IsNaN(d)).ToList();
                if (nums.Count == 0) continue;
                double min = System.Math.Min(0, nums.Min()), max = System.Math.Max(nums.Max(), min + 1e-9);
                g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawString(max.ToString("G4"), Font, Brushes.Black, x + 1, plot.Top - 6);
                g.DrawString(min.ToString("G4"), Font, Brushes.Black, x + 1, plot.Bottom - 6);
                Color[] palette = { Color.SteelBlue, Color.IndianRed, Color.OliveDrab, Color.DarkOrange, Color.MediumPurple, Color.Teal };
                for (int si = 0; si < all.Count; si++)
                {
                    var (s, v) = all[si];
                    if (v.Length == 0) continue;
                    var colour = palette[si % palette.Length];
                    float Y(double d) => (float)(plot.Bottom - (d - min) / (max - min) * plot.Height);
                    bool lines = s.ChartType == Charts.ChartType.Line || s.ChartType == Charts.ChartType.LineMarkers || s.ChartType.ToString().StartsWith("XY");
                    if (lines)
                    {
                        var pts = new List<PointF>();
                        for (int i = 0; i < v.Length; i++) if (!double.IsNaN(v[i])) pts.Add(new PointF(plot.Left + (v.Length == 1 ? plot.Width / 2f : i * plot.Width / (float)(v.Length - 1)), Y(v[i])));
                        using (var p = new Pen(colour, 2)) if (pts.Count > 1) g.DrawLines(p, pts.ToArray());
                    }
                    else
                    {
                        float slot = plot.Width / (float)v.Length, bw = System.Math.Max(1, slot / (all.Count + 1));
                        using (var b = new SolidBrush(colour))
                            for (int i = 0; i < v.Length; i++)
                            {
                                if (double.IsNaN(v[i])) continue;
                                float y0 = Y(System.Math.Max(0, min)), y1 = Y(v[i]);
                                g.FillRectangle(b, plot.Left + i * slot + si * bw + bw / 2, System.Math.Min(y0, y1), bw, System.Math.Abs(y0 - y1));
                            }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var f in fonts.Values) f.Dispose();
                fonts.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
