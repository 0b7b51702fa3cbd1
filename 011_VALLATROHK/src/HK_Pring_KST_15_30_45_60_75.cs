/*
 * Builds a five-term version of the indicator: ROR lookbacks of 15, 30, 45, 60 and 75 bars, each
 * smoothed by an EMA of equal length, are combined into the weighted line kst. From kst, Run
 * derives a 34-bar band, a two-bar Signal, and four partial lines that keep kst only where its
 * sign and its change from the previous bar fit one case, each backed by a fill. DataProvider is
 * assigned first.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Pring_KST_15_30_45_60_75 : FormulaBase
    {
        public HK_Pring_KST_15_30_45_60_75() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Five weights 1 to 5 add up to 15, hence the divisor 15; the 75-bar term gets five
            // times the weight of the 15-bar term.
            FormulaData kst = (EMA(ROR(C, 15), 15) * 1 + EMA(ROR(C, 30), 30) * 2 + EMA(ROR(C, 45), 45) * 3 + EMA(ROR(C, 60), 60) * 4 + EMA(ROR(C, 75), 75) * 5) / (15);
            kst.Name = "KST";
            // The band is symmetric about the 34-bar MA: with MA 1 and STD 0.5, UZ is 1.65925 and
            // LZ is 0.34075.
            FormulaData UZ = MA(kst, 34) + 1.3185 * STD(kst, 34);
            UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(kst, 34) - 1.3185 * STD(kst, 34);
            LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // A zero kst counts as bullish, since Con1 uses >= while Con2 uses a strict <.
            FormulaData Con1 = kst >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = kst < 0;
            Con2.Name = "Con2";
            // Neither direction test passes when kst equals its previous value, so such bars
            // appear in no segment.
            FormulaData Con3 = kst > REF(kst, 1.0);
            Con3.Name = "Con3";
            FormulaData Con4 = kst < REF(kst, 1.0);
            Con4.Name = "Con4";

            // At most one of the four IF series is non-NaN on a given bar; the NaN bars split each
            // partline into separate runs.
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

            // Eleven series are returned; kst and the four conditions are not among them.
            return new FormulaPackage(new FormulaData[] { UZ, LZ, BullRise, BullFall, BearFall, BearRise, Signal, e, f, g, h }, "");
        }
        /// <summary>
        /// LongName is the same as in the other variants, so only the class name distinguishes this
        /// five-term form.
        /// </summary>
        public override string LongName { get { return "KST"; } }
        public override string Description { get { return ""; } }
    }
}
