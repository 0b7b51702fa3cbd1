/*
 * Counts, on each bar, how many of ten stochastic RSI readings with lookbacks 12, 24 and so on up
 * to 120 sit in the upper half of their range. It scales that count to a 0 to 100 score and flags
 * bars where the score rises through its own three-bar average. Run binds the data provider first
 * and then builds each series from CLOSE, HIGH and LOW, with later series built from earlier ones.
 * It returns only the Event series. LongName gives the display name and Description is empty.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Oracle_Bands_StochRSI_12_Thru_120_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_12_Thru_120_LANDANIX() : base() { }

        /// <summary>
        /// Every FormulaData here is a whole series, so the arithmetic, comparisons and constants
        /// below are applied bar by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since CLOSE, HIGH, LOW and the indicator calls
            // below read from this provider.
            base.DataProvider = DP;

            // Each block pairs an RSI of CLOSE with a stochastic of that RSI over the same
            // lookback. The lookback grows by 12 per block, and the suffix in each name is the
            // lookback divided by 2.4, not the lookback itself.
            FormulaData wrsi5 = RSI(CLOSE, 12); // ' WILDERS RSI
            wrsi5.Name = "WRSI5";
            // Places the RSI within its own 12-bar low/high range, from 0 at the low to 1 at the
            // high. For example, RSI 60 with a low of 40 and a high of 80 gives 20 / 40 = 0.5. A
            // flat window makes the divisor zero, so the value on such bars depends on how
            // FormulaData divides by zero.
            FormulaData stochrsi5 = (wrsi5 - LLV(wrsi5, 12)) / (HHV(wrsi5, 12) - LLV(wrsi5, 12) );
            stochrsi5.Name = "STOCHRSI5";

            FormulaData wrsi10 = RSI(CLOSE, 24); // ' WILDERS RSI
            wrsi10.Name = "WRSI10";
            FormulaData stochrsi10 = (wrsi10 - LLV(wrsi10, 24)) / (HHV(wrsi10, 24) - LLV(wrsi10, 24));
            stochrsi10.Name = "STOCHRSI10";

            FormulaData wrsi15 = RSI(CLOSE, 36); // ' WILDERS RSI
            wrsi15.Name = "WRSI15";
            FormulaData stochrsi15 = (wrsi15 - LLV(wrsi15, 36)) / (HHV(wrsi15, 36) - LLV(wrsi15, 36));
            stochrsi15.Name = "STOCHRSI15";

            FormulaData wrsi20 = RSI(CLOSE, 48); // ' WILDERS RSI
            wrsi20.Name = "WRSI20";
            FormulaData stochrsi20 = (wrsi20 - LLV(wrsi20, 48)) / (HHV(wrsi20, 48) - LLV(wrsi20, 48));
            stochrsi20.Name = "STOCHRSI20";

            FormulaData wrsi25 = RSI(CLOSE, 60); // ' WILDERS RSI
            wrsi25.Name = "WRSI25";
            FormulaData stochrsi25 = (wrsi25 - LLV(wrsi25, 60)) / (HHV(wrsi25, 60) - LLV(wrsi25, 60));
            stochrsi25.Name = "STOCHRSI25";

            FormulaData wrsi30 = RSI(CLOSE, 72); // ' WILDERS RSI
            wrsi30.Name = "WRSI30";
            FormulaData stochrsi30 = (wrsi30 - LLV(wrsi30, 72)) / (HHV(wrsi30, 72) - LLV(wrsi30, 72));
            stochrsi30.Name = "STOCHRSI30";

            FormulaData wrsi35 = RSI(CLOSE, 84); // ' WILDERS RSI
            wrsi35.Name = "WRSI35";
            FormulaData stochrsi35 = (wrsi35 - LLV(wrsi35, 84)) / (HHV(wrsi35, 84) - LLV(wrsi35, 84));
            stochrsi35.Name = "STOCHRSI35";

            FormulaData wrsi40 = RSI(CLOSE, 96); // ' WILDERS RSI
            wrsi40.Name = "WRSI40";
            FormulaData stochrsi40 = (wrsi40 - LLV(wrsi40, 96)) / (HHV(wrsi40, 96) - LLV(wrsi40, 96));
            stochrsi40.Name = "STOCHRSI40";

            FormulaData wrsi45 = RSI(CLOSE, 108); // ' WILDERS RSI
            wrsi45.Name = "WRSI45";
            FormulaData stochrsi45 = (wrsi45 - LLV(wrsi45, 108)) / (HHV(wrsi45, 108) - LLV(wrsi45, 108));
            stochrsi45.Name = "STOCHRSI45";

            FormulaData wrsi50 = RSI(CLOSE, 120); // ' WILDERS RSI
            wrsi50.Name = "WRSI50";
            FormulaData stochrsi50 = (wrsi50 - LLV(wrsi50, 120)) / (HHV(wrsi50, 120) - LLV(wrsi50, 120));
            stochrsi50.Name = "STOCHRSI50";

            // Constant series: a span from 0 to 110 split into 11 steps gives BandWidth (110 - 0)
            // / 11 = 10.
            FormulaData width = (FormulaData) 11; width.Name = "width";
            FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110; highest.Name = "highest";

            FormulaData bandwidth = (highest - lowest) / width; bandwidth.Name = "BandWidth";

            // Each band sits one BandWidth below the previous one, so band1 is 100, band2 is 90,
            // and band11 ends at 0.
            FormulaData band1 = (highest - bandwidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - bandwidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - bandwidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - bandwidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - bandwidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - bandwidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - bandwidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - bandwidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - bandwidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - bandwidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - bandwidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");



            // Typical price per bar, the mean of high, low and close.
            FormulaData typ = (HIGH + LOW + CLOSE) / 3.00; typ.Name = "TYP";



            // Each flag is 1 when its stochastic RSI is at or above 0.5, in the upper half of its
            // range, and 0 otherwise.
            FormulaData a5 = IF(stochrsi5 >= .5, 1, 0); a5.Name = "A5";
            FormulaData a10 = IF(stochrsi10 >= .5, 1, 0); a10.Name = "A10";
            FormulaData a15 = IF(stochrsi15 >= .5, 1, 0); a15.Name = "A15";
            FormulaData a20 = IF(stochrsi20 >= .5, 1, 0); a20.Name = "A20";
            FormulaData a25 = IF(stochrsi25 >= .5, 1, 0); a25.Name = "A25";
            FormulaData a30 = IF(stochrsi30 >= .5, 1, 0); a30.Name = "A30";
            FormulaData a35 = IF(stochrsi35 >= .5, 1, 0); a35.Name = "A35";
            FormulaData a40 = IF(stochrsi40 >= .5, 1, 0); a40.Name = "A40";
            FormulaData a45 = IF(stochrsi45 >= .5, 1, 0); a45.Name = "A45";
            FormulaData a50 = IF(stochrsi50 >= .5, 1, 0); a50.Name = "A50";

            // Ten 0/1 flags times 10 put Total on 0 to 100 in steps of 10. For example, seven
            // flags set gives 70.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, used below as the moving reference line for the
            // signal.
            FormulaData totalA = MA(total, 3); totalA.Name = "TotalA";  totalA.SetAttrs("Width2,ColorRed");



            // Marks bars where Total crosses above TotalA. For example, Totals of 40, 40 and 70
            // give TotalA (40 + 40 + 70) / 3 = 50 on the third bar, where Total at 70 rises above
            // it.
            FormulaData event1 = CROSSABOVE(total, totalA); event1.Name = "Event"; event1.SetAttrs("width2,colorGreen");


            // Only the Event series goes into the package, so it is the single output a caller
            // gets from Run.
            return new FormulaPackage(new FormulaData[] { event1
            }, "");

        } // end of Run subroutine

        /// <summary>
        /// Display name for the formula, the same text as the returned series' name.
        /// </summary>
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
