/*
 * Charts a symbol's "C" series, with Sym1 registered as "$SLOH", together with SMA(AA, N). It
 * shades between the two lines in one brush above and another below. It adds a fixed 50 line and
 * fills toward it only where the pair lies wholly above or wholly below 50.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_SP_Telecom_Stks_Above_100_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_Telecom_Stks_Above_100_SMA()
           : base()
        {
            AddParam("Sym1", "$SLOH", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");

            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData Up = FILLRGN(AA > AAAvg, AA, AAAvg);
            Up.SetAttrs("Brush#500000FF");
            FormulaData Down = FILLRGN(AA < AAAvg, AA, AAAvg);
            Down.SetAttrs("Brush#50FF0000");

            // Text is turned off for AA, AAAvg and F; no such call is made for any fill.
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);

            FormulaData F = 50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            // AA 70 and AAAvg 65 give Mn 65, so the band runs from 65 to 50. AA 70 and AAAvg 50
            // give Mn 50, and the strict test fails.
            FormulaData UP2 = FILLRGN(Mn > 50.0, Mn, 50.0);
            UP2.SetAttrs("Brush#100000FF");
            FormulaData DN2 = FILLRGN(Mx < 50.0, Mx, 50.0);
            DN2.SetAttrs("Brush#10FF0000");

            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Up, Down, F, UP2, DN2 }, "");
        }

        public override string LongName
        {
            // Every class in this group returns the same LongName.
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
