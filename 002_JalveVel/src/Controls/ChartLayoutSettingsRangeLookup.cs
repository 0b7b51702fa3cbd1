using SpreadsheetGear;

namespace JalveVel.Controls
{
    /// <summary>The chart layout a workbook names for a range of its cells: a symbol clicked inside the range opens with it.</summary>
    public class ChartLayoutSettingsRangeLookup
    {
        public IRange Range { get; set; }
        public ChartLayoutSettings LayoutSettings { get; set; }
    }
}
