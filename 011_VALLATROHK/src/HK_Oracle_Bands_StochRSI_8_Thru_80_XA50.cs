/*
 * Builds a 0 to 100 score from ten stochastic RSI series, with periods from 8 to 80 bars in steps
 * of 8. It returns an event series that marks where the score crosses above 50. Each RSI is placed
 * within its own lowest-to-highest range over the same bar count to give a 0 to 1 ratio. That
 * ratio is turned into a 1 or 0 flag at 0.5, and the flags are summed and scaled by 10.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// All of the formula's work is done in Run; the two properties return constant strings.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_8_Thru_80_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_8_Thru_80_XA50() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is derived from CLOSE in the blocks
            // below.
            DataProvider = DP;

            // Each block uses the same period for the RSI and for its high/low window. Suffixes
            // step by 5 and periods by 8, so WRSI5 uses 8 bars and WRSI50 uses 80.
            FormulaData wrsi5 = RSI(CLOSE, 8);
            wrsi5.Name = "WRSI5";
            // Example: an RSI of 55 with an 8-bar low of 35 and high of 60 gives (55-35)/(60-35) =
            // 0.8.
            FormulaData stochRSI5 = (wrsi5 - LLV(wrsi5, 8)) / (HHV(wrsi5, 8) - LLV(wrsi5, 8)); // stochastic:stochrsi
            stochRSI5.Name = "STOCHRSI5";

            FormulaData wrsi10 = RSI(CLOSE, 16);
            wrsi10.Name = "WRSI10";
            FormulaData stochRSI10 = (wrsi10 - LLV(wrsi10, 16)) / (HHV(wrsi10, 16) - LLV(wrsi10, 16)); // stochastic:stochrsi
            stochRSI10.Name = "STOCHRSI10";

            FormulaData wrsi15 = RSI(CLOSE, 24);
            wrsi15.Name = "WRSI15";
            FormulaData stochRSI15 = (wrsi15 - LLV(wrsi15, 24)) / (HHV(wrsi15, 24) - LLV(wrsi15, 24)); // stochastic:stochrsi
            stochRSI15.Name = "STOCHRSI15";

            FormulaData wrsi20 = RSI(CLOSE, 32);
            wrsi20.Name = "WRSI20";
            FormulaData stochRSI20 = (wrsi20 - LLV(wrsi20, 32)) / (HHV(wrsi20, 32) - LLV(wrsi20, 32)); // stochastic:stochrsi
            stochRSI20.Name = "STOCHRSI20";

            FormulaData wrsi25 = RSI(CLOSE, 40);
            wrsi25.Name = "WRSI25";
            FormulaData stochRSI25 = (wrsi25 - LLV(wrsi25, 40)) / (HHV(wrsi25, 40) - LLV(wrsi25, 40)); // stochastic:stochrsi
            stochRSI25.Name = "STOCHRSI25";

            FormulaData wrsi30 = RSI(CLOSE, 48);
            wrsi30.Name = "WRSI30";
            FormulaData stochRSI30 = (wrsi30 - LLV(wrsi30, 48)) / (HHV(wrsi30, 48) - LLV(wrsi30, 48)); // stochastic:stochrsi
            stochRSI30.Name = "STOCHRSI30";

            FormulaData wrsi35 = RSI(CLOSE, 56);
            wrsi35.Name = "WRSI35";
            FormulaData stochRSI35 = (wrsi35 - LLV(wrsi35, 56)) / (HHV(wrsi35, 56) - LLV(wrsi35, 56)); // stochastic:stochrsi
            stochRSI35.Name = "STOCHRSI35";

            FormulaData wrsi40 = RSI(CLOSE, 64);
            wrsi40.Name = "WRSI40";
            FormulaData stochRSI40 = (wrsi40 - LLV(wrsi40, 64)) / (HHV(wrsi40, 64) - LLV(wrsi40, 64)); // stochastic:stochrsi
            stochRSI40.Name = "STOCHRSI40";

            FormulaData wrsi45 = RSI(CLOSE, 72);
            wrsi45.Name = "WRSI45";
            FormulaData stochRSI45 = (wrsi45 - LLV(wrsi45, 72)) / (HHV(wrsi45, 72) - LLV(wrsi45, 72)); // stochastic:stochrsi
            stochRSI45.Name = "STOCHRSI45";

            FormulaData wrsi50 = RSI(CLOSE, 80);
            wrsi50.Name = "WRSI50";
            FormulaData stochRSI50 = (wrsi50 - LLV(wrsi50, 80)) / (HHV(wrsi50, 80) - LLV(wrsi50, 80)); // stochastic:stochrsi
            stochRSI50.Name = "STOCHRSI50";

            // A ratio of 0.8, as in the example, is at least 0.5 and so sets the flag to 1;
            // anything under 0.5 gives 0.
            FormulaData a5 = IF(stochRSI5 >= 0.5, 1.0, 0.0);
            a5.Name = "A5";
            FormulaData a10 = IF(stochRSI10 >= 0.5, 1.0, 0.0);
            a10.Name = "A10";
            FormulaData a15 = IF(stochRSI15 >= 0.5, 1.0, 0.0);
            a15.Name = "A15";
            FormulaData a20 = IF(stochRSI20 >= 0.5, 1.0, 0.0);
            a20.Name = "A20";
            FormulaData a25 = IF(stochRSI25 >= 0.5, 1.0, 0.0);
            a25.Name = "A25";
            FormulaData a30 = IF(stochRSI30 >= 0.5, 1.0, 0.0);
            a30.Name = "A30";
            FormulaData a35 = IF(stochRSI35 >= 0.5, 1.0, 0.0);
            a35.Name = "A35";
            FormulaData a40 = IF(stochRSI40 >= 0.5, 1.0, 0.0);
            a40.Name = "A40";
            FormulaData a45 = IF(stochRSI45 >= 0.5, 1.0, 0.0);
            a45.Name = "A45";
            FormulaData a50 = IF(stochRSI50 >= 0.5, 1.0, 0.0);
            a50.Name = "A50";


            // Each set flag adds 10, so the score is a multiple of 10 between 0 and 100.
            FormulaData Total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10.0;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // This is a three-bar average of the score with its plot style. It is not passed into
            // the returned package.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // Because the score moves in steps of 10, it is at least 60 on a bar where it has
            // crossed above 50, meaning six or more of the ten flags are set.
            FormulaData Event = CROSSABOVE(Total, 50.0);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            
            // Event is the only series in the package, and the text argument is left empty.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// This display name matches the Name of the returned series.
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
