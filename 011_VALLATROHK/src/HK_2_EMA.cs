/*
 * Plots EMA of CLOSE over N1 and N2 and shades the gap between them. One FILLRGN covers bars where
 * MA1 is above MA2, and another covers bars where MA2 is above MA1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_2_EMA : FormulaBase
    {
        public double N1 = 0;
        public double N2 = 0;

        public HK_2_EMA()
        {
            // Defaults are 12 and 26, bounded 0 to 100 and 0 to 200.
            base.AddParam("N1", FormulaParamType.IntParam, "12", "0", "100", "");
            base.AddParam("N2", FormulaParamType.IntParam, "26", "0", "200", "");
        }

        public override string LongName
        {
            get
            {
                return "MA's";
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
            FormulaData MA1 = EMA(CLOSE, N1);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");
            FormulaData MA2 = EMA(CLOSE, N2);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorRed");
            // Both tests are strict, so on a bar where MA1 equals MA2 neither fill's condition
            // holds. In each fill the two bounds are passed in the same order as the test.
            FormulaData y11Band = FILLRGN(MA1 > MA2, MA1, MA2);
            y11Band.SetAttrs("Brush#300000FF");
            FormulaData r11Bear = FILLRGN(MA2 > MA1, MA2, MA1);
            r11Bear.SetAttrs("Brush#50FF0000");
            return new FormulaPackage(new FormulaData[] { MA1, MA2, y11Band, r11Bear }, "");
        }
    }
}
