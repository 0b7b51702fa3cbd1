/*
 * Computes a CCI-style ratio on the typical price over seven periods, from 3 to 55 bars, and keeps
 * only its sign. Each sign becomes a horizontal strip between two adjacent fixed bands, and a
 * summed score line is drawn over the strips. The band levels and the score use the same 14.28
 * step, so the score lands on band levels. Only the score, its average, the tracks and the fills
 * are returned for plotting.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI : FormulaBase
    {
        public HK_Oracle_Bands_CCI()
        {
        }

        /// <summary>
        /// The provider is assigned before any price series is built below.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
this.DataProvider = DP;
FormulaData width = 8;
width.Name = "width";

FormulaData lowest = 0;
lowest.Name = "lowest";

FormulaData highest = 114.24;
highest.Name = "highest";

// Splitting 0 to 114.24 into 8 steps gives a BandWidth of 14.28, the same factor Total uses below.
FormulaData BandWidth = (highest - lowest) / width;
BandWidth.Name = "BandWidth";

// Each band sits one step under the last: band1 is 99.96, band2 is 85.68, and so on down to band8
// at 0. Neighbouring bands bound one strip per period.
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

// The typical price of each bar is the input to all seven flags.
FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
TYP.Name = "TYP";

// Only the sign of the 3-bar ratio is kept: the flag is 1 when the ratio is zero or positive and 0
// otherwise. The same pattern repeats for 5, 8, 13, 21, 34 and 55 bars.
FormulaData A3 = IF((TYP - MA(TYP, 3)) / (0.015 * AVEDEV(TYP, 3)) >= 0, 1, 0);
A3.Name = "A3";

FormulaData A5 = IF((TYP - MA(TYP, 5)) / (0.015 * AVEDEV(TYP, 5)) >= 0, 1, 0);
A5.Name = "A5";

FormulaData A8 = IF((TYP - MA(TYP, 8)) / (0.015 * AVEDEV(TYP, 8)) >= 0, 1, 0);
A8.Name = "A8";

FormulaData A13 = IF((TYP - MA(TYP, 13)) / (0.015 * AVEDEV(TYP, 13)) >= 0, 1, 0);
A13.Name = "A13";

FormulaData A21 = IF((TYP - MA(TYP, 21)) / (0.015 * AVEDEV(TYP, 21)) >= 0, 1, 0);
A21.Name = "A21";

FormulaData A34 = IF((TYP - MA(TYP, 34)) / (0.015 * AVEDEV(TYP, 34)) >= 0, 1, 0);
A34.Name = "A34";

FormulaData A55 = IF((TYP - MA(TYP, 55)) / (0.015 * AVEDEV(TYP, 55)) >= 0, 1, 0);
A55.Name = "A55";

FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 14.28;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");

// A three-bar moving average of the score, drawn in red.
FormulaData TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");

// For period 3 the tracks sit on band1 and band2. When A3 is 1, track1 takes the upper band;
// otherwise the two swap, so the pair always spans the same strip. Each longer period moves one
// band lower.
FormulaData track1_AR3 = IF(A3 == 1, band1, band2);
track1_AR3.Name = "track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");

FormulaData track2_AR3 = IF(A3 == 1, band2, band1);
track2_AR3.Name = "track2_AR3";
track2_AR3.SetAttrs("width2,ColorBlack");

// Fills between the two tracks on bars where A3 is 1, using one brush.
FormulaData FILLRGN3_ = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
FILLRGN3_.SetAttrs("Brush#70008000");

// The matching fill for bars where A3 is 0 uses the other brush, so each bar's strip gets one of
// the two brushes.
FormulaData FILLRGN3__1 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
FILLRGN3__1.SetAttrs("Brush#70800000");

FormulaData track1_AR5 = IF(A5 == 1, band2, band3);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");

FormulaData track2_AR5 = IF(A5 == 1, band3, band2);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");

FormulaData FILLRGN5_ = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
FILLRGN5_.SetAttrs("Brush#70008000");

FormulaData FILLRGN5__1 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
FILLRGN5__1.SetAttrs("Brush#70800000");

FormulaData track1_AR8 = IF(A8 == 1, band3, band4);
track1_AR8.Name = "track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");

FormulaData track2_AR8 = IF(A8 == 1, band4, band3);
track2_AR8.Name = "track2_AR8";
track2_AR8.SetAttrs("width2,ColorBlack");

FormulaData FILLRGN8_ = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
FILLRGN8_.SetAttrs("Brush#70008000");

FormulaData FILLRGN8__1 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
FILLRGN8__1.SetAttrs("Brush#70800000");

FormulaData track1_AR13 = IF(A13 == 1, band4, band5);
track1_AR13.Name = "track1_AR13";
track1_AR13.SetAttrs("width2,ColorBlack");

FormulaData track2_AR13 = IF(A13 == 1, band5, band4);
track2_AR13.Name = "track2_AR13";
track2_AR13.SetAttrs("width2,ColorBlack");

FormulaData FILLRGN13_ = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
FILLRGN13_.SetAttrs("Brush#70008000");

FormulaData FILLRGN13__1 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
FILLRGN13__1.SetAttrs("Brush#70800000");

FormulaData track1_AR21 = IF(A21 == 1, band5, band6);
track1_AR21.Name = "track1_AR21";
track1_AR21.SetAttrs("width2,ColorBlack");

FormulaData track2_AR21 = IF(A21 == 1, band6, band5);
track2_AR21.Name = "track2_AR21";
track2_AR21.SetAttrs("width2,ColorBlack");

FormulaData FILLRGN21_ = FILLRGN(A21 == 1, track1_AR21, track2_AR21);
FILLRGN21_.SetAttrs("Brush#70008000");

FormulaData FILLRGN21__1 = FILLRGN(A21 == 0, track1_AR21, track2_AR21);
FILLRGN21__1.SetAttrs("Brush#70800000");

FormulaData track1_AR34 = IF(A34 == 1, band6, band7);
track1_AR34.Name = "track1_AR34";
track1_AR34.SetAttrs("width2,ColorBlack");

FormulaData track2_AR34 = IF(A34 == 1, band7, band6);
track2_AR34.Name = "track2_AR34";
track2_AR34.SetAttrs("width2,ColorBlack");

FormulaData FILLRGN34_ = FILLRGN(A34 == 1, track1_AR34, track2_AR34);
FILLRGN34_.SetAttrs("Brush#70008000");

FormulaData FILLRGN34__1 = FILLRGN(A34 == 0, track1_AR34, track2_AR34);
FILLRGN34__1.SetAttrs("Brush#70800000");

// The lowest strip, between 14.28 and 0, is driven by the 55-bar flag.
FormulaData track1_AR55 = IF(A55 == 1, band7, band8);
track1_AR55.Name = "track1_AR55";
track1_AR55.SetAttrs("width2,ColorBlack");

FormulaData track2_AR55 = IF(A55 == 1, band8, band7);
track2_AR55.Name = "track2_AR55";
track2_AR55.SetAttrs("width2,ColorBlack");

FormulaData FILLRGN55_ = FILLRGN(A55 == 1, track1_AR55, track2_AR55);
FILLRGN55_.SetAttrs("Brush#70008000");

FormulaData FILLRGN55__1 = FILLRGN(A55 == 0, track1_AR55, track2_AR55);
FILLRGN55__1.SetAttrs("Brush#70800000");

// Hides the text of the fourteen track lines; they are still returned and bound the fills.
SETTEXTVISIBLE(track1_AR3, false);

SETTEXTVISIBLE(track2_AR3, false);

SETTEXTVISIBLE(track1_AR5, false);

SETTEXTVISIBLE(track2_AR5, false);

SETTEXTVISIBLE(track1_AR8, false);

SETTEXTVISIBLE(track2_AR8, false);

SETTEXTVISIBLE(track1_AR13, false);

SETTEXTVISIBLE(track2_AR13, false);

SETTEXTVISIBLE(track1_AR21, false);

SETTEXTVISIBLE(track2_AR21, false);

SETTEXTVISIBLE(track1_AR34, false);

SETTEXTVISIBLE(track2_AR34, false);

SETTEXTVISIBLE(track1_AR55, false);

SETTEXTVISIBLE(track2_AR55, false);

            // The band levels, TYP and the flags are left out of the package, so they serve only
            // as intermediates.
            return new FormulaPackage(new[] {Total, TotalA, track1_AR3, track2_AR3, FILLRGN3_, FILLRGN3__1, track1_AR5, track2_AR5, FILLRGN5_, FILLRGN5__1, track1_AR8, track2_AR8, FILLRGN8_, FILLRGN8__1, track1_AR13, track2_AR13, FILLRGN13_, FILLRGN13__1, track1_AR21, track2_AR21, FILLRGN21_, FILLRGN21__1, track1_AR34, track2_AR34, FILLRGN34_, FILLRGN34__1, track1_AR55, track2_AR55, FILLRGN55_, FILLRGN55__1}, "");
        }
        /// <summary>
        /// The short name is "Bands", and Description is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
