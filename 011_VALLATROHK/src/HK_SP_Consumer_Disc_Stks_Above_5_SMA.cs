/*
 * Overlays the "C" series for SYM1 on its N-bar SMA and fills the space between them with
 * different brushes depending on which line is higher. It adds a constant 50 line and shades the
 * bars where both lines lie on the same side of 50, using Mx and Mn as the bounds. Run returns the
 * result as one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

    public class HK_SP_Consumer_Disc_Stks_Above_5_SMA : FormulaBase
    {

        public double N = 0.0;
        public string SYM1 = "";

        public HK_SP_Consumer_Disc_Stks_Above_5_SMA() {
            AddParam("Sym1", "$SYFD", "", "", "", FormulaParamType.SYMBOL);
            AddParam("N", "10", "3", "100", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            // As a simple average, with N at 3 and AA at 48, 50 and 55, AAAvg on the last bar is
            // 51. AA is above it there, so FRGN1 fills that bar.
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
            // For example, with AA at 51 and AAAvg at 57, Mn is 51, so FRGN3 shades between 51 and
            // 50. If AA dropped to 49, Mn would fall below 50 and the band would vanish.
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
