/*
 * Builds a chart that turns ten HK_PctB readings into flags, a score and a stack of shaded strips.
 * The ten readings use periods 7 through 70 in steps of 7, all with second argument 2, and each is
 * tested against 0.5 to give a 1 or 0 flag. The flags are summed and scaled into Total, a 0 to 100
 * score, and TotalA smooths that score over 3 bars. Each flag also shades one strip ten units tall
 * on the same 0 to 100 scale, using one of two brushes. The period 70 flag takes the top strip and
 * the period 7 flag the bottom one, so Total can be read against the stack.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_7_Thru_70()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			this.DataProvider = DP;

			// Each FML call evaluates another formula from its text and keeps only its B output.
			// Only the first argument changes from call to call, stepping by 7 from 7 to 70.
			FormulaData FD_B1 = FML(DP, "HK.HK_PctB(7,2)[B]");
			FD_B1.Name= "B1";

			FormulaData FD_B2 = FML(DP, "HK.HK_PctB(14,2)[B]");
			FD_B2.Name= "B2";

			FormulaData FD_B3 = FML(DP, "HK.HK_PctB(21,2)[B]");
			FD_B3.Name= "B3";

			FormulaData FD_B4 = FML(DP, "HK.HK_PctB(28,2)[B]");
			FD_B4.Name= "B4";

			FormulaData FD_B5 = FML(DP, "HK.HK_PctB(35,2)[B]");
			FD_B5.Name= "B5";

			FormulaData FD_B6 = FML(DP, "HK.HK_PctB(42,2)[B]");
			FD_B6.Name= "B6";

			FormulaData FD_B7 = FML(DP, "HK.HK_PctB(49,2)[B]");
			FD_B7.Name= "B7";

			FormulaData FD_B8 = FML(DP, "HK.HK_PctB(56,2)[B]");
			FD_B8.Name= "B8";

			FormulaData FD_B9 = FML(DP, "HK.HK_PctB(63,2)[B]");
			FD_B9.Name= "B9";

			FormulaData FD_B10 = FML(DP, "HK.HK_PctB(70,2)[B]");
			FD_B10.Name= "B10";

			// The test is >=, so a reading of exactly 0.5 counts as 1. A5 follows the period 7
			// series, A10 the period 14 series, and so on up to A50 for period 70, so the number
			// in each name is not the period.
			FormulaData FD_A5 = IF(FD_B1 >= .5, 1, 0);
			FD_A5.Name= "A5";

			FormulaData FD_A10 = IF(FD_B2 >= .5, 1, 0);
			FD_A10.Name= "A10";

			FormulaData FD_A15 = IF(FD_B3 >= .5, 1, 0);
			FD_A15.Name= "A15";

			FormulaData FD_A20 = IF(FD_B4 >= .5, 1, 0);
			FD_A20.Name= "A20";

			FormulaData FD_A25 = IF(FD_B5 >= .5, 1, 0);
			FD_A25.Name= "A25";

			FormulaData FD_A30 = IF(FD_B6 >= .5, 1, 0);
			FD_A30.Name= "A30";

			FormulaData FD_A35 = IF(FD_B7 >= .5, 1, 0);
			FD_A35.Name= "A35";

			FormulaData FD_A40 = IF(FD_B8 >= .5, 1, 0);
			FD_A40.Name= "A40";

			FormulaData FD_A45 = IF(FD_B9 >= .5, 1, 0);
			FD_A45.Name= "A45";

			FormulaData FD_A50 = IF(FD_B10 >= .5, 1, 0);
			FD_A50.Name= "A50";

			// Each flag is 0 or 1, so the sum is 0 to 10 and Total runs from 0 to 100 in steps of
			// 10. For example, if only the periods 7 through 42 read 0.5 or more, six flags are
			// set and Total is 60, which lies on band5.
			FormulaData FD_Total = (FD_A5+FD_A10+FD_A15+FD_A20+FD_A25+FD_A30+FD_A35+FD_A40+FD_A45+FD_A50)*10;
			FD_Total.Name= "Total";
			FD_Total.SetAttrs("Width2,ColorBlack");

			// Three consecutive values of Total are averaged, so TotalA stays within 0 to 100 but
			// can fall between the steps of 10. For example, 60, 60 and 70 average to about 66.7.
			FormulaData FD_TotalA = MA(FD_Total, 3);
			FD_TotalA.Name= "TotalA";
			FD_TotalA.SetAttrs("Width2,ColorRed");

			// Eleven band lines bound ten strips. (110 - 0) / 11 gives a BandWidth of 10, so
			// highest sits one BandWidth above band1. Changing width, lowest or highest moves
			// every band and strip together.
			FormulaData FD_width = 11;
			FD_width.Name= "width";

			FormulaData FD_lowest = 0;
			FD_lowest.Name= "lowest";

			FormulaData FD_highest = 110;
			FD_highest.Name= "highest";

			FormulaData FD_BandWidth = (FD_highest-FD_lowest)/FD_width;
			FD_BandWidth.Name= "BandWidth";

			// The bands are constant lines at 100, 90 and so on down to band11 at 0. Adjacent
			// pairs bound the strips, from band1/band2 for A50 down to band10/band11 for A5.
			FormulaData FD_band1 = FD_highest-FD_BandWidth;
			FD_band1.Name= "band1";
			FD_band1.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band2 = FD_band1 - FD_BandWidth;
			FD_band2.Name= "band2";
			FD_band2.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band3 = FD_band2 - FD_BandWidth;
			FD_band3.Name= "band3";
			FD_band3.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band4 = FD_band3 - FD_BandWidth;
			FD_band4.Name= "band4";
			FD_band4.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band5 = FD_band4 - FD_BandWidth;
			FD_band5.Name= "band5";
			FD_band5.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band6 = FD_band5 - FD_BandWidth;
			FD_band6.Name= "band6";
			FD_band6.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band7 = FD_band6 - FD_BandWidth;
			FD_band7.Name= "band7";
			FD_band7.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band8 = FD_band7 - FD_BandWidth;
			FD_band8.Name= "band8";
			FD_band8.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band9 = FD_band8 - FD_BandWidth;
			FD_band9.Name= "band9";
			FD_band9.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band10 = FD_band9 - FD_BandWidth;
			FD_band10.Name= "band10";
			FD_band10.SetAttrs("Width2,ColorBlack");

			FormulaData FD_band11 = FD_band10 - FD_BandWidth;
			FD_band11.Name= "band11";
			FD_band11.SetAttrs("Width2,ColorBlack");

			// When the flag is 1, track1 takes the upper edge and track2 the lower one; when it is
			// 0, they swap. The pair always spans 90 to 100, and only which line is on top follows
			// the flag.
			FormulaData FD_track1_AR50 = IF(FD_A50 == 1, FD_band1, FD_band2);
			FD_track1_AR50.Name= "track1_AR50";
			FD_track1_AR50.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR50 = IF(FD_A50 == 1, FD_band2, FD_band1);
			FD_track2_AR50.Name= "track2_AR50";
			FD_track2_AR50.SetAttrs("width2,ColorBlack");

			// The two fills use the conditions flag == 1 and flag == 0. Since the flag is only
			// ever 1 or 0, one of the two brushes shades the 90 to 100 strip on each bar.
			FormulaData FD_FillRgnAR50 = FILLRGN(FD_A50 == 1, FD_track1_AR50, FD_track2_AR50);
			FD_FillRgnAR50.SetAttrs("Brush#70008000");

			// This is the second brush, used on bars where A50 is 0. It is paired with the same
			// two tracks as the fill above.
			FormulaData FD_FillRgnAR50A = FILLRGN(FD_A50 == 0, FD_track1_AR50, FD_track2_AR50);
			FD_FillRgnAR50A.SetAttrs("Brush#70800000");

			// Same pattern one strip lower: A45, from the period 63 series, shades 80 to 90. Each
			// following block steps down one band pair in the same way.
			FormulaData FD_track1_AR45 = IF(FD_A45 == 1, FD_band2, FD_band3);
			FD_track1_AR45.Name= "track1_AR45";
			FD_track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR45 = IF(FD_A45 == 1, FD_band3, FD_band2);
			FD_track2_AR45.Name= "track2_AR45";
			FD_track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR45 = FILLRGN(FD_A45 == 1, FD_track1_AR45, FD_track2_AR45);
			FD_FillRgnAR45.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR45A = FILLRGN(FD_A45 == 0, FD_track1_AR45, FD_track2_AR45);
			FD_FillRgnAR45A.SetAttrs("Brush#70800000");

			FormulaData FD_track1_AR40 = IF(FD_A40 == 1, FD_band3, FD_band4);
			FD_track1_AR40.Name= "track1_AR40";
			FD_track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR40 = IF(FD_A40 == 1, FD_band4, FD_band3);
			FD_track2_AR40.Name= "track2_AR40";
			FD_track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR40 = FILLRGN(FD_A40 == 1, FD_track1_AR40, FD_track2_AR40);
			FD_FillRgnAR40.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR40A = FILLRGN(FD_A40 == 0, FD_track1_AR40, FD_track2_AR40);
			FD_FillRgnAR40A.SetAttrs("Brush#70800000");

			FormulaData FD_track1_AR35 = IF(FD_A35 == 1, FD_band4, FD_band5);
			FD_track1_AR35.Name= "track1_AR35";
			FD_track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR35 = IF(FD_A35 == 1, FD_band5, FD_band4);
			FD_track2_AR35.Name= "track2_AR35";
			FD_track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR35 = FILLRGN(FD_A35 == 1, FD_track1_AR35, FD_track2_AR35);
			FD_FillRgnAR35.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR35A = FILLRGN(FD_A35 == 0, FD_track1_AR35, FD_track2_AR35);
			FD_FillRgnAR35A.SetAttrs("Brush#70800000");

			FormulaData FD_track1_AR30 = IF(FD_A30 == 1, FD_band5, FD_band6);
			FD_track1_AR30.Name= "track1_AR30";
			FD_track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR30 = IF(FD_A30 == 1, FD_band6, FD_band5);
			FD_track2_AR30.Name= "track2_AR30";
			FD_track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR30 = FILLRGN(FD_A30 == 1, FD_track1_AR30, FD_track2_AR30);
			FD_FillRgnAR30.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR30A = FILLRGN(FD_A30 == 0, FD_track1_AR30, FD_track2_AR30);
			FD_FillRgnAR30A.SetAttrs("Brush#70800000");

			FormulaData FD_track1_AR25 = IF(FD_A25 == 1, FD_band6, FD_band7);
			FD_track1_AR25.Name= "track1_AR25";
			FD_track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR25 = IF(FD_A25 == 1, FD_band7, FD_band6);
			FD_track2_AR25.Name= "track2_AR25";
			FD_track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR25 = FILLRGN(FD_A25 == 1, FD_track1_AR25, FD_track2_AR25);
			FD_FillRgnAR25.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR25A = FILLRGN(FD_A25 == 0, FD_track1_AR25, FD_track2_AR25);
			FD_FillRgnAR25A.SetAttrs("Brush#70800000");

			// A20, from the period 28 series, shades the 30 to 40 strip between band7 and band8.
			FormulaData FD_track1_AR20 = IF(FD_A20 == 1, FD_band7, FD_band8);
			FD_track1_AR20.Name= "track1_AR20";
			FD_track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR20 = IF(FD_A20 == 1, FD_band8, FD_band7);
			FD_track2_AR20.Name= "track2_AR20";
			FD_track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR20 = FILLRGN(FD_A20 == 1, FD_track1_AR20, FD_track2_AR20);
			FD_FillRgnAR20.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR20A = FILLRGN(FD_A20 == 0, FD_track1_AR20, FD_track2_AR20);
			FD_FillRgnAR20A.SetAttrs("Brush#70800000");

			FormulaData FD_track1_AR15 = IF(FD_A15 == 1, FD_band8, FD_band9);
			FD_track1_AR15.Name= "track1_AR15";
			FD_track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR15 = IF(FD_A15 == 1, FD_band9, FD_band8);
			FD_track2_AR15.Name= "track2_AR15";
			FD_track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR15 = FILLRGN(FD_A15 == 1, FD_track1_AR15, FD_track2_AR15);
			FD_FillRgnAR15.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR15A = FILLRGN(FD_A15 == 0, FD_track1_AR15, FD_track2_AR15);
			FD_FillRgnAR15A.SetAttrs("Brush#70800000");

			FormulaData FD_track1_AR10 = IF(FD_A10 == 1, FD_band9, FD_band10);
			FD_track1_AR10.Name= "track1_AR10";
			FD_track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR10 = IF(FD_A10 == 1, FD_band10, FD_band9);
			FD_track2_AR10.Name= "track2_AR10";
			FD_track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR10 = FILLRGN(FD_A10 == 1, FD_track1_AR10, FD_track2_AR10);
			FD_FillRgnAR10.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR10A = FILLRGN(FD_A10 == 0, FD_track1_AR10, FD_track2_AR10);
			FD_FillRgnAR10A.SetAttrs("Brush#70800000");

			// This is the bottom strip, 0 to 10, driven by A5 from the period 7 series. Its lower
			// edge is band11, which equals lowest.
			FormulaData FD_track1_AR5 = IF(FD_A5 == 1, FD_band10, FD_band11);
			FD_track1_AR5.Name= "track1_AR5";
			FD_track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData FD_track2_AR5 = IF(FD_A5 == 1, FD_band11, FD_band10);
			FD_track2_AR5.Name= "track2_AR5";
			FD_track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData FD_FillRgnAR5 = FILLRGN(FD_A5 == 1, FD_track1_AR5, FD_track2_AR5);
			FD_FillRgnAR5.SetAttrs("Brush#70008000");

			FormulaData FD_FillRgnAR5A = FILLRGN(FD_A5 == 0, FD_track1_AR5, FD_track2_AR5);
			FD_FillRgnAR5A.SetAttrs("Brush#70800000");

			// Text is switched off for each of the twenty track series. Total and TotalA are not
			// passed here.
			SETTEXTVISIBLE(FD_track1_AR5, false);
			SETTEXTVISIBLE(FD_track2_AR5, false);
			SETTEXTVISIBLE(FD_track1_AR10, false);
			SETTEXTVISIBLE(FD_track2_AR10, false);
			SETTEXTVISIBLE(FD_track1_AR15, false);
			SETTEXTVISIBLE(FD_track2_AR15, false);
			SETTEXTVISIBLE(FD_track1_AR20, false);
			SETTEXTVISIBLE(FD_track2_AR20, false);
			SETTEXTVISIBLE(FD_track1_AR25, false);
			SETTEXTVISIBLE(FD_track2_AR25, false);
			SETTEXTVISIBLE(FD_track1_AR30, false);
			SETTEXTVISIBLE(FD_track2_AR30, false);
			SETTEXTVISIBLE(FD_track1_AR35, false);
			SETTEXTVISIBLE(FD_track2_AR35, false);
			SETTEXTVISIBLE(FD_track1_AR40, false);
			SETTEXTVISIBLE(FD_track2_AR40, false);
			SETTEXTVISIBLE(FD_track1_AR45, false);
			SETTEXTVISIBLE(FD_track2_AR45, false);
			SETTEXTVISIBLE(FD_track1_AR50, false);
			SETTEXTVISIBLE(FD_track2_AR50, false);

			// Total and TotalA come first, then the strips from the top (AR50) down, each as its
			// two tracks followed by its two fills. The B, A and band series are not in the list;
			// they only feed the returned series.
			return new FormulaPackage(new FormulaData[] {
				FD_Total,
				FD_TotalA,
				FD_track1_AR50,
				FD_track2_AR50,
				FD_FillRgnAR50,
				FD_FillRgnAR50A,
				FD_track1_AR45,
				FD_track2_AR45,
				FD_FillRgnAR45,
				FD_FillRgnAR45A,
				FD_track1_AR40,
				FD_track2_AR40,
				FD_FillRgnAR40,
				FD_FillRgnAR40A,
				FD_track1_AR35,
				FD_track2_AR35,
				FD_FillRgnAR35,
				FD_FillRgnAR35A,
				FD_track1_AR30,
				FD_track2_AR30,
				FD_FillRgnAR30,
				FD_FillRgnAR30A,
				FD_track1_AR25,
				FD_track2_AR25,
				FD_FillRgnAR25,
				FD_FillRgnAR25A,
				FD_track1_AR20,
				FD_track2_AR20,
				FD_FillRgnAR20,
				FD_FillRgnAR20A,
				FD_track1_AR15,
				FD_track2_AR15,
				FD_FillRgnAR15,
				FD_FillRgnAR15A,
				FD_track1_AR10,
				FD_track2_AR10,
				FD_FillRgnAR10,
				FD_FillRgnAR10A,
				FD_track1_AR5,
				FD_track2_AR5,
				FD_FillRgnAR5,
				FD_FillRgnAR5A
			}, "");
        }

        #region Annotations

        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
