/*
 * Scores money-flow strength over ten lookbacks, 7 to 70 bars in steps of 7, and draws the result
 * as a 0 to 100 line plus a stack of ten filled strips. Run stores the given data provider and
 * builds typical price and money flow from it. It splits the flow into rising and non-rising parts
 * and turns each lookback's averaged ratio into an index, then into a 0/1 flag. The flags are
 * summed into Total and smoothed, and each flag also picks which of two brushes fills its own
 * 10-unit strip.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_7_Thru_70: FormulaBase
	{
		public HK_Oracle_Bands_Money_Flow_Index_7_Thru_70(){}
		/// <summary>
		/// Every series below is built from the one before it, so the statements must keep their
		/// order.
		/// </summary>
		public override FormulaPackage  Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData TP = (HIGH + LOW + CLOSE)/3;
			TP.Name = "TP";

			// REF shifts TP back one bar, so each bar is compared with the previous bar's typical
			// price.
			FormulaData LTP = REF(TP, 1);
			LTP.Name = "LTP";

			FormulaData MF = TP * V;
			MF.Name = "MF";

			// Only bars whose typical price rose count here. Ties go to NMF below, so each bar's
			// MF lands in exactly one of the two series.
			FormulaData PMF = IF((TP > LTP),(MF),(0));
			PMF.Name = "PMF";

			FormulaData NMF = IF((TP <= LTP), (MF),(0));
			NMF.Name = "NMF";
		
			// Both averages use the same 7-bar window, so their quotient equals the ratio of the
			// summed positive flow to the summed negative flow.
			FormulaData MR5 = MA(PMF,7)/MA(NMF,7);
			MR5.Name = "MR5";

			// The ratio is mapped into 0 to 100. For example, MR5 = 3 gives 100 - 100/4 = 75, and
			// MR5 = 1 gives exactly 50.
			FormulaData MFI5 = (100) - (100/(1 + MR5));
			MFI5.Name = "MFI5";

			// The remaining nine pairs repeat the same formula with windows of 14, 21, 28, 35, 42,
			// 49, 56, 63 and 70 bars.
			FormulaData MR10 = MA(PMF,14)/MA(NMF,14);
			MR10.Name = "MR10";

			FormulaData MFI10 = (100)-(100/(1+MR10));
			MFI10.Name = "MFI10";

			FormulaData MR15 = MA(PMF,21)/MA(NMF,21);
			MR15.Name = "MR15";

			FormulaData MFI15 = (100)-(100/(1+MR15));
			MFI15.Name = "MFI15";

			FormulaData MR20 = MA(PMF,28)/MA(NMF,28);
			MR20.Name = "MR20";

			FormulaData MFI20 = (100)-(100/(1+MR20));
			MFI20.Name = "MFI20";

			FormulaData MR25 = MA(PMF,35)/MA(NMF,35);
			MR25.Name = "MR25";

			FormulaData MFI25 = (100)-(100/(1+MR25));
			MFI25.Name = "MFI25";

			FormulaData MR30 = MA(PMF,42)/MA(NMF,42);
			MR30.Name = "MR30";

			FormulaData MFI30 = (100)-(100/(1+MR30));
			MFI30.Name = "MFI30";

			FormulaData MR35 = MA(PMF,49)/MA(NMF,49);
			MR35.Name = "MR35";

			FormulaData MFI35 = (100)-(100/(1+MR35));
			MFI35.Name = "MFI35";

			FormulaData MR40 = MA(PMF,56)/MA(NMF,56);
			MR40.Name = "MR40";

			FormulaData MFI40 = (100)-(100/(1+MR40));
			MFI40.Name = "MFI40";

			FormulaData MR45 = MA(PMF,63)/MA(NMF,63);
			MR45.Name = "MR45";

			FormulaData MFI45 = (100)-(100/(1+MR45));
			MFI45.Name = "MFI45";

			FormulaData MR50 = MA(PMF,70)/MA(NMF,70);
			MR50.Name = "MR50";

			FormulaData MFI50 = (100)-(100/(1+MR50));
			MFI50.Name = "MFI50";

			// MFI is at least 50 exactly when the ratio is at least 1, that is, when averaged
			// positive flow is no smaller than negative flow.
			FormulaData A5 = IF((MFI5>=50),1,0);
			A5.Name = "A5";

			FormulaData A10 = IF((MFI10>=50),1,0);
			A10.Name = "A10";

			FormulaData A15 = IF((MFI15>=50),1,0);
			A15.Name = "A15";

			FormulaData A20 = IF((MFI20>=50),1,0);
			A20.Name = "A20";

			FormulaData A25 = IF((MFI25>=50),1,0);
			A25.Name = "A25";

			FormulaData A30 = IF((MFI30>=50),1,0);
			A30.Name = "A30";

			FormulaData A35 = IF((MFI35>=50),1,0);
			A35.Name = "A35";

			FormulaData A40 = IF((MFI40>=50),1,0);
			A40.Name = "A40";

			FormulaData A45 = IF((MFI45>=50),1,0);
			A45.Name = "A45";

			FormulaData A50 = IF((MFI50>=50),1,0);
			A50.Name = "A50";

			// Each flag adds 10, so Total runs from 0 to 100 in steps of 10. For example, seven
			// flags set gives 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// This is a 3-bar smoothing of Total. Bars of 60, 60 and 90 give (60 + 60 + 90) / 3 =
			// 70.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			FormulaData width = 11;
			width.Name = "width";

			FormulaData lowest = 0;
			lowest.Name = "lowest";

			FormulaData highest = 110;
			highest.Name = "highest";

			// (110 - 0) / 11 = 10, so every strip below is 10 units tall.
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";

			// The bands step down from 100: band2 is 90 and band11 is 0. These eleven edges bound
			// the ten strips.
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



			// The 70-bar flag owns the top strip, from 100 to 90. When the flag is 1, track1 is
			// the upper edge; otherwise the two edges swap.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// Both fills span the same pair of tracks, and their conditions are opposite. Each bar
			// of the strip is therefore painted by exactly one of the two brushes, chosen by A50.
			FormulaData FILLRGN1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			FILLRGN1.SetAttrs("Brush#70008000");

			FormulaData FILLRGN2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			FILLRGN2.SetAttrs("Brush#70800000");

			// Each shorter lookback takes the next strip down. A45 uses 90 to 80, and so on down
			// to A5.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			FILLRGN3.SetAttrs("Brush#70008000");

			FormulaData FILLRGN4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			FILLRGN4.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";		
			track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			FILLRGN5.SetAttrs("Brush#70008000");

			FormulaData FILLRGN6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			FILLRGN6.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			FILLRGN7.SetAttrs("Brush#70008000");

			FormulaData FILLRGN8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			FILLRGN8.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			FILLRGN9.SetAttrs("Brush#70008000");

			FormulaData FILLRGN10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			FILLRGN10.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			FILLRGN11.SetAttrs("Brush#70008000");

			FormulaData FILLRGN12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			FILLRGN12.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			FILLRGN13.SetAttrs("Brush#70008000");

			FormulaData FILLRGN14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			FILLRGN14.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			FILLRGN15.SetAttrs("Brush#70008000");

			FormulaData FILLRGN16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			FILLRGN16.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			FILLRGN17.SetAttrs("Brush#70008000");

			FormulaData FILLRGN18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			FILLRGN18.SetAttrs("Brush#70800000");

			// The 7-bar flag sits in the bottom strip, between band10 (10) and band11 (0).
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData FILLRGN19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			FILLRGN19.SetAttrs("Brush#70008000");

			FormulaData FILLRGN20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			FILLRGN20.SetAttrs("Brush#70800000");

			// Label text is switched off for all twenty track series.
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
			// The output holds Total and TotalA first. After them, for each lookback from 70 bars
			// down to 7, come its two tracks followed by its two fills.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50, track2_AR50, FILLRGN1, FILLRGN2, track1_AR45, track2_AR45, FILLRGN3, FILLRGN4,track1_AR40, track2_AR40, FILLRGN5, FILLRGN6, track1_AR35, track2_AR35,FILLRGN7, FILLRGN8, track1_AR30, track2_AR30,FILLRGN9, FILLRGN10,track1_AR25, track2_AR25, FILLRGN11, FILLRGN12, track1_AR20, track2_AR20,FILLRGN13, FILLRGN14, track1_AR15, track2_AR15,FILLRGN15, FILLRGN16, track1_AR10, track2_AR10, FILLRGN17, FILLRGN18, track1_AR5, track2_AR5, FILLRGN19, FILLRGN20}, "");

		}
		/// <summary>
		/// "Bands" is the name this indicator reports.
		/// </summary>
		public override string LongName {get{return "Bands";}}
		public override string Description {get{return "";}}
	}
}
