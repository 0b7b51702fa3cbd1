/*
 * Scores how five exponential averages of each bar's mean price are stacked, and uses the sign of
 * that score to shade bands of stop levels built from the recent bar range. Run averages O, H, L
 * and C into one price and takes its EMA over N1 to N5. It then compares the five EMAs against
 * fixed chains of strict comparisons, scoring +10 for SMA1 down to SMA5 in order, -10 for the
 * reverse, and values between for mixed stacks. LB sets the lookback for the mean and deviation of
 * the two-bar high-low spread; these offset nine levels that trail below highs when the score is
 * positive and above lows when it is negative. Sixteen fills between neighbouring levels are the
 * only output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_Complete_Adjustable_w_5_EMA_Rank:
        FormulaBase

    {
        /// <summary>
        /// LB is the lookback for the spread statistics and for the HHV/LLV of every level. N1 to
        /// N5 are the periods of the five averages, in the order the score chains rank them.
        /// </summary>
        public double LB, N1, N2, N3, N4, N5;
        
        /// <summary>
        /// Each AddParam entry carries one of the public fields' names, with '20' as LB's first
        /// value and 3, 5, 8, 13, 21 for N1 to N5. Every lower bound is 0, so a zero period can be
        /// passed straight on to the EMA, MA, STD, HHV and LLV calls in Run.
        /// </summary>
        public HK_Dev_Stop_Complete_Adjustable_w_5_EMA_Rank():
            base()
        {
            AddParam("LB", "20", "0", "200", "", FormulaParamType.Double);
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Double);
            AddParam("N2", "5", "0", "200", "", FormulaParamType.Double);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.Double);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.Double);
            AddParam("N5", "21", "0", "500", "", FormulaParamType.Double);
        }
        
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any price series is touched, so that O, H, L and C below are read
            // from the provider passed in for this run.
            DataProvider = DP;
            // Per-bar mean of the four prices; for O=10, H=12, L=9, C=11 it is 42 / 4 = 10.5.
            var PRICE = (O + H + L + C) / 4;
            PRICE.Name = "Price";
            // These are exponential averages kept under the names SMA1 to SMA5. With the default
            // periods 3, 5, 8, 13, 21, SMA1 reacts fastest and SMA5 slowest, so the top score goes
            // to a stack ordered fastest over slowest. Changing the order of N1 to N5 changes
            // which real stack earns which score.
            var SMA1 = EMA(PRICE, N1);
            SMA1.Name = "SMA1";
            var SMA2 = EMA(PRICE, N2);
            SMA2.Name = "SMA2";
            var SMA3 = EMA(PRICE, N3);
            SMA3.Name = "SMA3";
            var SMA4 = EMA(PRICE, N4);
            SMA4.Name = "SMA4";
            var SMA5 = EMA(PRICE, N5);
            SMA5.Name = "SMA5";
            
            // Each IF in the score groups gives its value on bars where its chain of four strict >
            // tests holds, and 0 on other bars; & joins the tests per bar. Because every test is
            // strict, two equal averages fail every chain that compares them. This chain is the
            // full descending order SMA1 > SMA2 > SMA3 > SMA4 > SMA5.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10.0D, 0.0D);
            P10.Name = "P10";
            // The 9-point chains each swap one neighbouring pair of the top order: 4 and 5 here, 2
            // and 3 in B, 1 and 2 in C, 3 and 4 in D.
            var CON9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9.0D, 0.0D); 
            CON9A.Name = "Con9A";
            var CON9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9.0D, 0.0D);
            CON9B.Name = "Con9B";
            var CON9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9.0D, 0.0D);
            CON9C.Name = "Con9C";
            var CON9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9.0D, 0.0D); 
            CON9D.Name = "Con9D";
            
            // Group sum: a bar matching CON9A, say SMA1 > SMA2 > SMA3 > SMA5 > SMA4, gets 9 here,
            // and a bar matching none of the four gets 0.
            var P9 = CON9A + CON9B + CON9C + CON9D;
            P9.Name = "P9";
            
            // The 8-point chains each swap two separate neighbouring pairs of the top order, for
            // example 2 with 3 and 4 with 5 in this one.
            var CON8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8.0D, 0.0D);
            CON8A.Name = "Con8A";
            var CON8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8.0D, 0.0D); 
            CON8B.Name = "Con8B";
            var CON8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8.0D, 0.0D);
            CON8C.Name = "Con8C";
            
            
            var P8 = CON8A + CON8B + CON8C;
            P8.Name = "P8";
            

            // From the 7-point group down, the chains move further from the top order. The digit
            // in each name is the score, and the letter only tells chains of one group apart.
            var CON7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7.0D, 0.0D);
            CON7A.Name = "Con7A";
            var CON7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7.0D, 0.0D);
            CON7B.Name = "Con7B";
            var CON7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7.0D, 0.0D);
            CON7C.Name = "Con7C";
            var CON7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7.0D, 0.0D);   
            CON7D.Name = "Con7D";
            var CON7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7.0D, 0.0D);   
            CON7E.Name = "Con7E";
            var CON7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7.0D, 0.0D);
            CON7F.Name = "Con7F";
            
            var P7 = CON7A + CON7B + CON7C + CON7D + CON7E + CON7F;
            P7.Name = "P7";
            
           
            // Seven chains worth 6; the 6 and M6 groups are the only ones with seven members.
            var CON6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6.0D, 0.0D);
            CON6A.Name = "Con6A";
            var CON6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6.0D, 0.0D);
            CON6B.Name = "Con6B";
            var CON6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6.0D, 0.0D);
            CON6C.Name = "Con6C";
            var CON6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6.0D, 0.0D);   
            CON6D.Name = "Con6D";
            var CON6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6.0D, 0.0D);   
            CON6E.Name = "Con6E";
            var CON6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6.0D, 0.0D);
            CON6F.Name = "Con6F";
            var CON6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6.0D, 0.0D);
            CON6G.Name = "Con6G";
            
            var P6 = CON6A + CON6B + CON6C + CON6D + CON6E + CON6F + CON6G;
            P6.Name = "P6";
            
            // Six chains worth 5, each still led by SMA1, SMA2 or SMA3.
            var CON5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5.0D, 0.0D);
            CON5A.Name = "Con5A";
            var CON5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5.0D, 0.0D);
            CON5B.Name = "Con5B";
            var CON5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5.0D, 0.0D);
            CON5C.Name = "Con5C";
            var CON5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5.0D, 0.0D);   
            CON5D.Name = "Con5D";
            var CON5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5.0D, 0.0D);   
            CON5E.Name = "Con5E";
            var CON5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5.0D, 0.0D);
            CON5F.Name = "Con5F";
            
            var P5 = CON5A + CON5B + CON5C + CON5D + CON5E + CON5F;
            P5.Name = "P5";
            
            // Four chains worth 4; like every group, its sum takes the score on a matching bar and
            // 0 elsewhere.
            var CON4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4.0D, 0.0D);
            CON4A.Name = "Con4A";
            var CON4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4.0D, 0.0D);
            CON4B.Name = "Con4B";
            var CON4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4.0D, 0.0D);
            CON4C.Name = "Con4C";
            var CON4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4.0D, 0.0D);   
            CON4D.Name = "Con4D";
            
            var P4 = CON4A + CON4B + CON4C + CON4D;
            P4.Name = "P4";
            
            // Ten chains worth 3, one of the two largest positive groups alongside the 1-point
            // group.
            var CON3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3.0D, 0.0D);
            CON3A.Name = "Con3A";
            var CON3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3.0D, 0.0D);
            CON3B.Name = "Con3B";
            var CON3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3.0D, 0.0D);
            CON3C.Name = "Con3C";
            var CON3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3.0D, 0.0D);   
            CON3D.Name = "Con3D";
            var CON3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3.0D, 0.0D);   
            CON3E.Name = "Con3E";
            var CON3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3.0D, 0.0D);
            CON3F.Name = "Con3F";
            var CON3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3.0D, 0.0D);
            CON3G.Name = "Con3G";
            var CON3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3.0D, 0.0D);
            CON3H.Name = "Con3H";
            var CON3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3.0D, 0.0D);   
            CON3I.Name = "Con3I";
            var CON3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3.0D, 0.0D);   
            CON3J.Name = "Con3J";
            
            var P3 = CON3A + CON3B + CON3C + CON3D + CON3E + CON3F + CON3G + CON3H + CON3I + CON3J;
            P3.Name = "P3";
            
            // Six chains worth 2.
            var CON2A = IF (SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2.0D, 0.0D);
            CON2A.Name = "Con2A";
            var CON2B = IF (SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2.0D, 0.0D);
            CON2B.Name = "Con2B";
            var CON2C = IF (SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2.0D, 0.0D);
            CON2C.Name = "Con2C";
            var CON2D = IF (SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2.0D, 0.0D);
            CON2D.Name = "Con2D";
            var CON2E = IF (SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2.0D, 0.0D);
            CON2E.Name = "Con2E";
            var CON2F = IF (SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2.0D, 0.0D);
            CON2F.Name = "Con2F";
            var P2 = CON2A + CON2B + CON2C + CON2D + CON2E + CON2F;
            P2.Name = "P2";
            
            // Ten chains worth 1, the lowest positive score; a stack that matches nothing in any
            // group adds 0 rather than a small value.
            var CON1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1.0D, 0.0D);
            CON1A.Name = "Con1A";
            var CON1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1.0D, 0.0D);
            CON1B.Name = "Con1B";
            var CON1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1.0D, 0.0D);
            CON1C.Name = "Con1C";
            var CON1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1.0D, 0.0D);
            CON1D.Name = "Con1D";
            var CON1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1.0D, 0.0D);
            CON1E.Name = "Con1E";
            var CON1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1.0D, 0.0D);
            CON1F.Name = "Con1F";
            var CON1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1.0D, 0.0D);
            CON1G.Name = "Con1G";
            var CON1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1.0D, 0.0D);
            CON1H.Name = "Con1H";
            var CON1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1.0D, 0.0D);
            CON1I.Name = "Con1I";
            var CON1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1.0D, 0.0D);
            CON1J.Name = "Con1J";
            
            var P1 = CON1A + CON1B + CON1C + CON1D + CON1E + CON1F + CON1G + CON1H + CON1I + CON1J;
            P1.Name = "P1";
            
            // The negative groups mirror the positive ones. CONM10's chain read backwards is
            // P10's, and each M9 chain reversed is one of the 9-point chains, M9D giving CON9A.
            // Every M group has as many chains as the positive group of the same size.
            var CONM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1.0D, 0.0D);
            CONM1A.Name = "ConM1A";
            var CONM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1.0D, 0.0D);
            CONM1B.Name = "ConM1B";
            var CONM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1.0D, 0.0D);
            CONM1C.Name = "ConM1C";
            var CONM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1.0D, 0.0D);
            CONM1D.Name = "ConM1D";
            var CONM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1.0D, 0.0D);
            CONM1E.Name = "ConM1E";
            var CONM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1.0D, 0.0D);
            CONM1F.Name = "ConM1F";
            var CONM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1.0D, 0.0D);
            CONM1G.Name = "ConM1G";
            var CONM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1.0D, 0.0D);
            CONM1H.Name = "ConM1H";
            var CONM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1.0D, 0.0D);
            CONM1I.Name = "ConM1I";
            var CONM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1.0D, 0.0D);
            CONM1J.Name = "ConM1J";
            // Summed like the positive groups, giving -1 on a matching bar. The name is M1, not
            // ConM1, matching the other M totals.
            var CONM1 =
                CONM1A + CONM1B + CONM1C + CONM1D + CONM1E + CONM1F + CONM1G + CONM1H + CONM1I + CONM1J;
            CONM1.Name = "M1";
            
            var CONM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2.0D, 0.0D);
            CONM2A.Name = "ConM2A";
            var CONM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2.0D, 0.0D);
            CONM2B.Name = "ConM2B";
            var CONM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2.0D, 0.0D);
            CONM2C.Name = "ConM2C";
            var CONM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2.0D, 0.0D);
            CONM2D.Name = "ConM2D";
            var CONM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2.0D, 0.0D);
            CONM2E.Name = "ConM2E";
            var CONM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2.0D, 0.0D);
            CONM2F.Name = "ConM2F";
            var CONM2 =
                CONM2A + CONM2B + CONM2C + CONM2D + CONM2E + CONM2F;
            CONM2.Name = "M2";
            
            var CONM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3.0D, 0.0D);
            CONM3A.Name = "ConM3A";
            var CONM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3.0D, 0.0D);
            CONM3B.Name = "ConM3B";
            var CONM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3.0D, 0.0D);
            CONM3C.Name = "ConM3C";
            var CONM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3.0D, 0.0D);
            CONM3D.Name = "ConM3D";
            var CONM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3.0D, 0.0D);
            CONM3E.Name = "ConM3E";
            var CONM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3.0D, 0.0D);
            CONM3F.Name = "ConM3F";
            var CONM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3.0D, 0.0D);
            CONM3G.Name = "ConM3G";
            var CONM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3.0D, 0.0D);
            CONM3H.Name = "ConM3H";
            var CONM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3.0D, 0.0D);
            CONM3I.Name = "ConM3I";
            var CONM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3.0D, 0.0D);
            CONM3J.Name = "ConM3J";
            var CONM3 =
                CONM3A + CONM3B + CONM3C + CONM3D + CONM3E + CONM3F + CONM3G + CONM3H + CONM3I + CONM3J;
            CONM3.Name = "M3";
            
            var CONM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4.0D, 0.0D);
            CONM4A.Name = "ConM4A";
            var CONM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4.0D, 0.0D);
            CONM4B.Name = "ConM4B";
            var CONM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4.0D, 0.0D);
            CONM4C.Name = "ConM4C";
            var CONM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4.0D, 0.0D);
            CONM4D.Name = "ConM4D";
            var CONM4 =
                CONM4A + CONM4B + CONM4C + CONM4D;
            CONM4.Name = "M4";
            
            var CONM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5.0D, 0.0D);
            CONM5A.Name = "ConM5A";
            var CONM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5.0D, 0.0D);
            CONM5B.Name = "ConM5B";
            var CONM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5.0D, 0.0D);
            CONM5C.Name = "ConM5C";
            var CONM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5.0D, 0.0D);
            CONM5D.Name = "ConM5D";
            var CONM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5.0D, 0.0D);
            CONM5E.Name = "ConM5E";
            var CONM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5.0D, 0.0D);
            CONM5F.Name = "ConM5F";
            var CONM5 =
                CONM5A + CONM5B + CONM5C + CONM5D + CONM5E + CONM5F;
            CONM5.Name = "M5";
            
            var CONM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6.0D, 0.0D);
            CONM6A.Name = "ConM6A";
            var CONM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6.0D, 0.0D);
            CONM6B.Name = "ConM6B";
            var CONM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6.0D, 0.0D);
            CONM6C.Name = "ConM6C";
            var CONM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6.0D, 0.0D);
            CONM6D.Name = "ConM6D";
            var CONM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6.0D, 0.0D);
            CONM6E.Name = "ConM6E";
            var CONM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6.0D, 0.0D);
            CONM6F.Name = "ConM6F";
            var CONM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6.0D, 0.0D);
            CONM6G.Name = "ConM6G";
            var CONM6 =
                CONM6A + CONM6B + CONM6C + CONM6D + CONM6E + CONM6F + CONM6G;
            CONM6.Name = "M6";
            
            var CONM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7.0D, 0.0D);
            CONM7A.Name = "ConM7A";
            var CONM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7.0D, 0.0D);
            CONM7B.Name = "ConM7B";
            var CONM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7.0D, 0.0D);
            CONM7C.Name = "ConM7C";
            var CONM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7.0D, 0.0D);
            CONM7D.Name = "ConM7D";
            var CONM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7.0D, 0.0D);
            CONM7E.Name = "ConM7E";
            var CONM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7.0D, 0.0D);
            CONM7F.Name = "ConM7F";
            var CONM7 =
                CONM7A + CONM7B + CONM7C + CONM7D + CONM7E + CONM7F;
            CONM7.Name = "M7";
            
            var CONM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8.0D, 0.0D);
            CONM8A.Name = "ConM8A";
            var CONM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8.0D, 0.0D);
            CONM8B.Name = "ConM8B";
            var CONM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8.0D, 0.0D);
            CONM8C.Name = "ConM8C";
            var CONM8 =
                CONM8A + CONM8B + CONM8C;
            CONM8.Name = "M8";
            
            var CONM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9.0D, 0.0D);
            CONM9A.Name = "ConM9A";
            var CONM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9.0D, 0.0D);
            CONM9B.Name = "ConM9B";
            var CONM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9.0D, 0.0D);
            CONM9C.Name = "ConM9C";
            var CONM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9.0D, 0.0D);
            CONM9D.Name = "ConM9D";
            var CONM9 =
                CONM9A + CONM9B + CONM9C + CONM9D;
            CONM9.Name = "M9";
            
            // The fully reversed stack, slowest average on top, gives the lowest score, -10.
            var CONM10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10.0D, 0.0D);
            CONM10.Name = "M10";

            // Adds every group so each bar carries the value of whatever chain it matched. A bar
            // whose stack appears in no chain, or that has tied averages, gets 0 from every group;
            // its Total is then 0, and neither the > 0 nor the < 0 fills below apply to it.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + CONM10 + CONM9 + CONM8 + CONM7 + CONM6 + CONM5 + CONM4 + CONM3 + CONM2 + CONM1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,  ColorBlack");

            // HHV(H, 2) minus LLV(L, 2) is the spread from the highest high to the lowest low over
            // the current and previous bar. AVTR averages that spread over LB bars.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), LB);
            AVTR.Name = "AVTR";
            // Standard deviation of the same two-bar spread over LB bars. It is never negative, so
            // a larger multiple pushes a level further in the same direction.
            var SD = STD(HHV(H, 2) - LLV(L,2), LB);
            SD.Name = "SD";
            // On a positive Total, each level is the highest over LB bars of H minus AVTR plus k
            // SD; otherwise it is the lowest of L plus AVTR minus k SD. Here k is -4, giving the
            // level furthest from H on a long bar and furthest from L on a short one. Example:
            // with H=50, AVTR=2, SD=0.5, this bar contributes 50 - 2 - 2 = 46 to the HHV; with
            // L=45 it contributes 45 + 2 + 2 = 49 to the LLV.
            var Val9 = IF (Total > 0, HHV(H - AVTR - 4 * SD, LB), LLV(L + AVTR + 4 * SD, LB) );
            Val9.Name = "Val9";
            Val9.SetAttrs("crossdot");
            // k = -3. Each step from Val9 toward Val1 raises k by one SD multiple, so the levels
            // stay ordered on every bar.
            var Val8 = IF (Total > 0, HHV(H - AVTR - 3 * SD, LB), LLV(L + AVTR + 3 * SD, LB));
            Val8.Name = "Val8";
            Val8.SetAttrs("crossdot");
             // k = -2.
             var Val7 =IF(Total > 0, HHV(H - AVTR - 2 * SD, LB), LLV(L + AVTR + 2 * SD, LB) );
            Val7.Name = "Val7";
            Val7.SetAttrs("crossdot");
            // k = -1. The explicit 1 * SD keeps the same form as the neighbouring levels.
            var Val6 =IF(Total > 0, HHV(H - AVTR - 1 * SD, LB), LLV(L + AVTR + 1 * SD, LB) );
              Val6.Name = "Val6";
              Val6.SetAttrs("crossdot");
              // k = 0: only AVTR offsets the highs or lows, the middle of the nine levels.
              var Val5 = IF(Total > 0, HHV(H - AVTR, LB), LLV(L + AVTR, LB));
              Val5.Name = "Val5";
              Val5.SetAttrs("crossdot");
              // From here SD works toward price instead: it is added to H on the long side and
              // subtracted from L on the short side.
              var Val4 = IF(Total > 0, HHV(H - AVTR + SD, LB), LLV(L + AVTR - SD, LB));
              Val4.Name = "Val4";
              Val4.SetAttrs("crossdot");
              // k = 2.
              var Val3 = IF(Total > 0, HHV(H - AVTR+ 2 * SD, LB), LLV(L + AVTR -2 * SD, LB));
              Val3.Name = "Val3";
              Val3.SetAttrs("crossdot");
              // k = 3.
              var Val2 = IF(Total > 0, HHV(H - AVTR+ 3 * SD, LB), LLV(L + AVTR - 3 * SD, LB));
              Val2.Name = "Val2";
              Val2.SetAttrs("crossdot");
              // k = 4, the other outer edge. Because SD is at least 0 on every bar, positive Total
              // gives Val1 ≥ Val2 ≥ … ≥ Val9, and negative Total gives Val1 ≤ … ≤ Val9.
              var Val1 = IF(Total > 0, HHV(H - AVTR+ 4 * SD, LB), LLV(L + AVTR -4 * SD, LB));
              Val1.Name = "Val1";
              Val1.SetAttrs("crossdot");

            // Fills A to H shade the eight gaps between neighbouring levels, starting at the
            // Val1/Val2 edge, on bars where Total is above 0.
            var FillA = FILLRGN(Total > 0, Val1, Val2);
            FillA.SetAttrs("ExtendLR,Brush#3500FFFF");
            var FillB = FILLRGN(Total > 0, Val2, Val3);
            FillB.SetAttrs("ExtendLR,Brush#35FF1493");
            var FillC = FILLRGN(Total > 0, Val3, Val4);
            FillC.SetAttrs("ExtendLR,Brush#3500FF00");
            var FillD = FILLRGN(Total > 0, Val4, Val5);
            FillD.SetAttrs("ExtendLR,Brush#35FFD700");
            var FillE = FILLRGN(Total > 0, Val5, Val6);
            FillE.SetAttrs("ExtendLR,Brush#70FFD700");
            var FillF = FILLRGN(Total > 0, Val6, Val7);
            FillF.SetAttrs("ExtendLR,Brush#7000FF00");
            var FillG = FILLRGN(Total > 0, Val7, Val8);
            FillG.SetAttrs("ExtendLR,Brush#70FF1493");
            var FillH = FILLRGN(Total > 0, Val8, Val9);
            FillH.SetAttrs("ExtendLR,Brush#7000FFFF");
            var FillI = FILLRGN(Total < 0, Val1, Val2);
            FillI.SetAttrs("ExtendLR,Brush#3500FFFF");
            var FillJ = FILLRGN(Total < 0, Val2, Val3);
            FillJ.SetAttrs("ExtendLR,Brush#35FF1493");
            var FillK = FILLRGN(Total < 0, Val3, Val4);
            FillK.SetAttrs("ExtendLR,Brush#3500FF00");
            var FillL = FILLRGN(Total < 0, Val4, Val5);
            FillL.SetAttrs("ExtendLR,Brush#35FFD700");
            var FillM = FILLRGN(Total < 0, Val5, Val6);
            FillM.SetAttrs("ExtendLR,Brush#70FFD700");
            var FillN = FILLRGN(Total < 0, Val6, Val7);
            FillN.SetAttrs("ExtendLR,Brush#7000FF00");
            var FillO = FILLRGN(Total < 0, Val7, Val8);
            FillO.SetAttrs("ExtendLR,Brush#70FF1493");
            var FillP = FILLRGN(Total < 0, Val8, Val9);
            FillP.SetAttrs("ExtendLR,Brush#7000FFFF");
            
            // Only the sixteen fills, in order A to P, go into the package, along with an empty
            // string as the second argument.
            return new FormulaPackage(new FormulaData[] { FillA, FillB, FillC, FillD, FillE, FillF, FillG, FillH, FillI, FillJ, FillK, FillL, FillM, FillN, FillO, FillP }, "");
        }

        public override string LongName => "Dev Stop";
        public override string Description => "";
    }
}
