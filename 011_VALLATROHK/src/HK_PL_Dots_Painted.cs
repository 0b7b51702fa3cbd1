/*
 * Draws the 60-, 15- and 3-period averages of the typical price (each via REF(…, 1)), plus the
 * 3-period one a bar further back. It then shades where the short pair lies wholly above or below
 * each longer average. The MAX/MIN series only bound these fills and are not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dots_Painted : FormulaBase
    {

        public HK_PL_Dots_Painted() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Plot1 = REF(MA((H + L + C) / 3, 60), 1); Plot1.Name = "MD";
            Plot1.SetAttrs("width2,ColorBlue");
            var Plot2 = REF(MA((H + L + C) / 3, 15), 1); Plot2.Name = "WD";
            Plot2.SetAttrs("Width2,ColorRed");
            var Plot3 = REF(MA((H + L + C) / 3, 3), 1); Plot3.Name = "DD";
            Plot3.SetAttrs("Width2,ColorLime");
            var Plot3A = REF(Plot3, 1); Plot3A.Name = "DD1";
            Plot3A.SetAttrs("Width2,ColorDarkGreen");
            // MXD and MND bound the short pair. MX2 and MN2 widen that bound to include the
            // 15-period line, for the 60-period test below.
            var Plot3MAX = MAX(Plot3, Plot3A); Plot3MAX.Name = "MXD";
            var Plot3MIN = MIN(Plot3, Plot3A); Plot3MIN.Name = "MND";
            var Plot3MAX2 = MAX(Plot3MAX, Plot2);Plot3MAX2.Name = "MX2";
            var Plot3MIN2 = MIN(Plot3MIN, Plot2);Plot3MIN2.Name = "MN2";

            var Plot4 = FILLRGN(Plot3 > Plot3A, Plot3, Plot3A);
            Plot4.SetAttrs("Brush#FF00FF00");

            var Plot5 = FILLRGN(Plot3 < Plot3A, Plot3, Plot3A);
            Plot5.SetAttrs("Brush#FF008000");

            // This shades only when both short values are above the 15-period line. If Plot2 lies
            // between Plot3 and Plot3A, neither this fill nor Plot7 applies. Example: Plot3=12,
            // Plot3A=11, Plot2=10 fills from 11 down to 10, and with Plot1=9, Plot8 then fills
            // from MN2=10 down to 9.
            var Plot6 = FILLRGN(Plot3MIN > Plot2, Plot3MIN, Plot2);
            Plot6.SetAttrs("Brush#10FF0000");

            var Plot7 = FILLRGN(Plot3MAX < Plot2, Plot3MAX, Plot2);
            Plot7.SetAttrs("Brush#45FF0000");

            var Plot8 = FILLRGN(Plot3MIN2 > Plot1, Plot3MIN2, Plot1);
            Plot8.SetAttrs("Brush#100000FF");

            var Plot9 = FILLRGN(Plot3MAX2 < Plot1, Plot3MAX2, Plot1);
            Plot9.SetAttrs("Brush#450000FF");
            
            var analysis = "";

            return new FormulaPackage(new FormulaData[] { Plot1, Plot2, Plot3, Plot3A,Plot4,Plot5,Plot6,Plot7,Plot8,Plot9 }, analysis);

        }

        public override string LongName { get { return "Ma's"; } }
        public override string Description { get { return ""; } }
    }
}
