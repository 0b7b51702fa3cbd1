/*
 * Builds the same ten-window breakout score as the other HK breakout formula, with lookbacks from
 * 7 to 70 bars and two-ATR bands around the lowest low and highest high. The signal here is an
 * absolute cross of Total above 50 rather than a cross of its moving average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_7_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_7_XA50() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // True when the close is more than two 10-bar ATRs above the 7-bar lowest low. With a
            // low of 50 and ATR 2, the close must exceed 54.
            var A5 = C > LLV(L, 7) + 2 * ATR(10);
            A5.Name = "A5";
            // Downside counterpart: the close is more than two ATRs under the 7-bar highest high.
            var B5 = C < HHV(H, 7) - 2 * ATR(10);
            B5.Name = "B5";
            // 1 while the last upside breakout is newer than the last downside one. A bar where
            // both conditions hold gives equal counts, so the state is 0.
            var SSB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            SSB5.Name = "AB5";
            SSB5.SetAttrs("Colorstick");

            // Later blocks repeat the test with windows of 14, 21 and so on, up to 70 bars. The
            // suffix numbers rise by five and are not the window lengths.
            var A10 = C > LLV(L, 14) + 2 * ATR(10);
            A10.Name = "A10";
            var B10 = C < HHV(H, 14) - 2 * ATR(10);
            B10.Name = "B10";
            var SSB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            SSB10.Name = "AB10";
            SSB10.SetAttrs("Colorstick");

            var A15 = C > LLV(L, 21) + 2 * ATR(10);
            A15.Name = "A15";
            var B15 = C < HHV(H, 21) - 2 * ATR(10);
            B15.Name = "B15";
            var SSB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            SSB15.Name = "AB15";
            SSB15.SetAttrs("Colorstick");

            var A20 = C > LLV(L, 28) + 2 * ATR(10);
            A20.Name = "A20";
            var B20 = C < HHV(H, 28) - 2 * ATR(10);
            B20.Name = "B20";
            var SSB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            SSB20.Name = "AB20";
            SSB20.SetAttrs("Colorstick");

            var A25 = C > LLV(L, 35) + 2 * ATR(10);
            A25.Name = "A25";
            var B25 = C < HHV(H, 35) - 2 * ATR(10);
            B25.Name = "B25";
            var SSB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0);
            SSB25.Name = "AB25";
            SSB25.SetAttrs("Colorstick");

            var A30 = C > LLV(L, 42) + 2 * ATR(10);
            A30.Name = "A30";
            var B30 = C < HHV(H, 42) - 2 * ATR(10);
            B30.Name = "B30";
            var SSB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0);
            SSB30.Name = "AB30";
            SSB30.SetAttrs("Colorstick");

            var A35 = C > LLV(L, 49) + 2 * ATR(10);
            A35.Name = "A35";
            var B35 = C < HHV(H, 49) - 2 * ATR(10);
            B35.Name = "B35";
            var SSB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0);
            SSB35.Name = "AB35";
            SSB35.SetAttrs("Colorstick");

            var A40 = C > LLV(L, 56) + 2 * ATR(10);
            A40.Name = "A40";
            var B40 = C < HHV(H, 56) - 2 * ATR(10);
            B40.Name = "B40";
            var SSB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0);
            SSB40.Name = "AB40";
            SSB40.SetAttrs("Colorstick");

            var A45 = C > LLV(L, 63) + 2 * ATR(10);
            A45.Name = "A45";
            var B45 = C < HHV(H, 63) - 2 * ATR(10);
            B45.Name = "B45";
            var SSB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0);
            SSB45.Name = "AB45";
            SSB45.SetAttrs("Colorstick");

            var A50 = C > LLV(L, 70) + 2 * ATR(10);
            A50.Name = "A50";
            var B50 = C < HHV(H, 70) - 2 * ATR(10);
            B50.Name = "B50";
            var SSB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0);
            SSB50.Name = "AB50";
            SSB50.SetAttrs("Colorstick");

            // Scaled so each bullish window adds 10, keeping Total between 0 and 100.
            var Total = (SSB5 + SSB10 + SSB15 + SSB20 + SSB25 + SSB30 + SSB35 + SSB40 + SSB45 + SSB50) * 10;
            Total.Name = "Total";

            Total.SetAttrs("width2,ColorBlack");
            // 3-bar moving average of Total, styled for display; the signal below compares Total
            // with a fixed level instead.
            var TotalA = (MA(Total, 3));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Total moves in steps of 10, so crossing above 50 means reaching at least 60, i.e.
            // six or more windows bullish after a bar with five or fewer.
            var Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // The package holds only the Event series.
            return new FormulaPackage(new[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
