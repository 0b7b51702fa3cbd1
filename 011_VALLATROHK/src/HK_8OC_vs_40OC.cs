/*
 * Draws the MA of each bar's midpoint (O + C) / 2 over N1 bars as OC1, OC1 passed through REF with
 * lag LB as OC1R, and the MA of the same midpoint over N2 bars as OC2. It then shades the regions
 * between these lines. Run builds the three lines before the fills because every fill reads them.
 */
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8OC_vs_40OC : FormulaBase
    {



        public double LB;
        public double N1;
        public double N2;


        public HK_8OC_vs_40OC()
        {
            base.AddParam("LB", "1", "0", "100");
            base.AddParam("N1", "8", "0", "200");
            base.AddParam("N2", "40", "0", "400");

        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;




            FormulaData aa = MA((O + C) / 2.0, N1);
            aa.Name = "OC1";
            aa.SetAttrs("Width2,ColorTeal");





            FormulaData bb = REF(aa, LB);
            bb.Name = "OC1R";
            bb.SetAttrs("Width2,ColorRed");




            FormulaData cc = MA((O + C) / 2.0, N2);
            cc.Name = "OC2";
            cc.SetAttrs("Width2,ColorDarkBlue");




            // While OC1 is above OC2, this fill runs from OC2 up to the lower of OC1 and OC1R, so
            // it stops where the OC1/OC1R band begins. For example, OC1 101, OC1R 100 and OC2 95
            // shade from 95 to 100.
            FormulaData dd = FILLRGN((aa > cc), MIN(new FormulaData[] { aa, bb }), cc);
            dd.SetAttrs("Brush#5000FFFF");


            FormulaData ee = FILLRGN((aa < cc), MAX(new FormulaData[] { bb, aa }), cc);
            ee.SetAttrs("Brush#504169E1");



            // This fill and the next use opposite strict comparisons of the same two lines, so the
            // brush shows which line is higher, and a bar where OC1 equals OC1R gets neither fill.
            FormulaData ff = FILLRGN((aa > bb), aa, bb);
            ff.SetAttrs("Brush#FF0000FF");



            FormulaData gg = FILLRGN((aa < bb), aa, bb);
            gg.SetAttrs("Brush#FFFF0000");

            return new FormulaPackage(new FormulaData[] { aa, bb, cc, dd, ee, ff, gg });
        }

        #endregion
        #region IFormula Members

        public override string LongName
        {
            get { return "MA's"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
