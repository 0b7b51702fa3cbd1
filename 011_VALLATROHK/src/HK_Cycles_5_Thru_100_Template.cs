/*
 * Builds a family of price oscillators from the provider's high, low and close series and returns
 * them as one package of output series. Run is the only entry point. It places each close within
 * the bar range of twenty lookback windows, from 5 to 100 bars in steps of 5, and rescales each
 * reading within its own recent range. It then blends these into nineteen weighted composites and
 * derives from each composite a signal line, trend scores, lagged copies, cross signals and
 * volatility bands. Each series is a local built only from earlier ones, so the statements must
 * run top to bottom.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registers the formula under the "LANDERA" category so the host can list it with the other
    /// LANDERA formulas.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_5_Thru_100_Template : FormulaBase
    {
        /// <summary>
        /// Takes no arguments and sets nothing, so an instance holds no data until Run is called
        /// with a provider.
        /// </summary>
        public HK_Cycles_5_Thru_100_Template() { }

        /// <summary>
        /// Computes every series in one pass from the bars the provider supplies and hands back
        /// only the ones listed in the final array. Each call rebuilds everything from scratch;
        /// nothing from an earlier call is reused. The pipeline has fixed stages. First come the
        /// raw window readings p0 to p19 and their rescaled forms a0 to a19. Next are the
        /// composites ostA to ostS and the lines drawn from them: oAvg, con, bull and bear scores,
        /// wave and its lags, sig, sig2, the band edges, zone and ZX.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series expression is evaluated, so every use of C, H and L below
            // comes after the provider is in place. Moving this line lower would put price reads
            // ahead of the assignment.
            DataProvider = DP;

            // Places the close within the 5-bar range: (close minus lowest low) divided by
            // (highest high minus lowest low), then smoothed by a 3-bar EMA. For example, a close
            // of 12 with a lowest low of 10 and a highest high of 15 gives 2 / 5 = 0.4 before
            // smoothing. When the window is flat, the highest high equals the lowest low, so the
            // IF divides by 1 instead of 0. The cast of 1 to FormulaData gives both IF branches
            // the same series type.
            var p0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            p0.Name = "P0";

            // Same reading over 10 bars. Each following p line widens the window by 5 bars and
            // keeps the same 3-bar EMA, so the suffix n of pn uses a window of 5 × (n + 1) bars.
            var p1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3);
            p1.Name = "P1";

            var p2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3);
            p2.Name = "P2";

            var p3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3);
            p3.Name = "P3";

            var p4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3);
            p4.Name = "P4";

            // A 30-bar window. As with every p line, the divisor guard sits inside the EMA, so
            // smoothing acts on the already-guarded ratio.
            var p5 = EMA((C - LLV(L, 30)) / IF(HHV(H, 30) > LLV(L, 30), HHV(H, 30) - LLV(L, 30), (FormulaData)1), 3);
            p5.Name = "P5";

            var p6 = EMA((C - LLV(L, 35)) / IF(HHV(H, 35) > LLV(L, 35), HHV(H, 35) - LLV(L, 35), (FormulaData)1), 3);
            p6.Name = "P6";

            var p7 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3);
            p7.Name = "P7";

            var p8 = EMA((C - LLV(L, 45)) / IF(HHV(H, 45) > LLV(L, 45), HHV(H, 45) - LLV(L, 45), (FormulaData)1), 3);
            p8.Name = "P8";

            // The 50-bar reading. Longer windows move more slowly, because one new extreme high or
            // low changes the denominator for the full width of the window.
            var p9 = EMA((C - LLV(L, 50)) / IF(HHV(H, 50) > LLV(L, 50), HHV(H, 50) - LLV(L, 50), (FormulaData)1), 3);
            p9.Name = "P9";

            var p10 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            p10.Name = "P10";

            var p11 = EMA((C - LLV(L, 60)) / IF(HHV(H, 60) > LLV(L, 60), HHV(H, 60) - LLV(L, 60), (FormulaData)1), 3);
            p11.Name = "P11";

            var p12 = EMA((C - LLV(L, 65)) / IF(HHV(H, 65) > LLV(L, 65), HHV(H, 65) - LLV(L, 65), (FormulaData)1), 3);
            p12.Name = "P12";

            var p13 = EMA((C - LLV(L, 70)) / IF(HHV(H, 70) > LLV(L, 70), HHV(H, 70) - LLV(L, 70), (FormulaData)1), 3);
            p13.Name = "P13";

            // The 75-bar reading. Until a series has as many bars as its window, HHV and LLV see
            // fewer bars than the window names.
            var p14 = EMA((C - LLV(L, 75)) / IF(HHV(H, 75) > LLV(L, 75), HHV(H, 75) - LLV(L, 75), (FormulaData)1), 3);
            p14.Name = "P14";

            var p15 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3);
            p15.Name = "P15";

            var p16 = EMA((C - LLV(L, 85)) / IF(HHV(H, 85) > LLV(L, 85), HHV(H, 85) - LLV(L, 85), (FormulaData)1), 3);
            p16.Name = "P16";

            var p17 = EMA((C - LLV(L, 90)) / IF(HHV(H, 90) > LLV(L, 90), HHV(H, 90) - LLV(L, 90), (FormulaData)1), 3);
            p17.Name = "P17";

            var p18 = EMA((C - LLV(L, 95)) / IF(HHV(H, 95) > LLV(L, 95), HHV(H, 95) - LLV(L, 95), (FormulaData)1), 3);
            p18.Name = "P18";

            // The widest window, 100 bars, so P19 and everything built on it need the most history
            // before the window is full.
            var p19 = EMA((C - LLV(L, 100)) / IF(HHV(H, 100) > LLV(L, 100), HHV(H, 100) - LLV(L, 100), (FormulaData)1), 3);
            p19.Name = "P19";

            // Rescales p0 within its own last 5 values: (p0 minus its 5-bar low) over (its 5-bar
            // high minus its 5-bar low), then a 3-bar EMA. For example, if p0 ranged from 0.2 to
            // 0.6 over those bars and now reads 0.5, the ratio is 0.3 / 0.4 = 0.75. Each a line
            // reuses the window length of the p it rescales.
            var a0 = EMA((p0 - LLV(p0, 5)) / (HHV(p0, 5) - LLV(p0, 5)), 3);
            a0.Name = "A0";

            // Rescales p1 over 10 values, matching p1's own 10-bar window. The same pairing runs
            // through a19 with 100.
            var a1 = EMA((p1 - LLV(p1, 10)) / (HHV(p1, 10) - LLV(p1, 10)), 3);
            a1.Name = "A1";

            var a2 = EMA((p2 - LLV(p2, 15)) / (HHV(p2, 15) - LLV(p2, 15)), 3);
            a2.Name = "A2";

            var a3 = EMA((p3 - LLV(p3, 20)) / (HHV(p3, 20) - LLV(p3, 20)), 3);
            a3.Name = "A3";

            var a4 = EMA((p4 - LLV(p4, 25)) / (HHV(p4, 25) - LLV(p4, 25)), 3);
            a4.Name = "A4";

            var a5 = EMA((p5 - LLV(p5, 30)) / (HHV(p5, 30) - LLV(p5, 30)), 3);
            a5.Name = "A5";

            // Window 35, paired with p6. Because the a stage applies its own HHV, LLV and EMA to
            // an already smoothed p, the bars needed for a full reading add up across the two
            // stages.
            var a6 = EMA((p6 - LLV(p6, 35)) / (HHV(p6, 35) - LLV(p6, 35)), 3);
            a6.Name = "A6";

            var a7 = EMA((p7 - LLV(p7, 40)) / (HHV(p7, 40) - LLV(p7, 40)), 3);
            a7.Name = "A7";

            var a8 = EMA((p8 - LLV(p8, 45)) / (HHV(p8, 45) - LLV(p8, 45)), 3);
            a8.Name = "A8";

            var a9 = EMA((p9 - LLV(p9, 50)) / (HHV(p9, 50) - LLV(p9, 50)), 3);
            a9.Name = "A9";

            var a10 = EMA((p10 - LLV(p10, 55)) / (HHV(p10, 55) - LLV(p10, 55)), 3);
            a10.Name = "A10";

            var a11 = EMA((p11 - LLV(p11, 60)) / (HHV(p11, 60) - LLV(p11, 60)), 3);
            a11.Name = "A11";

            var a12 = EMA((p12 - LLV(p12, 65)) / (HHV(p12, 65) - LLV(p12, 65)), 3);
            a12.Name = "A12";

            var a13 = EMA((p13 - LLV(p13, 70)) / (HHV(p13, 70) - LLV(p13, 70)), 3);
            a13.Name = "A13";

            var a14 = EMA((p14 - LLV(p14, 75)) / (HHV(p14, 75) - LLV(p14, 75)), 3);
            a14.Name = "A14";

            var a15 = EMA((p15 - LLV(p15, 80)) / (HHV(p15, 80) - LLV(p15, 80)), 3);
            a15.Name = "A15";

            var a16 = EMA((p16 - LLV(p16, 85)) / (HHV(p16, 85) - LLV(p16, 85)), 3);
            a16.Name = "A16";

            var a17 = EMA((p17 - LLV(p17, 90)) / (HHV(p17, 90) - LLV(p17, 90)), 3);
            a17.Name = "A17";

            var a18 = EMA((p18 - LLV(p18, 95)) / (HHV(p18, 95) - LLV(p18, 95)), 3);
            a18.Name = "A18";

            // The last rescaled reading. It stacks a 100-bar window on top of the 100-bar p19
            // window, making it the slowest input to the composites.
            var a19 = EMA((p19 - LLV(p19, 100)) / (HHV(p19, 100) - LLV(p19, 100)), 3);
            a19.Name = "A19";

            // Weighted average of all twenty rescaled readings, with weight k + 1 on ak, so longer
            // windows count more. The divisor 210 is 1 + 2 + ... + 20, the sum of the weights. If
            // every a reads 0.5, the sum is 105, and 105 / 210 = 0.5. Two 2-bar moving averages
            // then smooth the result and the factor 100 turns it into 50. When every a lies
            // between 0 and 1, the result lies between 0 and 100.
            var ostA = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16 + a16 * 17 + a17 * 18 + a18 * 19 + a19 * 20) / 210, 2), 2) * 100;
            ostA.Name = "OSTa";

            // Drops a19 and keeps weights 1 to 19. The divisor 190 is 1 + ... + 19, so the weights
            // still sum to the divisor and the 0 to 100 scale holds.
            var ostB = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16 + a16 * 17 + a17 * 18 + a18 * 19) / 190, 2), 2) * 100;
            ostB.Name = "OSTb";

            // Drops a18 as well. 171 is 1 + ... + 18. Each later composite removes the next
            // longest reading and divides by the matching triangular number n(n + 1) / 2.
            var ostC = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16 + a16 * 17 + a17 * 18) / 171, 2), 2) * 100;
            ostC.Name = "OSTc";

            var ostD = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16 + a16 * 17) / 153, 2), 2) * 100;
            ostD.Name = "OSTd";

            // Sixteen readings, a0 to a15, with divisor 136 = 16 × 17 / 2. When changing a weight
            // or removing a term, the divisor must change with it or the 0 to 100 scale shifts.
            var ostE = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15 + a15 * 16) / 136, 2), 2) * 100;
            ostE.Name = "OSTe";

            var ostF = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14 + a14 * 15) / 120, 2), 2) * 100;
            ostF.Name = "OSTf";

            var ostG = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13 + a13 * 14) / 105, 2), 2) * 100;
            ostG.Name = "OSTg";

            var ostH = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12 + a12 * 13) / 91, 2), 2) * 100;
            ostH.Name = "OSTh";

            // Twelve readings, a0 to a11. 78 = 12 × 13 / 2. From here down the composites rely
            // only on windows of 60 bars or shorter and react faster.
            var ostI = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11 + a11 * 12) / 78, 2), 2) * 100;
            ostI.Name = "OSTi";

            var ostJ = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10 + a10 * 11) / 66, 2), 2) * 100;
            ostJ.Name = "OSTj";

            var ostK = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9 + a9 * 10) / 55, 2), 2) * 100;
            ostK.Name = "OSTk";

            var ostL = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8 + a8 * 9) / 45, 2), 2) * 100;
            ostL.Name = "OSTl";

            // Eight readings with divisor 36 = 8 × 9 / 2, covering windows from 5 to 40 bars.
            var ostM = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7 + a7 * 8) / 36, 2), 2) * 100;
            ostM.Name = "OSTm";

            var ostN = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6 + a6 * 7) / 28, 2), 2) * 100;
            ostN.Name = "OSTn";

            var ostO = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5 + a5 * 6) / 21, 2), 2) * 100;
            ostO.Name = "OSTo";

            var ostP = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5) / 15, 2), 2) * 100;
            ostP.Name = "OSTp";

            // Four readings with divisor 10. If a0 to a3 are 1, 0, 0 and 0, the average is 1 / 10,
            // giving 10 after scaling, because the shortest window carries the smallest weight.
            var ostQ = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4) / 10, 2), 2) * 100;
            ostQ.Name = "OSTq";

            // Three readings, weights 1, 2, 3, divisor 6.
            var ostR = MA(MA((a0 + a1 * 2 + a2 * 3) / 6, 2), 2) * 100;
            ostR.Name = "OSTr";

            // The shortest composite, using only a0 and a1: (a0 + 2·a1) / 3. With a0 = 0.3 and a1
            // = 0.6, that is 1.5 / 3 = 0.5, so 50 after smoothing and scaling if the values hold
            // steady.
            var ostS = MA(MA((a0 + a1 * 2) / 3, 2), 2) * 100;
            ostS.Name = "OSTs";

            // A 2-bar moving average of the composite, used as its signal line. It lags the
            // composite by about one bar, which is what lets the cross tests in sig find a
            // crossing.
            var oAvgA = MA(ostA, 2);
            oAvgA.Name = "OAvga";

            var oAvgB = MA(ostB, 2);
            oAvgB.Name = "OAvgb";

            var oAvgC = MA(ostC, 2);
            oAvgC.Name = "OAvgc";

            var oAvgD = MA(ostD, 2);
            oAvgD.Name = "OAvgd";

            var oAvgE = MA(ostE, 2);
            oAvgE.Name = "OAvge";

            var oAvgF = MA(ostF, 2);
            oAvgF.Name = "OAvgf";

            var oAvgG = MA(ostG, 2);
            oAvgG.Name = "OAvgg";

            var oAvgH = MA(ostH, 2);
            oAvgH.Name = "OAvgh";

            // Same 2-bar signal line for composite I. Each oAvg line pairs only with the composite
            // of the same letter.
            var oAvgI = MA(ostI, 2);
            oAvgI.Name = "OAvgi";

            var oAvgJ = MA(ostJ, 2);
            oAvgJ.Name = "OAvgj";

            var oAvgK = MA(ostK, 2);
            oAvgK.Name = "OAvgk";

            var oAvgL = MA(ostL, 2);
            oAvgL.Name = "OAvgl";

            var oAvgM = MA(ostM, 2);
            oAvgM.Name = "OAvgm";

            var oAvgN = MA(ostN, 2);
            oAvgN.Name = "OAvgn";

            var oAvgO = MA(ostO, 2);
            oAvgO.Name = "OAvgo";

            var oAvgP = MA(ostP, 2);
            oAvgP.Name = "OAvgp";

            var oAvgQ = MA(ostQ, 2);
            oAvgQ.Name = "OAvgq";

            var oAvgR = MA(ostR, 2);
            oAvgR.Name = "OAvgr";

            var oAvgS = MA(ostS, 2);
            oAvgS.Name = "OAvgs";

            // True when the composite is at or above 50, the midpoint of its 0 to 100 scale. con1
            // and con2 are complements, so exactly one of them holds on each bar where the
            // composite has a value.
            var con1A = ostA >= 50;
            con1A.Name = "Con1a";

            var con2A = ostA < 50;
            con2A.Name = "Con2a";

            // Compares the composite with its value one bar earlier. con3 is true on a rise and
            // con4 on a fall. When the value is unchanged, both are false.
            var con3A = ostA > REF(ostA, 1);
            con3A.Name = "Con3a";

            var con4A = ostA < REF(ostA, 1);
            con4A.Name = "Con4a";

            // Same four tests for composite B. Every letter up to S repeats this pattern with the
            // same 50 threshold and the same one-bar comparison.
            var con1B = ostB >= 50;
            con1B.Name = "Con1b";

            var con2B = ostB < 50;
            con2B.Name = "Con2b";

            var con3B = ostB > REF(ostB, 1);
            con3B.Name = "Con3b";

            var con4B = ostB < REF(ostB, 1);
            con4B.Name = "Con4b";

            var con1C = ostC >= 50;
            con1C.Name = "Con1c";

            var con2C = ostC < 50;
            con2C.Name = "Con2c";

            var con3C = ostC > REF(ostC, 1);
            con3C.Name = "Con3c";

            var con4C = ostC < REF(ostC, 1);
            con4C.Name = "Con4c";

            var con1D = ostD >= 50;
            con1D.Name = "Con1d";

            var con2D = ostD < 50;
            con2D.Name = "Con2d";

            var con3D = ostD > REF(ostD, 1);
            con3D.Name = "Con3d";

            var con4D = ostD < REF(ostD, 1);
            con4D.Name = "Con4d";

            var con1E = ostE >= 50;
            con1E.Name = "Con1e";

            var con2E = ostE < 50;
            con2E.Name = "Con2e";

            var con3E = ostE > REF(ostE, 1);
            con3E.Name = "Con3e";

            var con4E = ostE < REF(ostE, 1);
            con4E.Name = "Con4e";

            var con1F = ostF >= 50;
            con1F.Name = "Con1f";

            var con2F = ostF < 50;
            con2F.Name = "Con2f";

            var con3F = ostF > REF(ostF, 1);
            con3F.Name = "Con3f";

            var con4F = ostF < REF(ostF, 1);
            con4F.Name = "Con4f";

            var con1G = ostG >= 50;
            con1G.Name = "Con1g";

            var con2G = ostG < 50;
            con2G.Name = "Con2g";

            var con3G = ostG > REF(ostG, 1);
            con3G.Name = "Con3g";

            var con4G = ostG < REF(ostG, 1);
            con4G.Name = "Con4g";

            // Tests for composite H. The threshold of 50 is fixed, not taken from the composite's
            // own average or bands.
            var con1H = ostH >= 50;
            con1H.Name = "Con1h";

            var con2H = ostH < 50;
            con2H.Name = "Con2h";

            var con3H = ostH > REF(ostH, 1);
            con3H.Name = "Con3h";

            var con4H = ostH < REF(ostH, 1);
            con4H.Name = "Con4h";

            var con1I = ostI >= 50;
            con1I.Name = "Con1i";

            var con2I = ostI < 50;
            con2I.Name = "Con2i";

            var con3I = ostI > REF(ostI, 1);
            con3I.Name = "Con3i";

            var con4I = ostI < REF(ostI, 1);
            con4I.Name = "Con4i";

            var con1J = ostJ >= 50;
            con1J.Name = "Con1j";

            var con2J = ostJ < 50;
            con2J.Name = "Con2j";

            var con3J = ostJ > REF(ostJ, 1);
            con3J.Name = "Con3j";

            var con4J = ostJ < REF(ostJ, 1);
            con4J.Name = "Con4j";

            var con1K = ostK >= 50;
            con1K.Name = "Con1k";

            var con2K = ostK < 50;
            con2K.Name = "Con2k";

            var con3K = ostK > REF(ostK, 1);
            con3K.Name = "Con3k";

            var con4K = ostK < REF(ostK, 1);
            con4K.Name = "Con4k";

            var con1L = ostL >= 50;
            con1L.Name = "Con1l";

            var con2L = ostL < 50;
            con2L.Name = "Con2l";

            var con3L = ostL > REF(ostL, 1);
            con3L.Name = "Con3l";

            var con4L = ostL < REF(ostL, 1);
            con4L.Name = "Con4l";

            var con1M = ostM >= 50;
            con1M.Name = "Con1m";

            var con2M = ostM < 50;
            con2M.Name = "Con2m";

            var con3M = ostM > REF(ostM, 1);
            con3M.Name = "Con3m";

            var con4M = ostM < REF(ostM, 1);
            con4M.Name = "Con4m";

            // Tests for composite N, again at 50 and one bar back.
            var con1N = ostN >= 50;
            con1N.Name = "Con1n";

            var con2N = ostN < 50;
            con2N.Name = "Con2n";

            var con3N = ostN > REF(ostN, 1);
            con3N.Name = "Con3n";

            var con4N = ostN < REF(ostN, 1);
            con4N.Name = "Con4n";

            var con1O = ostO >= 50;
            con1O.Name = "Con1o";

            var con2O = ostO < 50;
            con2O.Name = "Con2o";

            var con3O = ostO > REF(ostO, 1);
            con3O.Name = "Con3o";

            var con4O = ostO < REF(ostO, 1);
            con4O.Name = "Con4o";

            var con1P = ostP >= 50;
            con1P.Name = "Con1p";

            var con2P = ostP < 50;
            con2P.Name = "Con2p";

            var con3P = ostP > REF(ostP, 1);
            con3P.Name = "Con3p";

            var con4P = ostP < REF(ostP, 1);
            con4P.Name = "Con4p";

            var con1Q = ostQ >= 50;
            con1Q.Name = "Con1q";

            var con2Q = ostQ < 50;
            con2Q.Name = "Con2q";

            var con3Q = ostQ > REF(ostQ, 1);
            con3Q.Name = "Con3q";

            var con4Q = ostQ < REF(ostQ, 1);
            con4Q.Name = "Con4q";

            var con1R = ostR >= 50;
            con1R.Name = "Con1r";

            var con2R = ostR < 50;
            con2R.Name = "Con2r";

            var con3R = ostR > REF(ostR, 1);
            con3R.Name = "Con3r";

            var con4R = ostR < REF(ostR, 1);
            con4R.Name = "Con4r";

            var con1S = ostS >= 50;
            con1S.Name = "Con1s";

            var con2S = ostS < 50;
            con2S.Name = "Con2s";

            var con3S = ostS > REF(ostS, 1);
            con3S.Name = "Con3s";

            var con4S = ostS < REF(ostS, 1);
            con4S.Name = "Con4s";

            // Scores the state of composite A. It gives 2 when at or above 50 and rising, 1 when
            // at or above 50 and falling, −2 when below 50 and falling, and −1 when below 50 and
            // rising. Since con1 and con2 exclude each other, and so do con3 and con4, at most one
            // of the four scores is nonzero on a bar.
            var bullRiseA = IF(con1A & con3A, 2, 0);
            bullRiseA.Name = "BullRisea";

            var bullFallA = IF(con1A & con4A, 1, 0);
            bullFallA.Name = "BullFalla";

            // The bearish scores are negative, so adding them to the bullish ones in wave gives
            // one signed value per bar.
            var bearFallA = IF(con2A & con4A, -2, 0);
            bearFallA.Name = "BearFalla";

            var bearRiseA = IF(con2A & con3A, -1, 0);
            bearRiseA.Name = "BearRisea";

            var bullRiseB = IF(con1B & con3B, 2, 0);
            bullRiseB.Name = "BullRiseb";

            var bullFallB = IF(con1B & con4B, 1, 0);
            bullFallB.Name = "BullFallb";

            var bearFallB = IF(con2B & con4B, -2, 0);
            bearFallB.Name = "BearFallb";

            var bearRiseB = IF(con2B & con3B, -1, 0);
            bearRiseB.Name = "BearRiseb";

            var bullRiseC = IF(con1C & con3C, 2, 0);
            bullRiseC.Name = "BullRisec";

            var bullFallC = IF(con1C & con4C, 1, 0);
            bullFallC.Name = "BullFallc";

            var bearFallC = IF(con2C & con4C, -2, 0);
            bearFallC.Name = "BearFallc";

            var bearRiseC = IF(con2C & con3C, -1, 0);
            bearRiseC.Name = "BearRisec";

            // Scores for composite D. The same four values 2, 1, −2, −1 apply to every letter.
            var bullRiseD = IF(con1D & con3D, 2, 0);
            bullRiseD.Name = "BullRised";

            var bullFallD = IF(con1D & con4D, 1, 0);
            bullFallD.Name = "BullFalld";

            var bearFallD = IF(con2D & con4D, -2, 0);
            bearFallD.Name = "BearFalld";

            var bearRiseD = IF(con2D & con3D, -1, 0);
            bearRiseD.Name = "BearRised";

            var bullRiseE = IF(con1E & con3E, 2, 0);
            bullRiseE.Name = "BullRisee";

            var bullFallE = IF(con1E & con4E, 1, 0);
            bullFallE.Name = "BullFalle";

            var bearFallE = IF(con2E & con4E, -2, 0);
            bearFallE.Name = "BearFalle";

            var bearRiseE = IF(con2E & con3E, -1, 0);
            bearRiseE.Name = "BearRisee";

            var bullRiseF = IF(con1F & con3F, 2, 0);
            bullRiseF.Name = "BullRisef";

            var bullFallF = IF(con1F & con4F, 1, 0);
            bullFallF.Name = "BullFallf";

            var bearFallF = IF(con2F & con4F, -2, 0);
            bearFallF.Name = "BearFallf";

            var bearRiseF = IF(con2F & con3F, -1, 0);
            bearRiseF.Name = "BearRisef";

            var bullRiseG = IF(con1G & con3G, 2, 0);
            bullRiseG.Name = "BullRiseg";

            var bullFallG = IF(con1G & con4G, 1, 0);
            bullFallG.Name = "BullFallg";

            var bearFallG = IF(con2G & con4G, -2, 0);
            bearFallG.Name = "BearFallg";

            var bearRiseG = IF(con2G & con3G, -1, 0);
            bearRiseG.Name = "BearRiseg";

            var bullRiseH = IF(con1H & con3H, 2, 0);
            bullRiseH.Name = "BullRiseh";

            var bullFallH = IF(con1H & con4H, 1, 0);
            bullFallH.Name = "BullFallh";

            var bearFallH = IF(con2H & con4H, -2, 0);
            bearFallH.Name = "BearFallh";

            var bearRiseH = IF(con2H & con3H, -1, 0);
            bearRiseH.Name = "BearRiseh";

            // Scores for composite I. A bar where the composite repeats its last value gives 0 in
            // all four.
            var bullRiseI = IF(con1I & con3I, 2, 0);
            bullRiseI.Name = "BullRisei";

            var bullFallI = IF(con1I & con4I, 1, 0);
            bullFallI.Name = "BullFalli";

            var bearFallI = IF(con2I & con4I, -2, 0);
            bearFallI.Name = "BearFalli";

            var bearRiseI = IF(con2I & con3I, -1, 0);
            bearRiseI.Name = "BearRisei";

            var bullRiseJ = IF(con1J & con3J, 2, 0);
            bullRiseJ.Name = "BullRisej";

            var bullFallJ = IF(con1J & con4J, 1, 0);
            bullFallJ.Name = "BullFallj";

            var bearFallJ = IF(con2J & con4J, -2, 0);
            bearFallJ.Name = "BearFallj";

            var bearRiseJ = IF(con2J & con3J, -1, 0);
            bearRiseJ.Name = "BearRisej";

            var bullRiseK = IF(con1K & con3K, 2, 0);
            bullRiseK.Name = "BullRisek";

            var bullFallK = IF(con1K & con4K, 1, 0);
            bullFallK.Name = "BullFallk";

            var bearFallK = IF(con2K & con4K, -2, 0);
            bearFallK.Name = "BearFallk";

            var bearRiseK = IF(con2K & con3K, -1, 0);
            bearRiseK.Name = "BearRisek";

            var bullRiseL = IF(con1L & con3L, 2, 0);
            bullRiseL.Name = "BullRisel";

            var bullFallL = IF(con1L & con4L, 1, 0);
            bullFallL.Name = "BullFalll";

            var bearFallL = IF(con2L & con4L, -2, 0);
            bearFallL.Name = "BearFalll";

            var bearRiseL = IF(con2L & con3L, -1, 0);
            bearRiseL.Name = "BearRisel";

            var bullRiseM = IF(con1M & con3M, 2, 0);
            bullRiseM.Name = "BullRisem";

            var bullFallM = IF(con1M & con4M, 1, 0);
            bullFallM.Name = "BullFallm";

            var bearFallM = IF(con2M & con4M, -2, 0);
            bearFallM.Name = "BearFallm";

            var bearRiseM = IF(con2M & con3M, -1, 0);
            bearRiseM.Name = "BearRisem";

            var bullRiseN = IF(con1N & con3N, 2, 0);
            bullRiseN.Name = "BullRisen";

            var bullFallN = IF(con1N & con4N, 1, 0);
            bullFallN.Name = "BullFalln";

            var bearFallN = IF(con2N & con4N, -2, 0);
            bearFallN.Name = "BearFalln";

            var bearRiseN = IF(con2N & con3N, -1, 0);
            bearRiseN.Name = "BearRisen";

            var bullRiseO = IF(con1O & con3O, 2, 0);
            bullRiseO.Name = "BullRiseo";

            var bullFallO = IF(con1O & con4O, 1, 0);
            bullFallO.Name = "BullFallo";

            var bearFallO = IF(con2O & con4O, -2, 0);
            bearFallO.Name = "BearFallo";

            var bearRiseO = IF(con2O & con3O, -1, 0);
            bearRiseO.Name = "BearRiseo";

            // Scores for composite P. Only the blank-line spacing differs from the letters above;
            // the tests and values are the same.
            var bullRiseP = IF(con1P & con3P, 2, 0);
            bullRiseP.Name = "BullRisep";
            var bullFallP = IF(con1P & con4P, 1, 0);

            bullFallP.Name = "BullFallp";
            var bearFallP = IF(con2P & con4P, -2, 0);
            bearFallP.Name = "BearFallp";
            var bearRiseP = IF(con2P & con3P, -1, 0);

            bearRiseP.Name = "BearRisep";

            var bullRiseQ = IF(con1Q & con3Q, 2, 0);
            bullRiseQ.Name = "BullRiseq";
            var bullFallQ = IF(con1Q & con4Q, 1, 0);

            bullFallQ.Name = "BullFallq";
            var bearFallQ = IF(con2Q & con4Q, -2, 0);
            bearFallQ.Name = "BearFallq";
            var bearRiseQ = IF(con2Q & con3Q, -1, 0);

            bearRiseQ.Name = "BearRiseq";

            var bullRiseR = IF(con1R & con3R, 2, 0);
            bullRiseR.Name = "BullRiser";
            var bullFallR = IF(con1R & con4R, 1, 0);

            bullFallR.Name = "BullFallr";
            var bearFallR = IF(con2R & con4R, -2, 0);
            bearFallR.Name = "BearFallr";
            var bearRiseR = IF(con2R & con3R, -1, 0);

            bearRiseR.Name = "BearRiser";

            // Scores for the shortest composite, S, which changes direction most often and so
            // switches score most often.
            var bullRiseS = IF(con1S & con3S, 2, 0);
            bullRiseS.Name = "BullRises";
            var bullFallS = IF(con1S & con4S, 1, 0);

            bullFallS.Name = "BullFalls";
            var bearFallS = IF(con2S & con4S, -2, 0);
            bearFallS.Name = "BearFalls";
            var bearRiseS = IF(con2S & con3S, -1, 0);

            bearRiseS.Name = "BearRises";
            // Adds the four scores into one value per bar. For example, a composite at 62 that
            // rose from 58 gives 2 + 0 + 0 + 0 = 2, and one at 41 that fell from 44 gives −2. An
            // unchanged composite gives 0, so wave takes one of 2, 1, 0, −1, −2.
            var waveA = bullRiseA + bullFallA + bearFallA + bearRiseA;
            waveA.Name = "Wavea";
            var waveB = bullRiseB + bullFallB + bearFallB + bearRiseB;

            waveB.Name = "Waveb";
            var waveC = bullRiseC + bullFallC + bearFallC + bearRiseC;
            waveC.Name = "Wavec";

            var waveD = bullRiseD + bullFallD + bearFallD + bearRiseD;
            waveD.Name = "Waved";

            var waveE = bullRiseE + bullFallE + bearFallE + bearRiseE;
            waveE.Name = "Wavee";

            var waveF = bullRiseF + bullFallF + bearFallF + bearRiseF;
            waveF.Name = "Wavef";


            var waveG = bullRiseG + bullFallG + bearFallG + bearRiseG;
            waveG.Name = "Waveg";

            // Combined score for composite H, built the same way from its own four scores.
            var waveH = bullRiseH + bullFallH + bearFallH + bearRiseH;
            waveH.Name = "Waveh";

            var waveI = bullRiseI + bullFallI + bearFallI + bearRiseI;
            waveI.Name = "Wavei";

            var waveJ = bullRiseJ + bullFallJ + bearFallJ + bearRiseJ;
            waveJ.Name = "Wavej";

            var waveK = bullRiseK + bullFallK + bearFallK + bearRiseK;
            waveK.Name = "Wavek";

            var waveL = bullRiseL + bullFallL + bearFallL + bearRiseL;
            waveL.Name = "Wavel";

            var waveM = bullRiseM + bullFallM + bearFallM + bearRiseM;
            waveM.Name = "Wavem";

            var waveN = bullRiseN + bullFallN + bearFallN + bearRiseN;
            waveN.Name = "Waven";

            var waveO = bullRiseO + bullFallO + bearFallO + bearRiseO;
            waveO.Name = "Waveo";

            var waveP = bullRiseP + bullFallP + bearFallP + bearRiseP;
            waveP.Name = "Wavep";

            var waveQ = bullRiseQ + bullFallQ + bearFallQ + bearRiseQ;
            waveQ.Name = "Waveq";

            var waveR = bullRiseR + bullFallR + bearFallR + bearRiseR;
            waveR.Name = "Waver";

            var waveS = bullRiseS + bullFallS + bearFallS + bearRiseS;
            waveS.Name = "Waves";

            // Shifts wave A back by 1 to 4 bars, so a bar's output also carries the scores of the
            // four bars before it. Over the first bars of data there is no earlier value to shift
            // in.
            var R1waveA = REF(waveA, 1);
            R1waveA.Name = "R1Wavea";

            var R2waveA = REF(waveA, 2);
            R2waveA.Name = "R2Wavea";

            var R3waveA = REF(waveA, 3);
            R3waveA.Name = "R3Wavea";

            var R4waveA = REF(waveA, 4);
            R4waveA.Name = "R4Wavea";

            var R1waveB = REF(waveB, 1);
            R1waveB.Name = "R1Waveb";

            var R2waveB = REF(waveB, 2);
            R2waveB.Name = "R2Waveb";

            var R3waveB = REF(waveB, 3);
            R3waveB.Name = "R3Waveb";

            var R4waveB = REF(waveB, 4);
            R4waveB.Name = "R4Waveb";

            var R1waveC = REF(waveC, 1);
            R1waveC.Name = "R1Wavec";

            var R2waveC = REF(waveC, 2);
            R2waveC.Name = "R2Wavec";

            var R3waveC = REF(waveC, 3);
            R3waveC.Name = "R3Wavec";

            var R4waveC = REF(waveC, 4);
            R4waveC.Name = "R4Wavec";

            // Lags 1 to 4 of wave D. Every letter gets the same four lags and no more.
            var R1waveD = REF(waveD, 1);
            R1waveD.Name = "R1Waved";


            var R2waveD = REF(waveD, 2);
            R2waveD.Name = "R2Waved";

            var R3waveD = REF(waveD, 3);
            R3waveD.Name = "R3Waved";

            var R4waveD = REF(waveD, 4);
            R4waveD.Name = "R4Waved";

            var R1waveE = REF(waveE, 1);
            R1waveE.Name = "R1Wavee";


            var R2waveE = REF(waveE, 2);
            R2waveE.Name = "R2Wavee";

            var R3waveE = REF(waveE, 3);
            R3waveE.Name = "R3Wavee";

            var R4waveE = REF(waveE, 4);
            R4waveE.Name = "R4Wavee";

            var R1waveF = REF(waveF, 1);
            R1waveF.Name = "R1Wavef";


            var R2waveF = REF(waveF, 2);
            R2waveF.Name = "R2Wavef";

            var R3waveF = REF(waveF, 3);
            R3waveF.Name = "R3Wavef";

            var R4waveF = REF(waveF, 4);
            R4waveF.Name = "R4Wavef";

            var R1waveG = REF(waveG, 1);
            R1waveG.Name = "R1Waveg";


            var R2waveG = REF(waveG, 2);
            R2waveG.Name = "R2Waveg";

            var R3waveG = REF(waveG, 3);
            R3waveG.Name = "R3Waveg";

            var R4waveG = REF(waveG, 4);
            R4waveG.Name = "R4Waveg";

            var R1waveH = REF(waveH, 1);
            R1waveH.Name = "R1Waveh";


            var R2waveH = REF(waveH, 2);
            R2waveH.Name = "R2Waveh";

            var R3waveH = REF(waveH, 3);
            R3waveH.Name = "R3Waveh";

            var R4waveH = REF(waveH, 4);
            R4waveH.Name = "R4Waveh";

            var R1waveI = REF(waveI, 1);
            R1waveI.Name = "R1Wavei";


            var R2waveI = REF(waveI, 2);
            R2waveI.Name = "R2Wavei";

            var R3waveI = REF(waveI, 3);
            R3waveI.Name = "R3Wavei";

            var R4waveI = REF(waveI, 4);
            R4waveI.Name = "R4Wavei";

            var R1waveJ = REF(waveJ, 1);
            R1waveJ.Name = "R1Wavej";


            var R2waveJ = REF(waveJ, 2);
            R2waveJ.Name = "R2Wavej";

            var R3waveJ = REF(waveJ, 3);
            R3waveJ.Name = "R3Wavej";

            var R4waveJ = REF(waveJ, 4);
            R4waveJ.Name = "R4Wavej";


            var R1waveK = REF(waveK, 1);
            R1waveK.Name = "R1Wavek";


            var R2waveK = REF(waveK, 2);
            R2waveK.Name = "R2Wavek";

            var R3waveK = REF(waveK, 3);
            R3waveK.Name = "R3Wavek";

            var R4waveK = REF(waveK, 4);
            R4waveK.Name = "R4Wavek";

            // Lags of wave L. Near the start of the data these lags have no earlier bar to draw
            // from, like the others.
            var R1waveL = REF(waveL, 1);
            R1waveL.Name = "R1Wavel";


            var R2waveL = REF(waveL, 2);
            R2waveL.Name = "R2Wavel";

            var R3waveL = REF(waveL, 3);
            R3waveL.Name = "R3Wavel";

            var R4waveL = REF(waveL, 4);
            R4waveL.Name = "R4Wavel";

            var R1waveM = REF(waveM, 1);
            R1waveM.Name = "R1Wavem";


            var R2waveM = REF(waveM, 2);
            R2waveM.Name = "R2Wavem";

            var R3waveM = REF(waveM, 3);
            R3waveM.Name = "R3Wavem";

            var R4waveM = REF(waveM, 4);
            R4waveM.Name = "R4Wavem";


            var R1waveN = REF(waveN, 1);
            R1waveN.Name = "R1Waven";


            var R2waveN = REF(waveN, 2);
            R2waveN.Name = "R2Waven";

            var R3waveN = REF(waveN, 3);
            R3waveN.Name = "R3Waven";

            var R4waveN = REF(waveN, 4);
            R4waveN.Name = "R4Waven";

            var R1waveO = REF(waveO, 1);
            R1waveO.Name = "R1Waveo";


            var R2waveO = REF(waveO, 2);
            R2waveO.Name = "R2Waveo";

            var R3waveO = REF(waveO, 3);
            R3waveO.Name = "R3Waveo";

            var R4waveO = REF(waveO, 4);
            R4waveO.Name = "R4Waveo";

            var R1waveP = REF(waveP, 1);
            R1waveP.Name = "R1Wavep";


            var R2waveP = REF(waveP, 2);
            R2waveP.Name = "R2Wavep";

            var R3waveP = REF(waveP, 3);
            R3waveP.Name = "R3Wavep";

            var R4waveP = REF(waveP, 4);
            R4waveP.Name = "R4Wavep";


            var R1waveQ = REF(waveQ, 1);
            R1waveQ.Name = "R1Waveq";


            var R2waveQ = REF(waveQ, 2);
            R2waveQ.Name = "R2Waveq";

            var R3waveQ = REF(waveQ, 3);
            R3waveQ.Name = "R3Waveq";

            var R4waveQ = REF(waveQ, 4);
            R4waveQ.Name = "R4Waveq";

            var R1waveR = REF(waveR, 1);
            R1waveR.Name = "R1Waver";


            var R2waveR = REF(waveR, 2);
            R2waveR.Name = "R2Waver";

            var R3waveR = REF(waveR, 3);
            R3waveR.Name = "R3Waver";

            var R4waveR = REF(waveR, 4);
            R4waveR.Name = "R4Waver";

            // Lags of wave S, the last of the nineteen sets of four.
            var R1waveS = REF(waveS, 1);
            R1waveS.Name = "R1Waves";


            var R2waveS = REF(waveS, 2);
            R2waveS.Name = "R2Waves";

            var R3waveS = REF(waveS, 3);
            R3waveS.Name = "R3Waves";

            var R4waveS = REF(waveS, 4);
            R4waveS.Name = "R4Waves";

            // Marks the bar where composite A crosses its signal line: 1 when it crosses above, −1
            // when it crosses below, 0 otherwise. The upward test runs first, but the two cannot
            // both hold on the same bar, so the order does not change the result.
            var sigA = IF(CROSSABOVE(ostA, oAvgA), 1, IF(CROSSBELOW(ostA, oAvgA), -1, 0));
            sigA.Name = "Siga";

            var sigB = IF(CROSSABOVE(ostB, oAvgB), 1, IF(CROSSBELOW(ostB, oAvgB), -1, 0));
            sigB.Name = "Sigb";

            var sigC = IF(CROSSABOVE(ostC, oAvgC), 1, IF(CROSSBELOW(ostC, oAvgC), -1, 0));
            sigC.Name = "Sigc";

            var sigD = IF(CROSSABOVE(ostD, oAvgD), 1, IF(CROSSBELOW(ostD, oAvgD), -1, 0));
            sigD.Name = "Sigd";

            var sigE = IF(CROSSABOVE(ostE, oAvgE), 1, IF(CROSSBELOW(ostE, oAvgE), -1, 0));
            sigE.Name = "Sige";

            var sigF = IF(CROSSABOVE(ostF, oAvgF), 1, IF(CROSSBELOW(ostF, oAvgF), -1, 0));
            sigF.Name = "Sigf";

            var sigG = IF(CROSSABOVE(ostG, oAvgG), 1, IF(CROSSBELOW(ostG, oAvgG), -1, 0));
            sigG.Name = "Sigg";

            var sigH = IF(CROSSABOVE(ostH, oAvgH), 1, IF(CROSSBELOW(ostH, oAvgH), -1, 0));
            sigH.Name = "Sigh";

            var sigI = IF(CROSSABOVE(ostI, oAvgI), 1, IF(CROSSBELOW(ostI, oAvgI), -1, 0));
            sigI.Name = "Sigi";

            var sigJ = IF(CROSSABOVE(ostJ, oAvgJ), 1, IF(CROSSBELOW(ostJ, oAvgJ), -1, 0));
            sigJ.Name = "Sigj";

            var sigK = IF(CROSSABOVE(ostK, oAvgK), 1, IF(CROSSBELOW(ostK, oAvgK), -1, 0));
            sigK.Name = "Sigk";

            var sigL = IF(CROSSABOVE(ostL, oAvgL), 1, IF(CROSSBELOW(ostL, oAvgL), -1, 0));
            sigL.Name = "Sigl";

            var sigM = IF(CROSSABOVE(ostM, oAvgM), 1, IF(CROSSBELOW(ostM, oAvgM), -1, 0));
            sigM.Name = "Sigm";

            // Cross marker for composite N. Bars without a crossing read 0, so this series is
            // sparse while sig2 holds a value on every bar.
            var sigN = IF(CROSSABOVE(ostN, oAvgN), 1, IF(CROSSBELOW(ostN, oAvgN), -1, 0));
            sigN.Name = "Sign";

            var sigO = IF(CROSSABOVE(ostO, oAvgO), 1, IF(CROSSBELOW(ostO, oAvgO), -1, 0));
            sigO.Name = "Sigo";

            var sigP = IF(CROSSABOVE(ostP, oAvgP), 1, IF(CROSSBELOW(ostP, oAvgP), -1, 0));
            sigP.Name = "Sigp";

            var sigQ = IF(CROSSABOVE(ostQ, oAvgQ), 1, IF(CROSSBELOW(ostQ, oAvgQ), -1, 0));
            sigQ.Name = "Sigq";

            var sigR = IF(CROSSABOVE(ostR, oAvgR), 1, IF(CROSSBELOW(ostR, oAvgR), -1, 0));
            sigR.Name = "Sigr";

            var sigS = IF(CROSSABOVE(ostS, oAvgS), 1, IF(CROSSBELOW(ostS, oAvgS), -1, 0));
            sigS.Name = "Sigs";

            // Gives 1 whenever the composite is at or above its signal line and 0 otherwise, so a
            // tie counts as 1. Unlike sig, this holds its value for as long as the relation lasts.
            var sig2A = IF(ostA >= oAvgA, 1, 0);
            sig2A.Name = "Sig2a";

            var sig2B = IF(ostB >= oAvgB, 1, 0);
            sig2B.Name = "Sig2b";

            var sig2C = IF(ostC >= oAvgC, 1, 0);
            sig2C.Name = "Sig2c";

            var sig2D = IF(ostD >= oAvgD, 1, 0);
            sig2D.Name = "Sig2d";

            var sig2E = IF(ostE >= oAvgE, 1, 0);
            sig2E.Name = "Sig2e";

            var sig2F = IF(ostF >= oAvgF, 1, 0);
            sig2F.Name = "Sig2f";

            var sig2G = IF(ostG >= oAvgG, 1, 0);
            sig2G.Name = "Sig2g";

            var sig2H = IF(ostH >= oAvgH, 1, 0);
            sig2H.Name = "Sig2h";

            var sig2I = IF(ostI >= oAvgI, 1, 0);
            sig2I.Name = "Sig2i";

            var sig2J = IF(ostJ >= oAvgJ, 1, 0);
            sig2J.Name = "Sig2j";

            var sig2K = IF(ostK >= oAvgK, 1, 0);
            sig2K.Name = "Sig2k";

            var sig2L = IF(ostL >= oAvgL, 1, 0);
            sig2L.Name = "Sig2l";

            // Level flag for composite M, built the same way.
            var sig2M = IF(ostM >= oAvgM, 1, 0);
            sig2M.Name = "Sig2m";

            var sig2N = IF(ostN >= oAvgN, 1, 0);
            sig2N.Name = "Sig2n";

            var sig2O = IF(ostO >= oAvgO, 1, 0);
            sig2O.Name = "Sig2o";

            var sig2P = IF(ostP >= oAvgP, 1, 0);
            sig2P.Name = "Sig2p";

            var sig2Q = IF(ostQ >= oAvgQ, 1, 0);
            sig2Q.Name = "Sig2q";

            var sig2R = IF(ostR >= oAvgR, 1, 0);
            sig2R.Name = "Sig2r";

            var sig2S = IF(ostS >= oAvgS, 1, 0);
            sig2S.Name = "Sig2s";

            // Upper band edge: the composite's 34-bar mean plus 1.3185 times its 34-bar standard
            // deviation. With a mean of 50 and a deviation of 10, the edge sits at 63.185.
            var uZa = MA(ostA, 34) + 1.3185 * STD(ostA, 34);
            uZa.Name = "UZa";

            // Lower band edge with the same factor, so the two edges sit the same distance from
            // the mean. For the example above it sits at 36.815. A composite that stays flat for
            // 34 bars has no spread, and both edges meet at the mean.
            var lZa = MA(ostA, 34) - 1.3185 * STD(ostA, 34);
            lZa.Name = "LZa";

            var uZb = MA(ostB, 34) + 1.3185 * STD(ostB, 34);
            uZb.Name = "UZb";

            var lZb = MA(ostB, 34) - 1.3185 * STD(ostB, 34);
            lZb.Name = "LZb";


            var uZc = MA(ostC, 34) + 1.3185 * STD(ostC, 34);
            uZc.Name = "UZc";

            var lZc = MA(ostC, 34) - 1.3185 * STD(ostC, 34);
            lZc.Name = "LZc";


            var uZd = MA(ostD, 34) + 1.3185 * STD(ostD, 34);
            uZd.Name = "UZd";

            var lZd = MA(ostD, 34) - 1.3185 * STD(ostD, 34);
            lZd.Name = "LZd";


            var uZe = MA(ostE, 34) + 1.3185 * STD(ostE, 34);
            uZe.Name = "UZe";

            var lZe = MA(ostE, 34) - 1.3185 * STD(ostE, 34);
            lZe.Name = "LZe";


            var uZf = MA(ostF, 34) + 1.3185 * STD(ostF, 34);
            uZf.Name = "UZf";

            var lZf = MA(ostF, 34) - 1.3185 * STD(ostF, 34);
            lZf.Name = "LZf";


            var uZg = MA(ostG, 34) + 1.3185 * STD(ostG, 34);
            uZg.Name = "UZg";

            var lZg = MA(ostG, 34) - 1.3185 * STD(ostG, 34);
            lZg.Name = "LZg";


            // Band edges for composite H, using the same 34-bar span and factor as every other
            // letter.
            var uZh = MA(ostH, 34) + 1.3185 * STD(ostH, 34);
            uZh.Name = "UZh";

            var lZh = MA(ostH, 34) - 1.3185 * STD(ostH, 34);
            lZh.Name = "LZh";


            var uZi = MA(ostI, 34) + 1.3185 * STD(ostI, 34);
            uZi.Name = "UZi";

            var lZi = MA(ostI, 34) - 1.3185 * STD(ostI, 34);
            lZi.Name = "LZi";


            var uZj = MA(ostJ, 34) + 1.3185 * STD(ostJ, 34);
            uZj.Name = "UZj";

            var lZj = MA(ostJ, 34) - 1.3185 * STD(ostJ, 34);
            lZj.Name = "LZj";


            var uZk = MA(ostK, 34) + 1.3185 * STD(ostK, 34);
            uZk.Name = "UZk";

            var lZk = MA(ostK, 34) - 1.3185 * STD(ostK, 34);
            lZk.Name = "LZk";


            var uZl = MA(ostL, 34) + 1.3185 * STD(ostL, 34);
            uZl.Name = "UZl";

            var lZl = MA(ostL, 34) - 1.3185 * STD(ostL, 34);
            lZl.Name = "LZl";


            var uZm = MA(ostM, 34) + 1.3185 * STD(ostM, 34);
            uZm.Name = "UZm";

            var lZm = MA(ostM, 34) - 1.3185 * STD(ostM, 34);
            lZm.Name = "LZm";


            var uZn = MA(ostN, 34) + 1.3185 * STD(ostN, 34);
            uZn.Name = "UZn";

            var lZn = MA(ostN, 34) - 1.3185 * STD(ostN, 34);
            lZn.Name = "LZn";


            var uZo = MA(ostO, 34) + 1.3185 * STD(ostO, 34);
            uZo.Name = "UZo";

            var lZo = MA(ostO, 34) - 1.3185 * STD(ostO, 34);
            lZo.Name = "LZo";


            var uZp = MA(ostP, 34) + 1.3185 * STD(ostP, 34);
            uZp.Name = "UZp";

            var lZp = MA(ostP, 34) - 1.3185 * STD(ostP, 34);
            lZp.Name = "LZp";


            var uZq = MA(ostQ, 34) + 1.3185 * STD(ostQ, 34);
            uZq.Name = "UZq";

            var lZq = MA(ostQ, 34) - 1.3185 * STD(ostQ, 34);
            lZq.Name = "LZq";


            var uZr = MA(ostR, 34) + 1.3185 * STD(ostR, 34);
            uZr.Name = "UZr";

            var lZr = MA(ostR, 34) - 1.3185 * STD(ostR, 34);
            lZr.Name = "LZr";


            // Band edges for composite S. Changing 34 or 1.3185 in one pair changes only that
            // letter's bands.
            var uZs = MA(ostS, 34) + 1.3185 * STD(ostS, 34);
            uZs.Name = "UZs";

            var lZs = MA(ostS, 34) - 1.3185 * STD(ostS, 34);
            lZs.Name = "LZs";

            // Gives 1 above the upper edge and −1 below the lower edge. A value inside the band,
            // or exactly on an edge, gives 0 because both tests are strict.
            var zoneA = IF(ostA > uZa, 1, IF(ostA < lZa, -1, 0));
            zoneA.Name = "Zonea";

            var zoneB = IF(ostB > uZb, 1, IF(ostB < lZb, -1, 0));
            zoneB.Name = "Zoneb";

            var zoneC = IF(ostC > uZc, 1, IF(ostC < lZc, -1, 0));
            zoneC.Name = "Zonec";

            var zoneD = IF(ostD > uZd, 1, IF(ostD < lZd, -1, 0));
            zoneD.Name = "Zoned";

            var zoneE = IF(ostE > uZe, 1, IF(ostE < lZe, -1, 0));
            zoneE.Name = "Zonee";



            var zoneF = IF(ostF > uZf, 1, IF(ostF < lZf, -1, 0));
            zoneF.Name = "Zonef";

            var zoneG = IF(ostG > uZg, 1, IF(ostG < lZg, -1, 0));
            zoneG.Name = "Zoneg";

            var zoneH = IF(ostH > uZh, 1, IF(ostH < lZh, -1, 0));
            zoneH.Name = "Zoneh";

            var zoneI = IF(ostI > uZi, 1, IF(ostI < lZi, -1, 0));
            zoneI.Name = "Zonei";

            var zoneJ = IF(ostJ > uZj, 1, IF(ostJ < lZj, -1, 0));
            zoneJ.Name = "Zonej";



            var zoneK = IF(ostK > uZk, 1, IF(ostK < lZk, -1, 0));
            zoneK.Name = "Zonek";

            var zoneL = IF(ostL > uZl, 1, IF(ostL < lZl, -1, 0));
            zoneL.Name = "Zonel";

            var zoneM = IF(ostM > uZm, 1, IF(ostM < lZm, -1, 0));
            zoneM.Name = "Zonem";

            // Zone for composite N, built the same way as the others.
            var zoneN = IF(ostN > uZn, 1, IF(ostN < lZn, -1, 0));
            zoneN.Name = "Zonen";



            var zoneO = IF(ostO > uZo, 1, IF(ostO < lZo, -1, 0));
            zoneO.Name = "Zoneo";



            var zoneP = IF(ostP > uZp, 1, IF(ostP < lZp, -1, 0));
            zoneP.Name = "Zonep";



            var zoneQ = IF(ostQ > uZq, 1, IF(ostQ < lZq, -1, 0));
            zoneQ.Name = "Zoneq";

            var zoneR = IF(ostR > uZr, 1, IF(ostR < lZr, -1, 0));
            zoneR.Name = "Zoner";

            var zoneS = IF(ostS > uZs, 1, IF(ostS < lZs, -1, 0));
            zoneS.Name = "Zones";

            // Reports crossings of the band edges, tested in order: up through the lower edge
            // gives 1, up through the upper edge gives 2, down through the upper edge gives −1,
            // down through the lower edge gives −2, and otherwise 0. The first test that holds
            // wins. So a single bar that jumps from below the lower edge to above the upper edge
            // returns 1, not 2.
            var ZXa = IF(CROSSABOVE(ostA, lZa), 1, IF(CROSSABOVE(ostA, uZa), 2, IF(CROSSBELOW(ostA, uZa), -1, IF(CROSSBELOW(ostA, lZa), -2, 0))));
            ZXa.Name = "ZXa";

            var ZXb = IF(CROSSABOVE(ostB, lZb), 1, IF(CROSSABOVE(ostB, uZb), 2, IF(CROSSBELOW(ostB, uZb), -1, IF(CROSSBELOW(ostB, lZb), -2, 0))));
            ZXb.Name = "ZXb";

            var ZXc = IF(CROSSABOVE(ostC, lZc), 1, IF(CROSSABOVE(ostC, uZc), 2, IF(CROSSBELOW(ostC, uZc), -1, IF(CROSSBELOW(ostC, lZc), -2, 0))));
            ZXc.Name = "ZXc";

            var ZXd = IF(CROSSABOVE(ostD, lZd), 1, IF(CROSSABOVE(ostD, uZd), 2, IF(CROSSBELOW(ostD, uZd), -1, IF(CROSSBELOW(ostD, lZd), -2, 0))));
            ZXd.Name = "ZXd";

            var ZXe = IF(CROSSABOVE(ostE, lZe), 1, IF(CROSSABOVE(ostE, uZe), 2, IF(CROSSBELOW(ostE, uZe), -1, IF(CROSSBELOW(ostE, lZe), -2, 0))));
            ZXe.Name = "ZXe";

            var ZXf = IF(CROSSABOVE(ostF, lZf), 1, IF(CROSSABOVE(ostF, uZf), 2, IF(CROSSBELOW(ostF, uZf), -1, IF(CROSSBELOW(ostF, lZf), -2, 0))));
            ZXf.Name = "ZXf";

            var ZXg = IF(CROSSABOVE(ostG, lZg), 1, IF(CROSSABOVE(ostG, uZg), 2, IF(CROSSBELOW(ostG, uZg), -1, IF(CROSSBELOW(ostG, lZg), -2, 0))));
            ZXg.Name = "ZXg";

            var ZXh = IF(CROSSABOVE(ostH, lZh), 1, IF(CROSSABOVE(ostH, uZh), 2, IF(CROSSBELOW(ostH, uZh), -1, IF(CROSSBELOW(ostH, lZh), -2, 0))));
            ZXh.Name = "ZXh";

            var ZXi = IF(CROSSABOVE(ostI, lZi), 1, IF(CROSSABOVE(ostI, uZi), 2, IF(CROSSBELOW(ostI, uZi), -1, IF(CROSSBELOW(ostI, lZi), -2, 0))));
            ZXi.Name = "ZXi";

            var ZXj = IF(CROSSABOVE(ostJ, lZj), 1, IF(CROSSABOVE(ostJ, uZj), 2, IF(CROSSBELOW(ostJ, uZj), -1, IF(CROSSBELOW(ostJ, lZj), -2, 0))));
            ZXj.Name = "ZXj";

            var ZXk = IF(CROSSABOVE(ostK, lZk), 1, IF(CROSSABOVE(ostK, uZk), 2, IF(CROSSBELOW(ostK, uZk), -1, IF(CROSSBELOW(ostK, lZk), -2, 0))));
            ZXk.Name = "ZXk";

            var ZXl = IF(CROSSABOVE(ostL, lZl), 1, IF(CROSSABOVE(ostL, uZl), 2, IF(CROSSBELOW(ostL, uZl), -1, IF(CROSSBELOW(ostL, lZl), -2, 0))));
            ZXl.Name = "ZXl";

            var ZXm = IF(CROSSABOVE(ostM, lZm), 1, IF(CROSSABOVE(ostM, uZm), 2, IF(CROSSBELOW(ostM, uZm), -1, IF(CROSSBELOW(ostM, lZm), -2, 0))));
            ZXm.Name = "ZXm";

            var ZXn = IF(CROSSABOVE(ostN, lZn), 1, IF(CROSSABOVE(ostN, uZn), 2, IF(CROSSBELOW(ostN, uZn), -1, IF(CROSSBELOW(ostN, lZn), -2, 0))));
            ZXn.Name = "ZXn";

            var ZXo = IF(CROSSABOVE(ostO, lZo), 1, IF(CROSSABOVE(ostO, uZo), 2, IF(CROSSBELOW(ostO, uZo), -1, IF(CROSSBELOW(ostO, lZo), -2, 0))));
            ZXo.Name = "ZXo";

            var ZXp = IF(CROSSABOVE(ostP, lZp), 1, IF(CROSSABOVE(ostP, uZp), 2, IF(CROSSBELOW(ostP, uZp), -1, IF(CROSSBELOW(ostP, lZp), -2, 0))));
            ZXp.Name = "ZXp";

            var ZXq = IF(CROSSABOVE(ostQ, lZq), 1, IF(CROSSABOVE(ostQ, uZq), 2, IF(CROSSBELOW(ostQ, uZq), -1, IF(CROSSBELOW(ostQ, lZq), -2, 0))));
            ZXq.Name = "ZXq";

            var ZXr = IF(CROSSABOVE(ostR, lZr), 1, IF(CROSSABOVE(ostR, uZr), 2, IF(CROSSBELOW(ostR, uZr), -1, IF(CROSSBELOW(ostR, lZr), -2, 0))));
            ZXr.Name = "ZXr";

            // Edge crossings for composite S, with the same test order as the others.
            var ZXs = IF(CROSSABOVE(ostS, lZs), 1, IF(CROSSABOVE(ostS, uZs), 2, IF(CROSSBELOW(ostS, uZs), -1, IF(CROSSBELOW(ostS, lZs), -2, 0))));
            ZXs.Name = "ZXs";

            // Collects the output series in a fixed order: the composites, the signal lines, the
            // four scores per letter, wave, the lags, sig, sig2, the band edges in
            // upper-then-lower pairs, zone and ZX. None of the p, a or con series appear here, so
            // they only feed later stages. Adding, removing or reordering entries changes the
            // position of every series after it in the package.
            return new FormulaPackage(new FormulaData[] { ostA,ostB,ostC,ostD,ostE,ostF,ostG,ostH,ostI,ostJ,ostK,ostL,ostM,ostN,ostO,ostP,ostQ,ostR,ostS,oAvgA,oAvgB,oAvgC,oAvgD,oAvgE,oAvgF,oAvgG,oAvgH,oAvgI,oAvgJ,oAvgK,oAvgL,oAvgM,oAvgN,oAvgO,oAvgP,oAvgQ,oAvgR,oAvgS,bullRiseA,bullFallA,bearFallA,bearRiseA,bullRiseB,bullFallB,bearFallB,bearRiseB,bullRiseC,bullFallC,bearFallC,bearRiseC,bullRiseD,bullFallD,bearFallD,bearRiseD,bullRiseE,bullFallE,bearFallE,bearRiseE,bullRiseF,bullFallF,bearFallF,bearRiseF,bullRiseG,bullFallG,bearFallG,bearRiseG,bullRiseH,bullFallH,bearFallH,bearRiseH,bullRiseI,bullFallI,bearFallI,bearRiseI,bullRiseJ,bullFallJ,bearFallJ,bearRiseJ,bullRiseK,bullFallK,bearFallK,bearRiseK,bullRiseL,bullFallL,bearFallL,bearRiseL,bullRiseM,bullFallM,bearFallM,bearRiseM,bullRiseN,bullFallN,bearFallN,bearRiseN,bullRiseO,bullFallO,bearFallO,bearRiseO,bullRiseP,bullFallP,bearFallP,bearRiseP,bullRiseQ,bullFallQ,bearFallQ,bearRiseQ,bullRiseR,bullFallR,bearFallR,bearRiseR,bullRiseS,bullFallS,bearFallS,bearRiseS,waveA,waveB,waveC,waveD,waveE,waveF,waveG,waveH,waveI,waveJ,waveK,waveL,waveM,waveN,waveO,waveP,waveQ,waveR,waveS,R1waveA,R2waveA,R3waveA,R4waveA,R1waveB,R2waveB,R3waveB,R4waveB,R1waveC,R2waveC,R3waveC,R4waveC,R1waveD,R2waveD,R3waveD,R4waveD,R1waveE,R2waveE,R3waveE,R4waveE,R1waveF,R2waveF,R3waveF,R4waveF,R1waveG,R2waveG,R3waveG,R4waveG,R1waveH,R2waveH,R3waveH,R4waveH,R1waveI,R2waveI,R3waveI,R4waveI,R1waveJ,R2waveJ,R3waveJ,R4waveJ,R1waveK,R2waveK,R3waveK,R4waveK,R1waveL,R2waveL,R3waveL,R4waveL,R1waveM,R2waveM,R3waveM,R4waveM,R1waveN,R2waveN,R3waveN,R4waveN,R1waveO,R2waveO,R3waveO,R4waveO,R1waveP,R2waveP,R3waveP,R4waveP,R1waveQ,R2waveQ,R3waveQ,R4waveQ,R1waveR,R2waveR,R3waveR,R4waveR,R1waveS,R2waveS,R3waveS,R4waveS, sigA, sigB, sigC, sigD, sigE, sigF, sigG, sigH, sigI, sigJ, sigK, sigL, sigM, sigN, sigO, sigP, sigQ, sigR, sigS, sig2A, sig2B, sig2C, sig2D, sig2E, sig2F, sig2G, sig2H, sig2I, sig2J, sig2K, sig2L, sig2M, sig2N, sig2O, sig2P, sig2Q, sig2R, sig2S, uZa, lZa, uZb, lZb, uZc, lZc, uZd, lZd, uZe, lZe, uZf, lZf, uZg, lZg, uZh, lZh, uZi, lZi, uZj, lZj, uZk, lZk, uZl, lZl, uZm, lZm, uZn, lZn, uZo, lZo, uZp, lZp, uZq, lZq, uZr, lZr, uZs, lZs, zoneA, zoneB, zoneC, zoneD, zoneE, zoneF, zoneG, zoneH, zoneI, zoneJ, zoneK, zoneL, zoneM, zoneN, zoneO, zoneP, zoneQ, zoneR, zoneS, ZXa, ZXb, ZXc, ZXd, ZXe, ZXf, ZXg, ZXh, ZXi, ZXj, ZXk, ZXl, ZXm, ZXn, ZXo, ZXp, ZXq, ZXr, ZXs }, "");
        }

        /// <summary>
        /// Fixed display name for the formula. It does not depend on the data.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Template";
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
