/*
 * Builds ten vortex-style oscillators with look-backs from 13 to 130 bars in steps of 13. Each
 * oscillator is reduced to a 1 or 0 flag by its sign. The flags are shown two ways: as a 0–100
 * score with a three-bar average, and as a stack of ten filled strips. Each window's two ratios
 * form one difference series, and the sign of that series drives both the score and the fill of
 * one strip in a fixed band grid. The band levels are constants, so each window's strip sits at
 * the same height on every bar, with the longest look-back on top and the shortest at the bottom.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    using static JalveVel.Edge.Scripting.FormulaBase;

    /// <summary>
    /// Groups the formula under the HK user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_13_Thru_130 : FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_13_Thru_130() : base() { }

        /// <summary>
        /// Builds all series in one top-to-bottom pass, with each block depending on the ones
        /// before it. The blocks must keep this order: oscillators, then bands, then flags, then
        /// score, then strips.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, before any series below is built from the provided data.
            DataProvider = DP;

            //HK_Vortex_Osc 13 Thru 130

            //13
            FormulaData trSum5 = (SUM(ATR(1), 13)).SetName("trSum5");
            // The numeric suffix is not the period: set 5 uses 13 bars, and each later set adds
            // 13, so suffix s means s × 2.6 bars (50 gives 130). Upward movement is the 13-bar sum
            // of |HIGH − previous LOW| divided by the 13-bar sum of ATR(1). When that sum is 0,
            // the ratio is forced to 0 instead of dividing by zero.
            FormulaData VtxP5 = (IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 13) / trSum5)).SetName("VtxP5").SetAttrs("ColorGreen");
            // Mirrors the line above using |LOW − previous HIGH|, with the same zero guard and the
            // same denominator, so both ratios share a scale and can be subtracted.
            FormulaData VtxM5 = (IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 13) / trSum5)).SetName("VtxM5").SetAttrs("ColorRed");
            // Positive when the upward sum beats the downward one over the window. Example: sums
            // of 30 and 20 against an ATR sum of 40 give 0.75 − 0.5 = 0.25. When the ATR sum is 0,
            // both ratios are 0, so this is 0.
            FormulaData OST5 = (VtxP5 - VtxM5).SetName("OST5").SetAttrs("Colorstick");

            //26
            FormulaData trSum10 = SUM(ATR(1), 26).SetName("trSum10");
            // Same recipe as the 13-bar block with every window set to 26; only the window length
            // differs between the ten blocks.
            FormulaData VtxP10 = (IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 26) / trSum10)).SetName("VtxP10").SetAttrs("ColorGreen");
            FormulaData VtxM10 = (IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 26) / trSum10)).SetName("VtxM10").SetAttrs("ColorRed");
            FormulaData OST10 = (VtxP10 - VtxM10).SetName("OST10").SetAttrs("Colorstick");

            //39
            FormulaData trSum15 = SUM(ATR(1), 39).SetName("trSum15");
            FormulaData VtxP15 = (IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 39) / trSum15)).SetName("VtxP15").SetAttrs("ColorGreen");
            FormulaData VtxM15 = (IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 39) / trSum15)).SetName("VtxM15").SetAttrs("ColorRed");
            FormulaData OST15 = (VtxP15 - VtxM15).SetName("OST15").SetAttrs("Colorstick");

            //52
            FormulaData trSum20 = SUM(ATR(1), 52).SetName("trSum20");
            FormulaData VtxP20 = (IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 52) / trSum20)).SetName("VtxP20").SetAttrs("ColorGreen");
            FormulaData VtxM20 = (IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 52) / trSum20)).SetName("VtxM20").SetAttrs("ColorRed");
            FormulaData OST20 = (VtxP20 - VtxM20).SetName("OST20").SetAttrs("Colorstick");

            //65
            FormulaData trSum25 = SUM(ATR(1), 65).SetName("trSum25");
            FormulaData VtxP25 = (IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 65) / trSum25)).SetName("VtxP25").SetAttrs("ColorGreen");
            FormulaData VtxM25 = (IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 65) / trSum25)).SetName("VtxM25").SetAttrs("ColorRed");
            FormulaData OST25 = (VtxP25 - VtxM25).SetName("OST25").SetAttrs("Colorstick");

            //78
            FormulaData trSum30 = SUM(ATR(1), 78).SetName("trSum30");
            FormulaData VtxP30 = (IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 78) / trSum30)).SetName("VtxP30").SetAttrs("ColorGreen");
            FormulaData VtxM30 = (IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 78) / trSum30)).SetName("VtxM30").SetAttrs("ColorRed");
            FormulaData OST30 = (VtxP30 - VtxM30).SetName("OST30").SetAttrs("Colorstick");

            //91
            FormulaData trSum35 = SUM(ATR(1), 91).SetName("trSum35");
            FormulaData VtxP35 = (IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 91) / trSum35)).SetName("VtxP35").SetAttrs("ColorGreen");
            FormulaData VtxM35 = (IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 91) / trSum35)).SetName("VtxM35").SetAttrs("ColorRed");
            FormulaData OST35 = (VtxP35 - VtxM35).SetName("OST35").SetAttrs("Colorstick");

            //104
            FormulaData trSum40 = SUM(ATR(1), 104).SetName("trSum40");
            FormulaData VtxP40 = (IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 104) / trSum40)).SetName("VtxP40").SetAttrs("ColorGreen");
            FormulaData VtxM40 = (IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 104) / trSum40)).SetName("VtxM40").SetAttrs("ColorRed");
            FormulaData OST40 = (VtxP40 - VtxM40).SetName("OST40").SetAttrs("Colorstick");

            //117
            FormulaData trSum45 = SUM(ATR(1), 117).SetName("trSum45");
            FormulaData VtxP45 = (IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 117) / trSum45)).SetName("VtxP45").SetAttrs("ColorGreen");
            FormulaData VtxM45 = (IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 117) / trSum45)).SetName("VtxM45").SetAttrs("ColorRed");
            FormulaData OST45 = (VtxP45 - VtxM45).SetName("OST45").SetAttrs("Colorstick");

            //130
            FormulaData trSum50 = SUM(ATR(1), 130).SetName("trSum50");
            // The 130-bar window is the longest one, and its flag A50 decides the top strip.
            FormulaData VtxP50 = (IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 130) / trSum50)).SetName("VtxP50").SetAttrs("ColorGreen");
            FormulaData VtxM50 = (IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 130) / trSum50)).SetName("VtxM50").SetAttrs("ColorRed");
            FormulaData OST50 = (VtxP50 - VtxM50).SetName("OST50").SetAttrs("Colorstick");

            //Bands Set 1
            FormulaData width = ((FormulaData)11).SetName("width");
            FormulaData lowest = ((FormulaData)0).SetName("lowest");
            FormulaData highest = ((FormulaData)110).SetName("highest");
            // With width 11 and a range of 0 to 110, each step is 10, so band1 through band11 land
            // on 100, 90, …, 10, 0. The grid then spans the same 0–100 range as Total. Changing
            // any of these three constants moves every strip.
            FormulaData BandWidth = ((highest - lowest) / width).SetName("BandWidth");
            // Each band is one step below the previous one; band1 is one step under highest, so
            // 110 itself is never drawn.
            FormulaData band1 = (highest - BandWidth).SetName("band1").SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth).SetName("band2").SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth).SetName("band3").SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth).SetName("band4").SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth).SetName("band5").SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth).SetName("band6").SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth).SetName("band7").SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth).SetName("band8").SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth).SetName("band9").SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth).SetName("band10").SetAttrs("Width2,ColorBlack");
            // band11 = 110 − 11 × 10 = 0, the bottom edge of the grid.
            FormulaData band11 = (band10 - BandWidth).SetName("band11").SetAttrs("Width2,ColorBlack");

            ///TYP
            FormulaData TYP =((HIGH + LOW + CLOSE)/3).SetName("TYP");

            // A flag is 1 when its oscillator is zero or above. A bar where both ratios were
            // forced to 0 therefore counts as positive.
            FormulaData A5 = (IF(OST5 >= 0, 1, 0)).SetName("A5");
            FormulaData A10 = (IF(OST10 >= 0, 1, 0)).SetName("A10");
            FormulaData A15 = (IF(OST15 >= 0, 1, 0)).SetName("A15");
            FormulaData A20 = (IF(OST20 >= 0, 1, 0)).SetName("A20");
            FormulaData A25 = (IF(OST25 >= 0, 1, 0)).SetName("A25");
            FormulaData A30 = (IF(OST30 >= 0, 1, 0)).SetName("A30");
            FormulaData A35 = (IF(OST35 >= 0, 1, 0)).SetName("A35");
            FormulaData A40 = (IF(OST40 >= 0, 1, 0)).SetName("A40");
            FormulaData A45 = (IF(OST45 >= 0, 1, 0)).SetName("A45");
            FormulaData A50 = (IF(OST50 >= 0, 1, 0)).SetName("A50");

            // Counts the non-negative oscillators and multiplies by 10, so the score moves in
            // steps of 10 from 0 to 100; for example, seven flags set gives 70.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10).SetName("Total").SetAttrs("Width2,ColorBlack");
            // Moving average of the score over 3 bars, drawn in red beside the black Total line.
            FormulaData TotalA = MA(Total, 3).SetName("TotalA").SetAttrs("Width2,ColorRed");

            ///50
            FormulaData track1 = IF(A50 == 1, band1, band2).SetName("track1_AR50").SetAttrs("width2,ColorBlack");
            // The top strip, between band1 (100) and band2 (90), belongs to the 130-bar flag. The
            // two tracks swap bands depending on A50, but either way they bound the same strip:
            // track1 is the upper band when the flag is 1 and the lower band when it is 0.
            FormulaData track2 = IF(A50 == 1, band2, band1).SetName("track2_AR50").SetAttrs("width2,ColorBlack");
            // Exactly one of the two fills applies on each bar, since A50 is always 1 or 0. The
            // first brush is used when the flag is set, the second when it is not.
            FormulaData Filling1 = FILLRGN(A50 == 1, track1, track2).SetAttrs("Brush#70008000");
            FormulaData Filling2 = FILLRGN(A50 == 0, track1, track2).SetAttrs("Brush#70800000");

            ///45
            FormulaData track3 = IF(A45 == 1, band2, band3).SetName("track1_AR45").SetAttrs("width2,ColorBlack");
            // The next strip down, band2 to band3 (90 to 80), belongs to the 117-bar flag; each
            // later block steps one band lower with the next shorter window.
            FormulaData track4 = IF(A45 == 1, band3, band2).SetName("track2_AR45").SetAttrs("width2,ColorBlack");
            FormulaData Filling3 = FILLRGN(A45 == 1, track3, track4).SetAttrs("Brush#70008000");
            FormulaData Filling4 = FILLRGN(A45 == 0, track3, track4).SetAttrs("Brush#70800000");

            ///40
            FormulaData track5 = IF(A40 == 1, band3, band4).SetName("track1_AR40").SetAttrs("width2,ColorBlack");
            FormulaData track6 = IF(A40 == 1, band4, band3).SetName("track2_AR40").SetAttrs("width2,ColorBlack");
            FormulaData Filling5 = FILLRGN(A40 == 1, track5, track6).SetAttrs("Brush#70008000");
            FormulaData Filling6 = FILLRGN(A40 == 0, track5, track6).SetAttrs("Brush#70800000");

            ///35
            FormulaData track7 = IF(A35 == 1, band4, band5).SetName("track1_AR35").SetAttrs("width2,ColorBlack");
            FormulaData track8 = IF(A35 == 1, band5, band4).SetName("track2_AR35").SetAttrs("width2,ColorBlack");
            FormulaData Filling7 = FILLRGN(A35 == 1, track7, track8).SetAttrs("Brush#70008000");
            FormulaData Filling8 = FILLRGN(A35 == 0, track7, track8).SetAttrs("Brush#70800000");

            ///30
            FormulaData track9 = IF(A30 == 1, band5, band6).SetName("track1_AR30").SetAttrs("width2,ColorBlack");
            FormulaData track10 = IF(A30 == 1, band6, band5).SetName("track2_AR30").SetAttrs("width2,ColorBlack");
            FormulaData Filling9 = FILLRGN(A30 == 1, track9, track10).SetAttrs("Brush#70008000");
            FormulaData Filling10 = FILLRGN(A30 == 0, track9, track10).SetAttrs("Brush#70800000");

            ///25
            FormulaData track11 = IF(A25 == 1, band6, band7).SetName("track1_AR25").SetAttrs("width2,ColorBlack");
            // The middle of the stack, band6 to band7 (50 to 40), belongs to the 65-bar flag.
            FormulaData track12 = IF(A25 == 1, band7, band6).SetName("track2_AR25").SetAttrs("width2,ColorBlack");
            FormulaData Filling11 = FILLRGN(A25 == 1, track11, track12).SetAttrs("Brush#70008000");
            FormulaData Filling12 = FILLRGN(A25 == 0, track11, track12).SetAttrs("Brush#70800000");

            ///20
            FormulaData track13 = IF(A20 == 1, band7, band8).SetName("track1_AR20").SetAttrs("width2,ColorBlack");
            FormulaData track14 = IF(A20 == 1, band8, band7).SetName("track2_AR20").SetAttrs("width2,ColorBlack");
            FormulaData Filling13 = FILLRGN(A20 == 1, track13, track14).SetAttrs("Brush#70008000");
            FormulaData Filling14 = FILLRGN(A20 == 0, track13, track14).SetAttrs("Brush#70800000");

            ///15
            FormulaData track15 = IF(A15 == 1, band8, band9).SetName("track1_AR15").SetAttrs("width2,ColorBlack");
            FormulaData track16 = IF(A15 == 1, band9, band8).SetName("track2_AR15").SetAttrs("width2,ColorBlack");
            FormulaData Filling15 = FILLRGN(A15 == 1, track15, track16).SetAttrs("Brush#70008000");
            FormulaData Filling16 = FILLRGN(A15 == 0, track15, track16).SetAttrs("Brush#70800000");

            ///10
            FormulaData track17 = IF(A10 == 1, band9, band10).SetName("track1_AR10").SetAttrs("width2,ColorBlack");
            FormulaData track18 = IF(A10 == 1, band10, band9).SetName("track2_AR10").SetAttrs("width2,ColorBlack");
            FormulaData Filling17 = FILLRGN(A10 == 1, track17, track18).SetAttrs("Brush#70008000");
            FormulaData Filling18 = FILLRGN(A10 == 0, track17, track18).SetAttrs("Brush#70800000");

            ///5
            FormulaData track19 = IF(A5 == 1, band10, band11).SetName("track1_AR5").SetAttrs("width2,ColorBlack");
            // The bottom strip, band10 to band11 (10 to 0), belongs to the 13-bar flag, so the
            // stack reads from the longest window at the top to the shortest at the bottom.
            FormulaData track20 = IF(A5 == 1, band11, band10).SetName("track2_AR5").SetAttrs("width2,ColorBlack");
            FormulaData Filling19 = FILLRGN(A5 == 1, track19, track20).SetAttrs("Brush#70008000");
            FormulaData Filling20 = FILLRGN(A5 == 0, track19, track20).SetAttrs("Brush#70800000");

            // Turns off text for all twenty track series, one call per track; a track added to the
            // package would need its own call here to match.
            SETTEXTVISIBLE(track19, false);
            SETTEXTVISIBLE(track20, false);
            SETTEXTVISIBLE(track17, false);
            SETTEXTVISIBLE(track18, false);
            SETTEXTVISIBLE(track15, false);
            SETTEXTVISIBLE(track16, false);
            SETTEXTVISIBLE(track13, false);
            SETTEXTVISIBLE(track14, false);
            SETTEXTVISIBLE(track11, false);
            SETTEXTVISIBLE(track12, false);
            SETTEXTVISIBLE(track9, false);
            SETTEXTVISIBLE(track10, false);
            SETTEXTVISIBLE(track7, false);
            SETTEXTVISIBLE(track8, false);
            SETTEXTVISIBLE(track5, false);
            SETTEXTVISIBLE(track6, false);
            SETTEXTVISIBLE(track3, false);
            SETTEXTVISIBLE(track4, false);
            SETTEXTVISIBLE(track1, false);
            SETTEXTVISIBLE(track2, false);

            // Output order is the score and its average first, then each strip's two tracks and
            // two fills, from the 130-bar strip down to the 13-bar one. The ratios, oscillators,
            // flags, bands and TYP are built but not listed, so only the listed series are
            // returned.
            return new FormulaPackage(new FormulaData[]
            {
                Total,TotalA,
                track1,track2,Filling1,Filling2,track3,track4,Filling3,Filling4,
                track5,track6,Filling5,Filling6,track7,track8,Filling7,Filling8,
                track9,track10,Filling9,Filling10,track11,track12,Filling11,Filling12,
                track13,track14,Filling13,Filling14,track15,track16,Filling15,Filling16,
                track17,track18,Filling17,Filling18,track19,track20,Filling19,Filling20
            }, "");
        }

        /// <summary>
        /// Display name of the formula, shorter than the class name.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
