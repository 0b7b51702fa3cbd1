// Stand-in for DevExpress (DevExpress.XtraLayout): plain Windows Forms in place of the vendor library.

using DevExpress.Utils;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// A cell of a layout: a rectangle (<see cref="Location"/>, <see cref="Size"/>, in the coordinates of its group's
    /// client area as designed) that the owning <see cref="LayoutControl"/> stretches to its own size.
    /// </summary>
    public class BaseLayoutItem : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        private LayoutVisibility _visibility;
        private string _text;
        private bool _textVisible = true;

        public BaseLayoutItem() { }

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; } = new DevExpress.XtraLayout.Utils.Padding(2);
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public bool AllowHotTrack { get; set; }
        public object Tag { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public ContentAlignment ControlAlignment { get; set; }

        public virtual string Text { get => _text; set { _text = value; Owner?.Relayout(); } }
        public virtual bool TextVisible { get => _textVisible; set { _textVisible = value; Owner?.Relayout(); } }

        public LayoutVisibility Visibility
        {
            get => _visibility;
            set { _visibility = value; Owner?.Relayout(); }
        }

        /// <summary>Shown at run time (as opposed to Visibility Never or only while customizing).</summary>
        public bool Visible => Visibility == LayoutVisibility.Always || Visibility == LayoutVisibility.OnlyInRuntime;

        /// <summary>The group holding the item (null for the root group).</summary>
        public LayoutControlGroup Parent { get; set; }

        /// <summary>The layout control showing the item.</summary>
        public virtual LayoutControl Owner
        {
            get => Parent?.Owner;
            internal set { }
        }

        public bool IsGroup => this is LayoutGroup;

        /// <summary>Where the item was last put on screen (in the layout control's client coordinates).</summary>
        internal Rectangle Bounds { get; set; }

        /// <summary>Whether the item takes extra room along an axis when the layout control is bigger than designed.</summary>
        internal virtual bool CanStretch(bool vertical)
        {
            if (SizeConstraintsType == SizeConstraintsType.Custom)
            {
                int max = vertical ? MaxSize.Height : MaxSize.Width;
                int min = vertical ? MinSize.Height : MinSize.Width;
                if (max > 0 && max <= min)
                    return false;
            }
            return true;
        }

        /// <summary>Puts the item next to another of the same group, making room for it there.</summary>
        public virtual void Move(BaseLayoutItem baseItem, InsertType insertType)
        {
            LayoutControlGroup group = baseItem.Parent ?? Parent;
            if (group == null)
                return;
            if (Parent != null && Parent != group)
                Parent.Remove(this);
            group.PlaceNextTo(this, baseItem, insertType);
        }

        public void Move(LayoutItemDragController controller) => controller.Drag(this);

        public virtual void BeginInit() { }
        public virtual void EndInit() { }

        public override string ToString() => Name ?? base.ToString();
    }

    /// <summary>A layout cell holding one control, with its caption text at the left (or top).</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;

        public LayoutControlItem() { }

        /// <summary>Makes an item inside a group (the flag is kept for the callers' sake).</summary>
        public LayoutControlItem(LayoutControlGroup parent, bool flag) : this()
        {
            Parent = parent;
            parent?.Items.Add(this);
        }

        public LayoutControlItem(LayoutControl owner, Control control) : this()
        {
            Control = control;
            owner?.Root.AddItem(this);
        }

        public Control Control
        {
            get => _control;
            set
            {
                _control = value;
                Owner?.AttachControl(this);
            }
        }

        public bool FillControlToClientArea { get; set; } = true;
        public bool TrimClientAreaToControl { get; set; }

        public override bool TextVisible { get => base.TextVisible && !string.IsNullOrEmpty(Text ?? Name); set => base.TextVisible = value; }

        public override string Text { get => base.Text ?? Name; set => base.Text = value; }

        internal override bool CanStretch(bool vertical)
        {
            if (!base.CanStretch(vertical))
                return false;
            if (!vertical || _control == null)
                return true;
            // One-line editors and buttons keep their height; lists, grids, charts and panels grow.
            if (_control is DevExpress.XtraEditors.MemoEdit || _control is DevExpress.XtraEditors.PictureEdit)
                return true;
            return !(_control is DevExpress.XtraEditors.BaseEdit || _control is ButtonBase || _control is Label || _control is TextBoxBase && !((TextBoxBase)_control).Multiline
                || _control is ComboBox || _control is DateTimePicker || _control is NumericUpDown);
        }
    }

    /// <summary>Empty room in a layout (it may show a caption text).</summary>
    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            base.TextVisible = false;
        }

        public EmptySpaceItem(LayoutControlGroup parent) : this()
        {
            parent?.AddItem(this);
        }
    }

    /// <summary>A text line in a layout.</summary>
    public class SimpleLabelItem : BaseLayoutItem
    {
        public SimpleLabelItem() { }
        public SimpleLabelAutoSizeMode AutoSizeMode { get; set; }
        public bool FillControlToClientArea { get; set; }
        public bool TrimClientAreaToControl { get; set; }

        internal override bool CanStretch(bool vertical) => !vertical && base.CanStretch(vertical);
    }

    /// <summary>A thin line between items.</summary>
    public class SimpleSeparator : BaseLayoutItem
    {
        public SimpleSeparator()
        {
            base.TextVisible = false;
        }

        internal override bool CanStretch(bool vertical) => (vertical ? Size.Height > Size.Width : Size.Width > Size.Height) && base.CanStretch(vertical);
    }

    /// <summary>A bar the user drags to share the room between the items on its two sides.</summary>
    public class SplitterItem : BaseLayoutItem
    {
        public SplitterItem()
        {
            base.TextVisible = false;
        }

        public SplitterItem(LayoutControlGroup parent) : this()
        {
            Parent = parent;
        }

        public DefaultBoolean ShowSplitGlyph { get; set; }

        /// <summary>True when the bar lies across (the items are above and below it).</summary>
        internal bool IsHorizontalBar => Size.Width >= Size.Height;

        /// <summary>The item the splitter was put next to; a new item put next to the splitter gets its size.</summary>
        internal BaseLayoutItem Neighbour { get; set; }

        internal override bool CanStretch(bool vertical) => vertical ? !IsHorizontalBar : IsHorizontalBar;

        public override void Move(BaseLayoutItem baseItem, InsertType insertType)
        {
            Neighbour = baseItem;
            Size = insertType == InsertType.Bottom || insertType == InsertType.Top ? new Size(baseItem.Size.Width, 5) : new Size(5, baseItem.Size.Height);
            base.Move(baseItem, insertType);
        }
    }
}
