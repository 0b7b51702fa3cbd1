/*
 * Turns one bar series into a weighted cycle oscillator, OST, and the series drawn with it. The
 * close's place in its high-low range is measured over five windows from 34 to 233 bars, rescaled
 * within its own range, blended and scaled by 100. A 2-bar Signal, four bull/bear state series, a
 * 34-bar band and levels inside OST's 144-bar high and low are then derived from OST. Run builds
 * every series in one pass and returns them in a FormulaPackage.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_34_55_89_144_233 : FormulaBase
    {
        public HK_Cycles_34_55_89_144_233()
        {
        }
        /// <summary>
        /// C, H and L are used only after DataProvider is set, and each series is built from ones
        /// above it, so the statements follow a dependency order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            // Each P is where the close sits in the range of the last n bars, 0 at the low and 1
            // at the high, smoothed by a 3-bar EMA. A flat range gives a zero divisor, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); ; P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); ; P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3); ; P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3); ; P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 233)) / IF(HHV(H, 233) > LLV(L, 233), HHV(H, 233) - LLV(L, 233), (FormulaData)1), 3); ; P4.Name = "P4";
            // Each A places its P between the lowest and highest P over the same n bars, 0 at the
            // low and 1 at the high, then smooths it with a 3-bar EMA.
            FormulaData A0 = EMA((P0 - LLV(P0, 34)) / (HHV(P0, 34) - LLV(P0, 34)), 3); ; A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 55)) / (HHV(P1, 55) - LLV(P1, 55)), 3); ; A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 89)) / (HHV(P2, 89) - LLV(P2, 89)), 3); ; A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 144)) / (HHV(P3, 144) - LLV(P3, 144)), 3); ; A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 233)) / (HHV(P4, 233) - LLV(P4, 233)), 3); ; A4.Name = "A4";
            // The weights 1 to 5 favour the longer windows and sum to 15, so dividing by 15 keeps
            // the mix on the A scale before two 2-bar averages and the ×100. If every A is 0.6,
            // the sum is 9, 9 / 15 = 0.6, and OST settles at 60.
            FormulaData OST = (MA((MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2)), 2)) * 100; ; OST.Name = "OST";
            OST.SetAttrs("ColorBlue");
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData MaxX = MAX(OST, Signal); MaxX.Name = "MaxX";
            FormulaData MinX = MIN(OST, Signal); MinX.Name = "MinX";
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            // An OST equal to its prior value meets neither Con3 nor Con4, so all four state
            // series below are NaN on that bar, and at most one of them has a value on any bar.
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            // Bull states are drawn on the lower of OST and Signal, and bear states on the higher.
            FormulaData BullRise = IF(Con1 & Con3, MinX, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("Partline,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, MinX, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("Partline,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, MaxX, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("Partline,ColorDarkRed");
            FormulaData BearRise = IF(Con2 & Con3, MaxX, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("Partline,ColorRed");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            FormulaData FILLRGN0 = (FILLRGN(1, (BullRise), 50)); FILLRGN0.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData FILLRGN1 = (FILLRGN(1, (BullFall), 50)); FILLRGN1.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData FILLRGN2 = (FILLRGN(1, (BearFall), 50)); FILLRGN2.SetAttrs("ExtendLR,Brush#608B0000");
            FormulaData FILLRGN3 = (FILLRGN(1, (BearRise), 50)); FILLRGN3.SetAttrs("ExtendLR,Brush#60FF0000");
            FormulaData FILLRGN4 = (FILLRGN((OST > Signal), (OST), (Signal))); FILLRGN4.SetAttrs("Brush#FF0000FF");
            FormulaData FILLRGN5 = (FILLRGN((OST < Signal), (OST), (Signal))); FILLRGN5.SetAttrs("Brush#FFFF0000");
            FormulaData NF = 95; NF.Name = "NF"; NF.SetAttrs("width2,ColorBlack");
            FormulaData F = 5; F.Name = "F"; F.SetAttrs("width2,ColorBlack");
            FormulaData hl = HHV(REF(OST, 1), 144); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");
            FormulaData ll = LLV(REF(OST, 1), 144); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");
            FormulaData dist = hl - ll; dist.Name = "dist";
            // With hl 80 and ll 20, dist is 60 and hf, cfh, Mid, cfl and lf come to 65.84, 57.08,
            // 50, 42.92 and 34.16, so hf and lf each lie 0.236 × dist inside hl and ll.
            FormulaData hf = hl - dist * 0.236; hf.Name = "hf";
            FormulaData cfh = hl - dist * 0.382; cfh.Name = "cfh";
            FormulaData Mid = hl - dist * 0.5; Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
            FormulaData cfl = hl - dist * 0.618; cfl.Name = "cfl";
            FormulaData lf = hl - dist * 0.764; lf.Name = "lf";
            FormulaData FILLRGN6 = (FILLRGN(1, (hl), hf)); FILLRGN6.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData FILLRGN7 = (FILLRGN(1, (cfh), cfl)); FILLRGN7.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData FILLRGN8 = (FILLRGN(1, (ll), lf)); FILLRGN8.SetAttrs("ExtendLR,Brush#30FFA500");

            // MaxX, MinX, the Con series, dist, hf, cfh, cfl and lf only feed other series and are
            // left out of the package.
            return new FormulaPackage(new FormulaData[] { OST, Signal, BullRise, BullFall, BearFall, BearRise, UZ, LZ, FILLRGN0, FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, NF, F, hl, ll, Mid, FILLRGN6, FILLRGN7, FILLRGN8 }, "");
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
