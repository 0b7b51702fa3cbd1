/*
 * Computes the high-low index B and averages it over SIG bars into Signal. It returns only Event,
 * which marks where B crosses below Signal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_HiLo_Index_XBS : FormulaBase
	{	
	public double N;
	public double N2;
	public double SIG;

	public HK_BRALEMEX_HiLo_Index_XBS() {
		AddParam("N","12","0","100","",default(FormulaParamType));
		AddParam("N2","12","0","100","",default(FormulaParamType));
		AddParam("Sig","5","0","100","",default(FormulaParamType));
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		// Set before building any series, so C, H and L are taken from this provider.
		DataProvider=DP;
		FormulaData B = (LOG(C/REF(((HHV(H, N)+LLV(L, N))/2),N2))+1)*50;B.Name="B";
		B.SetAttrs("Width2,ColorBlack");
		FormulaData Signal = MA(B,SIG);Signal.Name="Signal";
		Signal.SetAttrs("Width2,ColorBlue");
		FormulaData UZ = MA(B,34)+1.3185*STD(B,34);UZ.Name="UZ";
		UZ.SetAttrs("Width2,ColorViolet");
		FormulaData LZ = MA(B,34)-1.3185*STD(B,34);LZ.Name="LZ";
		LZ.SetAttrs("Width2,ColorViolet");
		// Example with Sig 5: if Signal reads 52 on two bars while B goes from 53 to 51, B crosses
		// below Signal on the second bar.
		FormulaData Event = CROSSBELOW(B,Signal);Event.Name="Event";
		Event.SetAttrs("ColorRed");
		return new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get{return "Event";}}
	public override string Description { get{return "";}}
}

}
