/*
 * Builds a single yes/no chart series from price bars. It averages each bar's open, high, low and
 * close, then smooths that average through four chains of six EMAs, with periods 3, 5, 8 and 13. A
 * fixed weighted mix of each chain's 3rd to 6th stages gives four lines. Each bar is scored from
 * -5 to +5 according to how those four lines rank against each other. The result marks bars by
 * comparing how long ago the score last held or rose with how long ago it last fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class placed under the "HK" user category; the constructor and the two properties
    /// carry no state, so all the work happens in Run.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Tilson_4_MA_Rank_Short : FormulaBase
    {
        public HK_Tilson_4_MA_Rank_Short()
        {
        }

        /// <summary>
        /// Run must set DataProvider before any price series (O, H, L, C) or function such as EMA
        /// is used, because they all read the bars from it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Per-bar mean of the four prices, for example (10 + 12 + 9 + 11) / 4 = 10.5; every
            // chain below starts from this series.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = "A1";

            // Each chain feeds every EMA stage into the next one with the same period, so e6 has
            // been smoothed six times and lags the most.
            FormulaData E1 = EMA(A1, 3);
            E1.Name = "e1";
            FormulaData E2 = EMA(E1, 3);
            E2.Name = "e2";
            FormulaData E3 = EMA(E2, 3);
            E3.Name = "e3";
            FormulaData E4 = EMA(E3, 3);
            E4.Name = "e4";
            FormulaData E5 = EMA(E4, 3);
            E5.Name = "e5";
            FormulaData E6 = EMA(E5, 3);
            E6.Name = "e6";

            FormulaData E1A = EMA(A1, 5);
            E1A.Name = "e1a";
            FormulaData E2A = EMA(E1A, 5);
            E2A.Name = "e2a";
            FormulaData E3A = EMA(E2A, 5);
            E3A.Name = "e3a";
            FormulaData E4A = EMA(E3A, 5);
            E4A.Name = "e4a";
            FormulaData E5A = EMA(E4A, 5);
            E5A.Name = "e5a";
            FormulaData E6A = EMA(E5A, 5);
            E6A.Name = "e6a";

            FormulaData E1B = EMA(A1, 8);
            E1B.Name = "e1b";
            FormulaData E2B = EMA(E1B, 8);
            E2B.Name = "e2b";
            FormulaData E3B = EMA(E2B, 8);
            E3B.Name = "e3b";
            FormulaData E4B = EMA(E3B, 8);
            E4B.Name = "e4b";
            FormulaData E5B = EMA(E4B, 8);
            E5B.Name = "e5b";
            FormulaData E6B = EMA(E5B, 8);
            E6B.Name = "e6b";

            FormulaData E1C = EMA(A1, 13);
            E1C.Name = "e1c";
            FormulaData E2C = EMA(E1C, 13);
            E2C.Name = "e2c";
            FormulaData E3C = EMA(E2C, 13);
            E3C.Name = "e3c";
            FormulaData E4C = EMA(E3C, 13);
            E4C.Name = "e4c";
            FormulaData E5C = EMA(E4C, 13);
            E5C.Name = "e5c";
            FormulaData E6C = EMA(E5C, 13);
            E6C.Name = "e6c";

            // These four weights add up to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1), so a price that stays flat gives a line equal to that price.
            FormulaData VC1 = -0.236029032; VC1.Name = "c1";
            FormulaData VC2 = 1.853859096; VC2.Name = "c2";
            FormulaData VC3 = -4.853631096; VC3.Name = "c3";
            FormulaData VC4 = 4.235801032; VC4.Name = "c4";

            // The same weights go on stages 6, 5, 4 and 3 of every chain, so the four lines differ
            // only in their EMA period; T13 is the slowest and T3 the fastest.
            FormulaData VT13 = VC1 * E6C + VC2 * E5C + VC3 * E4C + VC4 * E3C;
            VT13.Name = "T13";
            VT13.SetAttrs("Width2,ColorBlue");
            FormulaData VT8 = VC1 * E6B + VC2 * E5B + VC3 * E4B + VC4 * E3B;
            VT8.Name = "T8";
            VT8.SetAttrs("Width2,ColorCyan");
            FormulaData VT5 = VC1 * E6A + VC2 * E5A + VC3 * E4A + VC4 * E3A;
            VT5.Name = "T5";
            VT5.SetAttrs("Width2,ColorRed");
            FormulaData VT3 = VC1 * E6 + VC2 * E5 + VC3 * E4 + VC4 * E3;
            VT3.Name = "T3";
            VT3.SetAttrs("Width2,ColorGreen");

            // SMA1 through SMA4 are copies of T3, T5, T8 and T13. In the rank tests below, index 1
            // is the fastest line and index 4 the slowest.
            FormulaData VSMA1 = VT3.Clone(); VSMA1.Name = "SMA1";
            FormulaData VSMA2 = VT5.Clone(); VSMA2.Name = "SMA2";
            FormulaData VSMA3 = VT8.Clone(); VSMA3.Name = "SMA3";
            FormulaData VSMA4 = VT13.Clone(); VSMA4.Name = "SMA4";

            // Every test is a strict ordering of all four lines, and the 22 tests are all
            // different, so at most one of them is nonzero on a bar; a tie between any two lines
            // makes every test 0.
            FormulaData VP5 = IF(VSMA1 > VSMA2 & VSMA2 > VSMA3 & VSMA3 > VSMA4, 5, 0);
            VP5.Name = "P5"; VP5.SetAttrs("Width2,PointDot,ColorGreen");

            // Several orderings share a score, so each group's terms are added; since only one
            // term can be nonzero, P4 is either 4 or 0.
            FormulaData VCon4A = IF(VSMA1 > VSMA2 & VSMA2 > VSMA4 & VSMA4 > VSMA3, 4, 0); VCon4A.Name = "Con4A";
            FormulaData VCon4B = IF(VSMA1 > VSMA3 & VSMA3 > VSMA2 & VSMA2 > VSMA4, 4, 0); VCon4B.Name = "Con4B";
            FormulaData VCon4C = IF(VSMA2 > VSMA1 & VSMA1 > VSMA3 & VSMA3 > VSMA4, 4, 0); VCon4C.Name = "Con4C";
            FormulaData VP4 = VCon4A + VCon4B + VCon4C;
            VP4.Name = "P4"; VP4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData VP3 = IF(VSMA2 > VSMA1 & VSMA1 > VSMA4 & VSMA4 > VSMA3, 3, 0);
            VP3.Name = "P3"; VP3.SetAttrs("Width2,PointDot,ColorGreen");

            // The orderings 2>4>1>3 and 3>1>4>2 have no term here or anywhere else, so they score
            // 0, the same as a tie.
            FormulaData VCon2A = IF(VSMA1 > VSMA3 & VSMA3 > VSMA4 & VSMA4 > VSMA2, 2, 0); VCon2A.Name = "Con2A";
            FormulaData VCon2B = IF(VSMA1 > VSMA4 & VSMA4 > VSMA2 & VSMA2 > VSMA3, 2, 0); VCon2B.Name = "Con2B";
            FormulaData VCon2C = IF(VSMA2 > VSMA3 & VSMA3 > VSMA1 & VSMA1 > VSMA4, 2, 0); VCon2C.Name = "Con2C";
            FormulaData VCon2D = IF(VSMA3 > VSMA1 & VSMA1 > VSMA2 & VSMA2 > VSMA4, 2, 0); VCon2D.Name = "Con2D";
            FormulaData VP2 = VCon2A + VCon2B + VCon2C + VCon2D;
            VP2.Name = "P2"; VP2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData VCon1A = IF(VSMA1 > VSMA4 & VSMA4 > VSMA3 & VSMA3 > VSMA2, 1, 0); VCon1A.Name = "Con1A";
            FormulaData VCon1B = IF(VSMA3 > VSMA2 & VSMA2 > VSMA1 & VSMA1 > VSMA4, 1, 0); VCon1B.Name = "Con1B";
            FormulaData VP1 = VCon1A + VCon1B;
            VP1.Name = "P1"; VP1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative scores mirror the positive ones: M5 is the exact reverse of P5, with
            // the slowest line on top.
            FormulaData VM5 = IF(VSMA4 > VSMA3 & VSMA3 > VSMA2 & VSMA2 > VSMA1, -5, 0);
            VM5.Name = "M5"; VM5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData VConM4A = IF(VSMA3 > VSMA4 & VSMA4 > VSMA2 & VSMA2 > VSMA1, -4, 0); VConM4A.Name = "ConM4A";
            FormulaData VConM4B = IF(VSMA4 > VSMA2 & VSMA2 > VSMA3 & VSMA3 > VSMA1, -4, 0); VConM4B.Name = "ConM4B";
            FormulaData VConM4C = IF(VSMA4 > VSMA3 & VSMA3 > VSMA1 & VSMA1 > VSMA2, -4, 0); VConM4C.Name = "ConM4C";
            FormulaData VM4 = VConM4A + VConM4B + VConM4C;
            VM4.Name = "M4"; VM4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData VM3 = IF(VSMA3 > VSMA4 & VSMA4 > VSMA1 & VSMA1 > VSMA2, -3, 0);
            VM3.Name = "M3"; VM3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData VConM2A = IF(VSMA2 > VSMA4 & VSMA4 > VSMA3 & VSMA3 > VSMA1, -2, 0); VConM2A.Name = "ConM2A";
            FormulaData VConM2B = IF(VSMA3 > VSMA2 & VSMA2 > VSMA4 & VSMA4 > VSMA1, -2, 0); VConM2B.Name = "ConM2B";
            FormulaData VConM2C = IF(VSMA4 > VSMA1 & VSMA1 > VSMA3 & VSMA3 > VSMA2, -2, 0); VConM2C.Name = "ConM2C";
            FormulaData VConM2D = IF(VSMA4 > VSMA2 & VSMA2 > VSMA1 & VSMA1 > VSMA3, -2, 0); VConM2D.Name = "ConM2D";
            FormulaData VM2 = VConM2A + VConM2B + VConM2C + VConM2D;
            VM2.Name = "M2"; VM2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData VConM1A = IF(VSMA2 > VSMA3 & VSMA3 > VSMA4 & VSMA4 > VSMA1, -1, 0); VConM1A.Name = "ConM1A";
            FormulaData VConM1B = IF(VSMA4 > VSMA1 & VSMA1 > VSMA2 & VSMA2 > VSMA3, -1, 0); VConM1B.Name = "ConM1B";
            FormulaData VM1 = VConM1A + VConM1B;
            VM1.Name = "M1"; VM1.SetAttrs("Width2,PointDot,ColorRed");

            // Only one term can be nonzero, so Total is the single matching score, from -5 to +5,
            // or 0.
            FormulaData VTotal = VP5 + VP4 + VP3 + VP2 + VP1 + VM5 + VM4 + VM3 + VM2 + VM1;
            VTotal.Name = "Total"; VTotal.SetAttrs("ColorBlack");

            // On each bar, REF(VTotal, 1) is the previous bar's score, so exactly one of the two
            // conditions holds. The result compares how many bars have passed since "held or rose"
            // with how many have passed since "fell".
            FormulaData VAns = BARSSINCE(VTotal >= REF(VTotal, 1)) > BARSSINCE(VTotal < REF(VTotal, 1));
            VAns.Name = "Event"; VAns.SetAttrs("ColorRed");

            // Only the Event series is returned; the names and display attributes set on the other
            // series do not reach the package.
            return new FormulaPackage(new FormulaData[] { VAns }, "");
        }

        /// <summary>
        /// The display name matches the name given to the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
