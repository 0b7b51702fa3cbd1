/*
 * Computes the high-low index B and averages it over SIG bars into Signal. It returns only Event,
 * set where Signal crosses below UZ, a band 1.3185 standard deviations above Signal's own 34-bar
 * average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_HiLo_Index_Smoothed_XBUZ : FormulaBase
	{	
	public double N;
	public double N2;
	public double SIG;
	public double SMN;

	public HK_BRALEMEX_HiLo_Index_Smoothed_XBUZ() {
		AddParam("N","12","0","100","",default(FormulaParamType));
		AddParam("N2","12","0","100","",default(FormulaParamType));
		AddParam("Sig","5","0","100","",default(FormulaParamType));
		AddParam("SMN","3","0","100","",default(FormulaParamType));
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider=DP;
		// A close equal to the N-bar high-low midpoint from N2 bars back gives LOG(1) = 0, so B =
		// 50.
		FormulaData B = (LOG(C/REF(((HHV(H, N)+LLV(L, N))/2),N2))+1)*50;B.Name="B";
		B.SetAttrs("Width2,ColorBlack");
		FormulaData Signal = MA(B,SIG);Signal.Name="Signal";
		Signal.SetAttrs("Width2,ColorBlack");
		FormulaData Smooth = EMA(Signal, SMN);Smooth.Name="Smooth";
		Smooth.SetAttrs("Width2,ColorBlue");
		// The band is built on Signal rather than on B, so Event compares Signal against its own
		// 34-bar mean plus 1.3185 times its 34-bar deviation.
		FormulaData UZ = MA(Signal,34)+1.3185*STD(Signal,34);UZ.Name="UZ";
		UZ.SetAttrs("Width2,ColorViolet");
		FormulaData LZ = MA(Signal,34)-1.3185*STD(Signal,34);LZ.Name="LZ";
		LZ.SetAttrs("Width2,ColorViolet");
		FormulaData Event = CROSSBELOW(Signal,UZ);Event.Name="Event";
		Event.SetAttrs("ColorRed");
		return new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get{return "Event";}}
	public override string Description { get{return "";}}
}

}
