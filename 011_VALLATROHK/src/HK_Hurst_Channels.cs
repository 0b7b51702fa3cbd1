/*
 * Draws two channels around closing price. Each channel centres on a moving average over half its
 * cycle length, shifted back by a quarter of that length. It is then widened up and down by a
 * multiple of the average true range over the same length. The outer channel is split at 30, 50
 * and 70 percent of its height. Three shaded bands cover the gaps between those levels and the
 * channel edges.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Hurst_Channels : FormulaBase
    {
        /// <summary>
        /// M1 and M2 are the ATR multiples for the inner and outer channel; N1 and N2 are full
        /// cycle lengths that Run halves before use.
        /// </summary>
        public double M1;
        public double M2;
        public double N1;
        public double N2;

        public HK_Hurst_Channels()
        {
            AddParam("M1", "1", ".01", "10", "", FormulaParamType.Default);
            AddParam("M2", "3", ".01", "10", "", FormulaParamType.Default);
            AddParam("N1", "10", "1", "1000", "", FormulaParamType.Default);
            AddParam("N2", "80", "1", "1000", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // With N1 = 10, the averaging length CY1 is 5 and the shift is 2.5 bars; with N2 = 80,
            // these become 40 and 20.
            var cyc1 = (FormulaData)(N1 / 2);
            cyc1.Name = "CY1";
            var cyc2 = (FormulaData)(N2 / 2);
            cyc2.Name = "CY2";

            // Top and bottom share the same shifted average, so each channel is symmetric and 2 ×
            // M × ATR wide.
            var cTop1 = REF(MA(C, cyc1), cyc1 / 2) + M1 * ATR(cyc1);
            cTop1.Name = "T1";
            cTop1.SetAttrs("width2,ColorRed");
            var cBot1 = REF(MA(C, cyc1), cyc1 / 2) - M1 * ATR(cyc1);
            cBot1.Name = "B1";
            cBot1.SetAttrs("width2,ColorRed");
            var cTop2 = REF(MA(C, cyc2), cyc2 / 2) + M2 * ATR(cyc2);
            cTop2.Name = "T2";
            cTop2.SetAttrs("width2,ColorBlue");
            var cBot2 = REF(MA(C, cyc2), cyc2 / 2) - M2 * ATR(cyc2);
            cBot2.Name = "B2";
            cBot2.SetAttrs("width2,ColorBlue");

            var cHig = (cTop2 - cBot2);
            cHig.Name = "Height";
            // Example: a bottom of 100 and a top of 120 give a height of 20 and levels of 106, 110
            // and 114.
            var c30 = (cBot2 + cHig * .3);
            c30.Name = "A3";
            c30.SetAttrs("Width2,ColorGreen");
            var c50 = (cBot2 + cHig * .5);
            c50.Name = "A5";
            c50.SetAttrs("Width3,ColorBlack");
            var c70 = (cBot2 + cHig * .7);
            c70.Name = "A7";
            c70.SetAttrs("Width2,ColorGreen");

            // A condition of 1 fills on every bar. The three fills run from the top to 70 percent,
            // from 30 to 70 percent, and from 30 percent to the bottom.
            var f1 = FILLRGN(1, cTop2, c70);
            f1.SetAttrs("ExtendLR,Brush#407FFF00");
            var f2 = FILLRGN(1, c30, c70);
            f2.SetAttrs("ExtendLR,Brush#30FFFF00");
            var f3 = FILLRGN(1, c30, cBot2);
            f3.SetAttrs("ExtendLR,Brush#30FF0000");

            SETTEXTVISIBLE(cTop2, false);
            SETTEXTVISIBLE(cBot2, false);
            SETTEXTVISIBLE(c30, false);
            SETTEXTVISIBLE(c50,false);
            SETTEXTVISIBLE(c70, false);

            // A3 and A7 are not returned as lines and appear only as fill edges; A5 is drawn as
            // the midline.
            return new FormulaPackage(new FormulaData[] { cTop1, cBot1, cTop2, cBot2, c50, f1, f2, f3 }, "");
        }

        public override string LongName => "Plot";
        public override string Description => "";
    }
}
