/*
 * Counts how many of ten volume zone oscillators, with EMA periods 9 to 90 in steps of 9, are at
 * or above zero, and scales that count to 0 to 100. It then flags the bars where the count crosses
 * above 50. It also builds eleven fixed levels from 100 down to 0, one for each value the count
 * can take, and a typical-price series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
[UserCategory("HK")]
public class HK_Oracle_Bands_VZO_9_Thru_90_XA50 : FormulaBase
{
public override FormulaPackage Run(IDataProvider DP)
{
DataProvider=DP;
// Volume is positive only on a close above the prior close, so a flat close counts as down volume.
var R = IF(C > REF(C,1), V, -V); R.Name = "R";
// The size of R always equals V, so 100 times the EMA ratio stays within -100 to 100.
var VZO5 = (FormulaData)100 * (EMA(R,9) / EMA(V,9)); VZO5.Name = "VZO5";
var VZO10= (FormulaData)100 * (EMA(R,18) / EMA(V,18)); VZO10.Name = "VZO10";
var VZO15 = (FormulaData)100 * (EMA(R,27) / EMA(V,27)); VZO15.Name = "VZO15";
var VZO20 = (FormulaData)100 * (EMA(R,36) / EMA(V,36)); VZO20.Name = "VZO20";
var VZO25 = (FormulaData)100 * (EMA(R,45) / EMA(V,45)); VZO25.Name = "VZO25";
var VZO30 = (FormulaData)100 * (EMA(R,54) / EMA(V,54)); VZO30.Name = "VZO30";
var VZO35 = (FormulaData)100 * (EMA(R,63) / EMA(V,63)); VZO35.Name = "VZO35";
var VZO40 = (FormulaData)100 * (EMA(R,72) / EMA(V,72)); VZO40.Name = "VZO40";
var VZO45 = (FormulaData)100 * (EMA(R,81) / EMA(V,81)); VZO45.Name = "VZO45";
var VZO50 = (FormulaData)100 * (EMA(R,90) / EMA(V,90)); VZO50.Name = "VZO50";
var width = (FormulaData)11; width.Name = "width";
var lowest = (FormulaData)0; lowest.Name = "lowest";
var highest = (FormulaData)110; highest.Name = "highest";
// With these constants, (110 - 0) / 11 gives a spacing of 10.
var BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
// Each band steps down by BandWidth from the one above, so band1 is 100, band2 is 90 and band11
// lands on 0.
var band1 = highest - BandWidth;
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
var band2 = band1 - BandWidth;
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
var band3 = band2 - BandWidth;
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
var band4 = band3 - BandWidth;
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
var band5 = band4 - BandWidth;
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
var band6 = band5 - BandWidth;
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
var band7 = band6 - BandWidth;
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
var band8 = band7 - BandWidth;
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
var band9 = band8 - BandWidth;
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
var band10 = band9 - BandWidth;
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
var band11 = band10 - BandWidth;
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");
// Typical price is the mean of high, low and close.
var TYP = (HIGH + LOW + CLOSE)/3; TYP.Name = "TYP";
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
// Ten terms of 0 or 1 times 10 give 0 to 100 in steps of 10. For example, seven oscillators at or
// above zero give 70.
var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) *10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Total moves in steps of 10, so the first value above 50 is 60, which means six oscillators are
// at or above zero.
var Event = CROSSABOVE(Total,50); Event.Name = "Event"; Event.SetAttrs("width2,ColorGreen");
return new FormulaPackage(new[]{Event}, "");
}
public override string LongName => "Event";
public override string Description => "";
}
}
