/*
 * Builds a chart formula that scores how many of ten look-back periods are in a long state, and
 * draws each period's state as a filled strip. For each period n from 6 to 60 in steps of 6, it
 * compares LRC(C, n) with MA(C, n). BARSSINCE then turns the two comparisons into a 0/1 Long
 * series. The ten Long series are summed into Total on a 0–100 scale, and TotalA is MA(Total, 3).
 * Eleven fixed band levels 10 apart, from 100 down to 0, split the pane into ten rows, one per
 * period. Each row takes the buy brush while its Long is 1 and the sell brush otherwise.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Holds no state of its own. The constructor is empty, LongName returns the fixed text
	/// "Bands", and Description returns an empty string.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_6_Thru_60 : FormulaBase
	{

		public HK_Oracle_Bands_PS_Linear_Regression_Crossover_6_Thru_60()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so every call below runs against the provider
			// passed to Run.
			DataProvider = DP;
			//LongShort
			FormulaData A5 = LRC(C, 6) > MA(C, 6);
			A5.Name = "A5";
			// A5 and B5 are never both 1 on the same bar. On a bar where LRC(C, 6) equals MA(C,
			// 6), both are 0.
			FormulaData B5 = LRC(C, 6) < MA(C, 6);
			B5.Name = "B5";
			// Long5 is 1 when the count from BARSSINCE(A5) is smaller than the count from
			// BARSSINCE(B5), that is, when A5 held more recently than B5. Example: A5 last true 2
			// bars ago and B5 last true 7 bars ago gives 2 < 7, so Long5 = 1 and Short5 = 0. When
			// the two counts are equal, Long5 and Short5 are both 0.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			// Short5 is the strict reverse of Long5 and is given a colour. Only the Long series
			// feed Total and the fills below.
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");

			// Each following block repeats the 6-bar pattern with a longer period. The name suffix
			// steps by 5 (10, 15 … 50) while the period steps by 6 (12, 18 … 60). So Long10 uses
			// 12 bars, and Long50 uses 60.
			FormulaData A10 = LRC(C, 12) > MA(C, 12);
			A10.Name = "A10";
			FormulaData b10 = LRC(C, 12) < MA(C, 12);
			b10.Name = "b10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(b10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(b10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");

			FormulaData A15 = LRC(C, 18) > MA(C, 18);
			A15.Name = "A15";
			FormulaData b15 = LRC(C, 18) < MA(C, 18);
			b15.Name = "b15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(b15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(b15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");

			FormulaData A20 = LRC(C, 24) > MA(C, 24);
			A20.Name = "A20";
			FormulaData b20 = LRC(C, 24) < MA(C, 24);
			b20.Name = "b20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(b20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(b20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");

			FormulaData A25 = LRC(C, 30) > MA(C, 30);
			A25.Name = "A25";
			FormulaData B25 = LRC(C, 30) < MA(C, 30);
			B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");

			FormulaData A30 = LRC(C, 36) > MA(C, 36);
			A30.Name = "A30";
			FormulaData b30 = LRC(C, 36) < MA(C, 36);
			b30.Name = "b30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(b30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(b30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");

			FormulaData A35 = LRC(C, 42) > MA(C, 42);
			A35.Name = "A35";
			FormulaData b35 = LRC(C, 42) < MA(C, 42);
			b35.Name = "b35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(b35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(b35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");

			FormulaData A40 = LRC(C, 48) > MA(C, 48);
			A40.Name = "A40";
			FormulaData b40 = LRC(C, 48) < MA(C, 48);
			b40.Name = "b40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(b40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(b40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");

			FormulaData A45 = LRC(C, 54) > MA(C, 54);
			A45.Name = "A45";
			FormulaData B45 = LRC(C, 54) < MA(C, 54);
			B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");

			FormulaData A50 = LRC(C, 60) > MA(C, 60);
			A50.Name = "A50";
			FormulaData B50 = LRC(C, 60) < MA(C, 60);
			B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// Each Long is 0 or 1, so the sum runs from 0 to 10 and Total from 0 to 100 in steps
			// of 10. Example: Long5 through Long35 at 1 and the other three at 0 gives 7 * 10 =
			// 70. Short values play no part, so a tie bar counts the same as a short bar.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// TotalA is MA(Total, 3), drawn wider in red against the black Total line.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// width, lowest and highest are constant series that fix the strip grid. Changing any
			// of them moves every band and therefore every fill row.
			FormulaData width = 11;
			width.Name = "width";

			FormulaData lowest = 0;
			lowest.Name = "lowest";

			FormulaData highest = 110;
			highest.Name = "highest";

			// (110 - 0) / 11 = 10, so each band sits 10 units below the one before it.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// The bands run band1 = 100, band2 = 90 and so on down. Consecutive pairs bound ten
			// rows of height 10, which lines the strips up with Total's 0–100 range.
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

			// band11 = 110 - 11 * 10 = 0, which equals lowest. Adding a period row would need
			// another band below this one and a larger width to keep the bottom at 0.
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// The 6-bar row lies between band1 (100) and band2 (90). The two IF calls share the
			// condition Long5 == 1 and take the same two bands in opposite order. The pair
			// therefore spans the same row in either state, and only which track sits on the upper
			// edge changes when Long5 flips.
			FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
			track1_Long5.Name = "track1_Long5";
			track1_Long5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
			track2_Long5.Name = "track2_Long5";
			track2_Long5.SetAttrs(" width2,ColorBlack");

			// The buy fill is drawn between the two tracks on bars where Long5 == 1.
			FormulaData fillBuyRegion_5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
			fillBuyRegion_5.SetAttrs("Brush#70008000");

			// Long5 == 0 covers both Short5 = 1 and the tie where the two BARSSINCE counts are
			// equal, so tie bars also take the sell brush. The two brush strings differ, which
			// keeps buy and sell rows visually apart.
			FormulaData fillSellRegion_5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
			fillSellRegion_5.SetAttrs("Brush#70800000");

			// Each later period moves one row down: Long10 uses band2 to band3 (90 to 80), Long15
			// uses band3 to band4 (80 to 70), and so on. A new or reordered period must get a pair
			// of adjacent bands not used by another row, or the fills will overlap.
			FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
			track1_Long10.Name = "track1_Long10";
			track1_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
			track2_Long10.Name = "track2_Long10";
			track2_Long10.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
			fillBuyRegion_10.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
			fillSellRegion_10.SetAttrs("Brush#70800000");

			FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
			track1_Long15.Name = "track1_Long15";
			track1_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
			track2_Long15.Name = "track2_Long15";
			track2_Long15.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
			fillBuyRegion_15.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
			fillSellRegion_15.SetAttrs("Brush#70800000");

			FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
			track1_Long20.Name = "track1_Long20";
			track1_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
			track2_Long20.Name = "track2_Long20";
			track2_Long20.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
			fillBuyRegion_20.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
			fillSellRegion_20.SetAttrs("Brush#70800000");

			FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
			track1_Long25.Name = "track1_Long25";
			track1_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
			track2_Long25.Name = "track2_Long25";
			track2_Long25.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
			fillBuyRegion_25.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
			fillSellRegion_25.SetAttrs("Brush#70800000");

			FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
			track1_Long30.Name = "track1_Long30";
			track1_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
			track2_Long30.Name = "track2_Long30";
			track2_Long30.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
			fillBuyRegion_30.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
			fillSellRegion_30.SetAttrs("Brush#70800000");

			FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
			track1_Long35.Name = "track1_Long35";
			track1_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
			track2_Long35.Name = "track2_Long35";
			track2_Long35.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
			fillBuyRegion_35.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
			fillSellRegion_35.SetAttrs("Brush#70800000");

			FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
			track1_Long40.Name = "track1_Long40";
			track1_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
			track2_Long40.Name = "track2_Long40";
			track2_Long40.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
			fillBuyRegion_40.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
			fillSellRegion_40.SetAttrs("Brush#70800000");

			FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
			track1_Long45.Name = "track1_Long45";
			track1_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
			track2_Long45.Name = "track2_Long45";
			track2_Long45.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
			fillBuyRegion_45.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
			fillSellRegion_45.SetAttrs("Brush#70800000");

			// The 60-bar period takes the bottom row, from band10 (10) to band11 (0).
			FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
			track1_Long50.Name = "track1_Long50";
			track1_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
			track2_Long50.Name = "track2_Long50";
			track2_Long50.SetAttrs(" width2,ColorBlack");

			FormulaData fillBuyRegion_50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
			fillBuyRegion_50.SetAttrs("Brush#70008000");

			FormulaData fillSellRegion_50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
			fillSellRegion_50.SetAttrs("Brush#70800000");

			// SETTEXTVISIBLE is called with false for all twenty track series. Total and TotalA
			// are not passed to it.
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


			// The output order is Total, TotalA, then four series per period from 6 to 60 bars:
			// track1, track2, the buy fill and the sell fill. The band lines, the A and B
			// conditions and the Long and Short series are built but not listed here. Their values
			// reach the output only through Total and the tracks. Any new series must be added to
			// this array to appear.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, fillBuyRegion_5, fillSellRegion_5, track1_Long10, track2_Long10, fillBuyRegion_10, fillSellRegion_10, track1_Long15, track2_Long15, fillBuyRegion_15, fillSellRegion_15, track1_Long20, track2_Long20, fillBuyRegion_20, fillSellRegion_20, track1_Long25, track2_Long25, fillBuyRegion_25, fillSellRegion_25, track1_Long30, track2_Long30, fillBuyRegion_30, fillSellRegion_30, track1_Long35, track2_Long35, fillBuyRegion_35, fillSellRegion_35, track1_Long40, track2_Long40, fillBuyRegion_40, fillSellRegion_40, track1_Long45, track2_Long45, fillBuyRegion_45, fillSellRegion_45, track1_Long50, track2_Long50, fillBuyRegion_50, fillSellRegion_50 }, "");
		}


		/// <summary>
		/// Fixed display name "Bands", independent of the data passed to Run.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		/// <summary>
		/// Description is an empty string.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
