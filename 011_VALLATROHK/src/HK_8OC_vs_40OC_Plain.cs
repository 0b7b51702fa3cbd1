/*
 * Plots OC1, the MA of the bar midpoint (O + C) / 2 over N1 bars, and OC1R, which is OC1 passed
 * through REF with lag LB. It also plots OC2, the MA of the same midpoint over N2 bars. The only
 * shading is the band between OC1 and OC1R, which takes one brush while OC1 is above and another
 * while it is below. OC2 is drawn but takes part in no fill.
 */
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8OC_vs_40OC_Plain : FormulaBase
    {



        public double LB;
        public double N1;
        public double N2;


        public HK_8OC_vs_40OC_Plain()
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


            // Both fills use strict comparisons, so bars where OC1 equals OC1R get no shading.
            FormulaData dd = FILLRGN((aa > bb), aa, bb);
            dd.SetAttrs("Brush#FF0000FF");


            FormulaData ee = FILLRGN((aa < bb), aa, bb);
            ee.SetAttrs("Brush#FFFF0000");

            return new FormulaPackage(new FormulaData[] { aa, bb, cc, dd, ee });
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
