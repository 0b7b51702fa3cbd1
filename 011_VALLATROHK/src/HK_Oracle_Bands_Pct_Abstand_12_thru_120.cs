/*
 * Builds a chart indicator from ten moving-average periods between 12 and 120 bars. For each
 * period it takes the smoothed percentage gap between the close and that period's EMA, and records
 * whether the gap is at or above zero. Run first fixes eleven horizontal levels from 100 down to
 * 0, then turns each period into a 0/1 flag. It sums the flags into Total on a 0–100 scale and
 * adds a 3-bar average, TotalA. Each flag also becomes a pair of tracks plus two conditional fills
 * on its own strip, and every series is local to Run and returned together in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// All output is computed in Run; LongName and Description only supply display text, and
    /// Description is empty.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_12_thru_120 : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        
        public HK_Oracle_Bands_Pct_Abstand_12_thru_120() : base() { }

        /// <summary>
        /// The provider is stored before any series is built, and the price-based calls below (C,
        /// EMA, MA, IF, FILLRGN) all come after that assignment.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
FormulaData width = 11;
width.Name = "width";
FormulaData lowest = 0;
lowest.Name = "lowest";
FormulaData highest = 110;
highest.Name = "highest";
// BandWidth = (110 - 0) / 11 = 10, so band1 through band11 step down 100, 90, 80, and so on to 10
// and then 0; band11 lands exactly on lowest.
FormulaData BandWidth = (highest - lowest) / width;
BandWidth.Name = "BandWidth";
// Each band is the previous one minus BandWidth, so changing width, lowest or highest moves all
// eleven levels together and keeps them evenly spaced.
FormulaData band1 = highest - BandWidth;
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 - BandWidth;
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 - BandWidth;
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 - BandWidth;
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - BandWidth;
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 - BandWidth;
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 - BandWidth;
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 - BandWidth;
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8 - BandWidth;
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9 - BandWidth;
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 - BandWidth;
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");
// Percentage distance of the close from its 120-bar EMA, then smoothed with a 3-bar EMA; for
// example C = 105 and EMA = 100 give 5 * 100 / 105 ≈ 4.76 before smoothing. A50 is 1 when the
// smoothed value is >= 0, so exactly zero counts as 1, and 0 otherwise.
FormulaData value50a = EMA((C - EMA(C, 120)) * 100 / C, 3);
FormulaData A50 = IF(value50a >= 0, 1, 0);
A50.Name = "A50";
// The same calculation repeats for periods 108 down to 12 in steps of 12; the suffix on each flag
// falls by 5 per step, from A50 for 120 bars to A5 for 12 bars.
FormulaData value45a = EMA((C - EMA(C, 108)) * 100 / C, 3);
FormulaData A45 = IF(value45a >= 0, 1, 0);
A45.Name = "A45";
FormulaData value40a = EMA((C - EMA(C, 96)) * 100 / C, 3);
FormulaData A40 = IF(value40a >= 0, 1, 0);
A40.Name = "A40";
FormulaData value35a = EMA((C - EMA(C, 84)) * 100 / C, 3);
FormulaData A35 = IF(value35a >= 0, 1, 0);
A35.Name = "A35";
FormulaData value30a = EMA((C - EMA(C, 72)) * 100 / C, 3);
FormulaData A30 = IF(value30a >= 0, 1, 0);
A30.Name = "A30";
FormulaData value25a = EMA((C - EMA(C, 60)) * 100 / C, 3);
FormulaData A25 = IF(value25a >= 0, 1, 0);
A25.Name = "A25";
FormulaData value20a = EMA((C - EMA(C, 48)) * 100 / C, 3);
FormulaData A20 = IF(value20a >= 0, 1, 0);
A20.Name = "A20";
FormulaData value15a = EMA((C - EMA(C, 36)) * 100 / C, 3);
FormulaData A15 = IF(value15a >= 0, 1, 0);
A15.Name = "A15";
FormulaData value10a = EMA((C - EMA(C, 24)) * 100 / C, 3);
FormulaData A10 = IF(value10a >= 0, 1, 0);
A10.Name = "A10";
FormulaData value5a = EMA((C - EMA(C, 12)) * 100 / C, 3);
FormulaData A5 = IF(value5a >= 0, 1, 0);
A5.Name = "A5";
// Ten flags worth 10 each, so Total runs from 0 to 100; for example seven flags set gives 70. This
// 0–100 range matches the band levels, so Total, TotalA and the strips share one vertical scale.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
// TotalA is a simple 3-bar average of Total and is drawn in red against the black Total line.
FormulaData TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// The strip for the 120-bar flag lies between band1 (100) and band2 (90). The two tracks always
// take these two levels: when A50 is 1, track1 is the upper one, and when A50 is 0 they swap.
// Either way the pair spans the same 10-unit strip.
FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
track1_AR50.Name = "track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
track2_AR50.Name = "track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");

// Two fills over the same strip use complementary conditions, A50 == 1 and A50 == 0, each with its
// own brush, so the strip's colour follows the flag bar by bar.
FormulaData fillrgn_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
fillrgn_1.SetAttrs("Brush#70008000");
FormulaData fillrgn_2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
fillrgn_2.SetAttrs("Brush#70800000");
// Each shorter period repeats this pattern one strip lower: A45 uses band2 and band3, continuing
// down to A5 on band10 and band11 (10 to 0). Longer periods therefore sit higher on the chart.
FormulaData track1_AR45 = IF(A45 == 1, band2,band3);
track1_AR45.Name = "track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
track2_AR45.Name = "track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
fillrgn_3.SetAttrs("Brush#70008000");
FormulaData fillrgn_4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
fillrgn_4.SetAttrs("Brush#70800000");
// The 96-bar flag occupies band3–band4 (80 to 70), with the same track swap and fill pair as
// above.
FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
track1_AR40.Name = "track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
track2_AR40.Name = "track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
fillrgn_5.SetAttrs("Brush#70008000");
FormulaData fillrgn_6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
fillrgn_6.SetAttrs("Brush#70800000");
FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
track1_AR35.Name = "track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
track2_AR35.Name = "track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
fillrgn_7.SetAttrs("Brush#70008000");
FormulaData fillrgn_8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
fillrgn_8.SetAttrs("Brush#70800000");
// The 72-bar flag occupies band5–band6 (60 to 50).
FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
track1_AR30.Name = "track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
track2_AR30.Name = "track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
fillrgn_9.SetAttrs("Brush#70008000");
FormulaData fillrgn_10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
fillrgn_10.SetAttrs("Brush#70800000");
FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
track1_AR25.Name = "track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
track2_AR25.Name = "track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
fillrgn_11.SetAttrs("Brush#70008000");
FormulaData fillrgn_12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
fillrgn_12.SetAttrs("Brush#70800000");
// The 48-bar flag occupies band7–band8 (40 to 30).
FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
fillrgn_13.SetAttrs("Brush#70008000");
FormulaData fillrgn_14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
fillrgn_14.SetAttrs("Brush#70800000");
FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
fillrgn_15.SetAttrs("Brush#70008000");
FormulaData fillrgn_16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
fillrgn_16.SetAttrs("Brush#70800000");
FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
fillrgn_17.SetAttrs("Brush#70008000");
FormulaData fillrgn_18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
fillrgn_18.SetAttrs("Brush#70800000");
// The 12-bar flag takes the lowest strip, band10–band11 (10 to 0), which ends at lowest.
FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData fillrgn_19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
fillrgn_19.SetAttrs("Brush#70008000");
FormulaData fillrgn_20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
fillrgn_20.SetAttrs("Brush#70800000");
// Turns off text display for all twenty track series; Total and TotalA get no such call.
SETTEXTVISIBLE(track1_AR5, false);
SETTEXTVISIBLE(track2_AR5, false);
SETTEXTVISIBLE(track1_AR10, false);
SETTEXTVISIBLE(track2_AR10, false);
SETTEXTVISIBLE(track1_AR15, false);
SETTEXTVISIBLE(track2_AR15, false);
SETTEXTVISIBLE(track1_AR20, false);
SETTEXTVISIBLE(track2_AR20, false);
SETTEXTVISIBLE(track1_AR25, false);
SETTEXTVISIBLE(track2_AR25, false);
SETTEXTVISIBLE(track1_AR30, false);
SETTEXTVISIBLE(track2_AR30, false);
SETTEXTVISIBLE(track1_AR35, false);
SETTEXTVISIBLE(track2_AR35, false);
SETTEXTVISIBLE(track1_AR40, false);
SETTEXTVISIBLE(track2_AR40, false);
SETTEXTVISIBLE(track1_AR45, false);
SETTEXTVISIBLE(track2_AR45, false);
SETTEXTVISIBLE(track1_AR50, false);
SETTEXTVISIBLE(track2_AR50, false);
// Output order is Total and TotalA first, then each strip from the 120-bar period at the top down
// to the 12-bar period at the bottom, each as its two tracks followed by its two fills. The bands,
// the smoothed values and the A flags are used to build these series but are not returned
// themselves.
return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50, track2_AR50, 
                                fillrgn_1, 
                                fillrgn_2,
                                track1_AR45, track2_AR45, 
                                fillrgn_3, 
                                fillrgn_4,
                                track1_AR40, track2_AR40, 
                                fillrgn_5, 
                                fillrgn_6,
                                track1_AR35, track2_AR35, 
                                fillrgn_7, 
                                fillrgn_8,
                                track1_AR30, track2_AR30, 
                                fillrgn_9, 
                                fillrgn_10,
                                track1_AR25, track2_AR25, 
                                fillrgn_11, 
                                fillrgn_12,
                                track1_AR20, track2_AR20, 
                                fillrgn_13, 
                                fillrgn_14,
                                track1_AR15, track2_AR15, 
                                fillrgn_15, 
                                fillrgn_16,
                                track1_AR10, track2_AR10, 
                                fillrgn_17, 
                                fillrgn_18,
                                track1_AR5, track2_AR5, 
                                fillrgn_19, 
                                fillrgn_20,
                }, "");
        }
    }
}
