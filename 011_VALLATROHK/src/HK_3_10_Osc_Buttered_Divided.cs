/*
 * Follows the same construction as the difference oscillator, but divides the fast midpoint
 * smoothing by the slow one. The oscillator is therefore a unitless ratio centred on 1 rather than
 * a price difference centred on 0. The previous-bar line, the 16-period signal and both pairs of
 * fills are built exactly as in the difference version.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_10_Osc_Buttered_Divided : FormulaBase
    {
        /// <summary>
        /// N1 and N2 are the periods of the numerator and denominator smoothings, with defaults 3
        /// and 10.
        /// </summary>
        public double N1;
        public double N2;

        public HK_3_10_Osc_Buttered_Divided()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Default);
            AddParam("N2", "10", "0", "100", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var c2oc = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
            c2oc.Name = "A";
            var c5oc = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
            c5oc.Name = "A1";

            // A fast value of 105 over a slow value of 100 gives B = 1.05; equal smoothings give
            // exactly 1.
            var c2br = (c2oc / c5oc);
            c2br.Name = "B";
            c2br.SetAttrs("width2,ColorBlue");
            var cRB = (REF(c2br, 1));
            cRB.Name = "RB";
            cRB.SetAttrs("width2,ColorCyan");
            var sig = BUTTERWORTHFILTER_2POLE(c2br, 16);
            sig.Name = "Signal";
            sig.SetAttrs("width2,ColorRed");

            var fb1 = FILLRGN(c2br > cRB, c2br, cRB);
            fb1.SetAttrs("Brush#9000FFFF");
            var fr1 = FILLRGN(c2br < cRB, c2br, cRB);
            fr1.SetAttrs("Brush#900000FF");
            var cMn = MIN(c2br, cRB);
            cMn.Name = "Mn";
            var cMx = MAX(c2br, cRB);
            cMx.Name = "Mx";

            // The first fill shows where B and RB are both under the signal, the second where both
            // are over it.
            var fr2 = FILLRGN(cMx < sig, cMx, sig);
            fr2.SetAttrs("Brush#40FF0000");
            var fg2 = FILLRGN(cMn > sig, cMn, sig);
            fg2.SetAttrs("Brush#40008000");

            SETTEXTVISIBLE(c2br, false);
            SETTEXTVISIBLE(cRB, false);
            SETTEXTVISIBLE(sig, false);
            // The reference line sits at 1.0 because that is the ratio when the two smoothings are
            // equal.
            var cz = (FormulaData)1.0;
            cz.Name = "z";
            cz.SetAttrs("ColorBlack");
            SETTEXTVISIBLE(cz, false);

            return new FormulaPackage(new FormulaData[] { c2br, cRB, sig, fb1, fr1, fr2, fg2, cz }, "");
        }

        public override string LongName => "Osc";
        public override string Description => "";
    }
}
