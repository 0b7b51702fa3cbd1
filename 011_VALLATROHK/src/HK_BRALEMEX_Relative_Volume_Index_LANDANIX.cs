/*
 * Builds a volume index D, the SN-bar average of a direction sign times volume relative to its
 * N-bar average. It returns only Event, which marks where D crosses above Signal, its SIGN-bar
 * average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_Relative_Volume_Index_LANDANIX : FormulaBase
	{	
	public double N;
	public double SIGN;
	public double SN;

	public HK_BRALEMEX_Relative_Volume_Index_LANDANIX() {
		AddParam("N","12","0","100","",default(FormulaParamType));
		AddParam("SigN","3","0","100","",default(FormulaParamType));
		AddParam("SN","12","0","100","",default(FormulaParamType));
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider=DP;
		// A close equal to the close N bars back counts as down and gives -1, since the test is
		// strictly greater.
		FormulaData A = IF(C>REF(C,N),1,-1);A.Name="A";
		// Example: volume 2000 against an N-bar average of 1000 gives B = 2, so an up bar feeds 2
		// into the average in D.
		FormulaData B = V/MA(V,N);B.Name="B";
		FormulaData D = MA(A*B,SN);D.Name="D";
		D.SetAttrs("Width2,ColorBlack");
		FormulaData Signal = MA(D,SIGN);Signal.Name="Signal";
		Signal.SetAttrs("Width2,ColorBlue");
		FormulaData UZ = MA(D,34)+1.3185*STD(D,34);UZ.Name="UZ";
		UZ.SetAttrs("Width2,ColorViolet");
		FormulaData LZ = MA(D,34)-1.3185*STD(D,34);LZ.Name="LZ";
		LZ.SetAttrs("Width2,ColorViolet");
		FormulaData Event = CROSSABOVE(D,Signal);Event.Name="Event";
		Event.SetAttrs("ColorGreen");
		return new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get{return "Event";}}
	public override string Description { get{return "";}}
}

}
