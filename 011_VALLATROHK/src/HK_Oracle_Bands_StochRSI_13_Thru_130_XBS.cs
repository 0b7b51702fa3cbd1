/*
 * Builds a breadth score from ten stochastic RSI readings of the close, with look-backs from 13 to
 * 130 bars in steps of 13, and flags bars where that score drops below its own three-bar average.
 * Run hands the data provider to the base class, derives each RSI, and rescales it against its
 * window's high and low. Each result becomes a 0-or-1 vote, and the votes are summed into Total, a
 * score from 0 to 100. Fixed band levels and a typical price are built alongside, but only the
 * Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_13_Thru_130_XBS : FormulaBase
    {
        /// <summary>
        /// Needs no setup; Run does all of the work.
        /// </summary>
        public HK_Oracle_Bands_StochRSI_13_Thru_130_XBS()
                {
                }

        /// <summary>
        /// Rebuilds every series from the provider's data on each call; no state is kept between
        /// runs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
                {
                    // Hands the provider to the base class before any series below is built.
                    DataProvider = DP;

                    // RSI of the close over 13 bars. Across the ten pairs the period equals the
                    // name's suffix times 13 / 5, so WRSI50 uses 130 bars.
                    FormulaData WRSI5 = RSI(CLOSE, 13);
                    WRSI5.Name = "WRSI5";

                    // Rescales the RSI to its 13-bar range as (RSI - lowest) / (highest - lowest):
                    // 0 at the window low, 1 at the window high. For example, RSI 70 in a 50 to 90
                    // range gives 20 / 40 = 0.5. If the RSI is flat over the window, the divisor
                    // is zero and the outcome rests on how the library divides by zero.
                    FormulaData STOCHRSI5 = ((((WRSI5 - LLV(WRSI5, 13))) / (((HHV(WRSI5, 13) - LLV(WRSI5, 13))))));
                    STOCHRSI5.Name = "STOCHRSI5";

                    // The pair repeats for 26, 39, 52, 65, 78, 91, 104, 117 and 130 bars, and each
                    // stochastic uses its RSI's own window.
                    FormulaData WRSI10 = RSI(CLOSE, 26);
                    WRSI10.Name = "WRSI10";

                    FormulaData STOCHRSI10 = ((((WRSI10 - LLV(WRSI10, 26))) / (((HHV(WRSI10, 26) - LLV(WRSI10, 26))))));
                    STOCHRSI10.Name = "STOCHRSI10";

                    FormulaData WRSI15 = RSI(CLOSE, 39);
                    WRSI15.Name = "WRSI15";

                    FormulaData STOCHRSI15 = ((((WRSI15 - LLV(WRSI15, 39))) / (((HHV(WRSI15, 39) - LLV(WRSI15, 39))))));
                    STOCHRSI15.Name = "STOCHRSI15";

                    FormulaData WRSI20 = RSI(CLOSE, 52);
                    WRSI20.Name = "WRSI20";

                    FormulaData STOCHRSI20 = ((((WRSI20 - LLV(WRSI20, 52))) / (((HHV(WRSI20, 52) - LLV(WRSI20, 52))))));
                    STOCHRSI20.Name = "STOCHRSI20";

                    FormulaData WRSI25 = RSI(CLOSE, 65);
                    WRSI25.Name = "WRSI25";

                    FormulaData STOCHRSI25 = ((((WRSI25 - LLV(WRSI25, 65))) / (((HHV(WRSI25, 65) - LLV(WRSI25, 65))))));
                    STOCHRSI25.Name = "STOCHRSI25";

                    FormulaData WRSI30 = RSI(CLOSE, 78);
                    WRSI30.Name = "WRSI30";

                    FormulaData STOCHRSI30 = ((((WRSI30 - LLV(WRSI30, 78))) / (((HHV(WRSI30, 78) - LLV(WRSI30, 78))))));
                    STOCHRSI30.Name = "STOCHRSI30";

                    FormulaData WRSI35 = RSI(CLOSE, 91);
                    WRSI35.Name = "WRSI35";

                    FormulaData STOCHRSI35 = ((((WRSI35 - LLV(WRSI35, 91))) / (((HHV(WRSI35, 91) - LLV(WRSI35, 91))))));
                    STOCHRSI35.Name = "STOCHRSI35";

                    FormulaData WRSI40 = RSI(CLOSE, 104);
                    WRSI40.Name = "WRSI40";

                    FormulaData STOCHRSI40 = ((((WRSI40 - LLV(WRSI40, 104))) / (((HHV(WRSI40, 104) - LLV(WRSI40, 104))))));
                    STOCHRSI40.Name = "STOCHRSI40";

                    FormulaData WRSI45 = RSI(CLOSE, 117);
                    WRSI45.Name = "WRSI45";

                    FormulaData STOCHRSI45 = ((((WRSI45 - LLV(WRSI45, 117))) / (((HHV(WRSI45, 117) - LLV(WRSI45, 117))))));
                    STOCHRSI45.Name = "STOCHRSI45";

                    FormulaData WRSI50 = RSI(CLOSE, 130);
                    WRSI50.Name = "WRSI50";

                    // At 130 bars this window needs the most price history of the ten.
                    FormulaData STOCHRSI50 = ((((WRSI50 - LLV(WRSI50, 130))) / (((HHV(WRSI50, 130) - LLV(WRSI50, 130))))));
                    STOCHRSI50.Name = "STOCHRSI50";

                    // width, lowest and highest split a 0 to 110 scale into 11 steps.
                    FormulaData width = ((FormulaData)11);
                    width.Name = "width";

                    FormulaData lowest = ((FormulaData)0);
                    lowest.Name = "lowest";

                    FormulaData highest = ((FormulaData)110);
                    highest.Name = "highest";

                    // (110 - 0) / 11 = 10 points between bands.
                    FormulaData BandWidth = ((((highest - lowest) / width)));
                    BandWidth.Name = "BandWidth";

                    // Bands fall by 10 from 100 at band1 to 0 at band11, the same levels Total can
                    // reach.
                    FormulaData band1 = ((highest - BandWidth));
                    band1.Name = "band1";
                    band1.SetAttrs("Width2,ColorBlack");

                    FormulaData band2 = ((band1 - BandWidth));
                    band2.Name = "band2";
                    band2.SetAttrs("Width2,ColorBlack");

                    FormulaData band3 = ((band2 - BandWidth));
                    band3.Name = "band3";
                    band3.SetAttrs("Width2,ColorBlack");

                    FormulaData band4 = ((band3 - BandWidth));
                    band4.Name = "band4";
                    band4.SetAttrs("Width2,ColorBlack");

                    FormulaData band5 = ((band4 - BandWidth));
                    band5.Name = "band5";
                    band5.SetAttrs("Width2,ColorBlack");

                    FormulaData band6 = ((band5 - BandWidth));
                    band6.Name = "band6";
                    band6.SetAttrs("Width2,ColorBlack");

                    FormulaData band7 = ((band6 - BandWidth));
                    band7.Name = "band7";
                    band7.SetAttrs("Width2,ColorBlack");

                    FormulaData band8 = ((band7 - BandWidth));
                    band8.Name = "band8";
                    band8.SetAttrs("Width2,ColorBlack");

                    FormulaData band9 = ((band8 - BandWidth));
                    band9.Name = "band9";
                    band9.SetAttrs("Width2,ColorBlack");

                    FormulaData band10 = ((band9 - BandWidth));
                    band10.Name = "band10";
                    band10.SetAttrs("Width2,ColorBlack");

                    FormulaData band11 = ((band10 - BandWidth));
                    band11.Name = "band11";
                    band11.SetAttrs("Width2,ColorBlack");

                    // Typical price: the mean of high, low and close on each bar.
                    FormulaData TYP = ((((HIGH + LOW + CLOSE) / ((FormulaData)3))));
                    TYP.Name = "TYP";

                    // Votes 1 when the 13-bar stochastic RSI is at least 0.5 and 0 below that, so
                    // exactly 0.5 counts as 1. The following nine votes repeat this test for the
                    // longer windows.
                    FormulaData A5 = IF((STOCHRSI5 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A5.Name = "A5";

                    FormulaData A10 = IF((STOCHRSI10 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A10.Name = "A10";

                    FormulaData A15 = IF((STOCHRSI15 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A15.Name = "A15";

                    FormulaData A20 = IF((STOCHRSI20 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A20.Name = "A20";

                    FormulaData A25 = IF((STOCHRSI25 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A25.Name = "A25";

                    FormulaData A30 = IF((STOCHRSI30 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A30.Name = "A30";

                    FormulaData A35 = IF((STOCHRSI35 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A35.Name = "A35";

                    FormulaData A40 = IF((STOCHRSI40 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A40.Name = "A40";

                    FormulaData A45 = IF((STOCHRSI45 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A45.Name = "A45";

                    FormulaData A50 = IF((STOCHRSI50 >= ((FormulaData)0.5)), ((FormulaData)1), ((FormulaData)0));
                    A50.Name = "A50";

                    // Sum of ten votes times 10: a score from 0 to 100 in steps of 10. For
                    // example, four windows at or above their midpoint give 40.
                    FormulaData Total = ((((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)) * ((FormulaData)10)));
                    Total.Name = "Total";
                    Total.SetAttrs("Width2,ColorBlack");

                    // Three-bar moving average of Total. It is the line Event crosses, so changing
                    // its length changes when signals fire.
                    FormulaData TotalA = MA(Total, 3);
                    TotalA.Name = "TotalA";
                    TotalA.SetAttrs("Width2,ColorRed");

                    // Flags a bar where Total goes from above TotalA to below it. For example,
                    // totals of 60, 80 and 90 give an average near 76.7 with Total above it; a
                    // next bar of 40 gives (80 + 90 + 40) / 3 = 70 with Total below it, so that
                    // bar is flagged. Because the average includes the current Total, Total ends
                    // below it only when it falls under the mean of the two previous totals, here
                    // 40 < 85.
                    FormulaData Event = CROSSBELOW(Total, TotalA);
                    Event.Name = "Event";
                    Event.SetAttrs("width2,ColorRed");

                    // Only Event is handed back; the bands, TYP and the other series stay out of
                    // the output.
                    return new FormulaPackage(new FormulaData[] { Event }, "");
                }

        /// <summary>
        /// Display name reported to the host, matching the returned series' name.
        /// </summary>
        public override string LongName
                {
                        get
                        {
                            return "Event";
                        }
                }

        /// <summary>
        /// Supplies no description text.
        /// </summary>
        public override string Description
                {
                    get
                    {
                        return "";
                    }
                }

            }
}
