/*
 * Plots N-bar simple averages of the closes of SYM1 and SYM2 (defaults $PCPB and $CPCB) against a
 * constant line at 1. Run shades the space between the two averages according to which one is
 * higher. It adds a stronger shade wherever either average rises above 1.5. The two lines, four
 * fills and the midline are returned together.
 */
using System;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bond_Call_vs_Put_Ratio : FormulaBase
    {
        public Double N;
        public string SYM1 = "";
        public string SYM2 = "";
        public HK_Bond_Call_vs_Put_Ratio()
        {
            #region "Parameters"
            AddParam("Sym1", "$PCPB", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$CPCB", "", "", "", FormulaParamType.Symbol);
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

            // Both fills pass A before B, so only the condition decides which one draws on a bar.
            // On bars where A equals B, neither draws.
            FormulaData Cross1 = this.FILLRGN(A > B, A, B);
            Cross1.SetAttrs("Brush#200000FF");
            FormulaData Cross2 = this.FILLRGN(A < B, A, B);
            Cross2.SetAttrs("Brush#20FF0000");
            // Example: A = 1.8 and B = 0.9 turn on Cross1 and Cross3. Cross1 shades between 1.8
            // and 0.9, and Cross3 shades from 1.8 down to 1.5.
            FormulaData Cross3 = this.FILLRGN(A > 1.5, A, 1.5);
            Cross3.SetAttrs("Brush#600000FF");
            FormulaData Cross4 = this.FILLRGN(B > 1.5, B, 1.5);
            Cross4.SetAttrs("Brush#60FF0000");

            // The constant 1 becomes a flat series, so the midline draws at the same level on
            // every bar.
            FormulaData MidLine = 1;
            MidLine.Name = "One";
            MidLine.SetAttrs("width2,ColorBlack");

            this.SETTEXTVISIBLE(A, false);
            this.SETTEXTVISIBLE(B, false);
            this.SETTEXTVISIBLE(MidLine, false);

            FormulaData[] vals = new FormulaData[] { A, B, Cross1, Cross2, Cross3, Cross4, MidLine };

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
