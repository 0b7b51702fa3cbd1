/*
 * Draws a centre line made from six chained EMA passes of period N1 over the open-close midpoint,
 * blended with four fixed weights. It adds two bands set a percentage N2 above and below that
 * line, with a filled region between them. The constructor registers both parameters, and Run
 * reads their values through the public fields of the same names.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_MA_Pct_Bands : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Tilson_MA_Pct_Bands()
        {
            // These registration names match the fields N1 and N2 that Run reads when it builds
            // the EMA chain and the band width.
            AddParam("N1", "10", "0", "200", "", FormulaParamType.Double);
            AddParam("N2", "1", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            //in case you want to use a function that getting only current dataprovider data
            DataProvider = DP;

            // A1 is the midpoint of open and close, so O 100 and C 104 give 102.
            FormulaData A1 = (O + C) / 2;
            A1.Name = "A1";

            FormulaData e1 = EMA(A1, N1);
            e1.Name = "e1";

            FormulaData e2 = EMA(e1, N1);
            e2.Name = "e2";

            FormulaData e3 = EMA(e2, N1);
            e3.Name = "e3";

            FormulaData e4 = EMA(e3, N1);
            e4.Name = "e4";

            FormulaData e5 = EMA(e4, N1);
            e5.Name = "e5";

            FormulaData e6 = EMA(e5, N1);
            e6.Name = "e6";

            FormulaData c1 = -0.236029032;
            c1.Name = "c1";

            FormulaData c2 = 1.853859096;
            c2.Name = "c2";

            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            // The weights sum to 1, so a flat price series yields a flat T1 at the same level.
            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            FormulaData T1 = (c1 * e6) + (c2 * e5) + (c3 * e4) + (c4 * e3);
            T1.Name = "T1";
            T1.SetAttrs("Width2,ColorTEAL");

            // N2 is a percentage, so an N2 of 1 gives a PCT of 0.01; with T1 at 200, UB is 202 and
            // LB is 198.
            FormulaData PCT = N2 / 100.0;
            PCT.Name = "PCT";

            FormulaData UB = T1 + (T1 * PCT);
            UB.Name = "UB";
            UB.SetAttrs("Width2,ColorGreen");

            FormulaData LB = T1 - (T1 * PCT);
            LB.Name = "LB";
            LB.SetAttrs("Width2,ColorRed");

            // FILLRGN is built from UB and LB, so it follows both bands and is listed after them
            // in the package.
            FormulaData FILL = FILLRGN(1, UB, LB);
            FILL.SetAttrs("ExtendLR,Brush#80FFA500");

            return new FormulaPackage(new[] { T1, UB, LB, FILL }, "");
        }

        public override string LongName
            => "MA_Bands";
        public override string Description => "";
    }
}
