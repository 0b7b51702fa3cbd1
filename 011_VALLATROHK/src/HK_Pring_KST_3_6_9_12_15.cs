/*
 * Builds a short five-term version of the indicator: ROR over 3, 6, 9, 12 and 15 bars, each
 * smoothed by an EMA of equal length, is combined into the weighted line kst. Run then derives a
 * 34-bar band, a two-bar Signal, and four partial lines that show kst only where its sign and its
 * change from the previous bar match one case, each with a fill. DataProvider is assigned before
 * any series is built.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Pring_KST_3_6_9_12_15 : FormulaBase
    {
        public HK_Pring_KST_3_6_9_12_15() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Weights 1 to 5 add up to 15, matching the divisor; a changed weight needs the
            // divisor changed to the new sum.
            FormulaData kst = (EMA(ROR(C, 3), 3) * 1 + EMA(ROR(C, 6), 6) * 2 + EMA(ROR(C, 9), 9) * 3 + EMA(ROR(C, 12), 12) * 4 + EMA(ROR(C, 15), 15) * 5) / (15);
            kst.Name = "KST";
            // With MA 3 and STD 2 over 34 bars, UZ is 5.637 and LZ is 0.363.
            FormulaData UZ = MA(kst, 34) + 1.3185 * STD(kst, 34);
            UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(kst, 34) - 1.3185 * STD(kst, 34);
            LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            FormulaData Con1 = kst >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = kst < 0;
            Con2.Name = "Con2";
            // Equality with the previous bar passes neither this test nor the next, so flat bars
            // drop out of all segments.
            FormulaData Con3 = kst > REF(kst, 1.0);
            Con3.Name = "Con3";
            FormulaData Con4 = kst < REF(kst, 1.0);
            Con4.Name = "Con4";

            // Only one sign and one direction condition can hold on a bar, so at most one segment
            // has a value there; the others get NaN gaps.
            FormulaData BullRise = IF(Con1 & Con3, kst, Double.NaN);
            BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, kst, Double.NaN);
            BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, kst, Double.NaN);
            BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
            FormulaData BearRise = IF(Con2 & Con3, kst, Double.NaN);
            BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");
            FormulaData Signal = MA(kst, 2);
            Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");

            FormulaData e = FILLRGN(1, BullRise, 0); e.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData f = FILLRGN(1, BullFall, 0); f.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData g = FILLRGN(1, BearFall, 0); g.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData h = FILLRGN(1, BearRise, 0); h.SetAttrs("ExtendLR,Brush#50FF0000");

            // The output order is bands, segments, Signal, then fills; kst and the conditions are
            // not returned.
            return new FormulaPackage(new FormulaData[] { UZ, LZ, BullRise, BullFall, BearFall, BearRise, Signal, e, f, g, h }, "");
        }
        public override string LongName { get { return "KST"; } }
        public override string Description { get { return ""; } }
    }
}
