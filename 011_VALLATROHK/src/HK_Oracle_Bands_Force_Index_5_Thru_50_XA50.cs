/*
 * Builds the 0–100 score from ten exponential averages of volume times the close change, with
 * periods 5 through 50 in steps of 5, so each name matches its period. The only series returned is
 * the result of CROSSABOVE of the score against the level 50.
 */
using JalveVel.Edge.Scripting; using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
[JalveVel.Edge.UserCategory("HK")] public class HK_Oracle_Bands_Force_Index_5_Thru_50_XA50 : FormulaBase {public HK_Oracle_Bands_Force_Index_5_Thru_50_XA50() : base() {}
public override string LongName { get { return "Event"; }}
public override string Description { get { return ""; }}
public override FormulaPackage Run(IDataProvider DP) {
DataProvider = DP;
FormulaData Raw = V * (C - REF(C, 1));
Raw.Name = "RAW";
// The averages are longer than in the 4-to-40 variants, with the longest reaching 50 bars. An
// average of exactly zero counts as 1.
FormulaData A5 = IF(EMA(Raw,5) >= 0,1,0);
A5.Name = "A5";
FormulaData A10 = IF(EMA(Raw,10) >= 0,1,0);
A10.Name = "A10";
FormulaData A15 = IF(EMA(Raw,15) >= 0,1,0);
A15.Name = "A15";
FormulaData A20 = IF(EMA(Raw,20) >= 0,1,0);
A20.Name = "A20";
FormulaData A25 = IF(EMA(Raw,25) >= 0,1,0);
A25.Name = "A25";
FormulaData A30 = IF(EMA(Raw,30) >= 0,1,0);
A30.Name = "A30";
FormulaData A35 = IF(EMA(Raw,35) >= 0,1,0);
A35.Name = "A35";
FormulaData A40 = IF(EMA(Raw,40) >= 0,1,0);
A40.Name = "A40";
FormulaData A45 = IF(EMA(Raw,45) >= 0,1,0);
A45.Name = "A45";
FormulaData A50 = IF(EMA(Raw,50) >= 0,1,0);
A50.Name = "A50";
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name = "Total";
Total.SetAttrs(@"Width2,ColorBlack");
FormulaData TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs(@"Width2,ColorRed");
// The level 50 equals five set flags. The score has to reach at least 60, meaning six non-negative
// averages, to sit above it.
FormulaData Event = CROSSABOVE(Total,50);
Event.Name = "Event";
Event.SetAttrs(@"ColorGreen");
return new FormulaPackage(new[] { Event}, "");
}}}
