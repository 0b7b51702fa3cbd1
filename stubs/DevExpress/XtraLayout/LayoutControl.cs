// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

using System.Xml.Linq;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Lays its controls out in the cells of a tree of layout items. The items keep the positions and sizes they were
    /// designed with; the control fits them to its size: extra room goes to the rows and columns whose items can grow
    /// (grids, lists, empty space; not one-line editors and buttons), hidden items and collapsed groups give their
    /// room up, and a smaller control shrinks everything alike.
    /// </summary>
    public class LayoutControl : Panel, DevExpress.XtraEditors.IStyleController, System.ComponentModel.ISupportInitialize
    {
        private const int CaptionHeight = 22;
        private LayoutControlGroup _root;
        private int _updateCount;
        private bool _layingOut;
        private SplitterItem _draggedSplitter;
        private readonly HashSet<Control> _disabledByGroup = new HashSet<Control>();
        private readonly Dictionary<Control, int> _naturalHeights = new Dictionary<Control, int>();
        private Point _dragStart;
        private readonly List<(LayoutGroup Group, Rectangle Bounds, DevExpress.XtraEditors.ButtonPanel.IBaseButton Button)> _headerButtons = new List<(LayoutGroup, Rectangle, DevExpress.XtraEditors.ButtonPanel.IBaseButton)>();

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Items = new ReadOnlyItemCollection(this);
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false, Padding = new DevExpress.XtraLayout.Utils.Padding(0) };
        }

        public LayoutControlGroup Root
        {
            get => _root;
            set
            {
                if (_root != null)
                    _root.Owner = null;
                _root = value;
                if (_root != null)
                {
                    _root.Owner = this;
                    foreach (BaseLayoutItem item in _root.AllItems())
                        AttachItem(item);
                }
                Relayout();
            }
        }

        public ReadOnlyItemCollection Items { get; }
        /// <summary>
        /// Nothing in this class reads these options, so skin indents, hot tracking and item
        /// borders never change the look here as they do in DevExpress.
        /// </summary>
        public LayoutControlOptionsCustomizationForm OptionsCustomizationForm { get; } = new LayoutControlOptionsCustomizationForm();
        public LayoutControlOptionsView OptionsView { get; } = new LayoutControlOptionsView();
        /// <summary>
        /// Nothing in this class reads this flag, so no customization menu or form ever opens here.
        /// In DevExpress it lets the user customize the layout at runtime.
        /// </summary>
        public bool AllowCustomization { get; set; }
        /// <summary>
        /// Nothing in this class reads this flag. DevExpress gives the control a BindingContext of
        /// its own when it is true.
        /// </summary>
        public bool UseLocalBindingContext { get; set; }
        public DevExpress.Utils.DPIAwareImageCollection Images { get; set; }

        public void BeginUpdate() => _updateCount++;

        public void EndUpdate()
        {
            if (_updateCount > 0)
                _updateCount--;
            Relayout();
        }

        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();

        /// <summary>Fits the items to the control again.</summary>
        public void BestFit() => Relayout();

        /// <summary>Removes every item (and the controls the items held).</summary>
        public void Clear() => Clear(true, true);

        /// <summary>
        /// clearHiddenItems is ignored here, so every item under the root goes. DevExpress keeps
        /// the hidden items when it is false.
        /// </summary>
        public void Clear(bool clearHiddenItems, bool disposeControls)
        {
            BeginUpdate();
            List<Control> controls = _root?.AllItems().OfType<LayoutControlItem>().Select(i => i.Control).Where(c => c != null).ToList() ?? new List<Control>();
            _root?.Clear();
            foreach (Control control in controls)
            {
                Controls.Remove(control);
                if (disposeControls)
                    control.Dispose();
            }
            EndUpdate();
        }

        /// <summary>Adds an item to the root group, below its other items.</summary>
        public LayoutControlItem AddItem(LayoutControlItem item)
        {
            Root.AddItem(item);
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control) => Root.AddItem(text, control);

        internal void AttachItem(BaseLayoutItem item)
        {
            if (item is LayoutControlItem controlItem)
                AttachControl(controlItem);
            if (item is LayoutGroup group)
                foreach (BaseLayoutItem inner in group.AllItems())
                    AttachItem(inner);
        }

        internal void AttachControl(LayoutControlItem item)
        {
            if (item.Control != null && item.Control.Parent != this)
                Controls.Add(item.Control);
            Relayout();
        }

        internal void DetachItem(BaseLayoutItem item)
        {
            if (item is LayoutControlItem controlItem && controlItem.Control != null)
                controlItem.Control.Visible = false;
            if (item is LayoutGroup group)
                foreach (BaseLayoutItem inner in group.AllItems())
                    DetachItem(inner);
        }

        /// <summary>A control disposed of takes its layout item with it.</summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control.IsDisposed || e.Control.Disposing)
                foreach (LayoutControlItem item in Items.OfType<LayoutControlItem>().Where(i => i.Control == e.Control).ToList())
                    item.Parent?.Remove(item);
        }

        internal void Relayout()
        {
            if (_updateCount > 0 || _layingOut)
                return;
            PerformLayout();
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_root == null || _updateCount > 0 || _layingOut)
                return;
            _layingOut = true;
            try
            {
                _headerButtons.Clear();
                Rectangle client = DisplayRectangle;
                _root.Bounds = client;
                ArrangeGroup(_root, client);
            }
            finally
            {
                _layingOut = false;
            }
        }

        // ----- the layout engine -----

        /// <summary>The room a group's frame and caption take around its items (design coordinates).</summary>
        private static (int Left, int Top, int Right, int Bottom) Chrome(LayoutGroup group)
        {
            Rectangle content = group.ContentBounds();
            int horizontal = Math.Max(0, group.Size.Width - content.Width);
            int vertical = Math.Max(0, group.Size.Height - content.Height);
            if (group.Size.Width <= 0 || content.Width <= 0)
                horizontal = group.ShowsCaption ? 10 : 0;
            if (group.Size.Height <= 0 || content.Height <= 0)
                vertical = group.ShowsCaption ? CaptionHeight + 5 : 0;
            int side = horizontal / 2;
            int top = Math.Max(vertical - side, group.ShowsCaption ? CaptionHeight : 0);
            return (side, top, horizontal - side, Math.Max(0, vertical - top));
        }

        /// <summary>The height an item needs along an axis once hidden items and collapsed groups gave up their room.</summary>
        private static int EffectiveExtent(BaseLayoutItem item, bool vertical)
        {
            if (!item.Visible)
                return 0;
            int design = vertical ? item.Size.Height : item.Size.Width;
            if (item is LayoutGroup group)
            {
                var chrome = Chrome(group);
                if (vertical && !group.Expanded)
                    return chrome.Top;
                int inner = AxisSegments(group, vertical).Sum(s => s.Length);
                return inner + (vertical ? chrome.Top + chrome.Bottom : chrome.Left + chrome.Right);
            }
            return design;
        }

        private struct Segment
        {
            public int Start;
            public int End;
            public int Length;
            public bool Stretch;
        }

        /// <summary>Cuts a group's design extent along one axis at every item edge and says which pieces remain and which can grow.</summary>
        private static List<Segment> AxisSegments(LayoutGroup group, bool vertical)
        {
            var spans = new List<(int Start, int End, bool Stretch)>();
            foreach (BaseLayoutItem item in group.Items)
            {
                int start = vertical ? item.Location.Y : item.Location.X;
                int extent = EffectiveExtent(item, vertical);
                if (extent > 0)
                    spans.Add((start, start + extent, item.CanStretch(vertical) && !(item is LayoutGroup g && vertical && !g.Expanded) && (!(item is LayoutGroup lg) || GroupCanStretch(lg, vertical))));
            }
            var edges = spans.SelectMany(s => new[] { s.Start, s.End }).Distinct().OrderBy(e => e).ToList();
            var segments = new List<Segment>();
            for (int i = 0; i + 1 < edges.Count; i++)
            {
                int a = edges[i], b = edges[i + 1];
                var covering = spans.Where(s => s.Start < b && s.End > a).ToList();
                segments.Add(new Segment { Start = a, End = b, Length = covering.Count == 0 ? 0 : b - a, Stretch = covering.Count > 0 && covering.All(s => s.Stretch) });
            }
            return segments;
        }

        private static bool GroupCanStretch(LayoutGroup group, bool vertical) =>
            group.Items.Any(i => i.Visible && i.CanStretch(vertical) && (!(i is LayoutGroup g) || GroupCanStretch(g, vertical)));

        /// <summary>Maps design coordinates of a group's axis to screen coordinates within the given room.</summary>
        private static Func<int, int> AxisMap(List<Segment> segments, int origin, int available)
        {
            int total = segments.Sum(s => s.Length);
            int stretchTotal = segments.Where(s => s.Stretch).Sum(s => s.Length);
            double shrink = total > available && total > 0 ? (double)available / total : 1.0;
            int extra = Math.Max(0, available - total);
            return design =>
            {
                double position = origin;
                foreach (Segment s in segments)
                {
                    if (design <= s.Start)
                        break;
                    double part = Math.Min(design, s.End) - s.Start;
                    double fraction = s.End > s.Start ? part / (s.End - s.Start) : 0;
                    double length = s.Length * shrink;
                    if (s.Stretch && stretchTotal > 0)
                        length += extra * (double)s.Length / stretchTotal;
                    position += length * fraction;
                }
                return (int)Math.Round(position);
            };
        }

        /// <summary>Moves an item (with the items below it) under a taller item above it that overlaps it: as in DevExpress,
        /// items never overlap.</summary>
        private static void PushDownOverlaps(LayoutGroup group)
        {
            List<BaseLayoutItem> items = group.Items.Where(i => i.Visible).OrderBy(i => i.Location.Y).ToList();
            for (int n = 0; n < items.Count; n++)
            {
                Rectangle item = new Rectangle(items[n].Location, items[n].Size);
                int overlap = items.Take(n).Select(i => new Rectangle(i.Location, i.Size)).Where(above => above.Y < item.Y && above.IntersectsWith(item)).Select(above => above.Bottom - item.Y).DefaultIfEmpty(0).Max();
                if (overlap > 0)
                    foreach (BaseLayoutItem below in items.Where(i => i.Location.Y >= item.Y))
                        below.Location = new Point(below.Location.X, below.Location.Y + overlap);
            }
        }

        private void ArrangeGroup(LayoutGroup group, Rectangle bounds)
        {
            PushDownOverlaps(group);
            var chrome = Chrome(group);
            bool collapsed = !group.Expanded && group.Parent != null;
            Rectangle content = Rectangle.FromLTRB(bounds.Left + chrome.Left, bounds.Top + chrome.Top, bounds.Right - chrome.Right, bounds.Bottom - chrome.Bottom);
            if (group == _root)
                content = bounds;
            var mapX = AxisMap(AxisSegments(group, false), content.Left, content.Width);
            var mapY = AxisMap(AxisSegments(group, true), content.Top, content.Height);
            if (group.ShowsCaption)
                AddHeaderButtons(group, bounds);
            foreach (BaseLayoutItem item in group.Items)
            {
                bool visible = item.Visible && !collapsed;
                Rectangle r = Rectangle.FromLTRB(mapX(item.Location.X), mapY(item.Location.Y),
                    mapX(item.Location.X + EffectiveExtent(item, false)), mapY(item.Location.Y + EffectiveExtent(item, true)));
                item.Bounds = visible ? r : Rectangle.Empty;
                if (item is LayoutGroup inner)
                {
                    if (visible)
                        ArrangeGroup(inner, r);
                    else
                        HideGroup(inner);
                }
                else if (item is LayoutControlItem controlItem && controlItem.Control != null && !controlItem.Control.IsDisposed && !controlItem.Control.Disposing)
                {
                    Control control = controlItem.Control;
                    if (control.Parent != this)
                        Controls.Add(control);
                    control.Visible = visible;
                    if (visible)
                        control.Bounds = ControlBounds(controlItem, r);
                    if (!EnabledInGroup(group))
                    {
                        if (control.Enabled && _disabledByGroup.Add(control))
                            control.Enabled = false;
                    }
                    else if (_disabledByGroup.Remove(control))
                        control.Enabled = true;
                }
            }
        }

        private static bool EnabledInGroup(LayoutGroup group)
        {
            for (LayoutGroup g = group; g != null; g = g.Parent)
                if (!g.Enabled)
                    return false;
            return true;
        }

        private void HideGroup(LayoutGroup group)
        {
            foreach (BaseLayoutItem item in group.AllItems())
            {
                item.Bounds = Rectangle.Empty;
                if (item is LayoutControlItem controlItem && controlItem.Control != null)
                    controlItem.Control.Visible = false;
            }
        }

        /// <summary>The part of an item's cell its control gets: less the padding and the caption.</summary>
        private Rectangle ControlBounds(LayoutControlItem item, Rectangle cell)
        {
            Rectangle r = Rectangle.FromLTRB(cell.Left + item.Padding.Left, cell.Top + item.Padding.Top, cell.Right - item.Padding.Right, cell.Bottom - item.Padding.Bottom);
            if (item.TextVisible)
            {
                Size text = CaptionSize(item);
                if (item.TextLocation == DevExpress.Utils.Locations.Top)
                    r = Rectangle.FromLTRB(r.Left, r.Top + text.Height + 2, r.Right, r.Bottom);
                else
                    r = Rectangle.FromLTRB(r.Left + text.Width + item.TextToControlDistance, r.Top, r.Right, r.Bottom);
            }
            // A one-line editor keeps the height it came with, not one an earlier, smaller layout squeezed it to.
            if (!item.CanStretch(true) && !(item.Control is ButtonBase))
            {
                if (!_naturalHeights.TryGetValue(item.Control, out int natural))
                    _naturalHeights[item.Control] = natural = Math.Max(item.Control.Height, item.Control.PreferredSize.Height);
                r.Height = Math.Min(r.Height, natural);
            }
            return new Rectangle(r.X, r.Y, Math.Max(0, r.Width), Math.Max(0, r.Height));
        }

        private Size CaptionSize(BaseLayoutItem item)
        {
            Font font = item.AppearanceItemCaption.GetFont(Font);
            Size measured = TextRenderer.MeasureText(item.Text ?? string.Empty, font);
            int width = item.TextSize.Width > 0 && item.TextAlignMode != TextAlignModeItem.AutoSize ? item.TextSize.Width : measured.Width;
            int height = item.TextSize.Height > 0 ? item.TextSize.Height : measured.Height;
            return new Size(width, height);
        }

        private void AddHeaderButtons(LayoutGroup group, Rectangle bounds)
        {
            int right = bounds.Right - 6;
            foreach (DevExpress.XtraEditors.ButtonPanel.IBaseButton button in group.CustomHeaderButtons.Reverse())
            {
                if (!button.Visible)
                    continue;
                int width = TextRenderer.MeasureText(button.Caption ?? "?", Font).Width + 8;
                Rectangle r = new Rectangle(right - width, bounds.Top + 2, width, CaptionHeight - 4);
                _headerButtons.Add((group, r, button));
                right -= width + 4;
            }
        }

        // ----- painting and the mouse -----

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_root != null)
                PaintGroup(e.Graphics, _root);
            foreach (var header in _headerButtons)
            {
                ControlPaint.DrawButton(e.Graphics, header.Bounds, ButtonState.Flat);
                TextRenderer.DrawText(e.Graphics, header.Button.Caption ?? "?", Font, header.Bounds, Color.RoyalBlue, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private void PaintGroup(Graphics g, LayoutGroup group)
        {
            if (group.Bounds.IsEmpty)
                return;
            if (group.ShowsCaption)
            {
                Rectangle frame = new Rectangle(group.Bounds.X + 1, group.Bounds.Y + 1, group.Bounds.Width - 3, (group.Expanded ? group.Bounds.Height : CaptionHeight) - 3);
                Rectangle caption = new Rectangle(frame.X, frame.Y, frame.Width, CaptionHeight - 3);
                using (Brush back = new SolidBrush(group.AppearanceGroup.BackColor != Color.Empty ? group.AppearanceGroup.BackColor : SystemColors.ControlLight))
                    g.FillRectangle(back, caption);
                g.DrawRectangle(SystemPens.ControlDark, frame);
                string text = (group.ExpandButtonVisible ? (group.Expanded ? "\u25BE " : "\u25B8 ") : string.Empty) + (group.Text ?? group.Name);
                Font font = group.AppearanceGroup.GetFont(Font);
                TextRenderer.DrawText(g, text, font, new Rectangle(caption.X + 4, caption.Y, caption.Width - 8, caption.Height),
                    group.AppearanceGroup.ForeColor != Color.Empty ? group.AppearanceGroup.ForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            if (!group.Expanded && group.Parent != null)
                return;
            foreach (BaseLayoutItem item in group.Items)
            {
                if (item.Bounds.IsEmpty)
                    continue;
                if (item is LayoutGroup inner)
                    PaintGroup(g, inner);
                else if (item is SplitterItem)
                    ControlPaint.DrawBorder3D(g, item.Bounds, Border3DStyle.Etched);
                else if (item is SimpleSeparator)
                    g.DrawLine(SystemPens.ControlDark, item.Bounds.Left, item.Bounds.Top + item.Bounds.Height / 2, item.Bounds.Right, item.Bounds.Top + item.Bounds.Height / 2);
                else if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
                    PaintCaption(g, item);
            }
        }

        private void PaintCaption(Graphics g, BaseLayoutItem item)
        {
            Font font = item.AppearanceItemCaption.GetFont(Font);
            Color color = item.AppearanceItemCaption.ForeColor != Color.Empty ? item.AppearanceItemCaption.ForeColor : ForeColor;
            Rectangle r = Rectangle.FromLTRB(item.Bounds.Left + item.Padding.Left, item.Bounds.Top + item.Padding.Top, item.Bounds.Right - item.Padding.Right, item.Bounds.Bottom - item.Padding.Bottom);
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak;
            switch (item.AppearanceItemCaption.TextOptions.HAlignment)
            {
                case DevExpress.Utils.HorzAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case DevExpress.Utils.HorzAlignment.Far: flags |= TextFormatFlags.Right; break;
            }
            if (item is LayoutControlItem)
            {
                Size text = CaptionSize(item);
                r = item.TextLocation == DevExpress.Utils.Locations.Top ? new Rectangle(r.X, r.Y, r.Width, text.Height) : new Rectangle(r.X, r.Y, text.Width, r.Height);
                flags |= TextFormatFlags.VerticalCenter;
            }
            else
                flags |= TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(g, item.Text, font, r, color, flags);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (var header in _headerButtons)
            {
                if (header.Bounds.Contains(e.Location))
                {
                    header.Group.RaiseCustomButtonClick(header.Button);
                    return;
                }
            }
            foreach (BaseLayoutItem item in Items)
            {
                if (item is LayoutGroup group && group.ShowsCaption && group.ExpandButtonVisible && !group.Bounds.IsEmpty
                    && new Rectangle(group.Bounds.X, group.Bounds.Y, group.Bounds.Width, CaptionHeight).Contains(e.Location))
                {
                    group.Expanded = !group.Expanded;
                    return;
                }
                if (item is SplitterItem splitter && item.Bounds.Contains(e.Location))
                {
                    _draggedSplitter = splitter;
                    _dragStart = e.Location;
                    Capture = true;
                    return;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SplitterItem over = _draggedSplitter ?? Items.OfType<SplitterItem>().FirstOrDefault(s => s.Bounds.Contains(e.Location));
            Cursor = over == null ? Cursors.Default : over.IsHorizontalBar ? Cursors.HSplit : Cursors.VSplit;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_draggedSplitter == null)
                return;
            SplitterItem splitter = _draggedSplitter;
            _draggedSplitter = null;
            Capture = false;
            MoveSplitter(splitter, splitter.IsHorizontalBar ? e.Y - _dragStart.Y : e.X - _dragStart.X);
        }

        /// <summary>Gives the items before a splitter the moved distance (in screen pixels) and takes it from the items after it.</summary>
        private void MoveSplitter(SplitterItem splitter, int pixels)
        {
            LayoutGroup group = splitter.Parent;
            if (group == null || pixels == 0)
                return;
            bool vertical = splitter.IsHorizontalBar;
            int screenExtent = vertical ? splitter.Parent.Bounds.Height : splitter.Parent.Bounds.Width;
            int designExtent = vertical ? group.ContentBounds().Height : group.ContentBounds().Width;
            int delta = screenExtent > 0 ? pixels * designExtent / screenExtent : pixels;
            int line = vertical ? splitter.Location.Y : splitter.Location.X;
            int lineEnd = line + (vertical ? splitter.Size.Height : splitter.Size.Width);
            foreach (BaseLayoutItem item in group.Items)
            {
                int start = vertical ? item.Location.Y : item.Location.X;
                int extent = vertical ? item.Size.Height : item.Size.Width;
                if (start + extent == line && extent + delta > 10)
                    item.Size = vertical ? new Size(item.Size.Width, extent + delta) : new Size(extent + delta, item.Size.Height);
                else if (start == lineEnd && extent - delta > 10)
                {
                    item.Location = vertical ? new Point(item.Location.X, start + delta) : new Point(start + delta, item.Location.Y);
                    item.Size = vertical ? new Size(item.Size.Width, extent - delta) : new Size(extent - delta, item.Size.Height);
                }
            }
            splitter.Location = vertical ? new Point(splitter.Location.X, line + delta) : new Point(line + delta, splitter.Location.Y);
            Relayout();
        }

        // ----- saving and restoring the arrangement -----

        /// <summary>Writes every item's place, size and visibility as XML.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream) => LayoutToXml().Save(stream);

        public void SaveLayoutToXml(string path) => LayoutToXml().Save(path);

        /// <summary>
        /// The XML is this class's own flat list of Item elements, each with type, name, parent
        /// name, place, size, visibility and expansion. It is not the DevExpress serialized layout
        /// format, so a layout saved by one cannot be restored by the other.
        /// </summary>
        private XElement LayoutToXml()
        {
            XElement root = new XElement("LayoutControl");
            foreach (BaseLayoutItem item in Items)
            {
                root.Add(new XElement("Item",
                    new XAttribute("Type", item.GetType().Name),
                    new XAttribute("Name", item.Name ?? string.Empty),
                    new XAttribute("Parent", item.Parent?.Name ?? string.Empty),
                    new XAttribute("X", item.Location.X), new XAttribute("Y", item.Location.Y),
                    new XAttribute("Width", item.Size.Width), new XAttribute("Height", item.Size.Height),
                    new XAttribute("Visibility", item.Visibility),
                    item is LayoutGroup g ? new XAttribute("Expanded", g.Expanded) : null));
            }
            return root;
        }

        /// <summary>Puts the items named in the XML back in their saved places (making the splitters and empty items it names).</summary>
        public void RestoreLayoutFromStream(System.IO.Stream stream) => RestoreLayout(XElement.Load(stream));

        public void RestoreLayoutFromXml(string path) => RestoreLayout(XElement.Load(path));

        private void RestoreLayout(XElement xml)
        {
            BeginUpdate();
            try
            {
                Dictionary<string, BaseLayoutItem> byName = Items.Where(i => !string.IsNullOrEmpty(i.Name)).GroupBy(i => i.Name).ToDictionary(g => g.Key, g => g.First());
                List<(BaseLayoutItem Item, string Parent)> placed = new List<(BaseLayoutItem, string)>();
                // The items wherever they stand in the XML (the program may wrap the saved layout).
                foreach (XElement e in xml.Descendants("Item"))
                {
                    string name = (string)e.Attribute("Name");
                    string type = (string)e.Attribute("Type");
                    if (!byName.TryGetValue(name ?? string.Empty, out BaseLayoutItem item))
                    {
                        item = type == nameof(SplitterItem) ? new SplitterItem() : type == nameof(EmptySpaceItem) ? new EmptySpaceItem()
                            : type == nameof(LayoutControlGroup) ? new LayoutControlGroup() : type == nameof(SimpleLabelItem) ? new SimpleLabelItem()
                            : type == nameof(SimpleSeparator) ? new SimpleSeparator() : (BaseLayoutItem)null;
                        if (item == null)
                            continue;
                        item.Name = name;
                        byName[name] = item;
                    }
                    item.Location = new Point((int)e.Attribute("X"), (int)e.Attribute("Y"));
                    item.Size = new Size((int)e.Attribute("Width"), (int)e.Attribute("Height"));
                    if (Enum.TryParse((string)e.Attribute("Visibility"), out LayoutVisibility visibility))
                        item.Visibility = visibility;
                    if (item is LayoutGroup group && e.Attribute("Expanded") != null)
                        group.Expanded = (bool)e.Attribute("Expanded");
                    placed.Add((item, (string)e.Attribute("Parent")));
                }
                foreach (var (item, parentName) in placed)
                {
                    if (item == Root || string.IsNullOrEmpty(parentName))
                        continue;
                    // Each group gets its items in the saved order.
                    LayoutGroup parent = byName.TryGetValue(parentName, out BaseLayoutItem p) ? p as LayoutGroup : Root;
                    if (parent != null)
                    {
                        item.Parent?.Items.Remove(item);
                        parent.Items.Add(item);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public class LayoutControlOptionsCustomizationForm
    {
        public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; }
        public bool ShowPropertyGrid { get; set; }
    }

    public class LayoutControlOptionsView
    {
        public bool UseSkinIndents { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public bool DrawItemBorders { get; set; }
    }
}
