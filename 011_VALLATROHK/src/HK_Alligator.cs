/*
 * Draws three offset weighted averages of the bar midpoint and shades the gap between each
 * adjacent pair, with one brush where the faster line is above and another where it is below.
 * There are no parameters, and Run builds every series from high and low.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Alligator : FormulaBase
    {
        public HK_Alligator()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // G, R and B match the other HK classes: periods 5, 8 and 13 with offsets 3, 5 and 8.
            // With no fourth line, only two pairs get fills.
            FormulaData G = REF(WMA((H + L) / 2, 5), 3);
            G.Name = "G";
            G.SetAttrs("width2,ColorGreen");

            FormulaData R = REF(WMA((H + L) / 2, 8), 5);
            R.Name = "R";
            R.SetAttrs("width2,ColorRed");

            FormulaData B = REF(WMA((H + L) / 2, 13), 8);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlue");

            // These brush strings differ from the four-line classes, so the same pair is shaded
            // differently between indicators.
            FormulaData AlligatorGR = FILLRGN(G > R, G, R);
            AlligatorGR.SetAttrs("Brush#3000FFFF");

            FormulaData AlligatorRB = FILLRGN(R > B, R, B);
            AlligatorRB.SetAttrs("Brush#6000FFFF");

            FormulaData AlligatorRG = FILLRGN(G < R, G, R);
            AlligatorRG.SetAttrs("Brush#30FF0000");

            FormulaData AlligatorBR = FILLRGN(R < B, R, B);
            AlligatorBR.SetAttrs("Brush#60FF0000");

            SETTEXTVISIBLE(G, false);
            SETTEXTVISIBLE(R, false);
            SETTEXTVISIBLE(B, false);

            // Seven series are returned: the three lines, then the four fills.
            return new FormulaPackage(new FormulaData[]
                {
                    G,
                    R,
                    B,
                    AlligatorGR,
                    AlligatorRB,
                    AlligatorRG,
                    AlligatorBR
                }, ""
                );
        }

        public override string LongName
        {
            get { return "MA"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
