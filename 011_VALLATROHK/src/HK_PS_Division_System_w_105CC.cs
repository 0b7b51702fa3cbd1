/*
 * Adds a 105-bar trend filter to the division system. Long and Short from the var1 slope test
 * stand only when the close has stayed on the matching side of its 105-bar moving average for five
 * bars running.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Division_System_w_105CC : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Division_System_w_105CC()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Integer);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // SUM over 5 bars counts the closes on each side of the 105-bar average, and > 4
            // requires all 5. Five closes above gives TD = 1, four above gives 0, and five below
            // gives -1.
            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            FormulaData var1 = SLOPELR(C, N) / C;
            var1.Name = "var1";
            FormulaData a = var1 > MA(var1, N2);
            a.Name = "a";
            FormulaData b = var1 < MA(var1, N2);
            b.Name = "b";
            // Long needs TD = 1 and Short needs TD = -1, so while TD is 0 both stay off even after
            // an a or b event.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData fillLong = FILLRGN(Long > 0, 0, Long);
            fillLong.SetAttrs("Brush#50008000");
            FormulaData fillShort = FILLRGN(Short > 0, 0, Short);
            fillShort.SetAttrs("Brush#50800000");

            FormulaData[] fd = new FormulaData[]
            {
                Long,
                Short,
                fillLong,
                fillShort,
            };

            return new FormulaPackage(fd, "");
        }

        #region Meta-Data
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
