/*
 * Scores how three weighted averages of the bar midpoint are ranked, then derives transition
 * signals from that score. Each of the six strict orderings of A1, A2 and A3 sets one of six
 * terms, and their sum, Total, runs from -2 to 2. The Cond series mark bars where Total arrives at
 * a new level, and Signals grades each arrival by its direction. Run returns Total, its 3-bar
 * average, four lags and both signal series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    //edge_change: formulaAttributesStart
    [UserCategory("HK")]
    //edge_change: formulaAttributesEnd
    public class HK_Chaos_Balance_Lines_Template : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Template () {
        }

        public override FormulaPackage Run (IDataProvider DP) {
            base.DataProvider = DP; // To have access to data function, i.e.:O(),H(),L(),C(),V(),CAP(),TOR(),ADVANCE()...
            // 5-, 13- and 34-bar weighted averages of (H+L)/2, used without any bar shift.
            FormulaData A1 = WMA((((base.H + base.L) / 2)), 5d); A1.Name = "A1"; A1.SetAttrs("ColorGreen");FormulaData A2 = WMA((((base.H + base.L) / 2)), 13d); A2.Name = "A2"; A2.SetAttrs("ColorRed");FormulaData A3 = WMA((((base.H + base.L) / 2)), 34d); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
            //p's and m's positive & negative
            //positive points
            FormulaData P2 = IF((A1 > A2) & (A2 > A3), 2d, 0d); P2.Name = "P2";
            FormulaData P1a = IF((A1 > A3) & (A3 > A2), 1d, 0d); P1a.Name = "P1a";
            // Score 1 is split into P1a and P1b, and score -1 into M1a and M1b, giving one term
            // per ordering. At most one of the six terms is nonzero on a bar, and any tie between
            // lines zeroes all of them.
            FormulaData P1b = IF((A2 > A1) & (A1 > A3), 1d, 0d); P1b.Name = "P1b";
            //---------
            FormulaData M1a = IF((A2 > A3) & (A3 > A1), -1d, 0d); M1a.Name = "M1a";
            FormulaData M1b = IF((A3 > A1) & (A1 > A2), -1d, 0d); M1b.Name = "M1b";
            //negative points
            FormulaData M2 = IF((A3 > A2) & (A2 > A1), -2d, 0d); M2.Name = "M2";
            //tot points
            FormulaData Total = P2 + P1a + P1b + M2 + M1a + M1b; Total.Name = "Total"; Total.SetAttrs("ColorBlack");FormulaData TotalA = MA(Total, 3d); TotalA.Name = "TotalA";FormulaData R1Total = REF(Total, 1d); R1Total.Name = "R1Total";
            FormulaData R2Total = REF(Total, 2d); R2Total.Name = "R2Total";
            FormulaData R3Total = REF(Total, 3d); R3Total.Name = "R3Total";
            FormulaData R4Total = REF(Total, 4d); R4Total.Name = "R4Total";
            // Each Cond is true on the bar where Total takes a level it did not have one bar
            // before. For example, Total 1 followed by -2 sets CondM2.
            FormulaData CondM2 = (Total == -2d) & (REF(Total, 1d) != -2d); CondM2.Name = "CondM2";
            FormulaData CondM1 = (Total == -1d) & (REF(Total, 1d) != -1d); CondM1.Name = "CondM1";
            FormulaData CondP2 = (Total == 2d) & (REF(Total, 1d) != 2d); CondP2.Name = "CondP2";
            FormulaData CondP1 = (Total == 1d) & (REF(Total, 1d) != 1d); CondP1.Name = "CondP1";
            /////////////////////////////////////////////////// Condition 3
            
            FormulaData Signals = 
                IF(CondP2 == 1d & (Total > REF(Total, 1d)), 3d, // The Total will go higher in the past day
                IF(CondP1 == 1d & Total > REF(Total, 1d), 2d,
                IF(CondM1 == 1d & Total > REF(Total, 1d), 1d,
                IF(CondM2 == 1d & Total < REF(Total, 1d), -3d,
                IF(CondM1 == 1d & Total < REF(Total, 1d), -2d,
                IF(CondP1 == 1d & Total < REF(Total, 1d), -1d, 0)))))); Signals.Name = "Signals";
            // 1 while the lines rank with a score of 1 or 2, otherwise 0.
            FormulaData Signal2 = IF((Total > 0d), 1d, 0d); Signal2.Name = "Signal2";
            // Signals gives 3 or -3 on entering 2 or -2, which can only be reached from a lower or
            // a higher Total. It gives 2 or 1 for rising into 1 or -1, and -1 or -2 for falling
            // into 1 or -1; all other bars are 0. For example, 0 to 1 gives 2, and 2 to 1 gives
            // -1.
            FormulaData[] results = new FormulaData[]
            {
                Total, TotalA, R1Total, R2Total, R3Total, R4Total, Signals, Signal2
            };

            return new FormulaPackage(results, "");
        }
        public override string LongName => "Template";
        public override string Description => "";
        // User variable begins
        // No user variable declared.
        // User variable ends
    }
}
