/*
 * Draws the "C" series for SYM1 and its N-bar SMA, shading between them in one brush where the
 * series leads and another where it trails. A 50 line is added, and extra fills mark stretches
 * where both lines stay on one side of 50. Run returns seven series in a fixed order and drops the
 * helper series Mx and Mn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

    public class HK_SP_Consumer_Disc_Stks_Above_150_SMA : FormulaBase
    {

        public double N = 0.0;
        public string SYM1 = "";

        public HK_SP_Consumer_Disc_Stks_Above_150_SMA() {
            AddParam("Sym1", "$SYOF", "", "", "", FormulaParamType.SYMBOL);
            AddParam("N", "10", "3", "100", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            // SMA is given N, which is declared as a double even though it is registered as an INT
            // parameter.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            FormulaData FRGN1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            FRGN1.SetAttrs("Brush#500000FF");
            FormulaData FRGN2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            FRGN2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);

            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            // Mn is the lower of AA and AAAvg, so FRGN3 fills only when both lines exceed 50. For
            // example, with AA at 62 and AAAvg at 55, Mn is 55 and the band runs from 55 down to
            // 50.
            FormulaData FRGN3 = FILLRGN(Mn > 50.0, Mn, 50.0);
            FRGN3.SetAttrs("Brush#100000FF");
            FormulaData FRGN4 = FILLRGN(Mx < 50.0, Mx, 50.0);
            FRGN4.SetAttrs("Brush#10FF0000");

            return new FormulaPackage(new FormulaData[] { AA, AAAvg, FRGN1, FRGN2, F, FRGN3, FRGN4 }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";
    }
}
