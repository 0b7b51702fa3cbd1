/*
 * Draws a channel from the prior PER bars' highest high and lowest low, together with its midline.
 * It also shades three bands measured down from the high by Fibonacci fractions of the channel
 * width: one next to the high, one around the middle and one next to the low.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Donchain_Channel_w_Fib_Zones : FormulaBase
    {
        public double PER;

        public HK_Donchain_Channel_w_Fib_Zones()
        {
            AddParam("Per", "21", "0", "300", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData hh = HHV(REF(HIGH, 1), PER);
            hh.Name = "hl";
            hh.SetAttrs("Width2,ColorBlue");

            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlue");

            // With hh 200 and ll 100, dist is 100, so hf is 176.4, cfh is 161.8, DCF is 150, cfl
            // is 138.2 and lf is 123.6.
            FormulaData dist = hh - ll;
            dist.Name = "dist";

            FormulaData hf = hh - (dist * 0.236);
            hf.Name = "hf";

            FormulaData cfh = hh - (dist * 0.382);
            cfh.Name = "cfh";

            FormulaData DCF = hh - (dist * 0.5);
            DCF.Name = "DCF";
            DCF.SetAttrs("colorBlack");

            FormulaData cfl = hh - (dist * 0.618);
            cfl.Name = "cfl";

            FormulaData lf = hh - (dist * 0.764);
            lf.Name = "lf";

            // A condition of 1 is true on every bar, so each band is filled along the whole series
            // rather than only on selected bars.
            FormulaData fill1 = FILLRGN(1, hh, hf);
            fill1.SetAttrs("ExtendLR,Brush#20FFA500");

            FormulaData fill2 = FILLRGN(1, cfh, cfl);
            fill2.SetAttrs("ExtendLR,Brush#60B0C4DE");

            FormulaData fill3 = FILLRGN(1, ll, lf);
            fill3.SetAttrs("ExtendLR,Brush#20FFA500");

            return new FormulaPackage(new FormulaData[] { hh, ll, DCF, fill1, fill2, fill3 }, "");
        }

        public override string LongName
        {
            get { return "Plot"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
