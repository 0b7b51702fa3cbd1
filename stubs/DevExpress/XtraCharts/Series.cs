// Stand-in for DevExpress (DevExpress.XtraCharts): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraCharts
{
    public class Series : System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public string ArgumentDataMember { get; set; }
        private SeriesValueDataMembers _valueDataMembers;
        public SeriesValueDataMembers ValueDataMembers { get => _valueDataMembers ??= new SeriesValueDataMembers(); set => _valueDataMembers = value; }
        /// <summary>
        /// Defaults to false here, while DevExpress series are visible by default, and the stub
        /// chart paints only series whose Visible is true.
        /// </summary>
        public bool Visible { get; set; }
        public SeriesViewBase View { get; set; }
        public object DataSource { get; set; }
        private SeriesPoints _points;
        public SeriesPoints Points { get => _points ??= new SeriesPoints(); set => _points = value; }
        public string LegendText { get; set; }
        public string CrosshairLabelPattern { get; set; }
        public Series() { }
        public object ArgumentScaleType { get; set; }
        public object CrosshairEnabled { get; set; }
        public object CrosshairHighlightPoints { get; set; }
        public object CrosshairLabelVisibility { get; set; }
        public PointSeriesLabel Label { get; set; }
        public object LabelsVisibility { get; set; }
        public string Name { get; set; }
        public bool ShowInLegend { get; set; }
    }

    public class SeriesPoints : System.Collections.ObjectModel.Collection<object>
    {

    }

    public class SeriesValueDataMembers : System.Collections.ObjectModel.Collection<string>
    {
        public void AddRange(string[] p0) { foreach (var item in p0) Add(item); }
    }

}
