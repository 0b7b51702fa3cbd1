/*
 * Scores each bar from its open, high, low and close, smooths the score with ten exponential
 * averages of lengths 8 to 80 in steps of 8, and counts how many are at or above zero. Ten times
 * that count is Total, from 0 to 100, and a 3-bar simple average of Total is TotalA. Run returns
 * only Event, taken from Total crossing above TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_8_Thru_80_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_8_Thru_80_LANDANIX()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A bar with high equal to low would divide by zero in every ratio below, so 1e-05
            // stands in for its range.
            var THL = IF(H - L == 0.0, 1e-05, H - L); THL.Name = "THL";
var BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
var BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
var BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
var BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
var BuRBoOC = IF(C > O, (C - O) / THL, 0.0); BuRBoOC.Name = "BuRBoOC";
var BeRBoOC = IF(C > O, 0.0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
// Example: O=10, H=12, L=9, C=11 gives THL 3, bullish parts 2/3, 2/3 and 1/3, and bearish parts
// 1/3, 1/3 and 0, so BOP is 5/9 - 2/9 = 1/3.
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
var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
var TotalA = MA(Total, 3.0); TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
var Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
Event.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
