// Stand-in for DevExpress (DevExpress.XtraBars): plain Windows Forms in place of the vendor library.

namespace DevExpress.XtraBars
{
    /// <summary>A dock control placed anywhere, holding the bars whose dock style is Standalone and which name it.</summary>
    public class StandaloneBarDockControl : BarDockControl
    {
        public StandaloneBarDockControl() { }
        internal override BarDockStyle BarDockStyle => BarDockStyle.Standalone;
        internal override void FitToBars() { }
    }

}
