/*
 * Builds a chart indicator that scores trend agreement across ten Hull moving averages of the
 * close, with periods 8 through 80 in steps of 8. For each period it sets a flag when the average
 * last rose more recently than it fell. It sums the ten flags into a 0 to 100 score, keeps a 3-bar
 * smoothed copy, and lays out eleven fixed horizontal levels 10 apart. Each period gets its own
 * 10-point strip between two neighbouring levels, filled with one brush while its flag is set and
 * another while it is not. Everything is built in one pass of Run, where each series depends on
 * series defined above it.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula under the HK category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Hull_MA_8_Thru_80 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_PS_Hull_MA_8_Thru_80()
		{
		}

		/// <summary>
		/// Builds every series from the provider's bar data and returns them together as one
		/// package for display.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stores the provider on the base class before any series such as C is read.
			DataProvider = DP;

			// True on bars where the 8-period Hull average of the close is above its value one bar
			// back. The variable suffix is a position label, not the period: 5 pairs with 8, 10
			// with 16, and so on up to 50 with 80.
			FormulaData A5 = HULLMA(C, 8) > REF(HULLMA(C, 8), 1);
			A5.Name = "A5";
			// True on falling bars. A flat bar, where the average equals its previous value, sets
			// neither A5 nor B5.
			FormulaData B5 = HULLMA(C, 8) < REF(HULLMA(C, 8), 1);
			B5.Name = "B5";
			// Set when a rise happened more recently than a fall. A5 and B5 cannot both hold on
			// one bar, and on a flat stretch both counts grow by one each bar, so the flag keeps
			// its last value until the average turns. Example: a rise 2 bars ago and a fall 5 bars
			// ago gives 2 < 5, so Long5 is set.
			FormulaData Long5 = BARSSINCE( A5 ) < BARSSINCE( B5 );
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			// Mirror of Long5 with the comparison reversed. Once both A5 and B5 have occurred, it
			// is set exactly when Long5 is not.
			FormulaData Short5 = BARSSINCE( A5 ) > BARSSINCE( B5 );
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// The same rising, falling, Long and Short pattern repeats for periods 16, 24, 32, 40,
			// 48, 56, 64 and 72. An edit to one block must be copied to the others to keep the ten
			// strips comparable.
			FormulaData A10 = HULLMA(C, 16) > REF(HULLMA(C, 16), 1);
			A10.Name = "A10";
			FormulaData B10 = HULLMA(C, 16) < REF(HULLMA(C, 16), 1);
			B10.Name = "B10";
			FormulaData Long10 = BARSSINCE( A10 ) < BARSSINCE( B10 );
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE( A10 ) > BARSSINCE( B10 );
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			FormulaData A15 = HULLMA(C, 24) > REF(HULLMA(C, 24), 1);
			A15.Name = "A15";
			FormulaData B15 = HULLMA(C, 24) < REF(HULLMA(C, 24), 1);
			B15.Name = "B15";
			FormulaData Long15 = BARSSINCE( A15 ) < BARSSINCE( B15 );
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE( A15 ) > BARSSINCE( B15 );
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			FormulaData A20 = HULLMA(C, 32) > REF(HULLMA(C, 32), 1);
			A20.Name = "A20";
			FormulaData B20 = HULLMA(C, 32) < REF(HULLMA(C, 32), 1);
			B20.Name = "B20";
			FormulaData Long20 = BARSSINCE( A20 ) < BARSSINCE( B20 );
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE( A20 ) > BARSSINCE( B20 );
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			FormulaData A25 = HULLMA(C, 40) > REF(HULLMA(C, 40), 1);
			A25.Name = "A25";
			FormulaData B25 = HULLMA(C, 40) < REF(HULLMA(C, 40), 1);
			B25.Name = "B25";
			FormulaData Long25 = BARSSINCE( A25 ) < BARSSINCE( B25 );
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE( A25 ) > BARSSINCE( B25 );
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			FormulaData A30 = HULLMA(C, 48) > REF(HULLMA(C, 48), 1);
			A30.Name = "A30";
			FormulaData B30 = HULLMA(C, 48) < REF(HULLMA(C, 48), 1);
			B30.Name = "B30";
			FormulaData Long30 = BARSSINCE( A30 ) < BARSSINCE( B30 );
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE( A30 ) > BARSSINCE( B30 );
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			FormulaData A35 = HULLMA(C, 56) > REF(HULLMA(C, 56), 1);
			A35.Name = "A35";
			FormulaData B35 = HULLMA(C, 56) < REF(HULLMA(C, 56), 1);
			B35.Name = "B35";
			FormulaData Long35 = BARSSINCE( A35 ) < BARSSINCE( B35 );
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE( A35 ) > BARSSINCE( B35 );
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			FormulaData A40 = HULLMA(C, 64) > REF(HULLMA(C, 64), 1);
			A40.Name = "A40";
			FormulaData B40 = HULLMA(C, 64) < REF(HULLMA(C, 64), 1);
			B40.Name = "B40";
			FormulaData Long40 = BARSSINCE( A40 ) < BARSSINCE( B40 );
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE( A40 ) > BARSSINCE( B40 );
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			FormulaData A45 = HULLMA(C, 72) > REF(HULLMA(C, 72), 1);
			A45.Name = "A45";
			FormulaData B45 = HULLMA(C, 72) < REF(HULLMA(C, 72), 1);
			B45.Name = "B45";
			FormulaData Long45 = BARSSINCE( A45 ) < BARSSINCE( B45 );
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE( A45 ) > BARSSINCE( B45 );
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			// Longest average, period 80; its flag drives the bottom strip.
			FormulaData A50 = HULLMA(C, 80) > REF(HULLMA(C, 80), 1);
			A50.Name = "A50";
			FormulaData B50 = HULLMA(C, 80) < REF(HULLMA(C, 80), 1);
			B50.Name = "B50";
			FormulaData Long50 = BARSSINCE( A50 ) < BARSSINCE( B50 );
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE( A50 ) > BARSSINCE( B50 );
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// Each Long flag enters the sum as 1 or 0, so Total runs from 0 with no period in Long
			// to 100 with all ten. Example: seven periods in Long gives 7 * 10 = 70.
			FormulaData Total = ( Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50 ) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// 3-bar moving average of Total, drawn in red next to the black Total line.
			FormulaData TotalA = MA( Total, 3 );
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Constant series; width is the number of equal divisions of the 0 to 110 range, not a
			// line width.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, so each strip is 10 points tall and the bands step down by 10.
			FormulaData BandWidth = ( highest - lowest ) / width;
			BandWidth.Name = "BandWidth";
			// band1 is 100, and each later band subtracts another BandWidth. The assignments must
			// stay in this order because each band is built from the one before.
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
			// band11 is 0, the same as lowest, so the ten strips exactly tile 0 to 100, the same
			// span as Total.
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The strip for period 8 lies between band1 (100) and band2 (90). With Long5 set,
			// track1 is 100 and track2 is 90; otherwise the two swap. The pair always covers the
			// same strip and only its order flips.
			FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
			track1_Long5.Name = "track1_Long5";
			track1_Long5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
			track2_Long5.Name = "track2_Long5";
			track2_Long5.SetAttrs(" width2,ColorBlack");
			// Filled between the two tracks only on bars where Long5 is set.
			FormulaData fill1_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
			fill1_Long5.SetAttrs("Brush#70008000");
			// Complement of fill1_Long5: filled with the other brush on bars where Long5 is 0.
			// Given that Long5 is 1 or 0, each bar of the strip shows exactly one of the two
			// fills.
			FormulaData fill2_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
			fill2_Long5.SetAttrs("Brush#70800000");
			// Each following period moves one strip lower: period 16 uses band2 and band3, period
			// 24 uses band3 and band4, and so on.
			FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
			track1_Long10.Name = "track1_Long10";
			track1_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
			track2_Long10.Name = "track2_Long10";
			track2_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
			fill1_Long10.SetAttrs("Brush#70008000");
			FormulaData fill2_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
			fill2_Long10.SetAttrs("Brush#70800000");
			FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
			track1_Long15.Name = "track1_Long15";
			track1_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
			track2_Long15.Name = "track2_Long15";
			track2_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
			fill1_Long15.SetAttrs("Brush#70008000");
			FormulaData fill2_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
			fill2_Long15.SetAttrs("Brush#70800000");
			FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
			track1_Long20.Name = "track1_Long20";
			track1_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
			track2_Long20.Name = "track2_Long20";
			track2_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
			fill1_Long20.SetAttrs("Brush#70008000");
			FormulaData fill2_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
			fill2_Long20.SetAttrs("Brush#70800000");
			FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
			track1_Long25.Name = "track1_Long25";
			track1_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
			track2_Long25.Name = "track2_Long25";
			track2_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
			fill1_Long25.SetAttrs("Brush#70008000");
			FormulaData fill2_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
			fill2_Long25.SetAttrs("Brush#70800000");
			FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
			track1_Long30.Name = "track1_Long30";
			track1_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
			track2_Long30.Name = "track2_Long30";
			track2_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
			fill1_Long30.SetAttrs("Brush#70008000");
			FormulaData fill2_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
			fill2_Long30.SetAttrs("Brush#70800000");
			FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
			track1_Long35.Name = "track1_Long35";
			track1_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
			track2_Long35.Name = "track2_Long35";
			track2_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
			fill1_Long35.SetAttrs("Brush#70008000");
			FormulaData fill2_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
			fill2_Long35.SetAttrs("Brush#70800000");
			FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
			track1_Long40.Name = "track1_Long40";
			track1_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
			track2_Long40.Name = "track2_Long40";
			track2_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
			fill1_Long40.SetAttrs("Brush#70008000");
			FormulaData fill2_Long40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
			fill2_Long40.SetAttrs("Brush#70800000");
			FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
			track1_Long45.Name = "track1_Long45";
			track1_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
			track2_Long45.Name = "track2_Long45";
			track2_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
			fill1_Long45.SetAttrs("Brush#70008000");
			FormulaData fill2_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
			fill2_Long45.SetAttrs("Brush#70800000");
			// Period 80 takes the last strip, from band10 (10) down to band11 (0).
			FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
			track1_Long50.Name = "track1_Long50";
			track1_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
			track2_Long50.Name = "track2_Long50";
			track2_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData fill1_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
			fill1_Long50.SetAttrs("Brush#70008000");
			FormulaData fill2_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
			fill2_Long50.SetAttrs("Brush#70800000");
			// Text display is turned off for all twenty track series; the fills and the Total
			// lines are not passed here.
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


			// The package holds Total and TotalA first, then, for each period from 8 to 80, its
			// two tracks and two fills. The band levels and the flag series appear on the chart
			// only through these.
			return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] {Total, TotalA, track1_Long5, track2_Long5, fill1_Long5, fill2_Long5, track1_Long10, track2_Long10, fill1_Long10, fill2_Long10, track1_Long15, track2_Long15, fill1_Long15, fill2_Long15, track1_Long20, track2_Long20, fill1_Long20, fill2_Long20, track1_Long25, track2_Long25, fill1_Long25, fill2_Long25, track1_Long30, track2_Long30, fill1_Long30, fill2_Long30, track1_Long35, track2_Long35, fill1_Long35, fill2_Long35, track1_Long40, track2_Long40, fill1_Long40, fill2_Long40, track1_Long45, track2_Long45, fill1_Long45, fill2_Long45, track1_Long50, track2_Long50, fill1_Long50, fill2_Long50}, "");
		}

		/// <summary>
		/// Display name of the indicator; Description below returns an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }

		public override string Description { get { return ""; } }
	}
}
