/*
 * Computes the same four-segment indicator as the other KST variants, but its ROR lookbacks 10,
 * 15, 20 and 30 are smoothed by EMAs of 10, 10, 15 and 20 bars, so each smoothing length differs
 * from its lookback except in the first term. The weighted line kst feeds a 34-bar band, a two-bar
 * Signal, and four partial lines chosen by sign and direction, each with a fill. DataProvider is
 * assigned before any series is built.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Pring_KST_10_15_20_30 : FormulaBase
    {
        public HK_Pring_KST_10_15_20_30() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The weights 1 to 4 add up to 10, matching the divisor; the 30-bar term, smoothed
            // over 20 bars, carries weight 4.
            FormulaData kst = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 15), 10) * 2 + EMA(ROR(C, 20), 15) * 3 + EMA(ROR(C, 30), 20) * 4) / (10);
            kst.Name = "KST";
            // The band is MA plus or minus 1.3185 STD over 34 bars: MA 0.5 with STD 2 gives UZ
            // 3.137 and LZ −2.137.
            FormulaData UZ = MA(kst, 34) + 1.3185 * STD(kst, 34);
            UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(kst, 34) - 1.3185 * STD(kst, 34);
            LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            FormulaData Con1 = kst >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = kst < 0;
            Con2.Name = "Con2";
            // With strict comparisons a flat bar, equal to the bar before, matches neither
            // direction and so appears in no segment.
            FormulaData Con3 = kst > REF(kst, 1.0);
            Con3.Name = "Con3";
            FormulaData Con4 = kst < REF(kst, 1.0);
            Con4.Name = "Con4";

            // Pairing one sign condition with one direction condition makes the four cases
            // exclusive; bars outside a case are NaN and break that partline.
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

            // Each fill is built from one segment series with the constants 1 and 0, so it covers
            // only the bars where that segment has values.
            FormulaData e = FILLRGN(1, BullRise, 0); e.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData f = FILLRGN(1, BullFall, 0); f.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData g = FILLRGN(1, BearFall, 0); g.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData h = FILLRGN(1, BearRise, 0); h.SetAttrs("ExtendLR,Brush#50FF0000");

            // kst and the Con series are left out of the returned set.
            return new FormulaPackage(new FormulaData[] { UZ, LZ, BullRise, BullFall, BearFall, BearRise, Signal, e, f, g, h }, "");
        }
        public override string LongName { get { return "KST"; } }
        public override string Description { get { return ""; } }
    }
}
