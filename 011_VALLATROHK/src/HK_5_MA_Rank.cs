/*
 * Scores each bar by the order in which five moving averages of the bar's mean price (open, high,
 * low and close over four) stand against each other, and draws that score against its own value
 * one bar earlier. Run builds the five averages and tests a fixed list of strict orderings of
 * them, each tied to a score from 10 down to -10, then sums every term into Total. Total is
 * compared with its one-bar lag RT to fill the gap between them. The lower or higher of the pair
 * drives two stacks of level bands, above and below zero. Only Total, RT and the fills leave Run,
 * and the fields N1 to N5 set the averages' lengths.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_5_MA_Rank : FormulaBase
    {
        /// <summary>
        /// Lengths of the five averages, used in Run as SMA1 to SMA5. The scoring only asks which
        /// average is above which, so it reads as shorter-over-longer only while N1 &lt; N2 &lt; N3
        /// &lt; N4 &lt; N5. If two lengths are equal, those two averages are equal on every bar,
        /// and because every test below uses a strict &gt;, Total is then 0 throughout.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        /// <summary>
        /// Registers one parameter per field under the same name. The second strings run 3, 5, 8,
        /// 13, 21, rising in the same N1 to N5 order that the top score of 10 treats as full
        /// alignment.
        /// </summary>
        public HK_5_MA_Rank()
        {
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "5", "0", "200", "");
            AddParam("N3", "8", "0", "300", "");
            AddParam("N4", "13", "0", "400", "");
            AddParam("N5", "21", "0", "300", "");
        }

        public override string LongName
        {
            get { return "Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Builds every series for one data set and returns them together. Each FormulaData here is
        /// a whole series, so every comparison, IF, sum, REF and fill below works bar by bar rather
        /// than on a single number.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, ahead of every use of O, H, L, C and the series functions that
            // follow.
            DataProvider = DP;

            // Mean of the four prices per bar: for example, O=10, H=12, L=9, C=11 gives 42/4 =
            // 10.5. All five averages are taken of this one series, so they differ only in length.
            FormulaData Price = (O + H + L + C)/4;
            Price.Name = "Price";
            // SMA1 through SMA5 use N1 through N5. The order tests below refer to this numbering,
            // not to the lengths themselves.
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            FormulaData SMA5 = MA(Price, N5);
            SMA5.Name = "SMA5";


            // Every test is a chain of four strict > comparisons linking all five averages, so it
            // holds on a bar only when the averages stand in exactly that order. Two tests with
            // different chains can never hold on the same bar. This case, SMA1 over SMA2 over SMA3
            // over SMA4 over SMA5, scores 10, and IF gives 0 on every bar where the chain fails.
            FormulaData P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0);
            P10.Name = "P10";

            // Score-9 orders. Each differs from the full alignment by one swap of neighbours:
            // SMA5/SMA4, SMA3/SMA2, SMA2/SMA1 and SMA4/SMA3 in turn. For example, SMA1=105,
            // SMA2=104, SMA3=102, SMA4=103, SMA5=101 satisfies only Con9D. The four chains are
            // distinct, so P9 is 9 on that bar and 0 on bars where none of them holds, never 18 or
            // more.
            FormulaData Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0);
            Con9D.Name = "Con9D";
            //	=CON9A+CON9B+CON9C+CON9D
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            // Score-8 orders. Like P9 and each group below, the sum takes the group's score on a
            // bar where one of its chains matches and 0 elsewhere.
            FormulaData Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0);
            Con8C.Name = "Con8C";
            //	=CON8A+CON8B+CON8C
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

            // Six orders score 7. Con7D, for instance, keeps SMA1 > SMA2 > SMA4 > SMA5 but drops
            // SMA3 to the bottom.
            FormulaData Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0);
            Con7F.Name = "Con7F";
            //	=CON7A+CON7B+CON7C+CON7D+CON7E+CON7F
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";

            // Seven orders score 6. Con6A needs SMA2 > SMA1 > SMA5 > SMA3 > SMA4, with both the
            // top and the bottom pair swapped and SMA5 lifted to the middle.
            FormulaData Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0);
            Con6G.Name = "Con6G";
            //	=CON6A+CON6B+CON6C+CON6D+CON6E+CON6F+CON6G
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";

            // Six orders score 5, each again a full five-way chain of strict comparisons.
            FormulaData Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0);
            Con5F.Name = "Con5F";
            //	=CON5A+CON5B+CON5C+CON5D+CON5E+CON5F
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

            // Four orders score 4. Con4A lifts SMA5 to second place: SMA1 > SMA5 > SMA2 > SMA3 >
            // SMA4.
            FormulaData Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0);
            Con4D.Name = "Con4D";
            //	=CON4A+CON4B+CON4C+CON4D
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";

            // Ten orders score 3, as many as the score-1 group below, the largest positive groups.
            FormulaData Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0);
            Con3J.Name = "Con3J";
            //	=CON3A+CON3B+CON3C+CON3D+CON3E+CON3F+CON3G+CON3H+CON3I+CON3J
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";

            // Six orders score 2.
            FormulaData Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0);
            Con2F.Name = "Con2F";
            //	=CON2A+CON2B+CON2C+CON2D+CON2E+CON2F
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";

            // Ten orders score 1, the lowest positive score. A bar matching none of the positive
            // or negative chains still ends up with 0.
            FormulaData Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0);
            Con1J.Name = "Con1J";
            //	=CON1A+CON1B+CON1C+CON1D+CON1E+CON1F+CON1G+CON1H+CON1I+CON1J
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

            // Negative scores are built the same way. ConM9D, SMA4 > SMA5 > SMA3 > SMA2 > SMA1, is
            // Con9A read backwards and takes -9 where Con9A takes 9. M10 at the end is the exact
            // reverse of the 10 case.
            FormulaData ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1J.Name = "ConM1J";
            //	=CONM1A+CONM1B+CONM1C+CONM1D+CONM1E+CONM1F+CONM1G+CONM1H+CONM1I+CONM1J
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";

            // Six orders score -2.
            FormulaData ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0);
            ConM2F.Name = "ConM2F";
            //	=CONM2A+CONM2B+CONM2C+CONM2D+CONM2E+CONM2F
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

            // Ten orders score -3.
            FormulaData ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0);
            ConM3J.Name = "ConM3J";
            //	=CONM3A+CONM3B+CONM3C+CONM3D+CONM3E+CONM3F+CONM3G+CONM3H+CONM3I+CONM3J
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

            // Four orders score -4.
            FormulaData ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";

            // Six orders score -5.
            FormulaData ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0);
            ConM5F.Name = "ConM5F";
            //	=CONM5A+CONM5B+CONM5C+CONM5D+CONM5E+CONM5F
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";

            // Seven orders score -6.
            FormulaData ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0);
            ConM6G.Name = "ConM6G";
            //	=CONM6A+CONM6B+CONM6C+CONM6D+CONM6E+CONM6F+CONM6G
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";

            // Six orders score -7.
            FormulaData ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0);
            ConM7F.Name = "ConM7F";
            //	=CONM7A+CONM7B+CONM7C+CONM7D+CONM7E+CONM7F
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            // Three orders score -8.
            FormulaData ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0);
            ConM8C.Name = "ConM8C";
            //	=CONM8A+CONM8B+CONM8C
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            // Four orders score -9.
            FormulaData ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0);
            ConM9D.Name = "ConM9D";
            //	=CONM9A+CONM9B+CONM9C+CONM9D
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

            // Full reverse order, SMA5 over SMA4 over SMA3 over SMA2 over SMA1, scoring -10.
            FormulaData M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0);
            M10.Name = "M10";
            // Sums all twenty group series. On a bar where no listed chain matches, including any
            // bar where two averages tie, every term is 0, so Total is 0.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 
                + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            //	=REF(C11,1)
            FormulaData RT = REF(Total, 1);
            // RT, taken by REF(Total, 1) above, is Total shifted by one bar, so each bar compares
            // with the previous bar's score. For example, Totals 3, 7, 7 give RT of 3 and 7 on the
            // second and third bars.
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            // Both lines have their text turned off through SETTEXTVISIBLE, while the two series
            // are still returned in the package.
            SETTEXTVISIBLE(Total, false);
            SETTEXTVISIBLE(RT, false);
            // R1 fills between Total and RT only where the score rose from the previous bar, and
            // R2 on the next line only where it fell. Where Total equals RT, neither condition
            // holds and nothing is filled. With Totals 3 then 7, the second bar's gap from 3 to 7
            // goes to R1.
            FormulaData R1 = FILLRGN((Total > RT), Total, RT);
            R1.SetAttrs("Brush#FF0000FF");
            FormulaData R2 = FILLRGN((Total < RT), Total, RT);
            R2.SetAttrs("Brush#FFFF0000");

            // MX and MN are the higher and the lower of this bar's and the previous bar's score.
            // MN drives the bands at or above zero and MX those at or below zero. For example,
            // Total 7 with RT 3 gives MX 7 and MN 3.
            FormulaData MX = MAX(Total,RT);
            MX.Name = "mx";

            FormulaData MN = MIN(Total, RT);
            MN.Name = "mn";
            // Each R3 fill spans from MN down to a level k, only on bars where MN is at least k,
            // for k from 9 down to 0. The fills overlap. With MN at 7, R3_1 and R3_2 stay off,
            // R3_3 has zero height, and R3_4 to R3_10 reach down to 6, 5 and so on to 0. The strip
            // from 6 to 7 therefore lies under seven fills and the strip from 0 to 1 under one.
            // There is no level 10, so MN at 10 is covered from 10 down to 9 by R3_1 and on
            // downward by the rest.
            FormulaData R3_1 = FILLRGN((MN >= 9), MN, 9);
            R3_1.SetAttrs("extendR,Brush#30008000");
            FormulaData R3_2 = FILLRGN((MN >= 8), MN, 8);
            R3_2.SetAttrs("extendLR,Brush#30008000");
            FormulaData R3_3 = FILLRGN((MN >= 7), MN, 7);
            R3_3.SetAttrs("extendLR,Brush#30008000");
FormulaData R3_4 = FILLRGN((MN >= 6), MN, 6);
R3_4.SetAttrs("extendLR,Brush#30008000");
FormulaData R3_5 = FILLRGN((MN >= 5), MN, 5);
R3_5.SetAttrs("extendLR,Brush#30008000");
FormulaData R3_6 = FILLRGN((MN >= 4), MN, 4);
R3_6.SetAttrs("extendLR,Brush#30008000");
FormulaData R3_7 = FILLRGN((MN >= 3), MN, 3);
R3_7.SetAttrs("extendLR,Brush#30008000");
FormulaData R3_8 = FILLRGN((MN >= 2), MN, 2);
R3_8.SetAttrs("extendLR,Brush#30008000");
FormulaData R3_9 = FILLRGN((MN >= 1), MN, 1);
R3_9.SetAttrs("extendLR,Brush#30008000");
// Lowest positive level. Where MN is exactly 0, this fill has zero height, and any MN below 0
// leaves all ten R3 fills off.
FormulaData R3_10 = FILLRGN((MN >= 0), MN, 0);
R3_10.SetAttrs("extendLR,Brush#30008000");
// Mirror of the R3 stack using MX: each R4 fill spans from MX up to a level k, only where MX is at
// most k, for k from 0 down to -9. With MX at -2, R4_1 covers -2 to 0, R4_2 covers -2 to -1, R4_3
// has zero height and R4_4 onward stay off. Bands appear only while both bars sit on one side of
// zero or at it. Total 3 with RT -2 gives MN -2 and MX 3, so neither stack fills.
FormulaData R4_1 = FILLRGN((MX <= 0), MX, 0);
R4_1.SetAttrs("extendLR,Brush#308B008B");
FormulaData R4_2 = FILLRGN((MX <= -1), MX, -1);
R4_2.SetAttrs("extendLR,Brush#308B008B");
FormulaData R4_3 = FILLRGN((MX <= -2), MX, -2);
R4_3.SetAttrs("extendLR,Brush#308B008B");
FormulaData R4_4 = FILLRGN((MX <= -3), MX, -3);
R4_4.SetAttrs("extendLR,Brush#308B008B");
FormulaData R4_5 = FILLRGN((MX <= -4), MX, -4);
R4_5.SetAttrs("extendLR,Brush#308B008B");
FormulaData R4_6 = FILLRGN((MX <= -5), MX, -5);
R4_6.SetAttrs("extendLR,Brush#308B008B");
FormulaData R4_7 = FILLRGN((MX <= -6), MX, -6);
R4_7.SetAttrs("extendLR,Brush#308B008B");
FormulaData R4_8 = FILLRGN((MX <= -7), MX, -7);
R4_8.SetAttrs("extendLR,Brush#308B008B");
FormulaData R4_9 = FILLRGN((MX <= -8), MX, -8);
R4_9.SetAttrs("extendLR,Brush#308B008B");
// Deepest level. MX at -10 is under all ten R4 fills, with R4_10 spanning -10 to -9.
FormulaData R4_10 = FILLRGN((MX <= -9), MX, -9);
R4_10.SetAttrs("extendLR,Brush#308B008B");

            // The package holds Total, RT, R1, R2 and the twenty band fills. The averages, the
            // per-order terms, the group sums, MX and MN are built only as inputs to these and are
            // not returned.
            return new FormulaPackage(
                   new[] { Total, RT, R1, R2, 
                   R3_1,
R3_2,
R3_3,
R3_4,
R3_5,
R3_6,
R3_7,
R3_8,
R3_9,
R3_10,
R4_1,
R4_2,
R4_3,
R4_4,
R4_5,
R4_6,
R4_7,
R4_8,
R4_9,
R4_10
                   });
        }
    }
}
