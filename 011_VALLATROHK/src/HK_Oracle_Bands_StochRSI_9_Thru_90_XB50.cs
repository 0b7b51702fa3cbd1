/*
 * Scores each bar by how many of ten stochastic RSI series sit in the upper half of their own
 * range, and flags bars where that score drops through the fixed level 50. Each series pairs an
 * RSI of closes over 9k bars (k from 1 to 10) with a min-max scaling of that RSI over the same
 * number of bars, and each becomes a 0 or 1 vote. The votes are summed and scaled to a 0–100
 * Total, which is also smoothed by a three-bar average. Eleven evenly spaced constant levels and a
 * typical price are computed alongside, and the returned package holds only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Scripting = JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_9_Thru_90_XB50 : FormulaBase
    {
        
    public HK_Oracle_Bands_StochRSI_9_Thru_90_XB50()
        {
        }

        /// <summary>
        /// DataProvider is assigned before any price series is used, so CLOSE, HIGH and LOW below
        /// refer to the data passed in; every intermediate series is a local built fresh on each
        /// call.
        /// </summary>
        public override FormulaPackage Run(Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            #region Calculations

            // Shortest pair: the RSI of closes over 9 bars, then scaled against its own lowest and
            // highest value over the last 9 bars.
            FormulaData WRSI5 = RSI(CLOSE, 9);
            WRSI5.Name = "WRSI5";

            // (RSI - lowest) / (highest - lowest) lies in 0..1 whenever the window's highest RSI
            // exceeds its lowest. For example, RSI 60 in a window running from 40 to 80 gives 20 /
            // 40 = 0.5. When the RSI is flat over the window, the denominator is zero.
            FormulaData StochRSI5 = ((WRSI5 - LLV(WRSI5, 9)) / (HHV(WRSI5, 9) - LLV(WRSI5, 9)));
            StochRSI5.Name = "STOCHRSI5";

            // Each later pair repeats this shape with the period raised by 9. Within a pair, the
            // RSI period and the window length are always equal.
            FormulaData WRSI10 = RSI(CLOSE, 18);
            WRSI10.Name = "WRSI10";

            FormulaData StochRSI10 = ((WRSI10 - LLV(WRSI10, 18)) / (HHV(WRSI10, 18) - LLV(WRSI10, 18)));
            StochRSI10.Name = "STOCHRSI10";

            FormulaData WRSI15 = RSI(CLOSE, 27);
            WRSI15.Name = "WRSI15";

            FormulaData StochRSI15 = ((WRSI15 - LLV(WRSI15, 27)) / (HHV(WRSI15, 27) - LLV(WRSI15, 27)));
            StochRSI15.Name = "STOCHRSI15";

            FormulaData WRSI20 = RSI(CLOSE, 36);
            WRSI20.Name = "WRSI20";

            FormulaData StochRSI20 = ((WRSI20 - LLV(WRSI20, 36)) / (HHV(WRSI20, 36) - LLV(WRSI20, 36)));
            StochRSI20.Name = "STOCHRSI20";

            FormulaData WRSI25 = RSI(CLOSE, 45);
            WRSI25.Name = "WRSI25";

            FormulaData StochRSI25 = ((WRSI25 - LLV(WRSI25, 45)) / (HHV(WRSI25, 45) - LLV(WRSI25, 45)));
            StochRSI25.Name = "STOCHRSI25";

            FormulaData WRSI30 = RSI(CLOSE, 54);
            WRSI30.Name = "WRSI30";

            FormulaData StochRSI30 = ((WRSI30 - LLV(WRSI30, 54)) / (HHV(WRSI30, 54) - LLV(WRSI30, 54)));
            StochRSI30.Name = "STOCHRSI30";

            FormulaData WRSI35 = RSI(CLOSE, 63);
            WRSI35.Name = "WRSI35";

            FormulaData StochRSI35 = ((WRSI35 - LLV(WRSI35, 63)) / (HHV(WRSI35, 63) - LLV(WRSI35, 63)));
            StochRSI35.Name = "STOCHRSI35";

            FormulaData WRSI40 = RSI(CLOSE, 72);
            WRSI40.Name = "WRSI40";

            FormulaData StochRSI40 = ((WRSI40 - LLV(WRSI40, 72)) / (HHV(WRSI40, 72) - LLV(WRSI40, 72)));
            StochRSI40.Name = "STOCHRSI40";

            FormulaData WRSI45 = RSI(CLOSE, 81);
            WRSI45.Name = "WRSI45";

            FormulaData StochRSI45 = ((WRSI45 - LLV(WRSI45, 81)) / (HHV(WRSI45, 81) - LLV(WRSI45, 81)));
            StochRSI45.Name = "STOCHRSI45";

            // The longest pair scales over 90 bars an RSI that itself has a 90-bar period, so it
            // reaches furthest back of all ten.
            FormulaData WRSI50 = RSI(CLOSE, 90);
            WRSI50.Name = "WRSI50";

            FormulaData StochRSI50 = ((WRSI50 - LLV(WRSI50, 90)) / (HHV(WRSI50, 90) - LLV(WRSI50, 90)));
            StochRSI50.Name = "STOCHRSI50";

            // width, lowest and highest are plain constants turned into series. Together they fix
            // the grid of levels below.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10, so band1 = 100 and each following level is 10 lower: band2 =
            // 90, band10 = 10 and band11 = 0.
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";

            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Typical price is the mean of high, low and close on each bar.
            FormulaData TYP = ((HIGH + LOW + CLOSE) / 3);
            TYP.Name = "TYP";

            // A vote is 1 when its stochastic RSI is at or above 0.5, so a value exactly at the
            // midpoint counts as up; otherwise it is 0.
            FormulaData A5 = IF((StochRSI5 >= 0.5), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF((StochRSI10 >= 0.5), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((StochRSI15 >= 0.5), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF((StochRSI20 >= 0.5), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((StochRSI25 >= 0.5), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF((StochRSI30 >= 0.5), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((StochRSI35 >= 0.5), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF((StochRSI40 >= 0.5), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((StochRSI45 >= 0.5), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF((StochRSI50 >= 0.5), 1, 0);
            A50.Name = "A50";

            // Ten votes times 10 keep Total within 0..100 in steps of 10. For example, six series
            // at or above 0.5 give 60.
            FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar moving average of Total; Totals 40, 60 and 80 give 60.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The event marks bars where Total passes from above 50 to below it, for example 60 on
            // one bar and then 40 on the next.
            FormulaData eventLine = CROSSBELOW(Total, 50);
            eventLine.Name = "Event";
            eventLine.SetAttrs("width2,colorRed");

            #endregion

            // Only the Event series goes into the package, so it is the single line this formula
            // hands back.
            return new FormulaPackage(new FormulaData[] { eventLine }, "");
        }
        #region Formula details

        /// <summary>
        /// LongName and Description return fixed text that does not depend on the data.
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

        #endregion
    }
}
