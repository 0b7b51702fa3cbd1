/*
 * Draws four smoothed price lines built from the bar average of open, high, low and close. For
 * each of the periods 5, 8, 13 and 21, that average is run through six chained HULLMA stages. The
 * third to sixth stages are then blended with four fixed weights into one line. All four lines
 * come back in one package, and each has its own colour and a width of 2.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_Hull_4_MA : FormulaBase
    {
        public HK_Tilson_Hull_4_MA() 
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, and every later line of Run reads
            // prices through this formula.
            DataProvider = DP;

            // Gives the per-bar mean of the four prices, for example O=10, H=12, L=9, C=11 gives
            // 42/4 = 10.5.
            FormulaData A1 = (O+H+L+C)/4; A1.Name = "A1";

            // Each stage smooths the one before it with the same period, so e6 has passed through
            // six HULLMA passes. e1 and e2 only feed later stages and are not weighted themselves.
            FormulaData e1 = HULLMA(A1, 5); e1.Name = "e1";
            FormulaData e2 = HULLMA(e1, 5); e2.Name = "e2";
            FormulaData e3 = HULLMA(e2, 5); e3.Name = "e3";
            FormulaData e4 = HULLMA(e3, 5); e4.Name = "e4";
            FormulaData e5 = HULLMA(e4, 5); e5.Name = "e5";
            FormulaData e6 = HULLMA(e5, 5); e6.Name = "e6";

            // This is the same six-stage chain with period 8, and it feeds T5.
            FormulaData e1a = HULLMA(A1, 8); e1a.Name = "e1a";
            FormulaData e2a = HULLMA(e1a, 8); e2a.Name = "e2a";
            FormulaData e3a = HULLMA(e2a, 8); e3a.Name = "e3a";
            FormulaData e4a = HULLMA(e3a, 8); e4a.Name = "e4a";
            FormulaData e5a = HULLMA(e4a, 8); e5a.Name = "e5a";
            FormulaData e6a = HULLMA(e5a, 8); e6a.Name = "e6a";

            // This is the same chain with period 13, and it feeds T8.
            FormulaData e1b = HULLMA(A1, 13); e1b.Name = "e1b";
            FormulaData e2b = HULLMA(e1b, 13); e2b.Name = "e2b";
            FormulaData e3b = HULLMA(e2b, 13); e3b.Name = "e3b";
            FormulaData e4b = HULLMA(e3b, 13); e4b.Name = "e4b";
            FormulaData e5b = HULLMA(e4b, 13); e5b.Name = "e5b";
            FormulaData e6b = HULLMA(e5b, 13); e6b.Name = "e6b";

            // This is the same chain with period 21, and it feeds T13.
            FormulaData e1c = HULLMA(A1, 21); e1c.Name = "e1c";
            FormulaData e2c = HULLMA(e1c, 21); e2c.Name = "e2c";
            FormulaData e3c = HULLMA(e2c, 21); e3c.Name = "e3c";
            FormulaData e4c = HULLMA(e3c, 21); e4c.Name = "e4c";
            FormulaData e5c = HULLMA(e4c, 21); e5c.Name = "e5c";
            FormulaData e6c = HULLMA(e5c, 21); e6c.Name = "e6c";

            // The four weights sum to exactly 1: -0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1. So if stages 3 to 6 hold the same value, the blend returns that
            // value.
            FormulaData c1 = -0.236029032; c1.Name = "c1";
            FormulaData c2 = 1.853859096; c2.Name = "c2";
            FormulaData c3 = -4.853631096; c3.Name = "c3";
            FormulaData c4 = 4.235801032; c4.Name = "c4";

            // Weights the deepest stage (e6c) by c1 and the third stage (e3c) by c4. The line
            // named T13 comes from the period-21 chain, and T3 below comes from period 5.
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // The lines are returned in the order of the longest period first, down to the
            // shortest.
            return new FormulaPackage(new FormulaData[] { T13, T8, T5, T3}, "");
        }

        public override string LongName { get { return "T5 T8 T13 T21"; } }

        public override string Description { get { return ""; } }

    }
}
