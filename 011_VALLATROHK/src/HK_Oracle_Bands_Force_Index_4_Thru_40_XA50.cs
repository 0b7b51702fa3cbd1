/*
 * Builds the same 0–100 score from ten exponential averages of volume times the close change, with
 * periods 4 through 40. The only series returned is the result of CROSSABOVE of that score against
 * the fixed level 50.
 */
using JalveVel.Edge.Scripting; using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
[JalveVel.Edge.UserCategory("HK")] public class HK_Oracle_Bands_Force_Index_4_Thru_40_XA50 : FormulaBase {public HK_Oracle_Bands_Force_Index_4_Thru_40_XA50() : base() {}
public override string LongName { get { return "Event"; }}
public override string Description { get { return ""; }}
public override FormulaPackage Run(IDataProvider DP) {
DataProvider = DP;
FormulaData Raw = V * (C - REF(C, 1));
Raw.Name = "RAW";
// The averaging periods rise by 4 from 4 to 40, while the names step by 5. Using >= means an
// average of exactly zero still counts as 1.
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
FormulaData TotalA = MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs(@"Width2,ColorRed");
// The level 50 is the middle of the 0–100 range and equals five of the ten flags. With six flags
// set the score is 60, and with five it is 50.
FormulaData Event = CROSSABOVE(Total,50);
Event.Name = "Event";
Event.SetAttrs(@"ColorGreen");
return new FormulaPackage(new[] { Event}, "");
}}}
