/*
 * Draws the same four offset midpoint averages and six fills as the other four-line HK classes. It
 * adds two pairs of lines around a centre, which is the BBN-bar average of (H + L + C) / 3 passed
 * through REF 1. Each pair sits P1 or P2 times the STDP of closes over BBN bars above and below
 * that centre.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Alligator_Expanded_BB60 : FormulaBase
    {
        /// <summary>
        /// BBN sets both the centre's averaging length and the STDP length, so one setting changes
        /// centre and width together.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;

        public HK_Alligator_Expanded_BB60()
        {
            // Defaults and ranges are BBN 60 within 0 to 100, P1 1 within 0.8 to 3, and P2 2
            // within 1.8 to 4. Because the P1 and P2 ranges overlap between 1.8 and 3, a P1 above
            // P2 puts HL and LL outside HL2 and LL2.
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.REGULAR);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.REGULAR);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.REGULAR);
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

            FormulaData BL = REF(WMA((H + L) / 2, 21), 13);
            BL.Name = "Bl";
            BL.SetAttrs("width2,ColorBlack");

            FormulaData AlligatorGR = FILLRGN(G > R, G, R);
            AlligatorGR.SetAttrs("Brush#1500FFFF");

            FormulaData AlligatorRB = FILLRGN(R > B, R, B);
            AlligatorRB.SetAttrs("Brush#2500FFFF");

            FormulaData AlligatorBBL = FILLRGN(B > BL, B, BL);
            // The B/BL pair uses 35 in these two brushes where the other four-line classes use 40.
            AlligatorBBL.SetAttrs("Brush#3500FFFF");


            FormulaData AlligatorRG = FILLRGN(G < R, G, R);
            AlligatorRG.SetAttrs("Brush#15FF0000");

            FormulaData AlligatorBR = FILLRGN(R < B, R, B);
            AlligatorBR.SetAttrs("Brush#25FF0000");

            FormulaData AlligatorBLB = FILLRGN(B < BL, B, BL);
            AlligatorBLB.SetAttrs("Brush#35FF0000");

            SETTEXTVISIBLE(G, false);
            SETTEXTVISIBLE(R, false);
            SETTEXTVISIBLE(B, false);
            SETTEXTVISIBLE(BL, false);

            // The centre goes through REF 1, while STDP uses closes with no offset. With MID = 50,
            // STDP = 2, P1 = 1 and P2 = 2, this gives HL = 52, LL = 48, HL2 = 54 and LL2 = 46.
            FormulaData MID = REF(MA((H+L+C)/3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Fifteen series are returned: the lines, the fills, the centre, then the inner and
            // outer pairs.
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
                    AlligatorBLB,
                    MID,
                    HL,
                    LL,
                    HL2,
                    LL2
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
