/*
 * Builds the signed relative-volume index D and returns only Event, which marks where D crosses
 * above LZ, 1.3185 standard deviations below D's 34-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BRALEMEX_Relative_Volume_Index_XALZ : FormulaBase
	{	
	public double N;
	public double SIGN;
	public double SN;

	public HK_BRALEMEX_Relative_Volume_Index_XALZ() {
		AddParam("N","12","0","100","",default(FormulaParamType));
		AddParam("SigN","3","0","100","",default(FormulaParamType));
		AddParam("SN","12","0","100","",default(FormulaParamType));
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		// Assigned first, so the C and V series below are read from this provider.
		DataProvider=DP;
		// Ties with the close N bars back count as -1, because the comparison is strictly greater.
		FormulaData A = IF(C>REF(C,N),1,-1);A.Name="A";
		FormulaData B = V/MA(V,N);B.Name="B";
		FormulaData D = MA(A*B,SN);D.Name="D";
		D.SetAttrs("Width2,ColorBlack");
		FormulaData Signal = MA(D,SIGN);Signal.Name="Signal";
		Signal.SetAttrs("Width2,ColorBlue");
		FormulaData UZ = MA(D,34)+1.3185*STD(D,34);UZ.Name="UZ";
		UZ.SetAttrs("Width2,ColorViolet");
		// Example: if D's 34-bar average is 0.2 and its deviation is 0.5, LZ = 0.2 - 0.65925 =
		// -0.45925.
		FormulaData LZ = MA(D,34)-1.3185*STD(D,34);LZ.Name="LZ";
		LZ.SetAttrs("Width2,ColorViolet");
		FormulaData Event = CROSSABOVE(D,LZ);Event.Name="Event";
		Event.SetAttrs("ColorGreen");
		return new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get{return "Event";}}
	public override string Description { get{return "";}}
}

}
