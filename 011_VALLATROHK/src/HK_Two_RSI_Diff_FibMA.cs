/*
 * Plots a smoothed gap between a fast and a slow RSI of the open-close midpoint. Each RSI goes
 * through the same eight-bar weighted average, and their difference, Dif, is smoothed the same way
 * into DD. Dif also gets a 34-bar band of its mean plus or minus 1.3185 standard deviations. Fills
 * shade where Dif and DD are both above or both below zero, and between the two lines, with the
 * value labels of the band and lines hidden.
 */
using JalveVel.Edge.Scripting;
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Two_RSI_Diff_FibMA : FormulaBase
    {
        public HK_Two_RSI_Diff_FibMA()
        {
            AddParam("N1", "15", "0", "100", "");
            AddParam("N2", "60", "0", "100", "");
        }
        public double N1;
        public double N2;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData RSIA = RSI((OPEN + CLOSE) / 2, N1);
            RSIA.Name = "RSIA";

            FormulaData RSIB = RSI((OPEN + CLOSE) / 2, N2);
            RSIB.Name = "RSIB";

            // The eight weights sum to exactly 3.61414, the divisor, so a flat input passes
            // through unchanged: RSIA steady at 50 gives DA = 50. The newest bar weighs most, and
            // seven earlier bars are needed.
            FormulaData DA = (RSIA * 0.85394 + REF(RSIA, 1) * 0.78612 + REF(RSIA, 2) * 0.61904 + REF(RSIA, 3) * 0.5 + REF(RSIA, 4) * 0.38235 + REF(RSIA, 5) * 0.23636 + REF(RSIA, 6) * 0.14606 + REF(RSIA, 7) * 0.09027) / 3.61414;
            DA.Name = "DA";

            FormulaData DB = (RSIB * 0.85394 + REF(RSIB, 1) * 0.78612 + REF(RSIB, 2) * 0.61904 + REF(RSIB, 3) * 0.5 + REF(RSIB, 4) * 0.38235 + REF(RSIB, 5) * 0.23636 + REF(RSIB, 6) * 0.14606 + REF(RSIB, 7) * 0.09027) / 3.61414;
            DB.Name = "DB";

            FormulaData Dif = DA - DB;
            Dif.Name = "PlotDif";
            Dif.SetAttrs("width2,ColorBlue");
            FormulaData DD = (Dif * 0.85394 + REF(Dif, 1) * 0.78612 + REF(Dif, 2) * 0.61904 + REF(Dif, 3) * 0.5 + REF(Dif, 4) * 0.38235 + REF(Dif, 5) * 0.23636 + REF(Dif, 6) * 0.14606 + REF(Dif, 7) * 0.09027) / 3.61414;
            DD.Name = "PlotDD";
            DD.SetAttrs("Width2,ColorRed");
            SETNAME(Dif, "Dif");
            SETNAME(DD, "DD");

            FormulaData UpperZone = MA(Dif, 34) + (1.3185 * STD(Dif, 34));
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("width2,colorBlack");

            FormulaData LowerZone = MA(Dif, 34) - (1.3185 * STD(Dif, 34));
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("width2,colorBlack");

            // Mn above 0 means both lines are positive, and Mx below 0 means both are negative,
            // which is what the first pair of fills tests.
            FormulaData Mx = MAX(Dif, DD);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(Dif, DD);
            Mn.Name = "Mn";

            FormulaData PlusAreaA = FILLRGN(Mn > 0, Mn, 0);
            PlusAreaA.SetAttrs("Brush#5000FFFF");

            FormulaData MinusAreaA = FILLRGN(Mx < 0, Mx, 0);
            MinusAreaA.SetAttrs("Brush#50FF00FF");

            // This pair shades between the two lines, with one brush where Dif is above DD and
            // another where it is below.
            FormulaData PlusAreaB = FILLRGN(Dif > DD, Dif, DD);
            PlusAreaB.SetAttrs("Brush#800000FF");

            FormulaData MinusAreaB = FILLRGN(Dif < DD, Dif, DD);
            MinusAreaB.SetAttrs("Brush#80FF0000");

            // Hides the text labels of the band edges and both lines.
            SETTEXTVISIBLE(UpperZone, false);
            SETTEXTVISIBLE(LowerZone, false);
            SETTEXTVISIBLE(Dif, false);
            SETTEXTVISIBLE(DD, false);

            return new FormulaPackage(new FormulaData[] { Dif, DD, UpperZone, LowerZone, PlusAreaA, MinusAreaA, PlusAreaB, MinusAreaB }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
