/*
 * The same ten-flag stochastic-RSI count is built here with every window doubled to steps of 4,
 * from 4 to 40 bars. Run stores the provider, then derives an RSI per window, rescales it against
 * that RSI's own window low and high, and flags readings of 0.5 or more. The flags are summed into
 * Total and smoothed over 3 bars, and the returned package contains only the bars where Total
 * crosses above that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /**************************************************************/
    /*  @description: Total crosses above its 3-bar average       */
    /*                for StochRSI Bands                          */
    /*  @keywords: StochRSI Bands                                 */
    /*  @parameter: SLength 4  default                            */
    /*  @parameter: STrigger 40  default                          */
    /*                                                            */
    /**************************************************************/
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_4_Thru_40_LANDANIX() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The periods run 4, 8, … 40, and the variable suffix does not equal the period:
            // WRSI25 uses 20 bars.
            var WRSI5 = RSI(CLOSE, 4);                                          WRSI5.Name = "WRSI5";
            // Here is a worked case: an RSI of 35 in a window whose low is 30 and high is 50 gives
            // 5/20 = 0.25, so A5 becomes 0. A window with no change in RSI makes the divisor zero.
            var STOCHRSI5 = (WRSI5 - LLV(WRSI5, 4)) / (HHV(WRSI5, 4) - LLV(WRSI5, 4));	STOCHRSI5.Name = "STOCHRSI5";
            var WRSI10 = RSI(CLOSE, 8);                                         WRSI10.Name = "WRSI10";
            var STOCHRSI10 = (WRSI10 - LLV(WRSI10, 8)) / (HHV(WRSI10, 8) - LLV(WRSI10, 8));	STOCHRSI10.Name = "STOCHRSI10";
            var WRSI15 = RSI(CLOSE, 12);                                        WRSI15.Name = "WRSI15";
            var STOCHRSI15 = (WRSI15 - LLV(WRSI15, 12)) / (HHV(WRSI15, 12) - LLV(WRSI15, 12));	STOCHRSI15.Name = "STOCHRSI15";
            var WRSI20 = RSI(CLOSE, 16);                                        WRSI20.Name = "WRSI20";
            var STOCHRSI20 = (WRSI20 - LLV(WRSI20, 16)) / (HHV(WRSI20, 16) - LLV(WRSI20, 16));	STOCHRSI20.Name = "STOCHRSI20";
            var WRSI25 = RSI(CLOSE, 20);                                        WRSI25.Name = "WRSI25";
            var STOCHRSI25 = (WRSI25 - LLV(WRSI25, 20)) / (HHV(WRSI25, 20) - LLV(WRSI25, 20));	STOCHRSI25.Name = "STOCHRSI25";
            var WRSI30 = RSI(CLOSE, 24);                                        WRSI30.Name = "WRSI30";
            var STOCHRSI30 = (WRSI30 - LLV(WRSI30, 24)) / (HHV(WRSI30, 24) - LLV(WRSI30, 24));	STOCHRSI30.Name = "STOCHRSI30";
            var WRSI35 = RSI(CLOSE, 28);                                        WRSI35.Name = "WRSI35";
            var STOCHRSI35 = (WRSI35 - LLV(WRSI35, 28)) / (HHV(WRSI35, 28) - LLV(WRSI35, 28));	STOCHRSI35.Name = "STOCHRSI35";
            var WRSI40 = RSI(CLOSE, 32);                                        WRSI40.Name = "WRSI40";
            var STOCHRSI40 = (WRSI40 - LLV(WRSI40, 32)) / (HHV(WRSI40, 32) - LLV(WRSI40, 32));	STOCHRSI40.Name = "STOCHRSI40";
            var WRSI45 = RSI(CLOSE, 36);                                        WRSI45.Name = "WRSI45";
            var STOCHRSI45 = (WRSI45 - LLV(WRSI45, 36)) / (HHV(WRSI45, 36) - LLV(WRSI45, 36));	STOCHRSI45.Name = "STOCHRSI45";
            var WRSI50 = RSI(CLOSE, 40);                                        WRSI50.Name = "WRSI50";
            // The slowest window needs a 40-bar RSI and then 40 bars of that RSI for its low and
            // high. This is the longest history any flag here looks back over.
            var STOCHRSI50 = (WRSI50 - LLV(WRSI50, 40)) / (HHV(WRSI50, 40) - LLV(WRSI50, 40));	STOCHRSI50.Name = "STOCHRSI50";
            // A value equal to 0.5 yields 1. Only readings strictly below the midpoint give 0.
            var A5 = IF(STOCHRSI5 >= 0.5, 1, 0);                                A5.Name = "A5";
            var A10 = IF(STOCHRSI10 >= 0.5, 1, 0);                              A10.Name = "A10";
            var A15 = IF(STOCHRSI15 >= 0.5, 1, 0);                              A15.Name = "A15";
            var A20 = IF(STOCHRSI20 >= 0.5, 1, 0);                              A20.Name = "A20";
            var A25 = IF(STOCHRSI25 >= 0.5, 1, 0);                              A25.Name = "A25";
            var A30 = IF(STOCHRSI30 >= 0.5, 1, 0);                              A30.Name = "A30";
            var A35 = IF(STOCHRSI35 >= 0.5, 1, 0);                              A35.Name = "A35";
            var A40 = IF(STOCHRSI40 >= 0.5, 1, 0);                              A40.Name = "A40";
            var A45 = IF(STOCHRSI45 >= 0.5, 1, 0);                              A45.Name = "A45";
            var A50 = IF(STOCHRSI50 >= 0.5, 1, 0);                              A50.Name = "A50";

            // Total is ten times the count of windows flagging 1, so it ranges from 0 to 100 in
            // steps of 10. Three windows at 1 give 30.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;   Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // This averages the current and two prior Totals. Values of 30, 30 and 30 give 30.
            var TotalA = MA(Total, 3);                                          TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // If the next Total is 60, TotalA becomes (30+30+60)/3 = 40. Total has moved from
            // level with its average (30 = 30) to above it (60 > 40), the upward cross described
            // in the header.
            var Event = CROSSABOVE(Total, TotalA);                              Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            // Only Event is handed back, with an empty string as the package's second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The indicator reports the label "Event", the same as the returned series' Name, and has
        /// an empty Description.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";

    }
}
