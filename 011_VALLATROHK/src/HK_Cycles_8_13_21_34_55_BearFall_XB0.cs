/*
 * Builds the same five‑cycle oscillator OST and its four side‑and‑direction states as the plain
 * BearFall formula. The event here is narrower: it marks the bar where OST drops below 50 while
 * falling, directly after a bar in one of the two above‑50 states. All series are built in order
 * inside Run, each from the ones above it. Only Event is returned.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK user category, with the display name Event and an empty description.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Cycles_8_13_21_34_55_BearFall_XB0 : FormulaBase
	{
		/// <summary>
		/// Builds every intermediate series and returns a package holding only Event.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class before any series is built.
			this.DataProvider = DP;
			// Each P is the close's place in its own high–low range over 8 to 55 bars, smoothed by
			// a 3‑bar EMA. A flat range uses 1 as the divisor, so the division never takes a zero.
			FormulaData P0 = EMA((C - LLV(L,8))/IF(HHV(H,8) > LLV(L,8), HHV(H,8) - LLV(L,8), (FormulaData)1),3); P0.Name="P0";                                                                                               
			FormulaData P1 = EMA((C - LLV(L,13))/IF(HHV(H,13) > LLV(L,13), HHV(H,13) - LLV(L,13), (FormulaData)1),3); P1.Name="P1";                                                                                            
			FormulaData P2 = EMA((C - LLV(L,21))/IF(HHV(H,21) > LLV(L,21), HHV(H,21) - LLV(L,21), (FormulaData)1),3); P2.Name="P2";                                                                                            
			FormulaData P3 = EMA((C - LLV(L,34))/IF(HHV(H,34) > LLV(L,34), HHV(H,34) - LLV(L,34), (FormulaData)1),3); P3.Name="P3";                                                                                            
			FormulaData P4 = EMA((C - LLV(L,55))/IF(HHV(H,55) > LLV(L,55), HHV(H,55) - LLV(L,55), (FormulaData)1),3); P4.Name="P4";                                                                                            
			// A restates P within P's own low and high over the same window, then smooths again
			// with a 3‑bar EMA.
			FormulaData A0 = EMA((P0 - LLV(P0,8))/(HHV(P0,8) - LLV(P0,8)),3); A0.Name="A0";                                                                                               
			FormulaData A1 = EMA((P1 - LLV(P1,13))/(HHV(P1,13) - LLV(P1,13)),3); A1.Name="A1";                                                                                            
			FormulaData A2 = EMA((P2 - LLV(P2,21))/(HHV(P2,21) - LLV(P2,21)),3); A2.Name="A2";                                                                                            
			FormulaData A3 = EMA((P3 - LLV(P3,34))/(HHV(P3,34) - LLV(P3,34)),3); A3.Name="A3";                                                                                            
			FormulaData A4 = EMA((P4 - LLV(P4,55))/(HHV(P4,55) - LLV(P4,55)),3); A4.Name="A4";                                                                                            
			// The weights 1+2+3+4+5 = 15 keep the blend a weighted mean, with the 55‑bar cycle
			// counting five times as much as the 8‑bar one. Two 2‑bar averages smooth it, and ×100
			// moves it to a percent scale.
			FormulaData OST = MA(MA((A0 + A1*2 + A2*3 + A3*4 + A4*5)/15,2),2)*100; OST.Name="OST";                                                                                          
			// Exactly one of Con1 and Con2 holds on each bar.
			FormulaData Con1 = OST>=50; Con1.Name="Con1";                                                                                                                                             
			FormulaData Con2 = OST<50; Con2.Name="Con2";                                                                                                                                              
			// On a bar where OST is unchanged, neither Con3 nor Con4 holds.
			FormulaData Con3 = OST>REF(OST,1); Con3.Name="Con3";                                                                                                                                      
			FormulaData Con4 = OST<REF(OST,1); Con4.Name="Con4";                                                                                                                                      
			// The four 0/1 flags: above or below 50, crossed with rising or falling.
			FormulaData BullRise = IF(Con1&Con3,1,0); BullRise.Name="BullRise"; BullRise.SetAttrs("ColorLime");                                                                                       
			FormulaData BullFall = IF(Con1&Con4,1,0); BullFall.Name="BullFall"; BullFall.SetAttrs("ColorGreen");																									
			FormulaData BearFall = IF(Con2&Con4,1,0); BearFall.Name="BearFall"; BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2&Con3,1,0); BearRise.Name="BearRise"; BearRise.SetAttrs("ColorDarkRed");
			FormulaData Signal = MA(OST,2); Signal.Name="Signal"; Signal.SetAttrs("width2,ColorBlue");                                                                                                
			FormulaData UZ = MA(OST,34) + 1.3185*STD(OST,34); UZ.Name="UZ"; UZ.SetAttrs("width2,ColorViolet");                                                                                        
			FormulaData LZ = MA(OST,34) - 1.3185*STD(OST,34); LZ.Name="LZ"; LZ.SetAttrs("width2,ColorViolet");                                                                                        
			// Both parts of the condition must hold. The first is the upward cross of BearFall
			// through 0.5, meaning it has just become 1. The second is that the previous bar was
			// BullFall or BullRise, meaning OST was at or above 50 and moving. If OST was at or
			// above 50 on the previous bar but unchanged from the bar before that, both bull flags
			// are 0 there, and no event fires.
			FormulaData Event=CROSS(BearFall,0.5)&(REF(BullFall,1)>0|REF(BullRise,1)>0); Event.Name="Event";
			// The package carries only Event.
			return new FormulaPackage(new FormulaData[] { Event}, "");
		}
		public override String LongName { get { return "Event"; } }
		public override String Description { get { return ""; } }
	}
}
