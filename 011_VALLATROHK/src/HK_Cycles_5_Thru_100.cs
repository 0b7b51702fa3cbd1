/*
 * Builds a chart oscillator from the bar series. Twenty stochastic readings over windows of 5 to
 * 100 bars are each normalised twice and smoothed, then blended with heavier weights on the longer
 * windows into one 0 to 100 line, OST. Run then derives a signal line, four trend-state lines
 * split at the 50 level, deviation bands, and retracement zones over OST's recent range. Every
 * series is built inside the single Run call, each from earlier ones, and the drawable results are
 * handed back in one FormulaPackage.
 */
using System.Diagnostics.CodeAnalysis;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

[assembly: SuppressMessage("ReSharper", "UnusedMember.Global")]
[assembly: SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]


namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" category; all of its work happens in Run, which overrides the
    /// FormulaBase entry point.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_5_Thru_100 : FormulaBase
    {
        public override string LongName => "Osc";

        public override string Description => "";

        #region ParameterDescriptions


        #endregion 


        #region IndicatorPlots


        #endregion


        /// <summary>
        /// DP is stored on the base before any series expression is built, and every calculation
        /// below comes after that assignment.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // Each P is a raw stochastic, (close - lowest low) / (highest high - lowest low) over
            // the period, smoothed by a 3-bar EMA. When the high and low are equal across the
            // window the divisor is zero, so 1 is used instead.
            var P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            // P0 to P19 repeat this with windows stepping by 5, so Pk uses 5*(k+1) bars. Example
            // for a 5-bar window with high 12, low 10 and close 11: (11 - 10) / (12 - 10) = 0.5,
            // before the EMA.
            P0.Name = "P0";
            var P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3);
            P1.Name = "P1";
            var P2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3);
            P2.Name = "P2";
            var P3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3);
            P3.Name = "P3";
            var P4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3);
            P4.Name = "P4";
            var P5 = EMA((C - LLV(L, 30)) / IF(HHV(H, 30) > LLV(L, 30), HHV(H, 30) - LLV(L, 30), (FormulaData)1), 3);
            P5.Name = "P5";
            var P6 = EMA((C - LLV(L, 35)) / IF(HHV(H, 35) > LLV(L, 35), HHV(H, 35) - LLV(L, 35), (FormulaData)1), 3);
            P6.Name = "P6";
            var P7 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3);
            P7.Name = "P7";
            var P8 = EMA((C - LLV(L, 45)) / IF(HHV(H, 45) > LLV(L, 45), HHV(H, 45) - LLV(L, 45), (FormulaData)1), 3);
            P8.Name = "P8";
            var P9 = EMA((C - LLV(L, 50)) / IF(HHV(H, 50) > LLV(L, 50), HHV(H, 50) - LLV(L, 50), (FormulaData)1), 3);
            P9.Name = "P9";
            var P10 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            P10.Name = "P10";
            var P11 = EMA((C - LLV(L, 60)) / IF(HHV(H, 60) > LLV(L, 60), HHV(H, 60) - LLV(L, 60), (FormulaData)1), 3);
            P11.Name = "P11";
            var P12 = EMA((C - LLV(L, 65)) / IF(HHV(H, 65) > LLV(L, 65), HHV(H, 65) - LLV(L, 65), (FormulaData)1), 3);
            P12.Name = "P12";
            var P13 = EMA((C - LLV(L, 70)) / IF(HHV(H, 70) > LLV(L, 70), HHV(H, 70) - LLV(L, 70), (FormulaData)1), 3);
            P13.Name = "P13";
            var P14 = EMA((C - LLV(L, 75)) / IF(HHV(H, 75) > LLV(L, 75), HHV(H, 75) - LLV(L, 75), (FormulaData)1), 3);
            P14.Name = "P14";
            var P15 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3);
            P15.Name = "P15";
            var P16 = EMA((C - LLV(L, 85)) / IF(HHV(H, 85) > LLV(L, 85), HHV(H, 85) - LLV(L, 85), (FormulaData)1), 3);
            P16.Name = "P16";
            var P17 = EMA((C - LLV(L, 90)) / IF(HHV(H, 90) > LLV(L, 90), HHV(H, 90) - LLV(L, 90), (FormulaData)1), 3);
            P17.Name = "P17";
            var P18 = EMA((C - LLV(L, 95)) / IF(HHV(H, 95) > LLV(L, 95), HHV(H, 95) - LLV(L, 95), (FormulaData)1), 3);
            P18.Name = "P18";
            var P19 = EMA((C - LLV(L, 100)) / IF(HHV(H, 100) > LLV(L, 100), HHV(H, 100) - LLV(L, 100), (FormulaData)1), 3);
            P19.Name = "P19";
            // Second stochastic pass: each P is re-normalised against its own range over the same
            // period it was built with, then smoothed again with a 3-bar EMA. A flat P over that
            // window makes the divisor zero, so 1 is used instead.
            var A0 = EMA((P0 - LLV(P0, 5)) / (HHV(P0, 5) - LLV(P0, 5)), 3);
            // Ak looks back over the same 5*(k+1) bars as its Pk, so A19 measures P19 against its
            // own 100-bar high and low.
            A0.Name = "A0";
            var A1 = EMA((P1 - LLV(P1, 10)) / (HHV(P1, 10) - LLV(P1, 10)), 3);
            A1.Name = "A1";
            var A2 = EMA((P2 - LLV(P2, 15)) / (HHV(P2, 15) - LLV(P2, 15)), 3);
            A2.Name = "A2";
            var A3 = EMA((P3 - LLV(P3, 20)) / (HHV(P3, 20) - LLV(P3, 20)), 3);
            A3.Name = "A3";
            var A4 = EMA((P4 - LLV(P4, 25)) / (HHV(P4, 25) - LLV(P4, 25)), 3);
            A4.Name = "A4";
            var A5 = EMA((P5 - LLV(P5, 30)) / (HHV(P5, 30) - LLV(P5, 30)), 3);
            A5.Name = "A5";
            var A6 = EMA((P6 - LLV(P6, 35)) / (HHV(P6, 35) - LLV(P6, 35)), 3);
            A6.Name = "A6";
            var A7 = EMA((P7 - LLV(P7, 40)) / (HHV(P7, 40) - LLV(P7, 40)), 3);
            A7.Name = "A7";
            var A8 = EMA((P8 - LLV(P8, 45)) / (HHV(P8, 45) - LLV(P8, 45)), 3);
            A8.Name = "A8";
            var A9 = EMA((P9 - LLV(P9, 50)) / (HHV(P9, 50) - LLV(P9, 50)), 3);
            A9.Name = "A9";
            var A10 = EMA((P10 - LLV(P10, 55)) / (HHV(P10, 55) - LLV(P10, 55)), 3);
            A10.Name = "A10";
            var A11 = EMA((P11 - LLV(P11, 60)) / (HHV(P11, 60) - LLV(P11, 60)), 3);
            A11.Name = "A11";
            var A12 = EMA((P12 - LLV(P12, 65)) / (HHV(P12, 65) - LLV(P12, 65)), 3);
            A12.Name = "A12";
            var A13 = EMA((P13 - LLV(P13, 70)) / (HHV(P13, 70) - LLV(P13, 70)), 3);
            A13.Name = "A13";
            var A14 = EMA((P14 - LLV(P14, 75)) / (HHV(P14, 75) - LLV(P14, 75)), 3);
            A14.Name = "A14";
            var A15 = EMA((P15 - LLV(P15, 80)) / (HHV(P15, 80) - LLV(P15, 80)), 3);
            A15.Name = "A15";
            var A16 = EMA((P16 - LLV(P16, 85)) / (HHV(P16, 85) - LLV(P16, 85)), 3);
            A16.Name = "A16";
            var A17 = EMA((P17 - LLV(P17, 90)) / (HHV(P17, 90) - LLV(P17, 90)), 3);
            A17.Name = "A17";
            var A18 = EMA((P18 - LLV(P18, 95)) / (HHV(P18, 95) - LLV(P18, 95)), 3);
            A18.Name = "A18";
            var A19 = EMA((P19 - LLV(P19, 100)) / (HHV(P19, 100) - LLV(P19, 100)), 3);
            A19.Name = "A19";

            // The weights run 1 to 20 and sum to 210 (20*21/2), so this is a weighted mean of the
            // A series in which A19 counts twenty times as much as A0. It is smoothed by two 2-bar
            // MAs and scaled by 100. Example: if every A is 0.6, the sum is 0.6*210, divided by
            // 210 gives 0.6, and the result is 60.
            var OST = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5) + (A5 * 6) + (A6 * 7) + (A7 * 8) + (A8 * 9) + (A9 * 10) + (A10 * 11) + (A11 * 12) + (A12 * 13) + (A13 * 14) + (A14 * 15) + (A15 * 16) + (A16 * 17) + (A17 * 18) + (A18 * 19) + (A19 * 20)) / 210, 2), 2) * 100;
            OST.Name = "OST"; OST.SetAttrs( "Width2,ColorBlue");
            // Signal is a 2-bar MA of OST, so it trails OST and the two cross when OST turns.
            var Signal = MA(OST, 2);
            Signal.Name = "Signal"; Signal.SetAttrs( "width2,ColorBlue");


            // MaxX and MinX give the upper and lower of OST and Signal on each bar; the state
            // lines below are drawn on one of them.
            var MaxX = MAX(OST, Signal);
            MaxX.Name = "MaxX";
            var MinX = MIN(OST, Signal);
            MinX.Name = "MinX";
            // Con1 and Con2 split OST at 50. Con3 and Con4 compare it with the previous bar, so a
            // bar where OST is unchanged sets neither.
            var Con1 = OST >= 50;
            Con1.Name = "Con1";
            var Con2 = OST < 50;
            Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";

            // On each bar at most one of the four lines has a value, and the others are NaN, which
            // leaves gaps. Bull states sit on MinX and bear states on MaxX. Example: OST 62, up
            // from 58, with Signal 60 gives BullRise = 60.
            var BullRise = IF(Con1 & Con3, MinX, double.NaN);
            BullRise.Name = "BullRise"; BullRise.SetAttrs( "Partline,ColorLime");
            var BullFall = IF(Con1 & Con4, MinX, double.NaN);
            BullFall.Name = "BullFall"; BullFall.SetAttrs( "Partline,ColorGreen");
            var BearFall = IF(Con2 & Con4, MaxX, double.NaN);
            BearFall.Name = "BearFall"; BearFall.SetAttrs( "Partline,ColorDarkRed");
            var BearRise = IF(Con2 & Con3, MaxX, double.NaN);
            BearRise.Name = "BearRise"; BearRise.SetAttrs( "Partline,ColorRed");

            // The bands sit 1.3185 standard deviations of OST above and below its 34-bar MA.
            var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ"; UZ.SetAttrs( "width2,ColorViolet");
            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ"; LZ.SetAttrs( "width2,ColorViolet");

            // Each fill has the constant condition 1 and spans from one state line to the 50
            // level. The four fills match the four state lines one for one.
            var bband = FILLRGN(1, BullRise, 50);
            bband.SetAttrs("ExtendLR,Brush#6000FF00");
            var bbandf = FILLRGN(1, BullFall, 50);
            bbandf.SetAttrs("ExtendLR,Brush#60006400");
            var bbandbf = FILLRGN(1, BearFall, 50);
            bbandbf.SetAttrs("ExtendLR,Brush#608B0000");
            var bbandb = FILLRGN(1, BearRise, 50);
            bbandb.SetAttrs("ExtendLR,Brush#60FF0000");

            // U shades between OST and Signal where OST is above Signal, and V where it is below.
            // A bar where the two are equal gets neither.
            var U = FILLRGN(OST > Signal, OST, Signal);
            U.SetAttrs("Brush#FF0000FF");
            var V = FILLRGN(OST < Signal, OST, Signal);
            V.SetAttrs("Brush#FFFF0000");

            // NF and F are constant reference levels at 95 and 5 on the OST scale.
            FormulaData NF = 95;
            NF.Name = "NF"; NF.SetAttrs( "width2,ColorBlack");
            FormulaData F = 5;
            F.Name = "F"; F.SetAttrs( "width2,ColorBlack");

            // hl and ll are the highest and lowest of the previous bar's OST over 144 bars. The
            // current bar is left out, so OST itself can move above hl or below ll.
            var hl = HHV(REF(OST, 1), 144);
            hl.Name = "hl"; hl.SetAttrs( "Width2,ColorBlue");
            var ll = LLV(REF(OST, 1), 144);
            ll.Name = "ll"; ll.SetAttrs( "Width2,ColorBlue");

            // Each level is measured down from hl as a fraction of the range. Example: hl 80 and
            // ll 20 give dist 60, hf 65.84, cfh 57.08, Mid 50, cfl 42.92 and lf 34.16.
            var dist = hl - ll;
            dist.Name = "dist";
            var hf = hl - dist * 0.236;
            hf.Name = "hf";
            var cfh = hl - dist * 0.382;
            cfh.Name = "cfh";
            var Mid = hl - dist * 0.500;
            Mid.Name = "Mid"; Mid.SetAttrs( "Crossdot,ColorBlack");
            var cfl = hl - dist * 0.618;
            cfl.Name = "cfl";
            var lf = hl - dist * 0.764;
            lf.Name = "lf";

            // The fractions pair up (0.236 with 0.764), so the top zone from hl to hf and the
            // bottom zone from ll to lf are equally wide, with the cfh to cfl zone between them.
            var cld = FILLRGN(1, hl, hf);
            cld.SetAttrs("ExtendLR,Brush#30FFA500");
            var frd = FILLRGN(1, cfh, cfl);
            frd.SetAttrs("ExtendLR,Brush#60B0C4DE");
            var cll = FILLRGN(1, ll, lf);
            cll.SetAttrs("ExtendLR,Brush#30FFA500");

            // The array holds the 22 series shown. P, A, the conditions and the level series
            // appear only through the series built from them.
            return new FormulaPackage(new[] {
                                            OST, Signal, BullRise, BullFall, BearFall, BearRise, UZ, LZ, bband, bbandf, bbandbf,
                                            bbandb, U, V, NF, F, hl, ll, Mid, cld, frd, cll
                                        }, "");
        }
    }
}
