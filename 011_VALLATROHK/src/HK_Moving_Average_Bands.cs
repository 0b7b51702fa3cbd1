/*
 * Draws a slow P1-bar EMA and a fast P2-bar EMA of the close, then places bands around the slow
 * one. The band width is the root mean square of the gap between the two averages over the last P2
 * bars, times MLTP. Fills mark the bars where the fast average breaks outside the bands.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Moving_Average_Bands : FormulaBase
    {
        public HK_Moving_Average_Bands()
        {
            AddParam("Mltp", "1", "0", "100");
            AddParam("P1", "50", "0", "500");
            AddParam("P2", "10", "0", "500");
        }

        public double MLTP;
        public double P1;
        public double P2;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MA1 = EMA(CLOSE , P1);
            MA1.Name = "MA1";
            MA1.SetAttrs("width2,ColorBlack");

            FormulaData MA2 = EMA(CLOSE , P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width2,ColorRed");

            FormulaData Dst = MA1 - MA2;
            Dst.Name = "Dst";

            // DV is the mean of the squared gaps, so gaps of 2 and -2 count alike. Ten bars with a
            // gap of 2 give DV = 4, which means Dev = 2 at MLTP 1 and bands at MA1 ± 2.
            FormulaData DV = SUM(Dst * Dst , P2) / P2;
            DV.Name = "DV";

            FormulaData Dev = SQRT(DV) * MLTP;
            Dev.Name = "Dev";

            FormulaData UB = MA1 + Dev;
            UB.Name = "UB";
            UB.SetAttrs("width2,ColorBlack");

            FormulaData LB = MA1 - Dev;
            LB.Name = "LB";
            LB.SetAttrs("Width2,ColorBlack");

            // region4 shades between MA2 and UB only while MA2 is above UB. region5 shades between
            // MA2 and LB only while MA2 is below LB.
            FormulaData region4 = FILLRGN(MA2 > UB , MA2 , UB);
            region4.SetAttrs("Brush#650000FF");

            FormulaData region5 = FILLRGN(MA2 < LB , MA2 , LB);
            region5.SetAttrs("Brush#65FF0000");

            return new FormulaPackage(new FormulaData[] { MA1, MA2, UB, LB, region4, region5 }, "");
        }

        public override String LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override String Description
        {
            get
            {
                return "";
            }
        }
    }
}
