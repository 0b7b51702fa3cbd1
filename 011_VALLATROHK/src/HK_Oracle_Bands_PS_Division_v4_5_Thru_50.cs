/*
 * Builds a chart indicator that scores trend direction over ten linear-regression lookbacks, 5 to
 * 50 bars in steps of 5, and draws one horizontal strip per lookback. For each lookback, the slope
 * of the close is divided by the close and compared with its own 3-bar average. Whichever
 * condition held more recently, above or below that average, sets a Long flag of 1 or 0. The ten
 * flags are summed and scaled into Total, then smoothed into TotalA. Each flag also picks the fill
 * of its own 10-unit row on a fixed 0 to 110 scale, and everything is built in one Run call and
 * returned as a single package.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Takes no settings; every period, average length and band value is fixed inside Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v4_5_Thru_50() : base()
        {
        }
        /// <summary>
        /// Builds every series from the provider's data in one pass and returns them together, so
        /// nothing is kept between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider first, before any series such as C is read below.
            DataProvider = DP;
// Slope of a linear regression of the close over 5 bars, divided by the close so each lookback
// gives a value relative to the price level rather than in price units.
var Var5 = (SLOPELR(C, 5)) / C;
Var5.Name = "Var5";
// A5 and B5 are true on bars where Var5 is strictly above or strictly below its 3-bar average; a
// bar equal to the average sets neither, and no bar can set both.
var A5 = Var5 > MA(Var5, 3);
A5.Name = "A5";
var B5 = Var5 < MA(Var5, 3);
B5.Name = "B5";
// Long5 is 1 when A5 held more recently than B5. For example, if Var5 was above its average 2 bars
// ago and below it 6 bars ago, BARSSINCE gives 2 and 6, so Long5 is 1. Equal counts give 0 for
// both Long5 and Short5, and such bars count as 0 in Total and fall under the down fill below.
var Long5 = (BARSSINCE(A5)) < (BARSSINCE(B5));
Long5.Name = "Long5";
Long5.SetAttrs("ColorGreen");
var Short5 = (BARSSINCE(A5)) > (BARSSINCE(B5));
Short5.Name = "Short5";
Short5.SetAttrs("ColorRed");
// The same steps repeat for each lookback from 10 to 50; only the period given to SLOPELR changes,
// while the 3-bar average length stays fixed.
var Var10 = (SLOPELR(C, 10)) / C;
Var10.Name = "Var10";
var A10 = Var10 > MA(Var10, 3);
A10.Name = "A10";
var B10 = Var10 < MA(Var10, 3);
B10.Name = "B10";
var Long10 = (BARSSINCE(A10)) < (BARSSINCE(B10));
Long10.Name = "Long10";
Long10.SetAttrs("ColorGreen");
var Short10 = (BARSSINCE(A10)) > (BARSSINCE(B10));
Short10.Name = "Short10";
Short10.SetAttrs("ColorRed");
var Var15 = (SLOPELR(C, 15)) / C;
Var15.Name = "Var15";
var A15 = Var15 > MA(Var15, 3);
A15.Name = "A15";
var B15 = Var15 < MA(Var15, 3);
B15.Name = "B15";
var Long15 = (BARSSINCE(A15)) < (BARSSINCE(B15));
Long15.Name = "Long15";
Long15.SetAttrs("ColorGreen");
var Short15 = (BARSSINCE(A15)) > (BARSSINCE(B15));
Short15.Name = "Short15";
Short15.SetAttrs("ColorRed");
var Var20 = (SLOPELR(C, 20)) / C;
Var20.Name = "Var20";
var A20 = Var20 > MA(Var20, 3);
A20.Name = "A20";
var B20 = Var20 < MA(Var20, 3);
B20.Name = "B20";
var Long20 = (BARSSINCE(A20)) < (BARSSINCE(B20));
Long20.Name = "Long20";
Long20.SetAttrs("ColorGreen");
var Short20 = (BARSSINCE(A20)) > (BARSSINCE(B20));
Short20.Name = "Short20";
Short20.SetAttrs("ColorRed");
var Var25 = (SLOPELR(C, 25)) / C;
Var25.Name = "Var25";
var A25 = Var25 > MA(Var25, 3);
A25.Name = "A25";
var B25 = Var25 < MA(Var25, 3);
B25.Name = "B25";
var Long25 = (BARSSINCE(A25)) < (BARSSINCE(B25));
Long25.Name = "Long25";
Long25.SetAttrs("ColorGreen");
var Short25 = (BARSSINCE(A25)) > (BARSSINCE(B25));
Short25.Name = "Short25";
Short25.SetAttrs("ColorRed");
var Var30 = (SLOPELR(C, 30)) / C;
Var30.Name = "Var30";
var A30 = Var30 > MA(Var30, 3);
A30.Name = "A30";
var B30 = Var30 < MA(Var30, 3);
B30.Name = "B30";
var Long30 = (BARSSINCE(A30)) < (BARSSINCE(B30));
Long30.Name = "Long30";
Long30.SetAttrs("ColorGreen");
var Short30 = (BARSSINCE(A30)) > (BARSSINCE(B30));
Short30.Name = "Short30";
Short30.SetAttrs("ColorRed");
var Var35 = (SLOPELR(C, 35)) / C;
Var35.Name = "Var35";
var A35 = Var35 > MA(Var35, 3);
A35.Name = "A35";
var B35 = Var35 < MA(Var35, 3);
B35.Name = "B35";
var Long35 = (BARSSINCE(A35)) < (BARSSINCE(B35));
Long35.Name = "Long35";
Long35.SetAttrs("ColorGreen");
var Short35 = (BARSSINCE(A35)) > (BARSSINCE(B35));
Short35.Name = "Short35";
Short35.SetAttrs("ColorRed");
var Var40 = (SLOPELR(C, 40)) / C;
Var40.Name = "Var40";
var A40 = Var40 > MA(Var40, 3);
A40.Name = "A40";
var B40 = Var40 < MA(Var40, 3);
B40.Name = "B40";
var Long40 = (BARSSINCE(A40)) < (BARSSINCE(B40));
Long40.Name = "Long40";
Long40.SetAttrs("ColorGreen");
var Short40 = (BARSSINCE(A40)) > (BARSSINCE(B40));
Short40.Name = "Short40";
Short40.SetAttrs("ColorRed");
var Var45 = (SLOPELR(C, 45)) / C;
Var45.Name = "Var45";
var A45 = Var45 > MA(Var45, 3);
A45.Name = "A45";
var B45 = Var45 < MA(Var45, 3);
B45.Name = "B45";
var Long45 = (BARSSINCE(A45)) < (BARSSINCE(B45));
Long45.Name = "Long45";
Long45.SetAttrs("ColorGreen");
var Short45 = (BARSSINCE(A45)) > (BARSSINCE(B45));
Short45.Name = "Short45";
Short45.SetAttrs("ColorRed");
var Var50 = (SLOPELR(C, 50)) / C;
Var50.Name = "Var50";
var A50 = Var50 > MA(Var50, 3);
A50.Name = "A50";
var B50 = Var50 < MA(Var50, 3);
B50.Name = "B50";
var Long50 = (BARSSINCE(A50)) < (BARSSINCE(B50));
Long50.Name = "Long50";
Long50.SetAttrs("ColorGreen");
var Short50 = (BARSSINCE(A50)) > (BARSSINCE(B50));
Short50.Name = "Short50";
Short50.SetAttrs("ColorRed");
// Sums the ten 0-or-1 flags and scales the result by 10, so Total runs from 0 to 100. With 7 of 10
// lookbacks long, Total is 70. The == 1 and == 0 tests below rely on each flag being exactly 1 or
// 0 in the same way.
var Total = (((((((((Long5+Long10)+Long15)+Long20)+Long25)+Long30)+Long35)+Long40)+Long45)+Long50) * 10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
// 3-bar moving average of Total, drawn beside it as a smoothed line.
var TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// width, lowest and highest are constant series that fix the strip layout on a 0 to 110 scale,
// independent of price.
var width = (FormulaData)11;
width.Name = "width";
var lowest = (FormulaData)0;
lowest.Name = "lowest";
var highest = (FormulaData)110;
highest.Name = "highest";
// (110 - 0) / 11 = 10, which is the height of each row.
var BandWidth = (highest-lowest)/width;
BandWidth.Name = "BandWidth";
// Each band steps one BandWidth below the previous one: band1 is 100, band2 is 90, and so on down
// to band11 at 0. The top strip line therefore sits at Total's maximum of 100.
var band1 = highest-BandWidth;
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
var band2 = band1-BandWidth;
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
var band3 = band2-BandWidth;
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
var band4 = band3-BandWidth;
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
var band5 = band4-BandWidth;
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
var band6 = band5-BandWidth;
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
var band7 = band6-BandWidth;
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
var band8 = band7-BandWidth;
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
var band9 = band8-BandWidth;
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
var band10 = band9-BandWidth;
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
var band11 = band10-BandWidth;
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");
// Each lookback owns the row between two adjacent bands. The 5-bar lookback uses band1 and band2
// (100 to 90), and the 50-bar lookback uses band10 and band11 (10 to 0). track1 takes the upper
// band when Long5 is 1 and the lower one otherwise, and track2 takes the other. The pair always
// bounds the same row; only their order flips.
var track1_Long5 = IF(Long5 == 1, band1, band2);
track1_Long5.Name = "track1_Long5";
track1_Long5.SetAttrs(" width2,ColorBlack");
var track2_Long5 = IF(Long5 == 1, band2, band1);
track2_Long5.Name = "track2_Long5";
track2_Long5.SetAttrs(" width2,ColorBlack");
// Both fills span the same row, and the condition picks which one applies on each bar: the first
// brush where Long5 is 1 and the second where it is 0. Each bar of the row gets exactly one of the
// two.
var FillUpLong5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
FillUpLong5.SetAttrs("Brush#70008000");
var FillDownLong5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
FillDownLong5.SetAttrs("Brush#70800000");
var track1_Long10 = IF(Long10 == 1, band2, band3);
track1_Long10.Name = "track1_Long10";
track1_Long10.SetAttrs(" width2,ColorBlack");
var track2_Long10 = IF(Long10 == 1, band3, band2);
track2_Long10.Name = "track2_Long10";
track2_Long10.SetAttrs(" width2,ColorBlack");
var FillUpLong10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
FillUpLong10.SetAttrs("Brush#70008000");
var FillDownLong10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
FillDownLong10.SetAttrs("Brush#70800000");
var track1_Long15 = IF(Long15 == 1, band3, band4);
track1_Long15.Name = "track1_Long15";
track1_Long15.SetAttrs(" width2,ColorBlack");
var track2_Long15 = IF(Long15 == 1, band4, band3);
track2_Long15.Name = "track2_Long15";
track2_Long15.SetAttrs(" width2,ColorBlack");
var FillUpLong15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
FillUpLong15.SetAttrs("Brush#70008000");
var FillDownLong15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
FillDownLong15.SetAttrs("Brush#70800000");
var track1_Long20 = IF(Long20 == 1, band4, band5);
track1_Long20.Name = "track1_Long20";
track1_Long20.SetAttrs(" width2,ColorBlack");
var track2_Long20 = IF(Long20 == 1, band5, band4);
track2_Long20.Name = "track2_Long20";
track2_Long20.SetAttrs(" width2,ColorBlack");
var FillUpLong20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
FillUpLong20.SetAttrs("Brush#70008000");
var FillDownLong20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
FillDownLong20.SetAttrs("Brush#70800000");
var track1_Long25 = IF(Long25 == 1, band5, band6);
track1_Long25.Name = "track1_Long25";
track1_Long25.SetAttrs(" width2,ColorBlack");
var track2_Long25 = IF(Long25 == 1, band6, band5);
track2_Long25.Name = "track2_Long25";
track2_Long25.SetAttrs(" width2,ColorBlack");
var FillUpLong25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
FillUpLong25.SetAttrs("Brush#70008000");
var FillDownLong25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
FillDownLong25.SetAttrs("Brush#70800000");
var track1_Long30 = IF(Long30 == 1, band6, band7);
track1_Long30.Name = "track1_Long30";
track1_Long30.SetAttrs(" width2,ColorBlack");
var track2_Long30 = IF(Long30 == 1, band7, band6);
track2_Long30.Name = "track2_Long30";
track2_Long30.SetAttrs(" width2,ColorBlack");
var FillUpLong30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
FillUpLong30.SetAttrs("Brush#70008000");
var FillDownLong30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
FillDownLong30.SetAttrs("Brush#70800000");
var track1_Long35 = IF(Long35 == 1, band7, band8);
track1_Long35.Name = "track1_Long35";
track1_Long35.SetAttrs(" width2,ColorBlack");
var track2_Long35 = IF(Long35 == 1, band8, band7);
track2_Long35.Name = "track2_Long35";
track2_Long35.SetAttrs(" width2,ColorBlack");
var FillUpLong35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
FillUpLong35.SetAttrs("Brush#70008000");
var FillDownLong35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
FillDownLong35.SetAttrs("Brush#70800000");
var track1_Long40 = IF(Long40 == 1, band8, band9);
track1_Long40.Name = "track1_Long40";
track1_Long40.SetAttrs(" width2,ColorBlack");
var track2_Long40 = IF(Long40 == 1, band9, band8);
track2_Long40.Name = "track2_Long40";
track2_Long40.SetAttrs(" width2,ColorBlack");
var FillUpLong40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
FillUpLong40.SetAttrs("Brush#70008000");
var FillDownLong40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
FillDownLong40.SetAttrs("Brush#70800000");
var track1_Long45 = IF(Long45 == 1, band9, band10);
track1_Long45.Name = "track1_Long45";
track1_Long45.SetAttrs(" width2,ColorBlack");
var track2_Long45 = IF(Long45 == 1, band10, band9);
track2_Long45.Name = "track2_Long45";
track2_Long45.SetAttrs(" width2,ColorBlack");
var FillUpLong45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
FillUpLong45.SetAttrs("Brush#70008000");
var FillDownLong45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
FillDownLong45.SetAttrs("Brush#70800000");
// Last row, from band10 at 10 down to band11 at 0, for the 50-bar lookback; band11 is used only
// here.
var track1_Long50 = IF(Long50 == 1, band10, band11);
track1_Long50.Name = "track1_Long50";
track1_Long50.SetAttrs(" width2,ColorBlack");
var track2_Long50 = IF(Long50 == 1, band11, band10);
track2_Long50.Name = "track2_Long50";
track2_Long50.SetAttrs(" width2,ColorBlack");
var FillUpLong50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
FillUpLong50.SetAttrs("Brush#70008000");
var FillDownLong50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
FillDownLong50.SetAttrs("Brush#70800000");
// Turns off text display for all twenty track series; the fills and the Total and TotalA lines are
// not changed by these calls.
SETTEXTVISIBLE(track1_Long5,false);
SETTEXTVISIBLE(track2_Long5,false);
SETTEXTVISIBLE(track1_Long10,false);
SETTEXTVISIBLE(track2_Long10,false);
SETTEXTVISIBLE(track1_Long15,false);
SETTEXTVISIBLE(track2_Long15,false);
SETTEXTVISIBLE(track1_Long20,false);
SETTEXTVISIBLE(track2_Long20,false);
SETTEXTVISIBLE(track1_Long25,false);
SETTEXTVISIBLE(track2_Long25,false);
SETTEXTVISIBLE(track1_Long30,false);
SETTEXTVISIBLE(track2_Long30,false);
SETTEXTVISIBLE(track1_Long35,false);
SETTEXTVISIBLE(track2_Long35,false);
SETTEXTVISIBLE(track1_Long40,false);
SETTEXTVISIBLE(track2_Long40,false);
SETTEXTVISIBLE(track1_Long45,false);
SETTEXTVISIBLE(track2_Long45,false);
SETTEXTVISIBLE(track1_Long50,false);
SETTEXTVISIBLE(track2_Long50,false);
// Total and TotalA come first, followed by track1, track2, the up fill and the down fill for each
// lookback in ascending order, 42 series in all. Anyone reading the package by position depends on
// this order.
return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_Long5,track2_Long5,FillUpLong5,FillDownLong5,track1_Long10,track2_Long10,FillUpLong10,FillDownLong10,track1_Long15,track2_Long15,FillUpLong15,FillDownLong15,track1_Long20,track2_Long20,FillUpLong20,FillDownLong20,track1_Long25,track2_Long25,FillUpLong25,FillDownLong25,track1_Long30,track2_Long30,FillUpLong30,FillDownLong30,track1_Long35,track2_Long35,FillUpLong35,FillDownLong35,track1_Long40,track2_Long40,FillUpLong40,FillDownLong40,track1_Long45,track2_Long45,FillUpLong45,FillDownLong45,track1_Long50,track2_Long50,FillUpLong50,FillDownLong50}, "");        }
        /// <summary>
        /// Display name the host shows for this indicator; Description below is left empty.
        /// </summary>
        public override String LongName { get { return "Bands"; } }
        public override String Description { get { return ""; } }
    }
}
