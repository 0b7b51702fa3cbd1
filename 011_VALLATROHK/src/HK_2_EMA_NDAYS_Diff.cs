/*
 * Plots EMA of (OPEN + CLOSE) / 2.0 over N1 and N2 and shades the gap between the two lines. Each
 * side gets its own fill, and both fills are marked ExtendLR.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_2_EMA_NDAYS_Diff : FormulaBase
    {
        public double N1 = 0;
        public double N2 = 0;

        public HK_2_EMA_NDAYS_Diff()
        {
            // Defaults are 10 and 12, with bounds 2 to 300 and 4 to 400. N1 is not forced to stay
            // below N2.
            base.AddParam("N1", FormulaParamType.IntParam, "10", "2", "300", "");
            base.AddParam("N2", FormulaParamType.IntParam, "12", "4", "400", "");
        }

        public override string LongName
        {
            get
            {
                return "Plot Ema's";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Example: OPEN = 100 and CLOSE = 104 give an input of 102 on that bar for both MA1
            // and MA2.
            FormulaData MA1 = EMA((OPEN + CLOSE) / 2.0, N1);
            MA1.Name = "MA1";
            MA1.SetAttrs("width2,ColorBlue");
            FormulaData MA2 = EMA((OPEN + CLOSE) / 2.0, N2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width2,ColorRed");
            FormulaData y11Band = FILLRGN(MA1 > MA2, MA1, MA2);
            y11Band.SetAttrs("ExtendLR,Brush#250000FF");
            FormulaData R11Bear = FILLRGN(MA2 > MA1, MA2, MA1);
            R11Bear.SetAttrs("ExtendLR,Brush#25FF0000");
            return new FormulaPackage(new FormulaData[] { MA1, MA2, y11Band, R11Bear }, "");
        }
    }
}
