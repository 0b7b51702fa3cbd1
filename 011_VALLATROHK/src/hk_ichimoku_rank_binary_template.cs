/*
 * Builds five Ichimoku-style lines from the bar series of high, low and close: the close, a 9-bar
 * and a 26-bar high/low midpoint, and two cloud lines read 26 bars back. It then scores the strict
 * top-to-bottom order of those five lines on every bar, from +10 for close > 9-bar > 26-bar >
 * shifted average > shifted 52-bar midpoint down to -10 for the exact reverse. Run turns this
 * score into Total and five lagged copies. It also derives line-cross codes and inside-the-band
 * flags, and returns these together as one package. Every value is whole-series arithmetic, so the
 * one call to Run computes all bars at once, and no state survives it except the assigned
 * DataProvider.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the "HK" user category. The class overrides Run to produce its output
    /// series, and LongName and Description to supply its text to the host.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Ichimoku_Rank_Binary_Template : FormulaBase
    {

        /// <summary>
        /// Has no setup; every series is built inside Run from the provider passed to it.
        /// </summary>
        public HK_Ichimoku_Rank_Binary_Template()
        {
        }


        /// <summary>
        /// Builds every series from the provider, left to right, because each later series is
        /// combined from earlier ones. Only the series listed in the returned package are output;
        /// the SMA, Con, P and M intermediates exist only to compute them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that CLOSE, H and L below are drawn from the
            // provider given to this call.
            this.DataProvider = DP;

            // SMA1 is the close itself, kept under the same naming as the other four lines so the
            // ordering tests below can treat all five alike.
            var result_SMA1 = (CLOSE); result_SMA1.Name = "SMA1";
            // SMA2 is the midpoint of the 9-bar range. Example: a highest high of 120 and a lowest
            // low of 100 over the last 9 bars give (120 + 100) / 2 = 110.
            var result_SMA2 = ((HHV(H, 9) + LLV(L, 9)) / 2); result_SMA2.Name = "SMA2";
            // SMA3 is the same midpoint over 26 bars, so it moves more slowly than SMA2 and lags
            // it on trends.
            var result_SMA3 = ((HHV(H, 26) + LLV(L, 26)) / 2); result_SMA3.Name = "SMA3";
            // SMA4 averages SMA2 and SMA3 and then reads that value 26 bars back through REF.
            // Example: if 26 bars ago SMA2 was 110 and SMA3 was 104, SMA4 is 107 on the current
            // bar.
            var result_SMA4 = REF(((result_SMA2 + result_SMA3) / 2), 26); result_SMA4.Name = "SMA4";
            // SMA5 is the 52-bar midpoint, also read 26 bars back. Each value therefore spans a
            // window of 78 bars: 52 bars ending 26 bars before the current one.
            var result_SMA5 = REF(((HHV(H, 52) + LLV(L, 52)) / 2), 26); result_SMA5.Name = "SMA5";

            // P10 is 10 only when all five lines stand in strictly falling order 1 > 2 > 3 > 4 >
            // 5. Each comparison is strict and all four are joined with &, so any tie between
            // neighbours makes it 0. Example: 110, 105, 100, 95, 90 gives 10.
            var result_P10 = (IF(result_SMA1 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA5, 10, 0)); result_P10.Name = "P10";
            // Each Con term tests one complete strict order of all five lines and yields its
            // weight, or 0. Two different complete orders cannot both hold on the same bar. Con9A
            // differs from P10 only by SMA5 sitting above SMA4.
            var result_Con9A = (IF(result_SMA1 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA4, 9, 0)); result_Con9A.Name = "Con9A";
            // Con9B swaps SMA2 and SMA3 in the P10 chain. Example: 110, 100, 105, 95, 90 matches 1
            // > 3 > 2 > 4 > 5, so Con9B is 9 and the other three 9-point terms are 0.
            var result_Con9B = (IF(result_SMA1 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA5, 9, 0)); result_Con9B.Name = "Con9B";
            var result_Con9C = (IF(result_SMA2 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA5, 9, 0)); result_Con9C.Name = "Con9C";
            var result_Con9D = (IF(result_SMA1 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA5, 9, 0)); result_Con9D.Name = "Con9D";
            // P9 adds its four chains. Because they are different complete orders, at most one is
            // nonzero, so P9 is 9 or 0 on any bar.
            var result_P9 = (result_Con9A + result_Con9B + result_Con9C + result_Con9D); result_P9.Name = "P9";

            // The 8-point chains combine the swaps seen in the 9-point group, for example both
            // SMA1/SMA3 and SMA4/SMA5 out of place in Con8A.
            var result_Con8A = (IF(result_SMA1 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA4, 8, 0)); result_Con8A.Name = "Con8A";
            var result_Con8B = (IF(result_SMA2 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA4, 8, 0)); result_Con8B.Name = "Con8B";
            var result_Con8C = (IF(result_SMA2 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA5, 8, 0)); result_Con8C.Name = "Con8C";
            var result_P8 = (result_Con8A + result_Con8B + result_Con8C); result_P8.Name = "P8";

            // The 7-point chains move one line two or more places from its P10 position. For
            // example, Con7D drops SMA3 below both cloud lines while the other four keep their
            // relative order.
            var result_Con7A = (IF(result_SMA1 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA4, 7, 0)); result_Con7A.Name = "Con7A";
            var result_Con7B = (IF(result_SMA2 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA5, 7, 0)); result_Con7B.Name = "Con7B";
            var result_Con7C = (IF(result_SMA3 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA5, 7, 0)); result_Con7C.Name = "Con7C";
            var result_Con7D = (IF(result_SMA1 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA3, 7, 0)); result_Con7D.Name = "Con7D";
            var result_Con7E = (IF(result_SMA1 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA5, 7, 0)); result_Con7E.Name = "Con7E";
            var result_Con7F = (IF(result_SMA1 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA5, 7, 0)); result_Con7F.Name = "Con7F";
            // P7 is 7 when one of the six chains above holds and 0 otherwise, including whenever
            // any two of the five lines are equal.
            var result_P7 = (result_Con7A + result_Con7B + result_Con7C + result_Con7D + result_Con7E + result_Con7F); result_P7.Name = "P7";

            // The 6-point chains follow the same pattern: one weight per complete order, summed
            // into P6 below.
            var result_Con6A = (IF(result_SMA2 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA4, 6, 0)); result_Con6A.Name = "Con6A";
            var result_Con6B = (IF(result_SMA2 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA4, 6, 0)); result_Con6B.Name = "Con6B";
            var result_Con6C = (IF(result_SMA3 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA4, 6, 0)); result_Con6C.Name = "Con6C";
            var result_Con6D = (IF(result_SMA3 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA5, 6, 0)); result_Con6D.Name = "Con6D";
            var result_Con6E = (IF(result_SMA1 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA3, 6, 0)); result_Con6E.Name = "Con6E";
            var result_Con6F = (IF(result_SMA1 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA5, 6, 0)); result_Con6F.Name = "Con6F";
            var result_Con6G = (IF(result_SMA2 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA3, 6, 0)); result_Con6G.Name = "Con6G";
            var result_P6 = (result_Con6A + result_Con6B + result_Con6C + result_Con6D + result_Con6E + result_Con6F + result_Con6G); result_P6.Name = "P6";

            // In the 5-point chains the close no longer leads in several cases, for example Con5B,
            // where SMA3 and SMA2 both sit above it.
            var result_Con5A = (IF(result_SMA1 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA4, 5, 0)); result_Con5A.Name = "Con5A";
            var result_Con5B = (IF(result_SMA3 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA4, 5, 0)); result_Con5B.Name = "Con5B";
            var result_Con5C = (IF(result_SMA2 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA3, 5, 0)); result_Con5C.Name = "Con5C";
            var result_Con5D = (IF(result_SMA3 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA5, 5, 0)); result_Con5D.Name = "Con5D";
            var result_Con5E = (IF(result_SMA1 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA3, 5, 0)); result_Con5E.Name = "Con5E";
            var result_Con5F = (IF(result_SMA2 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA5, 5, 0)); result_Con5F.Name = "Con5F";
            var result_P5 = (result_Con5A + result_Con5B + result_Con5C + result_Con5D + result_Con5E + result_Con5F); result_P5.Name = "P5";

            // The 4-point chains include orders where a cloud line leads. Con4D puts SMA4 on top,
            // with the rest still falling as 1 > 2 > 3 > 5.
            var result_Con4A = (IF(result_SMA1 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA4, 4, 0)); result_Con4A.Name = "Con4A";
            var result_Con4B = (IF(result_SMA1 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA2, 4, 0)); result_Con4B.Name = "Con4B";
            var result_Con4C = (IF(result_SMA2 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA5, 4, 0)); result_Con4C.Name = "Con4C";
            var result_Con4D = (IF(result_SMA4 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA5, 4, 0)); result_Con4D.Name = "Con4D";
            var result_P4 = (result_Con4A + result_Con4B + result_Con4C + result_Con4D); result_P4.Name = "P4";

            // The 3-point group holds ten chains, as do P1, M1 and M3. Example: 120, 105, 115,
            // 100, 110 for SMA1 to SMA5 matches 1 > 5 > 3 > 2 > 4, so Con3A is 3.
            var result_Con3A = (IF(result_SMA1 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA4, 3, 0)); result_Con3A.Name = "Con3A";
            var result_Con3B = (IF(result_SMA3 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA4, 3, 0)); result_Con3B.Name = "Con3B";
            var result_Con3C = (IF(result_SMA1 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA3, 3, 0)); result_Con3C.Name = "Con3C";
            var result_Con3D = (IF(result_SMA1 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA2, 3, 0)); result_Con3D.Name = "Con3D";
            var result_Con3E = (IF(result_SMA3 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA5, 3, 0)); result_Con3E.Name = "Con3E";
            var result_Con3F = (IF(result_SMA1 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA2, 3, 0)); result_Con3F.Name = "Con3F";
            var result_Con3G = (IF(result_SMA2 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA3, 3, 0)); result_Con3G.Name = "Con3G";
            var result_Con3H = (IF(result_SMA2 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA5, 3, 0)); result_Con3H.Name = "Con3H";
            var result_Con3I = (IF(result_SMA4 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA5, 3, 0)); result_Con3I.Name = "Con3I";
            var result_Con3J = (IF(result_SMA4 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA5, 3, 0)); result_Con3J.Name = "Con3J";
            // P3 is 3 when one of its ten chains holds and 0 otherwise.
            var result_P3 = (result_Con3A + result_Con3B + result_Con3C + result_Con3D + result_Con3E + result_Con3F + result_Con3G + result_Con3H + result_Con3I + result_Con3J); result_P3.Name = "P3";

            // The 2-point chains mix both cloud lines into the middle of the order, for example
            // Con2A, where SMA5 sits between SMA2 and the close.
            var result_Con2A = (IF(result_SMA2 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA4, 2, 0)); result_Con2A.Name = "Con2A";
            var result_Con2B = (IF(result_SMA2 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA4, 2, 0)); result_Con2B.Name = "Con2B";
            var result_Con2C = (IF(result_SMA3 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA2, 2, 0)); result_Con2C.Name = "Con2C";
            var result_Con2D = (IF(result_SMA1 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA3, 2, 0)); result_Con2D.Name = "Con2D";
            var result_Con2E = (IF(result_SMA3 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA5, 2, 0)); result_Con2E.Name = "Con2E";
            var result_Con2F = (IF(result_SMA4 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA3, 2, 0)); result_Con2F.Name = "Con2F";
            var result_P2 = (result_Con2A + result_Con2B + result_Con2C + result_Con2D + result_Con2E + result_Con2F); result_P2.Name = "P2";

            // Chains worth 1 point are the last positive weight, and orders not listed in any
            // group contribute nothing to Total.
            var result_Con1A = (IF(result_SMA3 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA4, 1, 0)); result_Con1A.Name = "Con1A";
            var result_Con1B = (IF(result_SMA1 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA2, 1, 0)); result_Con1B.Name = "Con1B";
            var result_Con1C = (IF(result_SMA2 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA3, 1, 0)); result_Con1C.Name = "Con1C";
            var result_Con1D = (IF(result_SMA3 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA2, 1, 0)); result_Con1D.Name = "Con1D";
            var result_Con1E = (IF(result_SMA1 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA3, 1, 0)); result_Con1E.Name = "Con1E";
            var result_Con1F = (IF(result_SMA1 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA2, 1, 0)); result_Con1F.Name = "Con1F";
            var result_Con1G = (IF(result_SMA3 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA5, 1, 0)); result_Con1G.Name = "Con1G";
            var result_Con1H = (IF(result_SMA4 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA3, 1, 0)); result_Con1H.Name = "Con1H";
            var result_Con1I = (IF(result_SMA4 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA5, 1, 0)); result_Con1I.Name = "Con1I";
            var result_Con1J = (IF(result_SMA4 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA5, 1, 0)); result_Con1J.Name = "Con1J";
            var result_P1 = (result_Con1A + result_Con1B + result_Con1C + result_Con1D + result_Con1E + result_Con1F + result_Con1G + result_Con1H + result_Con1I + result_Con1J); result_P1.Name = "P1";


            // From here the weights are negative. M10 at the end is the exact reverse of the P10
            // chain, so it scores the opposite extreme.
            var result_ConM1A = (IF(result_SMA5 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA4, -1, 0)); result_ConM1A.Name = "ConM1A";
            var result_ConM1B = (IF(result_SMA5 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA4, -1, 0)); result_ConM1B.Name = "ConM1B";
            var result_ConM1C = (IF(result_SMA3 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA4, -1, 0)); result_ConM1C.Name = "ConM1C";
            var result_ConM1D = (IF(result_SMA5 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA3, -1, 0)); result_ConM1D.Name = "ConM1D";
            var result_ConM1E = (IF(result_SMA2 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA1, -1, 0)); result_ConM1E.Name = "ConM1E";
            var result_ConM1F = (IF(result_SMA3 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA1, -1, 0)); result_ConM1F.Name = "ConM1F";
            var result_ConM1G = (IF(result_SMA2 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA3, -1, 0)); result_ConM1G.Name = "ConM1G";
            var result_ConM1H = (IF(result_SMA2 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA1, -1, 0)); result_ConM1H.Name = "ConM1H";
            var result_ConM1I = (IF(result_SMA3 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA2, -1, 0)); result_ConM1I.Name = "ConM1I";
            var result_ConM1J = (IF(result_SMA4 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA3, -1, 0)); result_ConM1J.Name = "ConM1J";
            // M1 is -1 when one of its ten chains holds and 0 otherwise.
            var result_M1 = (result_ConM1A + result_ConM1B + result_ConM1C + result_ConM1D + result_ConM1E + result_ConM1F + result_ConM1G + result_ConM1H + result_ConM1I + result_ConM1J); result_M1.Name = "M1";

            // The -2 chains feed M2, using the same sum-of-exclusive-chains scheme as the positive
            // groups.
            var result_ConM2A = (IF(result_SMA5 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA3, -2, 0)); result_ConM2A.Name = "ConM2A";
            var result_ConM2B = (IF(result_SMA3 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA4, -2, 0)); result_ConM2B.Name = "ConM2B";
            var result_ConM2C = (IF(result_SMA3 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA1, -2, 0)); result_ConM2C.Name = "ConM2C";
            var result_ConM2D = (IF(result_SMA2 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA3, -2, 0)); result_ConM2D.Name = "ConM2D";
            var result_ConM2E = (IF(result_SMA4 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA2, -2, 0)); result_ConM2E.Name = "ConM2E";
            var result_ConM2F = (IF(result_SMA4 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA5 & result_SMA5 > result_SMA2, -2, 0)); result_ConM2F.Name = "ConM2F";
            var result_M2 = (result_ConM2A + result_ConM2B + result_ConM2C + result_ConM2D + result_ConM2E + result_ConM2F); result_M2.Name = "M2";

            // The -3 chains feed M3. Here SMA5 often leads, for example Con M3A with 5 > 2 > 3 > 1
            // > 4.
            var result_ConM3A = (IF(result_SMA5 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA4, -3, 0)); result_ConM3A.Name = "ConM3A";
            var result_ConM3B = (IF(result_SMA5 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA4, -3, 0)); result_ConM3B.Name = "ConM3B";
            var result_ConM3C = (IF(result_SMA5 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA2, -3, 0)); result_ConM3C.Name = "ConM3C";
            var result_ConM3D = (IF(result_SMA2 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA1, -3, 0)); result_ConM3D.Name = "ConM3D";
            var result_ConM3E = (IF(result_SMA3 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA2, -3, 0)); result_ConM3E.Name = "ConM3E";
            var result_ConM3F = (IF(result_SMA5 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA3, -3, 0)); result_ConM3F.Name = "ConM3F";
            var result_ConM3G = (IF(result_SMA2 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA1, -3, 0)); result_ConM3G.Name = "ConM3G";
            var result_ConM3H = (IF(result_SMA3 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA1, -3, 0)); result_ConM3H.Name = "ConM3H";
            var result_ConM3I = (IF(result_SMA4 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA3, -3, 0)); result_ConM3I.Name = "ConM3I";
            var result_ConM3J = (IF(result_SMA4 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA1, -3, 0)); result_ConM3J.Name = "ConM3J";
            var result_M3 = (result_ConM3A + result_ConM3B + result_ConM3C + result_ConM3D + result_ConM3E + result_ConM3F + result_ConM3G + result_ConM3H + result_ConM3I + result_ConM3J); result_M3.Name = "M3";

            // The -4 chains feed M4. Con M4A puts SMA5 on top with the close second from the
            // bottom.
            var result_ConM4A = (IF(result_SMA5 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA4, -4, 0)); result_ConM4A.Name = "ConM4A";
            var result_ConM4B = (IF(result_SMA5 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA2, -4, 0)); result_ConM4B.Name = "ConM4B";
            var result_ConM4C = (IF(result_SMA2 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA1, -4, 0)); result_ConM4C.Name = "ConM4C";
            var result_ConM4D = (IF(result_SMA4 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA1, -4, 0)); result_ConM4D.Name = "ConM4D";
            var result_M4 = (result_ConM4A + result_ConM4B + result_ConM4C + result_ConM4D); result_M4.Name = "M4";

            // The -5 chains feed M5.
            var result_ConM5A = (IF(result_SMA5 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA4 & result_SMA4 > result_SMA2, -5, 0)); result_ConM5A.Name = "ConM5A";
            var result_ConM5B = (IF(result_SMA3 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA1, -5, 0)); result_ConM5B.Name = "ConM5B";
            var result_ConM5C = (IF(result_SMA5 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA3, -5, 0)); result_ConM5C.Name = "ConM5C";
            var result_ConM5D = (IF(result_SMA3 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA2, -5, 0)); result_ConM5D.Name = "ConM5D";
            var result_ConM5E = (IF(result_SMA4 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA3, -5, 0)); result_ConM5E.Name = "ConM5E";
            var result_ConM5F = (IF(result_SMA4 > result_SMA2 & result_SMA2 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA1, -5, 0)); result_ConM5F.Name = "ConM5F";
            var result_M5 = (result_ConM5A + result_ConM5B + result_ConM5C + result_ConM5D + result_ConM5E + result_ConM5F); result_M5.Name = "M5";

            // The -6 chains feed M6. Four of the seven have a cloud line, SMA5 or SMA4, on top.
            var result_ConM6A = (IF(result_SMA5 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA1, -6, 0)); result_ConM6A.Name = "ConM6A";
            var result_ConM6B = (IF(result_SMA3 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA2, -6, 0)); result_ConM6B.Name = "ConM6B";
            var result_ConM6C = (IF(result_SMA3 > result_SMA4 & result_SMA4 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA1, -6, 0)); result_ConM6C.Name = "ConM6C";
            var result_ConM6D = (IF(result_SMA5 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA2 & result_SMA2 > result_SMA3, -6, 0)); result_ConM6D.Name = "ConM6D";
            var result_ConM6E = (IF(result_SMA4 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA2, -6, 0)); result_ConM6E.Name = "ConM6E";
            var result_ConM6F = (IF(result_SMA4 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA1 & result_SMA1 > result_SMA2, -6, 0)); result_ConM6F.Name = "ConM6F";
            var result_ConM6G = (IF(result_SMA4 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA3, -6, 0)); result_ConM6G.Name = "ConM6G";
            var result_M6 = (result_ConM6A + result_ConM6B + result_ConM6C + result_ConM6D + result_ConM6E + result_ConM6F + result_ConM6G); result_M6.Name = "M6";

            // The -7 chains feed M7. Most keep both cloud lines above the close.
            var result_ConM7A = (IF(result_SMA5 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA1, -7, 0)); result_ConM7A.Name = "ConM7A";
            var result_ConM7B = (IF(result_SMA5 > result_SMA2 & result_SMA2 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA1, -7, 0)); result_ConM7B.Name = "ConM7B";
            var result_ConM7C = (IF(result_SMA3 > result_SMA5 & result_SMA5 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA1, -7, 0)); result_ConM7C.Name = "ConM7C";
            var result_ConM7D = (IF(result_SMA5 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA3 & result_SMA3 > result_SMA2, -7, 0)); result_ConM7D.Name = "ConM7D";
            var result_ConM7E = (IF(result_SMA5 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA1 & result_SMA1 > result_SMA3, -7, 0)); result_ConM7E.Name = "ConM7E";
            var result_ConM7F = (IF(result_SMA4 > result_SMA3 & result_SMA3 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA1, -7, 0)); result_ConM7F.Name = "ConM7F";
            var result_M7 = (result_ConM7A + result_ConM7B + result_ConM7C + result_ConM7D + result_ConM7E + result_ConM7F); result_M7.Name = "M7";

            // The -8 chains feed M8, with a cloud line on top in every chain.
            var result_ConM8A = (IF(result_SMA5 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA1 & result_SMA1 > result_SMA2, -8, 0)); result_ConM8A.Name = "ConM8A";
            var result_ConM8B = (IF(result_SMA4 > result_SMA5 & result_SMA5 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA1, -8, 0)); result_ConM8B.Name = "ConM8B";
            var result_ConM8C = (IF(result_SMA4 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA2, -8, 0)); result_ConM8C.Name = "ConM8C";
            var result_M8 = (result_ConM8A + result_ConM8B + result_ConM8C); result_M8.Name = "M8";

            // The -9 chains feed M9. Each is one or two swaps away from the fully reversed order
            // below.
            var result_ConM9A = (IF(result_SMA5 > result_SMA3 & result_SMA3 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA1, -9, 0)); result_ConM9A.Name = "ConM9A";
            var result_ConM9B = (IF(result_SMA5 > result_SMA4 & result_SMA4 > result_SMA2 & result_SMA2 > result_SMA3 & result_SMA3 > result_SMA1, -9, 0)); result_ConM9B.Name = "ConM9B";
            var result_ConM9C = (IF(result_SMA5 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA1 & result_SMA1 > result_SMA2, -9, 0)); result_ConM9C.Name = "ConM9C";
            var result_ConM9D = (IF(result_SMA4 > result_SMA5 & result_SMA5 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA1, -9, 0)); result_ConM9D.Name = "ConM9D";
            var result_M9 = (result_ConM9A + result_ConM9B + result_ConM9C + result_ConM9D); result_M9.Name = "M9";

            // M10 is -10 only for 5 > 4 > 3 > 2 > 1. Example: 90, 95, 100, 105, 110 for SMA1 to
            // SMA5 gives -10.
            var result_M10 = (IF(result_SMA5 > result_SMA4 & result_SMA4 > result_SMA3 & result_SMA3 > result_SMA2 & result_SMA2 > result_SMA1, -10, 0)); result_M10.Name = "M10";

            // Total adds all twenty group series. Since at most one complete order holds on a bar,
            // Total equals that order's weight, or 0 when no listed order holds or any two lines
            // tie. Example: a bar matching Con9B adds 9 with every other term 0, so Total is 9.
            var result_Total = (result_P10 + result_P9 + result_P8 + result_P7 + result_P6 + result_P5 + result_P4 + result_P3 + result_P2 + result_P1 + result_M1 + result_M2 + result_M3 + result_M4 + result_M5 + result_M6 + result_M7 + result_M8 + result_M9 + result_M10); result_Total.Name = "Total";
            // Total is the main drawn series and gets its own style string. The other outputs are
            // left with the library's defaults.
            result_Total.SetAttrs("Width2,  ColorBlack");

            // R1T to R5T read Total one to five bars back through REF, so the package carries the
            // last six scores side by side on every bar.
            var result_R1T = (REF(result_Total, 1)); result_R1T.Name = "R1T";
            var result_R2T = (REF(result_Total, 2)); result_R2T.Name = "R2T";
            var result_R3T = (REF(result_Total, 3)); result_R3T.Name = "R3T";
            var result_R4T = (REF(result_Total, 4)); result_R4T.Name = "R4T";
            var result_R5T = (REF(result_Total, 5)); result_R5T.Name = "R5T";

            // TKMx and TKMn are the upper and lower of SMA2 and SMA3 on each bar. They bound the
            // band between the two midpoints, whichever of the two is higher.
            var result_TKMx = MAX(result_SMA2, result_SMA3); result_TKMx.Name = "TKMx";
            var result_TKMn = MIN(result_SMA2, result_SMA3); result_TKMn.Name = "TKMn";
            // SMx and SMn do the same for the two shifted cloud lines, giving the top and bottom
            // of the cloud whichever line leads.
            var result_SMx = MAX(result_SMA4, result_SMA5); result_SMx.Name = "SMx";
            var result_SMn = MIN(result_SMA4, result_SMA5); result_SMn.Name = "SMn";

            // TKBull and TKBear are strict, so when SMA2 equals SMA3 both are false. The nested
            // IFs that test them then fall through to 0.
            var result_TKBull = result_SMA2 > result_SMA3; result_TKBull.Name = "TKBull";
            var result_TKBear = result_SMA2 < result_SMA3; result_TKBear.Name = "TKBear";
            // SBull and SBear mark which shifted cloud line is higher. As with the pair above,
            // neither is true when the two lines are equal.
            var result_SBull = result_SMA4 > result_SMA5; result_SBull.Name = "SBull";
            var result_SBear = result_SMA4 < result_SMA5; result_SBear.Name = "SBear";

            // CXTenkan is 1 on a bar where the close crosses above SMA2, -1 where it crosses
            // below, and 0 otherwise. The upward test comes first in the nested IF.
            var result_CXTenkan = IF(CROSSABOVE(CLOSE, result_SMA2), 1, IF(CROSSBELOW(CLOSE, result_SMA2), -1, 0)); result_CXTenkan.Name = "CXTenkan";
            var result_CXKijun = IF(CROSSABOVE(CLOSE, result_SMA3), 1, IF(CROSSBELOW(CLOSE, result_SMA3), -1, 0)); result_CXKijun.Name = "CXKijun";
            // CXSpanA and CXSpanB code crosses of the close through the two shifted cloud lines in
            // the same 1 / -1 / 0 form.
            var result_CXSpanA = IF(CROSSABOVE(CLOSE, result_SMA4), 1, IF(CROSSBELOW(CLOSE, result_SMA4), -1, 0)); result_CXSpanA.Name = "CXSpanA";
            var result_CXSpanB = IF(CROSSABOVE(CLOSE, result_SMA5), 1, IF(CROSSBELOW(CLOSE, result_SMA5), -1, 0)); result_CXSpanB.Name = "CXSpanB";

            // CXTKCld tests crosses against the band edges rather than one line. Breaking above
            // the top edge gives 2 when SMA2 is above SMA3 and 1 when below. Breaking under the
            // bottom edge gives -1 or -2 in the same way. Example: the close crosses above TKMx
            // while SMA2 is 105 and SMA3 is 100, giving 2.
            var result_CXTKCld = IF(CROSSABOVE(CLOSE, result_TKMx) & result_TKBull, 2, IF(CROSSABOVE(CLOSE, result_TKMx) & result_TKBear, 1, IF(CROSSBELOW(CLOSE, result_TKMn) & result_TKBull, -1, IF(CROSSBELOW(CLOSE, result_TKMn) & result_TKBear, -2, 0)))); result_CXTKCld.Name = "CXTKCld";
            // CXSPCld applies the CXTKCld rule to the cloud edges SMx and SMn, with SBull and
            // SBear choosing between 2 and 1 or between -1 and -2.
            var result_CXSPCld = IF(CROSSABOVE(CLOSE, result_SMx) & result_SBull, 2, IF(CROSSABOVE(CLOSE, result_SMx) & result_SBear, 1, IF(CROSSBELOW(CLOSE, result_SMn) & result_SBull, -1, IF(CROSSBELOW(CLOSE, result_SMn) & result_SBear, -2, 0)))); result_CXSPCld.Name = "CXSPCld";

            // XPattern compares the two bands. TKMx crossing above SMx gives 2 when SMA4 leads
            // SMA5 and 1 when it trails. TKMn crossing under SMn gives -2 when SMA4 trails and -1
            // when it leads. The downward branch checks SBear before SBull, the reverse of the
            // order in the two IFs above.
            var result_XPattern = IF(CROSSABOVE(result_TKMx, result_SMx) & result_SBull, 2, IF(CROSSABOVE(result_TKMx, result_SMx) & result_SBear, 1, IF(CROSSBELOW(result_TKMn, result_SMn) & result_SBear, -2, IF(CROSSBELOW(result_TKMn, result_SMn) & result_SBull, -1, 0)))); result_XPattern.Name = "XPattern";

            // InTKCLD is 1 only while the close is strictly inside the SMA2/SMA3 band. A close
            // exactly on an edge, or a band of zero width, gives 0.
            var result_InTKCLD = IF(CLOSE < result_TKMx & CLOSE > result_TKMn, 1, 0); result_InTKCLD.Name = "InTKCLD";
            // InSPCLD applies the same strict test to the cloud band between SMn and SMx.
            var result_InSPCLD = IF(CLOSE < result_SMx & CLOSE > result_SMn, 1, 0); result_InSPCLD.Name = "InSPCLD";
  
            // Only these fifteen series are returned, in this order. Total comes first, then its
            // five lagged copies, then the seven cross codes and the two band flags.
            return new FormulaPackage(new FormulaData[]
                {
                     result_Total

                   , result_R1T
                   , result_R2T
                   , result_R3T
                   , result_R4T
                   , result_R5T

                   ,result_CXTenkan
                   ,result_CXKijun
                   ,result_CXSpanA
                   ,result_CXSpanB           
                   ,result_CXTKCld
                   ,result_CXSPCld
                   ,result_XPattern  
                   ,result_InTKCLD
                   ,result_InSPCLD  

                }, "");
        }

        /// <summary>
        /// Name the host shows for this formula, returned as a fixed string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Templlate";
            }
        }

        /// <summary>
        /// Description text for the host, returned as a fixed string.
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
