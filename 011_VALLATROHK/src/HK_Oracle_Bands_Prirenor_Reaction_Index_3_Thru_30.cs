/*
 * Builds an indicator panel that tests, for ten lookbacks of 3 to 30 bars, whether price has risen
 * or held over that span, and shows the result two ways. Total counts the passing lookbacks on a 0
 * to 100 scale, and TotalA smooths that count. Each lookback is also drawn as a filled strip
 * between two fixed horizontal levels, with the longest lookback at the top and the shortest at
 * the bottom. All of the work happens in Run, which must bind the data provider before any series
 * function reads prices.
 */
namespace VALLATRO.HK
{
    /// <summary>
    /// Files the indicator under the "HK" category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_3_Thru_30 : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Has no setup of its own. All inputs arrive through the provider handed to Run.
        /// </summary>
        public HK_Oracle_Bands_Prirenor_Reaction_Index_3_Thru_30()
            : base()
        { }
        /// <summary>
        /// Runs in a fixed order: constants, then band levels, then the ten flags, the sum and its
        /// average, then ten strips, and finally the package of series to draw.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must come first, because H, L, C, V, EMA, MA and REF below all read bars through
            // this provider.
            base.DataProvider = DP;

            // Sets the number of equal steps the range from lowest to highest is split into.
            // Changing it shifts every band level.
            JalveVel.Edge.Scripting.FormulaData width = 11;
            width.Name = "width";
            JalveVel.Edge.Scripting.FormulaData lowest = 0;
            lowest.Name = "lowest";
            JalveVel.Edge.Scripting.FormulaData highest = 110;
            highest.Name = "highest";
            // With the values above, this is (110 - 0) / 11 = 10 per step.
            JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The bands step down from highest by BandWidth: band1 = 100, band2 = 90, and so on,
            // down to band11 = 110 - 11*10 = 0. Each adjacent pair bounds one strip, giving ten
            // strips of height 10.
            JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // Lands exactly on lowest (0) only because width divides the range into whole steps.
            // The ten strips need all eleven levels.
            JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Produces 1 or 0 per bar for a 3-bar lookback. It multiplies three factors: the bar's
            // range against its EMA, divided by volume against its EMA, times the change in close
            // over 3 bars. When range, volume and both EMAs are positive, the two ratios only
            // scale the value, so its sign follows the close change. The flag is 1 when the close
            // is at or above the close 3 bars back. A zero-range bar with nonzero averages makes
            // the product 0, which also yields 1.
            JalveVel.Edge.Scripting.FormulaData A5 = IF(((H - L) / EMA(H - L, 3) / (V / EMA(V, 3)) * (C - REF(C, 3)) >= 0), 1, 0);
            A5.Name = "A5";
            // Follows the same formula as A5. The lookback steps up by 3 for each flag, so A10
            // uses 6 and A50 uses 30.
            JalveVel.Edge.Scripting.FormulaData A10 = IF(((H - L) / EMA(H - L, 6) / (V / EMA(V, 6)) * (C - REF(C, 6)) >= 0), 1, 0);
            A10.Name = "A10";
            JalveVel.Edge.Scripting.FormulaData A15 = IF(((H - L) / EMA(H - L, 9) / (V / EMA(V, 9)) * (C - REF(C, 9)) >= 0), 1, 0);
            A15.Name = "A15";
            JalveVel.Edge.Scripting.FormulaData A20 = IF(((H - L) / EMA(H - L, 12) / (V / EMA(V, 12)) * (C - REF(C, 12)) >= 0), 1, 0);
            A20.Name = "A20";
            JalveVel.Edge.Scripting.FormulaData A25 = IF(((H - L) / EMA(H - L, 15) / (V / EMA(V, 15)) * (C - REF(C, 15)) >= 0), 1, 0);
            A25.Name = "A25";
            JalveVel.Edge.Scripting.FormulaData A30 = IF(((H - L) / EMA(H - L, 18) / (V / EMA(V, 18)) * (C - REF(C, 18)) >= 0), 1, 0);
            A30.Name = "A30";
            JalveVel.Edge.Scripting.FormulaData A35 = IF(((H - L) / EMA(H - L, 21) / (V / EMA(V, 21)) * (C - REF(C, 21)) >= 0), 1, 0);
            A35.Name = "A35";
            JalveVel.Edge.Scripting.FormulaData A40 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0), 1, 0);
            A40.Name = "A40";
            JalveVel.Edge.Scripting.FormulaData A45 = IF(((H - L) / EMA(H - L, 27) / (V / EMA(V, 27)) * (C - REF(C, 27)) >= 0), 1, 0);
            A45.Name = "A45";
            JalveVel.Edge.Scripting.FormulaData A50 = IF(((H - L) / EMA(H - L, 30) / (V / EMA(V, 30)) * (C - REF(C, 30)) >= 0), 1, 0);
            A50.Name = "A50";
            // Counts how many of the ten flags are 1, then scales by 10. For example, seven
            // passing lookbacks give 70, so Total always lies between 0 and 100.
            JalveVel.Edge.Scripting.FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Takes a 3-bar simple average of Total to smooth its jumps. It is drawn in red
            // against Total's black line.
            JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Puts the A50 strip (longest lookback, 30 bars) at the top, between band1 (100) and
            // band2 (90). Whatever the flag, the two tracks always sit on these same two levels.
            // The flag only decides which track takes the upper edge: track1 is at 100 when A50 is
            // 1 and at 90 when it is 0.
            JalveVel.Edge.Scripting.FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // Mirrors track1, so the pair always spans the full strip from 90 to 100 on every bar.
            JalveVel.Edge.Scripting.FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks only on bars where A50 is 1, using the first brush.
            JalveVel.Edge.Scripting.FormulaData AFR50 = base.FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AFR50.SetAttrs("Brush#70008000");
            // Covers the bars where A50 is 0, using the second brush. Because the flag is always 0
            // or 1, each bar gets exactly one of the two fills, and the strip's fill switches with
            // the flag.
            JalveVel.Edge.Scripting.FormulaData BFR50 = base.FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            BFR50.SetAttrs("Brush#70800000");

            // Repeats the A50 pattern one strip lower, between band2 (90) and band3 (80). Each
            // following block moves down one band while its lookback drops by 3.
            JalveVel.Edge.Scripting.FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR45 = base.FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AFR45.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR45 = base.FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            BFR45.SetAttrs("Brush#70800000");

            JalveVel.Edge.Scripting.FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR40 = base.FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AFR40.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR40 = base.FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            BFR40.SetAttrs("Brush#70800000");

            JalveVel.Edge.Scripting.FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR35 = base.FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AFR35.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR35 = base.FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            BFR35.SetAttrs("Brush#70800000");

            JalveVel.Edge.Scripting.FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR30 = base.FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AFR30.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR30 = base.FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            BFR30.SetAttrs("Brush#70800000");

            JalveVel.Edge.Scripting.FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR25 = base.FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AFR25.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR25 = base.FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            BFR25.SetAttrs("Brush#70800000");

            JalveVel.Edge.Scripting.FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR20 = base.FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AFR20.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR20 = base.FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            BFR20.SetAttrs("Brush#70800000");

            JalveVel.Edge.Scripting.FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR15 = base.FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AFR15.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR15 = base.FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            BFR15.SetAttrs("Brush#70800000");

            JalveVel.Edge.Scripting.FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR10 = base.FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AFR10.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR10 = base.FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            BFR10.SetAttrs("Brush#70800000");

            // Uses the shortest lookback (3 bars) and the bottom strip, between band10 (10) and
            // band11 (0). This lines the strips up with Total's 0 to 100 scale.
            JalveVel.Edge.Scripting.FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData AFR5 = base.FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AFR5.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData BFR5 = base.FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            BFR5.SetAttrs("Brush#70800000");
            // Hides the text for all twenty track lines. Their values are always band levels, so
            // showing them would only add clutter beside Total and TotalA.
            base.SETTEXTVISIBLE(track1_AR5, false);
            base.SETTEXTVISIBLE(track2_AR5, false);
            base.SETTEXTVISIBLE(track1_AR10, false);
            base.SETTEXTVISIBLE(track2_AR10, false);
            base.SETTEXTVISIBLE(track1_AR15, false);
            base.SETTEXTVISIBLE(track2_AR15, false);
            base.SETTEXTVISIBLE(track1_AR20, false);
            base.SETTEXTVISIBLE(track2_AR20, false);
            base.SETTEXTVISIBLE(track1_AR25, false);
            base.SETTEXTVISIBLE(track2_AR25, false);
            base.SETTEXTVISIBLE(track1_AR30, false);
            base.SETTEXTVISIBLE(track2_AR30, false);
            base.SETTEXTVISIBLE(track1_AR35, false);
            base.SETTEXTVISIBLE(track2_AR35, false);
            base.SETTEXTVISIBLE(track1_AR40, false);
            base.SETTEXTVISIBLE(track2_AR40, false);
            base.SETTEXTVISIBLE(track1_AR45, false);
            base.SETTEXTVISIBLE(track2_AR45, false);
            base.SETTEXTVISIBLE(track1_AR50, false);
            base.SETTEXTVISIBLE(track2_AR50, false);
            // Lists the series in draw order: Total and TotalA first, then each strip's two tracks
            // and two fills, from top (A50) to bottom (A5). The band series are not in the list
            // and are used only to place the tracks.
            return new JalveVel.Edge.Scripting.FormulaPackage(
                new JalveVel.Edge.Scripting.FormulaData[]
                    {
                         Total,
                         TotalA,
                         track1_AR50,  track2_AR50,  AFR50,  BFR50,
                         track1_AR45,  track2_AR45,  AFR45,  BFR45,
                         track1_AR40,  track2_AR40,  AFR40,  BFR40,
                         track1_AR35,  track2_AR35,  AFR35,  BFR35,
                         track1_AR30,  track2_AR30,  AFR30,  BFR30,
                         track1_AR25,  track2_AR25,  AFR25,  BFR25,
                         track1_AR20,  track2_AR20,  AFR20,  BFR20,
                         track1_AR15,  track2_AR15,  AFR15,  BFR15,
                         track1_AR10, track2_AR10, AFR10, BFR10,
                         track1_AR5, track2_AR5, AFR5, BFR5
                    }, "");
        }

        /// <summary>
        /// Gives the display name the platform shows for this indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty description.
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
