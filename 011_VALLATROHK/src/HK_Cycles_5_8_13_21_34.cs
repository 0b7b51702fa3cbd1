/*
 * Builds an oscillator that places the close within its 5, 8, 13, 21 and 34-bar price ranges,
 * rescales each reading within its own recent range and averages the five with weights 1 to 5 into
 * OST. Run derives every series in one pass of FormulaData arithmetic, each step reading only
 * series made above it. OST is paired with a 2-bar signal line and split into four states around
 * 50. Run also adds 34-bar deviation bands and five levels inside the prior 144-bar OST range,
 * then returns the plotted lines and fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK

{
    [UserCategory("HK")]
    public class HK_Cycles_5_8_13_21_34 : FormulaBase
    {
        public override string LongName
        {
            get { return "Cycles"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        public HK_Cycles_5_8_13_21_34()
        {
        }

        /// <summary>
        /// Each series here is built from ones defined earlier, so moving a line above the series
        /// it reads will not compile.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Raw stochastic of the close within the 5-bar range, smoothed by a 3-bar EMA. A flat
            // range (HHV equals LLV) divides by zero, so 1 is used instead.
            var P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            P0.Name = "P0";

            // Same formula with an 8-bar window; e.g. close 12, low 10 and high 15 give (12-10)/5
            // = 0.4 before the EMA, so a close inside the range yields 0 to 1.
            var P1 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            P1.Name = "P1";

            var P2 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            P2.Name = "P2";

            var P3 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            P3.Name = "P3";

            var P4 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            P4.Name = "P4";

            // The same stochastic is applied to P0 over its own 5 bars, so A0 shows where P0 sits
            // within its recent range, again about 0 to 1.
            var A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3);
            A0.Name = "A0";


            var A1 = EMA((P1 - LLV(P1, 8)) / (HHV(P1, 8) - LLV(P1, 8)), 3);
            A1.Name = "A1";

            var A2 = EMA((P2 - LLV(P2, 13)) / (HHV(P2, 13) - LLV(P2, 13)), 3);
            A2.Name = "A2";

            var A3 = EMA((P3 - LLV(P3, 21)) / (HHV(P3, 21) - LLV(P3, 21)), 3);
            A3.Name = "A3";

            var A4 = EMA((P4 - LLV(P4, 34)) / (HHV(P4, 34) - LLV(P4, 34)), 3);
            A4.Name = "A4";

            // Weights 1 to 5 sum to 15, so this is a weighted mean leaning on the longer windows;
            // A values 1, 0.8, 0.6, 0.4 and 0.2 give 7/15 ≈ 0.467, and after two 2-bar averages
            // and the factor 100 OST is near 46.7.
            var OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";

            var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");

            var MaxX = MAX(OST, Signal);  MaxX.Name = "MaxX";
            var MinX = MIN(OST, Signal);  MinX.Name = "MinX";

            // Con1 and Con2 split every bar at 50, while Con3 and Con4 compare with the prior bar;
            // a bar equal to the prior one meets neither, so all four state series below are NaN
            // there.
            var Con1 = OST >= 50; Con1.Name = "Con1";
            var Con2 = OST < 50; Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            // Above 50 a state carries MinX, the lower of OST and Signal, and below 50 it carries
            // MaxX, the higher one, so the value is the line nearer 50; NaN leaves gaps where the
            // state does not hold.
            var BullRise = IF(Con1 & Con3, MinX, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("Partline,ColorLime");
            var BullFall = IF(Con1 & Con4, MinX, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("Partline,ColorGreen");
            var BearFall = IF(Con2 & Con4, MaxX, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("Partline,ColorDarkRed");
            var BearRise = IF(Con2 & Con3, MaxX, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("Partline,ColorRed");

            // The band sits 1.3185 standard deviations of OST either side of its 34-bar mean.
            var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // The condition 1 is true on every bar, so each fill runs between its state series and
            // the 50 level wherever that series is not NaN.
            var FBL = FILLRGN(1, BullRise, 50); FBL.SetAttrs("ExtendLR,Brush#6000FF00");
            var FBF = FILLRGN(1, BullFall, 50); FBF.SetAttrs("ExtendLR,Brush#60006400");
            var FZL = FILLRGN(1, BearFall, 50); FZL.SetAttrs("ExtendLR,Brush#608B0000");
            var FZH = FILLRGN(1, BearRise, 50); FZH.SetAttrs("ExtendLR,Brush#60FF0000");

            var BLUFILL = FILLRGN(OST > Signal, OST, Signal); BLUFILL.SetAttrs("Brush#FF0000FF");
            var REDFILL = FILLRGN(OST < Signal, OST, Signal); REDFILL.SetAttrs("Brush#FFFF0000");

            FormulaData NF = 95; NF.Name = "NF"; NF.SetAttrs("width2,ColorBlack");
            FormulaData F = 5; F.Name = "F"; F.SetAttrs("width2,ColorBlack");

            // Shifting OST back one bar keeps the current value out of its own 144-bar high and
            // low.
            FormulaData hl = HHV(REF(OST, 1), 144); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");
            FormulaData ll = LLV(REF(OST, 1), 144); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");

            var dist = hl - ll; dist.Name = "dist";
            // The levels step down from hl by fixed fractions of dist; with hl 80 and ll 20, dist
            // is 60 and hf, cfh, Mid, cfl and lf come to 65.84, 57.08, 50, 42.92 and 34.16.
            var hf = hl - dist * 0.236; hf.Name = "hf";
            var cfh = hl - dist * 0.382; cfh.Name = "cfh";
            var Mid = hl - dist * 0.500; Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
            var cfl = hl - dist * 0.618; cfl.Name = "cfl";
            var lf = hl - dist * 0.764; lf.Name = "lf";

            var zone = FILLRGN(1, hl, hf); zone.SetAttrs("ExtendLR,Brush#30FFA500");
            var zone1 = FILLRGN(1, cfh, cfl); zone1.SetAttrs("ExtendLR,Brush#60B0C4DE");
            var zone2 = FILLRGN(1, ll, lf); zone2.SetAttrs("ExtendLR,Brush#30FFA500");

            // Only the series in this list are returned; the P and A series, MaxX, MinX, the
            // conditions and dist, hf, cfh, cfl and lf serve only as inputs.
            return new FormulaPackage(new FormulaData[]
            {
                Signal, BullRise, BullFall, BearFall, BearRise, 
				UZ, LZ, FBL, FBF, FZL, FZH, BLUFILL, REDFILL, 
				NF, F, hl, ll, Mid, zone, zone1, zone2
            }, "");
        }
    }
}
