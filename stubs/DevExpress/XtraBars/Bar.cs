// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    public class Bar
    {
        public Bar() { }
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public object DockStyle { get; set; }
        public Point FloatLocation { get; set; }
        private LinksInfo _linksPersistInfo;
        public LinksInfo LinksPersistInfo { get => _linksPersistInfo ??= new LinksInfo(); set => _linksPersistInfo = value; }
        private BarOptionsBar _optionsBar;
        public BarOptionsBar OptionsBar { get => _optionsBar ??= new BarOptionsBar(); set => _optionsBar = value; }
        public string Text { get; set; }
        public object CanDockStyle { get; set; }
        public bool Visible { get; set; }
        public Size FloatSize { get; set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
    }

    public class BarOptionsBar
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
    }

}
