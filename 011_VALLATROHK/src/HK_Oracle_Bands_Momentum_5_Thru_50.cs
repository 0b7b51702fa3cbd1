/*
 * Scores price momentum across ten lookbacks, from 5 to 50 bars in steps of 5. Each lookback's
 * closing-price change becomes a 0/1 flag for a non-negative change, and the flags are summed into
 * a 0–100 score that is plotted with a 3-bar moving average. The same flags also colour a stack of
 * ten horizontal strips, with the 50-bar lookback at the top and the 5-bar lookback at the bottom.
 * Each strip is filled green on bars where its flag is 1 and red where it is 0. Everything is
 * built inside Run from the provider it is handed and returned as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the "HK" category; the class keeps no fields of its own, so all
    /// output comes from Run.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Momentum_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_5_Thru_50()
        {
        }

        /// <summary>
        /// Builds every series in dependency order: momentum, then flags, then score and average,
        /// then fixed levels, then the tracks and fills that pair those levels with the flags.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else so that every CLOSE read below refers to the provider
            // passed into this call.
            this.DataProvider = DP;

            // Momentum is today's close minus the close 5 bars back. For example, a close of 102
            // against 100 five bars earlier gives 2, and a close of 98 gives -2. The nine lines
            // that follow repeat this with lookbacks 10 through 50.
            FormulaData MTM5 = this.CLOSE - REF(this.CLOSE, 5);
            MTM5.Name = "MTM5";

            FormulaData MTM10 = this.CLOSE - REF(this.CLOSE, 10);
            MTM10.Name = "MTM10";

            FormulaData MTM15 = this.CLOSE - REF(this.CLOSE, 15);
            MTM15.Name = "MTM15";

            FormulaData MTM20 = this.CLOSE - REF(this.CLOSE, 20);
            MTM20.Name = "MTM20";

            FormulaData MTM25 = this.CLOSE - REF(this.CLOSE, 25);
            MTM25.Name = "MTM25";

            FormulaData MTM30 = this.CLOSE - REF(this.CLOSE, 30);
            MTM30.Name = "MTM30";

            FormulaData MTM35 = this.CLOSE - REF(this.CLOSE, 35);
            MTM35.Name = "MTM35";

            FormulaData MTM40 = this.CLOSE - REF(this.CLOSE, 40);
            MTM40.Name = "MTM40";

            FormulaData MTM45 = this.CLOSE - REF(this.CLOSE, 45);
            MTM45.Name = "MTM45";

            FormulaData MTM50 = this.CLOSE - REF(this.CLOSE, 50);
            MTM50.Name = "MTM50";

            // The test is >= 0, so an unchanged close (momentum exactly 0) counts as 1, the same
            // as a rise. Only a strict fall gives 0.
            FormulaData A5 = IF(MTM5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(MTM10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(MTM15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(MTM20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(MTM25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(MTM30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(MTM35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(MTM40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(MTM45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(MTM50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten 0/1 flags summed and multiplied by 10 put the score in 0..100 in steps of 10.
            // For example, seven non-negative lookbacks and three negative ones give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar simple average of the score smooths its 10-point jumps. For example, scores
            // of 70, 80 and 90 average to 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The width, lowest and highest constants together fix the spacing of the eleven
            // levels below. Changing any one of them moves every level and every strip.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 − 0) / 11 gives a spacing of 10, the same step the score moves in, so strip
            // edges fall on possible score values.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 = 110 − 10 = 100, and each later level subtracts another 10, down to band11 =
            // 0. The ten gaps between adjacent levels are the ten strips.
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

            // AR50 band

            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            // The two tracks take band1 and band2 in opposite order depending on A50. Either way
            // they bound the 90–100 strip, but which track is the upper edge flips whenever the
            // flag changes.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills use the complementary conditions A50 == 1 and A50 == 0 over the same
            // two tracks. Because the flag is always 0 or 1, each bar of the strip matches exactly
            // one of the two brushes.
            FormulaData FILL_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            FILL_AR50.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            FILL_ELSE_AR50.SetAttrs("Brush#70800000"); // Red

            // AR45 band

            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            // The same track-and-fill pattern, one strip lower, covers 80–90 for the 45-bar flag.
            // Each following block steps down one level pair in the same way.
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            FILL_AR45.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            FILL_ELSE_AR45.SetAttrs("Brush#70800000"); // Red

            // AR40 band

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            // The 40-bar flag drives the 70–80 strip between band3 and band4.
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            FILL_AR40.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            FILL_ELSE_AR40.SetAttrs("Brush#70800000"); // Red

            // AR35 band

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            // The 35-bar flag drives the 60–70 strip between band4 and band5.
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            FILL_AR35.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            FILL_ELSE_AR35.SetAttrs("Brush#70800000"); // Red

            // AR30 band

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            // The 30-bar flag drives the 50–60 strip between band5 and band6.
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            FILL_AR30.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            FILL_ELSE_AR30.SetAttrs("Brush#70800000"); // Red

            // AR25 band

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            // The 25-bar flag drives the 40–50 strip between band6 and band7.
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            FILL_AR25.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            FILL_ELSE_AR25.SetAttrs("Brush#70800000"); // Red

            // AR20 band

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            // The 20-bar flag drives the 30–40 strip between band7 and band8.
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            FILL_AR20.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            FILL_ELSE_AR20.SetAttrs("Brush#70800000"); // Red

            // AR15 band

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            // The 15-bar flag drives the 20–30 strip between band8 and band9.
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            FILL_AR15.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            FILL_ELSE_AR15.SetAttrs("Brush#70800000"); // Red

            // AR10 band

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            // The 10-bar flag drives the 10–20 strip between band9 and band10.
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            FILL_AR10.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            FILL_ELSE_AR10.SetAttrs("Brush#70800000"); // Red

            // AR5 band

            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            // The 5-bar flag drives the bottom strip, 0–10, between band10 and band11.
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData FILL_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            FILL_AR5.SetAttrs("Brush#70008000"); // Green

            FormulaData FILL_ELSE_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            FILL_ELSE_AR5.SetAttrs("Brush#70800000"); // Red

            // Text display is turned off for all twenty track series. Total and TotalA are not
            // passed here, so their text setting is left as the library default.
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


            // The package holds Total and TotalA first, then one group of four per lookback from
            // 50 down to 5: two tracks, the green fill and the red fill. The momentum series, the
            // flags, the constants and the band levels are not included; they only feed the
            // returned series.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FILL_AR50, FILL_ELSE_AR50, track1_AR45, track2_AR45, FILL_AR45, FILL_ELSE_AR45, track1_AR40, track2_AR40, FILL_AR40, FILL_ELSE_AR40, track1_AR35, track2_AR35, FILL_AR35, FILL_ELSE_AR35, track1_AR30, track2_AR30, FILL_AR30, FILL_ELSE_AR30, track1_AR25, track2_AR25, FILL_AR25, FILL_ELSE_AR25, track1_AR20, track2_AR20, FILL_AR20, FILL_ELSE_AR20, track1_AR15, track2_AR15, FILL_AR15, FILL_ELSE_AR15, track1_AR10, track2_AR10, FILL_AR10, FILL_ELSE_AR10, track1_AR5, track2_AR5, FILL_AR5, FILL_ELSE_AR5 }, "");
        }

        /// <summary>
        /// The short display name the platform shows for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description
        {
            get { return "";}
        }
    }
}
