/*
 * Builds a 0 to 100 score from ten stochastic RSI series, with periods from 7 to 70 bars in steps
 * of 7, and returns only an event series that marks where the score crosses below 50. Each
 * stochastic RSI places the current RSI between the lowest and highest RSI over the same number of
 * bars, which gives a ratio from 0 to 1. Each ratio becomes a 1 or 0 flag at the 0.5 cut. The
 * flags are then summed and scaled by 10 to form the score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run is the only member that computes anything, and it builds all its series in a single
    /// pass; LongName and Description return fixed text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_7_Thru_70_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_7_Thru_70_XB50() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base before any series is built from CLOSE below.
            DataProvider = DP;
            
            // Each block uses one period for both the RSI and its high/low window. The name suffix
            // steps by 5 while the period steps by 7, so WRSI5 uses 7 bars and WRSI50 uses 70.
            FormulaData wrsi5 = RSI(CLOSE,7);
            wrsi5.Name = "WRSI5";
            // Example: an RSI of 60 with a 7-bar low of 40 and high of 80 gives (60-40)/(80-40) =
            // 0.5. The ratio stays within 0..1 because the current RSI always lies inside its own
            // window's range.
            FormulaData stochRSI5 = (wrsi5 - LLV(wrsi5,7)) / (HHV(wrsi5,7) - LLV(wrsi5,7)); // stochastic:stochrsi
            stochRSI5.Name = "STOCHRSI5";
            
            FormulaData wrsi10 = RSI(CLOSE,14);
            wrsi10.Name = "WRSI10";
            FormulaData stochRSI10 = (wrsi10 - LLV(wrsi10,14)) / (HHV(wrsi10,14) - LLV(wrsi10,14)); // stochastic:stochrsi
            stochRSI10.Name = "STOCHRSI10";
            
            FormulaData wrsi15 = RSI(CLOSE,21);
            wrsi15.Name = "WRSI15";
            FormulaData stochRSI15 = (wrsi15 - LLV(wrsi15,21)) / (HHV(wrsi15,21) - LLV(wrsi15,21)); // stochastic:stochrsi
            stochRSI15.Name = "STOCHRSI15";
            
            FormulaData wrsi20 = RSI(CLOSE,28);
            wrsi20.Name = "WRSI20";
            FormulaData stochRSI20 = (wrsi20 - LLV(wrsi20,28)) / (HHV(wrsi20,28) - LLV(wrsi20,28)); // stochastic:stochrsi
            stochRSI20.Name = "STOCHRSI20";
            
            FormulaData wrsi25 = RSI(CLOSE,35);
            wrsi25.Name = "WRSI25";
            FormulaData stochRSI25 = (wrsi25 - LLV(wrsi25,35)) / (HHV(wrsi25,35) - LLV(wrsi25,35)); // stochastic:stochrsi
            stochRSI25.Name = "STOCHRSI25";
            
            FormulaData wrsi30 = RSI(CLOSE,42);
            wrsi30.Name = "WRSI30";
            FormulaData stochRSI30 = (wrsi30 - LLV(wrsi30,42)) / (HHV(wrsi30,42) - LLV(wrsi30,42)); // stochastic:stochrsi
            stochRSI30.Name = "STOCHRSI30";

            FormulaData wrsi35 = RSI(CLOSE,49);
            wrsi35.Name = "WRSI35";
            FormulaData stochRSI35 = (wrsi35 - LLV(wrsi35,49)) / (HHV(wrsi35,49) - LLV(wrsi35,49)); // stochastic:stochrsi
            stochRSI35.Name = "STOCHRSI35";

            FormulaData wrsi40 = RSI(CLOSE,56);
            wrsi40.Name = "WRSI40";
            FormulaData stochRSI40 = (wrsi40 - LLV(wrsi40,56)) / (HHV(wrsi40,56) - LLV(wrsi40,56)); // stochastic:stochrsi
            stochRSI40.Name = "STOCHRSI40";
            
            FormulaData wrsi45 = RSI(CLOSE,63);
            wrsi45.Name = "WRSI45";
            FormulaData stochRSI45 = (wrsi45 - LLV(wrsi45,63)) / (HHV(wrsi45,63) - LLV(wrsi45,63)); // stochastic:stochrsi
            stochRSI45.Name = "STOCHRSI45";
            
            FormulaData wrsi50 = RSI(CLOSE,70);
            wrsi50.Name = "WRSI50";
            FormulaData stochRSI50 = (wrsi50 - LLV(wrsi50,70)) / (HHV(wrsi50,70) - LLV(wrsi50,70)); // stochastic:stochrsi
            stochRSI50.Name = "STOCHRSI50";

            // A flag is 1 when its ratio is at or above 0.5, so the example ratio of exactly 0.5
            // counts as 1.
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

            
            // Ten 0/1 flags times 10 give only the values 0, 10, ..., 100. For example, six set
            // flags give 60.
            FormulaData Total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10.0;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // This is a three-bar moving average of Total with its own plot style; it is not
            // placed in the returned package.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
             // Total only takes multiples of 10, so on a bar where it has crossed below 50 it is
             // at most 40, meaning four or fewer of the ten flags are set.
             FormulaData Event = CROSSBELOW(Total, 50.0);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            
            // The package holds Event alone; every other series here only feeds into it.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// This fixed display text matches the Name given to the returned series.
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
