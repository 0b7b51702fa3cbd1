/*
 * Counts how many of ten lookback windows, 8 to 80 bars in steps of 8, have the close above their
 * high-low midpoint, scaled to a 0-100 line called Total. The range scores, the flags and a 3-bar
 * average of Total are built the same way as in the LANDANIX formula. The Event series instead
 * fires when Total crosses above the fixed level 50, and it is the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_8_Thru_80_XA50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // B runs from -100 when the close equals the window's lowest low to +100 at its
            // highest high; a close of 95 in a 90-110 range gives (190 - 200) / 20 * 100 = -50.
            var B5 = 100 * ((2 * C - HHV(H, 8) - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8))); B5.Name = "B5";
            B5.SetAttrs("ColorGreen");
            var B10 = 100 * ((2 * C - HHV(H, 16) - LLV(L, 16)) / (HHV(H, 16) - LLV(L, 16))); B10.Name = "B10";
            B10.SetAttrs("ColorGreen");
            var B15 = 100 * ((2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24))); B15.Name = "B15";
            B15.SetAttrs("ColorGreen");
            var B20 = 100 * ((2 * C - HHV(H, 32) - LLV(L, 32)) / (HHV(H, 32) - LLV(L, 32))); B20.Name = "B20";
            B20.SetAttrs("ColorGreen");
            var B25 = 100 * ((2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40))); B25.Name = "B25";
            B25.SetAttrs("ColorGreen");
            var B30 = 100 * ((2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48))); B30.Name = "B30";
            B30.SetAttrs("ColorGreen");
            var B35 = 100 * ((2 * C - HHV(H, 56) - LLV(L, 56)) / (HHV(H, 56) - LLV(L, 56))); B35.Name = "B35";
            B35.SetAttrs("ColorGreen");
            var B40 = 100 * ((2 * C - HHV(H, 64) - LLV(L, 64)) / (HHV(H, 64) - LLV(L, 64))); B40.Name = "B40";
            B40.SetAttrs("ColorGreen");
            var B45 = 100 * ((2 * C - HHV(H, 72) - LLV(L, 72)) / (HHV(H, 72) - LLV(L, 72))); B45.Name = "B45";
            B45.SetAttrs("ColorGreen");
            var B50 = 100 * ((2 * C - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80))); B50.Name = "B50";
            B50.SetAttrs("ColorGreen");

            // A close exactly at the midpoint gives B = 0 and fails the strict comparison, so that
            // window is not counted.
            var A5 = IF(B5 > 00, 1, 0); A5.Name = "A5";
            var A10 = IF(B10 > 00, 1, 0); A10.Name = "A10";
            var A15 = IF(B15 > 00, 1, 0); A15.Name = "A15";
            var A20 = IF(B20 > 00, 1, 0); A20.Name = "A20";
            var A25 = IF(B25 > 00, 1, 0); A25.Name = "A25";
            var A30 = IF(B30 > 00, 1, 0); A30.Name = "A30";
            var A35 = IF(B35 > 00, 1, 0); A35.Name = "A35";
            var A40 = IF(B40 > 00, 1, 0); A40.Name = "A40";
            var A45 = IF(B45 > 00, 1, 0); A45.Name = "A45";
            var A50 = IF(B50 > 00, 1, 0); A50.Name = "A50";

            // Total moves in steps of 10 from 0 to 100, with one step for each window whose close
            // is above its midpoint.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Because Total only takes multiples of 10, crossing above 50 means moving from at
            // most five windows above their midpoints to at least six, which is a majority of the
            // ten.
            var Event = CROSSABOVE(Total, 50); Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event is packaged, so the named Total and TotalA series are not part of the
            // returned output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
