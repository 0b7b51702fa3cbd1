/*
 * Builds a chart indicator that shows, for ten exponential moving averages of the close (periods 6
 * to 60 in steps of 6), whether a smoothed percent distance of the close from each average is at
 * or above zero. Each result becomes a 0/1 flag per bar. The flags are summed into a 0–100 score
 * and also drawn as ten stacked horizontal strips on a fixed 0–110 scale. The longest period sits
 * on top and the shortest at the bottom. Each strip is filled with one of two brushes depending on
 * its flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
		/// <summary>
		/// Indicator listed under the "HK" category; all its work happens in Run, which rebuilds
		/// every series on each call.
		/// </summary>
		[UserCategory("HK")]
		public class HK_Oracle_Bands_Pct_Abstand_6_thru_60 : FormulaBase
		{
			public HK_Oracle_Bands_Pct_Abstand_6_thru_60() {}
			
			/// <summary>
			/// Derives every series from the provider's close data and returns them in a fixed
			/// order for plotting; nothing is kept between calls.
			/// </summary>
			public override FormulaPackage Run(IDataProvider DP)
			{
				// Stores the provider on the base class before any close-based formula below is
				// built.
				DataProvider = DP;
				// These three constants define a 0–110 scale cut into 11 equal bands; changing any
				// of them moves every band line and strip.
				FormulaData width = 11;
				width.Name = "width";
				FormulaData lowest = 0;
				lowest.Name = "lowest";
				FormulaData highest = 110;
				highest.Name = "highest";

				// With these constants BandWidth = (110 - 0) / 11 = 10.
				FormulaData BandWidth = (highest - lowest) / width;
				BandWidth.Name = "BandWidth";

				// Each band is the previous one minus BandWidth, so the chain must run in this
				// order: band1 = 100, band2 = 90, … band10 = 10, band11 = 0.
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
				// Per bar this takes the close's percent distance from its 6-period EMA and
				// smooths it with a 3-period EMA, giving 1 when the result is ≥ 0 and 0 otherwise.
				// For example, C = 102 over an EMA of 100 gives about 1.96%, so a sustained gap
				// like that yields 1.
				FormulaData A5 = IF(EMA((C - EMA(C, 6)) * 100 / C, 3) >= 0, 1, 0);
				A5.Name = "A5";
				// The remaining flags repeat the same test with base periods 12, 18, 24 … 60; the
				// flag names do not equal their periods.
				FormulaData A10 = IF(EMA((C - EMA(C, 12)) * 100 / C, 3) >= 0, 1, 0);
				A10.Name = "A10";
				FormulaData A15 = IF(EMA((C - EMA(C, 18)) * 100 / C, 3) >= 0, 1, 0);
				A15.Name = "A15";
				FormulaData A20 = IF(EMA((C - EMA(C, 24)) * 100 / C, 3) >= 0, 1, 0);
				A20.Name = "A20";
				FormulaData A25 = IF(EMA((C - EMA(C, 30)) * 100 / C, 3) >= 0, 1, 0);
				A25.Name = "A25";
				FormulaData A30 = IF(EMA((C - EMA(C, 36)) * 100 / C, 3) >= 0, 1, 0);
				A30.Name = "A30";
				FormulaData A35 = IF(EMA((C - EMA(C, 42)) * 100 / C, 3) >= 0, 1, 0);
				A35.Name = "A35";
				FormulaData A40 = IF(EMA((C - EMA(C, 48)) * 100 / C, 3) >= 0, 1, 0);
				A40.Name = "A40";
				FormulaData A45 = IF(EMA((C - EMA(C, 54)) * 100 / C, 3) >= 0, 1, 0);
				A45.Name = "A45";
				FormulaData A50 = IF(EMA((C - EMA(C, 60)) * 100 / C, 3) >= 0, 1, 0);
				A50.Name = "A50";
				// Counts how many of the ten flags are 1 and scales by 10, so Total runs 0–100 in
				// steps of 10. Seven positive flags give 70, matching the band scale.
				FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; 
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");

				// Three-bar simple average of Total, which softens its 10-point jumps.
				FormulaData TotalA = MA(Total, 3); 
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width2,ColorRed");

				// The two tracks always cover the same strip, band1 to band2 (100 to 90), for the
				// 60-period flag. When the flag is 1, track1 is the upper edge; when it is 0, the
				// edges swap.
				FormulaData track1_AR50 = IF( A50 == 1, band1, band2);
				track1_AR50.Name = "track1_AR50";
				track1_AR50.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR50 = IF( A50 == 1, band2, band1);
				track2_AR50.Name = "track2_AR50";
				track2_AR50.SetAttrs("width2,ColorBlack");

				// Exactly one of these two fills applies on any bar, because the flag is either 1
				// or 0. Each bar of the strip therefore gets one of the two brushes.
				FormulaData up_50 = FILLRGN( A50 == 1, track1_AR50,track2_AR50);
				up_50.SetAttrs("Brush#70008000");
				FormulaData down_50 = FILLRGN( A50 == 0, track1_AR50,track2_AR50);
				down_50.SetAttrs("Brush#70800000");

				// Each shorter-period flag takes the next strip down, ten points lower: 90–80
				// here, down to 10–0 for the 6-period flag.
				FormulaData track1_AR45 = IF( A45 == 1, band2, band3);
				track1_AR45.Name = "track1_AR45";
				track1_AR45.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR45 = IF( A45 == 1, band3, band2);
				track2_AR45.Name = "track2_AR45";
				track2_AR45.SetAttrs("width2,ColorBlack");

				FormulaData up_45 = FILLRGN( A45 == 1, track1_AR45,track2_AR45);
				up_45.SetAttrs("Brush#70008000");
				FormulaData down_45 = FILLRGN( A45 == 0, track1_AR45,track2_AR45);
				down_45.SetAttrs("Brush#70800000");

				FormulaData track1_AR40 = IF( A40 == 1, band3, band4);
				track1_AR40.Name = "track1_AR40";
				track1_AR40.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR40 = IF( A40 == 1, band4, band3);
				track2_AR40.Name = "track2_AR40";
				track2_AR40.SetAttrs("width2,ColorBlack");

				FormulaData up_40 = FILLRGN( A40 == 1, track1_AR40,track2_AR40);
				up_40.SetAttrs("Brush#70008000");
				FormulaData down_40 = FILLRGN( A40 == 0, track1_AR40,track2_AR40);
				down_40.SetAttrs("Brush#70800000");

				FormulaData track1_AR35 = IF( A35 == 1, band4, band5);
				track1_AR35.Name = "track1_AR35";
				track1_AR35.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR35 = IF( A35 == 1, band5, band4);
				track2_AR35.Name = "track2_AR35";
				track2_AR35.SetAttrs("width2,ColorBlack");

				FormulaData up_35 = FILLRGN( A35 == 1, track1_AR35,track2_AR35);
				up_35.SetAttrs("Brush#70008000");
				FormulaData down_35 = FILLRGN( A35 == 0, track1_AR35,track2_AR35);
				down_35.SetAttrs("Brush#70800000");

				FormulaData track1_AR30 = IF( A30 == 1, band5, band6);
				track1_AR30.Name = "track1_AR30";
				track1_AR30.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR30 = IF( A30 == 1, band6, band5);
				track2_AR30.Name = "track2_AR30";
				track2_AR30.SetAttrs("width2,ColorBlack");

				FormulaData up_30 = FILLRGN( A30 == 1, track1_AR30,track2_AR30);
				up_30.SetAttrs("Brush#70008000");
				FormulaData down_30 = FILLRGN( A30 == 0, track1_AR30,track2_AR30);
				down_30.SetAttrs("Brush#70800000");

				FormulaData track1_AR25 = IF( A25 == 1, band6, band7);
				track1_AR25.Name = "track1_AR25";
				track1_AR25.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR25 = IF( A25 == 1, band7, band6);
				track2_AR25.Name = "track2_AR25";
				track2_AR25.SetAttrs("width2,ColorBlack");

				FormulaData up_25 = FILLRGN( A25 == 1, track1_AR25,track2_AR25);
				up_25.SetAttrs("Brush#70008000");
				FormulaData down_25 = FILLRGN( A25 == 0, track1_AR25,track2_AR25);
				down_25.SetAttrs("Brush#70800000");

				FormulaData track1_AR20 = IF( A20 == 1, band7, band8);
				track1_AR20.Name = "track1_AR20";
				track1_AR20.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR20 = IF( A20 == 1, band8, band7);
				track2_AR20.Name = "track2_AR20";
				track2_AR20.SetAttrs("width2,ColorBlack");

				FormulaData up_20 = FILLRGN( A20 == 1, track1_AR20,track2_AR20);
				up_20.SetAttrs("Brush#70008000");
				FormulaData down_20 = FILLRGN( A20 == 0, track1_AR20,track2_AR20);
				down_20.SetAttrs("Brush#70800000");

				FormulaData track1_AR15 = IF( A15 == 1, band8, band9);
				track1_AR15.Name = "track1_AR15";
				track1_AR15.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR15 = IF( A15 == 1, band9, band8);
				track2_AR15.Name = "track2_AR15";
				track2_AR15.SetAttrs("width2,ColorBlack");

				FormulaData up_15 = FILLRGN( A15 == 1, track1_AR15,track2_AR15);
				up_15.SetAttrs("Brush#70008000");
				FormulaData down_15 = FILLRGN( A15 == 0, track1_AR15,track2_AR15);
				down_15.SetAttrs("Brush#70800000");

				FormulaData track1_AR10 = IF( A10 == 1, band9, band10);
				track1_AR10.Name = "track1_AR10";
				track1_AR10.SetAttrs("width2,ColorBlack");
				FormulaData track2_AR10 = IF( A10 == 1, band10, band9);
				track2_AR10.Name = "track2_AR10";
				track2_AR10.SetAttrs("width2,ColorBlack");

				FormulaData up_10 = FILLRGN( A10 == 1, track1_AR10,track2_AR10);
				up_10.SetAttrs("Brush#70008000");
				FormulaData down_10 = FILLRGN( A10 == 0, track1_AR10,track2_AR10);
				down_10.SetAttrs("Brush#70800000");

				// Bottom strip, band10 to band11 (10 to 0), driven by the 6-period flag.
				FormulaData track1_AR5 = IF( A5 == 1, band10, band11);
				track1_AR5.Name = "track1_AR5";
				track1_AR5.SetAttrs("width2,ColorBlack");
				  
				FormulaData track2_AR5 = IF( A5 == 1, band11, band10);
				track2_AR5.Name = "track2_AR5";
				track2_AR5.SetAttrs("width2,ColorBlack");
				FormulaData up_5 = FILLRGN( A5 == 1, track1_AR5,track2_AR5);
				up_5.SetAttrs("Brush#70008000");
				FormulaData down_5 = FILLRGN( A5 == 0, track1_AR5,track2_AR5);
				down_5.SetAttrs("Brush#70800000");
				
				// Hides the value labels of all twenty track lines, so only Total and TotalA show
				// their numbers.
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

				// Output order is Total, TotalA, then one group of four per strip from the top
				// strip (60-period) to the bottom (6-period): track1, track2, up fill, down fill.
				return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50,track2_AR50,up_50,down_50 ,track1_AR45,track2_AR45 ,up_45 , down_45,track1_AR40 ,track2_AR40,up_40 ,down_40 ,track1_AR35 ,track2_AR35 ,up_35 ,down_35 ,track1_AR30 ,track2_AR30 ,up_30 ,down_30 ,track1_AR25,track2_AR25,up_25,down_25 ,track1_AR20,track2_AR20 ,up_20,down_20 ,track1_AR15,track2_AR15 ,up_15,down_15 ,track1_AR10,track2_AR10 ,up_10,down_10 ,track1_AR5,track2_AR5 ,up_5,down_5}, "");
			}

			/// <summary>
			/// Display name shown for the indicator.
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
