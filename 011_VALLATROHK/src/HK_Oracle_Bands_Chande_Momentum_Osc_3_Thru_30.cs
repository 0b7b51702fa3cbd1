/*
 * Builds a chart indicator that computes a Chande-style momentum ratio of closing-price moves over
 * ten look-back windows, from 3 to 30 bars in steps of 3. Each ratio is reduced to a 1/0 flag that
 * is 1 when the ratio is at or above zero. The flags are summed into a 0–100 score, Total, which
 * is also averaged over 3 bars as TotalA. The same flags colour ten stacked horizontal strips, one
 * per window, each 10 units tall between fixed levels 100 and 0, with the longest window at the
 * top. Everything is built as whole series inside Run, and only the series placed in the returned
 * package are handed to the chart.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula entry class for the platform; it declares no fields, so Run derives every series
	/// afresh from the provider passed to it.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Chande_Momentum_Osc_3_Thru_30 : FormulaBase
	{
		public HK_Oracle_Bands_Chande_Momentum_Osc_3_Thru_30()
		{
		}

		/// <summary>
		/// Stores the provider on the base class before any series is built, because C, REF and SUM
		/// read their prices through it. Then each series is built from the ones before it: moves,
		/// window sums, ratios, flags, score, bands, tracks and fills.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Note: Can't seem to specify Name as anything other than "Name" on declaration.

			base.DataProvider = DP;

			// Per-bar upward move: close minus previous close when the close rose, else 0. dec
			// below is the mirror, so on any bar at most one of the two is non-zero, and a flat
			// bar gives 0 to both.
			var inc = IF(base.C > REF(C,1),C-REF(C,1), 0);
			inc.Name = "inc";

			var dec = IF(REF(C,1) > C,REF(C,1)-C, 0);
			dec.Name = "dec";

			// Windows run 3, 6, 9 … 30 bars. The numeric suffix on each name is not the window
			// length: sumInc5 covers 3 bars and sumInc50 covers 30.
			var sumInc5 = SUM(inc, 3);
			sumInc5.Name = "sumInc5";

			var sumDec5 = SUM(dec, 3);
			sumDec5.Name = "sumDec5";

			// Ratio in the range -100 to 100. Example over 3 bars with closes 10, 11, 10.5, 12:
			// inc sums 1 + 0 + 1.5 = 2.5 and dec sums 0.5, so B5 = (2.5 - 0.5) / 3 * 100 ≈ 66.7. A
			// window with no movement sums to 0 and yields 0 rather than dividing by zero.
			var B5 = IF((sumInc5 + sumDec5)==0, 0, ((sumInc5 - sumDec5)/(sumInc5 + sumDec5))*100);
			B5.Name = "B5";
			
			var sumInc10 = SUM(inc, 6);
			sumInc10.Name = "sumInc10";

			var sumDec10 = SUM(dec, 6);
			sumDec10.Name = "sumDec10";

			// Same formula as B5, applied to the 6-bar sums. The blocks down to B50 repeat it,
			// each with 3 more bars.
			var B10 = IF((sumInc10 + sumDec10)==0, 0, ((sumInc10 - sumDec10)/(sumInc10 + sumDec10))*100);
			B10.Name = "B10";
			
			var sumInc15 = SUM(inc, 9);
			sumInc15.Name = "sumInc15";

			var sumDec15 = SUM(dec, 9);
			sumDec15.Name = "sumDec15";

			var B15 = IF((sumInc15 + sumDec15)==0, 0, ((sumInc15 - sumDec15)/(sumInc15 + sumDec15))*100);
			B15.Name = "B15";
			
			var sumInc20 = SUM(inc, 12);
			sumInc20.Name = "sumInc20";

			var sumDec20 = SUM(dec, 12);
			sumDec20.Name = "sumDec20";

			var B20 = IF((sumInc20 + sumDec20)==0, 0, ((sumInc20 - sumDec20)/(sumInc20 + sumDec20))*100);
			B20.Name = "B20";
			
			var sumInc25 = SUM(inc, 15);
			sumInc25.Name = "sumInc25";

			var sumDec25 = SUM(dec, 15);
			sumDec25.Name = "sumDec25";

			var B25 = IF((sumInc25 + sumDec25)==0, 0, ((sumInc25 - sumDec25)/(sumInc25 + sumDec25))*100);
			B25.Name = "B25";
			
			var sumInc30 = SUM(inc, 18);
			sumInc30.Name = "sumInc30";

			var sumDec30 = SUM(dec, 18);
			sumDec30.Name = "sumDec30";

			var B30 = IF((sumInc30 + sumDec30)==0, 0, ((sumInc30 - sumDec30)/(sumInc30 + sumDec30))*100);
			B30.Name = "B30";
			
			var sumInc35 = SUM(inc, 21);
			sumInc35.Name = "sumInc35";

			var sumDec35 = SUM(dec, 21);
			sumDec35.Name = "sumDec35";

			var B35 = IF((sumInc35 + sumDec35)==0, 0, ((sumInc35 - sumDec35)/(sumInc35 + sumDec35))*100);
			B35.Name = "B35";
			
			var sumInc40 = SUM(inc, 24);
			sumInc40.Name = "sumInc40";

			var sumDec40 = SUM(dec, 24);
			sumDec40.Name = "sumDec40";

			var B40 = IF((sumInc40 + sumDec40)==0, 0, ((sumInc40 - sumDec40)/(sumInc40 + sumDec40))*100);
			B40.Name = "B40";
			
			var sumInc45 = SUM(inc, 27);
			sumInc45.Name = "sumInc45";

			var sumDec45 = SUM(dec, 27);
			sumDec45.Name = "sumDec45";

			var B45 = IF((sumInc45 + sumDec45)==0, 0, ((sumInc45 - sumDec45)/(sumInc45 + sumDec45))*100);
			B45.Name = "B45";
			
			var sumInc50 = SUM(inc, 30);
			sumInc50.Name = "sumInc50";

			var sumDec50 = SUM(dec, 30);
			sumDec50.Name = "sumDec50";

			var B50 = IF((sumInc50 + sumDec50)==0, 0, ((sumInc50 - sumDec50)/(sumInc50 + sumDec50))*100);
			B50.Name = "B50";
			
			// Flag is 1 when the ratio is zero or positive, so a window with no price movement (B
			// = 0) counts as 1, not 0.
			var A5 = IF(B5 >= 0, 1, 0);
			A5.Name = "A5";
			
			var A10 = IF(B10 >= 0, 1, 0);
			A10.Name = "A10";
			
			var A15 = IF(B15 >= 0, 1, 0);
			A15.Name = "A15";
			
			var A20 = IF(B20 >= 0, 1, 0);
			A20.Name = "A20";
			
			var A25 =  IF(B25 >= 0, 1, 0);
			A25.Name = "A25";
			
			var A30 =  IF(B30 >= 0, 1, 0);
			A30.Name = "A30";
			
			var A35 =  IF(B35 >= 0, 1, 0);
			A35.Name = "A35";
			
			var A40 =  IF(B40 >= 0, 1, 0);
			A40.Name = "A40";
			
			var A45 =  IF(B45 >= 0, 1, 0);
			A45.Name = "A45";
			
			var A50 =  IF(B50 >= 0, 1, 0);
			A50.Name = "A50";
			
			// Fixed band layout: (110 - 0) / 11 gives a BandWidth of 10, so band1 through band11
			// sit at 100, 90 … 0. These levels are constants and are not derived from price.
			var Highest = (FormulaData)110.0;
			Highest.Name = "Highest";

			var Lowest = (FormulaData)0.0;
			Lowest.Name = "Lowest";

			var Width = (FormulaData)11.0;
			Width.Name = "Width";

			var BandWidth = (Highest - Lowest) / Width;
			BandWidth.Name = "BandWidth";

			// band1 to band11 are not placed in the returned package themselves. They reach the
			// chart only as the values picked by the track series.
			var band1 = Highest - BandWidth;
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

			// Ten flags times 10 gives a score from 0 to 100 in steps of 10. For example, seven
			// non-negative windows give 70, which lines up with one of the band levels.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");

			// Averages Total over 3 bars, so it can fall between the steps of 10. For example,
			// scores of 70, 80 and 80 give about 76.7.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// The 30-bar window's strip lies between band1 (100) and band2 (90). When A50 is 1,
			// track1 takes the upper edge and track2 the lower; when it is 0 they swap. Either way
			// the two tracks outline the same strip, and only their order follows the flag.
			var track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			var track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// Shades between the two tracks with one brush on bars where the flag is 1. The _0
			// call below shades the remaining bars with the other brush. Since a flag is only ever
			// 1 or 0, each bar of a strip gets exactly one of the two shadings.
			var FILLRGN_AR50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); // True region
			FILLRGN_AR50_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR50_0 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); // False region
			FILLRGN_AR50_0.SetAttrs("extendLR,Brush#70800000");
			
			// Each following block repeats the same pattern for the next shorter window, one band
			// lower. The last block places the 3-bar window between band10 (10) and band11 (0).
			var track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			var track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); // True region
			FILLRGN_AR45_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR45_0 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); // False region
			FILLRGN_AR45_0.SetAttrs("extendLR,Brush#70800000");

			var track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");

			var track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); // True region
			FILLRGN_AR40_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR40_0 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); // False region
			FILLRGN_AR40_0.SetAttrs("extendLR,Brush#70800000");

			var track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			var track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); // True region
			FILLRGN_AR35_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR35_0 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); // False region
			FILLRGN_AR35_0.SetAttrs("extendLR,Brush#70800000");

			var track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			var track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); // True region
			FILLRGN_AR30_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR30_0 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); // False region
			FILLRGN_AR30_0.SetAttrs("extendLR,Brush#70800000");

			var track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			var track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); // True region
			FILLRGN_AR25_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR25_0 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); // False region
			FILLRGN_AR25_0.SetAttrs("extendLR,Brush#70800000");
			
			var track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			var track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); // True region
			FILLRGN_AR20_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); // False region
			FILLRGN_AR20_0.SetAttrs("extendLR,Brush#70800000");

			var track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			var track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); // True region
			FILLRGN_AR15_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); // False region
			FILLRGN_AR15_0.SetAttrs("extendLR,Brush#70800000");

			var track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			var track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); // True region
			FILLRGN_AR10_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); // False region
			FILLRGN_AR10_0.SetAttrs("extendLR,Brush#70800000");

			var track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			var track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			var FILLRGN_AR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); // True region
			FILLRGN_AR5_1.SetAttrs("extendLR,Brush#70008000");

			var FILLRGN_AR5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); // False region
			FILLRGN_AR5_0.SetAttrs("extendLR,Brush#70800000");

			// Don't show data used for shading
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

			// Sets the order in which the package receives the series: the two score lines first,
			// then for each strip its two tracks and its two fills. Strips run from the 30-bar
			// strip at the top down to the 3-bar strip. The intermediate moves, sums, ratios,
			// flags and bands are left out.
			FormulaData[] data = {Total, TotalA, track1_AR50, track2_AR50, FILLRGN_AR50_1, FILLRGN_AR50_0, track1_AR45, track2_AR45,
				FILLRGN_AR45_1, FILLRGN_AR45_0, track1_AR40, track2_AR40, FILLRGN_AR40_1, FILLRGN_AR40_0, track1_AR35, track2_AR35,
				FILLRGN_AR35_1, FILLRGN_AR35_0, track1_AR30, track2_AR30, FILLRGN_AR30_1, FILLRGN_AR30_0, track1_AR25, track2_AR25,
				FILLRGN_AR25_1, FILLRGN_AR25_0, track1_AR20, track2_AR20, FILLRGN_AR20_1, FILLRGN_AR20_0, track1_AR15, track2_AR15,
				FILLRGN_AR15_1, FILLRGN_AR15_0, track1_AR10, track2_AR10, FILLRGN_AR10_1, FILLRGN_AR10_0, track1_AR5, track2_AR5,
				FILLRGN_AR5_1, FILLRGN_AR5_0 };
			FormulaPackage fp = new FormulaPackage(data, "");

			return fp;
		}

		/// <summary>
		/// Display name for the formula. Description below returns an empty string.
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
