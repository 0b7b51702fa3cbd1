/*
 * Scores each bar by how many of ten lookback windows have the close above the midpoint of their
 * high-low range, and signals when that score rises past 50. Window lengths run from 7 to 70 bars
 * in steps of 7. Each window gives a position value, each value is reduced to a 0/1 flag, and the
 * ten flags are summed and scaled to 0–100. Only the crossing series is handed back to the host.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_M_Midpoint_7_Thru_70_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Places the close within the window's range on a scale of -100 at the lowest low, 0
            // at the midpoint and +100 at the highest high. For example, high 110, low 90 and
            // close 105 give 100 * (210 - 110 - 90) / 20 = 50.
            var B5 = 100 * ((2 * C - HHV(H, 7) - LLV(L, 7)) / (HHV(H, 7) - LLV(L, 7))); B5.Name = "B5"; B5.SetAttrs("ColorGreen");
            var B10 = 100 * ((2 * C - HHV(H, 14) - LLV(L, 14)) / (HHV(H, 14) - LLV(L, 14))); B10.Name = "B10"; B10.SetAttrs("ColorGreen");
            var B15 = 100 * ((2 * C - HHV(H, 21) - LLV(L, 21)) / (HHV(H, 21) - LLV(L, 21))); B15.Name = "B15"; B15.SetAttrs("ColorGreen");
            var B20 = 100 * ((2 * C - HHV(H, 28) - LLV(L, 28)) / (HHV(H, 28) - LLV(L, 28))); B20.Name = "B20"; B20.SetAttrs("ColorGreen");
            var B25 = 100 * ((2 * C - HHV(H, 35) - LLV(L, 35)) / (HHV(H, 35) - LLV(L, 35))); B25.Name = "B25"; B25.SetAttrs("ColorGreen");
            var B30 = 100 * ((2 * C - HHV(H, 42) - LLV(L, 42)) / (HHV(H, 42) - LLV(L, 42))); B30.Name = "B30"; B30.SetAttrs("ColorGreen");
            var B35 = 100 * ((2 * C - HHV(H, 49) - LLV(L, 49)) / (HHV(H, 49) - LLV(L, 49))); B35.Name = "B35"; B35.SetAttrs("ColorGreen");
            var B40 = 100 * ((2 * C - HHV(H, 56) - LLV(L, 56)) / (HHV(H, 56) - LLV(L, 56))); B40.Name = "B40"; B40.SetAttrs("ColorGreen");
            var B45 = 100 * ((2 * C - HHV(H, 63) - LLV(L, 63)) / (HHV(H, 63) - LLV(L, 63))); B45.Name = "B45"; B45.SetAttrs("ColorGreen");
            var B50 = 100 * ((2 * C - HHV(H, 70) - LLV(L, 70)) / (HHV(H, 70) - LLV(L, 70))); B50.Name = "B50"; B50.SetAttrs("ColorGreen");

            // The test is strict, so a close exactly on the midpoint (B = 0) counts as 0.
            var A5 = IF(B5 > 0, 1, 0); A5.Name = "A5";
            var A10 = IF(B10 > 0, 1, 0); A10.Name = "A10";
            var A15 = IF(B15 > 0, 1, 0); A15.Name = "A15";
            var A20 = IF(B20 > 0, 1, 0); A20.Name = "A20";
            var A25 = IF(B25 > 0, 1, 0); A25.Name = "A25";
            var A30 = IF(B30 > 0, 1, 0); A30.Name = "A30";
            var A35 = IF(B35 > 0, 1, 0); A35.Name = "A35";
            var A40 = IF(B40 > 0, 1, 0); A40.Name = "A40";
            var A45 = IF(B45 > 0, 1, 0); A45.Name = "A45";
            var A50 = IF(B50 > 0, 1, 0); A50.Name = "A50";

            // Each flag is worth 10, so Total runs from 0 to 100; six windows above their midpoint
            // give 60.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Total moves in steps of 10, so rising above 50 means reaching at least 60, which is
            // six of the ten windows.
            var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
