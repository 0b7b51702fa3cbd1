/*
 * Scores the rank order of five moving averages of the bar's (O+H+L+C)/4 price on every bar, then
 * turns the sign of that score into six stepped levels and shaded signal bands. Run builds the
 * averages from the periods N1 to N5 and tests each listed strict ordering of them. It adds each
 * ordering's fixed points, from -10 to 10, into Total. Whether Total is above zero picks, for
 * every level, a series built from highs minus an offset or from lows plus one, the offset mixing
 * AVTR and SD. Each level yields a PS series of plus or minus 6 down to 1, and FILLRGN series
 * shade a strip per PS series; only the PS and fill series are returned.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Apart from the data provider set in Run, the only state is the five period fields, and Run
    /// rebuilds every series from them on each call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_Wilders_MA_Rank_w_PointScore : FormulaBase
    {
        /// <summary>
        /// Periods of the five averages; their names match the parameter names registered in the
        /// constructor, and Run passes them straight to WMA in the order N1 to N5, giving SMA1 to
        /// SMA5.
        /// </summary>
        public double N1, N2, N3, N4, N5;
        /// <summary>
        /// With the defaults 3, 5, 8, 13 and 21, SMA1 has the shortest period and SMA5 the longest.
        /// Nothing here or in Run checks that the periods rise from N1 to N5. If a user reorders
        /// them, each ordering still earns the same points, but the comparisons then involve
        /// different periods.
        /// </summary>
        public HK_Dev_Stop_w_5_Wilders_MA_Rank_w_PointScore()
        {
            // the below inserts params to the MA fomula
            this.AddParam("N1", "3", "0", "100", "");
            this.AddParam("N2", "5", "0", "200", "");
            this.AddParam("N3", "8", "0", "300", "");
            this.AddParam("N4", "13", "0", "400", "");
            this.AddParam("N5", "21", "0", "300", "");
            
    }

        /// <summary>
        /// Builds everything in one pass, each step reading only series made before it: averages,
        /// rank conditions, Total, AVTR and SD, the six Val levels, the PS signals, then the fills.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {

            // Assigned before any series is built from O, H, L and C, which are first read on the
            // next line.
            DataProvider = DP; // set to current data series

            // Aggregate Functions required by the formulae below
            FormulaData OHLC4 = (O + H + L + C) / 4; OHLC4.Name = "Price"; // price field

            // All later rank tests compare these five series bar by bar, so swapping two of these
            // lines changes which ordering every Con line actually tests.
            FormulaData SMA1 = WMA(OHLC4, N1); SMA1.Name = "SMA1"; // moving average
            FormulaData SMA2 = WMA(OHLC4, N2); SMA2.Name = "SMA2"; // moving average
            FormulaData SMA3 = WMA(OHLC4, N3); SMA3.Name = "SMA3"; // moving average
            FormulaData SMA4 = WMA(OHLC4, N4); SMA4.Name = "SMA4"; // moving average
            FormulaData SMA5 = WMA(OHLC4, N5); SMA5.Name = "SMA5"; // moving average

            // Top score: SMA1 above SMA2 above SMA3 above SMA4 above SMA5, each step strict; with
            // values 105, 104, 103, 102, 101, P10 is 10. Every condition below also chains all
            // five averages with strict comparisons. Any tie between two averages therefore makes
            // every condition false and that bar's Total 0. Two lines that state different orders
            // can never both be non-zero on the same bar.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10"; // If1
            //point score 9
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A"; // If1
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B"; // If1
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C"; // If1
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D"; // If1
            // The four 9-point orders are each one adjacent swap from the top order. Con9A swaps
            // SMA4 and SMA5, Con9B swaps SMA2 and SMA3, Con9C swaps SMA1 and SMA2, and Con9D swaps
            // SMA3 and SMA4. The four lines state distinct orders, so P9 is either 9 or 0.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9"; // If1
            //point score 8
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A"; // If1
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B"; // If1
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C"; // If1
            // The three 8-point orders are the top order with two separate adjacent swaps. Con8A
            // swaps SMA2/SMA3 and SMA4/SMA5, Con8B swaps SMA1/SMA2 and SMA4/SMA5, and Con8C swaps
            // SMA1/SMA2 and SMA3/SMA4. For example, SMA1 105, SMA2 103, SMA3 104, SMA4 101, SMA5
            // 102 matches Con8A, so P8 is 8.
            FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8"; // If1

            //point score 7
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A"; // If1
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B"; // If1
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C"; // If1
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D"; // If1
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E"; // If1
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F"; // If1
            // Each 7-point order moves one average exactly two places from the top order and keeps
            // the rest in sequence. Con7C lifts SMA3 from third to first, while Con7D drops it to
            // last. Con7A lifts SMA5 to third, Con7B drops SMA1 to third, Con7E drops SMA2 to
            // fourth, and Con7F lifts SMA4 to second.
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7"; // If1

            //point score 6
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); Con6A.Name = "Con6A"; // If1
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); Con6B.Name = "Con6B"; // If1
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); Con6C.Name = "Con6C"; // If1
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); Con6D.Name = "Con6D"; // If1
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); Con6E.Name = "Con6E"; // If1
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); Con6F.Name = "Con6F"; // If1
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); Con6G.Name = "Con6G"; // If1
            // As an example, SMA3 105, SMA2 104, SMA1 103, SMA4 102, SMA5 101 matches Con6D, which
            // lists SMA3, SMA2, SMA1 ahead of SMA4 and SMA5, so P6 is 6. The seven 6-point lines
            // state distinct orders, so P6 never exceeds 6.
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6"; // If1

            //point score 5
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); Con5A.Name = "Con5A"; // If1
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); Con5B.Name = "Con5B"; // If1
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); Con5C.Name = "Con5C"; // If1
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); Con5D.Name = "Con5D"; // If1
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); Con5E.Name = "Con5E"; // If1
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); Con5F.Name = "Con5F"; // If1
            // The six 5-point lines state distinct orders, so P5 is 5 on a bar whose order matches
            // one of them and 0 otherwise. The same holds for the groups that follow.
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5"; // If1

            //point score 4
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); Con4A.Name = "Con4A"; // If1
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); Con4B.Name = "Con4B"; // If1
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); Con4C.Name = "Con4C"; // If1
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); Con4D.Name = "Con4D"; // If1
            // The four 4-point orders all need the averages fully separated like every other line,
            // so a bar where two averages are equal never reaches P4.
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4"; // If1
            //point score 3
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); Con3A.Name = "Con3A"; // If1
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); Con3B.Name = "Con3B"; // If1
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); Con3C.Name = "Con3C"; // If1
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); Con3D.Name = "Con3D"; // If1
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); Con3E.Name = "Con3E"; // If1
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); Con3F.Name = "Con3F"; // If1
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); Con3G.Name = "Con3G"; // If1
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); Con3H.Name = "Con3H"; // If1
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); Con3I.Name = "Con3I"; // If1
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); Con3J.Name = "Con3J"; // If1
            // P3 sums ten conditions, one of the two largest positive groups alongside P1.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3"; // If1
            
            //point score 2
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); Con2A.Name = "Con2A"; // If1
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); Con2B.Name = "Con2B"; // If1
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); Con2C.Name = "Con2C"; // If1
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); Con2D.Name = "Con2D"; // If1
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); Con2E.Name = "Con2E"; // If1
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); Con2F.Name = "Con2F"; // If1
            // The six 2-point orders; on a matching bar P2 is 2.
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2"; // If1

            //point score 1
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); Con1A.Name = "Con1A"; // If1
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); Con1B.Name = "Con1B"; // If1
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); Con1C.Name = "Con1C"; // If1
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); Con1D.Name = "Con1D"; // If1
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); Con1E.Name = "Con1E"; // If1
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); Con1F.Name = "Con1F"; // If1
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); Con1G.Name = "Con1G"; // If1
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); Con1H.Name = "Con1H"; // If1
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); Con1I.Name = "Con1I"; // If1
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); Con1J.Name = "Con1J"; // If1
            // P1 also sums ten conditions; it is the last positive group, and any bar matched only
            // here still counts as Total > 0 below.
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1"; // If1

            //point score -1
            FormulaData ConM1A =  IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); ConM1A.Name = "ConM1A"; // If1
            FormulaData ConM1B =  IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); ConM1B.Name = "ConM1B"; // If1
            FormulaData ConM1C =  IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); ConM1C.Name = "ConM1C"; // If1
            FormulaData ConM1D =  IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); ConM1D.Name = "ConM1D"; // If1
            FormulaData ConM1E =  IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); ConM1E.Name = "ConM1E"; // If1
            FormulaData ConM1F =  IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); ConM1F.Name = "ConM1F"; // If1
            FormulaData ConM1G =  IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); ConM1G.Name = "ConM1G"; // If1
            FormulaData ConM1H =  IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); ConM1H.Name = "ConM1H"; // If1
            FormulaData ConM1I =  IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); ConM1I.Name = "ConM1I"; // If1
            FormulaData ConM1J =  IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); ConM1J.Name = "ConM1J"; // If1
            // From here the points are negative; ConM1A, for example, needs SMA5 above SMA1 above
            // SMA3 above SMA2 above SMA4 and contributes -1.
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I  + ConM1J; M1.Name = "M1"; // If1

            //point score -2
            FormulaData ConM2A =  IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); ConM2A.Name = "ConM2A"; // If1
            FormulaData ConM2B =  IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); ConM2B.Name = "ConM2B"; // If1
            FormulaData ConM2C =  IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); ConM2C.Name = "ConM2C"; // If1
            FormulaData ConM2D =  IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D"; // If1
            FormulaData ConM2E =  IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); ConM2E.Name = "ConM2E"; // If1
            FormulaData ConM2F =  IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); ConM2F.Name = "ConM2F"; // If1
            // The six -2 orders; a matching bar makes Total -2 from this group.
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F ; M2.Name = "M2"; // If1
            //point score -3
            FormulaData ConM3A =  IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); ConM3A.Name = "ConM3A"; // If1
            FormulaData ConM3B =  IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); ConM3B.Name = "ConM3B"; // If1
            FormulaData ConM3C =  IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); ConM3C.Name = "ConM3C"; // If1
            FormulaData ConM3D =  IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); ConM3D.Name = "ConM3D"; // If1
            FormulaData ConM3E =  IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); ConM3E.Name = "ConM3E"; // If1
            FormulaData ConM3F =  IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); ConM3F.Name = "ConM3F"; // If1
            FormulaData ConM3G =  IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); ConM3G.Name = "ConM3G"; // If1
            FormulaData ConM3H =  IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); ConM3H.Name = "ConM3H"; // If1
            FormulaData ConM3I =  IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); ConM3I.Name = "ConM3I"; // If1
            FormulaData ConM3J =  IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); ConM3J.Name = "ConM3J"; // If1
            // M3 sums ten conditions, matching in size the ten-line groups P3, P1 and M1.
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I  + ConM3J; M3.Name = "M3"; // If1

            //point score -4
            FormulaData ConM4A =  IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); ConM4A.Name = "ConM4A"; // If1
            FormulaData ConM4B =  IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); ConM4B.Name = "ConM4B"; // If1
            FormulaData ConM4C =  IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); ConM4C.Name = "ConM4C"; // If1
            FormulaData ConM4D =  IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); ConM4D.Name = "ConM4D"; // If1
            // The four -4 orders.
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D ; M4.Name = "M4"; // If1
            //point score -5
            FormulaData ConM5A =  IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); ConM5A.Name = "ConM5A"; // If1
            FormulaData ConM5B =  IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); ConM5B.Name = "ConM5B"; // If1
            FormulaData ConM5C =  IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); ConM5C.Name = "ConM5C"; // If1
            FormulaData ConM5D =  IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); ConM5D.Name = "ConM5D"; // If1
            FormulaData ConM5E =  IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); ConM5E.Name = "ConM5E"; // If1
            FormulaData ConM5F =  IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); ConM5F.Name = "ConM5F"; // If1
            // The six -5 orders.
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E  + ConM5F; M5.Name = "M5"; // If1
            //point score -6
            FormulaData ConM6A =  IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); ConM6A.Name = "ConM6A"; // If1
            FormulaData ConM6B =  IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); ConM6B.Name = "ConM6B"; // If1
            FormulaData ConM6C =  IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); ConM6C.Name = "ConM6C"; // If1
            FormulaData ConM6D =  IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); ConM6D.Name = "ConM6D"; // If1
            FormulaData ConM6E =  IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); ConM6E.Name = "ConM6E"; // If1
            FormulaData ConM6F =  IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); ConM6F.Name = "ConM6F"; // If1
            FormulaData ConM6G =  IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); ConM6G.Name = "ConM6G"; // If1
            // The seven -6 orders, the same count as the 6-point group.
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G ; M6.Name = "M6"; // If1
            //point score -7
            FormulaData ConM7A =  IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); ConM7A.Name = "ConM7A"; // If1
            FormulaData ConM7B =  IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); ConM7B.Name = "ConM7B"; // If1
            FormulaData ConM7C =  IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); ConM7C.Name = "ConM7C"; // If1
            FormulaData ConM7D =  IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); ConM7D.Name = "ConM7D"; // If1
            FormulaData ConM7E =  IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); ConM7E.Name = "ConM7E"; // If1
            FormulaData ConM7F =  IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); ConM7F.Name = "ConM7F"; // If1
            // Each -7 order is a 7-point order read backwards. ConM7A reverses Con7F, ConM7B
            // reverses Con7E, ConM7C reverses Con7D, ConM7D reverses Con7B, ConM7E reverses Con7C,
            // and ConM7F reverses Con7A.
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E  + ConM7F ; M7.Name = "M7"; // If1
            //point score -8
            FormulaData ConM8A =  IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); ConM8A.Name = "ConM8A"; // If1
            FormulaData ConM8B =  IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); ConM8B.Name = "ConM8B"; // If1
            FormulaData ConM8C =  IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); ConM8C.Name = "ConM8C"; // If1
            // Each -8 order is an 8-point order read backwards. ConM8A reverses Con8C, ConM8B
            // reverses Con8A, and ConM8C reverses Con8B.
            FormulaData M8 = ConM8A + ConM8B + ConM8C ; M8.Name = "M8"; // If1
            //point score -9
            FormulaData ConM9A =  IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); ConM9A.Name = "ConM9A"; // If1
            FormulaData ConM9B =  IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); ConM9B.Name = "ConM9B"; // If1
            FormulaData ConM9C =  IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); ConM9C.Name = "ConM9C"; // If1
            FormulaData ConM9D =  IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); ConM9D.Name = "ConM9D"; // If1
            // Each -9 order is a 9-point order read backwards. ConM9A reverses Con9D, ConM9B
            // reverses Con9B, ConM9C reverses Con9C, and ConM9D reverses Con9A.
            FormulaData M9 = ConM9A + ConM9B + ConM9C  + ConM9D ; M9.Name = "M9"; // If1

            // The exact reverse of P10's order: SMA5 highest down to SMA1 lowest scores -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); M10.Name = "M10"; // If1

            //Sum of Points
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            // Total is the sum of the points of every listed order that matches the bar; it is 0
            // on ties or when no listed order matches. Below, only its sign matters, because the
            // levels test Total > 0 and the signals test > 0 and < 0. A score of 3 and a score of
            // 10 therefore give identical levels.
            Total.SetAttrs("Width2,  ColorBlack"); // make it stand out

            // Averetage True Range and Standard Deviation to be used in the charts
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR"; // Avaerage True Range Price
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD"; // Average True Range Stanard Deviation

            // chart p6 trigger buy or sell
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");

            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + 1 * SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            // With no SD term, Val2 sits between the levels that widen the offset and Val1, which
            // narrows it.
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            // The only level whose SD term shrinks the offset, to AVTR minus SD, so its inner
            // series lies closest to the bar's own high or low.
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + 1 * SD, 20), LLV(L + AVTR - 1 * SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            

            // PS1 is 6 when Total is positive and the low stays above Val1. It is -6 when Total is
            // negative and the high stays below Val1, and 0 otherwise, including on every bar
            // where Total is 0. For a bar with Total 4, L 100, Val1 101 and Val2 99, PS1 is 0
            // while PS2 is 5.
            FormulaData PS1 = IF(Total > 0 & L > Val1, 6, IF(Total < 0 & H < Val1, -6, 0)); PS1.Name = "PS1"; // If1
            FormulaData PS2 = IF(Total > 0 & L > Val2, 5, IF(Total < 0 & H < Val2, -5, 0)); PS2.Name = "PS2"; // If1
            FormulaData PS3 = IF(Total > 0 & L > Val3, 4, IF(Total < 0 & H < Val3, -4, 0)); PS3.Name = "PS3"; // If1
            FormulaData PS4 = IF(Total > 0 & L > Val4, 3, IF(Total < 0 & H < Val4, -3, 0)); PS4.Name = "PS4"; // If1
            FormulaData PS5 = IF(Total > 0 & L > Val5, 2, IF(Total < 0 & H < Val5, -2, 0)); PS5.Name = "PS5"; // If1
            // PS6 tests Val6, the level with the widest offset, and scores only plus or minus 1.
            // Each PS series is tested on its own, so several can be non-zero on the same bar.
            FormulaData PS6 = IF(Total > 0 & L > Val6, 1, IF(Total < 0 & H < Val6, -1, 0)); PS6.Name = "PS6"; // If1


            // fill the gaps
            FormulaData PSTF1 = FILLRGN(PS1 > 0, 6, 5); PSTF1.SetAttrs("ExtendLR,Brush#2500FFFF");
            // Each upper fill pairs a PS series being positive with the strip from that series'
            // value down to the next lower integer. PSTF1's strip from 6 to 5 thus lines up with
            // PS1's value of 6, and PSTF6's strip from 1 to 0 with PS6's value of 1.
            FormulaData PSTF2 = FILLRGN(PS2 > 0, 5, 4); PSTF2.SetAttrs("ExtendLR,Brush#40C0C0C0");
            FormulaData PSTF3 = FILLRGN(PS3 > 0, 4, 3); PSTF3.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData PSTF4 = FILLRGN(PS4 > 0, 3, 2); PSTF4.SetAttrs("ExtendLR,Brush#60ADFF2F");
            FormulaData PSTF5 = FILLRGN(PS5 > 0, 2, 1); PSTF5.SetAttrs("ExtendLR,Brush#25FF0000");
            FormulaData PSTF6 = FILLRGN(PS6 > 0, 1, 0); PSTF6.SetAttrs("ExtendLR,Brush#50FF0000");

            // The lower fills mirror the upper ones below zero, from -6 to -5 for PS1 up to -1 to
            // 0 for PS6. Their test PS < 0 is met only on bars where Total is negative and the
            // high stays under that level.
            FormulaData PSBF1 = FILLRGN(PS1 < 0, -6, -5); PSBF1.SetAttrs("ExtendLR,Brush#4500FFFF");
            FormulaData PSBF2 = FILLRGN(PS2 < 0, -5, -4); PSBF2.SetAttrs("ExtendLR,Brush#60C0C0C0");
            FormulaData PSBF3 = FILLRGN(PS3 < 0, -4, -3); PSBF3.SetAttrs("ExtendLR,Brush#50FFFF00");
            FormulaData PSBF4 = FILLRGN(PS4 < 0, -3, -2); PSBF4.SetAttrs("ExtendLR,Brush#99ADFF2F");
            FormulaData PSBF5 = FILLRGN(PS5 < 0, -2, -1); PSBF5.SetAttrs("ExtendLR,Brush#45FF0000");
            FormulaData PSBF6 = FILLRGN(PS6 < 0, -1, 0); PSBF6.SetAttrs("ExtendLR,Brush#70FF0000");

            // Only the six PS series and the twelve fill series are returned; the averages, Total,
            // AVTR, SD and the Val levels serve only to build them.
            return new FormulaPackage(new FormulaData[] { PS1, PS2, PS3, PS4, PS5, PS6, 
                    PSTF1, PSTF2, PSTF3, PSTF4, PSTF5, PSTF6, 
                    PSBF1, PSBF2, PSBF3, PSBF4, PSBF5, PSBF6
                                                 

                                                         
                                               
            },
            "");
        }
        /// <summary>
        /// Fixed display name; it does not change with the period parameters.
        /// </summary>
        public override string LongName
        {
            get { return "Dev Stop w PointScore"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
