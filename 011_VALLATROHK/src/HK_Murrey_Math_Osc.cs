/*
 * Places the close within the highest high and lowest low of the last LENGTH bars to give MMO,
 * then smooths MMO with a LENGTH2-bar MA into MMOA. Guide lines at ±6 and ±8 times MULT are filled
 * as two bands. Further fills shade MMO against MMOA and mark stretches where both lines sit on
 * the same side of zero.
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
    public class HK_Murrey_Math_Osc : FormulaBase
    {
        public HK_Murrey_Math_Osc()
        {
            AddParam("Length", "100", "0", "1000");
            AddParam("Length2", "5", "2", "20");
            AddParam("Mult", "0.125", "0", "1");
        }

        public double LENGTH;
        public double LENGTH2;
        public double MULT;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData hi = HHV(HIGH , LENGTH);
            hi.Name = "hi";

            FormulaData lo = LLV(LOW , LENGTH);
            lo.Name = "lo";

            FormulaData range = hi - lo;
            range.Name = "range";

            FormulaData multiplier = range * MULT;
            multiplier.Name = "multiplier";

            // With the default MULT of 0.125, midline = lo + range / 2, which is the middle of the
            // range. Other MULT values move the midline but do not change the range / 2 divisor.
            FormulaData midline = lo + multiplier * 4;
            midline.Name = "midline";

            // For example, hi 120 and lo 80 give a range of 40 and a midline of 100, so a close of
            // 110 gives 10 / 20 = 0.5. Under the default MULT, a close at hi gives 1 and a close
            // at lo gives -1.
            FormulaData MMO = (CLOSE - midline) / (range / 2);
            MMO.Name = "MMO";
            MMO.SetAttrs("width2,ColorBlue");

            FormulaData MMOA = MA(MMO , LENGTH2);
            MMOA.Name = "MMOA";
            MMOA.SetAttrs("Width2,ColorRed");

            FormulaData MX = MAX(new FormulaData[2] { MMO , MMOA });
            MX.Name = "MX";

            FormulaData MN = MIN(new FormulaData[2] { MMO , MMOA });
            MN.Name = "MN";

            // At MULT 0.125, these guides sit at 0.75 and 1 above zero and at -0.75 and -1 below
            // it.
            FormulaData uZ1 = MULT * 6;
            uZ1.Name = "uZ1";
            uZ1.SetAttrs("Width2,ColorBlack");

            FormulaData uZ2 = MULT * 8;
            uZ2.Name = "uZ2";
            uZ2.SetAttrs("Width2,ColorBlack");

            FormulaData lZ1 = -MULT * 6;
            lZ1.Name = "lZ1";
            lZ1.SetAttrs("Width2,ColorBlack");

            FormulaData lZ2 = -MULT * 8;
            lZ2.Name = "lZ2";
            lZ2.SetAttrs("Width2,ColorBlack");

            // The condition 1 holds on every bar, so both guide bands are filled across the whole
            // chart.
            FormulaData region = FILLRGN(1 , uZ1 , uZ2);
            region.SetAttrs("Brush#50FFA500");

            FormulaData region0 = FILLRGN(1 , lZ1 , lZ2);
            region0.SetAttrs("Brush#50FFA500");

            FormulaData region1 = FILLRGN(MMO > MMOA , MMO , MMOA);
            region1.SetAttrs("Brush#800000FF");

            FormulaData region2 = FILLRGN(MMO < MMOA , MMO , MMOA);
            region2.SetAttrs("Brush#80FF0000");

            // MN > 0 means MMO and MMOA are both above zero, and MX < 0 means both are below zero.
            FormulaData region3 = FILLRGN(MN > 0 , MN , 0);
            region3.SetAttrs("Brush#200000FF");

            FormulaData region4 = FILLRGN(MX < 0 , MX , 0);
            region4.SetAttrs("Brush#20FF0000");

            return new FormulaPackage(new FormulaData[] { MMO, MMOA, uZ1, uZ2, lZ1, lZ2, region, region0, region1, region2, region3, region4 }, "");
        }

        public override String LongName
        {
            get
            {
                return "Osc";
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
