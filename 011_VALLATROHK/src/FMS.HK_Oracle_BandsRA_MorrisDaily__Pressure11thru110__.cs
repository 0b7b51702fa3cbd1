/*
 * Builds a chart formula that turns ten smoothed readings of where each bar's open and close sit
 * inside its high–low range into a stack of shaded strips and a 0–100 count line. Run first fixes
 * eleven evenly spaced levels from 100 down to 0. It then derives ten on/off flags from the same
 * ratio, smoothed over periods 11 to 110 in steps of 11. The flags are summed into Total and its
 * 3-bar average, and each flag also sets the order of one pair of band levels and picks which of
 * two fills is drawn between them. Everything goes back to the host as one FormulaPackage.
 */
using System;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK user category; the class declares no fields, so all work happens inside
    /// Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_11_Thru_110 : FormulaBase
    {
        public HK_Oracle_Bands_Morris_Daily_Pressure_11_Thru_110() : base()
        {
        }

        /// <summary>
        /// Builds every output series on each call; nothing is kept between calls apart from the
        /// provider assigned to the inherited DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider dp)
        {
            // Assigned before anything else because the H, L, O and C series and the helper
            // functions inherited from FormulaBase read through this provider.
            DataProvider = dp;

            // These three settings fix the grid: (110 - 0) / 11 gives a BandWidth of 10, and every
            // band line below is derived from it.
            FormulaData width = 11;
            width.Name = "width"; 
            FormulaData lowest = 0;
            lowest.Name = "lowest"; 
            FormulaData highest = 110;
            highest.Name = "highest"; 
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth"; 
            // Each band sits one BandWidth below the one before: band1 = 110 - 10 = 100, band2 =
            // 90, and so on down to band11 = 0. No line is drawn at highest itself, so the top
            // level in use is 100.
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1"; 
            // SetAttrs takes a comma-separated style string; all eleven band lines get the same
            // width and colour setting.
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2"; 
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3"; 
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4"; 
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5"; 
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6"; 
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7"; 
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8"; 
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9"; 
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10"; 
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11"; 
            band11.SetAttrs("Width2,ColorBlack");
            // The ratio is (H - O + C - L) / (2 * (H - L)). It stays in 0..1 while O and C lie
            // between L and H. For example, H=10, L=8, O=9, C=9.5 gives (1 + 1.5) / 4 = 0.625,
            // which scales to 62.5. When H equals L the ratio counts as 0.5. Each reading is 1
            // when the EMA of this ratio, times 100, is at least 50, and 0 otherwise.
            FormulaData a5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 11) * 100 >= 50, 1, 0);
            a5.Name = "A5"; 
            // The other nine flags repeat A5's test with EMA periods 22 through 110, each a
            // multiple of 11. A later name therefore means longer smoothing, and A50 with period
            // 110 reacts the slowest.
            FormulaData a10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 22) * 100 >= 50, 1, 0);
            a10.Name = "A10"; 
            FormulaData a15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 33) * 100 >= 50, 1, 0);
            a15.Name = "A15"; 
            FormulaData a20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 44) * 100 >= 50, 1, 0);
            a20.Name = "A20"; 
            FormulaData a25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 55) * 100 >= 50, 1, 0);
            a25.Name = "A25"; 
            FormulaData a30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 66) * 100 >= 50, 1, 0);
            a30.Name = "A30"; 
            FormulaData a35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 77) * 100 >= 50, 1, 0);
            a35.Name = "A35"; 
            FormulaData a40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 88) * 100 >= 50, 1, 0);
            a40.Name = "A40"; 
            FormulaData a45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 99) * 100 >= 50, 1, 0);
            a45.Name = "A45"; 
            FormulaData a50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L))/(2 * H - 2 * L)), 110) * 100 >= 50, 1, 0);
            a50.Name = "A50"; 
            // Each flag is 0 or 1, so the sum runs from 0 to 10 and the factor of 10 maps it onto
            // the same 0–100 scale as the bands. For example, seven flags at 1 give a Total of 70.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total"; 
            total.SetAttrs("Width2,ColorBlack");
            // Average of Total over the last three bars; Totals of 70, 80 and 90 give 80.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA"; 
            totalA.SetAttrs("Width2,ColorRed");
            // Each flag owns one 10-unit strip, and A50 takes the top one, between band1 (100) and
            // band2 (90). When the flag is 1, track1 takes the upper level and track2 the lower;
            // when it is 0 they swap. The pair always spans the same strip, and only its order
            // flips.
            FormulaData track1Ar50 = IF(a50 == 1, band1, band2);
            track1Ar50.Name = "track1_AR50"; 
            track1Ar50.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar50 = IF(a50 == 1, band2, band1);
            track2Ar50.Name = "track2_AR50"; 
            track2Ar50.SetAttrs("width2,ColorBlack");
            // FILLRGN shades between the two tracks on bars where its condition holds. The flag is
            // only ever 0 or 1, so the up and down conditions never overlap, and on each bar
            // exactly one of the two brushes fills the strip.
            FormulaData fillUpAr50 = FILLRGN(a50 == 1, track1Ar50, track2Ar50);
            fillUpAr50.SetAttrs("Brush#70008000");
            FormulaData fillDownAr50 = FILLRGN(a50 == 0, track1Ar50, track2Ar50);
            fillDownAr50.SetAttrs("Brush#70800000");
            // The same pattern moves one strip lower for each flag: A45 uses band2 to band3 (90 to
            // 80), and so on down, so the shortest smoothing ends up at the bottom and the longest
            // at the top.
            FormulaData track1Ar45 = IF(a45 == 1, band2, band3);
            track1Ar45.Name = "track1_AR45"; 
            track1Ar45.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar45 = IF(a45 == 1, band3, band2);
            track2Ar45.Name = "track2_AR45"; 
            track2Ar45.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr45 = FILLRGN(a45 == 1, track1Ar45, track2Ar45);
            fillUpAr45.SetAttrs("Brush#70008000");
            FormulaData fillDownAr45 = FILLRGN(a45 == 0, track1Ar45, track2Ar45);
            fillDownAr45.SetAttrs("Brush#70800000");
            FormulaData track1Ar40 = IF(a40 == 1, band3, band4);
            track1Ar40.Name = "track1_AR40"; 
            track1Ar40.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar40 = IF(a40 == 1, band4, band3);
            track2Ar40.Name = "track2_AR40"; 
            track2Ar40.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr40 = FILLRGN(a40 == 1, track1Ar40, track2Ar40);
            fillUpAr40.SetAttrs("Brush#70008000");
            FormulaData fillDownAr40 = FILLRGN(a40 == 0, track1Ar40, track2Ar40);
            fillDownAr40.SetAttrs("Brush#70800000");
            FormulaData track1Ar35 = IF(a35 == 1, band4, band5);
            track1Ar35.Name = "track1_AR35"; 
            track1Ar35.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar35 = IF(a35 == 1, band5, band4);
            track2Ar35.Name = "track2_AR35"; 
            track2Ar35.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr35 = FILLRGN(a35 == 1, track1Ar35, track2Ar35);
            fillUpAr35.SetAttrs("Brush#70008000");
            FormulaData fillDownAr35 = FILLRGN(a35 == 0, track1Ar35, track2Ar35);
            fillDownAr35.SetAttrs("Brush#70800000");
            FormulaData track1Ar30 = IF(a30 == 1, band5, band6);
            track1Ar30.Name = "track1_AR30"; 
            track1Ar30.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar30 = IF(a30 == 1, band6, band5);
            track2Ar30.Name = "track2_AR30"; 
            track2Ar30.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr30 = FILLRGN(a30 == 1, track1Ar30, track2Ar30);
            fillUpAr30.SetAttrs("Brush#70008000");
            FormulaData fillDownAr30 = FILLRGN(a30 == 0, track1Ar30, track2Ar30);
            fillDownAr30.SetAttrs("Brush#70800000");
            FormulaData track1Ar25 = IF(a25 == 1, band6, band7);
            track1Ar25.Name = "track1_AR25"; 
            track1Ar25.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar25 = IF(a25 == 1, band7, band6);
            track2Ar25.Name = "track2_AR25"; 
            track2Ar25.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr25 = FILLRGN(a25 == 1, track1Ar25, track2Ar25);
            fillUpAr25.SetAttrs("Brush#70008000");
            FormulaData fillDownAr25 = FILLRGN(a25 == 0, track1Ar25, track2Ar25);
            fillDownAr25.SetAttrs("Brush#70800000");
            FormulaData track1Ar20 = IF(a20 == 1, band7, band8);
            track1Ar20.Name = "track1_AR20"; 
            track1Ar20.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar20 = IF(a20 == 1, band8, band7);
            track2Ar20.Name = "track2_AR20"; 
            track2Ar20.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr20 = FILLRGN(a20 == 1, track1Ar20, track2Ar20);
            fillUpAr20.SetAttrs("Brush#70008000");
            FormulaData fillDownAr20 = FILLRGN(a20 == 0, track1Ar20, track2Ar20);
            fillDownAr20.SetAttrs("Brush#70800000");
            FormulaData track1Ar15 = IF(a15 == 1, band8, band9);
            track1Ar15.Name = "track1_AR15"; 
            track1Ar15.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar15 = IF(a15 == 1, band9, band8);
            track2Ar15.Name = "track2_AR15"; 
            track2Ar15.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr15 = FILLRGN(a15 == 1, track1Ar15, track2Ar15);
            fillUpAr15.SetAttrs("Brush#70008000");
            FormulaData fillDownAr15 = FILLRGN(a15 == 0, track1Ar15, track2Ar15);
            fillDownAr15.SetAttrs("Brush#70800000");
            FormulaData track1Ar10 = IF(a10 == 1, band9, band10);
            track1Ar10.Name = "track1_AR10"; 
            track1Ar10.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar10 = IF(a10 == 1, band10, band9);
            track2Ar10.Name = "track2_AR10"; 
            track2Ar10.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr10 = FILLRGN(a10 == 1, track1Ar10, track2Ar10);
            fillUpAr10.SetAttrs("Brush#70008000");
            FormulaData fillDownAr10 = FILLRGN(a10 == 0, track1Ar10, track2Ar10);
            fillDownAr10.SetAttrs("Brush#70800000");
            // A5, with the shortest period of 11, takes the lowest strip, between band10 (10) and
            // band11 (0).
            FormulaData track1Ar5 = IF(a5 == 1, band10, band11);
            track1Ar5.Name = "track1_AR5"; 
            track1Ar5.SetAttrs("width2,ColorBlack");
            FormulaData track2Ar5 = IF(a5 == 1, band11, band10);
            track2Ar5.Name = "track2_AR5"; 
            track2Ar5.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAr5 = FILLRGN(a5 == 1, track1Ar5, track2Ar5);
            fillUpAr5.SetAttrs("Brush#70008000");
            FormulaData fillDownAr5 = FILLRGN(a5 == 0, track1Ar5, track2Ar5);
            fillDownAr5.SetAttrs("Brush#70800000");
            // Each of the twenty track lines is passed to SETTEXTVISIBLE with false, so text
            // display is switched off for every track line, while Total and TotalA are left as
            // they are.
            SETTEXTVISIBLE(track1Ar5, false);
            SETTEXTVISIBLE(track2Ar5, false);
            SETTEXTVISIBLE(track1Ar10, false);
            SETTEXTVISIBLE(track2Ar10, false);
            SETTEXTVISIBLE(track1Ar15, false);
            SETTEXTVISIBLE(track2Ar15, false);
            SETTEXTVISIBLE(track1Ar20, false);
            SETTEXTVISIBLE(track2Ar20, false);
            SETTEXTVISIBLE(track1Ar25, false);
            SETTEXTVISIBLE(track2Ar25, false);
            SETTEXTVISIBLE(track1Ar30, false);
            SETTEXTVISIBLE(track2Ar30, false);
            SETTEXTVISIBLE(track1Ar35, false);
            SETTEXTVISIBLE(track2Ar35, false);
            SETTEXTVISIBLE(track1Ar40, false);
            SETTEXTVISIBLE(track2Ar40, false);
            SETTEXTVISIBLE(track1Ar45, false);
            SETTEXTVISIBLE(track2Ar45, false);
            SETTEXTVISIBLE(track1Ar50, false);
            SETTEXTVISIBLE(track2Ar50, false);
            // Output order is Total and TotalA first, then four series per strip from A50 at the
            // top down to A5. Neither the band lines nor the ten flags are returned, so they only
            // feed the series listed here.
            return new FormulaPackage(new FormulaData[] {
                total, totalA,
                track1Ar50, track2Ar50, fillUpAr50, fillDownAr50,
                track1Ar45, track2Ar45, fillUpAr45, fillDownAr45,
                track1Ar40, track2Ar40, fillUpAr40, fillDownAr40,
                track1Ar35, track2Ar35, fillUpAr35, fillDownAr35,
                track1Ar30, track2Ar30, fillUpAr30, fillDownAr30,
                track1Ar25, track2Ar25, fillUpAr25, fillDownAr25,
                track1Ar20, track2Ar20, fillUpAr20, fillDownAr20,
                track1Ar15, track2Ar15, fillUpAr15, fillDownAr15,
                track1Ar10, track2Ar10, fillUpAr10, fillDownAr10,
                track1Ar5, track2Ar5, fillUpAr5, fillDownAr5}, "");
        }

        /// <summary>
        /// Name under which the host shows this formula; the description is left empty.
        /// </summary>
        public override String LongName => "Bands";
        public override String Description => "";
    }
}
