/*
 * Scores money flow over ten lookback lengths, from 4 to 40 bars in steps of 4, and draws each
 * result as a shaded strip in a fixed stack of horizontal bands. Run builds a per-bar
 * accumulation/distribution series AD and averages it and volume over each length. Each average
 * ratio becomes a 0/1 flag. The flags are summed into a 0 to 100 Total with a 3-bar average, and
 * each flag picks the order of a pair of track lines and which of two fills covers the strip
 * between them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_4_Thru_40 : FormulaBase {

        public HK_Oracle_Bands_Chaikin_Money_Flow_4_Thru_40() {
        }

        /// <summary>
        /// Everything is rebuilt on each call from the provider passed in. The only object touched
        /// outside local series is the DataProvider property, assigned first. The result holds only
        /// the plotted series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            
            // This must come before any read of HIGH, LOW, CLOSE or VOL, because those series come
            // from the assigned provider.
            DataProvider = DP;
            // The bar's range is never negative and is zero when high equals low, which is why AD
            // checks it before dividing.
            FormulaData D = (HIGH - LOW); D.Name = "D";
            // The close's position in the range, from -1 to +1, is weighted by volume. Example:
            // high 12, low 10, close 11.5 gives ((1.5 - 0.5) / 2) * V = 0.5V. A zero-range bar
            // scores 0 instead of dividing by zero.
            FormulaData AD = (IF((D == 0), 0, ((((CLOSE - LOW) - (HIGH - CLOSE)) / D) * VOL))); AD.Name = "AD";
            // The name suffixes run 5 to 50 but the lengths run 4 to 40. MVn averages VOL over
            // 4n/5 bars, so MV25 uses 20 bars. Each A flag below pairs MVn with an AD average of
            // the same length.
            FormulaData MV5 = (MA(VOL, 4)); MV5.Name = "MV5";
            FormulaData MV10 = (MA(VOL, 8)); MV10.Name = "MV10";
            FormulaData MV15 = (MA(VOL, 12)); MV15.Name = "MV15";
            FormulaData MV20 = (MA(VOL, 16)); MV20.Name = "MV20";
            FormulaData MV25 = (MA(VOL, 20)); MV25.Name = "MV25";
            FormulaData MV30 = (MA(VOL, 24)); MV30.Name = "MV30";
            FormulaData MV35 = (MA(VOL, 28)); MV35.Name = "MV35";
            FormulaData MV40 = (MA(VOL, 32)); MV40.Name = "MV40";
            FormulaData MV45 = (MA(VOL, 36)); MV45.Name = "MV45";
            FormulaData MV50 = (MA(VOL, 40)); MV50.Name = "MV50";

            // The two moving averages share the 1/n factor, so the ratio equals the sum of AD over
            // the window divided by the sum of VOL. A ratio of -0.2 gives 0, and 0.35 gives 1. A
            // zero volume average forces the ratio to 0, which passes the >= 0 test, so a window
            // with no volume scores 1.
            FormulaData A5 = (IF(((IF((MV5 == 0), 0, (MA(AD, 4) / MV5)) >= 0)), 1, 0)); A5.Name = "A5";
            FormulaData A10 = (IF(((IF((MV10 == 0), 0, (MA(AD, 8) / MV10)) >= 0)), 1, 0)); A10.Name = "A10";
            FormulaData A15 = (IF(((IF((MV15 == 0), 0, (MA(AD, 12) / MV15)) >= 0)), 1, 0)); A15.Name = "A15";
            FormulaData A20 = (IF(((IF((MV20 == 0), 0, (MA(AD, 16) / MV20)) >= 0)), 1, 0)); A20.Name = "A20";
            FormulaData A25 = (IF(((IF((MV25 == 0), 0, (MA(AD, 20) / MV25)) >= 0)), 1, 0)); A25.Name = "A25";
            FormulaData A30 = (IF(((IF((MV30 == 0), 0, (MA(AD, 24) / MV30)) >= 0)), 1, 0)); A30.Name = "A30";
            FormulaData A35 = (IF(((IF((MV35 == 0), 0, (MA(AD, 28) / MV35)) >= 0)), 1, 0)); A35.Name = "A35";
            FormulaData A40 = (IF(((IF((MV40 == 0), 0, (MA(AD, 32) / MV40)) >= 0)), 1, 0)); A40.Name = "A40";
            FormulaData A45 = (IF(((IF((MV45 == 0), 0, (MA(AD, 36) / MV45)) >= 0)), 1, 0)); A45.Name = "A45";
            FormulaData A50 = (IF(((IF((MV50 == 0), 0, (MA(AD, 40) / MV50)) >= 0)), 1, 0)); A50.Name = "A50";

            // Eleven lines split 0 to 110 into steps of 110 / 11 = 10. band1 is 100, band2 is 90,
            // and so on down to band11 at 0. This leaves ten 10-unit strips, one per flag.
            FormulaData width = (FormulaData)11d; width.Name = "width";
            FormulaData lowest = (FormulaData)0d; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d; highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 0 or 1, so Total is ten times the number of windows with non-negative
            // flow. Seven such windows give 70. The range 0 to 100 matches the band stack, so
            // Total plots across the same scale as the strips.
            FormulaData Total = ((((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50)) * 10)); Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // The 3-bar average smooths Total. Totals of 70, 80 and 90 give 80.
            FormulaData TotalA = (MA(Total, 3)); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The longest window, A50 (40 bars), gets the top strip between band1 and band2. Each
            // following block moves one strip down, until A5 (4 bars) fills band10 to band11.
            // track1 is the upper band when the flag is 1 and the lower one when it is 0, and
            // track2 is the opposite. Both lines always lie on the same two band levels.
            FormulaData track1_AR50 = (IF((A50 == 1), band1, band2)); track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = (IF((A50 == 1), band2, band1)); track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The fill is drawn between the two tracks only on bars where the condition holds. The
            // flag is always 0 or 1, so on every bar exactly one of the two brushes covers the
            // strip.
            FormulaData fixName5 = (FILLRGN((A50 == 1), track1_AR50, track2_AR50));
            fixName5.SetAttrs("extendLR,Brush#70008000");
            // The complementary fill uses the other brush for bars where the flag is 0.
            FormulaData fixName6 = (FILLRGN((A50 == 0), track1_AR50, track2_AR50));
            fixName6.SetAttrs("extendLR,Brush#70800000");
            // This is the same pattern for the 36-bar window, one strip lower, between 90 and 80.
            FormulaData track1_AR45 = (IF((A45 == 1), band2, band3)); track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = (IF((A45 == 1), band3, band2)); track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fixName7 = (FILLRGN((A45 == 1), track1_AR45, track2_AR45));
            fixName7.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName8 = (FILLRGN((A45 == 0), track1_AR45, track2_AR45));
            fixName8.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = (IF((A40 == 1), band3, band4)); track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = (IF((A40 == 1), band4, band3)); track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fixName9 = (FILLRGN((A40 == 1), track1_AR40, track2_AR40));
            fixName9.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName10 = (FILLRGN((A40 == 0), track1_AR40, track2_AR40));
            fixName10.SetAttrs("extendLR,Brush#70800000");
            // This is the 28-bar window, between 70 and 60. Its tracks and fills follow the same
            // flag rule as the blocks above.
            FormulaData track1_AR35 = (IF((A35 == 1), band4, band5)); track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = (IF((A35 == 1), band5, band4)); track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fixName11 = (FILLRGN((A35 == 1), track1_AR35, track2_AR35));
            fixName11.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName12 = (FILLRGN((A35 == 0), track1_AR35, track2_AR35));
            fixName12.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = (IF((A30 == 1), band5, band6)); track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = (IF((A30 == 1), band6, band5)); track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fixName13 = (FILLRGN((A30 == 1), track1_AR30, track2_AR30));
            fixName13.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName14 = (FILLRGN((A30 == 0), track1_AR30, track2_AR30));
            fixName14.SetAttrs("extendLR,Brush#70800000");
            // This is the 20-bar window, between 50 and 40.
            FormulaData track1_AR25 = (IF((A25 == 1), band6, band7)); track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = (IF((A25 == 1), band7, band6)); track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fixName15 = (FILLRGN((A25 == 1), track1_AR25, track2_AR25));
            fixName15.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName16 = (FILLRGN((A25 == 0), track1_AR25, track2_AR25));
            fixName16.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = (IF((A20 == 1), band7, band8)); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = (IF((A20 == 1), band8, band7)); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fixName17 = (FILLRGN((A20 == 1), track1_AR20, track2_AR20));
            fixName17.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName18 = (FILLRGN((A20 == 0), track1_AR20, track2_AR20));
            fixName18.SetAttrs("extendLR,Brush#70800000");
            // This is the 12-bar window, between 30 and 20.
            FormulaData track1_AR15 = (IF((A15 == 1), band8, band9)); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = (IF((A15 == 1), band9, band8)); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fixName19 = (FILLRGN((A15 == 1), track1_AR15, track2_AR15));
            fixName19.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName20 = (FILLRGN((A15 == 0), track1_AR15, track2_AR15));
            fixName20.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = (IF((A10 == 1), band9, band10)); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = (IF((A10 == 1), band10, band9)); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fixName21 = (FILLRGN((A10 == 1), track1_AR10, track2_AR10));
            fixName21.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName22 = (FILLRGN((A10 == 0), track1_AR10, track2_AR10));
            fixName22.SetAttrs("extendLR,Brush#70800000");
            // The shortest window, 4 bars, takes the bottom strip, between 10 and 0.
            FormulaData track1_AR5 = (IF((A5 == 1), band10, band11)); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = (IF((A5 == 1), band11, band10)); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fixName23 = (FILLRGN((A5 == 1), track1_AR5, track2_AR5));
            fixName23.SetAttrs("extendLR,Brush#70008000");
            FormulaData fixName24 = (FILLRGN((A5 == 0), track1_AR5, track2_AR5));
            fixName24.SetAttrs("extendLR,Brush#70800000");

            // Value text is turned off for all twenty track lines. Total and TotalA are not passed
            // here.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);
            // The order is Total and TotalA, then for each window from 40 bars down to 4 its two
            // tracks followed by its two fills. The band lines and the helper series (D, AD, the
            // volume averages and the flags) are named and styled but not returned.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fixName5, fixName6, track1_AR45, track2_AR45, fixName7, fixName8, track1_AR40, track2_AR40, fixName9, fixName10, track1_AR35, track2_AR35, fixName11, fixName12, track1_AR30, track2_AR30, fixName13, fixName14, track1_AR25, track2_AR25, fixName15, fixName16, track1_AR20, track2_AR20, fixName17, fixName18, track1_AR15, track2_AR15, fixName19, fixName20, track1_AR10, track2_AR10, fixName21, fixName22, track1_AR5, track2_AR5, fixName23, fixName24 }, "");
        }

        /// <summary>
        /// This is the short name reported for the formula. The description is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }

    }
}
