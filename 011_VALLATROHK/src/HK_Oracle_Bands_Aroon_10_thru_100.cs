/*
 * Draws a ladder of Aroon trend strips and a score line on one 0 to 110 scale. Run checks, on each
 * bar, whether Aroon Up is at or above Aroon Down for ten periods from 10 to 100. It adds the ten
 * results into a 0 to 100 score with a 3-bar average and gives each period its own 10-unit strip
 * between fixed band levels. Each strip is drawn as two track lines and two fill regions, one
 * filled while that period is up and the other while it is down. Every series is built inside a
 * single Run call, and no state is kept between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the HK category. All the work happens in Run; LongName and Description
    /// only supply display text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_10_thru_100 : FormulaBase
    {
        /// <summary>
        /// Builds every series in one pass and returns them as a single package. The first two
        /// entries are the score lines, followed by four entries per Aroon period.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so the FML and MA lookups below run against the
            // supplied data.
            this.DataProvider = DP;

            // The 0 to 110 range is split into this many equal strips. Together with lowest and
            // highest it fixes every band level below.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, so each strip is 10 units tall.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels step down from the top: band1 = 100, band2 = 90, and so on to band11 = 0.
            // Adjacent pairs of levels bound the ten strips.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // 1 on bars where Aroon(10) Up minus Down is zero or more, else 0. A tie counts as up.
            // The suffix on each of these ten names is half its Aroon period, so A5 is from period
            // 10 and A50 from period 100.
            FormulaData A5 = IF(FML("Aroon(10)[UP]") - FML("Aroon(10)[DOWN]") >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]") >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]") >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(FML("Aroon(50)[UP]") - FML("Aroon(50)[DOWN]") >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]") >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]") >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(FML("Aroon(100)[UP]") - FML("Aroon(100)[DOWN]") >= 0, 1, 0);
            A50.Name = "A50";
            // The ten flags add up to 0 to 10, and multiplying by 10 puts the score on the band
            // scale. For example, 7 periods up gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // 3-bar moving average of Total. It smooths bars where a single period flips for one
            // bar.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The strip for the longest period, Aroon(100), spans band1 to band2 (100 down to 90).
            // The two tracks take those two levels in an order that depends on A50. Either way
            // both tracks cover the same strip; only the choice of fill below shows the state.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Each FILLRGN fills the strip between the two tracks on the bars where its condition
            // holds. The A50 == 1 and A50 == 0 conditions exclude each other, so on each bar
            // exactly one of NAR50 and PAR50 is filled, each with its own brush.
            FormulaData NAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            NAR50.SetAttrs("Brush#70008000");
            FormulaData PAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            PAR50.SetAttrs("Brush#70800000");
            // Each shorter period takes the next strip down. Aroon(90) sits between band2 and
            // band3 (90 to 80), and the same track-and-fill pattern repeats with the same two
            // brushes.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData NAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            NAR45.SetAttrs("Brush#70008000");
            FormulaData PAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            PAR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData NAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            NAR40.SetAttrs("Brush#70008000");
            FormulaData PAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            PAR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData NAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            NAR35.SetAttrs("Brush#70008000");
            FormulaData PAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            PAR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData NAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            NAR30.SetAttrs("Brush#70008000");
            FormulaData PAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            PAR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData NAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            NAR25.SetAttrs("Brush#70008000");
            FormulaData PAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            PAR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData NAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            NAR20.SetAttrs("Brush#70008000");
            FormulaData PAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            PAR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData NAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            NAR15.SetAttrs("Brush#70008000");
            FormulaData PAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            PAR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData NAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            NAR10.SetAttrs("Brush#70008000");
            FormulaData PAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            PAR10.SetAttrs("Brush#70800000");
            // The shortest period, Aroon(10), takes the bottom strip from band10 to band11 (10
            // down to 0). Shorter periods therefore sit lower on the ladder.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData NAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            NAR5.SetAttrs("Brush#70008000");
            FormulaData PAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            PAR5.SetAttrs("Brush#70800000");
            // Each of the twenty track series is passed to SETTEXTVISIBLE with false. Total and
            // TotalA are not passed.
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
            // Order matters for how the output is laid out: Total and TotalA first, then four
            // entries per period from Aroon(100) down to Aroon(10). That gives 2 + 10 × 4 = 42
            // series. The band series are not included; only their values reach the output through
            // the tracks.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, NAR50, PAR50, track1_AR45, track2_AR45, NAR45, PAR45, track1_AR40, track2_AR40, NAR40, PAR40, track1_AR35, track2_AR35, NAR35, PAR35, track1_AR30, track2_AR30, NAR30, PAR30, track1_AR25, track2_AR25, NAR25, PAR25, track1_AR20, track2_AR20, NAR20, PAR20, track1_AR15, track2_AR15, NAR15, PAR15, track1_AR10, track2_AR10, NAR10, PAR10, track1_AR5, track2_AR5, NAR5, PAR5 }, "");
        }

        /// <summary>
        /// Display name shown for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Empty, so the formula carries no description text.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
