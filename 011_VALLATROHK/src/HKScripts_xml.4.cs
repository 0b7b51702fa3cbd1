/*
 * Builds two HK formulas on one cycle oscillator. Each bar's close is placed within its low-high
 * range over ten windows from 3 to 233 bars, then rescaled a second time. The ten results are
 * blended with weights 1 to 10 into OST, a 0-100 line. The first class returns OST with a signal
 * line, four trend bands, an envelope and a coded signal series. The second class repeats the same
 * chain but returns only the bars where OST crosses above the lower envelope line.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    /// <summary>
    /// 用于历史研究，策略回测
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_233_Template : FormulaBase
    {
        /// <summary>
        /// Builds every series from the provider's bars and returns the nine plotted series,
        /// keeping nothing between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that C, H and L below are read from the
            // provider passed in.
            DataProvider = DP;

            // This ratio places the close within the window's low-high range, 0 at the low and 1
            // at the high. A flat window (HHV equal to LLV) makes the denominator zero, so 1 is
            // used instead.
            var P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            P0.Name = "P0";

            // The same ratio is repeated for each window length (3, 5, 8, 13, 21, 34, 55, 89, 144,
            // 233), and every result is smoothed by a 3-bar EMA.
            var P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            P1.Name = "P1";

            var P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            P2.Name = "P2";

            var P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            P3.Name = "P3";

            var P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            P4.Name = "P4";

            var P5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            P5.Name = "P5";

            var P6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            P6.Name = "P6";

            var P7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
            P7.Name = "P7";

            var P8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
            P8.Name = "P8";

            var P9 = EMA((C - LLV(L, 233)) / IF(HHV(H, 233) > LLV(L, 233), HHV(H, 233) - LLV(L, 233), (FormulaData)1), 3);
            P9.Name = "P9";

            // Each P is rescaled within its own high-low range over the same window length as its
            // source, so each A also lies between 0 and 1. Unlike the P lines, this division has
            // no guard for a flat window.
            var A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3);
            A0.Name = "A0";

            var A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3);
            A1.Name = "A1";

            var A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3);
            A2.Name = "A2";

            var A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3);
            A3.Name = "A3";

            var A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3);
            A4.Name = "A4";

            var A5 = EMA((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34)), 3);
            A5.Name = "A5";

            var A6 = EMA((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55)), 3);
            A6.Name = "A6";

            var A7 = EMA((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89)), 3);
            A7.Name = "A7";

            var A8 = EMA((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144)), 3);
            A8.Name = "A8";

            var A9 = EMA((P9 - LLV(P9, 233)) / (HHV(P9, 233) - LLV(P9, 233)), 3);
            A9.Name = "A9";

            // The weights 1 through 10 sum to 55, so dividing by 55 gives a weighted mean that
            // favours the longer windows. For example, if every A is 0.6, the sum is 0.6 × 55 =
            // 33, divided by 55 gives 0.6, and OST is 60 after the two 2-bar averages.
            var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100;
            OST.Name = "OST";
            OST.SetAttrs("ColorBlue");

            // A 2-bar average of OST, so it trails OST by about half a bar and the two lines cross
            // whenever OST changes direction sharply.
            var Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            // MaxX and MinX pick, bar by bar, whichever of OST and Signal is higher or lower; the
            // bands below use them as the edge away from the 50 line.
            var MaxX = MAX(OST, Signal);
            MaxX.Name = "MaxX";

            var MinX = MIN(OST, Signal);
            MinX.Name = "MinX";

            // Con1 and Con2 split every bar at 50, so exactly one of them is true on each bar.
            var Con1 = OST >= 50;
            Con1.Name = "Con1";

            var Con2 = OST < 50;
            Con2.Name = "Con2";

            // Con3 and Con4 compare OST with the previous bar. When OST is unchanged, both are
            // false, so all four bands below fall back to 50 on that bar.
            var Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";

            var Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";

            // Each band draws MinX or MaxX only while its pair of conditions holds and sits at 50
            // otherwise. At most one band leaves 50 on a given bar.
            var BullRise = IF(Con1 & Con3, MinX, 50);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");

            var BullFall = IF(Con1 & Con4, MinX, 50);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");

            var BearFall = IF(Con2 & Con4, MaxX, 50);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");

            var BearRise = IF(Con2 & Con3, MaxX, 50);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            // Envelope around a 34-bar mean of OST, at 1.3185 standard deviations on each side.
            // For example, a mean of 50 with a standard deviation of 10 gives UZ 63.185 and LZ
            // 36.815.
            var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // The first matching test sets the code, so envelope crosses outrank Signal crosses,
            // which outrank band changes. If OST crosses above both LZ and Signal on one bar, the
            // result is 1, not 3. Each band condition is turned into a 0/1 series so that crossing
            // 0.5 marks the bar where it becomes true. A bar with no match gets 0.
            var ASignals = IF(CROSSABOVE(OST, LZ), 1,
                              IF(CROSSABOVE(OST, UZ), 2,
                                 IF(CROSSBELOW(OST, LZ), -1,
                                    IF(CROSSBELOW(OST, UZ), -2,
                                       IF(CROSSABOVE(OST, Signal), 3,
                                          IF(CROSSBELOW(OST, Signal), -3,
                                             IF(CROSSABOVE(IF(Con2 & Con4, 1, 0), 0.5), -4,
                                                IF(CROSSABOVE(IF(Con2 & Con3, 1, 0), 0.5), 4,
                                                   IF(CROSSABOVE(IF(Con1 & Con3, 1, 0), 0.5), 5,
                                                      IF(CROSSABOVE(IF(Con1 & Con4, 1, 0), 0.5), -5, 0))))))))));
            ASignals.Name = "ASignals";


            // The order of this array is the order in which the series are handed to the caller.
            return new FormulaPackage(new FormulaData[] { OST, Signal, BullRise, BullFall, BearFall, BearRise, UZ, LZ, ASignals }, "");
        }

        #region 公式描述
        /// <summary>
        /// Name shown for the formula; the empty Description leaves it without explanatory text.
        /// </summary>
        public override string LongName { get { return "Template"; } } // 更详细的名称
        public override string Description { get { return ""; } } // 公式描述
        #endregion
    }

    /// <summary>
    /// 用于对已知门票类型的历史研究。不用于策略回测
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_233_XALZ : FormulaBase
    {
        /// <summary>
        /// Runs the same calculation chain as the Template class but packages a single event series
        /// instead of the plotted lines.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            P0.Name = "P0";

            var P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            P1.Name = "P1";

            var P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            P2.Name = "P2";

            var P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            P3.Name = "P3";

            var P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            P4.Name = "P4";

            var P5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            P5.Name = "P5";

            var P6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            P6.Name = "P6";

            var P7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
            P7.Name = "P7";

            var P8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
            P8.Name = "P8";

            var P9 = EMA((C - LLV(L, 233)) / IF(HHV(H, 233) > LLV(L, 233), HHV(H, 233) - LLV(L, 233), (FormulaData)1), 3);
            P9.Name = "P9";

            var A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3);
            A0.Name = "A0";

            var A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3);
            A1.Name = "A1";

            var A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3);
            A2.Name = "A2";

            var A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3);
            A3.Name = "A3";

            var A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3);
            A4.Name = "A4";

            var A5 = EMA((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34)), 3);
            A5.Name = "A5";

            var A6 = EMA((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55)), 3);
            A6.Name = "A6";

            var A7 = EMA((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89)), 3);
            A7.Name = "A7";

            var A8 = EMA((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144)), 3);
            A8.Name = "A8";

            var A9 = EMA((P9 - LLV(P9, 233)) / (HHV(P9, 233) - LLV(P9, 233)), 3);
            A9.Name = "A9";

            // Identical to the Template class's OST, so events here line up bar for bar with its
            // crosses.
            var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100;
            OST.Name = "OST";

            var Con1 = OST >= 50;
            Con1.Name = "Con1";

            var Con2 = OST < 50;
            Con2.Name = "Con2";

            var Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";

            var Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";

            // These bands hold 0/1 flags rather than chart levels, which marks the bars where each
            // condition holds.
            var BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");

            var BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");

            var BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");

            var BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            var Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // Marks the bars where OST crosses above the lower envelope line, which is the same
            // event that gives code 1 in the Template class's ASignals.
            var Event = CROSSABOVE(OST, LZ);
            Event.Name = "Event";  //事件

            // Only Event is placed in the package, so it is the only series the caller receives.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        #region 公式描述
        public override string LongName { get { return "Event"; } } // 更详细的名称
        public override string Description { get { return ""; } } // 公式描述
        #endregion
    }
}
