/*
 * Extends the OC1/OC2 chart with three copies of OC1 passed through REF with lags LB1, LB2 and
 * LB3, and shades the band between each neighbouring pair. OC1 is the MA of the midpoint (O + C) /
 * 2 over N1 bars and OC2 the MA of the same midpoint over N2 bars. Run computes all lines before
 * the fills, which reference them. Each pair of fills uses opposite strict comparisons of the same
 * two lines, so the brush shows which line is higher and a tie leaves that bar unshaded.
 */
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8OC_vs_40OC_OC1_OC2_OC3 : FormulaBase
    {

        public double LB1;
        public double LB2;
        public double LB3;
        public double N1;
        public double N2;


        public HK_8OC_vs_40OC_OC1_OC2_OC3()
        {
            base.AddParam("LB1", "1", "0", "100");
            base.AddParam("LB2", "2", "0", "101");
            base.AddParam("LB3", "3", "0", "102");
            base.AddParam("N1", "8", "0", "200");
            base.AddParam("N2", "40", "0", "300");

        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;




            FormulaData aa = MA((O + C) / 2.0, N1);
            aa.Name = "OC1";
            aa.SetAttrs("Width2,ColorTeal");





            FormulaData bb = REF(aa, LB1);
            bb.Name = "OC1R";
            bb.SetAttrs("Width2,ColorBlue");






            FormulaData cc = REF(aa, LB2);
            cc.Name = "OC1R2";
            cc.SetAttrs("Width2,ColorGreen");




            FormulaData dd = REF(aa, LB3);
            dd.Name = "OC1R3";
            dd.SetAttrs("Width2,ColorDarkRed");







            FormulaData ee = MA((O + C) / 2.0, N2);
            ee.Name = "OC2";
            ee.SetAttrs("Width2,ColorDarkBlue");




            // The fill against OC2 starts at the lower of OC1 and OC1R, so it ends where the
            // OC1/OC1R band begins. For example, OC1 50, OC1R 49 and OC2 45 shade from 45 to 49.
            FormulaData ff = FILLRGN((aa > ee), MIN(new FormulaData[] { aa, bb }), ee);
            ff.SetAttrs("Brush#5000FFFF");


            // This is the mirror case while OC1 is below OC2: the fill reaches only the higher of
            // OC1R and OC1. For example, OC1 40, OC1R 41 and OC2 45 shade from 41 to 45.
            FormulaData gg = FILLRGN((aa < ee), MAX(new FormulaData[] { bb, aa }), ee);
            gg.SetAttrs("Brush#504169E1");



            FormulaData hh = FILLRGN((aa > bb), aa, bb);
            hh.SetAttrs("Brush#5000FFFF");



            FormulaData ii = FILLRGN((aa < bb), aa, bb);
            ii.SetAttrs("Brush#50DDA0DD");




            // The bands chain outward in lag order: OC1 to OC1R, then OC1R to OC1R2 here, then
            // OC1R2 to OC1R3.
            FormulaData jj = FILLRGN((bb > cc), bb, cc);
            jj.SetAttrs("Brush#501E90FF");



            FormulaData kk = FILLRGN((bb < cc), bb, cc);
            kk.SetAttrs("Brush#50FF1493");



            FormulaData ll = FILLRGN((cc > dd), cc, dd);
            ll.SetAttrs("Brush#500000FF");



            FormulaData mm = FILLRGN((cc < dd), cc, dd);
            mm.SetAttrs("Brush#509400D3");


            // Only what is listed here reaches the package, so a fill left out of this array is
            // computed but not returned.
            return new FormulaPackage(new FormulaData[] { aa, bb, cc, dd, ee, ff, gg, hh, ii, jj, kk, ll, mm });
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
