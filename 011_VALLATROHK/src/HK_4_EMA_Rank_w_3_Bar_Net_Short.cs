/*
 * Builds a chart formula that ranks how four exponential averages of each bar's mean price are
 * ordered and tracks a trailing level taken from 10-bar breakouts. The formula fires a series when
 * the rank is negative and the close is below that level. Run computes Price, four EMAs and a rank
 * Total from -5 to +5. It then derives swing levels VL3/VH3 on breakout bars where Event1 holds,
 * picks X from whichever of Buy/Sell is more recent, and combines Total with X into
 * Long/Short/Neutral. Run reads its periods from the public fields N1..N4, which the constructor
 * registers as parameters by the same names, and returns only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the HK category; its only output is the Event series built in
    /// Run.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_4_EMA_Rank_w_3_Bar_Net_Short : FormulaBase
    {
        #region Params Definition

        /// <summary>
        /// Periods for SMA1..SMA4. The rank treats SMA1&gt;SMA2&gt;SMA3&gt;SMA4 as +5 whatever the
        /// periods are, so the default fast-to-slow sequence (5, 20, 60, 120) is what makes that
        /// order mean "fast above slow".
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers N1..N4 with defaults 5, 20, 60 and 120.
        /// </summary>
        public HK_4_EMA_Rank_w_3_Bar_Net_Short()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Default);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Default);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Default);
        }

        #endregion  

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that O, H, L and C below are read from this
            // provider.
            DataProvider = DP;
            // Mean of open, high, low and close; for example O=10, H=12, L=9, C=11 gives 10.5.
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            // SMA1..SMA4 are EMAs of Price over N1..N4. Every comparison below uses strict >, so
            // on a bar where any two of them are equal no order test passes and Total is 0.
            FormulaData SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";
            // Each IF below tests one full strict order of the four averages, and no two tests
            // share an order, so at most one term of Total is nonzero on a bar. P5 is the full
            // order SMA1>SMA2>SMA3>SMA4.
            FormulaData P5 = IF(
                    (
                        (SMA1 > SMA2) & (SMA2 > SMA3) &
                       (SMA3 > SMA4)
                        ),
                        5,
                        0
                ); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            // Con4A, Con4B and Con4C are the three orders one adjacent swap away from P5's. At
            // most one can hold, so their sum P4 is 4 or 0.
            FormulaData Con4A = IF(
                    (
                        (SMA1 > SMA2) &
                        (SMA2 > SMA4) &
                        (SMA4 > SMA3)
                        ),
                        4,
                        0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(
                    (
                        (SMA1 > SMA3) &
                        (SMA3 > SMA2) &
                        (SMA2 > SMA4)
                        ),
                        4,
                        0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(
                    (
                        (SMA2 > SMA1) &
                        (SMA1 > SMA3) &
                        (SMA3 > SMA4)
                        ),
                        4,
                        0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            // P3 swaps both adjacent pairs of P5's order at once: SMA2>SMA1>SMA4>SMA3.
            FormulaData P3 = IF(
                    (
                        (SMA2 > SMA1) &
                        (SMA1 > SMA4) &
                        (SMA4 > SMA3)
                        ),
                        3,
                        0
                ); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            // Con2A through Con2D are four further orders, each scored 2; P2 is 2 or 0.
            FormulaData Con2A = IF(
                    (
                        (SMA1 > SMA3) &
                        (SMA3 > SMA4) &
                        (SMA4 > SMA2)
                        ),
                        2,
                        0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(
                    (
                        (SMA1 > SMA4) &
                        (SMA4 > SMA2) &
                        (SMA2 > SMA3)
                        ),
                        2,
                        0
                    ); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(
                    (
                        (SMA2 > SMA3) &
                        (SMA3 > SMA1) &
                        (SMA1 > SMA4)
                        ),
                        2,
                        0
                    ); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(
                    (
                        (SMA3 > SMA1) &
                        (SMA1 > SMA2) &
                        (SMA2 > SMA4)
                        ),
                        2,
                        0
                    ); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            // Two more orders scored 1; P1 is 1 or 0.
            FormulaData Con1A = IF(
                    (
                        (SMA1 > SMA4) &
                        (SMA4 > SMA3) &
                        (SMA3 > SMA2)
                        ),
                        1,
                        0
                    ); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(
                    (
                        (SMA3 > SMA2) &
                        (SMA2 > SMA1) &
                        (SMA1 > SMA4)
                        ),
                        1,
                        0
                    ); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            // M5 is the exact reverse of P5. Each negative group holds the reverses of its
            // positive group; for example ConM4A (3>4>2>1) reverses Con4A (1>2>4>3). Reversing the
            // order of the four averages therefore flips the sign of Total.
            FormulaData M5 = IF(
                    (
                        (SMA4 > SMA3) &
                        (SMA3 > SMA2) &
                        (SMA2 > SMA1)
                        ),
                        -5,
                        0
                    ); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(
                    (
                        (SMA3 > SMA4) &
                        (SMA4 > SMA2) &
                        (SMA2 > SMA1)
                        ),
                        -4,
                        0
                    ); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(
                    (
                        (SMA4 > SMA2) &
                        (SMA2 > SMA3) &
                        (SMA3 > SMA1)
                        ),
                        -4,
                        0
                    ); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(
                    (
                        (SMA4 > SMA3) &
                        (SMA3 > SMA1) &
                        (SMA1 > SMA2)
                        ),
                        -4,
                        0
                    ); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(
                    (
                        (SMA3 > SMA4) &
                        (SMA4 > SMA1) &
                        (SMA1 > SMA2)
                        ),
                        -3,
                        0
                    ); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(
                    (
                        (SMA2 > SMA4) &
                        (SMA4 > SMA3) &
                        (SMA3 > SMA1)
                        ),
                        -2,
                        0
                    ); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(
                    (
                        (SMA3 > SMA2) &
                        (SMA2 > SMA4) &
                        (SMA4 > SMA1)
                        ),
                        -2,
                        0
                    ); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(
                    (
                        (SMA4 > SMA1) &
                        (SMA1 > SMA3) &
                        (SMA3 > SMA2)
                        ),
                        -2,
                        0
                    ); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(
                    (
                        (SMA4 > SMA2) &
                        (SMA2 > SMA1) &
                        (SMA1 > SMA3)
                        ),
                        -2,
                        0
                    ); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(
                    (
                        (SMA2 > SMA3) &
                        (SMA3 > SMA4) &
                        (SMA4 > SMA1)
                        ),
                        -1,
                        0
                    ); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(
                    (
                        (SMA4 > SMA1) &
                        (SMA1 > SMA2) &
                        (SMA2 > SMA3)
                      ),
                      -1,
                      0
                    ); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is the single nonzero term, from -5 to +5. Twenty-two orders score nonzero.
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, reverses of each other, match no test
            // and give 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            #region Net Rank

            // Event1 is 1 on bars where CDL_THREE_OUTSIDE returns less than 1; it gates every
            // level update below.
            FormulaData Event1 = CDL_THREE_OUTSIDE() < 1; Event1.Name = "Event1";

            // VL1 holds the low of the latest bar whose high beats the highest high of the
            // previous 10 bars while Event1 is 1. REF(...,1) keeps the current bar out of that
            // window. VH1 mirrors this with a new 10-bar low and keeps that bar's high.
            FormulaData VL1 = VALUEWHEN(L, ((H > REF(HHV(H, 10), 1)) & (Event1 == 1))); VL1.Name = "VL1";

            FormulaData VH1 = VALUEWHEN(H, ((L < REF(LLV(L, 10), 1)) & (Event1 == 1))); VH1.Name = "VH1";

            // On the same breakout bars, VL2 scans 1 to 9 bars back for the first low below VL1,
            // which on that bar equals the bar's own low, and falls back to the low 10 bars back.
            // For example, a breakout low of 100 with prior lows 102 then 99 gives 99.
            FormulaData VL2 = VALUEWHEN(IF(REF(L, 1) < VL1, REF(L, 1),
                                    IF(REF(L, 2) < VL1, REF(L, 2),
                                    IF(REF(L, 3) < VL1, REF(L, 3),
                                    IF(REF(L, 4) < VL1, REF(L, 4),
                                    IF(REF(L, 5) < VL1, REF(L, 5),
                                    IF(REF(L, 6) < VL1, REF(L, 6),
                                    IF(REF(L, 7) < VL1, REF(L, 7),
                                    IF(REF(L, 8) < VL1, REF(L, 8),
                                    IF(REF(L, 9) < VL1, REF(L, 9),
                                    REF(L, 10)
                                            ))))))))), ((H > REF(HHV(H, 10), 1)) & (Event1 == 1))); VL2.Name = "VL2";

            // Mirror of VL2: the first high above VH1 from 1 to 9 bars back, or else the high 10
            // bars back, taken on new-low bars.
            FormulaData VH2 = VALUEWHEN(IF(REF(H, 1) > VH1, REF(H, 1),
                                    IF(REF(H, 2) > VH1, REF(H, 2),
                                    IF(REF(H, 3) > VH1, REF(H, 3),
                                    IF(REF(H, 4) > VH1, REF(H, 4),
                                    IF(REF(H, 5) > VH1, REF(H, 5),
                                    IF(REF(H, 6) > VH1, REF(H, 6),
                                    IF(REF(H, 7) > VH1, REF(H, 7),
                                    IF(REF(H, 8) > VH1, REF(H, 8),
                                    IF(REF(H, 9) > VH1, REF(H, 9),
                                      REF(H, 10)
                                              ))))))))), ((L < REF(LLV(L, 10), 1)) & (Event1 == 1))); VH2.Name = "VH2";

            // Repeats the scan one step deeper: it starts 2 bars back, compares against VL2 and
            // falls back 11 bars. Continuing the example with lows 102, 99, 101, 97, VL2 is 99;
            // the lows 2 and 3 bars back are not below it, so VL3 is 97 from 4 bars back.
            FormulaData VL3 = VALUEWHEN(IF(REF(L, 2) < VL2, REF(L, 2),
                                         IF(REF(L, 3) < VL2, REF(L, 3),
                                      IF(REF(L, 4) < VL2, REF(L, 4),
                                      IF(REF(L, 5) < VL2, REF(L, 5),
                                      IF(REF(L, 6) < VL2, REF(L, 6),
                                      IF(REF(L, 7) < VL2, REF(L, 7),
                                      IF(REF(L, 8) < VL2, REF(L, 8),
                                      IF(REF(L, 9) < VL2, REF(L, 9),
                                      IF(REF(L, 10) < VL2, REF(L, 10),
                                        REF(L, 11)
                                                ))))))))), ((H > REF(HHV(H, 10), 1)) & (Event1 == 1))); VL3.Name = "VL3";

            // Mirror of VL3 for highs, comparing against VH2 from 2 to 10 bars back, with the high
            // 11 bars back as fallback.
            FormulaData VH3 = VALUEWHEN(IF(REF(H, 2) > VH2, REF(H, 2),
                                      IF(REF(H, 3) > VH2, REF(H, 3),
                                      IF(REF(H, 4) > VH2, REF(H, 4),
                                      IF(REF(H, 5) > VH2, REF(H, 5),
                                      IF(REF(H, 6) > VH2, REF(H, 6),
                                      IF(REF(H, 7) > VH2, REF(H, 7),
                                      IF(REF(H, 8) > VH2, REF(H, 8),
                                      IF(REF(H, 9) > VH2, REF(H, 9),
                                      IF(REF(H, 10) > VH2, REF(H,10),
                                          REF(H, 11)
                                             ))))))))), ((L < REF(LLV(L, 10), 1)) & (Event1 == 1))); VH3.Name = "VH3";

            // Buy is 1 while the close is above the deeper swing high VH3; Sell, below, is 1 while
            // the close is under VL3.
            FormulaData Buy = C > VH3; Buy.Name = "Buy";

            FormulaData Sell = C < VL3; Sell.Name = "Sell";

            // X trails whichever signal is newer: it sits at VL3 after a Buy and at VH3 after a
            // Sell. Equal bar counts fall through to VL3, and the very first bar is forced to 0.
            FormulaData X = IF(
                  BARSCOUNT(C) == 1, 0, //First Line of Contract - No Signal
            IF(
                  BARSSINCE(Buy) < BARSSINCE(Sell), VL3, //Most recent signal is BUY
            IF(
                  BARSSINCE(Buy) > BARSSINCE(Sell), VH3, //Most recent signal is SELL
                  VL3))); X.Name = "X"; X.SetAttrs("CircleDot");
            #endregion

            // Long needs a positive rank and a close above X, and Short needs a negative rank and
            // a close below X. Total cannot be both signs, so the two never hold together, and
            // Neutral is 1 exactly when neither does.
            FormulaData Long = (Total > 0) & (C > X); Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
            FormulaData Short = (Total < 0) & (C < X); Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
            FormulaData Neutral = NOT(Long) & NOT(Short); Neutral.Name = "Neutral"; Neutral.SetAttrs("Width2,ColorBlack");

            // Short is 0 or 1, so crossing above 0.5 marks a bar where Short turns on after being
            // off. Event is the only series placed in the package, and the second argument is
            // empty.
            FormulaData Event = CROSSABOVE(Short, 0.5); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Indicator Long Name
        /// </summary>
        public override string LongName
        {
            // Returns the same name as the single output series.
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// Indicator Detail Desc.
        /// </summary>
        public override string Description
        {
            // No description text is supplied.
            get
            {
                return "";
            }
        }
    }

}
