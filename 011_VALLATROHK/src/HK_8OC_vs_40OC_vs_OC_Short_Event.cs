/*
 * Emits a single event series for bars where the midpoint (O + C) / 2 moves below both MAs. SigB
 * is -1 while the midpoint is under both OC1 (N1 bars) and OC2 (N2 bars), and 0 otherwise.
 * CROSSBELOW of SigB against -0.5 marks the step from 0 to -1, and only that Event series is
 * returned.
 */
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8OC_vs_40OC_vs_OC_Short_Event : FormulaBase
    {


        public double N1;
        public double N2;


        public HK_8OC_vs_40OC_vs_OC_Short_Event()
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




            FormulaData cc = IF(((O + C) / 2.0 > MAX(new FormulaData[] { aa, bb })), 1, 0);
            cc.Name = "SigA";
            cc.SetAttrs("Width2,ColorBlack");





            FormulaData dd = IF(((O + C) / 2.0 < MIN(new FormulaData[] { aa, bb })), -1, 0);
            dd.Name = "SigB";
            dd.SetAttrs("Width2,ColorBlack");



            // -0.5 lies between SigB's only values, 0 and -1, so a crossing below it can only be
            // the change from 0 to -1. For example, flags 0, 0, -1 cross on the third bar.
            FormulaData ee = CROSSBELOW(dd, -0.5);
            ee.Name = "Event";
            ee.SetAttrs("width2,ColorRED");





            return new FormulaPackage(new FormulaData[] { ee });
        }

        #endregion
        #region IFormula Members

        /// <summary>
        /// All four event formulas share this LongName, so the display name alone does not tell
        /// them apart.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
