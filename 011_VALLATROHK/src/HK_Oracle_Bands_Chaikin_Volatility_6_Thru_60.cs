/*
 * Builds a chart indicator that scores price volatility over ten lookback lengths and draws the
 * result as a stack of filled rows. For each length n from 6 to 60 in steps of 6, it smooths the
 * bar range HIGH - LOW with an n-bar EMA. It then takes the percent change of that average against
 * its value n bars earlier and reduces the sign to a 0/1 flag. The ten flags are summed into a
 * 0–100 score with a 3-bar moving average. Each flag also picks one of two brushes for its own
 * 10-unit row between the fixed levels 100 and 0. All series are built in one Run call and
 * returned together in a single FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places this formula under the "LANDERA" category in the formula list.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_6_Thru_60 : FormulaBase
    {
        /// <summary>
        /// Takes no settings, because every length, level and style is fixed inside Run.
        /// </summary>
        public HK_Oracle_Bands_Chaikin_Volatility_6_Thru_60()
        {
        }

        /// <summary>
        /// Builds every series from the provider's bars in one pass of vector expressions. It
        /// returns the score lines first, then a pair of tracks and a pair of fill regions for each
        /// row, from the top row (A50) to the bottom row (A5).
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any series below is built from HIGH
            // and LOW.
            DataProvider = DP;

            // EC5 is a 6-bar EMA of each bar's high-low range. CV5 is its percent change against
            // the EMA 6 bars back. For example, if EC5 is 2.2 now and was 2.0 six bars ago, CV5 =
            // (2.2 - 2.0) / 2.0 * 100 = 10.
            var EC5 = EMA((HIGH - LOW), 6);
            EC5.Name = "EC5";
            var CV5 = (EC5 - REF(EC5, 6)) / REF(EC5, 6) * 100;
            CV5.Name = "CV5";
            // Each following EC/CV pair repeats the same steps with a length 6 bars longer, up to
            // 60 for EC50/CV50. In every pair the REF lookback equals the EMA length.
            var EC10 = EMA((HIGH - LOW), 12);
            EC10.Name = "EC10";
            var CV10 = (EC10 - REF(EC10, 12)) / REF(EC10, 12) * 100;
            CV10.Name = "CV10";
            var EC15 = EMA((HIGH - LOW), 18);
            EC15.Name = "EC15";
            var CV15 = (EC15 - REF(EC15, 18)) / REF(EC15, 18) * 100;
            CV15.Name = "CV15";
            var EC20 = EMA((HIGH - LOW), 24);
            EC20.Name = "EC20";
            var CV20 = (EC20 - REF(EC20, 24)) / REF(EC20, 24) * 100;
            CV20.Name = "CV20";
            var EC25 = EMA((HIGH - LOW), 30);
            EC25.Name = "EC25";
            var CV25 = (EC25 - REF(EC25, 30)) / REF(EC25, 30) * 100;
            CV25.Name = "CV25";
            var EC30 = EMA((HIGH - LOW), 36);
            EC30.Name = "EC30";
            var CV30 = (EC30 - REF(EC30, 36)) / REF(EC30, 36) * 100;
            CV30.Name = "CV30";
            var EC35 = EMA((HIGH - LOW), 42);
            EC35.Name = "EC35";
            var CV35 = (EC35 - REF(EC35, 42)) / REF(EC35, 42) * 100;
            CV35.Name = "CV35";
            var EC40 = EMA((HIGH - LOW), 48);
            EC40.Name = "EC40";
            var CV40 = (EC40 - REF(EC40, 48)) / REF(EC40, 48) * 100;
            CV40.Name = "CV40";
            var EC45 = EMA((HIGH - LOW), 54);
            EC45.Name = "EC45";
            var CV45 = (EC45 - REF(EC45, 54)) / REF(EC45, 54) * 100;
            CV45.Name = "CV45";
            var EC50 = EMA((HIGH - LOW), 60);
            EC50.Name = "EC50";
            var CV50 = (EC50 - REF(EC50, 60)) / REF(EC50, 60) * 100;
            CV50.Name = "CV50";
            // Each flag is 1 when its change is zero or positive and 0 when it is negative. A flat
            // average therefore counts as rising.
            var A5 = IF((CV5 >= 0), 1, 0);
            A5.Name = "A5";
            var A10 = IF((CV10 >= 0), 1, 0);
            A10.Name = "A10";
            var A15 = IF((CV15 >= 0), 1, 0);
            A15.Name = "A15";
            var A20 = IF((CV20 >= 0), 1, 0);
            A20.Name = "A20";
            var A25 = IF((CV25 >= 0), 1, 0);
            A25.Name = "A25";
            var A30 = IF((CV30 >= 0), 1, 0);
            A30.Name = "A30";
            var A35 = IF((CV35 >= 0), 1, 0);
            A35.Name = "A35";
            var A40 = IF((CV40 >= 0), 1, 0);
            A40.Name = "A40";
            var A45 = IF((CV45 >= 0), 1, 0);
            A45.Name = "A45";
            var A50 = IF((CV50 >= 0), 1, 0);
            A50.Name = "A50";
            // These constants divide the range 0..110 into 11 steps, so BandWidth = (110 - 0) / 11
            // = 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // The bands step down by BandWidth from 110, so band1 = 100, band2 = 90 and so on down
            // to band11 = 0. This gives ten 10-unit rows between 100 and 0, one for each flag.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Total counts the non-negative flags and scales the count to the band range. For
            // example, 7 of 10 flags set gives 70, which reaches the band4 level. No flags set
            // gives 0, and all ten set gives 100.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // TotalA averages Total over the last 3 bars. For example, scores of 60, 70 and 80
            // give 70.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The two tracks of a row always span the same two bands, band1 (100) and band2 (90)
            // for A50. The flag only decides which track is the upper one: track1 is on top when
            // A50 is 1, and track2 is on top when A50 is 0.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two regions use complementary conditions on a 0/1 flag, so on each bar exactly
            // one of them fills the row between the tracks. Region1 uses the brush for a flag of 1
            // and Region2 the brush for a flag of 0.
            var Region1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            Region1_AR50.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            Region2_AR50.SetAttrs("extendLR,Brush#70800000");
            // Each following block repeats the same pattern one row lower, with the next shorter
            // length's flag. A45 fills 90–80, and so on down to A5, which fills band10–band11
            // (10–0). Longer lengths therefore sit higher in the stack.
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var Region1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            Region1_AR45.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            Region2_AR45.SetAttrs("extendLR,Brush#70800000");
            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var Region1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            Region1_AR40.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            Region2_AR40.SetAttrs("extendLR,Brush#70800000");
            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var Region1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            Region1_AR35.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            Region2_AR35.SetAttrs("extendLR,Brush#70800000");
            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var Region1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            Region1_AR30.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            Region2_AR30.SetAttrs("extendLR,Brush#70800000");
            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var Region1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            Region1_AR25.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            Region2_AR25.SetAttrs("extendLR,Brush#70800000");
            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var Region1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            Region1_AR20.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            Region2_AR20.SetAttrs("extendLR,Brush#70800000");
            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var Region1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            Region1_AR15.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            Region2_AR15.SetAttrs("extendLR,Brush#70800000");
            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var Region1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            Region1_AR10.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            Region2_AR10.SetAttrs("extendLR,Brush#70800000");
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var Region1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            Region1_AR5.SetAttrs("extendLR,Brush#70008000");
            var Region2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            Region2_AR5.SetAttrs("extendLR,Brush#70800000");

            // Text is switched off for all twenty track series, while Total and TotalA are left as
            // they are.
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

            // The band series are not in the package themselves; their levels reach the chart only
            // through the tracks and regions. An empty string is passed as the package's second
            // argument.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, Region1_AR50, Region2_AR50,
                track1_AR45, track2_AR45, Region1_AR45, Region2_AR45, track1_AR40, track2_AR40, Region1_AR40,
                Region2_AR40, track1_AR35, track2_AR35, Region1_AR35, Region2_AR35, track1_AR30, track2_AR30,
                Region1_AR30, Region2_AR30, track1_AR25, track2_AR25, Region1_AR25, Region2_AR25, track1_AR20,
                track2_AR20, Region1_AR20, Region2_AR20, track1_AR15, track2_AR15, Region1_AR15, Region2_AR15,
                track1_AR10, track2_AR10, Region1_AR10, Region2_AR10, track1_AR5, track2_AR5, Region1_AR5, Region2_AR5 }, "");
        }

        /// <summary>
        /// Provides the name "Bands" for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            // Returns an empty description.
            get { return ""; }
        }
    }
}
