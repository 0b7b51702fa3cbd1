/*
 * Counts how many of ten volume zone oscillators, with EMA periods 8 to 80 in steps of 8, are at
 * or above zero, and scales that count to 0 to 100. It then flags the bars where the count crosses
 * below its own three-bar moving average, not a fixed level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
[UserCategory("HK")]
public class HK_Oracle_Bands_VZO_8_Thru_80_XBS : FormulaBase
{
public override FormulaPackage Run(IDataProvider DP)
{
DataProvider=DP;
// Signed volume is plus V on an up close and minus V on a flat or down close.
var R = IF(C > REF(C,1), V, -V); R.Name = "R";
var VZO5 = (FormulaData)100 * (EMA(R,8) / EMA(V,8)); VZO5.Name = "VZO5";
var VZO10= (FormulaData)100 * (EMA(R,16) / EMA(V,16)); VZO10.Name = "VZO10";
var VZO15 = (FormulaData)100 * (EMA(R,24) / EMA(V,24)); VZO15.Name = "VZO15";
var VZO20 = (FormulaData)100 * (EMA(R,32) / EMA(V,32)); VZO20.Name = "VZO20";
var VZO25 = (FormulaData)100 * (EMA(R,40) / EMA(V,40)); VZO25.Name = "VZO25";
var VZO30 = (FormulaData)100 * (EMA(R,48) / EMA(V,48)); VZO30.Name = "VZO30";
var VZO35 = (FormulaData)100 * (EMA(R,56) / EMA(V,56)); VZO35.Name = "VZO35";
var VZO40 = (FormulaData)100 * (EMA(R,64) / EMA(V,64)); VZO40.Name = "VZO40";
var VZO45 = (FormulaData)100 * (EMA(R,72) / EMA(V,72)); VZO45.Name = "VZO45";
var VZO50 = (FormulaData)100 * (EMA(R,80) / EMA(V,80)); VZO50.Name = "VZO50";
// Because the test is >= 0, an oscillator sitting exactly at zero counts as bullish.
var A5 = IF(VZO5 >= 0, 1, 0); A5.Name = "A5";
var A10 = IF(VZO10 >= 0, 1, 0); A10.Name = "A10";
var A15 = IF(VZO15 >= 0, 1, 0); A15.Name = "A15";
var A20 = IF(VZO20 >= 0, 1, 0); A20.Name = "A20";
var A25 = IF(VZO25 >= 0, 1, 0); A25.Name = "A25";
var A30 = IF(VZO30 >= 0, 1, 0); A30.Name = "A30";
var A35 = IF(VZO35 >= 0, 1, 0); A35.Name = "A35";
var A40 = IF(VZO40 >= 0, 1, 0); A40.Name = "A40";
var A45 = IF(VZO45 >= 0, 1, 0); A45.Name = "A45";
var A50 = IF(VZO50 >= 0, 1, 0); A50.Name = "A50";
var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) *10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// Three-bar average of Total. For Totals of 80, 80 and 50 it is 70.
var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// The signal line follows Total with a lag, so a drop from 80 to 50 after two bars at 80 leaves
// Total under TotalA at 70.
var Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
	
return new FormulaPackage(new[]{Event}, "");
}
public override string LongName => "Event";
public override string Description => "";
}
}
