/*
 * Computes the 0–100 score from ten exponential averages of volume times the close change, with
 * periods 4 through 40, plus its three-bar average. The only series returned is the result of
 * CROSSBELOW of the score against that average, styled red.
 */
using JalveVel.Edge.Scripting; using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
[JalveVel.Edge.UserCategory("HK")] public class HK_Oracle_Bands_Force_Index_4_Thru_40_XBS : FormulaBase {public HK_Oracle_Bands_Force_Index_4_Thru_40_XBS() : base() {}
public override string LongName { get { return "Event"; }}
public override string Description { get { return ""; }}
public override FormulaPackage Run(IDataProvider DP) {
DataProvider = DP;
FormulaData Raw = V * (C - REF(C, 1));
Raw.Name = "RAW";
FormulaData A5 = IF(EMA(Raw,4) >= 0,1,0);
A5.Name = "A5";
FormulaData A10 = IF(EMA(Raw,8) >= 0,1,0);
A10.Name = "A10";
FormulaData A15 = IF(EMA(Raw,12) >= 0,1,0);
A15.Name = "A15";
FormulaData A20 = IF(EMA(Raw,16) >= 0,1,0);
A20.Name = "A20";
FormulaData A25 = IF(EMA(Raw,20) >= 0,1,0);
A25.Name = "A25";
FormulaData A30 = IF(EMA(Raw,24) >= 0,1,0);
A30.Name = "A30";
FormulaData A35 = IF(EMA(Raw,28) >= 0,1,0);
A35.Name = "A35";
FormulaData A40 = IF(EMA(Raw,32) >= 0,1,0);
A40.Name = "A40";
FormulaData A45 = IF(EMA(Raw,36) >= 0,1,0);
A45.Name = "A45";
FormulaData A50 = IF(EMA(Raw,40) >= 0,1,0);
A50.Name = "A50";
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name = "Total";
Total.SetAttrs(@"Width2,ColorBlack");
// This is a three-bar average of the score. For example, scores of 80, 70 and 30 average 60, so
// the latest score of 30 sits below it.
FormulaData TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs(@"Width2,ColorRed");
// The comparison is against the smoothed line, not a fixed level, so it follows changes in the
// score at any height in the 0–100 range.
FormulaData Event = CROSSBELOW(Total,TotalA);
Event.Name = "Event";
Event.SetAttrs(@"ColorRed");
return new FormulaPackage(new[] { Event}, "");
}}}
