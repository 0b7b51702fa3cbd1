/*
 * Compares the "C" series of the symbol in SYM1 with its own N-bar SMA, filling above-average and
 * below-average stretches with separate brushes. A constant 50 line and two fills for bars where
 * both lines are on one side of 50 complete the output. Run builds everything in one pass and
 * returns the series together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

    public class HK_SP_Consumer_Disc_Stks_Above_200_SMA : FormulaBase
    {

        public double N = 0.0;
        public string SYM1 = "";

        public HK_SP_Consumer_Disc_Stks_Above_200_SMA() {
            AddParam("Sym1", "$SYTH", "", "", "", FormulaParamType.SYMBOL);
            AddParam("N", "10", "3", "100", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            // Both comparisons are strict, so on a bar where AA equals AAAvg neither FRGN1 nor
            // FRGN2 is filled.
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
            FormulaData FRGN3 = FILLRGN(Mn > 50.0, Mn, 50.0);
            FRGN3.SetAttrs("Brush#100000FF");
            // Mx is the higher of the two lines, so FRGN4 fills only when both are under 50. For
            // example, with AA at 48 and AAAvg at 53, Mx is 53 and Mn is 48, so neither FRGN3 nor
            // FRGN4 is drawn on that bar.
            FormulaData FRGN4 = FILLRGN(Mx < 50.0, Mx, 50.0);
            FRGN4.SetAttrs("Brush#10FF0000");

            return new FormulaPackage(new FormulaData[] { AA, AAAvg, FRGN1, FRGN2, F, FRGN3, FRGN4 }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";
    }
}
