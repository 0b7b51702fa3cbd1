/*
 * Smooths the bar average of open, high, low and close through two chains of six HULLMA passes,
 * one with period 5 and one with period 8. It then blends the last four stages of each chain into
 * one line using the same four weights for both. T8 from the period-8 chain is returned first and
 * drawn red, and T3 from the period-5 chain follows in green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_Hull_T5_T8 : FormulaBase
    {
        public HK_Tilson_Hull_T5_T8()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            //in case you want to use a function that getting only current dataprovider data
            DataProvider = DP;

            // A1 is the plain mean of the four prices, so a bar with O 10, H 14, L 8 and C 12
            // gives 11.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = "A1";

            FormulaData e1 = HULLMA(A1, 5);
            e1.Name = "e1";

            FormulaData e2 = HULLMA(e1, 5);
            e2.Name = "e2";

            FormulaData e3 = HULLMA(e2, 5);
            e3.Name = "e3";

            FormulaData e4 = HULLMA(e3, 5);
            e4.Name = "e4";

            FormulaData e5 = HULLMA(e4, 5);
            e5.Name = "e5";

            FormulaData e6 = HULLMA(e5, 5);
            e6.Name = "e6";

            FormulaData e1a = HULLMA(A1, 8);
            e1a.Name = "e1a";

            FormulaData e2a = HULLMA(e1a, 8);
            e2a.Name = "e2a";

            FormulaData e3a = HULLMA(e2a, 8);
            e3a.Name = "e3a";

            FormulaData e4a = HULLMA(e3a, 8);
            e4a.Name = "e4a";

            FormulaData e5a = HULLMA(e4a, 8);
            e5a.Name = "e5a";

            FormulaData e6a = HULLMA(e5a, 8);
            e6a.Name = "e6a";

            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032), so if every stage holds the same value the blend returns that value
            // unchanged.
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";

            FormulaData c2 = 1.853859096;
            c2.Name = "c2";

            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            // Only stages three to six enter the blend, and e1a and e2a serve only to feed the
            // later stages.
            FormulaData T8 = (c1 * e6a) + (c2 * e5a) + (c3 * e4a) + (c4 * e3a);
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorRed");

            // T3 is built from the period-5 chain and mirrors T8 term for term.
            FormulaData T3 = (c1 * e6) + (c2 * e5) + (c3 * e4) + (c4 * e3);
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new[] { T8, T3 }, "");
        }

        public override string LongName => "T5_T8";
        public override string Description => "";
    }
}
