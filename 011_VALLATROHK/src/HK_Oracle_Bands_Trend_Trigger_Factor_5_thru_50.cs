/*
 * Builds a chart study that computes a trend value from bar highs and lows for ten lookback
 * lengths, from 5 to 50 bars in steps of 5, and reduces each one to a 1 or 0 flag. The flags are
 * summed into a score from 0 to 100, and a three-bar average of that score is added. Each flag
 * also drives one horizontal strip in a stack, with the longest lookback at the top. All of the
 * work happens in the single Run call, which must store the data provider before it builds any
 * series. The returned package lists the two score lines first, then four series for each strip.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the study under the "HK" category. All behaviour is in the Run override below.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_5_thru_50 : FormulaBase
    {
        /// <summary>
        /// Has no state to set up, because every series is built inside Run on each call.
        /// </summary>
        public HK_Oracle_Bands_Trend_Trigger_Factor_5_thru_50() { }

        /// <summary>
        /// Builds every series from the supplied provider and returns only the score lines and
        /// strip series. The intermediate bp, sp, ttf, band and flag series are used only to derive
        /// those and are not returned themselves.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so the inherited H and L used from here on read
            // from the provider passed in.
            this.DataProvider = DP;

            // Highest high of the latest 5 bars minus the lowest low of the 5 bars before them,
            // since REF shifts that low back by a full window. Every period below repeats this
            // pattern with its own length.
            FormulaData bp5 = HHV(H, 5) - REF(LLV(L, 5), 5);
            bp5.Name = "bp5";

            // The mirror of bp5: the highest high of the earlier 5-bar window minus the lowest low
            // of the latest window.
            FormulaData sp5 = REF(HHV(H, 5), 5) - LLV(L, 5);
            sp5.Name = "sp5";

            // The gap between bp and sp as a percentage of their mean. For example, if the latest
            // high is 110, the latest low 100, the earlier high 105 and the earlier low 95, then
            // bp=15 and sp=5, giving (10/10)*100 = 100. Only the sign of this value is used later,
            // through the A flags.
            FormulaData ttf5 = ((bp5 - sp5) / ((FormulaData)0.5 * (bp5 + sp5))) * (FormulaData)100d;
            ttf5.Name = "ttf5";

            // The same construction as the 5-bar block, with both windows 10 bars long. The blocks
            // for 15 through 50 follow this pattern unchanged.
            FormulaData bp10 = HHV(H, 10) - REF(LLV(L, 10), 10);
            bp10.Name = "bp10";

            FormulaData sp10 = REF(HHV(H, 10), 10) - LLV(L, 10);
            sp10.Name = "sp10";

            FormulaData ttf10 = ((bp10 - sp10) / ((FormulaData)0.5 * (bp10 + sp10))) * (FormulaData)100d;
            ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 15) - REF(LLV(L, 15), 15);
            bp15.Name = "bp15";

            FormulaData sp15 = REF(HHV(H, 15), 15) - LLV(L, 15);
            sp15.Name = "sp15";

            FormulaData ttf15 = ((bp15 - sp15) / ((FormulaData)0.5 * (bp15 + sp15))) * (FormulaData)100d;
            ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 20) - REF(LLV(L, 20), 20);
            bp20.Name = "bp20";

            FormulaData sp20 = REF(HHV(H, 20), 20) - LLV(L, 20);
            sp20.Name = "sp20";

            FormulaData ttf20 = ((bp20 - sp20) / ((FormulaData)0.5 * (bp20 + sp20))) * (FormulaData)100d;
            ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 25) - REF(LLV(L, 25), 25);
            bp25.Name = "bp25";

            FormulaData sp25 = REF(HHV(H, 25), 25) - LLV(L, 25);
            sp25.Name = "sp25";

            FormulaData ttf25 = ((bp25 - sp25) / ((FormulaData)0.5 * (bp25 + sp25))) * (FormulaData)100d;
            ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 30) - REF(LLV(L, 30), 30);
            bp30.Name = "bp30";

            FormulaData sp30 = REF(HHV(H, 30), 30) - LLV(L, 30);
            sp30.Name = "sp30";

            FormulaData ttf30 = ((bp30 - sp30) / ((FormulaData)0.5 * (bp30 + sp30))) * (FormulaData)100d;
            ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 35) - REF(LLV(L, 35), 35);
            bp35.Name = "bp35";

            FormulaData sp35 = REF(HHV(H, 35), 35) - LLV(L, 35);
            sp35.Name = "sp35";

            FormulaData ttf35 = ((bp35 - sp35) / ((FormulaData)0.5 * (bp35 + sp35))) * (FormulaData)100d;
            ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 40) - REF(LLV(L, 40), 40);
            bp40.Name = "bp40";

            FormulaData sp40 = REF(HHV(H, 40), 40) - LLV(L, 40);
            sp40.Name = "sp40";

            FormulaData ttf40 = ((bp40 - sp40) / ((FormulaData)0.5 * (bp40 + sp40))) * (FormulaData)100d;
            ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 45) - REF(LLV(L, 45), 45);
            bp45.Name = "bp45";

            FormulaData sp45 = REF(HHV(H, 45), 45) - LLV(L, 45);
            sp45.Name = "sp45";

            FormulaData ttf45 = ((bp45 - sp45) / ((FormulaData)0.5 * (bp45 + sp45))) * (FormulaData)100d;
            ttf45.Name = "ttf45";

            FormulaData bp50 = HHV(H, 50) - REF(LLV(L, 50), 50);
            bp50.Name = "bp50";

            FormulaData sp50 = REF(HHV(H, 50), 50) - LLV(L, 50);
            sp50.Name = "sp50";

            FormulaData ttf50 = ((bp50 - sp50) / ((FormulaData)0.5 * (bp50 + sp50))) * (FormulaData)100d;
            ttf50.Name = "ttf50";

            // Number of strips in the stack. It must match the eleven band levels built below, or
            // the top and bottom levels no longer land on highest minus bandwidth and on lowest.
            FormulaData width = (FormulaData)11d;
            width.Name = "width";

            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";

            FormulaData highest = (FormulaData)110d;
            highest.Name = "highest";

            // With the constants here the spacing is (110 - 0) / 11 = 10, one step per level.
            FormulaData bandwidth = (highest - lowest) / width;
            bandwidth.Name = "BandWidth";

            // Band levels step down from highest by bandwidth: band1=100, band2=90, and so on down
            // to band11=0. Adjacent pairs bound the ten strips.
            FormulaData band1 = highest - bandwidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - bandwidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - bandwidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - bandwidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - bandwidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - bandwidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - bandwidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - bandwidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - bandwidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - bandwidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            // The lowest level, 110 - 11*10 = 0, which equals lowest and closes the bottom strip
            // for the 5-bar period.
            FormulaData band11 = band10 - bandwidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The flag is 1 when ttf5 is zero or positive and 0 when it is negative. A ttf of
            // exactly 0 therefore counts as 1.
            FormulaData A5 = IF((ttf5 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A5.Name = "A5";

            FormulaData A10 = IF((ttf10 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A10.Name = "A10";

            FormulaData A15 = IF((ttf15 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A15.Name = "A15";

            FormulaData A20 = IF((ttf20 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A20.Name = "A20";

            FormulaData A25 = IF((ttf25 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A25.Name = "A25";

            FormulaData A30 = IF((ttf30 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A30.Name = "A30";

            FormulaData A35 = IF((ttf35 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A35.Name = "A35";

            FormulaData A40 = IF((ttf40 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A40.Name = "A40";

            FormulaData A45 = IF((ttf45 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A45.Name = "A45";

            FormulaData A50 = IF((ttf50 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A50.Name = "A50";

            // Each of the ten flags adds 10, so the score runs from 0 to 100 in steps of 10. For
            // example, seven non-negative periods give 70.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10d;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");

            // A three-bar moving average of the score, which smooths single-bar jumps between the
            // 10-point steps.
            FormulaData totala = MA(total, 3);
            totala.Name = "TotalA";
            totala.SetAttrs("Width2,ColorRed");

            // The 50-bar period owns the top strip, between band1 (100) and band2 (90). track1
            // takes the upper level when A50 is 1 and the lower level when A50 is 0.
            FormulaData track1_AR50 = IF(A50 == (FormulaData)1d, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // Always the opposite level to track1. The pair spans the same 90 to 100 strip either
            // way, and only which series sits on top carries the flag state.
            FormulaData track2_AR50 = IF(A50 == (FormulaData)1d, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where A50 is 1, using the brush for the
            // non-negative state.
            FormulaData tf1_AR50 = FILLRGN(A50 == (FormulaData)1d, track1_AR50, track2_AR50);
            tf1_AR50.SetAttrs("Brush#70008000");
            // Fills the same strip on bars where A50 is 0, using a second brush. Because A50 is
            // only ever 0 or 1, exactly one of the two fills applies on each bar.
            FormulaData tf2_AR50 = FILLRGN(A50 == (FormulaData)0d, track1_AR50, track2_AR50);
            tf2_AR50.SetAttrs("Brush#70800000");

            // The 45-bar period takes the next strip down, 80 to 90. Each shorter period below
            // moves down one band pair in the same way.
            FormulaData track1_AR45 = IF(A45 == (FormulaData)1d, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == (FormulaData)1d, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR45 = FILLRGN(A45 == (FormulaData)1d, track1_AR45, track2_AR45);
            tf1_AR45.SetAttrs("Brush#70008000");
            FormulaData tf2_AR45 = FILLRGN(A45 == (FormulaData)0d, track1_AR45, track2_AR45);
            tf2_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == (FormulaData)1d, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == (FormulaData)1d, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR40 = FILLRGN(A40 == (FormulaData)1d, track1_AR40, track2_AR40);
            tf1_AR40.SetAttrs("Brush#70008000");
            FormulaData tf2_AR40 = FILLRGN(A40 == (FormulaData)0d, track1_AR40, track2_AR40);
            tf2_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == (FormulaData)1d, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == (FormulaData)1d, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR35 = FILLRGN(A35 == (FormulaData)1d, track1_AR35, track2_AR35);
            tf1_AR35.SetAttrs("Brush#70008000");
            FormulaData tf2_AR35 = FILLRGN(A35 == (FormulaData)0d, track1_AR35, track2_AR35);
            tf2_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == (FormulaData)1d, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == (FormulaData)1d, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR30 = FILLRGN(A30 == (FormulaData)1d, track1_AR30, track2_AR30);
            tf1_AR30.SetAttrs("Brush#70008000");
            FormulaData tf2_AR30 = FILLRGN(A30 == (FormulaData)0d, track1_AR30, track2_AR30);
            tf2_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == (FormulaData)1d, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == (FormulaData)1d, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR25 = FILLRGN(A25 == (FormulaData)1d, track1_AR25, track2_AR25);
            tf1_AR25.SetAttrs("Brush#70008000");
            FormulaData tf2_AR25 = FILLRGN(A25 == (FormulaData)0d, track1_AR25, track2_AR25);
            tf2_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == (FormulaData)1d, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == (FormulaData)1d, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR20 = FILLRGN(A20 == (FormulaData)1d, track1_AR20, track2_AR20);
            tf1_AR20.SetAttrs("Brush#70008000");
            FormulaData tf2_AR20 = FILLRGN(A20 == (FormulaData)0d, track1_AR20, track2_AR20);
            tf2_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == (FormulaData)1d, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == (FormulaData)1d, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR15 = FILLRGN(A15 == (FormulaData)1d, track1_AR15, track2_AR15);
            tf1_AR15.SetAttrs("Brush#70008000");
            FormulaData tf2_AR15 = FILLRGN(A15 == (FormulaData)0d, track1_AR15, track2_AR15);
            tf2_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == (FormulaData)1d, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == (FormulaData)1d, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR10 = FILLRGN(A10 == (FormulaData)1d, track1_AR10, track2_AR10);
            tf1_AR10.SetAttrs("Brush#70008000");
            FormulaData tf2_AR10 = FILLRGN(A10 == (FormulaData)0d, track1_AR10, track2_AR10);
            tf2_AR10.SetAttrs("Brush#70800000");

            // The 5-bar period ends the stack in the bottom strip, between band10 (10) and band11
            // (0). That puts the shortest lookback lowest and the longest at the top.
            FormulaData track1_AR5 = IF(A5 == (FormulaData)1d, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == (FormulaData)1d, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData tf1_AR5 = FILLRGN(A5 == (FormulaData)1d, track1_AR5, track2_AR5);
            tf1_AR5.SetAttrs("Brush#70008000");
            FormulaData tf2_AR5 = FILLRGN(A5 == (FormulaData)0d, track1_AR5, track2_AR5);
            tf2_AR5.SetAttrs("Brush#70800000");

            // Turns off the text display for all twenty track series. The score and its average
            // keep their text, and only the strips show for the tracks.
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

            // Package order is the score and its average first, then track1, track2 and the two
            // fills for each period from 50 down to 5, for 42 series in all. Any series added
            // above must be listed here to appear.
            return new FormulaPackage(
                new FormulaData[] {
                    total, totala, track1_AR50, track2_AR50, tf1_AR50, tf2_AR50, track1_AR45, track2_AR45, tf1_AR45, tf2_AR45, track1_AR40, track2_AR40, tf1_AR40, tf2_AR40, track1_AR35, track2_AR35, tf1_AR35, tf2_AR35, track1_AR30, track2_AR30, tf1_AR30, tf2_AR30, track1_AR25, track2_AR25, tf1_AR25, tf2_AR25, track1_AR20, track2_AR20, tf1_AR20, tf2_AR20, track1_AR15, track2_AR15, tf1_AR15, tf2_AR15, track1_AR10, track2_AR10, tf1_AR10, tf2_AR10, track1_AR5, track2_AR5, tf1_AR5, tf2_AR5
                }, "");
        }

        /// <summary>
        /// The short display name returned to the platform for this study, with the Description
        /// below left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
