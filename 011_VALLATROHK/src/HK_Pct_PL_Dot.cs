/*
 * Plots how far the close sits from three averages of the typical price (high+low+close)/3, taken
 * over 60, 15 and 3 bars. Each average is shifted back one bar. Each result is shown as a ratio of
 * close to average, against guide lines at 1.1, 1 and 0.9.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_PL_Dot : FormulaBase
    {
        public HK_Pct_PL_Dot()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // REF(...,1) shifts the average back one bar, so the current close is compared with an
            // average that ends at the previous bar and leaves out the current bar's prices.
            FormulaData MD = REF(MA(((HIGH + LOW) + CLOSE) / 3, 60), 1);
            MD.Name = "MD";
            MD.SetAttrs("width2,ColorBlue");
            FormulaData WD = REF(MA(((HIGH + LOW) + CLOSE) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width2,ColorBlue");
            FormulaData DD = REF(MA(((HIGH + LOW) + CLOSE) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorBlue");
            // A ratio above 1 means the close is above that average; for example, a close of 110
            // against an MD of 100 gives 1.1, which reaches the U line.
            FormulaData PctMD = CLOSE / MD;
            PctMD.Name = "PctMD";
            PctMD.SetAttrs("width2,ColorBlue");
            FormulaData PctWD = CLOSE / WD;
            PctWD.Name = "PctWD";
            PctWD.SetAttrs("Width2,ColorRed");
            FormulaData PctDD = CLOSE / DD;
            PctDD.Name = "PctDD";
            PctDD.SetAttrs("Width2,ColorGreen");
            FormulaData U = 1.1;
            U.SetAttrs("width2,Color#808080,NoValueLabel");
            FormulaData C = 1;
            C.SetAttrs("width2,Color#808080,NoValueLabel");
            FormulaData D = 0.9;
            D.SetAttrs("width2,Color#808080,NoValueLabel");
            // Only the three ratios and the three guide lines are returned for plotting; MD, WD
            // and DD serve only as the ratios' denominators.
            return new FormulaPackage(new FormulaData[]{ PctMD, PctWD, PctDD, U, C, D }, "");
        }
        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
