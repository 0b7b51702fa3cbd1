/*
 * Reads the "C" series of the symbol in SYM1, averages it with SMA over N bars, and fills between
 * the two lines with one brush where the series is above its average and another where it is
 * below. A constant line at 50 and two more fills are added for bars where both lines sit on the
 * same side of 50. Run builds all of this from DP in one pass and returns it as a single
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

    public class HK_SP_Consumer_Disc_Stks_Above_100_SMA : FormulaBase
    {

        /// <summary>
        /// Run reads N and SYM1, but here they are only initialized to 0.0 and an empty string, so
        /// their working values have to be set before Run is called.
        /// </summary>
        public double N = 0.0;
        public string SYM1 = "";

        public HK_SP_Consumer_Disc_Stks_Above_100_SMA() {
            AddParam("Sym1", "$SYOH", "", "", "", FormulaParamType.SYMBOL);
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
            FormulaData FRGN4 = FILLRGN(Mx < 50.0, Mx, 50.0);
            FRGN4.SetAttrs("Brush#10FF0000");

            return new FormulaPackage(new FormulaData[] { AA, AAAvg, FRGN1, FRGN2, F, FRGN3, FRGN4 }, "");
        }
        public override string LongName => "Osc";
        public override string Description => "";
    }
}
