/*
 * Builds two chart signals from high and low prices using ten trend-trigger-factor oscillators of
 * growing length. Each oscillator compares buying pressure with selling pressure over a window and
 * its shifted twin, and is reduced to a 1 or 0 flag by its sign. The ten flags are summed and
 * scaled into a 0 to 100 score in steps of ten. Both classes run the same pipeline and differ only
 * in window lengths and in the crossing that produces the single returned Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Uses windows of 3, 6, 9 up to 30 bars, paired with the suffixes 5 through 50. It signals
    /// when the breadth score crosses below its own 3-bar average.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_3_Thru_30_XBS : JalveVel.Edge.Scripting.FormulaBase
	{
	    public HK_Oracle_Bands_Trend_Trigger_Factor_3_Thru_30_XBS()
	    {
	    }
	    
		/// <summary>
		/// Each series depends only on series built on earlier lines, so the lines can be reordered
		/// only if that dependency order is kept.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so that H and L below come from this provider.
			DataProvider = DP;

			// bp5 is the highest high over 3 bars minus the lowest low over 3 bars shifted by 3
			// with REF; sp5 mirrors this with the shifted high and the current low.
			var bp5 = HHV(H, 3) - REF(LLV(L, 3), 3); bp5.Name = "bp5";
var sp5 = REF(HHV(H, 3), 3) - LLV(L, 3); sp5.Name = "sp5";
// The difference is divided by the mean of the two pressures and scaled to percent; for example
// bp5 = 6 and sp5 = 2 gives (6 - 2) / (0.5 * 8) * 100 = 100.
var ttf5 = ( ( bp5 - sp5 ) / ( 0.5 * ( bp5 + sp5 ) ) ) * 100; ttf5.Name = "ttf5";
// The remaining nine groups repeat the same three formulas with the window widened by 3 bars each
// time, ending at 30 for the 50 suffix.
var bp10 = HHV(H, 6) - REF(LLV(L, 6), 6); bp10.Name = "bp10";
var sp10 = REF(HHV(H, 6), 6) - LLV(L, 6); sp10.Name = "sp10";
var ttf10 = ( ( bp10 - sp10 ) / ( 0.5 * ( bp10 + sp10 ) ) ) * 100; ttf10.Name = "ttf10";
var bp15 = HHV(H, 9) - REF(LLV(L, 9), 9); bp15.Name = "bp15";
var sp15 = REF(HHV(H, 9), 9) - LLV(L, 9); sp15.Name = "sp15";
var ttf15 = ( ( bp15 - sp15 ) / ( 0.5 * ( bp15 + sp15 ) ) ) * 100; ttf15.Name = "ttf15";
var bp20 = HHV(H, 12) - REF(LLV(L, 12), 12); bp20.Name = "bp20";
var sp20 = REF(HHV(H, 12), 12) - LLV(L, 12); sp20.Name = "sp20";
var ttf20 = ( ( bp20 - sp20 ) / ( 0.5 * ( bp20 + sp20 ) ) ) * 100; ttf20.Name = "ttf20";
var bp25 = HHV(H, 15) - REF(LLV(L, 15), 15); bp25.Name = "bp25";
var sp25 = REF(HHV(H, 15), 15) - LLV(L, 15); sp25.Name = "sp25";
var ttf25 = ( ( bp25 - sp25 ) / ( 0.5 * ( bp25 + sp25 ) ) ) * 100; ttf25.Name = "ttf25";
var bp30 = HHV(H, 18) - REF(LLV(L, 18), 18); bp30.Name = "bp30";
var sp30 = REF(HHV(H, 18), 18) - LLV(L, 18); sp30.Name = "sp30";
var ttf30 = ( ( bp30 - sp30 ) / ( 0.5 * ( bp30 + sp30 ) ) ) * 100; ttf30.Name = "ttf30";
var bp35 = HHV(H, 21) - REF(LLV(L, 21), 21); bp35.Name = "bp35";
var sp35 = REF(HHV(H, 21), 21) - LLV(L, 21); sp35.Name = "sp35";
var ttf35 = ( ( bp35 - sp35 ) / ( 0.5 * ( bp35 + sp35 ) ) ) * 100; ttf35.Name = "ttf35";
var bp40 = HHV(H, 24) - REF(LLV(L, 24), 24); bp40.Name = "bp40";
var sp40 = REF(HHV(H, 24), 24) - LLV(L, 24); sp40.Name = "sp40";
var ttf40 = ( ( bp40 - sp40 ) / ( 0.5 * ( bp40 + sp40 ) ) ) * 100; ttf40.Name = "ttf40";
var bp45 = HHV(H, 27) - REF(LLV(L, 27), 27); bp45.Name = "bp45";
var sp45 = REF(HHV(H, 27), 27) - LLV(L, 27); sp45.Name = "sp45";
var ttf45 = ( ( bp45 - sp45 ) / ( 0.5 * ( bp45 + sp45 ) ) ) * 100; ttf45.Name = "ttf45";
var bp50 = HHV(H, 30) - REF(LLV(L, 30), 30); bp50.Name = "bp50";
var sp50 = REF(HHV(H, 30), 30) - LLV(L, 30); sp50.Name = "sp50";
var ttf50 = ( ( bp50 - sp50 ) / ( 0.5 * ( bp50 + sp50 ) ) ) * 100; ttf50.Name = "ttf50";
// Each flag is 1 when its oscillator is zero or positive and 0 otherwise, so only the sign of each
// ttf reaches the score.
var A5 = IF( ttf5 >= 0, 1, 0); A5.Name = "A5";
var A10 = IF( ttf10 >= 0, 1, 0); A10.Name = "A10";
var A15 = IF( ttf15 >= 0, 1, 0); A15.Name = "A15";
var A20 = IF( ttf20 >= 0, 1, 0); A20.Name = "A20";
var A25 = IF( ttf25 >= 0, 1, 0); A25.Name = "A25";
var A30 = IF( ttf30 >= 0, 1, 0); A30.Name = "A30";
var A35 = IF( ttf35 >= 0, 1, 0); A35.Name = "A35";
var A40 = IF( ttf40 >= 0, 1, 0); A40.Name = "A40";
var A45 = IF( ttf45 >= 0, 1, 0); A45.Name = "A45";
var A50 = IF( ttf50 >= 0, 1, 0); A50.Name = "A50";
// Ten flags times 10 gives 0 to 100 in steps of ten; seven non-negative oscillators give 70.
var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// A 3-bar moving average of the score, used as the reference line for the crossing below.
var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Marks bars where Total crosses below TotalA; for example, a score that falls from 80 to 50 while
// its average is still 70 crosses it.
var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
			
			// Only Event is packaged for output; the intermediate series keep their names but are
			// not returned.
			return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{ Event }, "");
		}

	    /// <summary>
	    /// Reported as the display name of the indicator's output.
	    /// </summary>
	    public override string LongName
	    {
	        get { return "Event"; }
	    }
		
		public override string Description
	    {
			get { return ""; }
	    }
		
	}
	
	/// <summary>
	/// Same pipeline with windows of 4, 8, 12 up to 40 bars. The signal compares the score against
	/// the fixed level 50 instead of its average.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_4_Thru_40_XA50 : JalveVel.Edge.Scripting.FormulaBase
	{
	    public HK_Oracle_Bands_Trend_Trigger_Factor_4_Thru_40_XA50()
	    {
	    }
	    
		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// With a period of 4, bp5 is the highest high of the last 4 bars minus the 4-bar
			// lowest low shifted 4 bars with REF.
			var bp5 = HHV(H, 4) - REF(LLV(L, 4), 4); bp5.Name = "bp5";
var sp5 = REF(HHV(H, 4), 4) - LLV(L, 4); sp5.Name = "sp5";
var ttf5 = ( ( bp5 - sp5 ) / ( 0.5 * ( bp5 + sp5 ) ) ) * 100; ttf5.Name = "ttf5";
// Each following group widens the window by 4 bars, reaching 40 for the 50 suffix.
var bp10 = HHV(H, 8) - REF(LLV(L, 8), 8); bp10.Name = "bp10";
var sp10 = REF(HHV(H, 8), 8) - LLV(L, 8); sp10.Name = "sp10";
var ttf10 = ( ( bp10 - sp10 ) / ( 0.5 * ( bp10 + sp10 ) ) ) * 100; ttf10.Name = "ttf10";
var bp15 = HHV(H, 12) - REF(LLV(L, 12), 12); bp15.Name = "bp15";
var sp15 = REF(HHV(H, 12), 12) - LLV(L, 12); sp15.Name = "sp15";
var ttf15 = ( ( bp15 - sp15 ) / ( 0.5 * ( bp15 + sp15 ) ) ) * 100; ttf15.Name = "ttf15";
var bp20 = HHV(H, 16) - REF(LLV(L, 16), 16); bp20.Name = "bp20";
var sp20 = REF(HHV(H, 16), 16) - LLV(L, 16); sp20.Name = "sp20";
var ttf20 = ( ( bp20 - sp20 ) / ( 0.5 * ( bp20 + sp20 ) ) ) * 100; ttf20.Name = "ttf20";
var bp25 = HHV(H, 20) - REF(LLV(L, 20), 20); bp25.Name = "bp25";
var sp25 = REF(HHV(H, 20), 20) - LLV(L, 20); sp25.Name = "sp25";
var ttf25 = ( ( bp25 - sp25 ) / ( 0.5 * ( bp25 + sp25 ) ) ) * 100; ttf25.Name = "ttf25";
var bp30 = HHV(H, 24) - REF(LLV(L, 24), 24); bp30.Name = "bp30";
var sp30 = REF(HHV(H, 24), 24) - LLV(L, 24); sp30.Name = "sp30";
var ttf30 = ( ( bp30 - sp30 ) / ( 0.5 * ( bp30 + sp30 ) ) ) * 100; ttf30.Name = "ttf30";
var bp35 = HHV(H, 28) - REF(LLV(L, 28), 28); bp35.Name = "bp35";
var sp35 = REF(HHV(H, 28), 28) - LLV(L, 28); sp35.Name = "sp35";
var ttf35 = ( ( bp35 - sp35 ) / ( 0.5 * ( bp35 + sp35 ) ) ) * 100; ttf35.Name = "ttf35";
var bp40 = HHV(H, 32) - REF(LLV(L, 32), 32); bp40.Name = "bp40";
var sp40 = REF(HHV(H, 32), 32) - LLV(L, 32); sp40.Name = "sp40";
var ttf40 = ( ( bp40 - sp40 ) / ( 0.5 * ( bp40 + sp40 ) ) ) * 100; ttf40.Name = "ttf40";
var bp45 = HHV(H, 36) - REF(LLV(L, 36), 36); bp45.Name = "bp45";
var sp45 = REF(HHV(H, 36), 36) - LLV(L, 36); sp45.Name = "sp45";
var ttf45 = ( ( bp45 - sp45 ) / ( 0.5 * ( bp45 + sp45 ) ) ) * 100; ttf45.Name = "ttf45";
var bp50 = HHV(H, 40) - REF(LLV(L, 40), 40); bp50.Name = "bp50";
var sp50 = REF(HHV(H, 40), 40) - LLV(L, 40); sp50.Name = "sp50";
var ttf50 = ( ( bp50 - sp50 ) / ( 0.5 * ( bp50 + sp50 ) ) ) * 100; ttf50.Name = "ttf50";
// The sign of each oscillator becomes a 1 or 0 flag, as in the first class.
var A5 = IF( ttf5 >= 0, 1, 0); A5.Name = "A5";
var A10 = IF( ttf10 >= 0, 1, 0); A10.Name = "A10";
var A15 = IF( ttf15 >= 0, 1, 0); A15.Name = "A15";
var A20 = IF( ttf20 >= 0, 1, 0); A20.Name = "A20";
var A25 = IF( ttf25 >= 0, 1, 0); A25.Name = "A25";
var A30 = IF( ttf30 >= 0, 1, 0); A30.Name = "A30";
var A35 = IF( ttf35 >= 0, 1, 0); A35.Name = "A35";
var A40 = IF( ttf40 >= 0, 1, 0); A40.Name = "A40";
var A45 = IF( ttf45 >= 0, 1, 0); A45.Name = "A45";
var A50 = IF( ttf50 >= 0, 1, 0); A50.Name = "A50";
// The score runs from 0 to 100 in steps of ten, with half of the oscillators non-negative giving
// exactly 50.
var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Marks bars where Total crosses above the fixed level 50, such as a score moving from 40 to 60.
var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
			
			return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{ Event }, "");
		}

	    public override string LongName
	    {
	        get { return "Event"; }
	    }
		
		public override string Description
	    {
			get { return ""; }
	    }
		
	}
}
