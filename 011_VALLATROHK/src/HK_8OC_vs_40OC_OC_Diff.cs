/*
 * Turns the two midpoint MAs into an oscillator, OSCA, which divides each bar's midpoint (O + C) /
 * 2 by one of them. It also plots Sig, an MA of OSCA over NS bars. Fills above and below the level
 * 1.0 show which side of 1 the ratio is on. OC1 and OC2 are only inputs to the ratio and are not
 * returned.
 */
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8OC_vs_40OC_OC_Diff : FormulaBase
    {


        public double N1;
        public double N2;
        public double NS;



        public HK_8OC_vs_40OC_OC_Diff()
        {

            base.AddParam("N1", "8", "0", "200");
            base.AddParam("N2", "40", "0", "400");


            base.AddParam("NS", "3", "0", "100");


        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;




            FormulaData aa = MA((O + C) / 2.0, N1);
            aa.Name = "OC1";
            aa.SetAttrs("Width2,ColorTeal");





            FormulaData cc = MA((O + C) / 2.0, N2);
            cc.Name = "OC2";
            cc.SetAttrs("Width2,ColorDarkBlue");


            // Both branches divide by OC1. When OC1 > OC2 the MAX is OC1; otherwise the MIN is
            // OC1, and a tie also gives OC1. For example, midpoint 102, OC1 100 and OC2 98 give
            // 102 / 100 = 1.02.
            FormulaData dd = IF((aa > cc), (O + C) / 2.0 / MAX(new FormulaData[] { aa, cc }), (O + C) / 2.0 / MIN(new FormulaData[] { aa, cc }));
            dd.Name = "OSCA";
            dd.SetAttrs("width2,ColorBlack");


            FormulaData ee = MA(dd, NS);
            ee.Name = "Sig";
            ee.SetAttrs("width2,ColorBlue");



            // The strict tests against 1.0 mean a bar whose ratio is exactly 1 falls in neither
            // fill.
            FormulaData gg = FILLRGN((dd > 1.0), dd, 1.0);
            gg.SetAttrs("ExtendLR,Brush#5000FFFF");



            FormulaData hh = FILLRGN((dd < 1.0), 1.0, dd);
            hh.SetAttrs("ExtendLR,Brush#504169E1");





            // Only the oscillator, its signal and the two fills are returned.
            return new FormulaPackage(new FormulaData[] { dd, ee, gg, hh });
        }

        #endregion
        #region IFormula Members

        public override string LongName
        {
            get { return "OSC"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
