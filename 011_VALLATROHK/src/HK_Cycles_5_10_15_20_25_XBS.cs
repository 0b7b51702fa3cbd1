/*
 * Computes the same five-window weighted oscillator as its sibling classes and returns one series
 * that marks where its 2-bar average, Signal, and the oscillator itself cross. DataProvider is set
 * before any series call, since H, L, C and the window functions draw from it. Each step feeds the
 * next: P values, their rescaled A values, the blended OST, then Signal and the bands. Of these,
 * only Event is returned.
 */
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Cycles_5_10_15_20_25_XBS : JalveVel.Edge.Scripting.FormulaBase 
	{
		#region 构造
		public HK_Cycles_5_10_15_20_25_XBS()
		{

		}
		#endregion
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
		JalveVel.Edge.Scripting.FormulaData P0 = EMA((C-LLV(L,5))/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(JalveVel.Edge.Scripting.FormulaData)1),3); P0.Name="P0";
JalveVel.Edge.Scripting.FormulaData P1 = EMA((C-LLV(L,10))/IF(HHV(H,10)>LLV(L,10),HHV(H,10)-LLV(L,10),(JalveVel.Edge.Scripting.FormulaData)1),3); P1.Name="P1";
JalveVel.Edge.Scripting.FormulaData P2 = EMA((C-LLV(L,15))/IF(HHV(H,15)>LLV(L,15),HHV(H,15)-LLV(L,15),(JalveVel.Edge.Scripting.FormulaData)1),3); P2.Name="P2";
JalveVel.Edge.Scripting.FormulaData P3 = EMA((C-LLV(L,20))/IF(HHV(H,20)>LLV(L,20),HHV(H,20)-LLV(L,20),(JalveVel.Edge.Scripting.FormulaData)1),3); P3.Name="P3";
JalveVel.Edge.Scripting.FormulaData P4 = EMA((C-LLV(L,25))/IF(HHV(H,25)>LLV(L,25),HHV(H,25)-LLV(L,25),(JalveVel.Edge.Scripting.FormulaData)1),3); P4.Name="P4";
// Each A line applies the range placement again, this time to its P series over the same window
// length. This rescales P against its own recent extremes before another 3-bar EMA, so a P at its
// window high gives 1 and at its window low gives 0.
JalveVel.Edge.Scripting.FormulaData A0 = EMA((P0-LLV(P0,5))/(HHV(P0,5)-LLV(P0,5)),3); A0.Name="A0";
JalveVel.Edge.Scripting.FormulaData A1 = EMA((P1-LLV(P1,10))/(HHV(P1,10)-LLV(P1,10)),3); A1.Name="A1";
JalveVel.Edge.Scripting.FormulaData A2 = EMA((P2-LLV(P2,15))/(HHV(P2,15)-LLV(P2,15)),3); A2.Name="A2";
JalveVel.Edge.Scripting.FormulaData A3 = EMA((P3-LLV(P3,20))/(HHV(P3,20)-LLV(P3,20)),3); A3.Name="A3";
JalveVel.Edge.Scripting.FormulaData A4 = EMA((P4-LLV(P4,25))/(HHV(P4,25)-LLV(P4,25)),3); A4.Name="A4";
JalveVel.Edge.Scripting.FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100; OST.Name="OST";
// Con1 and Con2 split OST at 50, and Con3 and Con4 compare OST with the previous bar. Each colour
// series below shows OST when its pair of conditions holds and 50 otherwise. On a bar where OST
// equals its previous value, neither Con3 nor Con4 is true, so all four colour series sit at 50.
JalveVel.Edge.Scripting.FormulaData Con1 = OST>=50; Con1.Name="Con1";
JalveVel.Edge.Scripting.FormulaData Con2 = OST<50; Con2.Name="Con2";
JalveVel.Edge.Scripting.FormulaData Con3 = OST>REF(OST,1); Con3.Name="Con3";
JalveVel.Edge.Scripting.FormulaData Con4 = OST<REF(OST,1); Con4.Name="Con4";
JalveVel.Edge.Scripting.FormulaData BullRise = IF(Con1&Con3,OST,50); BullRise.Name="BullRise"; BullRise.SetAttrs("ColorLime");
JalveVel.Edge.Scripting.FormulaData BullFall = IF(Con1&Con4,OST,50); BullFall.Name="BullFall"; BullFall.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData BearFall = IF(Con2&Con4,OST,50); BearFall.Name="BearFall"; BearFall.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData BearRise = IF(Con2&Con3,OST,50); BearRise.Name="BearRise"; BearRise.SetAttrs("ColorDarkRed");
JalveVel.Edge.Scripting.FormulaData Signal = MA(OST,2); Signal.Name="Signal"; Signal.SetAttrs("width2,ColorBlue");
JalveVel.Edge.Scripting.FormulaData UZ = MA(OST,34)+1.3185*STD(OST,34); UZ.Name="UZ"; UZ.SetAttrs("width2,ColorViolet");
JalveVel.Edge.Scripting.FormulaData LZ = MA(OST,34)-1.3185*STD(OST,34); LZ.Name="LZ"; LZ.SetAttrs("width2,ColorViolet");
// Signal is passed first and OST second, so Event marks where the lagging 2-bar average crosses
// the oscillator in the direction CROSS gives for that order. Any other series can be swapped in
// as the first argument.
JalveVel.Edge.Scripting.FormulaData Event = CROSS(Signal,OST); Event.Name="Event"; 
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {
				Event
			}, "");
		}

		public override string LongName{get{return "Event";}}

		public override string Description{get{return "";}}
	}
}
