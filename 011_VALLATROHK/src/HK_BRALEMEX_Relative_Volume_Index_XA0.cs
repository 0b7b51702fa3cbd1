/*
 * Builds the signed relative-volume index D and returns only Event, which marks where D crosses
 * above zero.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_Relative_Volume_Index_XA0 : FormulaBase
	{	
	public double N;
	public double SIGN;
	public double SN;

	public HK_BRALEMEX_Relative_Volume_Index_XA0() {
		AddParam("N","12","0","100","",default(FormulaParamType));
		AddParam("SigN","3","0","100","",default(FormulaParamType));
		AddParam("SN","12","0","100","",default(FormulaParamType));
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider=DP;
		// A is +1 only when the close is strictly above the close N bars back, and -1 otherwise,
		// including on ties.
		FormulaData A = IF(C>REF(C,N),1,-1);A.Name="A";
		FormulaData B = V/MA(V,N);B.Name="B";
		// An up bar at twice average volume contributes 2 and a down bar at half volume
		// contributes -0.5. D turns positive once volume-weighted up bars outweigh down bars over
		// SN bars.
		FormulaData D = MA(A*B,SN);D.Name="D";
		D.SetAttrs("Width2,ColorBlack");
		FormulaData Signal = MA(D,SIGN);Signal.Name="Signal";
		Signal.SetAttrs("Width2,ColorBlue");
		FormulaData UZ = MA(D,34)+1.3185*STD(D,34);UZ.Name="UZ";
		UZ.SetAttrs("Width2,ColorViolet");
		FormulaData LZ = MA(D,34)-1.3185*STD(D,34);LZ.Name="LZ";
		LZ.SetAttrs("Width2,ColorViolet");
		// Crossing 0 is where that balance flips from down bars to up bars.
		FormulaData Event = CROSSABOVE(D,(0));Event.Name="Event";
		Event.SetAttrs("ColorGreen");
		return new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get{return "Event";}}
	public override string Description { get{return "";}}
}

}
