using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Cycles_5_10_20_40_80_Value:FormulaBase
{
	public override FormulaPackage Run(IDataProvider DP)
{
	// Each P value places the close within the low-to-high range of its window, so it lies near 0
	// to 1; when the high equals the low over the window, the denominator is zero, so 1 is used instead.
	DataProvider = DP;var P0 = EMA(( C-LLV(L,5) )/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3);
P0.Name="P0";
var P1 = EMA(( C-LLV(L,10) )/IF(HHV(H,10)>LLV(L,10),HHV(H,10)-LLV(L,10),(FormulaData)1),3);
P1.Name="P1";
var P2 = EMA(( C-LLV(L,20) )/IF(HHV(H,20)>LLV(L,20),HHV(H,20)-LLV(L,20),(FormulaData)1),3);
P2.Name="P2";
var P3 = EMA(( C-LLV(L,40) )/IF(HHV(H,40)>LLV(L,40),HHV(H,40)-LLV(L,40),(FormulaData)1),3);
P3.Name="P3";
var P4 = EMA(( C-LLV(L,80) )/IF(HHV(H,80)>LLV(L,80),HHV(H,80)-LLV(L,80),(FormulaData)1),3);
P4.Name="P4";
// Each A value rescales its P series against that series' own range over the same window, then
// smooths it with a 3-bar EMA.
var A0 = EMA(( P0-LLV(P0,5) )/( HHV(P0,5)-LLV(P0,5) ),3);
A0.Name="A0";
var A1 = EMA(( P1-LLV(P1,10) )/( HHV(P1,10)-LLV(P1,10) ),3);
A1.Name="A1";
var A2 = EMA(( P2-LLV(P2,20) )/( HHV(P2,20)-LLV(P2,20) ),3);
A2.Name="A2";
var A3 = EMA(( P3-LLV(P3,40) )/( HHV(P3,40)-LLV(P3,40) ),3);
A3.Name="A3";
var A4 = EMA(( P4-LLV(P4,80) )/( HHV(P4,80)-LLV(P4,80) ),3);
A4.Name="A4";
// The weights sum to 15, so OST stays on a 0 to 100 scale. For example, all A values at 0.5 give
// 7.5/15*100 = 50.
var OST = MA(MA(( A0+A1*2+A2*3+A3*4+A4*5 )/15,2),2)*100;
OST.Name="OST";		
OST.SetAttrs("Width2,ColorGreen");
var Signal = MA(OST,2);
Signal.Name="Signal";		
Signal.SetAttrs("width2,ColorBlue");
return new FormulaPackage(new FormulaData[]{OST,Signal},"");
}
public override string LongName { get { return "Cycles";} }
public override string Description { get { return "";} }
}
}
