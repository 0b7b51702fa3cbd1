/*
 * Averages the closes of SYM1 and SYM2 (defaults $PCP and $CPC) over N bars, then plots each
 * average divided by the other. Because AD and BD are reciprocals, they cross at 1, where MidLine
 * draws, and the one above 1 is the larger. Fills shade between the two ratios by which is higher,
 * and mark where either ratio goes past 1.5.
 */
using System;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Total_Call_vs_Put_Ratio_Divided : FormulaBase
    {
        public Double N;
        public string SYM1 = "";
        public string SYM2 = "";
        public HK_Total_Call_vs_Put_Ratio_Divided()
        {
            #region "Parameters"
            AddParam("Sym1", "$PCP", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$CPC", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "5", "1", "100", "", FormulaParamType.Int);
            #endregion
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData A = FormulaBase.SMA(this.FML(SYM1, "C"), N);
            A.Name = "A";
            A.SetAttrs("width3,ColorBlue");
            FormulaData B = FormulaBase.SMA(this.FML(SYM2, "C"), N);
            B.Name = "B";
            B.SetAttrs("Width3,ColorRed");

            // Example: A = 2.0 and B = 1.0 give AD = 2.0 and BD = 0.5. Cross1 and Cross3 both
            // draw, and Cross3 spans from 2.0 down to 1.5.
            FormulaData AD = A / B; AD.Name = "AD"; AD.SetAttrs("width3,ColorBlue");
            FormulaData BD = B / A; BD.Name = "BD"; BD.SetAttrs("width3,ColorRed");

            FormulaData Cross1 = this.FILLRGN(AD > BD, AD, BD);
            Cross1.SetAttrs("Brush#200000FF");
            // Cross2 keeps the same argument order as Cross1; only its condition changes which
            // bars it shades.
            FormulaData Cross2 = this.FILLRGN(AD < BD, AD, BD);
            Cross2.SetAttrs("Brush#20FF0000");
            FormulaData Cross3 = this.FILLRGN(AD > 1.5, AD, 1.5);
            Cross3.SetAttrs("Brush#600000FF");
            FormulaData Cross4 = this.FILLRGN(BD > 1.5, BD, 1.5);
            Cross4.SetAttrs("Brush#60FF0000");

            FormulaData MidLine = 1;
            MidLine.Name = "One";
            MidLine.SetAttrs("width2,ColorBlack");

            this.SETTEXTVISIBLE(AD, false);
            this.SETTEXTVISIBLE(BD, false);
            this.SETTEXTVISIBLE(MidLine, false);

            // A and B are intermediate series and are not returned, so only the two ratios draw as
            // lines.
            FormulaData[] vals = new FormulaData[] { AD, BD, Cross1, Cross2, Cross3, Cross4, MidLine };

            return new FormulaPackage(vals, "");
        }

        public override string LongName
        {
            get { return "MB"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
