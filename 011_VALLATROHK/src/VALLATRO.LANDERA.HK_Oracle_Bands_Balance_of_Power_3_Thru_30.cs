/*
 * Computes a balance-of-power score for each bar from open, high, low and close. It smooths the
 * score with exponential averages of ten periods, 3 through 30 in steps of 3, and turns each
 * average into a 1/0 flag for being at or above zero. The flags are summed into a 0–100 Total
 * line, which also gets a 3-bar moving average. Each flag also drives a filled strip in a stack of
 * ten 10-unit rows between 0 and 100, with the longest period at the top. Every series is built
 * inside Run and returned together as one package for plotting.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Takes no inputs or parameters; every period, band level and style is a constant inside Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_3_Thru_30 : FormulaBase
	{
		public override string LongName => "Bands";

		public override string Description => "";

		public HK_Oracle_Bands_Balance_of_Power_3_Thru_30()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any H, L, O or C series is read, so all series below
			// come from this DP.
			DataProvider = DP;
			// Bar range used as the divisor for all six ratios. A zero range becomes 1E-05 to
			// avoid division by zero, and on such a bar with open and close inside the range every
			// numerator is 0, so BOP is 0.
			var THL = IF(H - L == (FormulaData)0.0, (FormulaData)1E-05, H - L);
			THL.Name = "THL";
			// Each of these four ratios places the open or close within the bar's range, giving 0
			// to 1 when the prices lie within [L, H].
			var BuRBoO = (H - O) / THL;
			BuRBoO.Name = "BuRBoO";
			var BeRBoO = (O - L) / THL;
			BeRBoO.Name = "BeRBoO";
			var BuRBoC = (C - L) / THL;
			BuRBoC.Name = "BuRBoC";
			var BeRBoC = (H - C) / THL;
			BeRBoC.Name = "BeRBoC";
			// The body's share goes to exactly one side: to the bullish side when C > O, otherwise
			// to the bearish side. When C equals O, 0 is added to both sides.
			var BuRBoOC = IF(C > O, (C - O) / THL, (FormulaData)0.0);
			BuRBoOC.Name = "BuRBoOC";
			var BeRBoOC = IF(C > O, (FormulaData)0.0, (O - C) / THL);
			BeRBoOC.Name = "BeRBoOC";
			// Mean of the three bullish ratios minus mean of the three bearish ones. Example with
			// O=10, H=12, L=9, C=11 and THL=3: bullish 2/3, 2/3, 1/3 averages 5/9; bearish 1/3,
			// 1/3, 0 averages 2/9; so BOP = 3/9 = 1/3.
			var BOP = (BuRBoO + BuRBoC + BuRBoOC) / (FormulaData)3.0 - (BeRBoO + BeRBoC + BeRBoOC) / (FormulaData)3.0;
			BOP.Name = "BOP";
			// Each flag is 1 when an EMA of BOP is at or above zero, else 0. The periods run A5=3,
			// A10=6, up to A50=30.
			var A5 = IF(EMA(BOP, 3.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A5.Name = "A5";
			var A10 = IF(EMA(BOP, 6.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A10.Name = "A10";
			var A15 = IF(EMA(BOP, 9.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A15.Name = "A15";
			var A20 = IF(EMA(BOP, 12.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A20.Name = "A20";
			var A25 = IF(EMA(BOP, 15.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A25.Name = "A25";
			var A30 = IF(EMA(BOP, 18.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A30.Name = "A30";
			var A35 = IF(EMA(BOP, 21.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A35.Name = "A35";
			var A40 = IF(EMA(BOP, 24.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A40.Name = "A40";
			var A45 = IF(EMA(BOP, 27.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A45.Name = "A45";
			var A50 = IF(EMA(BOP, 30.0) >= (FormulaData)0.0, (FormulaData)1.0, (FormulaData)0.0);
			A50.Name = "A50";
			// Each set flag adds 10, so Total ranges from 0 (all EMAs negative) to 100 (all ten at
			// or above zero). For example, seven set flags give 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10.0;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Smooths Total over 3 bars for a second plotted line.
			var TotalA = MA(Total, 3.0);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Constant reference line at 50, midway between Total's extremes.
			var AR50 = (FormulaData)50.0;
			AR50.SetAttrs(" Color#FF000000,Width2,Label50");
			var width = (FormulaData)11.0;
			width.Name = "width";
			var lowest = (FormulaData)0.0;
			lowest.Name = "lowest";
			var highest = (FormulaData)110.0;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, so band1 through band11 fall at 100, 90, 80, down to 0,
			// bounding ten 10-unit rows.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The A50 row lies between band1 and band2 (100 to 90). The two tracks swap bands with
			// the flag, so together they always span the same strip.
			var track1_AR50 = IF(A50 == (FormulaData)1.0, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50 == (FormulaData)1.0, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// The two FILLRGN conditions are complementary, so on each bar only one brush fills
			// the strip: the first when the flag is 1, the second when it is 0.
			var FILL45 = FILLRGN(A50 == (FormulaData)1.0, track1_AR50, track2_AR50);
			FILL45.SetAttrs("Brush#70008000");
			var FILL46 = FILLRGN(A50 == (FormulaData)0.0, track1_AR50, track2_AR50);
			FILL46.SetAttrs("Brush#70800000");
			// Each shorter period moves one band lower: A45 uses band2 to band3, A40 band3 to
			// band4, and so on.
			var track1_AR45 = IF(A45 == (FormulaData)1.0, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45 == (FormulaData)1.0, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			var FILL41 = FILLRGN(A45 == (FormulaData)1.0, track1_AR45, track2_AR45);
			FILL41.SetAttrs("Brush#70008000");
			var FILL42 = FILLRGN(A45 == (FormulaData)0.0, track1_AR45, track2_AR45);
			FILL42.SetAttrs("Brush#70800000");
			var track1_AR40 = IF(A40 == (FormulaData)1.0, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40 == (FormulaData)1.0, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			var FILL37 = FILLRGN(A40 == (FormulaData)1.0, track1_AR40, track2_AR40);
			FILL37.SetAttrs("Brush#70008000");
			var FILL38 = FILLRGN(A40 == (FormulaData)0.0, track1_AR40, track2_AR40);
			FILL38.SetAttrs("Brush#70800000");
			var track1_AR35 = IF(A35 == (FormulaData)1.0, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35 == (FormulaData)1.0, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			var FILL33 = FILLRGN(A35 == (FormulaData)1.0, track1_AR35, track2_AR35);
			FILL33.SetAttrs("Brush#70008000");
			var FILL34 = FILLRGN(A35 == (FormulaData)0.0, track1_AR35, track2_AR35);
			FILL34.SetAttrs("Brush#70800000");
			var track1_AR30 = IF(A30 == (FormulaData)1.0, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30 == (FormulaData)1.0, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			var FILL29 = FILLRGN(A30 == (FormulaData)1.0, track1_AR30, track2_AR30);
			FILL29.SetAttrs("Brush#70008000");
			var FILL30 = FILLRGN(A30 == (FormulaData)0.0, track1_AR30, track2_AR30);
			FILL30.SetAttrs("Brush#70800000");
			var track1_AR25 = IF(A25 == (FormulaData)1.0, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25 == (FormulaData)1.0, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			var FILL25 = FILLRGN(A25 == (FormulaData)1.0, track1_AR25, track2_AR25);
			FILL25.SetAttrs("Brush#70008000");
			var FILL26 = FILLRGN(A25 == (FormulaData)0.0, track1_AR25, track2_AR25);
			FILL26.SetAttrs("Brush#70800000");
			// The A20 row (period 12) spans band7 to band8, 40 to 30.
			var track1_AR20 = IF(A20 == (FormulaData)1.0, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == (FormulaData)1.0, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			var FILL21 = FILLRGN(A20 == (FormulaData)1.0, track1_AR20, track2_AR20);
			FILL21.SetAttrs("Brush#70008000");
			var FILL22 = FILLRGN(A20 == (FormulaData)0.0, track1_AR20, track2_AR20);
			FILL22.SetAttrs("Brush#70800000");
			var track1_AR15 = IF(A15 == (FormulaData)1.0, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == (FormulaData)1.0, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var FILL17 = FILLRGN(A15 == (FormulaData)1.0, track1_AR15, track2_AR15);
			FILL17.SetAttrs("Brush#70008000");
			var FILL18 = FILLRGN(A15 == (FormulaData)0.0, track1_AR15, track2_AR15);
			FILL18.SetAttrs("Brush#70800000");
			var track1_AR10 = IF(A10 == (FormulaData)1.0, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == (FormulaData)1.0, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var FILL13 = FILLRGN(A10 == (FormulaData)1.0, track1_AR10, track2_AR10);
			FILL13.SetAttrs("Brush#70008000");
			var FILL14 = FILLRGN(A10 == (FormulaData)0.0, track1_AR10, track2_AR10);
			FILL14.SetAttrs("Brush#70800000");
			// The shortest period, A5 (EMA 3), takes the bottom row, band10 to band11 (10 to 0).
			var track1_AR5 = IF(A5 == (FormulaData)1.0, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == (FormulaData)1.0, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var FILL8 = FILLRGN(A5 == (FormulaData)1.0, track1_AR5, track2_AR5);
			FILL8.SetAttrs("Brush#70008000");
			var FILL9 = FILLRGN(A5 == (FormulaData)0.0, track1_AR5, track2_AR5);
			FILL9.SetAttrs("Brush#70800000");
			// Text display is turned off for all twenty track lines, from the bottom row up to the
			// top.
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
			// The output holds 43 series: Total, TotalA and AR50 first, then each row's two tracks
			// and two fills from the top row (A50) down to the bottom row (A5).
			return new FormulaPackage(new FormulaData[]
			{
				Total, TotalA, AR50, track1_AR50, track2_AR50, FILL45, FILL46, track1_AR45, track2_AR45, FILL41,
				FILL42, track1_AR40, track2_AR40, FILL37, FILL38, track1_AR35, track2_AR35, FILL33, FILL34, track1_AR30,
				track2_AR30, FILL29, FILL30, track1_AR25, track2_AR25, FILL25, FILL26, track1_AR20, track2_AR20, FILL21,
				FILL22, track1_AR15, track2_AR15, FILL17, FILL18, track1_AR10, track2_AR10, FILL13, FILL14, track1_AR5,
				track2_AR5, FILL8, FILL9
			}, "");
		}
	}
}
