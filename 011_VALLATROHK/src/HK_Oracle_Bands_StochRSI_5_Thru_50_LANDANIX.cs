/*
 * Computes a stochastic RSI on the close for ten lookbacks, 5 to 50 bars in steps of 5, and folds
 * them into one breadth score. The event fires when that score crosses above its own 3-bar
 * average. Run builds each RSI and places it within its lowest and highest value over the same
 * window. It flags whether that position is at least 0.5, then sums the ten flags and multiplies
 * by 10. The only series returned is the crossing signal, named Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    //Total cross ABOVE its average
    public class HK_Oracle_Bands_StochRSI_5_Thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_5_Thru_50_LANDANIX()
            : base()
        {
        }

        /// <summary>
        /// Each call rebuilds all ten RSI chains from the provider passed in.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the first CLOSE read below, so every series in this call is built on
            // this provider.
            DataProvider = DP;

            FormulaData WRSI5 = RSI(CLOSE, 5);
            WRSI5.Name = "WRSI5";
            // This is the RSI's position inside its own low-high span over the same window: 0 at
            // the window's lowest RSI and 1 at its highest. For example, RSI 60 with a low of 40
            // and a high of 80 gives (60-40)/(80-40) = 0.5. The nine blocks that follow repeat
            // this with lengths 10 to 50.
            FormulaData StochRSI5 = (WRSI5 - LLV(WRSI5, 5)) / (HHV(WRSI5, 5) - LLV(WRSI5, 5));
            StochRSI5.Name = "STOCHRSI5";

            FormulaData WRSI10 = RSI(CLOSE, 10);
            WRSI10.Name = "WRSI10";
            FormulaData StochRSI10 = (WRSI10 - LLV(WRSI10, 10)) / (HHV(WRSI10, 10) - LLV(WRSI10, 10));
            StochRSI10.Name = "STOCHRSI10";

            FormulaData WRSI15 = RSI(CLOSE, 15);
            WRSI15.Name = "WRSI15";
            FormulaData StochRSI15 = (WRSI15 - LLV(WRSI15, 15)) / (HHV(WRSI15, 15) - LLV(WRSI15, 15));
            StochRSI15.Name = "STOCHRSI15";

            FormulaData WRSI20 = RSI(CLOSE, 20);
            WRSI20.Name = "WRSI20";
            FormulaData StochRSI20 = (WRSI20 - LLV(WRSI20, 20)) / (HHV(WRSI20, 20) - LLV(WRSI20, 20));
            StochRSI20.Name = "STOCHRSI20";

            FormulaData WRSI25 = RSI(CLOSE, 25);
            WRSI25.Name = "WRSI25";
            FormulaData StochRSI25 = (WRSI25 - LLV(WRSI25, 25)) / (HHV(WRSI25, 25) - LLV(WRSI25, 25));
            StochRSI25.Name = "STOCHRSI25";

            FormulaData WRSI30 = RSI(CLOSE, 30);
            WRSI30.Name = "WRSI30";
            FormulaData StochRSI30 = (WRSI30 - LLV(WRSI30, 30)) / (HHV(WRSI30, 30) - LLV(WRSI30, 30));
            StochRSI30.Name = "STOCHRSI30";

            FormulaData WRSI35 = RSI(CLOSE, 35);
            WRSI35.Name = "WRSI35";
            FormulaData StochRSI35 = (WRSI35 - LLV(WRSI35, 35)) / (HHV(WRSI35, 35) - LLV(WRSI35, 35));
            StochRSI35.Name = "STOCHRSI35";

            FormulaData WRSI40 = RSI(CLOSE, 40);
            WRSI40.Name = "WRSI40";
            FormulaData StochRSI40 = (WRSI40 - LLV(WRSI40, 40)) / (HHV(WRSI40, 40) - LLV(WRSI40, 40));
            StochRSI40.Name = "STOCHRSI40";

            FormulaData WRSI45 = RSI(CLOSE, 45);
            WRSI45.Name = "WRSI45";
            FormulaData StochRSI45 = (WRSI45 - LLV(WRSI45, 45)) / (HHV(WRSI45, 45) - LLV(WRSI45, 45));
            StochRSI45.Name = "STOCHRSI45";

            FormulaData WRSI50 = RSI(CLOSE, 50);
            WRSI50.Name = "WRSI50";
            FormulaData StochRSI50 = (WRSI50 - LLV(WRSI50, 50)) / (HHV(WRSI50, 50) - LLV(WRSI50, 50));
            StochRSI50.Name = "STOCHRSI50";

            // Each flag is 1 when its StochRSI is at or above the midpoint, so exactly 0.5 counts
            // as 1, and 0 otherwise.
            FormulaData A5 = IF(StochRSI5 >= 0.5, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(StochRSI10 >= 0.5, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(StochRSI15 >= 0.5, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(StochRSI20 >= 0.5, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(StochRSI25 >= 0.5, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(StochRSI30 >= 0.5, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(StochRSI35 >= 0.5, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(StochRSI40 >= 0.5, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(StochRSI45 >= 0.5, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(StochRSI50 >= 0.5, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // lookbacks at or above 0.5 yield 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This is a three-bar simple average of the score. For example, scores of 40, 60 and
            // 80 average to 60.
            FormulaData TotalAvg = MA(Total, 3);
            TotalAvg.Name = "TotalA";
            TotalAvg.SetAttrs("Width2,ColorRed");

            // The average includes the current bar, so a jump such as 40, 40, 80 (average about
            // 53) puts Total above it on the last bar.
            FormulaData Event = CROSSABOVE(Total, TotalAvg);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // The package holds only Event; Total and TotalA are inputs to it.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// This label matches the name given to the returned series.
        /// </summary>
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
