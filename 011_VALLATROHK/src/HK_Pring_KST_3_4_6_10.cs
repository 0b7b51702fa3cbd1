/*
 * Computes the short-lookback four-term version of the indicator: ROR over 3, 4, 6 and 10 bars,
 * smoothed by EMAs of 3, 4, 6 and 8 bars, so the last term uses a shorter smoothing than its
 * lookback. The weighted line kst drives a 34-bar band, a two-bar Signal, and four partial lines
 * selected by sign and direction, each with a paired fill. DataProvider is assigned before any
 * series is computed.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Pring_KST_3_4_6_10 : FormulaBase
    {
        public HK_Pring_KST_3_4_6_10() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The weights 1 + 2 + 3 + 4 make 10, the divisor; the 10-bar term, smoothed over 8
            // bars, has the largest weight.
            FormulaData kst = (EMA(ROR(C, 3), 3) * 1 + EMA(ROR(C, 4), 4) * 2 + EMA(ROR(C, 6), 6) * 3 + EMA(ROR(C, 10), 8) * 4) / (10);
            kst.Name = "KST";
            // The band is always 34 bars long, regardless of the shorter lookbacks above; MA 0 and
            // STD 1 give UZ 1.3185 and LZ −1.3185.
            FormulaData UZ = MA(kst, 34) + 1.3185 * STD(kst, 34);
            UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(kst, 34) - 1.3185 * STD(kst, 34);
            LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // The sign split puts zero on the bullish side; the direction split is strict on both
            // sides.
            FormulaData Con1 = kst >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = kst < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = kst > REF(kst, 1.0);
            Con3.Name = "Con3";
            FormulaData Con4 = kst < REF(kst, 1.0);
            Con4.Name = "Con4";

            // Every bar falls into at most one of these cases; a flat bar or a NaN kst falls into
            // none, leaving a gap in all four lines.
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

            // Each fill follows one segment series and is passed the constants 1 and 0.
            FormulaData e = FILLRGN(1, BullRise, 0); e.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData f = FILLRGN(1, BullFall, 0); f.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData g = FILLRGN(1, BearFall, 0); g.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData h = FILLRGN(1, BearRise, 0); h.SetAttrs("ExtendLR,Brush#50FF0000");

            // kst is drawn only through the four segments, since it is not itself in the returned
            // set.
            return new FormulaPackage(new FormulaData[] { UZ, LZ, BullRise, BullFall, BearFall, BearRise, Signal, e, f, g, h }, "");
        }
        public override string LongName { get { return "KST"; } }
        public override string Description { get { return ""; } }
    }
}
