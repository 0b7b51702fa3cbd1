/*
 * Scores ten range-based volatility measures and draws them as a stack of coloured strips under a
 * 0–100 count line. The exponential moving average of each bar's high minus low is taken over ten
 * periods, from 9 to 90 in steps of 9. Each average is turned into a percent change against its
 * own value the same number of bars back, and then into a 1/0 flag for rising or flat versus
 * falling. The flags are summed into a score and smoothed. Each flag also picks which of two fills
 * paints its own 10-unit strip.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The category string groups this formula under "HK" in the host's formula lists.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_9_Thru_90 : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Volatility_9_Thru_90()
		{
		}

		/// <summary>
		/// Builds the whole result as series expressions in a single pass, so each step only reads
		/// names defined above it. It returns the score lines and the per-period strip series.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This is assigned before any expression that reads HIGH and LOW.
			DataProvider = DP;
			// Each ECn/CVn pair uses one period for both the average and the look-back, with
			// periods 9, 18, … 90. CV is (now − then) / then × 100. For example, an EMA of 2.4 now
			// against 2.0 nine bars earlier gives (2.4 − 2.0) / 2.0 × 100 = 20.
			FormulaData EC5 = EMA(HIGH - LOW,  9);  EC5.Name = "EC5";
			FormulaData CV5 = (((EC5) - (REF( EC5, 9))) /(REF( EC5, 9))) * 100; CV5.Name = "CV5";
			FormulaData EC10 = EMA(HIGH - LOW,  18); EC10.Name = "EC10";
			FormulaData CV10 = (((EC10) - (REF( EC10, 18))) /(REF( EC10, 18))) * 100; CV10.Name = "CV10";
			FormulaData EC15 = EMA(HIGH - LOW,  27); EC15.Name = "EC15";
			FormulaData CV15 = (((EC15) - (REF( EC15, 27))) /(REF( EC15, 27))) * 100; CV15.Name = "CV15";
			FormulaData EC20 = EMA(HIGH - LOW,  36); EC20.Name = "EC20";
			FormulaData CV20 = (((EC20) - (REF( EC20, 36))) /(REF( EC20, 36))) * 100; CV20.Name = "CV20";
			FormulaData EC25 = EMA(HIGH - LOW,  45); EC25.Name = "EC25";
			FormulaData CV25 = (((EC25) - (REF( EC25, 45))) /(REF( EC25, 45))) * 100; CV25.Name = "CV25";
			FormulaData EC30 = EMA(HIGH - LOW,  54); EC30.Name = "EC30";
			FormulaData CV30 = (((EC30) - (REF( EC30, 54))) /(REF( EC30, 54))) * 100; CV30.Name = "CV30";
			FormulaData EC35 = EMA(HIGH - LOW,  63); EC35.Name = "EC35";
			FormulaData CV35 = (((EC35) - (REF( EC35, 63))) /(REF( EC35, 63))) * 100; CV35.Name = "CV35";
			FormulaData EC40 = EMA(HIGH - LOW,  72); EC40.Name = "EC40";
			FormulaData CV40 = (((EC40) - (REF( EC40, 72))) /(REF( EC40, 72))) * 100; CV40.Name = "CV40";
			FormulaData EC45 = EMA(HIGH - LOW,  81); EC45.Name = "EC45";
			FormulaData CV45 = (((EC45) - (REF( EC45, 81))) /(REF( EC45, 81))) * 100; CV45.Name = "CV45";
			FormulaData EC50 = EMA(HIGH - LOW,  90); EC50.Name = "EC50";
			FormulaData CV50 = (((EC50) - (REF( EC50, 90))) /(REF( EC50, 90))) * 100; CV50.Name = "CV50";
			
			// A flag is 1 when its CV is zero or positive and 0 when negative, so an unchanged
			// average counts as rising. The suffixes 5…50 stand for periods 9…90 in that order.
			FormulaData A5 = IF( ((CV5) >= 0), 1, 0); A5.Name = "A5";
			FormulaData A10 = IF( ((CV10) >= 0), 1, 0); A10.Name = "A10";
			FormulaData A15 = IF( ((CV15) >= 0), 1, 0); A15.Name = "A15";
			FormulaData A20 = IF( ((CV20) >= 0), 1, 0); A20.Name = "A20";
			FormulaData A25 = IF( ((CV25) >= 0), 1, 0); A25.Name = "A25";
			FormulaData A30 = IF( ((CV30) >= 0), 1, 0); A30.Name = "A30";
			FormulaData A35 = IF( ((CV35) >= 0), 1, 0); A35.Name = "A35";
			FormulaData A40 = IF( ((CV40) >= 0), 1, 0); A40.Name = "A40";
			FormulaData A45 = IF( ((CV45) >= 0), 1, 0); A45.Name = "A45";
			FormulaData A50 = IF( ((CV50) >= 0), 1, 0); A50.Name = "A50";
			
			// These fix the strip layout: (110 − 0) / 11 gives a BandWidth of 10.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			
			// Each band steps down by BandWidth from highest. That gives band1 = 100, band2 = 90,
			// and so on down to band11 = 0, which makes ten 10-unit strips between 100 and 0.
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
			
			// Multiplying by 10 puts the count of rising flags on the same 0–100 scale as the
			// bands. For example, 7 of 10 flags at 1 gives 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");
			// A 3-bar moving average of Total. For example, Totals of 60, 70 and 80 give 70.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			
			// The 90-bar flag owns the top strip, between band1 (100) and band2 (90). The two
			// tracks always hold the same two values, in an order swapped by the flag: flag 1
			// gives track1 = 100 and track2 = 90, while flag 0 gives track1 = 90 and track2 = 100.
			FormulaData track1_AR50 = IF( A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF( A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills share the same pair of tracks but have opposite conditions. On any bar
			// only the one matching A50 applies, so the strip takes the first brush when the flag
			// is 1 and the second when it is 0.
			FormulaData AR50_Green = FILLRGN( A50 == 1, track1_AR50, track2_AR50); AR50_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR50_Red = FILLRGN( A50 == 0, track1_AR50, track2_AR50); AR50_Red.SetAttrs("extendLR,Brush#70800000");
			
			// Each lower block repeats the same pattern one strip down, pairing the next shorter
			// period with the next pair of bands. Here the 81-bar flag uses band2 and band3 (90 to
			// 80).
			FormulaData track1_AR45 = IF( A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF( A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45_Green = FILLRGN( A45 == 1, track1_AR45, track2_AR45); AR45_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR45_Red = FILLRGN( A45 == 0, track1_AR45, track2_AR45); AR45_Red.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData track1_AR40 = IF( A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF( A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40_Green = FILLRGN( A40 == 1, track1_AR40, track2_AR40); AR40_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR40_Red = FILLRGN( A40 == 0, track1_AR40, track2_AR40); AR40_Red.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData track1_AR35 = IF( A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF( A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35_Green = FILLRGN( A35 == 1, track1_AR35, track2_AR35); AR35_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR35_Red = FILLRGN( A35 == 0, track1_AR35, track2_AR35); AR35_Red.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData track1_AR30 = IF( A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF( A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30_Green = FILLRGN( A30 == 1, track1_AR30, track2_AR30); AR30_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR30_Red = FILLRGN( A30 == 0, track1_AR30, track2_AR30); AR30_Red.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData track1_AR25 = IF( A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF( A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25_Green = FILLRGN( A25 == 1, track1_AR25, track2_AR25); AR25_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR25_Red = FILLRGN( A25 == 0, track1_AR25, track2_AR25); AR25_Red.SetAttrs("extendLR,Brush#70800000");
			
			// The 36-bar flag takes band7 and band8, which is the strip from 40 down to 30.
			FormulaData track1_AR20 = IF( A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF( A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20_Green = FILLRGN( A20 == 1, track1_AR20, track2_AR20); AR20_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR20_Red = FILLRGN( A20 == 0, track1_AR20, track2_AR20); AR20_Red.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData track1_AR15 = IF( A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF( A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_Green = FILLRGN( A15 == 1, track1_AR15, track2_AR15); AR15_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR15_Red = FILLRGN( A15 == 0, track1_AR15, track2_AR15); AR15_Red.SetAttrs("extendLR,Brush#70800000");
			
			FormulaData track1_AR10 = IF( A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF( A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10_Green = FILLRGN( A10 == 1, track1_AR10, track2_AR10); AR10_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR10_Red = FILLRGN( A10 == 0, track1_AR10, track2_AR10); AR10_Red.SetAttrs("extendLR,Brush#70800000");
			
			// The shortest period, 9 bars, takes the bottom strip between band10 (10) and band11
			// (0). This completes the mapping where a longer period sits higher on the scale.
			FormulaData track1_AR5 = IF( A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF( A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_Green = FILLRGN( A5 == 1, track1_AR5, track2_AR5); AR5_Green.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR5_Red = FILLRGN( A5 == 0, track1_AR5, track2_AR5); AR5_Red.SetAttrs("extendLR,Brush#70800000");
			
			////Hide Text
			
			SETTEXTVISIBLE(track1_AR5, false);
			// Together with the line above it, this turns off the value text for both 9-bar
			// tracks. Each following pair does the same for the next period, so the track series
			// draw only as lines and fill edges, with no labels.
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
			
			// The order of the output is Total, TotalA, then four series per period (track1,
			// track2, the flag-1 fill and the flag-0 fill) from 90 bars down to 9 bars. The band
			// series and the intermediate EMA, CV and flag series are not included in the output.
			return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, AR50_Green, AR50_Red, track1_AR45, track2_AR45, AR45_Green, AR45_Red, track1_AR40, track2_AR40, AR40_Green, AR40_Red, track1_AR35, track2_AR35, AR35_Green, AR35_Red, track1_AR30, track2_AR30, AR30_Green, AR30_Red, track1_AR25, track2_AR25, AR25_Green, AR25_Red, track1_AR20, track2_AR20, AR20_Green, AR20_Red, track1_AR15, track2_AR15, AR15_Green, AR15_Red, track1_AR10, track2_AR10, AR10_Green, AR10_Red, track1_AR5, track2_AR5, AR5_Green, AR5_Red}, "");
		}

		/// <summary>
		/// This is the display name the host shows for the formula.
		/// </summary>
		public override string LongName { get { return "Bands"; } }

		/// <summary>
		/// The description is left empty.
		/// </summary>
		public override string Description { get { return ""; } }
	}
}
