/*
 * Builds a chart indicator from the series C: four ROR series with lookbacks 10, 13, 15 and 20,
 * each smoothed by an EMA of the same length, are combined into one weighted line, kst. Run
 * derives every output from kst in a single pass: a band around its 34-bar MA, a two-bar Signal
 * line, and four partial lines. Each partial line shows kst only on bars where its sign and
 * bar-to-bar direction match one case, and each has a paired fill. DataProvider is assigned before
 * any series is computed.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Pring_KST_10_13_15_20 : FormulaBase
    {
        public HK_Pring_KST_10_13_15_20() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Weights 1, 2, 3 and 4 add up to 10, so the division yields a weighted mean in which
            // the 20-bar term counts four times the 10-bar term; a changed weight needs a matching
            // divisor.
            FormulaData kst = (EMA(ROR(C, 10), 10)*1 + EMA(ROR(C, 13), 13)*2 + EMA(ROR(C, 15), 15)*3 + EMA(ROR(C, 20), 20)*4)/(10);
            kst.Name = "KST";
            // UZ and LZ sit symmetrically about the 34-bar MA: with MA 2 and STD 1, UZ is 3.3185
            // and LZ is 0.6815.
            FormulaData UZ = MA(kst, 34) + 1.3185*STD(kst, 34);
            UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(kst, 34) - 1.3185*STD(kst, 34);
            LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // Zero counts as non-negative here, so Con1 and Con2 together cover every bar with a
            // numeric kst.
            FormulaData Con1 = kst >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = kst < 0;
            Con2.Name = "Con2";
            // The comparisons are strict, so a bar whose kst equals the previous value meets
            // neither Con3 nor Con4 and shows in none of the four segments.
            FormulaData Con3 = kst > REF(kst,1.0);
            Con3.Name = "Con3";
            FormulaData Con4 = kst < REF(kst, 1.0);
            Con4.Name = "Con4";

            // On any bar at most one of these four IFs yields kst and the rest yield NaN, which
            // leaves gaps so that each partline draws only its own stretches.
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

            // Neither kst itself nor Con1 to Con4 is returned, so kst is seen only through the
            // four segments.
            return new FormulaPackage(new FormulaData[] { UZ, LZ, BullRise, BullFall, BearFall, BearRise, Signal, e, f, g, h }, "");
        }
        public override string LongName { get { return "KST"; } }
        public override string Description { get { return ""; } }
    }
}
