/*
 * Computes the same three-state series D as the 100-bar average system file, but only lets a
 * signal through when a trend score TD agrees with it. TD is built from six conditions that
 * compare the close with its 50-bar and 200-bar averages. Each condition contributes a fixed value
 * from -3 to 3. D is the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_T3_T8_100MA_W_TADP_System : FormulaBase
    {
        public HK_Tilson_T3_T8_100MA_W_TADP_System()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            //in case you want to use a function that getting only current dataprovider data
            DataProvider = DP;

            // A1 is the mean of open, high, low and close, for example 11 for 10, 14, 8 and 12.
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

            FormulaData e1a = EMA(A1, 8);
            e1a.Name = "e1a";

            FormulaData e2a = EMA(e1a, 8);
            e2a.Name = "e2a";

            FormulaData e3a = EMA(e2a, 8);
            e3a.Name = "e3a";

            FormulaData e4a = EMA(e3a, 8);
            e4a.Name = "e4a";

            FormulaData e5a = EMA(e4a, 8);
            e5a.Name = "e5a";

            FormulaData e6a = EMA(e5a, 8);
            e6a.Name = "e6a";

            // The four weights sum to 1, so flat input gives flat T3 and T8.
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";

            FormulaData c2 = 1.853859096;
            c2.Name = "c2";

            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            FormulaData T8 = (c1 * e6a) + (c2 * e5a) + (c3 * e4a) + (c4 * e3a);
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorRed");

            FormulaData T3 = (c1 * e6) + (c2 * e5) + (c3 * e4) + (c4 * e3);
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // TADP1 is the 50-bar average of the close and TADP2 the 200-bar average, registered
            // under the names ML1 and ML2.
            FormulaData TADP1 = MA(CLOSE, 50);
            TADP1.Name = "ML1";

            FormulaData TADP2 = MA(CLOSE, 200);
            TADP2.Name = "ML2";

            // Each of the six conditions tests which average is higher and where the close sits
            // against both averages. With strict comparisons, at most one condition holds on any
            // bar: below both, between them, or above both, under each ordering of the averages.
            FormulaData RecP = IF(TADP1 < TADP2 & CLOSE < TADP2 & CLOSE > TADP1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF(TADP1 > TADP2 & CLOSE > TADP2 & CLOSE < TADP1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF(TADP1 < TADP2 & CLOSE > TADP2 & CLOSE > TADP1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF(TADP1 > TADP2 & CLOSE < TADP2 & CLOSE < TADP1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF(TADP1 > TADP2 & CLOSE > TADP2 & CLOSE > TADP1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF(TADP1 < TADP2 & CLOSE < TADP2 & CLOSE < TADP1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Because the conditions exclude each other, TD equals a single value from -3 to 3, or
            // 0 when any two of the three values are equal. Checking the cases shows TD is
            // positive exactly when the close is above TADP1; for example, TADP1 100, TADP2 110
            // and a close of 105 give RecP and a TD of 1.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            // D adds TD's sign as a third test, so T3 above T8 with A1 above its 100-bar average
            // still gives 0 if TD is 0 or negative.
            FormulaData D = IF(T3 > T8 & A1 > MA(A1, 100) & TD > 0, 1, IF(T3 < T8 & A1 < MA(A1, 100) & TD < 0, -1, 0));
            D.Name = "D";

            D.SetAttrs("colorstick");

            return new FormulaPackage(new[] { D }, "");
        }

        public override string LongName => "System";
        public override string Description => "";
    }
}
