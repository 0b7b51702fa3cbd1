/*
 * Builds a chart display from ten calls to HK.HK_PctB whose first argument runs from 6 to 60 in
 * steps of 6, each with second argument 2. Each result is turned into a 0/1 flag by testing it
 * against 0.5. The flags are summed into a 0 to 100 score with a 3-bar moving average. Each flag
 * also gets its own horizontal strip between two adjacent fixed levels, filled with one brush or
 * the other depending on the flag.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK

{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_B_6_Thru_60 : FormulaBase

	{
		public HK_Oracle_Bands_Pct_B_6_Thru_60()
		{

		}

		/// <summary>
		/// Everything is built in one pass and nothing is kept between calls. Each step reads only
		/// series made earlier in this method, so the order below follows the data dependencies.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
		  base.DataProvider = DP;

// B1 through B10 take the first arguments 6, 12, ..., 60 in order. Only the [B] output of each
// call is used.
FormulaData B1 = FML(DP, "HK.HK_PctB(6,2)[B]");
B1.Name = "B1";

FormulaData B2 = FML(DP, "HK.HK_PctB(12,2)[B]");
B2.Name = "B2";

FormulaData B3 = FML(DP, "HK.HK_PctB(18,2)[B]");
B3.Name = "B3";

FormulaData B4 = FML(DP, "HK.HK_PctB(24,2)[B]");
B4.Name = "B4";

FormulaData B5 = FML(DP, "HK.HK_PctB(30,2)[B]");
B5.Name = "B5";

FormulaData B6 = FML(DP, "HK.HK_PctB(36,2)[B]");
B6.Name = "B6";

FormulaData B7 = FML(DP, "HK.HK_PctB(42,2)[B]");
B7.Name = "B7";

FormulaData B8 = FML(DP, "HK.HK_PctB(48,2)[B]");
B8.Name = "B8";

FormulaData B9 = FML(DP, "HK.HK_PctB(54,2)[B]");
B9.Name = "B9";

FormulaData B10 = FML(DP, "HK.HK_PctB(60,2)[B]");
B10.Name = "B10";


// Each A is 1 on bars where its B is at or above 0.5, otherwise 0. The number in an A name is five
// times its B index, not the first argument. A5 comes from the 6 call and A50 from the 60 call.
FormulaData A5 = IF(B1 >= 0.5,1,0);
A5.Name = "A5";

FormulaData A10 = IF(B2 >= 0.5,1,0);
A10.Name = "A10";

FormulaData A15 = IF(B3 >= 0.5,1,0);
A15.Name = "A15";

FormulaData A20 = IF(B4 >= 0.5,1,0);
A20.Name = "A20";

FormulaData A25 = IF(B5 >= 0.5,1,0);
A25.Name = "A25";

FormulaData A30 = IF(B6 >= 0.5,1,0);
A30.Name = "A30";

FormulaData A35 = IF(B7 >= 0.5,1,0);
A35.Name = "A35";

FormulaData A40 = IF(B8 >= 0.5,1,0);
A40.Name = "A40";

FormulaData A45 = IF(B9 >= 0.5,1,0);
A45.Name = "A45";

FormulaData A50 = IF(B10 >= 0.5,1,0);
A50.Name = "A50";


// The ten flags are 0 or 1, so Total runs from 0 to 100 in steps of 10. For example, seven flags
// set on a bar gives 7*10 = 70.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

// TotalA smooths Total over 3 bars. For example, totals of 60, 70 and 80 give 70.
FormulaData TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");

FormulaData width = 11;
width.Name = "width";

FormulaData lowest = 0;
lowest.Name = "lowest";

FormulaData highest = 110;
highest.Name = "highest";

// With these constants, BandWidth = (110-0)/11 = 10. Changing width, lowest or highest moves every
// level below.
FormulaData BandWidth = (highest-lowest)/width;
BandWidth.Name = "BandWidth";

// Each level is 10 below the previous one, so band1 = 100, band2 = 90, and so on down to band11 =
// 0. The eleven levels bound ten strips, one per flag.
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

// The A50 strip spans band1 to band2 (100 to 90). The two tracks trade places with the flag, but
// together they always cover the same two levels.
FormulaData track1_AR50 = IF(A50 == 1,band1,band2);
track1_AR50.Name = "track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");

FormulaData track2_AR50 = IF(A50 == 1,band2,band1);
track2_AR50.Name = "track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");

// The fill conditions A50 == 1 and A50 == 0 are complementary for a 0/1 flag. On any bar only one
// of the two brushes paints the strip.
FormulaData AR50 = FILLRGN(A50 == 1,track1_AR50,track2_AR50);
AR50.SetAttrs("Brush#70008000");

FormulaData AR50_ = FILLRGN(A50 == 0,track1_AR50,track2_AR50);
AR50_.SetAttrs("Brush#70800000");

// The same four-series pattern repeats one strip lower for each flag. A45 uses band2 to band3 (90
// to 80), continuing down to A5.
FormulaData track1_AR45 = IF(A45 == 1,band2,band3);
track1_AR45.Name = "track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");

FormulaData track2_AR45 = IF(A45 == 1,band3,band2);
track2_AR45.Name = "track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");

FormulaData AR45 = FILLRGN(A45 == 1,track1_AR45,track2_AR45);
AR45.SetAttrs("Brush#70008000");

FormulaData AR45_ = FILLRGN(A45 == 0,track1_AR45,track2_AR45);
AR45_.SetAttrs("Brush#70800000");

FormulaData track1_AR40 = IF(A40 == 1,band3,band4);
track1_AR40.Name = "track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");

FormulaData track2_AR40 = IF(A40 == 1,band4,band3);
track2_AR40.Name = "track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");

FormulaData AR40 = FILLRGN(A40 == 1,track1_AR40,track2_AR40);
AR40.SetAttrs("Brush#70008000");

FormulaData AR40_ = FILLRGN(A40 == 0,track1_AR40,track2_AR40);
AR40_.SetAttrs("Brush#70800000");

FormulaData track1_AR35 = IF(A35 == 1,band4,band5);
track1_AR35.Name = "track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");

FormulaData track2_AR35 = IF(A35 == 1,band5,band4);
track2_AR35.Name = "track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");

FormulaData AR35 = FILLRGN(A35 == 1,track1_AR35,track2_AR35);
AR35.SetAttrs("Brush#70008000");

FormulaData AR35_ = FILLRGN(A35 == 0,track1_AR35,track2_AR35);
AR35_.SetAttrs("Brush#70800000");

FormulaData track1_AR30 = IF(A30 == 1,band5,band6);
track1_AR30.Name = "track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");

FormulaData track2_AR30 = IF(A30 == 1,band6,band5);
track2_AR30.Name = "track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");

FormulaData AR30 = FILLRGN(A30 == 1,track1_AR30,track2_AR30);
AR30.SetAttrs("Brush#70008000");

FormulaData AR30_ = FILLRGN(A30 == 0,track1_AR30,track2_AR30);
AR30_.SetAttrs("Brush#70800000");

FormulaData track1_AR25 = IF(A25 == 1,band6,band7);
track1_AR25.Name = "track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");

FormulaData track2_AR25 = IF(A25 == 1,band7,band6);
track2_AR25.Name = "track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");

FormulaData AR25 = FILLRGN(A25 == 1,track1_AR25,track2_AR25);
AR25.SetAttrs("Brush#70008000");

FormulaData AR25_ = FILLRGN(A25 == 0,track1_AR25,track2_AR25);
AR25_.SetAttrs("Brush#70800000");

FormulaData track1_AR20 = IF(A20 == 1,band7,band8);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");

FormulaData track2_AR20 = IF(A20 == 1,band8,band7);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");

FormulaData AR20 = FILLRGN(A20 == 1,track1_AR20,track2_AR20);
AR20.SetAttrs("Brush#70008000");

FormulaData AR20_ = FILLRGN(A20 == 0,track1_AR20,track2_AR20);
AR20_.SetAttrs("Brush#70800000");

FormulaData track1_AR15 = IF(A15 == 1,band8,band9);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");

FormulaData track2_AR15 = IF(A15 == 1,band9,band8);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");

FormulaData AR15 = FILLRGN(A15 == 1,track1_AR15,track2_AR15);
AR15.SetAttrs("Brush#70008000");

FormulaData AR15_ = FILLRGN(A15 == 0,track1_AR15,track2_AR15);
AR15_.SetAttrs("Brush#70800000");

FormulaData track1_AR10 = IF(A10 == 1,band9,band10);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");

FormulaData track2_AR10 = IF(A10 == 1,band10,band9);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");

FormulaData AR10 = FILLRGN(A10 == 1,track1_AR10,track2_AR10);
AR10.SetAttrs("Brush#70008000");

FormulaData AR10_ = FILLRGN(A10 == 0,track1_AR10,track2_AR10);
AR10_.SetAttrs("Brush#70800000");

// The lowest strip, for the 6 call's flag, spans band10 to band11 (10 to 0).
FormulaData track1_AR5 = IF(A5 == 1,band10,band11);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");

FormulaData track2_AR5 = IF(A5 == 1,band11,band10);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");

FormulaData AR5 = FILLRGN(A5 == 1,track1_AR5,track2_AR5);
AR5.SetAttrs("Brush#70008000");

FormulaData AR5_ = FILLRGN(A5 == 0,track1_AR5,track2_AR5);
AR5_.SetAttrs("Brush#70800000");

// Only the twenty track series get this call. Total, TotalA and the fills are left as they are.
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




			
			// The package order is Total and TotalA, then groups of four per flag from A50 down to
			// A5. Each group lists two tracks followed by the condition-1 fill and the condition-0
			// fill. The B and A series and the band levels feed these outputs but are not returned
			// themselves.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,AR50,AR50_,track1_AR45,track2_AR45,AR45,
AR45_,track1_AR40,track2_AR40,AR40,AR40_,track1_AR35,track2_AR35,AR35,AR35_,track1_AR30,track2_AR30,AR30,AR30_,track1_AR25,track2_AR25,AR25,AR25_,track1_AR20,track2_AR20,AR20,
AR20_,track1_AR15,track2_AR15,AR15,AR15_,track1_AR10,track2_AR10,AR10,AR10_,track1_AR5,track2_AR5,AR5,AR5_}, "");
		}

		/// <summary>
		/// This is the fixed long name returned for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";

			}
		}

		/// <summary>
		/// The description is an empty string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";

			}
		}


	}
}
