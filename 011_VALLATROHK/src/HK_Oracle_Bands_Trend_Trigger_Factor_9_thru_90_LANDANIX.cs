/*
 * For each of ten look-back lengths from 9 to 90 bars, in steps of 9, a trend trigger value
 * compares recent highs and lows with those of the window just before it. Each value is reduced to
 * a 0/1 flag for being at or above zero. The ten flags are summed and scaled to a 0–100 score. The
 * script emits one series, marking the bars where that score crosses above its own 3-bar moving
 * average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Trend_Trigger_Factor_9_thru_90_LANDANIX() { }

		/// <summary>
		/// Builds every series in one pass from the bar data. Only the crossing series is handed
		/// back to the host; the other series are intermediate steps.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// bp5 is the highest high of the last 9 bars minus the lowest low of the 9 bars before
			// those. sp5 mirrors it with the earlier window's high and the current window's low.
			FormulaData bp5 = HHV(H, 9) - REF(LLV(L, 9), 9); bp5.Name = "bp5";
			FormulaData sp5 = REF(HHV(H, 9), 9) - LLV(L, 9); sp5.Name = "sp5";
			// The difference of the two spans is divided by their average. For example, bp5 = 6
			// and sp5 = 2 give (6 - 2) / (0.5 × 8) × 100 = 100, and equal spans give 0.
			FormulaData ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";

			// Same calculation with 18-bar windows. Each later tier adds another 9 bars, so the
			// suffixes 5 to 50 map to 9 to 90 bars.
			FormulaData bp10 = HHV(H, 18) - REF(LLV(L, 18), 18); bp10.Name = "bp10";
			FormulaData sp10 = REF(HHV(H, 18), 18) - LLV(L, 18); sp10.Name = "sp10";
			FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";

			FormulaData bp15 = HHV(H, 27) - REF(LLV(L, 27), 27); bp15.Name = "bp15";
			FormulaData sp15 = REF(HHV(H, 27), 27) - LLV(L, 27); sp15.Name = "sp15";
			FormulaData ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100; ttf15.Name = "ttf15";

			FormulaData bp20 = HHV(H, 36) - REF(LLV(L, 36), 36); bp20.Name = "bp20";
			FormulaData sp20 = REF(HHV(H, 36), 36) - LLV(L, 36); sp20.Name = "sp20";
			FormulaData ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100; ttf20.Name = "ttf20";

			FormulaData bp25 = HHV(H, 45) - REF(LLV(L, 45), 45); bp25.Name = "bp25";
			FormulaData sp25 = REF(HHV(H, 45), 45) - LLV(L, 45); sp25.Name = "sp25";
			FormulaData ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100; ttf25.Name = "ttf25";

			FormulaData bp30 = HHV(H, 54) - REF(LLV(L, 54), 54); bp30.Name = "bp30";
			FormulaData sp30 = REF(HHV(H, 54), 54) - LLV(L, 54); sp30.Name = "sp30";
			FormulaData ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100; ttf30.Name = "ttf30";

			FormulaData bp35 = HHV(H, 63) - REF(LLV(L, 63), 63); bp35.Name = "bp35";
			FormulaData sp35 = REF(HHV(H, 63), 63) - LLV(L, 63); sp35.Name = "sp35";
			FormulaData ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100; ttf35.Name = "ttf35";

			FormulaData bp40 = HHV(H, 72) - REF(LLV(L, 72), 72); bp40.Name = "bp40";
			FormulaData sp40 = REF(HHV(H, 72), 72) - LLV(L, 72); sp40.Name = "sp40";
			FormulaData ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100; ttf40.Name = "ttf40";

			FormulaData bp45 = HHV(H, 81) - REF(LLV(L, 81), 81); bp45.Name = "bp45";
			FormulaData sp45 = REF(HHV(H, 81), 81) - LLV(L, 81); sp45.Name = "sp45";
			FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100; ttf45.Name = "ttf45";

			// The 90-bar tier needs 180 bars of history, because REF shifts a 90-bar window back
			// by 90 bars.
			FormulaData bp50 = HHV(H, 90) - REF(LLV(L, 90), 90); bp50.Name = "bp50";
			FormulaData sp50 = REF(HHV(H, 90), 90) - LLV(L, 90); sp50.Name = "sp50";
			FormulaData ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100; ttf50.Name = "ttf50";

			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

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

			// A value of exactly zero counts as 1, so a flat tier adds to the score.
			FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

			// The count of non-negative tiers, scaled to 0–100. For example, 7 of 10 flags set
			// gives 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Plain 3-bar average of the score. For example, scores 50, 60 and 70 average to 60.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Since the score moves in steps of 10, a cross above the 3-bar average needs the
			// score to rise faster than the average catches up.
			FormulaData SeqEvent = CROSSABOVE(Total, TotalA); SeqEvent.Name = "Event"; SeqEvent.SetAttrs("width2,colorGreen");

			// Only the crossing series is placed in the package.
			return new FormulaPackage(new FormulaData[]
				{ SeqEvent
				}, "" );
		}

		/// <summary>
		/// Returns the same text as the name given to the output series.
		/// </summary>
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
