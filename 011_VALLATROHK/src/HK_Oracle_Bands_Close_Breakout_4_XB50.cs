/*
 * Scores how many of ten lookback windows currently lean to an upside breakout, and flags the bar
 * on which that score falls below 50. Each tier compares the close with the lowest low and the
 * highest high over its own window (4, 8, … 40 bars), each offset by twice a 10-bar ATR. The tier
 * becomes 1 when the upside test fired more recently than the downside test. The ten tiers are
 * summed and scaled into Total. Only the Event series built from Total goes back to the caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_Close_Breakout_4_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_4_XB50()
        {   
        } 

        /// <summary>
        /// Each series here is a whole-bar expression, so one call yields the value for every bar
        /// of the provider's data at once.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any read of C, L, H or ATR, since those series come from the current
            // provider.
            DataProvider = DP;
			// Upside test: the close sits more than 2×ATR(10) above the 4-bar lowest low. B5 below
			// is the mirror test against the 4-bar highest high.
			FormulaData A5 = (this.C > LLV(this.L, 4) + 2 * this.ATR(10)); A5.Name = "A5"; 
			FormulaData B5 = (this.C < HHV(this.H, 4) - 2 * this.ATR(10)); B5.Name = "B5"; 
			// BARSSINCE gives the bars since each test last held, so a smaller count means that
			// test fired more recently. If both hold on the same bar the counts are equal, and the
			// strict < makes the tier 0.
			FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick"); 
			// The same three-line pattern repeats, and only the window grows by 4 bars per tier.
			// The ATR length and the 2× offset stay fixed.
			FormulaData A10 = (this.C > LLV(this.L, 8) + 2 * this.ATR(10)); A10.Name = "A10"; 
			FormulaData B10 = (this.C < HHV(this.H, 8) - 2 * this.ATR(10)); B10.Name = "B10"; 
			FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick"); 
			FormulaData A15 = (this.C > LLV(this.L, 12) + 2 * this.ATR(10)); A15.Name = "A15"; 
			FormulaData B15 = (this.C < HHV(this.H, 12) - 2 * this.ATR(10)); B15.Name = "B15"; 
			FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick"); 
			FormulaData A20 = (this.C > LLV(this.L, 16) + 2 * this.ATR(10)); A20.Name = "A20"; 
			FormulaData B20 = (this.C < HHV(this.H, 16) - 2 * this.ATR(10)); B20.Name = "B20"; 
			FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick"); 
			FormulaData A25 = (this.C > LLV(this.L, 20) + 2 * this.ATR(10)); A25.Name = "A25"; 
			FormulaData B25 = (this.C < HHV(this.H, 20) - 2 * this.ATR(10)); B25.Name = "B25"; 
			FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0); AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick"); 
			FormulaData A30 = (this.C > LLV(this.L, 24) + 2 * this.ATR(10)); A30.Name = "A30"; 
			FormulaData B30 = (this.C < HHV(this.H, 24) - 2 * this.ATR(10)); B30.Name = "B30"; 
			FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0); AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick"); 
			FormulaData A35 = (this.C > LLV(this.L, 28) + 2 * this.ATR(10)); A35.Name = "A35"; 
			FormulaData B35 = (this.C < HHV(this.H, 28) - 2 * this.ATR(10)); B35.Name = "B35"; 
			FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0); AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick"); 
			FormulaData A40 = (this.C > LLV(this.L, 32) + 2 * this.ATR(10)); A40.Name = "A40"; 
			FormulaData B40 = (this.C < HHV(this.H, 32) - 2 * this.ATR(10)); B40.Name = "B40"; 
			FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0); AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick"); 
			FormulaData A45 = (this.C > LLV(this.L, 36) + 2 * this.ATR(10)); A45.Name = "A45"; 
			FormulaData B45 = (this.C < HHV(this.H, 36) - 2 * this.ATR(10)); B45.Name = "B45"; 
			FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0); AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick"); 
			FormulaData A50 = (this.C > LLV(this.L, 40) + 2 * this.ATR(10)); A50.Name = "A50"; 
			FormulaData B50 = (this.C < HHV(this.H, 40) - 2 * this.ATR(10)); B50.Name = "B50"; 
			FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0); AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick"); 
			// Ten 0/1 tiers times 10 give a 0–100 score. For example, six leaning-up tiers give
			// 60.
			FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10; Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack"); 
			// The 3-bar average is named and styled, but the Event below does not use it.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed"); 
			// Fires when Total drops below 50. For example, going from 60 (six tiers up) to 40
			// (four tiers up) triggers it.
			FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event";
            Event.SetAttrs("ColorRed"); 			
			// Only Event is packaged. The tier, Total and TotalA series are computed solely to
			// build it.
			return new FormulaPackage(new FormulaData[] { Event }, "");
        }    
		
		/// <summary>
		/// Returns the same display name as the sibling formula, so the two are told apart only by
		/// class name.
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
}
