/*
 * Builds a chart panel that rates ten periods, 7 to 70 bars in steps of 7, and shows them as a
 * score line and as stacked colored lanes. For each period it divides SLOPELR of C by C, compares
 * that ratio with its own 15-bar MA, and reduces the comparison to a per-bar Long flag. The ten
 * flags are summed and scaled into Total, which is smoothed into TotalA. Each flag is also drawn
 * as a filled lane between two of eleven levels spaced 10 apart from 100 down to 0. Everything is
 * computed in one call to Run, each series built from those above it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Tags the class with the category string HK through the framework attribute.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v3_7_Thru_70 : FormulaBase
	{
		/// <summary>
		/// Empty constructor; all state is set up inside Run.
		/// </summary>
		public HK_Oracle_Bands_PS_Division_v3_7_Thru_70() { }
		
		/// <summary>
		/// Computes every series from the supplied provider and returns 42 outputs: Total, TotalA,
		/// and two tracks plus two fills for each of the ten periods.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series expression below is evaluated.
			DataProvider = DP;
			// Period 7 is the first of ten blocks whose periods are 7/5 of their name suffix, so
			// Var5 uses 7 bars and Var50 uses 70. Dividing by C keeps the values comparable across
			// periods.
			FormulaData Var5 = SLOPELR(C, 7) / C;
			Var5.Name = "Var5";
			// A5 and B5 are opposites except on bars where Var5 equals its 15-bar MA, where both
			// are false.
			FormulaData A5 = Var5 > MA(Var5, 15);
			A5.Name = "A5";
			FormulaData B5 = Var5 < MA(Var5, 15);
			B5.Name = "B5";
			// Long5 holds where BARSSINCE gives a smaller count for A5 than for B5. Short5 holds
			// in the reverse case, and where the two counts are equal neither holds.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			// Long series carry green and Short series red in every block.
			Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");

			// Same construction with a 14-bar SLOPELR; the MA length stays 15 in every block, so
			// only the SLOPELR period changes between blocks.
			FormulaData Var10 = SLOPELR(C, 14) / C;
			Var10.Name = "Var10";
			FormulaData A10 = Var10 > MA(Var10, 15);
			A10.Name = "A10";
			FormulaData B10 = Var10 < MA(Var10, 15);
			B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");

			// 21-bar period, three times the base step of 7.
			FormulaData Var15 = SLOPELR(C, 21) / C;
			Var15.Name = "Var15";
			FormulaData A15 = Var15 > MA(Var15, 15);
			A15.Name = "A15";
			FormulaData B15 = Var15 < MA(Var15, 15);
			B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");

			// 28-bar period; the pattern continues in steps of 7 bars.
			FormulaData Var20 = SLOPELR(C, 28) / C;
			Var20.Name = "Var20";
			FormulaData A20 = Var20 > MA(Var20, 15);
			A20.Name = "A20";
			FormulaData B20 = Var20 < MA(Var20, 15);
			B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");

			FormulaData Var25 = SLOPELR(C, 35) / C;
			Var25.Name = "Var25";
			FormulaData A25 = Var25 > MA(Var25, 15);
			A25.Name = "A25";
			FormulaData B25 = Var25 < MA(Var25, 15);
			B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");

			FormulaData Var30 = SLOPELR(C, 42) / C;
			Var30.Name = "Var30";
			FormulaData A30 = Var30 > MA(Var30, 15);
			A30.Name = "A30";
			FormulaData B30 = Var30 < MA(Var30, 15);
			B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");

			// 49-bar period, the seventh of the ten blocks.
			FormulaData Var35 = SLOPELR(C, 49) / C;
			Var35.Name = "Var35";
			FormulaData A35 = Var35 > MA(Var35, 15);
			A35.Name = "A35";
			FormulaData B35 = Var35 < MA(Var35, 15);
			B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");

			FormulaData Var40 = SLOPELR(C, 56) / C;
			Var40.Name = "Var40";
			FormulaData A40 = Var40 > MA(Var40, 15);
			A40.Name = "A40";
			FormulaData B40 = Var40 < MA(Var40, 15);
			B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");

			FormulaData Var45 = SLOPELR(C, 63) / C;
			Var45.Name = "Var45";
			FormulaData A45 = Var45 > MA(Var45, 15);
			A45.Name = "A45";
			FormulaData B45 = Var45 < MA(Var45, 15);
			B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");

			// Last block, the longest 70-bar period.
			FormulaData Var50 = SLOPELR(C, 70) / C;
			Var50.Name = "Var50";
			FormulaData A50 = Var50 > MA(Var50, 15);
			A50.Name = "A50";
			FormulaData B50 = Var50 < MA(Var50, 15);
			B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// Sums the ten Long flags and scales by 10. With each flag treated as 0 or 1, as the
			// == 1 and == 0 tests below do, Total runs from 0 to 100; for example seven periods
			// long gives 7 × 10 = 70.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// 3-bar MA of Total, drawn in red over the black Total line on the same 0 to 100
			// scale.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// width is the number of equal steps between lowest and highest, so (110 − 0) / 11
			// gives BandWidth = 10.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Levels step down from highest by BandWidth: band1 = 100, band2 = 90, down to band11
			// = 0, i.e. band k = 110 − 10k. Eleven levels bound ten lanes, one per period.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			// The 7-bar lane spans band1 to band2 (100 to 90). When Long5 is 1, track1 sits on the
			// upper level and track2 on the lower; otherwise they swap, so the pair always bounds
			// the same lane whichever state the flag is in.
			FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
			// Two FILLRGN calls over the same track pair with complementary conditions, Long5 == 1
			// and Long5 == 0, so on each bar where Long5 is 0 or 1 exactly one of the two brushes
			// fills the lane.
			FormulaData Redsfill_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); Redsfill_Long5.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); Greensfill_Long5.SetAttrs("Brush#70800000");
			// Each longer period takes the next lane down: 14 bars uses band2 to band3 (90 to 80),
			// 21 bars uses band3 to band4, and so on.
			FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); Redsfill_Long10.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); Greensfill_Long10.SetAttrs("Brush#70800000");
			FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); Redsfill_Long15.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); Greensfill_Long15.SetAttrs("Brush#70800000");
			FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); Redsfill_Long20.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); Greensfill_Long20.SetAttrs("Brush#70800000");
			FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); Redsfill_Long25.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); Greensfill_Long25.SetAttrs("Brush#70800000");
			// 42-bar lane between band6 and band7, 50 to 40.
			FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); Redsfill_Long30.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); Greensfill_Long30.SetAttrs("Brush#70800000");
			FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); Redsfill_Long35.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); Greensfill_Long35.SetAttrs("Brush#70800000");
			FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); Redsfill_Long40.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); Greensfill_Long40.SetAttrs("Brush#70800000");
			FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); Redsfill_Long45.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); Greensfill_Long45.SetAttrs("Brush#70800000");
			// Lowest lane, 70-bar period, between band10 and band11 (10 to 0). Shorter periods
			// therefore sit higher in the panel, on the same scale as Total and TotalA.
			FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData Redsfill_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); Redsfill_Long50.SetAttrs("Brush#70008000");
			FormulaData Greensfill_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); Greensfill_Long50.SetAttrs("Brush#70800000");

			// Calls SETTEXTVISIBLE with false on all twenty track series; Total, TotalA and the
			// fill series are not passed to it.
			SETTEXTVISIBLE(track1_Long5, false);
			SETTEXTVISIBLE(track2_Long5, false);
			SETTEXTVISIBLE(track1_Long10, false);
			SETTEXTVISIBLE(track2_Long10, false);
			SETTEXTVISIBLE(track1_Long15, false);
			SETTEXTVISIBLE(track2_Long15, false);
			SETTEXTVISIBLE(track1_Long20, false);
			SETTEXTVISIBLE(track2_Long20, false);
			SETTEXTVISIBLE(track1_Long25, false);
			SETTEXTVISIBLE(track2_Long25, false);
			SETTEXTVISIBLE(track1_Long30, false);
			SETTEXTVISIBLE(track2_Long30, false);
			SETTEXTVISIBLE(track1_Long35, false);
			SETTEXTVISIBLE(track2_Long35, false);
			SETTEXTVISIBLE(track1_Long40, false);
			SETTEXTVISIBLE(track2_Long40, false);
			SETTEXTVISIBLE(track1_Long45, false);
			SETTEXTVISIBLE(track2_Long45, false);
			SETTEXTVISIBLE(track1_Long50, false);
			SETTEXTVISIBLE(track2_Long50, false);

			// Output order is Total and TotalA first, then for each period from 7 to 70 bars its
			// two tracks followed by its two fills. The string passed alongside the array is
			// empty.
			return new FormulaPackage(new FormulaData[] {
				Total, TotalA, track1_Long5, track2_Long5, Redsfill_Long5, Greensfill_Long5,
				track1_Long10, track2_Long10, Redsfill_Long10, Greensfill_Long10,
				track1_Long15, track2_Long15, Redsfill_Long15, Greensfill_Long15,
				track1_Long20, track2_Long20, Redsfill_Long20, Greensfill_Long20,
				track1_Long25, track2_Long25, Redsfill_Long25, Greensfill_Long25,
				track1_Long30, track2_Long30, Redsfill_Long30, Greensfill_Long30,
				track1_Long35, track2_Long35, Redsfill_Long35, Greensfill_Long35,
				track1_Long40, track2_Long40, Redsfill_Long40, Greensfill_Long40,
				track1_Long45, track2_Long45, Redsfill_Long45, Greensfill_Long45,
				track1_Long50, track2_Long50, Redsfill_Long50, Greensfill_Long50
			}, "");
		}

		/// <summary>
		/// Display name is Bands; Description below returns an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
