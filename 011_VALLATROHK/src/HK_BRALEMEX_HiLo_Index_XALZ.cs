/*
 * Computes the high-low index B and returns only Event, which marks where B crosses above LZ, a
 * lower band 1.3185 standard deviations below B's 34-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_HiLo_Index_XALZ : FormulaBase
	{	
	public double N;
	public double N2;
	public double SIG;

	public HK_BRALEMEX_HiLo_Index_XALZ() {
		AddParam("N","12","0","100","",default(FormulaParamType));
		AddParam("N2","12","0","100","",default(FormulaParamType));
		AddParam("Sig","5","0","100","",default(FormulaParamType));
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider=DP;
		FormulaData B = (LOG(C/REF(((HHV(H, N)+LLV(L, N))/2),N2))+1)*50;B.Name="B";
		B.SetAttrs("Width2,ColorBlack");
		FormulaData Signal = MA(B,SIG);Signal.Name="Signal";
		Signal.SetAttrs("Width2,ColorBlue");
		FormulaData UZ = MA(B,34)+1.3185*STD(B,34);UZ.Name="UZ";
		UZ.SetAttrs("Width2,ColorViolet");
		FormulaData LZ = MA(B,34)-1.3185*STD(B,34);LZ.Name="LZ";
		LZ.SetAttrs("Width2,ColorViolet");
		// Example: if B's 34-bar average is 50 and its deviation is 4, LZ = 50 - 1.3185*4 =
		// 44.726, so Event fires when B rises through about 44.73.
		FormulaData Event = CROSSABOVE(B,LZ);Event.Name="Event";
		Event.SetAttrs("ColorGreen");
		return new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get{return "Event";}}
	public override string Description { get{return "";}}
}

}
