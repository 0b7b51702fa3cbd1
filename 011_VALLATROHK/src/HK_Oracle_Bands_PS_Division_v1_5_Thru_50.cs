/*
 * Builds a chart indicator that rates trend direction over ten lookbacks, 5 to 50 bars in steps of
 * 5, and draws both a score line and a stack of filled lanes. For each lookback, the
 * linear-regression slope of the close is divided by the close and compared with its own 5-bar
 * average, and a 0/1 flag records whether it was more recently above than below that average. The
 * ten flags are summed into a 0–100 score with a 3-bar average, and each flag also colours one
 * 10-unit strip between the fixed levels 100 and 0. Run does all of this in one pass and returns
 * the plotted series in a FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Overrides Run, LongName and Description from FormulaBase and keeps no fields of its own, so
    /// every series is rebuilt from the data provider on each Run call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v1_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Empty constructor; there is no state to prepare before Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v1_5_Thru_50()
        {
        }

        /// <summary>
        /// Returns 42 series: Total and TotalA first, then four per lookback in ascending order
        /// (two track lines and two fills). The Long/Short flags and the eleven band levels are
        /// computed here but reach the package only through Total and the tracks built from them.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before C is first read, since C and the series functions are
            // base-class members that work on the current data.
            DataProvider = DP;
            // Dividing the slope by the close turns it into a change per bar relative to price, so
            // lookbacks and instruments at different price levels compare on the same scale.
            FormulaData var = SLOPELR(C, 5) / C;
            var.Name = "Var5";
            // A5 and B5 can never both hold on one bar, and both are false on a bar where var
            // exactly equals its 5-bar average.
            FormulaData A5 = var > MA(var, 5);
            A5.Name = "A5";
            FormulaData B5 = var < MA(var, 5);
            B5.Name = "B5";
            // Long5 is 1 where A5 held more recently than B5. Example: A5 last true 2 bars ago and
            // B5 last true 6 bars ago gives 2 < 6, so Long5 = 1 and Short5 = 0.
            FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Mirror of Long5. Because A5 and B5 never fall on the same bar, the two counts differ
            // wherever both have occurred, so exactly one of Long5 and Short5 is 1 there.
            FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The same block repeats for lookbacks 10 through 50. Only the SLOPELR length changes;
            // the comparison average stays at 5 bars in every block.
            FormulaData var2 = SLOPELR(C, 10)/C;
            var2.Name = "Var10";
            FormulaData A10 = var2 > MA(var2, 5);
            A10.Name = "A10";
            FormulaData B10 = var2 < MA(var2, 5);
            B10.Name = "B10";
            FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData var3 = SLOPELR(C, 15) / C;
            var3.Name = "Var15";
            FormulaData A15 = var3 > MA(var3, 5);
            A15.Name = "A15";
            FormulaData B15 = var3 < MA(var3, 5);
            B15.Name = "B15";
            FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData var4 = SLOPELR(C, 20)/C;
            var4.Name = "Var20";
            FormulaData A20 = var4 > MA(var4, 5);
            A20.Name = "A20";
            FormulaData B20 = var4 < MA(var4, 5);
            B20.Name = "B20";
            FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData var5 = SLOPELR(C, 25)/C;
            var5.Name = "Var25";
            FormulaData A25 = var5 > MA(var5, 5);
            A25.Name = "A25";
            FormulaData B25 = var5 < MA(var5, 5);
            B25.Name = "B25";
            FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData var6 = SLOPELR(C, 30)/C;
            var6.Name = "Var30";
            FormulaData A30 = var6 > MA(var6, 5);
            A30.Name = "A30";
            FormulaData B30 = var6 < MA(var6, 5);
            B30.Name = "B30";
            FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData var7 = SLOPELR(C, 35)/C;
            var7.Name = "Var35";
            FormulaData A35 = var7 > MA(var7, 5);
            A35.Name = "A35";
            FormulaData B35 = var7 < MA(var7, 5);
            B35.Name = "B35";
            FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData var8 = SLOPELR(C, 40)/C;
            var8.Name = "Var40";
            FormulaData A40 = var8 > MA(var8, 5);
            A40.Name = "A40";
            FormulaData B40 = var8 < MA(var8, 5);
            B40.Name = "B40";
            FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData var9 = SLOPELR(C, 45)/C;
            var9.Name = "Var45";
            FormulaData A45 = var9 > MA(var9, 5);
            A45.Name = "A45";
            FormulaData B45 = var9 < MA(var9, 5);
            B45.Name = "B45";
            FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData var10 = SLOPELR(C, 50)/C;
            var10.Name = "Var50";
            FormulaData A50 = var10 > MA(var10, 5);
            A50.Name = "A50";
            FormulaData B50 = var10 < MA(var10, 5);
            B50.Name = "B50";
            FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long flag is 0 or 1, so Total runs from 0 to 100 in steps of 10. Example: seven
            // long lookbacks give 7 × 10 = 70. The Short flags play no part in the score.
            FormulaData Total = ((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // 3-bar average of Total, so it lags the raw score and smooths single-bar jumps of 10
            // or more.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constant series, so the band levels built from them
            // are the same on every bar.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // BandWidth = (110 − 0) / 11 = 10. Changing any of the three constants rescales every
            // band below.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Stepping down by BandWidth gives band1 = 100, band2 = 90 and so on down to band11 =
            // 0. That makes ten 10-unit lanes, which line up with the same 0–100 range as Total.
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
            // The lane for lookback 5 spans band1 and band2. When Long5 is 1, track1 takes the
            // upper level 100 and track2 the lower level 90; otherwise the two swap. The lane
            // therefore always covers the same 90–100 strip, and only which track holds which edge
            // changes.
            FormulaData track1_Long5 = (IF(Long5 == 1, band1, band2));
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = (IF(Long5 == 1, band2, band1));
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // The two fills use the same pair of tracks under opposite conditions, Long5 == 1 and
            // Long5 == 0. On any bar where Long5 is one of those values, exactly one of the two
            // brushes paints the strip.
            FormulaData x_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            x_Long5.SetAttrs("Brush#70008000");
            FormulaData x1_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            x1_Long5.SetAttrs("Brush#70800000");
            // The next nine blocks repeat the lookback-5 pattern, each one band lower. Lookback 10
            // uses band2/band3 (80–90), and so on down to lookback 50, which uses band10/band11
            // (0–10). Adding a lookback would need an extra band and a wider range.
            FormulaData track1_Long10 = (IF(Long10 == 1, band2, band3));
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = (IF(Long10 == 1, band3, band2));
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            x_Long10.SetAttrs("Brush#70008000");
            FormulaData x1_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            x1_Long10.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 = (IF(Long15 == 1, band3, band4));
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = (IF(Long15 == 1, band4, band3));
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            x_Long15.SetAttrs("Brush#70008000");
            FormulaData x1_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            x1_Long15.SetAttrs("Brush#70800000");
            FormulaData track1_Long20 = (IF(Long20 == 1, band4, band5));
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = (IF(Long20 == 1, band5, band4));
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            x_Long20.SetAttrs("Brush#70008000");
            FormulaData x1_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            x1_Long20.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 = (IF(Long25 == 1, band5, band6));
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = (IF(Long25 == 1, band6, band5));
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            x_Long25.SetAttrs("Brush#70008000");
            FormulaData x1_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            x1_Long25.SetAttrs("Brush#70800000");
            FormulaData track1_Long30 = (IF(Long30 == 1, band6, band7));
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = (IF(Long30 == 1, band7, band6));
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            x_Long30.SetAttrs("Brush#70008000");
            FormulaData x1_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            x1_Long30.SetAttrs("Brush#70800000");
            FormulaData track1_Long35 = (IF(Long35 == 1, band7, band8));
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = (IF(Long35 == 1, band8, band7));
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            x_Long35.SetAttrs("Brush#70008000");
            FormulaData x1_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            x1_Long35.SetAttrs("Brush#70800000");
            FormulaData track1_Long40 = (IF(Long40 == 1, band8, band9));
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = (IF(Long40 == 1, band9, band8));
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            x_Long40.SetAttrs("Brush#70008000");
            FormulaData x1_Long40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            x1_Long40.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 = (IF(Long45 == 1, band9, band10));
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = (IF(Long45 == 1, band10, band9));
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            x_Long45.SetAttrs("Brush#70008000");
            FormulaData x1_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            x1_Long45.SetAttrs("Brush#70800000");
            FormulaData track1_Long50 = (IF(Long50 == 1, band10, band11));
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = (IF(Long50 == 1, band11, band10));
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData x_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            x_Long50.SetAttrs("Brush#70008000");
            FormulaData x1_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            x1_Long50.SetAttrs("Brush#70800000");
            // Text display is turned off for all twenty track series. The fills, Total and TotalA
            // are not touched by these calls.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);
            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);
            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);
            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);
            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);
            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);
            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);
            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);
            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);

            // The lanes are listed in the same order as the bands, top to bottom. The bands, the
            // Long and Short flags and the slope series are not in this array; they appear only
            // through the tracks and Total built from them.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, x_Long5, x1_Long5, track1_Long10, track2_Long10, x_Long10, x1_Long10, track1_Long15, track2_Long15, x_Long15, x1_Long15, track1_Long20, track2_Long20, x_Long20, x1_Long20, track1_Long25, track2_Long25, x_Long25, x1_Long25, track1_Long30, track2_Long30, x_Long30, x1_Long30, track1_Long35, track2_Long35, x_Long35, x1_Long35, track1_Long40, track2_Long40, x_Long40, x1_Long40, track1_Long45, track2_Long45, x_Long45, x1_Long45, track1_Long50, track2_Long50, x_Long50, x1_Long50 }, "");
        }

        /// <summary>
        /// Fixed display name, independent of the lookbacks and band settings inside Run.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// No description text is supplied.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
