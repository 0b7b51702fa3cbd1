/*
 * Turns each bar's high, low and close into a 0-100 oscillator built from five lookback windows,
 * and sorts bars into four states by the oscillator's side of 50 and its direction. It returns one
 * series that flags the bar where a falling below-50 state begins right after a bull bar. Run sets
 * the data provider first, since every series below reads from it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Cycles_3_6_12_24_48_BearFall_XB0 : FormulaBase
	{
		public HK_Cycles_3_6_12_24_48_BearFall_XB0 ()
            : base()
		{

		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
		    this.DataProvider = DP;
			
			// Smoothed place of the close within the 3-bar low-high range: a close of 105 in a
			// range of 100 to 110 gives 0.5. A flat range swaps the divisor for 1, so the ratio is
			// 0.
			FormulaData P0 = EMA((this.C-LLV(this.L,3))/IF(HHV(this.H,3)>LLV(this.L,3),HHV(this.H,3)-LLV(this.L,3),(FormulaData)1),3); P0.Name = "P0";
			FormulaData P1 = EMA((this.C-LLV(this.L,6))/IF(HHV(this.H,6)>LLV(this.L,6),HHV(this.H,6)-LLV(this.L,6),(FormulaData)1),3); P1.Name = "P1";
			FormulaData P2 = EMA((this.C-LLV(this.L,12))/IF(HHV(this.H,12)>LLV(this.L,12),HHV(this.H,12)-LLV(this.L,12),(FormulaData)1),3); P2.Name = "P2";
			FormulaData P3 = EMA((this.C-LLV(this.L,24))/IF(HHV(this.H,24)>LLV(this.L,24),HHV(this.H,24)-LLV(this.L,24),(FormulaData)1),3); P3.Name = "P3";
			FormulaData P4 = EMA((this.C-LLV(this.L,48))/IF(HHV(this.H,48)>LLV(this.L,48),HHV(this.H,48)-LLV(this.L,48),(FormulaData)1),3); P4.Name = "P4";
			
			FormulaData A0 = EMA((P0-LLV(P0,3))/(HHV(P0,3)-LLV(P0,3)),3); A0.Name = "A0";
			FormulaData A1 = EMA((P1-LLV(P1,6))/(HHV(P1,6)-LLV(P1,6)),3); A1.Name = "A1";
			FormulaData A2 = EMA((P2-LLV(P2,12))/(HHV(P2,12)-LLV(P2,12)),3); A2.Name = "A2";
			FormulaData A3 = EMA((P3-LLV(P3,24))/(HHV(P3,24)-LLV(P3,24)),3); A3.Name = "A3";
			FormulaData A4 = EMA((P4-LLV(P4,48))/(HHV(P4,48)-LLV(P4,48)),3); A4.Name = "A4";
			
			// Weights 1 to 5 sum to 15, so longer windows count more; if every A is 0.6, the
			// smoothed result is 60.
			FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100; OST.Name = "OST";
			
			FormulaData Con1 = OST>=50; Con1.Name = "Con1";
			FormulaData Con2 = OST<50; Con2.Name = "Con2";
			
			// A bar equal to the previous one meets neither direction test, so all four state
			// flags read 0 there.
			FormulaData Con3 = OST>REF(OST,1); Con3.Name = "Con3";
			FormulaData Con4 = OST<REF(OST,1); Con4.Name = "Con4";
			
			FormulaData BullRise = IF(Con1 & Con3,1,0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF(Con1 & Con4,1,0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4,1,0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2 & Con3,1,0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
			
			FormulaData Signal = MA(OST,2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
			FormulaData UZ = MA(OST,34)+1.3185*STD(OST,34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ = MA(OST,34)-1.3185*STD(OST,34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
			
			// CROSS of a 0/1 flag over 0.5 marks only the bar where it switches to 1. The second
			// part demands that the prior bar was at or above 50 and moved.
			FormulaData Event = CROSS(BearFall,0.5) & (REF(BullFall,1)>0 | REF(BullRise,1)>0); Event.Name = "Event";

			return new FormulaPackage(
			    new FormulaData[] {
			         Event
			    },"");
		}
		
		public override string LongName	{ get { return "Event"; } }
		public override string Description { get { return ""; } }
	}	
}
