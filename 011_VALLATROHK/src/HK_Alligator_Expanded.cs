/*
 * Draws four offset weighted averages of the bar midpoint and shades each adjacent pair, using one
 * brush where the faster line is above and another where it is below. It matches the line and fill
 * part of the ATR-bands class, brushes included, but has no parameters, bands or bar colouring.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Alligator_Expanded : FormulaBase
    {
        public HK_Alligator_Expanded()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData G = REF(WMA((H + L) / 2, 5), 3);
            G.Name = "G";
            G.SetAttrs("width2,ColorGreen");

            FormulaData R = REF(WMA((H + L) / 2, 8), 5);
            R.Name = "R";
            R.SetAttrs("width2,ColorRed");

            FormulaData B = REF(WMA((H + L) / 2, 13), 8);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlue");

            // The slowest line is a 21-bar average offset by 13, shown under the name "Bl".
            FormulaData BL = REF(WMA((H + L) / 2, 21), 13);
            BL.Name = "Bl";
            BL.SetAttrs("width2,ColorBlack");

            FormulaData AlligatorGR = FILLRGN(G > R, G, R);
            AlligatorGR.SetAttrs("Brush#1500FFFF");

            FormulaData AlligatorRB = FILLRGN(R > B, R, B);
            AlligatorRB.SetAttrs("Brush#2500FFFF");

            FormulaData AlligatorBBL = FILLRGN(B > BL, B, BL);
            AlligatorBBL.SetAttrs("Brush#4000FFFF");


            // With strict < here and strict > above, a bar where two lines are equal gets no
            // shading from that pair.
            FormulaData AlligatorRG = FILLRGN(G < R, G, R);
            AlligatorRG.SetAttrs("Brush#15FF0000");

            FormulaData AlligatorBR = FILLRGN(R < B, R, B);
            AlligatorBR.SetAttrs("Brush#25FF0000");

            FormulaData AlligatorBLB = FILLRGN(B < BL, B, BL);
            AlligatorBLB.SetAttrs("Brush#40FF0000");

            SETTEXTVISIBLE(G, false);
            SETTEXTVISIBLE(R, false);
            SETTEXTVISIBLE(B, false);
            SETTEXTVISIBLE(BL, false);

            // Only the four lines and their six fills are returned.
            return new FormulaPackage(new FormulaData[] 
                {
                    G,
                    R,
                    B,
                    BL,
                    AlligatorGR,
                    AlligatorRB,
                    AlligatorBBL,
                    AlligatorRG,
                    AlligatorBR,
                    AlligatorBLB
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
