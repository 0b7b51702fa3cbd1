/*
 * Builds a chart indicator from ten RSI series of the close, with periods 6 to 60 in steps of 6,
 * each tested against 50. The results are combined two ways: summed into a Total line on a 0 to
 * 100 scale, and drawn as ten stacked horizontal strips between fixed levels. The period 60 strip
 * sits at the top and the period 6 strip at the bottom. Run computes everything from the provider
 * it is given, and only the series listed in the returned package are handed back.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Placed in the HK category; all work happens in Run, and the class holds no fields of its
    /// own.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_RSI_6_Thru_60() : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider passed to Run before any series is computed from it.
            DataProvider = DP;

            // Periods run 6, 12, up to 60, while the variable suffixes run 5 to 50. The A flags,
            // tracks and fills below are keyed on the suffix, not the period.
            var PlotRSI5 = RSI(CLOSE, 6);
            PlotRSI5.Name = "PlotRSI5";

            var PlotRSI10 = RSI(CLOSE, 12);
            PlotRSI10.Name = "PlotRSI10";

            var PlotRSI15 = RSI(CLOSE, 18);
            PlotRSI15.Name = "PlotRSI15";

            var PlotRSI20 = RSI(CLOSE, 24);
            PlotRSI20.Name = "PlotRSI20";

            var PlotRSI25 = RSI(CLOSE, 30);
            PlotRSI25.Name = "PlotRSI25";

            var PlotRSI30 = RSI(CLOSE, 36);
            PlotRSI30.Name = "PlotRSI30";

            var PlotRSI35 = RSI(CLOSE, 42);
            PlotRSI35.Name = "PlotRSI35";

            var PlotRSI40 = RSI(CLOSE, 48);
            PlotRSI40.Name = "PlotRSI40";

            var PlotRSI45 = RSI(CLOSE, 54);
            PlotRSI45.Name = "PlotRSI45";

            var PlotRSI50 = RSI(CLOSE, 60);
            PlotRSI50.Name = "PlotRSI50";

//*******************************************************
FormulaData width = 11;
width.Name = "width";
FormulaData lowest = 0;
lowest.Name = "lowest";
// 111-1 evaluates to 110, the top of the grid.
FormulaData highest = 111-1;
highest.Name = "highest";
var BandWidth = (highest-lowest)/width;
BandWidth.Name = "BandWidth";

// Each band steps down by BandWidth from the one above: band1 = 110 - 10 = 100, band2 = 90, and so
// on down to band11 = 0. That gives ten strips, each 10 high, between consecutive bands.
var band1 = (highest-BandWidth);
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
var band2 = (band1-BandWidth);
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
var band3 = (band2-BandWidth);
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
var band4 = (band3-BandWidth);
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
var band5 = (band4-BandWidth);
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
var band6 = (band5-BandWidth);
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
var band7= (band6-BandWidth);
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
var band8 = (band7-BandWidth);
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
var band9 = (band8-BandWidth);
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
var band10 = (band9-BandWidth);
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
var band11 = (band10-BandWidth);
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");

// Each A series passes IF the test PlotRSI >= 50 and the values 1 and 0. A reading of exactly 50
// satisfies the test.
var A5 = IF((PlotRSI5 >= 50), 1, 0);
A5.Name = "A5";

var A10 = IF((PlotRSI10 >= 50), 1, 0);
A10.Name = "A10";

var A15 = IF((PlotRSI15 >= 50), 1, 0);
A15.Name = "A15";

var A20 = IF((PlotRSI20 >= 50), 1, 0);
A20.Name = "A20";

var A25 = IF((PlotRSI25 >= 50), 1, 0);
A25.Name = "A25";

var A30 = IF((PlotRSI30 >= 50), 1, 0);
A30.Name = "A30";

var A35 = IF((PlotRSI35 >= 50), 1, 0);
A35.Name = "A35";

var A40 = IF((PlotRSI40 >= 50), 1, 0);
A40.Name = "A40";

var A45 = IF((PlotRSI45 >= 50), 1, 0);
A45.Name = "A45";

var A50 = IF((PlotRSI50 >= 50), 1, 0);
A50.Name = "A50";
//**********************************
var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

// TotalA passes Total and 3 to MA and is drawn in red beside the black Total.
var TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");

// The top strip, between band1 (100) and band2 (90), belongs to A50. track1 and track2 receive
// band1 and band2 in opposite argument order under the same A50 == 1 test, so editing one without
// the other changes which edge each track follows.
var track1_AR50 = IF(A50 == 1, band1, band2);
track1_AR50.Name = "track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
var track2_AR50 = IF(A50 == 1, band2, band1);
track2_AR50.Name = "track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
// Both FILLRGN calls share the same two tracks and differ only in the test, A50 == 1 versus A50 ==
// 0. The green or red fill therefore depends on A50 alone.
var FAR50U = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
FAR50U.SetAttrs("Brush#70008000"); //green

var FAR50D = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
FAR50D.SetAttrs("Brush#70800000"); //red
//******************************
var track1_AR45 = IF(A45 == 1, band2, band3);
track1_AR45.Name = "track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
var track2_AR45 = IF(A45 == 1, band3, band2);
track2_AR45.Name = "track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
var FAR45U = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
FAR45U.SetAttrs("Brush#70008000"); //green

var FAR45D = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
FAR45D.SetAttrs("Brush#70800000"); //red
//***********************************************RSI40**
var track1_AR40 = IF(A40 == 1, band3, band4);
track1_AR40.Name = "track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
var track2_AR40 = IF(A40 == 1, band4, band3);
track2_AR40.Name = "track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
var FAR40U = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
FAR40U.SetAttrs("Brush#70008000"); //green

var FAR40D = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
FAR40D.SetAttrs("Brush#70800000"); //red
//***********************************************RSI35**
var track1_AR35 = IF(A35 == 1, band4, band5);
track1_AR35.Name = "track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
var track2_AR35 = IF(A35 == 1, band5, band4);
track2_AR35.Name = "track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
var FAR35U = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
FAR35U.SetAttrs("Brush#70008000"); //green

var FAR35D = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
FAR35D.SetAttrs("Brush#70800000"); //red
//***********************************************RSI30**
var track1_AR30 = IF(A30 == 1, band5, band6);
track1_AR30.Name = "track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
var track2_AR30 = IF(A30 == 1, band6, band5);
track2_AR30.Name = "track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
var FAR30U = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
FAR30U.SetAttrs("Brush#70008000"); //green

var FAR30D = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
FAR30D.SetAttrs("Brush#70800000"); //red
//***********************************************RSI25**
var track1_AR25 = IF(A25 == 1, band6, band7);
track1_AR25.Name = "track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
var track2_AR25 = IF(A25 == 1, band7, band6);
track2_AR25.Name = "track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
var FAR25U = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
FAR25U.SetAttrs("Brush#70008000"); //green

var FAR25D = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
FAR25D.SetAttrs("Brush#70800000"); //red
//***********************************************RSI20**
var track1_AR20 = IF(A20 == 1, band7, band8);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
var track2_AR20 = IF(A20 == 1, band8, band7);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
var FAR20U = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
FAR20U.SetAttrs("Brush#70008000"); //green

var FAR20D = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
FAR20D.SetAttrs("Brush#70800000"); //red
//***********************************************RSI15**
var track1_AR15 = IF(A15 == 1, band8, band9);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 = IF(A15 == 1, band9, band8);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
var FAR15U = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
FAR15U.SetAttrs("Brush#70008000"); //green

var FAR15D = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
FAR15D.SetAttrs("Brush#70800000"); //red
//***********************************************RSI10**
var track1_AR10 = IF(A10 == 1, band9, band10);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 = IF(A10 == 1, band10, band9);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
var FAR10U = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
FAR10U.SetAttrs("Brush#70008000"); //green

var FAR10D = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
FAR10D.SetAttrs("Brush#70800000"); //red
//***********************************************RSI05**
var track1_AR5 = IF(A5 == 1, band10, band11);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 = IF(A5 == 1, band11, band10);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
var FAR5U = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
FAR5U.SetAttrs("Brush#70008000"); //green

var FAR5D = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
FAR5D.SetAttrs("Brush#70800000"); //red

// SETTEXTVISIBLE is called with false for both tracks of every strip, one pair per strip. A new
// strip needs its own pair of calls here.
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

            // Package order is Total, TotalA, then for each strip from A50 down to A5: track1,
            // track2, the A == 1 fill and the A == 0 fill. The bands and RSI series reach the
            // chart only through the tracks and fills built from them.
            return new FormulaPackage(new FormulaData[] {Total,
		   TotalA,

track1_AR50,
track2_AR50,
FAR50U,
FAR50D,

track1_AR45,
track2_AR45,
FAR45U,
FAR45D,

track1_AR40,
track2_AR40,
FAR40U,
FAR40D,

track1_AR35,
track2_AR35,
FAR35U,
FAR35D,

track1_AR30,
track2_AR30,
FAR30U,
FAR30D,

track1_AR25,
track2_AR25,
FAR25U,
FAR25D,

track1_AR20,
track2_AR20,
FAR20U,
FAR20D,

track1_AR15,
track2_AR15,
FAR15U,
FAR15D,

track1_AR10,
track2_AR10,
FAR10U,
FAR10D,

track1_AR5,
track2_AR5,
FAR5U,
FAR5D}, "");
        }

/// <summary>
/// Fixed display name, Bands, independent of any data.
/// </summary>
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

  }
}
