/*
 * Scores how five exponential averages of the bar's mean price are stacked, then uses that score
 * to pick a side for six volatility bands and reports how far the bar clears them. Run does
 * everything in one pass of series arithmetic. It builds the average price and five averages of
 * it, then a score per ordering that is summed into Total. From the two-bar range it takes a
 * 20-bar average and standard deviation, builds six bands, six point scores of ±1 to ±6, and
 * twelve filled strips. The returned package holds the point scores and the strips.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// A formula whose Run turns the provider's price bars into ordering-based point scores and
    /// shaded strips.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_EMA_Rank_w_PointScore : FormulaBase
    {
        /// <summary>
        /// Periods for the five averages, read by Run in the order N1 to N5; nothing shown assigns
        /// them, and their names match the parameters the constructor registers.
        /// </summary>
        public double N1, N2, N3, N4, N5;

        public HK_Dev_Stop_w_5_EMA_Rank_w_PointScore()
        {            
            // The registered names match the public fields Run reads. The first value after each
            // name rises 3, 5, 8, 13, 21, so with those periods MA1 reacts fastest and MA5
            // slowest, which is the frame the ordering scores below assume.
            AddParam("N1", "3", "0", "100");
            AddParam("N2", "5", "0", "200");
            AddParam("N3", "8", "0", "300");
            AddParam("N4", "13", "0", "400");
            AddParam("N5", "21", "0", "300");
           
        }

        /// <summary>
        /// Builds every series from DP and returns a package of the six point scores and twelve
        /// strips. Each step depends only on series built earlier in this method, so the order of
        /// the blocks matters.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // O, H, L and C below are read only after the provider is stored here.
            DataProvider = DP;

           
            // Mean of open, high, low and close per bar, e.g. 100, 104, 98 and 102 give 404 / 4 =
            // 101; all five averages smooth this one series.
            var P = (O + H + L + C) / 4; P.Name = "Price";
            var MA1 = EMA(P, N1); MA1.Name = "SMA1";
            var MA2 = EMA(P, N2); MA2.Name = "SMA2";
            var MA3 = EMA(P, N3); MA3.Name = "SMA3";
            var MA4 = EMA(P, N4); MA4.Name = "SMA4";
            var MA5 = EMA(P, N5); MA5.Name = "SMA5";


            // Each condition demands one full strict ordering of all five averages and yields its
            // score or 0, so on a bar only conditions naming that ordering can be true. Scores run
            // from 10 for MA1 > MA2 > MA3 > MA4 > MA5 down to -10 for the reverse. Because every
            // comparison is strict, any tie between two averages makes every condition false and
            // the bar scores 0.
            var P10 = IF(MA1 > MA2 & MA2 > MA3 & MA3 > MA4 & MA4 > MA5, F(10), F(0)); P10.Name = "P10";
            var Con9A = IF(MA1 > MA2 & MA2 > MA3 & MA3 > MA5 & MA5 > MA4, F(9), F(0)); Con9A.Name = "Con9A";
            var Con9B = IF(MA1 > MA3 & MA3 > MA2 & MA2 > MA4 & MA4 > MA5, F(9), F(0)); Con9B.Name = "Con9B";
            var Con9C = IF(MA2 > MA1 & MA1 > MA3 & MA3 > MA4 & MA4 > MA5, F(9), F(0)); Con9C.Name = "Con9C";
            var Con9D = IF(MA1 > MA2 & MA2 > MA4 & MA4 > MA3 & MA3 > MA5, F(9), F(0)); Con9D.Name = "Con9D";
            // Sum of the four 9-point conditions. For MA1 10.5, MA2 10.4, MA3 10.3, MA5 10.2 and
            // MA4 10.1, Con9A holds and contributes 9.
            var P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";

            // Orderings further from fast-over-slow get smaller positive scores; an ordering that
            // appears in no condition adds nothing to the total.
            var Con8A = IF(MA1 > MA3 & MA3 > MA2 & MA2 > MA5 & MA5 > MA4, F(8), F(0)); Con8A.Name = "Con8A";
            var Con8B = IF(MA2 > MA1 & MA1 > MA3 & MA3 > MA5 & MA5 > MA4, F(8), F(0)); Con8B.Name = "Con8B";
            var Con8C = IF(MA2 > MA1 & MA1 > MA4 & MA4 > MA3 & MA3 > MA5, F(8), F(0)); Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C; P8.Name = "P8";

            var Con7A = IF(MA1 > MA2 & MA2 > MA5 & MA5 > MA3 & MA3 > MA4, F(7), F(0)); Con7A.Name = "Con7A";
            var Con7B = IF(MA2 > MA3 & MA3 > MA1 & MA1 > MA4 & MA4 > MA5, F(7), F(0)); Con7B.Name = "Con7B";
            var Con7C = IF(MA3 > MA1 & MA1 > MA2 & MA2 > MA4 & MA4 > MA5, F(7), F(0)); Con7C.Name = "Con7C";
            var Con7D = IF(MA1 > MA2 & MA2 > MA4 & MA4 > MA5 & MA5 > MA3, F(7), F(0)); Con7D.Name = "Con7D";
            var Con7E = IF(MA1 > MA3 & MA3 > MA4 & MA4 > MA2 & MA2 > MA5, F(7), F(0)); Con7E.Name = "Con7E";
            var Con7F = IF(MA1 > MA4 & MA4 > MA2 & MA2 > MA3 & MA3 > MA5, F(7), F(0)); Con7F.Name = "Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";

            var Con6A = IF(MA2 > MA1 & MA1 > MA5 & MA5 > MA3 & MA3 > MA4, F(6), F(0)); Con6A.Name = "Con6A";
            var Con6B = IF(MA2 > MA3 & MA3 > MA1 & MA1 > MA5 & MA5 > MA4, F(6), F(0)); Con6B.Name = "Con6B";
            var Con6C = IF(MA3 > MA1 & MA1 > MA2 & MA2 > MA5 & MA5 > MA4, F(6), F(0)); Con6C.Name = "Con6C";
            var Con6D = IF(MA3 > MA2 & MA2 > MA1 & MA1 > MA4 & MA4 > MA5, F(6), F(0)); Con6D.Name = "Con6D";
            var Con6E = IF(MA1 > MA2 & MA2 > MA5 & MA5 > MA4 & MA4 > MA3, F(6), F(0)); Con6E.Name = "Con6E";
            var Con6F = IF(MA1 > MA4 & MA4 > MA3 & MA3 > MA2 & MA2 > MA5, F(6), F(0)); Con6F.Name = "Con6F";
            var Con6G = IF(MA2 > MA1 & MA1 > MA4 & MA4 > MA5 & MA5 > MA3, F(6), F(0)); Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";

            var Con5A = IF(MA1 > MA3 & MA3 > MA5 & MA5 > MA2 & MA2 > MA4, F(5), F(0)); Con5A.Name = "Con5A";
            var Con5B = IF(MA3 > MA2 & MA2 > MA1 & MA1 > MA5 & MA5 > MA4, F(5), F(0)); Con5B.Name = "Con5B";
            var Con5C = IF(MA2 > MA1 & MA1 > MA5 & MA5 > MA4 & MA4 > MA3, F(5), F(0)); Con5C.Name = "Con5C";
            var Con5D = IF(MA3 > MA1 & MA1 > MA4 & MA4 > MA2 & MA2 > MA5, F(5), F(0)); Con5D.Name = "Con5D";
            var Con5E = IF(MA1 > MA4 & MA4 > MA2 & MA2 > MA5 & MA5 > MA3, F(5), F(0)); Con5E.Name = "Con5E";
            var Con5F = IF(MA2 > MA4 & MA4 > MA1 & MA1 > MA3 & MA3 > MA5, F(5), F(0)); Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";

            // Lower scores allow the slower averages to sit higher; here MA4 or MA5 climbs into
            // the top two places.
            var Con4A = IF(MA1 > MA5 & MA5 > MA2 & MA2 > MA3 & MA3 > MA4, F(4), F(0)); Con4A.Name = "Con4A";
            var Con4B = IF(MA1 > MA3 & MA3 > MA4 & MA4 > MA5 & MA5 > MA2, F(4), F(0)); Con4B.Name = "Con4B";
            var Con4C = IF(MA2 > MA3 & MA3 > MA4 & MA4 > MA1 & MA1 > MA5, F(4), F(0)); Con4C.Name = "Con4C";
            var Con4D = IF(MA4 > MA1 & MA1 > MA2 & MA2 > MA3 & MA3 > MA5, F(4), F(0)); Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";

            var Con3A = IF(MA1 > MA5 & MA5 > MA3 & MA3 > MA2 & MA2 > MA4, F(3), F(0)); Con3A.Name = "Con3A";
            var Con3B = IF(MA3 > MA1 & MA1 > MA5 & MA5 > MA2 & MA2 > MA4, F(3), F(0)); Con3B.Name = "Con3B";
            var Con3C = IF(MA1 > MA5 & MA5 > MA2 & MA2 > MA4 & MA4 > MA3, F(3), F(0)); Con3C.Name = "Con3C";
            var Con3D = IF(MA1 > MA3 & MA3 > MA5 & MA5 > MA4 & MA4 > MA2, F(3), F(0)); Con3D.Name = "Con3D";
            var Con3E = IF(MA3 > MA2 & MA2 > MA4 & MA4 > MA1 & MA1 > MA5, F(3), F(0)); Con3E.Name = "Con3E";
            var Con3F = IF(MA1 > MA4 & MA4 > MA3 & MA3 > MA5 & MA5 > MA2, F(3), F(0)); Con3F.Name = "Con3F";
            var Con3G = IF(MA2 > MA4 & MA4 > MA1 & MA1 > MA5 & MA5 > MA3, F(3), F(0)); Con3G.Name = "Con3G";
            var Con3H = IF(MA2 > MA4 & MA4 > MA3 & MA3 > MA1 & MA1 > MA5, F(3), F(0)); Con3H.Name = "Con3H";
            var Con3I = IF(MA4 > MA1 & MA1 > MA3 & MA3 > MA2 & MA2 > MA5, F(3), F(0)); Con3I.Name = "Con3I";
            var Con3J = IF(MA4 > MA2 & MA2 > MA1 & MA1 > MA3 & MA3 > MA5, F(3), F(0)); Con3J.Name = "Con3J";
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";

            var Con2A = IF(MA2 > MA5 & MA5 > MA1 & MA1 > MA3 & MA3 > MA4, F(2), F(0)); Con2A.Name = "Con2A";
            var Con2B = IF(MA2 > MA3 & MA3 > MA5 & MA5 > MA1 & MA1 > MA4, F(2), F(0)); Con2B.Name = "Con2B";
            var Con2C = IF(MA3 > MA1 & MA1 > MA4 & MA4 > MA5 & MA5 > MA2, F(2), F(0)); Con2C.Name = "Con2C";
            var Con2D = IF(MA1 > MA4 & MA4 > MA5 & MA5 > MA2 & MA2 > MA3, F(2), F(0)); Con2D.Name = "Con2D";
            var Con2E = IF(MA3 > MA4 & MA4 > MA1 & MA1 > MA2 & MA2 > MA5, F(2), F(0)); Con2E.Name = "Con2E";
            var Con2F = IF(MA4 > MA1 & MA1 > MA2 & MA2 > MA5 & MA5 > MA3, F(2), F(0)); Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";


            // The 1-point orderings are the last with a positive weight; from the next block on,
            // each match subtracts.
            var Con1A = IF(MA3 > MA2 & MA2 > MA5 & MA5 > MA1 & MA1 > MA4, F(1), F(0)); Con1A.Name = "Con1A";
            var Con1B = IF(MA1 > MA5 & MA5 > MA3 & MA3 > MA4 & MA4 > MA2, F(1), F(0)); Con1B.Name = "Con1B";
            var Con1C = IF(MA2 > MA5 & MA5 > MA1 & MA1 > MA4 & MA4 > MA3, F(1), F(0)); Con1C.Name = "Con1C";
            var Con1D = IF(MA3 > MA1 & MA1 > MA5 & MA5 > MA4 & MA4 > MA2, F(1), F(0)); Con1D.Name = "Con1D";
            var Con1E = IF(MA1 > MA5 & MA5 > MA4 & MA4 > MA2 & MA2 > MA3, F(1), F(0)); Con1E.Name = "Con1E";
            var Con1F = IF(MA1 > MA4 & MA4 > MA5 & MA5 > MA3 & MA3 > MA2, F(1), F(0)); Con1F.Name = "Con1F";
            var Con1G = IF(MA3 > MA4 & MA4 > MA2 & MA2 > MA1 & MA1 > MA5, F(1), F(0)); Con1G.Name = "Con1G";
            var Con1H = IF(MA4 > MA2 & MA2 > MA1 & MA1 > MA5 & MA5 > MA3, F(1), F(0)); Con1H.Name = "Con1H";
            var Con1I = IF(MA4 > MA2 & MA2 > MA3 & MA3 > MA1 & MA1 > MA5, F(1), F(0)); Con1I.Name = "Con1I";
            var Con1J = IF(MA4 > MA3 & MA3 > MA1 & MA1 > MA2 & MA2 > MA5, F(1), F(0)); Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";


            // The negative blocks score orderings where slower averages lead; in most of them MA5
            // or MA4 holds the top place.
            var ConM1A = IF(MA5 > MA1 & MA1 > MA3 & MA3 > MA2 & MA2 > MA4, F(-1), F(0)); ConM1A.Name = "ConM1A";
            var ConM1B = IF(MA5 > MA2 & MA2 > MA1 & MA1 > MA3 & MA3 > MA4, F(-1), F(0)); ConM1B.Name = "ConM1B";
            var ConM1C = IF(MA3 > MA5 & MA5 > MA1 & MA1 > MA2 & MA2 > MA4, F(-1), F(0)); ConM1C.Name = "ConM1C";
            var ConM1D = IF(MA5 > MA1 & MA1 > MA2 & MA2 > MA4 & MA4 > MA3, F(-1), F(0)); ConM1D.Name = "ConM1D";
            var ConM1E = IF(MA2 > MA3 & MA3 > MA5 & MA5 > MA4 & MA4 > MA1, F(-1), F(0)); ConM1E.Name = "ConM1E";
            var ConM1F = IF(MA3 > MA2 & MA2 > MA4 & MA4 > MA5 & MA5 > MA1, F(-1), F(0)); ConM1F.Name = "ConM1F";
            var ConM1G = IF(MA2 > MA4 & MA4 > MA5 & MA5 > MA1 & MA1 > MA3, F(-1), F(0)); ConM1G.Name = "ConM1G";
            var ConM1H = IF(MA2 > MA4 & MA4 > MA3 & MA3 > MA5 & MA5 > MA1, F(-1), F(0)); ConM1H.Name = "ConM1H";
            var ConM1I = IF(MA3 > MA4 & MA4 > MA1 & MA1 > MA5 & MA5 > MA2, F(-1), F(0)); ConM1I.Name = "ConM1I";
            var ConM1J = IF(MA4 > MA1 & MA1 > MA5 & MA5 > MA2 & MA2 > MA3, F(-1), F(0)); ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";

            var ConM2A = IF(MA5 > MA2 & MA2 > MA1 & MA1 > MA4 & MA4 > MA3, F(-2), F(0)); ConM2A.Name = "ConM2A";
            var ConM2B = IF(MA3 > MA5 & MA5 > MA2 & MA2 > MA1 & MA1 > MA4, F(-2), F(0)); ConM2B.Name = "ConM2B";
            var ConM2C = IF(MA3 > MA2 & MA2 > MA5 & MA5 > MA4 & MA4 > MA1, F(-2), F(0)); ConM2C.Name = "ConM2C";
            var ConM2D = IF(MA2 > MA5 & MA5 > MA4 & MA4 > MA1 & MA1 > MA3, F(-2), F(0)); ConM2D.Name = "ConM2D";
            var ConM2E = IF(MA4 > MA1 & MA1 > MA5 & MA5 > MA3 & MA3 > MA2, F(-2), F(0)); ConM2E.Name = "ConM2E";
            var ConM2F = IF(MA4 > MA3 & MA3 > MA1 & MA1 > MA5 & MA5 > MA2, F(-2), F(0)); ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";

            var ConM3A = IF(MA5 > MA2 & MA2 > MA3 & MA3 > MA1 & MA1 > MA4, F(-3), F(0)); ConM3A.Name = "ConM3A";
            var ConM3B = IF(MA5 > MA3 & MA3 > MA1 & MA1 > MA2 & MA2 > MA4, F(-3), F(0)); ConM3B.Name = "ConM3B";
            var ConM3C = IF(MA5 > MA1 & MA1 > MA3 & MA3 > MA4 & MA4 > MA2, F(-3), F(0)); ConM3C.Name = "ConM3C";
            var ConM3D = IF(MA2 > MA5 & MA5 > MA3 & MA3 > MA4 & MA4 > MA1, F(-3), F(0)); ConM3D.Name = "ConM3D";
            var ConM3E = IF(MA3 > MA5 & MA5 > MA1 & MA1 > MA4 & MA4 > MA2, F(-3), F(0)); ConM3E.Name = "ConM3E";
            var ConM3F = IF(MA5 > MA1 & MA1 > MA4 & MA4 > MA2 & MA2 > MA3, F(-3), F(0)); ConM3F.Name = "ConM3F";
            var ConM3G = IF(MA2 > MA4 & MA4 > MA5 & MA5 > MA3 & MA3 > MA1, F(-3), F(0)); ConM3G.Name = "ConM3G";
            var ConM3H = IF(MA3 > MA4 & MA4 > MA2 & MA2 > MA5 & MA5 > MA1, F(-3), F(0)); ConM3H.Name = "ConM3H";
            var ConM3I = IF(MA4 > MA2 & MA2 > MA5 & MA5 > MA1 & MA1 > MA3, F(-3), F(0)); ConM3I.Name = "ConM3I";
            var ConM3J = IF(MA4 > MA2 & MA2 > MA3 & MA3 > MA5 & MA5 > MA1, F(-3), F(0)); ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";

            var ConM4A = IF(MA5 > MA3 & MA3 > MA2 & MA2 > MA1 & MA1 > MA4, F(-4), F(0)); ConM4A.Name = "ConM4A";
            var ConM4B = IF(MA5 > MA1 & MA1 > MA4 & MA4 > MA3 & MA3 > MA2, F(-4), F(0)); ConM4B.Name = "ConM4B";
            var ConM4C = IF(MA2 > MA5 & MA5 > MA4 & MA4 > MA3 & MA3 > MA1, F(-4), F(0)); ConM4C.Name = "ConM4C";
            var ConM4D = IF(MA4 > MA3 & MA3 > MA2 & MA2 > MA5 & MA5 > MA1, F(-4), F(0)); ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";

            var ConM5A = IF(MA5 > MA3 & MA3 > MA1 & MA1 > MA4 & MA4 > MA2, F(-5), F(0)); ConM5A.Name = "ConM5A";
            var ConM5B = IF(MA3 > MA5 & MA5 > MA2 & MA2 > MA4 & MA4 > MA1, F(-5), F(0)); ConM5B.Name = "ConM5B";
            var ConM5C = IF(MA5 > MA2 & MA2 > MA4 & MA4 > MA1 & MA1 > MA3, F(-5), F(0)); ConM5C.Name = "ConM5C";
            var ConM5D = IF(MA3 > MA4 & MA4 > MA5 & MA5 > MA1 & MA1 > MA2, F(-5), F(0)); ConM5D.Name = "ConM5D";
            var ConM5E = IF(MA4 > MA5 & MA5 > MA1 & MA1 > MA2 & MA2 > MA3, F(-5), F(0)); ConM5E.Name = "ConM5E";
            var ConM5F = IF(MA4 > MA2 & MA2 > MA5 & MA5 > MA3 & MA3 > MA1, F(-5), F(0)); ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";

            var ConM6A = IF(MA5 > MA2 & MA2 > MA3 & MA3 > MA4 & MA4 > MA1, F(-6), F(0)); ConM6A.Name = "ConM6A";
            var ConM6B = IF(MA3 > MA5 & MA5 > MA4 & MA4 > MA1 & MA1 > MA2, F(-6), F(0)); ConM6B.Name = "ConM6B";
            var ConM6C = IF(MA3 > MA4 & MA4 > MA5 & MA5 > MA2 & MA2 > MA1, F(-6), F(0)); ConM6C.Name = "ConM6C";
            var ConM6D = IF(MA5 > MA4 & MA4 > MA1 & MA1 > MA2 & MA2 > MA3, F(-6), F(0)); ConM6D.Name = "ConM6D";
            var ConM6E = IF(MA4 > MA5 & MA5 > MA1 & MA1 > MA3 & MA3 > MA2, F(-6), F(0)); ConM6E.Name = "ConM6E";
            var ConM6F = IF(MA4 > MA5 & MA5 > MA2 & MA2 > MA1 & MA1 > MA3, F(-6), F(0)); ConM6F.Name = "ConM6F";
            var ConM6G = IF(MA4 > MA3 & MA3 > MA5 & MA5 > MA1 & MA1 > MA2, F(-6), F(0)); ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";

            var ConM7A = IF(MA5 > MA3 & MA3 > MA2 & MA2 > MA4 & MA4 > MA1, F(-7), F(0)); ConM7A.Name = "ConM7A";
            var ConM7B = IF(MA5 > MA2 & MA2 > MA4 & MA4 > MA3 & MA3 > MA1, F(-7), F(0)); ConM7B.Name = "ConM7B";
            var ConM7C = IF(MA3 > MA5 & MA5 > MA4 & MA4 > MA2 & MA2 > MA1, F(-7), F(0)); ConM7C.Name = "ConM7C";
            var ConM7D = IF(MA5 > MA4 & MA4 > MA1 & MA1 > MA3 & MA3 > MA2, F(-7), F(0)); ConM7D.Name = "ConM7D";
            var ConM7E = IF(MA5 > MA4 & MA4 > MA2 & MA2 > MA1 & MA1 > MA3, F(-7), F(0)); ConM7E.Name = "ConM7E";
            var ConM7F = IF(MA4 > MA3 & MA3 > MA5 & MA5 > MA2 & MA2 > MA1, F(-7), F(0)); ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";

            var ConM8A = IF(MA5 > MA3 & MA3 > MA4 & MA4 > MA1 & MA1 > MA2, F(-8), F(0)); ConM8A.Name = "ConM8A";
            var ConM8B = IF(MA4 > MA5 & MA5 > MA2 & MA2 > MA3 & MA3 > MA1, F(-8), F(0)); ConM8B.Name = "ConM8B";
            var ConM8C = IF(MA4 > MA5 & MA5 > MA3 & MA3 > MA1 & MA1 > MA2, F(-8), F(0)); ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";

            var ConM9A = IF(MA5 > MA3 & MA3 > MA4 & MA4 > MA2 & MA2 > MA1, F(-9), F(0)); ConM9A.Name = "ConM9A";
            var ConM9B = IF(MA5 > MA4 & MA4 > MA2 & MA2 > MA3 & MA3 > MA1, F(-9), F(0)); ConM9B.Name = "ConM9B";
            var ConM9C = IF(MA5 > MA4 & MA4 > MA3 & MA3 > MA1 & MA1 > MA2, F(-9), F(0)); ConM9C.Name = "ConM9C";
            var ConM9D = IF(MA4 > MA5 & MA5 > MA3 & MA3 > MA2 & MA2 > MA1, F(-9), F(0)); ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";

            // The single fully inverted stack, slowest above fastest, gets the lowest score.
            var M10 = IF(MA5 > MA4 & MA4 > MA3 & MA3 > MA2 & MA2 > MA1, F(-10), F(0)); M10.Name = "M10";

            // Sum of all twenty block scores, so it is either a single condition's score or 0 when
            // no listed ordering holds. Only its sign is used below: above 0 selects the long-side
            // bands and scores, below 0 the short-side ones.
            var Val_8 = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Val_8.Name = "Total";
            Val_8.SetAttrs("Width2,  ColorBlack");


            // Two-bar range per bar, averaged over 20 bars. With highs 105 and 103 and lows 100
            // and 98 over the last two bars, the range is 105 - 98 = 7.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);    AVTR.Name = "AVTR";
            // Standard deviation of the same range over 20 bars. It is never negative, which keeps
            // the six bands below in a fixed order.
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20);     SD.Name = "SD";

            // Widest band, 4 SD beyond AVTR. When Total is above 0 it is the 20-bar highest of H -
            // AVTR - 4 * SD, below price. Otherwise, including Total exactly 0, it is the 20-bar
            // lowest of L + AVTR + 4 * SD. With H 110, AVTR 3 and SD 0.5, this bar adds 110 - 3 -
            // 2 = 105 to the window.
            var Val = IF(Val_8 > 0,
            HHV(H - AVTR - 4 * SD, 20),
            LLV(L + AVTR + 4 * SD, 20)); Val.Name = "Val6"; Val.SetAttrs("crossdot");

            // The bands step inward one SD at a time. Since SD is at least 0, on the long side
            // each narrower band is at or above the wider ones; on the short side it is at or
            // below them.
            var Val2 = IF(Val_8 > 0,
              HHV(H - AVTR - 3 * SD, 20),
              LLV(L + AVTR + 3 * SD, 20)); Val2.Name = "Val5"; Val2.SetAttrs("crossdot");

            var Val3 = IF(Val_8 > 0,
              HHV(H - AVTR - 2 * SD, 20),
              LLV(L + AVTR + 2 * SD, 20)); Val3.Name = "Val4"; Val3.SetAttrs("crossdot");

            var Val4 = IF(Val_8 > 0,
              HHV(H - AVTR - 1 * SD, 20),
              LLV(L + AVTR + 1 * SD, 20)); Val4.Name = "Val3"; Val4.SetAttrs("crossdot");

            var Val5 = IF(Val_8 > 0,
             HHV(H - AVTR , 20),
             LLV(L + AVTR, 20)); Val5.Name = "Val2"; Val5.SetAttrs("crossdot");

            // Nearest band: SD is added back instead of taken off, so with the numbers above this
            // bar adds 110 - 3 + 0.5 = 107.5.
            var Val6 = IF(Val_8 > 0,
              HHV(H - AVTR + SD, 20),
              LLV(L + AVTR - SD, 20)); Val6.Name = "Val1"; Val6.SetAttrs("crossdot");



            // PS1 tests the nearest band. It gives 6 when Total is positive and the low is above
            // Val6, -6 when Total is negative and the high is below it, and 0 otherwise, including
            // whenever Total is 0.
            var PS1 = IF(Val_8 > 0 & L > Val6, F(6),
                      IF(Val_8 < 0 & H < Val6, F(-6),
                      F(0))); PS1.Name = "PS1";

            // Each later score tests a wider band for a smaller weight. Because the nearer bands
            // sit beyond the wider ones, a bar clearing PS1's band also clears every later band,
            // so the nonzero scores form a run ending at PS6.
            var PS2 = IF(Val_8 > 0 & L > Val5, F(5),
                      IF(Val_8 < 0 & H < Val5, F(-5),
                      F(0))); PS2.Name = "PS2";


            var PS3 = IF(Val_8 > 0 & L > Val4, F(4),
                      IF(Val_8 < 0 & H < Val4, F(-4),
                      F(0))); PS3.Name = "PS3";

            var PS4 = IF(Val_8 > 0 & L > Val3, F(3),
                      IF(Val_8 < 0 & H < Val3, F(-3),
                      F(0))); PS4.Name = "PS4";

            var PS5 = IF(Val_8 > 0 & L > Val2, F(2),
                      IF(Val_8 < 0 & H < Val2, F(-2),
                      F(0))); PS5.Name = "PS5";

            // Widest band, weight 1. A long bar whose low clears Val2 but not Val3 gets PS5 = 2
            // and PS6 = 1, with PS1 to PS4 at 0.
            var PS6 = IF(Val_8 > 0 & L > Val, F(1),
                      IF(Val_8 < 0 & H < Val, F(-1),
                      F(0))); PS6.Name = "PS6";

            // Each strip shades one unit between two fixed levels while its score is positive.
            // Because the scores nest, the shaded area reaches from 0 up to the largest positive
            // weight. In the PS5 and PS6 example, the strips 2 to 1 and 1 to 0 are shaded.
            var Fill1 = FILLRGN(PS1 > 0, 6, 5);
            Fill1.SetAttrs("ExtendLR,Brush#2500FFFF");

            var Fill2 = FILLRGN(PS2 > 0, 5, 4);
             Fill2.SetAttrs("ExtendLR,Brush#40C0C0C0");

            var Fill3 = FILLRGN(PS3 > 0, 4, 3);
             Fill3.SetAttrs("ExtendLR,Brush#30FFFF00");

            var Fill4 = FILLRGN(PS4 > 0, 3, 2);
             Fill4.SetAttrs("ExtendLR,Brush#60ADFF2F");

            var Fill5 = FILLRGN(PS5 > 0, 2, 1);
             Fill5.SetAttrs("ExtendLR,Brush#25FF0000");

            var Fill6 = FILLRGN(PS6 > 0, 1, 0);
             Fill6.SetAttrs("ExtendLR,Brush#50FF0000");

            // The same strips mirrored below zero for negative scores, so a short bar that clears
            // through PS3 shades from 0 down to -4.
            var Fill1r = FILLRGN(PS1 < 0, -6, -5);
            Fill1r.SetAttrs("ExtendLR,Brush#4500FFFF");

            var Fill2r = FILLRGN(PS2 < 0, -5, -4);
             Fill2r.SetAttrs("ExtendLR,Brush#60C0C0C0");

            var Fill3r = FILLRGN(PS3 < 0, -4, -3);
             Fill3r.SetAttrs("ExtendLR,Brush#50FFFF00");

            var Fill4r = FILLRGN(PS4 < 0, -3, -2);
             Fill4r.SetAttrs("ExtendLR,Brush#99ADFF2F");

            var Fill5r = FILLRGN(PS5 < 0, -2, -1);
             Fill5r.SetAttrs("ExtendLR,Brush#45FF0000");

            var Fill6r = FILLRGN(PS6 < 0, -1, 0);
             Fill6r.SetAttrs("ExtendLR,Brush#70FF0000");

            // The package lists the six point scores first, then the six positive strips, then the
            // six negative strips.
            return new FormulaPackage(new FormulaData[] { PS1, PS2, PS3, PS4, PS5, PS6,  Fill1, Fill2, Fill3, Fill4, Fill5, Fill6, Fill1r, Fill2r, Fill3r, Fill4r, Fill5r, Fill6r });
        }


        /// <summary>
        /// Fixed display title returned for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Dev Stop w PointScore";
            }
        }

        /// <summary>
        /// The description is an empty string.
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
