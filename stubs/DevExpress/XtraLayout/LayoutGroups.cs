// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>A group of layout items, drawn with a frame and a caption unless those are switched off.</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        private LayoutControl _owner;
        private bool _expanded = true;
        private bool _groupBordersVisible = true;

        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
        }

        public LayoutGroupItemCollection Items { get; }

        public override LayoutControl Owner { get => _owner ?? Parent?.Owner; internal set => _owner = value; }

        public bool GroupBordersVisible { get => _groupBordersVisible; set { _groupBordersVisible = value; Owner?.Relayout(); } }
        public bool Expanded { get => _expanded; set { _expanded = value; Owner?.Relayout(); } }
        /// <summary>
        /// ExpandButtonVisible and ExpandOnDoubleClick are only stored and trigger no relayout, so
        /// this stub never shows an expand button and a double click never toggles the group. In
        /// DevExpress, these properties show that button in the caption and let a double click on
        /// the caption expand or collapse the group.
        /// </summary>
        public bool ExpandButtonVisible { get; set; }
        public bool ExpandOnDoubleClick { get; set; }
        private bool _enabled = true;
        public bool Enabled { get => _enabled; set { _enabled = value; Owner?.Relayout(); } }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public GroupElementLocation HeaderButtonsLocation { get; set; }
        /// <summary>
        /// DefaultLayoutType is only stored. AddItem always stacks a new item below the others,
        /// while DevExpress places it beside them when the group's default layout type is
        /// horizontal.
        /// </summary>
        public LayoutType DefaultLayoutType { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public LayoutControlGroupOptionsItemText OptionsItemText { get; } = new LayoutControlGroupOptionsItemText();
        public LayoutControlGroupCaptionImageOptions CaptionImageOptions { get; } = new LayoutControlGroupCaptionImageOptions();
        public LayoutControlGroupCustomHeaderButtons CustomHeaderButtons { get; } = new LayoutControlGroupCustomHeaderButtons();

        public event DevExpress.XtraBars.Docking2010.BaseButtonEventHandler CustomButtonClick;
        internal void RaiseCustomButtonClick(DevExpress.XtraEditors.ButtonPanel.IBaseButton button) =>
            CustomButtonClick?.Invoke(this, new DevExpress.XtraBars.Docking2010.BaseButtonEventArgs(button));

        /// <summary>Whether a frame and caption are drawn (the root group and border-less groups have none).</summary>
        internal bool ShowsCaption => GroupBordersVisible && TextVisible && Parent != null;

        public LayoutControlItem AddItem()
        {
            LayoutControlItem item = new LayoutControlItem();
            AddItem(item);
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem { Text = text, Control = control };
            AddItem(item);
            return item;
        }

        /// <summary>Adds an item below the items the group has (or filling the group when it is empty).</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            if (item.Parent != null && item.Parent != this)
                item.Parent.Remove(item);
            Rectangle content = ContentBounds();
            Size size = item.Size;
            if (Items.Count == 0)
                item.Location = Point.Empty;
            else
                item.Location = new Point(0, content.Bottom);
            int width = Math.Max(content.Width, Size.Width);
            int height = size.Height > 0 ? size.Height : (item as LayoutControlItem)?.Control?.Height + 4 ?? 24;
            if (Items.Count == 0 && Size.Height > 0 && item.CanStretch(true))
                height = Math.Max(height, Size.Height);
            item.Size = new Size(width > 0 ? width : (size.Width > 0 ? size.Width : 200), height);
            if (!Items.Contains(item))
                Items.Add(item);
            return item;
        }

        /// <summary>Adds an item next to another item of this group.</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
        {
            if (baseItem == null || !Items.Contains(baseItem))
                return AddItem(item);
            if (item.Parent != null && item.Parent != this)
                item.Parent.Remove(item);
            PlaceNextTo(item, baseItem, insertType);
            return item;
        }

        public LayoutControlGroup AddGroup()
        {
            LayoutControlGroup group = new LayoutControlGroup();
            AddItem(group);
            return group;
        }

        public LayoutControlGroup AddGroup(LayoutControlGroup group)
        {
            AddItem(group);
            return group;
        }

        public void Remove(BaseLayoutItem item) => Items.Remove(item);

        /// <summary>Removes every item of the group.</summary>
        public void Clear() => Items.Clear();

        /// <summary>The rectangle the items of the group take (design coordinates).</summary>
        internal Rectangle ContentBounds()
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (BaseLayoutItem item in Items)
                bounds = bounds.IsEmpty ? new Rectangle(item.Location, item.Size) : Rectangle.Union(bounds, new Rectangle(item.Location, item.Size));
            return bounds;
        }

        /// <summary>Puts an item beside another, taking part of the other's room (a splitter's neighbour's size).</summary>
        internal void PlaceNextTo(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
        {
            Items.Remove(item);
            Rectangle b = new Rectangle(baseItem.Location, baseItem.Size);
            Size size = item.Size;
            BaseLayoutItem model = baseItem is SplitterItem splitter && splitter.Neighbour != null ? splitter.Neighbour : baseItem;
            bool vertical = insertType == InsertType.Top || insertType == InsertType.Bottom;
            int extent = vertical ? (size.Height > 0 && item is SplitterItem ? size.Height : model.Size.Height) : (size.Width > 0 && item is SplitterItem ? size.Width : model.Size.Width);
            if (vertical)
            {
                int y = insertType == InsertType.Bottom ? b.Bottom : b.Top;
                ShiftItems(true, y, extent, b);
                if (insertType == InsertType.Top)
                    baseItem.Location = new Point(b.X, b.Y + extent);
                item.Location = new Point(b.X, y);
                item.Size = new Size(b.Width, extent);
            }
            else
            {
                int x = insertType == InsertType.Right ? b.Right : b.Left;
                ShiftItems(false, x, extent, b);
                if (insertType == InsertType.Left)
                    baseItem.Location = new Point(b.X + extent, b.Y);
                item.Location = new Point(x, b.Y);
                item.Size = new Size(extent, b.Height);
            }
            Items.Add(item);
        }

        /// <summary>Moves the items at or past a line further by the given amount; the items beside the one the room is
        /// made next to (in other rows or columns) that reach the line stretch over the new room, so no cell is left empty.</summary>
        private void ShiftItems(bool vertical, int from, int by, Rectangle beside)
        {
            foreach (BaseLayoutItem other in Items)
            {
                Rectangle o = new Rectangle(other.Location, other.Size);
                if (vertical && o.Y >= from)
                    other.Location = new Point(o.X, o.Y + by);
                else if (!vertical && o.X >= from)
                    other.Location = new Point(o.X + by, o.Y);
                else if (vertical && o.Bottom >= from && (o.Right <= beside.Left || o.Left >= beside.Right))
                    other.Size = new Size(o.Width, o.Height + by);
                else if (!vertical && o.Right >= from && (o.Bottom <= beside.Top || o.Top >= beside.Bottom))
                    other.Size = new Size(o.Width + by, o.Height);
            }
        }

        /// <summary>Mirrors the items left to right.</summary>
        public void FlipLayout()
        {
            Rectangle content = ContentBounds();
            foreach (BaseLayoutItem item in Items)
                item.Location = new Point(content.Right - (item.Location.X - content.Left) - item.Size.Width, item.Location.Y);
            Owner?.Relayout();
        }

        /// <summary>Turns the items by a quarter: rows become columns.</summary>
        public void RotateLayout()
        {
            foreach (BaseLayoutItem item in Items)
            {
                item.Location = new Point(item.Location.Y, item.Location.X);
                item.Size = new Size(item.Size.Height, item.Size.Width);
            }
            Owner?.Relayout();
        }

        /// <summary>This group and every item inside it, at any depth.</summary>
        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (BaseLayoutItem item in Items)
            {
                yield return item;
                if (item is LayoutGroup group)
                    foreach (BaseLayoutItem inner in group.AllItems())
                        yield return inner;
            }
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup() { }
    }

    /// <summary>The items of a group; adding one makes the group its parent.</summary>
    public class LayoutGroupItemCollection : StandInCollection<BaseLayoutItem>
    {
        private readonly LayoutGroup _owner;

        public LayoutGroupItemCollection(LayoutGroup owner)
        {
            _owner = owner;
            ItemAdded += item =>
            {
                if (item.Parent != null && item.Parent != owner)
                    item.Parent.Items.Remove(item);
                item.Parent = owner as LayoutControlGroup;
                LayoutControl control = owner.Owner;
                if (control != null)
                    control.AttachItem(item);
            };
            ItemRemoved += item =>
            {
                LayoutControl control = owner.Owner;
                if (item.Parent == owner)
                    item.Parent = null;
                control?.DetachItem(item);
            };
            Changed += (s, e) => owner.Owner?.Relayout();
        }

        public void AddRange(BaseLayoutItem[] items) => base.AddRange(items);
    }

    /// <summary>All items of a layout control, at any depth.</summary>
    public class ReadOnlyItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly LayoutControl _owner;

        internal ReadOnlyItemCollection(LayoutControl owner)
        {
            _owner = owner;
        }

        public int Count => this.Count();
        public BaseLayoutItem this[int index] => this.ElementAt(index);
        public BaseLayoutItem FindByName(string name) => this.FirstOrDefault(i => i.Name == name);

        public IEnumerator<BaseLayoutItem> GetEnumerator()
        {
            if (_owner.Root == null)
                yield break;
            yield return _owner.Root;
            foreach (BaseLayoutItem item in _owner.Root.AllItems())
                yield return item;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LayoutControlGroupOptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
        public TextAlignModeGroup TextAlignMode { get; set; }
    }

    public enum TextAlignModeGroup
    {
        UseParentOptions,
        AlignLocal,
        AutoSize,
        CustomSize
    }

    public class LayoutControlGroupCaptionImageOptions
    {
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>Buttons at the right of a group's caption.</summary>
    public class LayoutControlGroupCustomHeaderButtons : StandInCollection<DevExpress.XtraEditors.ButtonPanel.IBaseButton>
    {
        public void AddRange(DevExpress.XtraEditors.ButtonPanel.IBaseButton[] buttons) => base.AddRange(buttons);
    }
}
