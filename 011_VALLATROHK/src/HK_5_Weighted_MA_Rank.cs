/*
 * Scores, bar by bar, how five weighted moving averages of the mean bar price are stacked. Run
 * averages open, high, low and close, then smooths that series with five weighted averages whose
 * periods are N1 to N5. It tests the five values against a fixed table of complete strict
 * orderings, each worth a score from +10 (SMA1 > SMA2 > SMA3 > SMA4 > SMA5) down to -10 (the
 * reverse). The matched scores are summed into Total. Run returns Total together with twenty
 * filled regions, one per score level, each tied to the bars where that level's group of orderings
 * holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Extends FormulaBase. The constructor declares the five period parameters, and Run turns a
    /// data provider into the output series.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_5_Weighted_MA_Rank : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 through SMA5, registered under the same names in the constructor. The
        /// scoring table reads SMA1 first, so with the default periods the top score means the
        /// shortest average is highest and each longer one sits below the one before.
        /// </summary>
        public double N1, N2, N3, N4, N5;
        
        /// <summary>
        /// Each call passes the parameter name, a default period and two limits, 0 and an upper
        /// value. The defaults rise 3, 5, 8, 13, 21, so SMA1 is the fastest average and SMA5 the
        /// slowest.
        /// </summary>
        public HK_5_Weighted_MA_Rank()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.General);
            AddParam("N2", "5", "0", "200", "", FormulaParamType.General);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.General);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.General);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.General);
        }
        
        /// <summary>
        /// Each FormulaData expression below holds one value per bar, so a single call scores every
        /// bar. The package holds Total first, then ten fill regions for the positive groups and
        /// ten for the negative groups.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, so the O, H, L and C series used next come from the
            // passed provider.
            DataProvider = DP;
            
            // Typical bar value as the plain mean of four prices. For open 10, high 12, low 9 and
            // close 11 it is 42 / 4 = 10.5.
            FormulaData price = (O + H + L + C) / 4.0;
            price.Name = "Price";
            
            // All five averages smooth the same price series and differ only in period. Their
            // relative order therefore compares recent price against older price: on a steady rise
            // the shorter averages sit above the longer ones.
            FormulaData SMA1 = WEIGHTEDMA(price, N1);
            SMA1.Name = "SMA1";
            
            FormulaData SMA2 = WEIGHTEDMA(price, N2);
            SMA2.Name = "SMA2";
            
            FormulaData SMA3 = WEIGHTEDMA(price, N3);
            SMA3.Name = "SMA3";
            
            FormulaData SMA4 = WEIGHTEDMA(price, N4);
            SMA4.Name = "SMA4";
            
            FormulaData SMA5 = WEIGHTEDMA(price, N5);
            SMA5.Name = "SMA5";
            
            // P10
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            // P10 is 10 only when the averages are strictly stacked from SMA1 down to SMA5, for
            // example 105, 104, 103, 102, 101. Any equality between two of them makes a strict >
            // fail, which gives 0.
            P10.Name = "P10";
            
            // P9 conditions
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            // Each test joins four strict comparisons with &, so it fixes one complete order of
            // all five averages, and two tests naming different orders can never both be true on
            // one bar. Example: SMA2 = 105, SMA1 = 104, SMA3 = 103, SMA4 = 102, SMA5 = 101 passes
            // only Con9C in this group and yields 9.
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // The four P9 orders are exactly the top order with one neighbouring pair swapped:
            // 1-2, 2-3, 3-4 or 4-5. They are all different, so P9 is either 9 or 0 on any bar.
            // Every group below also lists distinct orders, so each group sum is either its score
            // or 0, which the == tests on the fill regions depend on.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            
            // P8 conditions
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            // The three P8 orders are the top order with two separate neighbouring pairs swapped.
            // For example, SMA1 > SMA3 > SMA2 > SMA5 > SMA4 swaps 2-3 and 4-5.
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            
            // P7 conditions
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            // Six orders worth 7. Con7D, for instance, passes with SMA1 = 105, SMA2 = 104, SMA4 =
            // 103, SMA5 = 102, SMA3 = 101, because SMA3 has dropped to the bottom while the rest
            // keep their order.
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            
            // P6 conditions
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            // Seven orders worth 6. Every one of them begins with SMA1, SMA2 or SMA3 on top.
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            
            // P5 conditions
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            // Six orders worth 5. As in every group, each term is 5 or 0, and at most one of them
            // is 5 on a bar.
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            
            // P4 conditions
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            // Four orders worth 4. Con4D is the only one with SMA4 on top; the others keep SMA1 or
            // SMA2 highest.
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            
            // P3 conditions
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            // Ten orders worth 3. This is the largest positive group, together with P1.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            
            // P2 conditions
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            // Six orders worth 2. Because each test needs all four comparisons, a bar that matches
            // none of the ten orders still contributes 0 here.
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            
            // P1 conditions
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            // Ten orders worth 1, the lowest positive score. Orders matched by no test in any
            // group, positive or negative, leave Total at 0.
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            
            // M1 conditions
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            // The negative groups mirror the positive ones in size: ten orders at -1, six at -2,
            // ten at -3, four at -4, six at -5, seven at -6, six at -7, three at -8 and four at
            // -9. Each M group sum is therefore its negative score or 0.
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            
            // M2 conditions
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            // Six orders worth -2. For example, ConM2A passes when SMA5 > SMA2 > SMA1 > SMA4 >
            // SMA3, with the slowest average on top.
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            
            // M3 conditions
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            // Ten orders worth -3. In eight of them SMA1 sits in one of the two lowest places.
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            
            // M4 conditions
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            // Four orders worth -4. Each one places SMA1 or SMA2 at or near the bottom.
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            
            // M5 conditions
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            // Six orders worth -5. Like the positive groups, every test here requires a strict
            // inequality, so equal averages score 0 rather than -5.
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            
            // M6 conditions
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6G.Name = "ConM6G";
            // Seven orders worth -6. Their sum is -6 on a bar where one of them holds and 0
            // otherwise.
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            
            // M7 conditions
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            // The six M7 orders are exactly the P7 orders read backwards. For example, Con7A's
            // SMA1 > SMA2 > SMA5 > SMA3 > SMA4 reversed is ConM7F's SMA4 > SMA3 > SMA5 > SMA2 >
            // SMA1.
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            
            // M8 conditions
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            // The three M8 orders are the P8 orders reversed, so swapping the roles of fast and
            // slow averages flips the score sign.
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            
            // M9 conditions
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            // The four M9 orders are the P9 orders reversed: the fully inverted stack with one
            // neighbouring pair swapped.
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            
            // M10
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            // -10 only for the fully inverted stack, slowest average on top, such as SMA5 = 105
            // down to SMA1 = 101. It is the reverse of the P10 order.
            M10.Name = "M10";
            
            // Total
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // Adds all twenty group series, so Total is the sum of the scores of the tests that
            // hold on each bar. It is 0 when no test holds, which is always the case when any two
            // averages are equal.
            Total.Name = "Total";
            // Drawing attributes for the Total line, given together in one string.
            Total.SetAttrs("Width2,  ColorBlack");
            
            // Signal regions for positive ranks
            FormulaData M1_test = FILLRGN(P1 == 1, 0, 1);
            // M1_test to M10_test are built from P1 to P10. Each takes the group's == test and the
            // two levels 0 and the group score, so M3_test spans 0 to 3 on bars where P3 equals 3.
            // Since a group sum is only its score or 0, the test is true exactly when one of that
            // group's orders holds.
            M1_test.SetAttrs("ExtendLR,Brush#10006400");
            
            FormulaData M2_test = FILLRGN(P2 == 2, 0, 2);
            M2_test.SetAttrs("ExtendLR,Brush#20006400");
            
            FormulaData M3_test = FILLRGN(P3 == 3, 0, 3);
            M3_test.SetAttrs("ExtendLR,Brush#30006400");
            
            FormulaData M4_test = FILLRGN(P4 == 4, 0, 4);
            M4_test.SetAttrs("ExtendLR,Brush#40006400");
            
            FormulaData M5_test = FILLRGN(P5 == 5, 0, 5);
            M5_test.SetAttrs("ExtendLR,Brush#50006400");
            
            FormulaData M6_test = FILLRGN(P6 == 6, 0, 6);
            M6_test.SetAttrs("ExtendLR,Brush#60006400");
            
            FormulaData M7_test = FILLRGN(P7 == 7, 0, 7);
            M7_test.SetAttrs("ExtendLR,Brush#70006400");
            
            FormulaData M8_test = FILLRGN(P8 == 8, 0, 8);
            M8_test.SetAttrs("ExtendLR,Brush#80006400");
            
            FormulaData M9_test = FILLRGN(P9 == 9, 0, 9);
            M9_test.SetAttrs("ExtendLR,Brush#90006400");
            
            FormulaData M10_test = FILLRGN(P10 == 10, 0, 10);
            M10_test.SetAttrs("ExtendLR,Brush#99006400");
            
            // Signal regions for negative ranks
            FormulaData Mm1_test = FILLRGN(M1 == -1, -1, 0);
            // Mm1_test through M10a1_test are built from M1 to M10 with the levels written the
            // other way round, group score first and 0 second. In both sets the lower level
            // therefore comes before the higher one, for example -4 then 0 for M4.
            Mm1_test.SetAttrs("ExtendLR,Brush#10800080");
            
            FormulaData M2a1_test = FILLRGN(M2 == -2, -2, 0);
            M2a1_test.SetAttrs("ExtendLR,Brush#20800080");
            
            FormulaData M3a1_test = FILLRGN(M3 == -3, -3, 0);
            M3a1_test.SetAttrs("ExtendLR,Brush#30800080");
            
            FormulaData M4a1_test = FILLRGN(M4 == -4, -4, 0);
            M4a1_test.SetAttrs("ExtendLR,Brush#40800080");
            
            FormulaData M5a1_test = FILLRGN(M5 == -5, -5, 0);
            M5a1_test.SetAttrs("ExtendLR,Brush#50800080");
            
            FormulaData Mma1_test = FILLRGN(M6 == -6, -6, 0);
            Mma1_test.SetAttrs("ExtendLR,Brush#60800080");
            
            FormulaData M7a1_test = FILLRGN(M7 == -7, -7, 0);
            M7a1_test.SetAttrs("ExtendLR,Brush#70800080");
            
            FormulaData M8a1_test = FILLRGN(M8 == -8, -8, 0);
            M8a1_test.SetAttrs("ExtendLR,Brush#80800080");
            
            FormulaData M9a1_test = FILLRGN(M9 == -9, -9, 0);
            M9a1_test.SetAttrs("ExtendLR,Brush#90800080");
            
            FormulaData M10a1_test = FILLRGN(M10 == -10, -10, 0);
            M10a1_test.SetAttrs("ExtendLR,Brush#99800080");
            
            // Only Total and the twenty fills are returned; the price, the five averages, the
            // single tests and the group sums are not in the package. The fills follow the rank
            // order, with positives first and negatives after.
            return new FormulaPackage(new FormulaData[] { 
                Total,
                M1_test, M2_test, M3_test, M4_test, M5_test, M6_test, M7_test, M8_test, M9_test, M10_test,
                Mm1_test, M2a1_test, M3a1_test, M4a1_test, M5a1_test, Mma1_test, M7a1_test, M8a1_test, M9a1_test, M10a1_test
            }, "");
        }
        
        /// <summary>
        /// Name the indicator is presented under.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }
        
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
