/*
 * Emits one Event series that compares two blended lines built from the bar average of open, high,
 * low and close. T3 comes from six chained period-3 EMA passes and T5 from six chained period-5
 * passes. Each line mixes its last four stages with the same four weights, and only Event is
 * placed in the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_T3_T5_LE : FormulaBase
    {
        public HK_Tilson_T3_T5_LE()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            //in case you want to use a function that getting only current dataprovider data
            DataProvider = DP;

            // A1 averages the four prices, so 10, 14, 8 and 12 give 11.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = "A1";

            FormulaData e1 = EMA(A1, 3);
            e1.Name = "e1";

            FormulaData e2 = EMA(e1, 3);
            e2.Name = "e2";

            FormulaData e3 = EMA(e2, 3);
            e3.Name = "e3";

            FormulaData e4 = EMA(e3, 3);
            e4.Name = "e4";

            FormulaData e5 = EMA(e4, 3);
            e5.Name = "e5";

            FormulaData e6 = EMA(e5, 3);
            e6.Name = "e6";

            FormulaData e1a = EMA(A1, 5);
            e1a.Name = "e1a";

            FormulaData e2a = EMA(e1a, 5);
            e2a.Name = "e2a";

            FormulaData e3a = EMA(e2a, 5);
            e3a.Name = "e3a";

            FormulaData e4a = EMA(e3a, 5);
            e4a.Name = "e4a";

            FormulaData e5a = EMA(e4a, 5);
            e5a.Name = "e5a";

            FormulaData e6a = EMA(e5a, 5);
            e6a.Name = "e6a";

            // These weights sum to 1, so a series that holds a single constant value through every
            // stage comes out as that same value.
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";

            FormulaData c2 = 1.853859096;
            c2.Name = "c2";

            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            // Both T5 and T3 use the stages e3 to e6 of their own chain, and the first two stages
            // only feed the later ones.
            FormulaData T5 = (c1 * e6a) + (c2 * e5a) + (c3 * e4a) + (c4 * e3a);
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");

            FormulaData T3 = (c1 * e6) + (c2 * e5) + (c3 * e4) + (c4 * e3);
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // CROSS receives T3 first and T5 second; the SE file passes them in the reverse order,
            // which is the only difference between the two files.
            FormulaData Event = CROSS(T3, T5);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
