/*
 * Ten stochastic-RSI readings on the close, over windows of 3, 6 and so on up to 30 bars, each
 * become a 0 or 1 flag. Their scaled sum, Total, is compared with its own 3-bar average. Run first
 * stores the given provider on the inherited DataProvider property, then builds every series from
 * it. It returns a package holding only the bars where Total crosses below that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /**************************************************************/
    /*  @description: Total crosses below its 3-bar average       */
    /*                for StochRSI Bands                          */
    /*  @keywords: StochRSI Bands                                 */
    /*  @parameter: SLength 3  default                            */
    /*  @parameter: STrigger 30  default                          */
    /*                                                            */
    /**************************************************************/
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_3_Thru_30_XBS() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Each window is a multiple of 3. The number in a variable name is not its period:
            // WRSI5 uses 3 bars and WRSI50 uses 30.
            var WRSI5 = RSI(CLOSE, 3);                                          WRSI5.Name = "WRSI5";
            // This places the RSI between its window low and high. With a low of 20, a high of 60
            // and a current value of 50, the result is 30/40 = 0.75. If the RSI is flat across the
            // window the denominator is zero, and that bar's value then rests on how the series
            // division treats zero.
            var STOCHRSI5 = (WRSI5 - LLV(WRSI5, 3)) / (HHV(WRSI5, 3) - LLV(WRSI5, 3));	STOCHRSI5.Name = "STOCHRSI5";
            var WRSI10 = RSI(CLOSE, 6);                                         WRSI10.Name = "WRSI10";
            var STOCHRSI10 = (WRSI10 - LLV(WRSI10, 6)) / (HHV(WRSI10, 6) - LLV(WRSI10, 6));	STOCHRSI10.Name = "STOCHRSI10";
            var WRSI15 = RSI(CLOSE, 9);                                         WRSI15.Name = "WRSI15";
            var STOCHRSI15 = (WRSI15 - LLV(WRSI15, 9)) / (HHV(WRSI15, 9) - LLV(WRSI15, 9));	STOCHRSI15.Name = "STOCHRSI15";
            var WRSI20 = RSI(CLOSE, 12);                                        WRSI20.Name = "WRSI20";
            var STOCHRSI20 = (WRSI20 - LLV(WRSI20, 12)) / (HHV(WRSI20, 12) - LLV(WRSI20, 12));	STOCHRSI20.Name = "STOCHRSI20";
            var WRSI25 = RSI(CLOSE, 15);                                        WRSI25.Name = "WRSI25";
            var STOCHRSI25 = (WRSI25 - LLV(WRSI25, 15)) / (HHV(WRSI25, 15) - LLV(WRSI25, 15));	STOCHRSI25.Name = "STOCHRSI25";
            var WRSI30 = RSI(CLOSE, 18);                                        WRSI30.Name = "WRSI30";
            var STOCHRSI30 = (WRSI30 - LLV(WRSI30, 18)) / (HHV(WRSI30, 18) - LLV(WRSI30, 18));	STOCHRSI30.Name = "STOCHRSI30";
            var WRSI35 = RSI(CLOSE, 21);                                        WRSI35.Name = "WRSI35";
            var STOCHRSI35 = (WRSI35 - LLV(WRSI35, 21)) / (HHV(WRSI35, 21) - LLV(WRSI35, 21));	STOCHRSI35.Name = "STOCHRSI35";
            var WRSI40 = RSI(CLOSE, 24);                                        WRSI40.Name = "WRSI40";
            var STOCHRSI40 = (WRSI40 - LLV(WRSI40, 24)) / (HHV(WRSI40, 24) - LLV(WRSI40, 24));	STOCHRSI40.Name = "STOCHRSI40";
            var WRSI45 = RSI(CLOSE, 27);                                        WRSI45.Name = "WRSI45";
            var STOCHRSI45 = (WRSI45 - LLV(WRSI45, 27)) / (HHV(WRSI45, 27) - LLV(WRSI45, 27));	STOCHRSI45.Name = "STOCHRSI45";
            var WRSI50 = RSI(CLOSE, 30);                                        WRSI50.Name = "WRSI50";
            var STOCHRSI50 = (WRSI50 - LLV(WRSI50, 30)) / (HHV(WRSI50, 30) - LLV(WRSI50, 30));	STOCHRSI50.Name = "STOCHRSI50";
            // A reading of exactly 0.5 counts as 1, so each flag marks the upper half of its
            // window's range, with the midpoint included.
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
            // Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10. For example,
            // seven windows at 1 give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;   Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // If Total reads 40, 50 and 60 on three bars, TotalA on the last of them is 50.
            var TotalA = MA(Total, 3);                                          TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Continuing that example, if the next Total is 30, TotalA becomes (50+60+30)/3 ≈
            // 46.7. Total has gone from above its average (60 > 50) to below it (30 < 46.7), which
            // is the downward cross in the header.
            var Event = CROSSBELOW(Total, TotalA);                              Event.Name = "Event"; Event.SetAttrs("ColorRed");

            // The package carries Event alone, so callers get the crossover series and not Total
            // or TotalA.
            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

        /// <summary>
        /// LongName matches the Name given to the returned series. Description stays empty.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";

    }
}
