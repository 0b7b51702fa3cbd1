/*
 * Adds a segment interval width, default 1, to the inherited strategy settings.
 */
using SpreadsheetGear;
using SpreadsheetGear.Charts;

namespace JalveVel.Reports;

class HistogramSettings : StrategySettings
{
    internal double SegmentIntervalWidth { get => segmentIntervalWidth; set => segmentIntervalWidth = value; }

    private double segmentIntervalWidth = 1;
}
