/*
 * Turns one bar series into a cycle oscillator, OST, built from the close's place in its high-low
 * range over windows of 4, 8, 16, 32 and 64 bars, each rescaled within its own range, blended and
 * scaled by 100. A 2-bar Signal, four bull/bear state series, a 34-bar band and levels inside
 * OST's 144-bar high and low are derived from it. Run builds all of them in one pass. OST carries
 * no drawing attributes and is left out of the returned package, so only the series derived from
 * it are returned.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_4_8_16_32_64 : FormulaBase
    {
        public HK_Cycles_4_8_16_32_64()
        {
        }
        /// <summary>
        /// DataProvider is set before C, H and L are read, and every series uses ones built above
        /// it, so the statement order is a dependency order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Each P is the close's position in the n-bar high-low range, 0..1, smoothed by a
            // 3-bar EMA; a flat range gives a zero divisor, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L, 4)) / IF(HHV(H, 4) > LLV(L, 4), HHV(H, 4) - LLV(L, 4), (FormulaData)1), 3); ; P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); ; P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 16)) / IF(HHV(H, 16) > LLV(L, 16), HHV(H, 16) - LLV(L, 16), (FormulaData)1), 3); ; P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 32)) / IF(HHV(H, 32) > LLV(L, 32), HHV(H, 32) - LLV(L, 32), (FormulaData)1), 3); ; P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 64)) / IF(HHV(H, 64) > LLV(L, 64), HHV(H, 64) - LLV(L, 64), (FormulaData)1), 3); ; P4.Name = "P4";
            // Each A takes where its P lies between the lowest and highest P over the same n bars,
            // 0 at the low and 1 at the high, then smooths it by a 3-bar EMA. With n = 4, only the
            // last four P values count.
            FormulaData A0 = EMA((P0 - LLV(P0, 4)) / (HHV(P0, 4) - LLV(P0, 4)), 3); ; A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 8)) / (HHV(P1, 8) - LLV(P1, 8)), 3); ; A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 16)) / (HHV(P2, 16) - LLV(P2, 16)), 3); ; A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 32)) / (HHV(P3, 32) - LLV(P3, 32)), 3); ; A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 64)) / (HHV(P4, 64) - LLV(P4, 64)), 3); ; A4.Name = "A4";
            // The 1-to-5 weights sum to 15, so the mix stays on the A scale. With A0 to A4 at 0,
            // 0.25, 0.5, 0.75 and 1, the sum is 0 + 0.5 + 1.5 + 3 + 5 = 10, and OST settles near
            // 66.7.
            FormulaData OST = (MA((MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2)), 2)) * 100; ; OST.Name = "OST";
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData MaxX = MAX(OST, Signal); MaxX.Name = "MaxX";
            FormulaData MinX = MIN(OST, Signal); MinX.Name = "MinX";
            // Con1 and Con2 split bars at 50, and Con3 and Con4 split them by direction. An
            // unchanged OST meets neither Con3 nor Con4, which leaves all four state series NaN.
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            // Each state series holds MinX or MaxX only on its own bars and NaN on every other
            // bar.
            FormulaData BullRise = IF(Con1 & Con3, MinX, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("Partline,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, MinX, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("Partline,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, MaxX, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("Partline,ColorDarkRed");
            FormulaData BearRise = IF(Con2 & Con3, MaxX, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("Partline,ColorRed");
            // The band and the hl/ll window keep 34 and 144 bars, although the cycle windows here
            // end at 64.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            FormulaData FILLRGN0 = (FILLRGN(1, (BullRise), 50)); FILLRGN0.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData FILLRGN1 = (FILLRGN(1, (BullFall), 50)); FILLRGN1.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData FILLRGN2 = (FILLRGN(1, (BearFall), 50)); FILLRGN2.SetAttrs("ExtendLR,Brush#608B0000");
            FormulaData FILLRGN3 = (FILLRGN(1, (BearRise), 50)); FILLRGN3.SetAttrs("ExtendLR,Brush#60FF0000");
            // The four fills above pass a constant 1 as their first argument, while these two pass
            // OST > Signal and OST < Signal.
            FormulaData FILLRGN4 = (FILLRGN((OST > Signal), (OST), (Signal))); FILLRGN4.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGN5 = (FILLRGN((OST < Signal), (OST), (Signal))); FILLRGN5.SetAttrs("Brush#FFFF0000");
            FormulaData NF = 95; NF.Name = "NF"; NF.SetAttrs("width2,ColorBlack");
            FormulaData F = 5; F.Name = "F"; F.SetAttrs("width2,ColorBlack");
            FormulaData hl = HHV(REF(OST, 1), 144); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");
            FormulaData ll = LLV(REF(OST, 1), 144); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");
            FormulaData dist = hl - ll; dist.Name = "dist";
            // With hl 90 and ll 10, dist is 80 and hf, cfh, Mid, cfl and lf are 71.12, 59.44, 50,
            // 40.56 and 28.88.
            FormulaData hf = hl - dist * 0.236; hf.Name = "hf";
            FormulaData cfh = hl - dist * 0.382; cfh.Name = "cfh";
            FormulaData Mid = hl - dist * 0.5; Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
            FormulaData cfl = hl - dist * 0.618; cfl.Name = "cfl";
            FormulaData lf = hl - dist * 0.764; lf.Name = "lf";
            FormulaData FILLRGN6 = (FILLRGN(1, (hl), hf)); FILLRGN6.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData FILLRGN7 = (FILLRGN(1, (cfh), cfl)); FILLRGN7.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData FILLRGN8 = (FILLRGN(1, (ll), lf)); FILLRGN8.SetAttrs("ExtendLR,Brush#30FFA500");

            // OST is not in this list, so Signal is the first series returned.
            return new FormulaPackage(new FormulaData[] { Signal, BullRise, BullFall, BearFall, BearRise, UZ, LZ, FILLRGN0, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, NF, F, hl, ll, Mid, FILLRGN6, FILLRGN7, FILLRGN8 }, "");
        }
        #region IFormulaBase Members

        public override string LongName
        {
            get { return "Cycles"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
