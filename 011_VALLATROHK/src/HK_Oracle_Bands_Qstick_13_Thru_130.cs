/*
 * Scores, bar by bar, whether the moving average of close minus open is zero or above over ten
 * lookbacks, 13 to 130 bars in steps of 13, and draws the result as a 0 to 100 score plus a stack
 * of ten coloured strips. Run sets DataProvider from its argument before building any series from
 * C and O. Fixed band levels from 110 down in steps of 10 give each lookback its own strip, with
 * the longest lookback at the top. Each strip is filled with one of two brushes by its flag, and
 * Total adds the ten flags and scales them to 0 to 100.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_13_Thru_130 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Qstick_13_Thru_130()
        {
        }

        /// <summary>
        /// Builds every series in one pass and returns 42 of them. The band levels and the ten
        /// flags only feed the returned series and are not returned themselves.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // These constants set the strip grid: BandWidth = (110 - 0) / 11 = 10.
            FormulaData width = 11d;
            width.Name = "width";
            FormulaData lowest = 0d;
            lowest.Name = "lowest";
            FormulaData highest = 110d;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // band1 = 110 - 10 = 100, and each later band sits 10 lower, so band2 = 90 down to
            // band11 = 0. The eleven levels bound ten strips, each 10 high.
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
            // Each flag is 1 where the moving average of close minus open is zero or above,
            // otherwise 0, so an exactly flat average counts as 1. A5 uses 13 bars, and each later
            // flag adds 13, ending with A50 on 130.
            var A5 = IF((MA((this.C - this.O), 13) >= 0d), 1d, 0d);
            A5.Name = "A5";
            var A10 = IF((MA((this.C - this.O), 26) >= 0d), 1d, 0d);
            A10.Name = "A10";
            var A15 = IF((MA((this.C - this.O), 39) >= 0d), 1d, 0d);
            A15.Name = "A15";
            var A20 = IF((MA((this.C - this.O), 52) >= 0d), 1d, 0d);
            A20.Name = "A20";
            var A25 = IF((MA((this.C - this.O), 65) >= 0d), 1d, 0d);
            A25.Name = "A25";
            var A30 = IF((MA((this.C - this.O), 78) >= 0d), 1d, 0d);
            A30.Name = "A30";
            var A35 = IF((MA((this.C - this.O), 91) >= 0d), 1d, 0d);
            A35.Name = "A35";
            var A40 = IF((MA((this.C - this.O), 104) >= 0d), 1d, 0d);
            A40.Name = "A40";
            var A45 = IF((MA((this.C - this.O), 117) >= 0d), 1d, 0d);
            A45.Name = "A45";
            var A50 = IF((MA((this.C - this.O), 130) >= 0d), 1d, 0d);
            A50.Name = "A50";
            // The sum of the ten flags is scaled by 10, so Total is a multiple of 10 from 0 to
            // 100. For example, seven flags at 1 give 70.
            var Total = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50)) * 10d);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total over 3 bars. For example, Total values of 60, 80 and 70 give a TotalA
            // of 70.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The longest lookback, A50, gets the top strip between band1 (100) and band2 (90).
            // When A50 is 1, track1 is 100 and track2 is 90, and when it is 0 they swap. The pair
            // therefore spans the same strip on every bar, and only which track is upper depends
            // on the flag.
            var track1_AR50 = IF((A50 == 1d), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF((A50 == 1d), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The UP and DN fills use the same two tracks with opposite conditions on A50. IF
            // yields only 1 or 0, so exactly one of the two brushes applies on each bar.
            var UP_AR50 = FILLRGN((A50 == 1d), track1_AR50, track2_AR50);
            UP_AR50.SetAttrs("Brush#70008000");
            var DN_AR50 = FILLRGN((A50 == 0d), track1_AR50, track2_AR50);
            DN_AR50.SetAttrs("Brush#70800000");
            // This repeats the A50 block one strip lower for each shorter lookback: A45 on 90 to
            // 80, A40 on 80 to 70, and so on. Each strip must keep its own adjacent pair of bands,
            // or strips would overlap or leave gaps.
            var track1_AR45 = IF((A45 == 1d), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF((A45 == 1d), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var UP_AR45 = FILLRGN((A45 == 1d), track1_AR45, track2_AR45);
            UP_AR45.SetAttrs("Brush#70008000");
            var DN_AR45 = FILLRGN((A45 == 0d), track1_AR45, track2_AR45);
            DN_AR45.SetAttrs("Brush#70800000");
            var track1_AR40 = IF((A40 == 1d), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF((A40 == 1d), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var UP_AR40 = FILLRGN((A40 == 1d), track1_AR40, track2_AR40);
            UP_AR40.SetAttrs("Brush#70008000");
            var DN_AR40 = FILLRGN((A40 == 0d), track1_AR40, track2_AR40);
            DN_AR40.SetAttrs("Brush#70800000");
            var track1_AR35 = IF((A35 == 1d), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF((A35 == 1d), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var UP_AR35 = FILLRGN((A35 == 1d), track1_AR35, track2_AR35);
            UP_AR35.SetAttrs("Brush#70008000");
            var DN_AR35 = FILLRGN((A35 == 0d), track1_AR35, track2_AR35);
            DN_AR35.SetAttrs("Brush#70800000");
            var track1_AR30 = IF((A30 == 1d), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF((A30 == 1d), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var UP_AR30 = FILLRGN((A30 == 1d), track1_AR30, track2_AR30);
            UP_AR30.SetAttrs("Brush#70008000");
            var DN_AR30 = FILLRGN((A30 == 0d), track1_AR30, track2_AR30);
            DN_AR30.SetAttrs("Brush#70800000");
            var track1_AR25 = IF((A25 == 1d), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF((A25 == 1d), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var UP_AR25 = FILLRGN((A25 == 1d), track1_AR25, track2_AR25);
            UP_AR25.SetAttrs("Brush#70008000");
            var DN_AR25 = FILLRGN((A25 == 0d), track1_AR25, track2_AR25);
            DN_AR25.SetAttrs("Brush#70800000");
            var track1_AR20 = IF((A20 == 1d), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF((A20 == 1d), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var UP_AR20 = FILLRGN((A20 == 1d), track1_AR20, track2_AR20);
            UP_AR20.SetAttrs("Brush#70008000");
            var DN_AR20 = FILLRGN((A20 == 0d), track1_AR20, track2_AR20);
            DN_AR20.SetAttrs("Brush#70800000");
            var track1_AR15 = IF((A15 == 1d), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF((A15 == 1d), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var UP_AR15 = FILLRGN((A15 == 1d), track1_AR15, track2_AR15);
            UP_AR15.SetAttrs("Brush#70008000");
            var DN_AR15 = FILLRGN((A15 == 0d), track1_AR15, track2_AR15);
            DN_AR15.SetAttrs("Brush#70800000");
            var track1_AR10 = IF((A10 == 1d), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF((A10 == 1d), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var UP_AR10 = FILLRGN((A10 == 1d), track1_AR10, track2_AR10);
            UP_AR10.SetAttrs("Brush#70008000");
            var DN_AR10 = FILLRGN((A10 == 0d), track1_AR10, track2_AR10);
            DN_AR10.SetAttrs("Brush#70800000");
            // The shortest lookback, A5, takes the bottom strip between band10 (10) and band11
            // (0).
            var track1_AR5 = IF((A5 == 1d), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF((A5 == 1d), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var UP_AR5 = FILLRGN((A5 == 1d), track1_AR5, track2_AR5);
            UP_AR5.SetAttrs("Brush#70008000");
            var DN_AR5 = FILLRGN((A5 == 0d), track1_AR5, track2_AR5);
            DN_AR5.SetAttrs("Brush#70800000");
            // SETTEXTVISIBLE is passed false for all twenty track series and for none of Total,
            // TotalA or the fill series.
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
            // The returned order is Total and TotalA, then four series per strip from A50 down to
            // A5: track1, track2, UP and DN. That makes 2 + 10 × 4 = 42 entries.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, UP_AR50, DN_AR50, track1_AR45, track2_AR45, UP_AR45, DN_AR45, track1_AR40, track2_AR40, UP_AR40, DN_AR40, track1_AR35, track2_AR35, UP_AR35, DN_AR35, track1_AR30, track2_AR30, UP_AR30, DN_AR30, track1_AR25, track2_AR25, UP_AR25, DN_AR25, track1_AR20, track2_AR20, UP_AR20, DN_AR20, track1_AR15, track2_AR15, UP_AR15, DN_AR15, track1_AR10, track2_AR10, UP_AR10, DN_AR10, track1_AR5, track2_AR5, UP_AR5, DN_AR5}, "");
        }

        /// <summary>
        /// The display name is the fixed string "Bands".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// The description is empty.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
