/*
 * Scores how three smoothed median-price lines are ordered and derives signals from changes in
 * that score. The lines are weighted averages of (high+low)/2 over 5, 8 and 13 bars, each taken
 * from 3, 5 and 8 bars back. Each of the six strict orderings maps to a score from -2 to 2, which
 * Total carries. Lagged copies, a 3-bar average and two signal series are returned, but the three
 * lines are not.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class H_Chaos_Balance_Lines_Profitunity_Template : FormulaBase
    {
        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public H_Chaos_Balance_Lines_Profitunity_Template()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData A1 = REF(WMA((H + L) / 2, 5), 3);


            A1.Name = "A1";

            A1.SetAttrs("ColorGreen");

            FormulaData A2 = REF(WMA((H + L) / 2, 8), 5);


            A2.Name = "A2";

            A2.SetAttrs("ColorRed");

            FormulaData A3 = REF(WMA((H + L) / 2, 13), 8);


            A3.Name = "A3";

            A3.SetAttrs("ColorBlue");

            FormulaData P2 = IF(A1 > A2 & A2 > A3, 2, 0);


            P2.Name = "P2";

            FormulaData P1a = IF(A1 > A3 & A3 > A2, 1, 0);


            P1a.Name = "P1a";

            FormulaData P1b = IF(A2 > A1 & A1 > A3, 1, 0);


            P1b.Name = "P1b";

            FormulaData M1a = IF(A2 > A3 & A3 > A1, -1, 0);


            M1a.Name = "M1a";

            FormulaData M1b = IF(A3 > A1 & A1 > A2, -1, 0);


            M1b.Name = "M1b";

            FormulaData M2 = IF(A3 > A2 & A2 > A1, -2, 0);


            M2.Name = "M2";

            // The six orderings are mutually exclusive, so at most one term is nonzero: A1=10,
            // A2=9, A3=8 gives P2=2 and Total 2, and any tie between two lines gives 0.
            FormulaData Total = P2 + P1a + P1b + M2 + M1a + M1b;


            Total.Name = "Total";

            Total.SetAttrs("ColorBlack");

            FormulaData TotalA = MA(Total, 3);


            TotalA.Name = "TotalA";

            FormulaData R1Total = REF(Total, 1);


            R1Total.Name = "R1Total";

            FormulaData R2Total = REF(Total, 2);


            R2Total.Name = "R2Total";

            FormulaData R3Total = REF(Total, 3);


            R3Total.Name = "R3Total";

            FormulaData R4Total = REF(Total, 4);


            R4Total.Name = "R4Total";

            // Each Cond flag is 1 only on the bar where Total first takes that value.
            FormulaData CondM2 = Total == -2 & REF(Total, 1) != -2;


            CondM2.Name = "CondM2";

            FormulaData CondM1 = Total == -1 & REF(Total, 1) != -1;


            CondM1.Name = "CondM1";

            FormulaData CondP2 = Total == 2 & REF(Total, 1) != 2;


            CondP2.Name = "CondP2";

            FormulaData CondP1 = Total == 1 & REF(Total, 1) != 1;


            CondP1.Name = "CondP1";

            // The first matching case wins. A move to 2 gives 3, to 1 from below gives 2, to -1
            // from -2 gives 1, to -2 gives -3, to -1 from above gives -2, to 1 from 2 gives -1,
            // and anything else gives 0. For example, Total 2 followed by 1 gives -1.
            FormulaData Signals = IF(CondP2 == 1 & Total > REF(Total, 1), 3, IF(CondP1 == 1 & Total > REF(Total, 1), 2, IF(CondM1 == 1 & Total > REF(Total, 1), 1, IF(CondM2 == 1 & Total < REF(Total, 1), -3, IF(CondM1 == 1 & Total < REF(Total, 1), -2, IF(CondP1 == 1 & Total < REF(Total, 1), -1, 0))))));


            Signals.Name = "Signals";

            // Signal2 is 1 whenever the score is positive, with no need for a change from the
            // previous bar.
            FormulaData Signal2 = IF((Total > 0), 1, 0);


            Signal2.Name = "Signal2";

            return new FormulaPackage(new[] 
				{
                    Total,
                    TotalA,
                    R1Total,
                    R2Total,
                    R3Total,
                    R4Total,
                    Signals,
                    Signal2,
                },
                "");
        }
    }
}
