/*
 * Computes the same weighted stochastic oscillator as the fixed-period version, but the five
 * windows come from the period fields N1 to N5 instead of 5 to 34. Each period is used twice, once
 * for the price stochastic P and once for rescaling P into A. The A series are scaled to 0 to 100
 * before weighting, and OST is not smoothed further. Signal line, states around 50, deviation
 * bands and the 144-bar levels follow as in that version, and OST is returned with them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK

{
    [UserCategory("HK")]
    public class HK_Cycles_5_Painted : FormulaBase
    {
		/// <summary>
		/// Period fields read by Run for the five windows, shortest to longest by default.
		/// </summary>
		public double N1, N2, N3, N4, N5;
        public override string LongName
        {
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        public HK_Cycles_5_Painted()
        {
            // The second argument of these calls holds 34, 55, 89, 144 and 233, and the names N1
            // to N5 match the period fields Run reads.
            AddParam("N1", "34", "2", "1000","", FormulaParamType.PERIOD);
            AddParam("N2", "55", "3", "1000","", FormulaParamType.PERIOD);
            AddParam("N3", "89", "4", "1000","", FormulaParamType.PERIOD);
            AddParam("N4", "144", "5", "1000","", FormulaParamType.PERIOD);
            AddParam("N5", "233", "6", "1000","", FormulaParamType.PERIOD);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // If a user sets a period to 2, a stable range still makes HHV equal LLV, and the
            // divisor is 1 there as in the fixed version.
            var P0 = EMA((C - LLV(L, N1)) / IF(HHV(H, N1) > LLV(L, N1), HHV(H, N1) - LLV(L, N1), (FormulaData)1), 3);
            P0.Name = "P0";

            var P1 = EMA((C - LLV(L, N2)) / IF(HHV(H, N2) > LLV(L, N2), HHV(H, N2) - LLV(L, N2), (FormulaData)1), 3);
            P1.Name = "P1";

            var P2 = EMA((C - LLV(L, N3)) / IF(HHV(H, N3) > LLV(L, N3), HHV(H, N3) - LLV(L, N3), (FormulaData)1), 3);
            P2.Name = "P2";

            var P3 = EMA((C - LLV(L, N4)) / IF(HHV(H, N4) > LLV(L, N4), HHV(H, N4) - LLV(L, N4), (FormulaData)1), 3);
            P3.Name = "P3";

            var P4 = EMA((C - LLV(L, N5)) / IF(HHV(H, N5) > LLV(L, N5), HHV(H, N5) - LLV(L, N5), (FormulaData)1), 3);
            P4.Name = "P4";

            // Each A series reuses the window of its P series and is multiplied by 100 here, so
            // the weighted sum below is already on a 0 to 100 scale.
            var A0 = EMA((P0 - LLV(P0, N1)) / (HHV(P0, N1) - LLV(P0, N1)), 3) * 100;A0.Name = "A0"; A0.SetAttrs("Width2,ColorGreen");
            var A1 = EMA((P1 - LLV(P1, N2)) / (HHV(P1, N2) - LLV(P1, N2)), 3) * 100;A1.Name = "A1"; A1.SetAttrs("Width2,ColorRed");
            var A2 = EMA((P2 - LLV(P2, N3)) / (HHV(P2, N3) - LLV(P2, N3)), 3) * 100;A2.Name = "A2"; A2.SetAttrs("Width2,ColorCyan");
            var A3 = EMA((P3 - LLV(P3, N4)) / (HHV(P3, N4) - LLV(P3, N4)), 3) * 100;A3.Name = "A3"; A3.SetAttrs("Width2,ColorBlue");
            var A4 = EMA((P4 - LLV(P4, N5)) / (HHV(P4, N5) - LLV(P4, N5)), 3) * 100;A4.Name = "A4"; A4.SetAttrs("Width2,ColorBrown");

            // With A0 to A4 at 100, 80, 60, 40 and 20, the sum is 100+160+180+160+100 = 700, and
            // 700/15 gives OST ≈ 46.67; unlike the fixed version no 2-bar averages follow.
            var OST = (A0 + 2 * A1 + 3 * A2 + 4 * A3 + 5 * A4) / 15; OST.Name = "OST"; OST.SetAttrs("width2,ColorBlack");

            var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");

            var MaxX = MAX(OST, Signal);  MaxX.Name = "MaxX";
            var MinX = MIN(OST, Signal);  MinX.Name = "MinX";

            // A bar where OST equals its prior value meets neither Con3 nor Con4, so all four
            // states below are NaN on it.
            var Con1 = OST >= 50; Con1.Name = "Con1";
            var Con2 = OST < 50; Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            // States above 50 track MinX and states below track MaxX, the line of OST and Signal
            // nearer 50.
            var BullRise = IF(Con1 & Con3, MinX, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("Partline,ColorLime");
            var BullFall = IF(Con1 & Con4, MinX, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("Partline,ColorGreen");
            var BearFall = IF(Con2 & Con4, MaxX, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("Partline,ColorDarkRed");
            var BearRise = IF(Con2 & Con3, MaxX, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("Partline,ColorRed");

            // The band width and 34-bar window stay fixed here and do not follow N1 to N5.
            var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // Condition 1 holds on every bar, so each state series is filled against 50 wherever
            // it is not NaN.
            var FBL = FILLRGN(1, BullRise, 50); FBL.SetAttrs("ExtendLR,Brush#6000FF00");
            var FBF = FILLRGN(1, BullFall, 50); FBF.SetAttrs("ExtendLR,Brush#60006400");
            var FZL = FILLRGN(1, BearFall, 50); FZL.SetAttrs("ExtendLR,Brush#608B0000");
            var FZH = FILLRGN(1, BearRise, 50); FZH.SetAttrs("ExtendLR,Brush#60FF0000");

            var BLUFILL = FILLRGN(OST > Signal, OST, Signal); BLUFILL.SetAttrs("Brush#FF0000FF");
            var REDFILL = FILLRGN(OST < Signal, OST, Signal); REDFILL.SetAttrs("Brush#FFFF0000");

            FormulaData NF = 95; NF.Name = "NF"; NF.SetAttrs("width2,ColorBlack");
            FormulaData F = 5; F.Name = "F"; F.SetAttrs("width2,ColorBlack");

            // The 144-bar look-back is fixed and, through REF, excludes the current bar.
            FormulaData hl = HHV(REF(OST, 1), 144); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");
            FormulaData ll = LLV(REF(OST, 1), 144); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");

            var dist = hl - ll; dist.Name = "dist";
            // With hl 90 and ll 10, dist is 80, and the five levels fall at 71.12, 59.44, 50,
            // 40.56 and 28.88.
            var hf = hl - dist * 0.236; hf.Name = "hf";
            var cfh = hl - dist * 0.382; cfh.Name = "cfh";
            var Mid = hl - dist * 0.500; Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
            var cfl = hl - dist * 0.618; cfl.Name = "cfl";
            var lf = hl - dist * 0.764; lf.Name = "lf";

            var zone = FILLRGN(1, hl, hf); zone.SetAttrs("ExtendLR,Brush#30FFA500");
            var zone1 = FILLRGN(1, cfh, cfl); zone1.SetAttrs("ExtendLR,Brush#60B0C4DE");
            var zone2 = FILLRGN(1, ll, lf); zone2.SetAttrs("ExtendLR,Brush#30FFA500");

            // OST heads the list and is returned along with the fixed version's series; the A0 to
            // A4 lines, though given attributes, are not part of it.
            return new FormulaPackage(new FormulaData[]
            {
				OST, Signal, BullRise, BullFall, BearFall, BearRise, 
				UZ, LZ, FBL, FBF, FZL, FZH, BLUFILL, REDFILL, 
				NF, F, hl, ll, Mid, zone, zone1, zone2
            }, "");
        }
    }
}
