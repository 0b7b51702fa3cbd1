/*
 * Draws three pairs of bands around a two-pole Butterworth filter of the open/close midpoint. Each
 * pair is offset by one, two or three times ATR scaled by PCT. Where the high rises above an upper
 * band or the low drops below a lower band, the gap between price and that band is filled.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ATR_Buttered_Bands : FormulaBase
    {
        public double ATRN;
        public double N1;
        public double PCT;

        public override string LongName => "Bands";
        public override string Description => "";

        public HK_ATR_Buttered_Bands()
        {
            // Registers the three tunables, each with a default, minimum and maximum; the defaults
            // are 10, 50 and 0.5.
            this.AddParam("ATRN", "10", "0", "100", "", FormulaParamType.Double);
            this.AddParam("N1", "50", "0", "200", "", FormulaParamType.Double);
            this.AddParam("Pct", ".5", "0.01", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData A1 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
            A1.Name = "A1";
            A1.SetAttrs("width2,ColorCyan");
            FormulaData A = ATR(ATRN);
            A.Name = "A";
            FormulaData F = (FormulaData)PCT;
            F.Name = "F";
            // One band step is ATR times PCT. With A1=50, ATR=2 and PCT=0.5 the step is 1, so
            // UB=51 and LB=49, followed by 52/48 and 53/47 for the second and third pairs.
            FormulaData UB = A1 + A * F;
            UB.Name = "UB";
            UB.SetAttrs("Width2,ColorBlue");
            FormulaData LB = A1 - A * F;
            LB.Name = "LB";
            LB.SetAttrs("Width2,ColorRed");
            // Fills only on bars where HIGH is above UB, covering the overshoot. The outer tiers
            // repeat this with wider bands and thicker lines.
            FormulaData RibUp = this.FILLRGN(HIGH > UB, HIGH, UB);
            RibUp.SetAttrs("Brush#100000FF");
            FormulaData RibDn = this.FILLRGN(LOW < LB, LOW, LB);
            RibDn.SetAttrs("Brush#10FF0000");
            FormulaData UB2 = A1 + 2 * (A * F);
            UB2.Name = "UB2";
            UB2.SetAttrs("Width3,ColorBlue");
            FormulaData LB2 = A1 - 2 * (A * F);
            LB2.Name = "LB2";
            LB2.SetAttrs("Width3,ColorRed");
            FormulaData RibUp2 = this.FILLRGN(HIGH > UB2, HIGH, UB2);
            RibUp2.SetAttrs("Brush#150000FF");
            FormulaData RibDn2 = this.FILLRGN(LOW < LB2, LOW, LB2);
            RibDn2.SetAttrs("Brush#15FF0000");
            FormulaData UB3 = A1 + 3 * (A * F);
            UB3.Name = "UB3";
            UB3.SetAttrs("Width4,ColorBlue");
            FormulaData LB3 = A1 - 3 * (A * F);
            LB3.Name = "LB3";
            LB3.SetAttrs("Width4,ColorRed");
            FormulaData RibUp3 = this.FILLRGN(HIGH > UB3, HIGH, UB3);
            RibUp3.SetAttrs("Brush#200000FF");
            FormulaData RibDn3 = this.FILLRGN(LOW < LB3, LOW, LB3);
            RibDn3.SetAttrs("Brush#20FF0000");
            return new FormulaPackage(new FormulaData[] { UB, LB, RibUp, RibDn, UB2, LB2, RibUp2, RibDn2, UB3, LB3, RibUp3, RibDn3 }, "");
        }
    }
}
