/*
 * Builds a Heikin-Ashi oscillator on a 0 to 100 scale from ten lookbacks of 3 to 233 bars, then
 * adds a signal line, colored bands around 50, a deviation envelope and retracement zones. For
 * each window, the close is first placed within its high-low range (P). That result is then placed
 * within its own range over the same window (A). The ten A values are averaged with weights that
 * grow with the window length. Every series after OST is built from OST alone or from a constant,
 * so the order of definition is the only order Run needs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_HA_Cycles_3_5_8_13_21_34_55_89_144_233: FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // HA itself is used as the close in the arithmetic below, and its "O", "H" and "L"
            // entries give the open, high and low series.
            FormulaData HA = STOCKHEIKINASHI;
            HA.Name = "HC";
            FormulaData HO = HA["O"];
            HO.Name = "HO";
            FormulaData HH = HA["H"];
            HH.Name = "HH";
            FormulaData HL = HA["L"];
            HL.Name = "HL";
            // Position of the close within the high-low range of the last 3 bars, 0 at the low and
            // 1 at the high, smoothed by EMA 3. A flat range makes the divisor zero, so 1 is used
            // instead.
            FormulaData P0 = EMA((HA - LLV(HL, 3.0)) / IF(HHV(HH, 3.0) > LLV(HL, 3.0), HHV(HH, 3.0) - LLV(HL, 3.0), (FormulaData)1), 3);
            P0.Name = "P0";
            // P1 to P9 repeat P0's formula with window lengths 5 to 233, and each gets the same
            // EMA 3 smoothing.
            FormulaData P1 = EMA((HA - LLV(HL, 5.0)) / IF(HHV(HH, 5.0) > LLV(HL, 5.0), HHV(HH, 5.0) - LLV(HL, 5.0), (FormulaData)1), 3);
            P1.Name = "P1";
            FormulaData P2 = EMA((HA - LLV(HL, 8.0)) / IF(HHV(HH, 8.0) > LLV(HL, 8.0), HHV(HH, 8.0) - LLV(HL, 8.0), (FormulaData)1), 3);
            P2.Name = "P2";
            FormulaData P3 = EMA((HA - LLV(HL, 13.0)) / IF(HHV(HH, 13.0) > LLV(HL, 13.0), HHV(HH, 13.0) - LLV(HL, 13.0), (FormulaData)1), 3);
            P3.Name = "P3";
            FormulaData P4 = EMA((HA - LLV(HL, 21.0)) / IF(HHV(HH, 21.0) > LLV(HL, 21.0), HHV(HH, 21.0) - LLV(HL, 21.0), (FormulaData)1), 3);
            P4.Name = "P4";
            FormulaData P5 = EMA((HA - LLV(HL, 34.0)) / IF(HHV(HH, 34.0) > LLV(HL, 34.0), HHV(HH, 34.0) - LLV(HL, 34.0), (FormulaData)1), 3);
            P5.Name = "P5";
            FormulaData P6 = EMA((HA - LLV(HL, 55.0)) / IF(HHV(HH, 55.0) > LLV(HL, 55.0), HHV(HH, 55.0) - LLV(HL, 55.0), (FormulaData)1), 3);
            P6.Name = "P6";
            FormulaData P7 = EMA((HA - LLV(HL, 89.0)) / IF(HHV(HH, 89.0) > LLV(HL, 89.0), HHV(HH, 89.0) - LLV(HL, 89.0), (FormulaData)1), 3);
            P7.Name = "P7";
            FormulaData P8 = EMA((HA - LLV(HL, 144.0)) / IF(HHV(HH, 144.0) > LLV(HL, 144.0), HHV(HH, 144.0) - LLV(HL, 144.0), (FormulaData)1), 3);
            P8.Name = "P8";
            FormulaData P9 = EMA((HA - LLV(HL, 233.0)) / IF(HHV(HH, 233.0) > LLV(HL, 233.0), HHV(HH, 233.0) - LLV(HL, 233.0), (FormulaData)1), 3);
            P9.Name = "P9";
            // A0 places P0 again, this time against P0's own lowest and highest values over the
            // same 3 bars, so it is 0 at P0's recent low and 1 at its recent high. For example, P0
            // values of 0.2, 0.6 and 0.4 give (0.4-0.2)/(0.6-0.2) = 0.5 before the EMA. A1 to A9
            // do the same with their own windows.
            FormulaData A0 = EMA((P0 - LLV(P0, 3.0)) / (HHV(P0, 3.0) - LLV(P0, 3.0)), 3);
            A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 5.0)) / (HHV(P1, 5.0) - LLV(P1, 5.0)), 3);
            A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 8.0)) / (HHV(P2, 8.0) - LLV(P2, 8.0)), 3);
            A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 13.0)) / (HHV(P3, 13.0) - LLV(P3, 13.0)), 3);
            A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 21.0)) / (HHV(P4, 21.0) - LLV(P4, 21.0)), 3);
            A4.Name = "A4";
            FormulaData A5 = EMA((P5 - LLV(P5, 34.0)) / (HHV(P5, 34.0) - LLV(P5, 34.0)), 3);
            A5.Name = "A5";
            FormulaData A6 = EMA((P6 - LLV(P6, 55.0)) / (HHV(P6, 55.0) - LLV(P6, 55.0)), 3);
            A6.Name = "A6";
            FormulaData A7 = EMA((P7 - LLV(P7, 89.0)) / (HHV(P7, 89.0) - LLV(P7, 89.0)), 3);
            A7.Name = "A7";
            FormulaData A8 = EMA((P8 - LLV(P8, 144.0)) / (HHV(P8, 144.0) - LLV(P8, 144.0)), 3);
            A8.Name = "A8";
            FormulaData A9 = EMA((P9 - LLV(P9, 233.0)) / (HHV(P9, 233.0) - LLV(P9, 233.0)), 3);
            A9.Name = "A9";
            // Weights 1 to 10 sum to 55, so dividing by 55 gives a weighted mean of A0 to A9 in
            // which the 233-bar term counts ten times as much as the 3-bar term. With every A at
            // 0.5, the mean is 0.5 and OST is 50. Since each A lies between 0 and 1, the two 2-bar
            // averages and the factor of 100 keep OST between 0 and 100.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100;
            OST.Name = "OST";
            OST.SetAttrs("ColorBlue");
            // Signal trails OST by averaging its last two values.
            FormulaData Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            // MaxX and MinX are the upper and lower of OST and Signal on each bar, and they serve
            // as the outer edges of the colored bands below.
            FormulaData MaxX = MAX(OST, Signal);
            MaxX.Name = "MaxX";
            FormulaData MinX = MIN(OST, Signal);
            MinX.Name = "MinX";
            // Con1 and Con2 split bars at the 50 midline, while Con3 and Con4 compare OST with the
            // previous bar. On a bar where OST is unchanged, neither Con3 nor Con4 holds, so all
            // four band series stay at 50.
            FormulaData Con1 = OST >= 50;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";
            // Each band series equals its edge line only when both of its conditions hold and is
            // 50 otherwise. Because the pairs exclude each other, at most one of the four leaves
            // 50 on any bar. The bullish bands use MinX and the bearish ones use MaxX.
            FormulaData BullRise = IF(Con1 & Con3, MinX, 50);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, MinX, 50);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, MaxX, 50);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, MaxX, 50);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            // UZ and LZ form an envelope 1.3185 standard deviations above and below the 34-bar
            // mean of OST, with the deviation taken over the same 34 bars.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            // The condition is 1 on every bar, so the height of each fill comes only from how far
            // its band series sits from 50, and the fill is flat wherever the series is 50.
            FormulaData FR5 = FILLRGN(1, BullRise, 50);
            FR5.SetAttrs("Brush#5000FF00");
            FormulaData FR6 = FILLRGN(1, BullFall, 50);
            FR6.SetAttrs("Brush#50006400");
            FormulaData FR2 = FILLRGN(1, BearRise, 50);
            FR2.SetAttrs("Brush#508B0000");
            FormulaData FR3 = FILLRGN(1, BearFall, 50);
            FR3.SetAttrs("Brush#50FF0000");
            // These two fills color the gap between OST and Signal, one where OST is above and one
            // where it is below; bars where the two are equal get neither.
            FormulaData FR7 = FILLRGN(OST > Signal, OST, Signal);
            FR7.SetAttrs("Brush#FF0000FF");
            FormulaData FR8 = FILLRGN(OST < Signal, OST, Signal);
            FR8.SetAttrs("Brush#FFFF0000");
            // NF and F are constant horizontal lines at 95 and 5.
            FormulaData NF = 95;
            NF.Name = "NF";
            NF.SetAttrs("width2,ColorBlack");
            FormulaData F = 5;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            // REF shifts OST back one bar, so the 233-bar highest and lowest values leave out the
            // current bar.
            FormulaData hlval = HHV(REF(OST, 1), 233);
            hlval.Name = "hlval";
            hlval.SetAttrs("Width2,ColorBlue");
            FormulaData llval = LLV(REF(OST, 1), 233);
            llval.Name = "llval";
            llval.SetAttrs("Width2,ColorBlue");
            // The levels are cut down from hlval as fractions of dist. With hlval at 80 and llval
            // at 20, dist is 60, which gives hf 65.84, cfh 57.08, Mid 50, cfl 42.92 and lf 34.16.
            FormulaData dist = hlval - llval;
            dist.Name = "dist";
            FormulaData hf = hlval - dist * 0.236;
            hf.Name = "hf";
            FormulaData cfh = hlval - dist * 0.38200000000000001;
            cfh.Name = "cfh";
            FormulaData Mid = hlval - dist * 0.5;
            Mid.Name = "Mid";
            Mid.SetAttrs("Crossdot,ColorBlack");
            FormulaData cfl = hlval - dist * 0.61799999999999999;
            cfl.Name = "cfl";
            FormulaData lf = hlval - dist * 0.76400000000000001;
            lf.Name = "lf";
            // FR1 shades from hlval down to hf, FR9 from llval up to lf, and FR4 the middle zone
            // between cfh and cfl. hf, cfh, cfl and lf are not in the returned package and are
            // passed on only through these fills.
            FormulaData FR1 = FILLRGN(1, hlval, hf);
            FR1.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData FR4 = FILLRGN(1, cfh, cfl);
            FR4.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData FR9 = FILLRGN(1, llval, lf);
            FR9.SetAttrs("ExtendLR,Brush#30FFA500");
            return new FormulaPackage(new FormulaData[] { OST, Signal, BullRise, BullFall, BearFall, BearRise, UZ, LZ, FR5, FR6, FR2, FR3, FR7, FR8, NF, F, hlval, llval, Mid, FR1, FR4, FR9 }, "");
        }

        public override string LongName => "Cycles";

        public override string Description => "";
    }
}
