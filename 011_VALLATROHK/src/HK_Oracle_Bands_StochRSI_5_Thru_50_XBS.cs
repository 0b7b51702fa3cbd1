/*
 * Builds the ten-lookback stochastic RSI breadth score and fires an event when the score crosses
 * below its own 3-bar average. RSI on the close for 5 to 50 bars is placed within its lowest and
 * highest value over the same window. Each reading at or above 0.5 counts as one, and the ten
 * flags are summed and multiplied by 10. Only the crossing signal Event is returned, drawn in red.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    //Total cross BELOW its average SELL
    public class HK_Oracle_Bands_StochRSI_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_5_Thru_50_XBS()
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
            // This is the RSI's position inside its own low-high span over the window, from 0 at
            // the lowest to 1 at the highest. For example, RSI 70 with a low of 50 and a high of
            // 90 gives 0.5. Lengths 10 to 50 repeat this.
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

            // Each flag is 1 when the position is at or above 0.5, so an exact midpoint counts as
            // 1, and 0 otherwise.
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

            // The score ranges from 0 to 100 in steps of 10. For example, three flags set gives
            // 30.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This three-bar average includes the current bar. For example, scores of 80, 80 and
            // 40 average to about 67.
            FormulaData TotalAvg = MA(Total, 3);
            TotalAvg.Name = "TotalA";
            TotalAvg.SetAttrs("Width2,ColorRed");

            // With scores of 80, 80 and then 40, Total (40) drops beneath its average (about 67)
            // on the third bar, so that bar fires.
            FormulaData Event = CROSSBELOW(Total, TotalAvg);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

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
