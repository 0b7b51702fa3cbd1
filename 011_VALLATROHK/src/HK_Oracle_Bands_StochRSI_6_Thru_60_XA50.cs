/*
 * Scores the close on ten RSI lengths from 6 to 60 and returns the bars where that score crosses
 * up through the fixed level 50. Each RSI is rescaled within its own high-low range over as many
 * bars as its length and thresholded into a 0 or 1 flag. The ten flags are summed and multiplied
 * by 10. The returned package holds the crossing series alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_6_Thru_60_XA50()
        {
        }

        /// <summary>
        /// The same ten-length score is built here and in the LANDANIX and XB50 scripts. Only the signal
        /// differs, so a change to the lengths or the threshold has to be made in all three to keep
        /// them in step.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before CLOSE or any function below is used.
            DataProvider = DP;
            // Suffixes in the names (5, 10 … 50) do not match the lengths actually passed, which
            // are 6, 12 … 60.
            FormulaData wrsi5 = RSI(CLOSE, 6);
            wrsi5.Name = "WRSI5";
            FormulaData stochRsi5 = (wrsi5 - LLV(wrsi5, 6)) / (HHV(wrsi5, 6) - LLV(wrsi5, 6));
            stochRsi5.Name = "STOCHRSI5";
            FormulaData wrsi10 = RSI(CLOSE, 12);
            wrsi10.Name = "WRSI10";
            // Same rescaling over 12 bars. RSI 70 with a 12-bar low of 30 and high of 80 gives (70
            // - 30) / (80 - 30) = 0.8.
            FormulaData stochRsi10 = (wrsi10 - LLV(wrsi10, 12)) / (HHV(wrsi10, 12) - LLV(wrsi10, 12));
            stochRsi10.Name = "STOCHRSI10";
            FormulaData wrsi15 = RSI(CLOSE, 18);
            wrsi15.Name = "WRSI15";
            FormulaData stochRsi15 = (wrsi15 - LLV(wrsi15, 18)) / (HHV(wrsi15, 18) - LLV(wrsi15, 18));
            stochRsi15.Name = "STOCHRSI15";
            FormulaData wrsi20 = RSI(CLOSE, 24);
            wrsi20.Name = "WRSI20";
            FormulaData stochRsi20 = (wrsi20 - LLV(wrsi20, 24)) / (HHV(wrsi20, 24) - LLV(wrsi20, 24));
            stochRsi20.Name = "STOCHRSI20";
            FormulaData wrsi25 = RSI(CLOSE, 30);
            wrsi25.Name = "WRSI25";
            FormulaData stochRsi25 = (wrsi25 - LLV(wrsi25, 30)) / (HHV(wrsi25, 30) - LLV(wrsi25, 30));
            stochRsi25.Name = "STOCHRSI25";
            FormulaData wrsi30 = RSI(CLOSE, 36);
            wrsi30.Name = "WRSI30";
            FormulaData stochRsi30 = (wrsi30 - LLV(wrsi30, 36)) / (HHV(wrsi30, 36) - LLV(wrsi30, 36));
            stochRsi30.Name = "STOCHRSI30";
            FormulaData wrsi35 = RSI(CLOSE, 42);
            wrsi35.Name = "WRSI35";
            FormulaData stochRsi35 = (wrsi35 - LLV(wrsi35, 42)) / (HHV(wrsi35, 42) - LLV(wrsi35, 42));
            stochRsi35.Name = "STOCHRSI35";
            FormulaData wrsi40 = RSI(CLOSE, 48);
            wrsi40.Name = "WRSI40";
            FormulaData stochRsi40 = (wrsi40 - LLV(wrsi40, 48)) / (HHV(wrsi40, 48) - LLV(wrsi40, 48));
            stochRsi40.Name = "STOCHRSI40";
            FormulaData wrsi45 = RSI(CLOSE, 54);
            wrsi45.Name = "WRSI45";
            FormulaData stochRsi45 = (wrsi45 - LLV(wrsi45, 54)) / (HHV(wrsi45, 54) - LLV(wrsi45, 54));
            stochRsi45.Name = "STOCHRSI45";
            FormulaData wrsi50 = RSI(CLOSE, 60);
            wrsi50.Name = "WRSI50";
            FormulaData stochRsi50 = (wrsi50 - LLV(wrsi50, 60)) / (HHV(wrsi50, 60) - LLV(wrsi50, 60));
            stochRsi50.Name = "STOCHRSI50";
            // Inclusive threshold: a rescaled value of 0.5 or more counts as 1, anything lower as
            // 0.
            FormulaData a5 = IF(stochRsi5 >= 0.5, 1, 0);
            a5.Name = "A5";
            FormulaData a10 = IF(stochRsi10 >= 0.5, 1, 0);
            a10.Name = "A10";
            FormulaData a15 = IF(stochRsi15 >= 0.5, 1, 0);
            a15.Name = "A15";
            FormulaData a20 = IF(stochRsi20 >= 0.5, 1, 0);
            a20.Name = "A20";
            FormulaData a25 = IF(stochRsi25 >= 0.5, 1, 0);
            a25.Name = "A25";
            FormulaData a30 = IF(stochRsi30 >= 0.5, 1, 0);
            a30.Name = "A30";
            FormulaData a35 = IF(stochRsi35 >= 0.5, 1, 0);
            a35.Name = "A35";
            FormulaData a40 = IF(stochRsi40 >= 0.5, 1, 0);
            a40.Name = "A40";
            FormulaData a45 = IF(stochRsi45 >= 0.5, 1, 0);
            a45.Name = "A45";
            FormulaData a50 = IF(stochRsi50 >= 0.5, 1, 0);
            a50.Name = "A50";
            // Each flag is worth 10 points, so five flags set give exactly 50, the level the
            // signal below tests against.
            FormulaData total = ((((((((((a5 + a10) + a15) + a20) + a25) + a30) + a35) + a40) + a45) + a50) * 10);
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average: totals of 40, 50 and 60 average 50.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // The total moves in steps of 10, so ending above 50 means 60 or more, which takes six
            // or more of the ten lengths at or above 0.5.
            FormulaData signal = CROSSABOVE(total, 50);
            signal.Name = "Event";
            signal.SetAttrs("ColorGreen");
            // Only the crossing series is packaged, so it is the only output of this script.
            return new FormulaPackage(new FormulaData[] { signal }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
