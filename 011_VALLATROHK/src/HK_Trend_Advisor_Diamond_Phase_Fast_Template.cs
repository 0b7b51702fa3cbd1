/*
 * Classifies each bar into one of six phases, based on where the 20-bar and 50-bar averages of
 * close sit against each other and against the close. Each phase is output as its own coded
 * series, along with their sum, the sum's last four values, and a signal on the first bar of each
 * phase.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_Fast_Template : FormulaBase {
        public HK_Trend_Advisor_Diamond_Phase_Fast_Template()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData L1 = MA(CLOSE, 20);
            L1.Name = "ML1";

            FormulaData L2 = MA(CLOSE, 50);
            L2.Name = "ML2";

            // The six tests cannot overlap. With L1 below L2, a close below both gives -3, between
            // them gives 1, and above both gives 2. With L1 above L2, above both gives 3, between
            // gives -1, and below both gives -2. Any tie leaves every phase at 0.
            FormulaData R = IF(L1 < L2 & CLOSE < L2 & CLOSE > L1, 1, 0);
            R.Name = "RecP";
            R.SetAttrs("ColorLightGreen");

            FormulaData W = IF(L1 > L2 & CLOSE > L2 & CLOSE < L1, -1, 0);
            W.Name = "WarnP";
            W.SetAttrs("ColorOrange");

            FormulaData A = IF(L1 < L2 & CLOSE > L2 & CLOSE > L1, 2, 0);
            A.Name = "AcumP";
            A.SetAttrs("ColorGreen");

            FormulaData D = IF(L1 > L2 & CLOSE < L2 & CLOSE < L1, -2, 0);
            D.Name = "DispP";
            D.SetAttrs("ColorRed");

            FormulaData B = IF(L1 > L2 & CLOSE > L2 & CLOSE > L1, 3, 0);
            B.Name = "BullP";
            B.SetAttrs("ColorDarkGreen");

            FormulaData E = IF(L1 < L2 & CLOSE < L2 & CLOSE < L1, -3, 0);
            E.Name = "BearP";
            E.SetAttrs("ColorDarkRed");

            // At most one phase is non-zero on a bar, so T is simply the active code, ranging from
            // -3 to 3.
            FormulaData T = R + W + A + D + B + E;
            T.Name = "Total";
            T.SetAttrs("Width2,ColorBlack");

            // T1 to T4 hold T from four, three, two and one bars back.
            FormulaData T1 = REF(T, 4);
            T1.Name = "R4Total";

            FormulaData T2 = REF(T, 3);
            T2.Name = "R3Total";

            FormulaData T3 = REF(T, 2);
            T3.Name = "R2Total";

            FormulaData T4 = REF(T, 1);
            T4.Name = "R1Total";

            // Gives a phase's code only on the bar where that phase starts, meaning it is active
            // now but was not on the previous bar. For example, R going from 0 to 1 gives 1, and R
            // staying at 1 gives 0. Because the phases cannot overlap, at most one branch can
            // match.
            FormulaData S = IF(R == 1 & REF(R, 1) != 1, 1, IF(W == -1 & REF(W, 1) != -1, -1, IF(A == 2 & REF(A, 1) != 2, 2, IF(D == -2 & REF(D, 1) != -2, -2, IF(B == 3 & REF(B, 1) != 3, 3, IF(E == -3 & REF(E, 1) != -3, -3, 0))))));
            S.Name = "Signal";

            // 1 for the phases with positive codes (1, 2 and 3), and 0 otherwise.
            FormulaData BOB = IF(T > 0, 1, 0);
            BOB.Name = "BorB";

            return new FormulaPackage(new FormulaData[] {R, W, A, D, B, E, T, T1, T2, T3, T4, S, BOB}, "");
        }

        public override string LongName {
            get {return "Template";}
        }

        public override string Description {
            get {return "";}
        }
    }
}
