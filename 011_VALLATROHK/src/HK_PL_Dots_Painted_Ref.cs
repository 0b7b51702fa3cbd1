/*
 * Draws the 60-, 15- and 3-period averages of the typical price (each via REF(…, 1)) together with
 * each one shifted a further bar back. Each average is then shaded against its own previous value,
 * with one brush where it held or rose and another where it fell. Each of the three averages gets
 * its own pair of brushes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dots_Painted_Ref : FormulaBase
    {

        public HK_PL_Dots_Painted_Ref() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var Plot1 = REF(MA((H + L + C) / 3, 60), 1); Plot1.Name = "MD";
            Plot1.SetAttrs("width2,ColorBlue");
            var Plot2 = REF(MA((H + L + C) / 3, 15), 1); Plot2.Name = "WD";
            Plot2.SetAttrs("Width2,ColorBlue");
            var Plot3 = REF(MA((H + L + C) / 3, 3), 1); Plot3.Name = "DD";
            Plot3.SetAttrs("Width2,ColorBlue");
            var Plot3A = REF(Plot3, 1); Plot3A.Name = "DD1";
            Plot3A.SetAttrs("Width2,ColorOrange");
            var Plot2A = REF(Plot2, 1); Plot2A.Name = "WD1";
            Plot2A.SetAttrs("Width2,ColorOrange");
            var Plot1A = REF(Plot1, 1); Plot1A.Name = "MD1";
            Plot1A.SetAttrs("Width2,ColorOrange");

            // Using >= here and < in the next fill puts every bar that has both values into
            // exactly one of the two fills, so a flat average is shaded as rising. The 15- and
            // 60-period pairs below split the same way.
            var Plot4 = FILLRGN(Plot3 >= Plot3A, Plot3, Plot3A);
            Plot4.SetAttrs("Brush#FF0000FF");

            var Plot5 = FILLRGN(Plot3 < Plot3A, Plot3, Plot3A);
            Plot5.SetAttrs("Brush#FFFF8C00");

            var Plot6 = FILLRGN(Plot2 >= Plot2A, Plot2, Plot2A);
            Plot6.SetAttrs("Brush#650000FF");

            var Plot7 = FILLRGN(Plot2 < Plot2A, Plot2, Plot2A);
            Plot7.SetAttrs("Brush#65FF8C00");

            var Plot8 = FILLRGN(Plot1 >= Plot1A, Plot1, Plot1A);
            Plot8.SetAttrs("Brush#300000FF");

            var Plot9 = FILLRGN(Plot1 < Plot1A, Plot1, Plot1A);
            Plot9.SetAttrs("Brush#30FF8C00");
            
            var analysis = "";

            // The shifted series are returned as drawn lines as well as being used as fill bounds.
            return new FormulaPackage(new FormulaData[] { Plot1, Plot2, Plot3, Plot3A , Plot2A, Plot1A, Plot4,Plot5,Plot6,Plot7,Plot8,Plot9 }, analysis);

        }

        public override string LongName { get { return "Ma's"; } }
        public override string Description { get { return ""; } }
    }
}
