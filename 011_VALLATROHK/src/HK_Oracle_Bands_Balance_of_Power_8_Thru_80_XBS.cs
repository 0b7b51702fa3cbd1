/*
 * Scores bars by where the open and close sit within the high-low range, smooths the score with
 * exponential averages of 8, 16, and so on up to 80 bars, and puts ten points into Total for each
 * average at or above zero. TotalA is a 3-bar simple average of Total. Run returns Event, taken
 * from Total crossing below TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_8_Thru_80_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_8_Thru_80_XBS()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var THL = IF(H - L == 0.0, 1e-05, H - L); THL.Name = "THL";
var BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
var BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
var BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
var BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
var BuRBoOC = IF(C > O, (C - O) / THL, 0.0); BuRBoOC.Name = "BuRBoOC";
var BeRBoOC = IF(C > O, 0.0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
var BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3.0 - (BeRBoO + BeRBoC + BeRBoOC) / 3.0; BOP.Name = "BOP";
var A5 = IF(EMA(BOP, 8.0) >= 0.0, 1.0, 0.0); A5.Name = "A5";
var A10 = IF(EMA(BOP, 16.0) >= 0.0, 1.0, 0.0); A10.Name = "A10";
var A15 = IF(EMA(BOP, 24.0) >= 0.0, 1.0, 0.0); A15.Name = "A15";
var A20 = IF(EMA(BOP, 32.0) >= 0.0, 1.0, 0.0); A20.Name = "A20";
var A25 = IF(EMA(BOP, 40.0) >= 0.0, 1.0, 0.0); A25.Name = "A25";
var A30 = IF(EMA(BOP, 48.0) >= 0.0, 1.0, 0.0); A30.Name = "A30";
var A35 = IF(EMA(BOP, 56.0) >= 0.0, 1.0, 0.0); A35.Name = "A35";
var A40 = IF(EMA(BOP, 64.0) >= 0.0, 1.0, 0.0); A40.Name = "A40";
var A45 = IF(EMA(BOP, 72.0) >= 0.0, 1.0, 0.0); A45.Name = "A45";
var A50 = IF(EMA(BOP, 80.0) >= 0.0, 1.0, 0.0); A50.Name = "A50";
// Example: seven averages at or above zero give a Total of 70.
var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
// Totals of 80, 70 and 60 over the last three bars give a TotalA of 70, which the latest Total of
// 60 sits below.
var TotalA = MA(Total, 3.0); TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
Event.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
