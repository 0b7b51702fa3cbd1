// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Layout): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView : DevExpress.XtraGrid.Views.Grid.GridView, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private Point _lastMouseDown;

        /// <summary>The cards are the grid's rows: a click on a row is a click on its card.</summary>
        public LayoutView()
        {
            MouseDown += (s, e) => _lastMouseDown = e.Location;
            RowClick += (s, e) => CardClick?.Invoke(this, new DevExpress.XtraGrid.Views.Layout.Events.CardClickEventArgs { X = _lastMouseDown.X, Y = _lastMouseDown.Y });
        }
        public Size CardMinSize { get; set; }
        private LayoutViewHiddenItems _hiddenItems;
        public LayoutViewHiddenItems HiddenItems { get => _hiddenItems ??= new LayoutViewHiddenItems(); set => _hiddenItems = value; }
        private LayoutViewOptionsBehavior _optionsBehavior;
        public LayoutViewOptionsBehavior OptionsBehavior { get => _optionsBehavior ??= new LayoutViewOptionsBehavior(); set => _optionsBehavior = value; }
        private LayoutViewOptionsCustomization _optionsCustomization;
        public LayoutViewOptionsCustomization OptionsCustomization { get => _optionsCustomization ??= new LayoutViewOptionsCustomization(); set => _optionsCustomization = value; }
        private LayoutViewOptionsItemText _optionsItemText;
        public LayoutViewOptionsItemText OptionsItemText { get => _optionsItemText ??= new LayoutViewOptionsItemText(); set => _optionsItemText = value; }
        private LayoutViewOptionsMultiRecordMode _optionsMultiRecordMode;
        public LayoutViewOptionsMultiRecordMode OptionsMultiRecordMode { get => _optionsMultiRecordMode ??= new LayoutViewOptionsMultiRecordMode(); set => _optionsMultiRecordMode = value; }
        private LayoutViewOptionsView _optionsView;
        public LayoutViewOptionsView OptionsView { get => _optionsView ??= new LayoutViewOptionsView(); set => _optionsView = value; }
        public LayoutViewCard TemplateCard { get; set; }
        public event DevExpress.XtraGrid.Views.Layout.Events.CardClickEventHandler CardClick;
        /// <summary>
        /// The card here is just the grid row under the point, and no card field or caption is
        /// detected. DevExpress works the card out from the cards as they are laid out.
        /// </summary>
        public new DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo CalcHitInfo(Point point)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo grid = base.CalcHitInfo(point);
            var info = new DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo { HitPoint = point, RowHandle = grid.RowHandle, InCard = grid.InRow && grid.RowHandle >= 0 };
            info.HitCard.RowHandle = grid.RowHandle;
            return info;
        }
    }

    public class LayoutViewHiddenItems : System.Collections.ObjectModel.Collection<DevExpress.XtraLayout.BaseLayoutItem>
    {
        public void AddRange(DevExpress.XtraLayout.BaseLayoutItem[] p0) { foreach (var item in p0) Add(item); }
    }

    public class LayoutViewOptionsBehavior
    {
        public bool Editable { get; set; }
    }

    public class LayoutViewOptionsCustomization
    {
        public bool AllowFilter { get; set; }
        public bool AllowSort { get; set; }
        public bool ShowGroupLayout { get; set; }
    }

    public class LayoutViewOptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    public class LayoutViewOptionsMultiRecordMode
    {
        public bool StretchCardToViewHeight { get; set; }
        public bool StretchCardToViewWidth { get; set; }
    }

    public class LayoutViewOptionsView
    {
        public LayoutCardArrangeRule CardArrangeRule { get; set; }
        public CardsAlignment CardsAlignment { get; set; }
        public bool ShowCardCaption { get; set; }
        public bool ShowCardExpandButton { get; set; }
        public bool ShowCardFieldBorders { get; set; }
        public bool ShowCardLines { get; set; }
        public bool ShowHeaderPanel { get; set; }
        public LayoutViewMode ViewMode { get; set; }
    }

}
