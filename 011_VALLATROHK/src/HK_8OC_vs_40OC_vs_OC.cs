/*
 * Reduces where the midpoint (O + C) / 2 sits relative to two MAs to a pair of flag series. SigA
 * is 1 on bars where the midpoint is above both OC1 (N1 bars) and OC2 (N2 bars), and 0 otherwise.
 * SigB is -1 where the midpoint is below both, and 0 otherwise. Fills between 0 and each flag
 * shade those bars. Only the flags and fills are returned, not the averages.
 */
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8OC_vs_40OC_vs_OC : FormulaBase
    {


        public double N1;
        public double N2;


        public HK_8OC_vs_40OC_vs_OC()
        {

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





            FormulaData bb = MA((O + C) / 2.0, N2);
            bb.Name = "OC2";
            bb.SetAttrs("Width2,ColorDarkBlue");




            // For example, midpoint 105 with OC1 103 and OC2 100 gives MAX 103, so SigA is 1. A
            // midpoint of exactly 103 gives 0 because the test is strict.
            FormulaData cc = IF(((O + C) / 2.0 > MAX(new FormulaData[] { aa, bb })), 1, 0);
            cc.Name = "SigA";
            cc.SetAttrs("Width2,ColorBlack");





            // For example, midpoint 97 with OC1 99 and OC2 100 gives MIN 99, so SigB is -1. A
            // midpoint between the two averages leaves both flags at 0.
            FormulaData dd = IF(((O + C) / 2.0 < MIN(new FormulaData[] { aa, bb })), -1, 0);
            dd.Name = "SigB";
            dd.SetAttrs("Width2,ColorBlack");


            FormulaData ee = FILLRGN((cc > 0), 1, 0);
            ee.SetAttrs("ExtendLR,Brush#5000FFFF");



            FormulaData ff = FILLRGN((dd < 0), -1, 0);
            ff.SetAttrs("ExtendLR,Brush#504169E1");





            return new FormulaPackage(new FormulaData[] { cc, dd, ee, ff });
        }

        #endregion
        #region IFormula Members

        public override string LongName
        {
            get { return "Binary system"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
