/*
 * Plots how far the close sits from three moving averages of typical price (60, 15 and 3 bars),
 * each as a fraction of that average, and shades each curve's area above and below zero. The
 * averages feed the three normalized curves, and those curves feed six fills. Only the curves and
 * fills are returned, with the curves' labels hidden.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Norm_PL_Dot : FormulaBase
    {
        public HK_Norm_PL_Dot()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Typical price (H+L+C)/3 is averaged over 60 bars and taken from the previous bar by
            // REF(…,1), so the current bar's prices never enter the baseline; WD and DD repeat
            // this over 15 and 3 bars.
            FormulaData MD = REF(MA((H + L + C) / 3, 60), 1);
            MD.Name = "MD";
            MD.SetAttrs("width3,ColorGray");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("width3,ColorGray");
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("width3,ColorGray");
            // Relative distance from the baseline: a close of 102 against an MD of 100 gives 0.02,
            // and a close of 98 gives -0.02.
            FormulaData NormMD = (CLOSE - MD) / MD;
            NormMD.Name = "NormMD";
            NormMD.SetAttrs("Width3,ColorBlack");
            FormulaData NormWD = (CLOSE - WD) / WD;
            NormWD.Name = "NormWD";
            NormWD.SetAttrs("Width3,ColorRed");
            FormulaData NormDD = (CLOSE - DD) / DD;
            NormDD.Name = "NormDD";
            NormDD.SetAttrs("Width3,ColorBlue");
            // Each curve gets one fill for bars above zero and one for bars below, drawn between
            // the curve and the zero line.
            FormulaData Fill1 = FILLRGN(NormMD > 0, NormMD, 0);
            Fill1.SetAttrs("Brush#100000FF");
            FormulaData Fill2 = FILLRGN(NormMD < 0, NormMD, 0);
            Fill2.SetAttrs("Brush#10FF0000");
            FormulaData Fill3 = FILLRGN(NormWD > 0, NormWD, 0);
            Fill3.SetAttrs("Brush#200000FF");
            FormulaData Fill4 = FILLRGN(NormWD < 0, NormWD, 0);
            Fill4.SetAttrs("Brush#20FF0000");
            FormulaData Fill5 = FILLRGN(NormDD > 0, NormDD, 0);
            Fill5.SetAttrs("Brush#300000FF");
            FormulaData Fill6 = FILLRGN(NormDD < 0, NormDD, 0);
            Fill6.SetAttrs("Brush#30FF0000");
            SETTEXTVISIBLE(NormMD, false);
            SETTEXTVISIBLE(NormWD, false);
            SETTEXTVISIBLE(NormDD, false);
            return new FormulaPackage(new FormulaData[] { NormMD, NormWD, NormDD, Fill1, Fill2, Fill3, Fill4, Fill5, Fill6 }, "");
        }
        public override string LongName
        {
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
