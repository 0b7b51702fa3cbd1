/*
 * Builds a chart formula that turns one RAW series into ten 0/1 flags, sums them into a 0 to 100
 * score, and draws one horizontal row per flag on a fixed 0 to 110 scale. Run first computes RAW.
 * It then tests the EMA of RAW at periods 4, 8 and so on up to 40. Each flag feeds a pair of
 * band-edge tracks and two conditional fill series. The bands are constants derived from lowest,
 * highest and width, so the rows never move with the data. Only the score, its length-3 companion,
 * and the track and fill series are returned; RAW, the flags and the bands stay internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")] 
	public class HK_Oracle_Bands_Force_Index_4_Thru_40 : FormulaBase
	{
public HK_Oracle_Bands_Force_Index_4_Thru_40()
        {
            
        }

/// <summary>
/// Run builds every series from DP in one pass and keeps no state between calls apart from the
/// DataProvider assignment.
/// </summary>
public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
{
DataProvider=DP;
// RAW is the product of V and the one-step difference of C; it is the only input to every flag
// below.
var RAW = V * (C-REF(C,1));
RAW.Name="RAW";
// Flag names do not equal their EMA periods: A5 uses 4, each next flag adds 4, and A50 ends at 40.
// Each flag takes 1 or 0 from a >= 0 test on its average, so an average of exactly zero passes the
// test.
var A5 = IF(EMA(RAW, 4) >= 0 , 1 , 0);
A5.Name="A5";
var A10 = IF(EMA(RAW, 8) >= 0 , 1 , 0);
A10.Name="A10";
var A15 = IF(EMA(RAW, 12) >= 0 , 1 , 0);
A15.Name="A15";
var A20 = IF(EMA(RAW, 16) >= 0 , 1 , 0);
A20.Name="A20";
var A25 = IF(EMA(RAW, 20) >= 0 , 1 , 0);
A25.Name="A25";
var A30 = IF(EMA(RAW, 24) >= 0 , 1 , 0);
A30.Name="A30";
var A35 = IF(EMA(RAW, 28) >= 0 , 1 , 0);
A35.Name="A35";
var A40 = IF(EMA(RAW, 32) >= 0 , 1 , 0);
A40.Name="A40";
var A45 = IF(EMA(RAW, 36) >= 0 , 1 , 0);
A45.Name="A45";
var A50 = IF(EMA(RAW, 40) >= 0 , 1 , 0);
A50.Name="A50";
// Ten 0/1 flags times 10 give 0 to 100 in steps of 10; for example, seven averages at or above
// zero yield 70.
var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
 Total.Name="Total";
 Total.SetAttrs("Width2,ColorBlack");
// TotalA is derived from Total with length 3 and is returned beside it with a different colour
// attribute.
var TotalA = MA(Total,3);
 TotalA.Name="TotalA";
 TotalA.SetAttrs("Width2,ColorRed");
// width, lowest and highest are constants, so every band below is a flat line.
FormulaData width = 11;
 width.Name="width";
FormulaData lowest = 0;
 lowest.Name="lowest";
FormulaData highest = 110;
 highest.Name="highest";
// With highest 110, lowest 0 and width 11, AR is 10, so the bands step down through 100, 90 and so
// on, and band11 lands exactly on lowest at 0. Changing width changes AR but not the count of
// eleven bands.
var AR = (highest-lowest)/width;
 AR.Name="BandWidth";
var band1 = highest-AR;
 band1.Name="band1";
 band1.SetAttrs("Width2,ColorBlack");
var band2 = band1-AR;
 band2.Name="band2";
 band2.SetAttrs("Width2,ColorBlack");
var band3 = band2-AR;
 band3.Name="band3";
 band3.SetAttrs("Width2,ColorBlack");
var band4 = band3-AR;
 band4.Name="band4";
 band4.SetAttrs("Width2,ColorBlack");
var band5 = band4-AR;
 band5.Name="band5";
 band5.SetAttrs("Width2,ColorBlack");
var band6 = band5-AR;
 band6.Name="band6";
 band6.SetAttrs("Width2,ColorBlack");
var band7 = band6-AR;
 band7.Name="band7";
 band7.SetAttrs("Width2,ColorBlack");
var band8 = band7-AR;
 band8.Name="band8";
 band8.SetAttrs("Width2,ColorBlack");
var band9 = band8-AR;
 band9.Name="band9";
 band9.SetAttrs("Width2,ColorBlack");
var band10 = band9-AR;
 band10.Name="band10";
 band10.SetAttrs("Width2,ColorBlack");
var band11 = band10-AR;
 band11.Name="band11";
 band11.SetAttrs("Width2,ColorBlack");
// Each flag owns the row between two adjacent bands: A50 gets band1 and band2 (100 and 90), and
// each smaller flag sits one row lower. Both tracks always hold the same two edges and only swap
// them with the flag, so the row spans the same range whatever the flag's value.
var track1_AR50 = IF(A50 == 1 , band1 , band2);
 track1_AR50.Name="track1_AR50";
 track1_AR50.SetAttrs("width2,ColorBlack");
var track2_AR50 = IF(A50 == 1 , band2 , band1);
 track2_AR50.Name="track2_AR50";
 track2_AR50.SetAttrs("width2,ColorBlack");
// AUP and ADN use opposite conditions on A50 (== 1 versus == 0) over the same two tracks, which
// together cover both flag values; the only other difference is the brush attribute.
var AUP_AR50 = FILLRGN(A50 == 1 , track1_AR50 , track2_AR50);
AUP_AR50.SetAttrs("Brush#70008000");
var ADN_AR50 = FILLRGN(A50 == 0 , track1_AR50 , track2_AR50);
ADN_AR50.SetAttrs("Brush#70800000");
var track1_AR45 = IF(A45 == 1 , band2 , band3);
 track1_AR45.Name="track1_AR45";
 track1_AR45.SetAttrs("width2,ColorBlack");
var track2_AR45 = IF(A45 == 1 , band3 , band2);
 track2_AR45.Name="track2_AR45";
 track2_AR45.SetAttrs("width2,ColorBlack");
var AUP_AR45 = FILLRGN(A45 == 1 , track1_AR45 , track2_AR45);
AUP_AR45.SetAttrs("Brush#70008000");
var ADN_AR45 = FILLRGN(A45 == 0 , track1_AR45 , track2_AR45);
ADN_AR45.SetAttrs("Brush#70800000");
var track1_AR40 = IF(A40 == 1 , band3 , band4);
 track1_AR40.Name="track1_AR40";
 track1_AR40.SetAttrs("width2,ColorBlack");
var track2_AR40 = IF(A40 == 1 , band4 , band3);
 track2_AR40.Name="track2_AR40";
 track2_AR40.SetAttrs("width2,ColorBlack");
var AUP_AR40 = FILLRGN(A40 == 1 , track1_AR40 , track2_AR40);
AUP_AR40.SetAttrs("Brush#70008000");
var ADN_AR40 = FILLRGN(A40 == 0 , track1_AR40 , track2_AR40);
ADN_AR40.SetAttrs("Brush#70800000");
var track1_AR35 = IF(A35 == 1 , band4 , band5);
 track1_AR35.Name="track1_AR35";
 track1_AR35.SetAttrs("width2,ColorBlack");
var track2_AR35 = IF(A35 == 1 , band5 , band4);
 track2_AR35.Name="track2_AR35";
 track2_AR35.SetAttrs("width2,ColorBlack");
var AUP_AR35 = FILLRGN(A35 == 1 , track1_AR35 , track2_AR35);
AUP_AR35.SetAttrs("Brush#70008000");
var ADN_AR35 = FILLRGN(A35 == 0 , track1_AR35 , track2_AR35);
ADN_AR35.SetAttrs("Brush#70800000");
var track1_AR30 = IF(A30 == 1 , band5 , band6);
 track1_AR30.Name="track1_AR30";
 track1_AR30.SetAttrs("width2,ColorBlack");
var track2_AR30 = IF(A30 == 1 , band6 , band5);
 track2_AR30.Name="track2_AR30";
 track2_AR30.SetAttrs("width2,ColorBlack");
var AUP_AR30 = FILLRGN(A30 == 1 , track1_AR30 , track2_AR30);
AUP_AR30.SetAttrs("Brush#70008000");
var ADN_AR30 = FILLRGN(A30 == 0 , track1_AR30 , track2_AR30);
ADN_AR30.SetAttrs("Brush#70800000");
var track1_AR25 = IF(A25 == 1 , band6 , band7);
 track1_AR25.Name="track1_AR25";
 track1_AR25.SetAttrs("width2,ColorBlack");
var track2_AR25 = IF(A25 == 1 , band7 , band6);
 track2_AR25.Name="track2_AR25";
 track2_AR25.SetAttrs("width2,ColorBlack");
var AUP_AR25 = FILLRGN(A25 == 1 , track1_AR25 , track2_AR25);
AUP_AR25.SetAttrs("Brush#70008000");
var ADN_AR25 = FILLRGN(A25 == 0 , track1_AR25 , track2_AR25);
ADN_AR25.SetAttrs("Brush#70800000");
var track1_AR20 = IF(A20 == 1 , band7 , band8);
 track1_AR20.Name="track1_AR20";
 track1_AR20.SetAttrs("width2,ColorBlack");
var track2_AR20 = IF(A20 == 1 , band8 , band7);
 track2_AR20.Name="track2_AR20";
 track2_AR20.SetAttrs("width2,ColorBlack");
var AUP_AR20 = FILLRGN(A20 == 1 , track1_AR20 , track2_AR20);
AUP_AR20.SetAttrs("Brush#70008000");
var ADN_AR20 = FILLRGN(A20 == 0 , track1_AR20 , track2_AR20);
ADN_AR20.SetAttrs("Brush#70800000");
var track1_AR15 = IF(A15 == 1 , band8 , band9);
 track1_AR15.Name="track1_AR15";
 track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 = IF(A15 == 1 , band9 , band8);
 track2_AR15.Name="track2_AR15";
 track2_AR15.SetAttrs("width2,ColorBlack");
var AUP_AR15 = FILLRGN(A15 == 1 , track1_AR15 , track2_AR15);
AUP_AR15.SetAttrs("Brush#70008000");
var ADN_AR15 = FILLRGN(A15 == 0 , track1_AR15 , track2_AR15);
ADN_AR15.SetAttrs("Brush#70800000");
var track1_AR10 = IF(A10 == 1 , band9 , band10);
 track1_AR10.Name="track1_AR10";
 track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 = IF(A10 == 1 , band10 , band9);
 track2_AR10.Name="track2_AR10";
 track2_AR10.SetAttrs("width2,ColorBlack");
var AUP_AR10 = FILLRGN(A10 == 1 , track1_AR10 , track2_AR10);
AUP_AR10.SetAttrs("Brush#70008000");
var ADN_AR10 = FILLRGN(A10 == 0 , track1_AR10 , track2_AR10);
ADN_AR10.SetAttrs("Brush#70800000");
// A5, from the shortest period, takes the bottom row, from band10 to band11 (10 down to 0).
var track1_AR5 = IF(A5 == 1 , band10 , band11);
 track1_AR5.Name="track1_AR5";
 track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 = IF(A5 == 1 , band11 , band10);
 track2_AR5.Name="track2_AR5";
 track2_AR5.SetAttrs("width2,ColorBlack");
var AUP_AR5 = FILLRGN(A5 == 1 , track1_AR5 , track2_AR5);
AUP_AR5.SetAttrs("Brush#70008000");
var ADN_AR5 = FILLRGN(A5 == 0 , track1_AR5 , track2_AR5);
ADN_AR5.SetAttrs("Brush#70800000");
// Text visibility is switched off for all twenty tracks; no such call is made for Total or TotalA.
SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR10,false);
SETTEXTVISIBLE(track2_AR10,false);
SETTEXTVISIBLE(track1_AR15,false);
SETTEXTVISIBLE(track2_AR15,false);
SETTEXTVISIBLE(track1_AR20,false);
SETTEXTVISIBLE(track2_AR20,false);
SETTEXTVISIBLE(track1_AR25,false);
SETTEXTVISIBLE(track2_AR25,false);
SETTEXTVISIBLE(track1_AR30,false);
SETTEXTVISIBLE(track2_AR30,false);
SETTEXTVISIBLE(track1_AR35,false);
SETTEXTVISIBLE(track2_AR35,false);
SETTEXTVISIBLE(track1_AR40,false);
SETTEXTVISIBLE(track2_AR40,false);
SETTEXTVISIBLE(track1_AR45,false);
SETTEXTVISIBLE(track2_AR45,false);
SETTEXTVISIBLE(track1_AR50,false);
SETTEXTVISIBLE(track2_AR50,false);
// Total and TotalA come first in the package. After them, each row from A50 at the top down to A5
// contributes its track1, track2, up fill and down fill. RAW, the flags, AR and the bands are not
// included, so any new series to be drawn must also be added here.
return new FormulaPackage(new [] { Total,TotalA,track1_AR50,track2_AR50,AUP_AR50,ADN_AR50,track1_AR45,track2_AR45,AUP_AR45,ADN_AR45,track1_AR40,track2_AR40,AUP_AR40,ADN_AR40,track1_AR35,track2_AR35,AUP_AR35,ADN_AR35,track1_AR30,track2_AR30,AUP_AR30,ADN_AR30,track1_AR25,track2_AR25,AUP_AR25,ADN_AR25,track1_AR20,track2_AR20,AUP_AR20,ADN_AR20,track1_AR15,track2_AR15,AUP_AR15,ADN_AR15,track1_AR10,track2_AR10,AUP_AR10,ADN_AR10,track1_AR5,track2_AR5,AUP_AR5,ADN_AR5,}, "");
}
		/// <summary>
		/// Display name of this formula; Description below returns an empty string.
		/// </summary>
		public override string LongName
		{
			get { return "Bands";}
		}
		public override string Description
		{
			get { return "";}
		}
	}
}
