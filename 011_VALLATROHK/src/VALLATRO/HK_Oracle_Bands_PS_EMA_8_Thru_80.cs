/*
 * Builds a chart study that measures how many of ten exponential moving averages of the series C
 * are trending up, using periods 8, 16, 24 and so on up to 80. For each period, Run flags the bars
 * where the average's latest rise is more recent than its latest fall. It adds the ten flags into
 * a 0–100 score and also produces a smoothed copy of that score. It then draws one horizontal
 * strip per period on a fixed 0–110 scale. Each strip is a pair of line series whose order flips
 * with the flag, plus two region fills driven by that same flag. All output comes from one call to
 * Run after the data provider is assigned, and the class declares no fields of its own.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    namespace LANDERA
    {
        /// <summary>
        /// Places the study under the LANDERA category.
        /// </summary>
        [UserCategory("LANDERA")]
        public class HK_Oracle_Bands_PS_EMA_8_Thru_80 : FormulaBase
        {
            /// <summary>
            /// The constructor is empty because every period, scale limit and colour is fixed
            /// inside Run rather than passed in.
            /// </summary>
            public HK_Oracle_Bands_PS_EMA_8_Thru_80()
            {
            }

            /// <summary>
            /// Works on whole series rather than looping over bars: each EMA, REF and BARSSINCE
            /// call yields a FormulaData series, and the overloaded operators combine those series
            /// bar by bar.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {
                // This assignment has to come first, because the EMA, REF and BARSSINCE calls
                // below read their data through this provider.
                base.DataProvider = DP;

                // REF(..., 1) shifts the 8-period EMA back one bar, so A5 holds on bars where the
                // average is strictly higher than on the bar before.
                FormulaData A5 = EMA(C, 8) > REF(EMA(C, 8), 1);
                A5.Name = "A5";
                // B5 is the strict opposite test. On a bar where the EMA is unchanged, neither A5
                // nor B5 holds, so a flat bar resets neither count below.
                FormulaData B5 = EMA(C, 8) < REF(EMA(C, 8), 1);
                B5.Name = "B5";
                // BARSSINCE measures how long ago each kind of move last happened. If the EMA last
                // rose 2 bars ago and last fell 5 bars ago, then 2 < 5 and Long5 is 1. A flat bar
                // adds one to both counts, so the previous direction carries forward.
                FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
                Long5.Name = "Long5";
                Long5.SetAttrs("ColorGreen");
                // Short5 is the mirror test. It and Long5 cannot both be 1, and both are 0 only on
                // bars where the two counts are equal.
                FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
                Short5.Name = "Short5";
                Short5.SetAttrs("ColorRed");
                // The same four-step block repeats for each further period. The number in each
                // name is not the EMA period: A10 uses 16, A15 uses 24, and A50 uses 80.
                FormulaData A10 = EMA(C, 16) > REF(EMA(C, 16), 1);
                A10.Name = "A10";
                FormulaData B10 = EMA(C, 16) < REF(EMA(C, 16), 1);
                B10.Name = "B10";
                FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
                Long10.Name = "Long10";
                Long10.SetAttrs("ColorGreen");
                FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
                Short10.Name = "Short10";
                Short10.SetAttrs("ColorRed");
                // The 24-period block feeds the third strip from the top, between band3 and band4.
                FormulaData A15 = EMA(C, 24) > REF(EMA(C, 24), 1);
                A15.Name = "A15";
                FormulaData B15 = EMA(C, 24) < REF(EMA(C, 24), 1);
                B15.Name = "B15";
                FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
                Long15.Name = "Long15";
                Long15.SetAttrs("ColorGreen");
                FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
                Short15.Name = "Short15";
                Short15.SetAttrs("ColorRed");
                FormulaData A20 = EMA(C, 32) > REF(EMA(C, 32), 1);
                A20.Name = "A20";
                FormulaData B20 = EMA(C, 32) < REF(EMA(C, 32), 1);
                B20.Name = "B20";
                FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
                Long20.Name = "Long20";
                Long20.SetAttrs("ColorGreen");
                FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
                Short20.Name = "Short20";
                Short20.SetAttrs("ColorRed");
                FormulaData A25 = EMA(C, 40) > REF(EMA(C, 40), 1);
                A25.Name = "A25";
                FormulaData B25 = EMA(C, 40) < REF(EMA(C, 40), 1);
                B25.Name = "B25";
                FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
                Long25.Name = "Long25";
                Long25.SetAttrs("ColorGreen");
                FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
                Short25.Name = "Short25";
                Short25.SetAttrs("ColorRed");
                FormulaData A30 = EMA(C, 48) > REF(EMA(C, 48), 1);
                A30.Name = "A30";
                FormulaData B30 = EMA(C, 48) < REF(EMA(C, 48), 1);
                B30.Name = "B30";
                FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
                Long30.Name = "Long30";
                Long30.SetAttrs("ColorGreen");
                FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
                Short30.Name = "Short30";
                Short30.SetAttrs("ColorRed");
                FormulaData A35 = EMA(C, 56) > REF(EMA(C, 56), 1);
                A35.Name = "A35";
                FormulaData B35 = EMA(C, 56) < REF(EMA(C, 56), 1);
                B35.Name = "B35";
                FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
                Long35.Name = "Long35";
                Long35.SetAttrs("ColorGreen");
                FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
                Short35.Name = "Short35";
                Short35.SetAttrs("ColorRed");
                FormulaData A40 = EMA(C, 64) > REF(EMA(C, 64), 1);
                A40.Name = "A40";
                FormulaData B40 = EMA(C, 64) < REF(EMA(C, 64), 1);
                B40.Name = "B40";
                FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
                Long40.Name = "Long40";
                Long40.SetAttrs("ColorGreen");
                FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
                Short40.Name = "Short40";
                Short40.SetAttrs("ColorRed");
                FormulaData A45 = EMA(C, 72) > REF(EMA(C, 72), 1);
                A45.Name = "A45";
                FormulaData B45 = EMA(C, 72) < REF(EMA(C, 72), 1);
                B45.Name = "B45";
                FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
                Long45.Name = "Long45";
                Long45.SetAttrs("ColorGreen");
                FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
                Short45.Name = "Short45";
                Short45.SetAttrs("ColorRed");
                // The last block uses the slowest average, period 80. Its Long50 flag drives the
                // bottom strip.
                FormulaData A50 = EMA(C, 80) > REF(EMA(C, 80), 1);
                A50.Name = "A50";
                FormulaData B50 = EMA(C, 80) < REF(EMA(C, 80), 1);
                B50.Name = "B50";
                FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
                Long50.Name = "Long50";
                Long50.SetAttrs("ColorGreen");
                FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
                Short50.Name = "Short50";
                Short50.SetAttrs("ColorRed");
                // Each Long flag counts as 0 or 1, and multiplying by 10 spreads the count over 0
                // to 100. Seven rising averages give 70, and all ten give 100. The Short flags are
                // not summed, so an average that is falling and one with no clear direction both
                // add nothing.
                FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
                Total.Name = "Total";
                Total.SetAttrs("Width2,ColorBlack");
                // TotalA averages Total over the current bar and the two before it. Scores of 70,
                // 80 and 90 give 80, so TotalA moves more smoothly than Total and trails it.
                FormulaData TotalA = MA(Total, 3);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width2,ColorRed");
                // width is the number of equal slices the fixed scale is cut into: one strip for
                // each of the ten periods, plus one spare slice at the top.
                FormulaData width = 11;
                width.Name = "width";
                // lowest and highest bound the scale that Total and the strips share. Setting
                // highest to 110 leaves one slice of headroom above Total's maximum of 100.
                FormulaData lowest = 0;
                lowest.Name = "lowest";
                FormulaData highest = 110;
                highest.Name = "highest";
                // (110 - 0) / 11 = 10, so each slice is 10 units tall. Changing width, lowest or
                // highest moves every band line at once.
                FormulaData BandWidth = (highest - lowest) / width;
                BandWidth.Name = "BandWidth";
                // band1 sits one BandWidth under highest, at 100. Each later band steps down
                // another 10: band2 = 90, band5 = 60, and band11 = 0, which equals lowest. Eleven
                // lines bound the ten strips, and the slice from 100 to 110 holds no strip.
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
                // Strip i lies between band i and band i+1, so the 8-period strip spans 90 to 100.
                // When Long5 is 1, track1 takes the upper band and track2 the lower one; otherwise
                // the two swap. The pair always covers the same strip, but which line is on top
                // follows the flag.
                FormulaData track1_Long5 = IF(Long5 == 1, band1, band2);
                track1_Long5.Name = "track1_Long5";
                track1_Long5.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long5 = IF(Long5 == 1, band2, band1);
                track2_Long5.Name = "track2_Long5";
                track2_Long5.SetAttrs(" width2,ColorBlack");
                // FILLRGN shades between the two track lines only on bars where its condition
                // holds. This fill applies its brush where Long5 is 1.
                FormulaData track1_Long5a = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
                track1_Long5a.SetAttrs("Brush#70008000");
                // This complementary fill covers bars where Long5 is 0 with a different brush.
                // Those bars include both Short5 bars and bars where both flags are 0, so each bar
                // of the strip receives one of the two fills.
                FormulaData track1_Long5a1 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
                track1_Long5a1.SetAttrs("Brush#70800000");
                // The 16-period strip is built the same way, one level lower, between band2 at 90
                // and band3 at 80. Each later block shifts down by one more band.
                FormulaData track1_Long10 = IF(Long10 == 1, band2, band3);
                track1_Long10.Name = "track1_Long10";
                track1_Long10.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long10 = IF(Long10 == 1, band3, band2);
                track2_Long10.Name = "track2_Long10";
                track2_Long10.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long10a = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
                track1_Long10a.SetAttrs("Brush#70008000");
                FormulaData track1_Long10a1 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
                track1_Long10a1.SetAttrs("Brush#70800000");
                FormulaData track1_Long15 = IF(Long15 == 1, band3, band4);
                track1_Long15.Name = "track1_Long15";
                track1_Long15.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long15 = IF(Long15 == 1, band4, band3);
                track2_Long15.Name = "track2_Long15";
                track2_Long15.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long15a = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
                track1_Long15a.SetAttrs("Brush#70008000");
                FormulaData track1_Long15a1 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
                track1_Long15a1.SetAttrs("Brush#70800000");
                FormulaData track1_Long20 = IF(Long20 == 1, band4, band5);
                track1_Long20.Name = "track1_Long20";
                track1_Long20.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long20 = IF(Long20 == 1, band5, band4);
                track2_Long20.Name = "track2_Long20";
                track2_Long20.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long20a = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
                track1_Long20a.SetAttrs("Brush#70008000");
                FormulaData track1_Long20a1 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
                track1_Long20a1.SetAttrs("Brush#70800000");
                FormulaData track1_Long25 = IF(Long25 == 1, band5, band6);
                track1_Long25.Name = "track1_Long25";
                track1_Long25.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long25 = IF(Long25 == 1, band6, band5);
                track2_Long25.Name = "track2_Long25";
                track2_Long25.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long25a = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
                track1_Long25a.SetAttrs("Brush#70008000");
                FormulaData track1_Long25a1 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
                track1_Long25a1.SetAttrs("Brush#70800000");
                FormulaData track1_Long30 = IF(Long30 == 1, band6, band7);
                track1_Long30.Name = "track1_Long30";
                track1_Long30.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long30 = IF(Long30 == 1, band7, band6);
                track2_Long30.Name = "track2_Long30";
                track2_Long30.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long30a = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
                track1_Long30a.SetAttrs("Brush#70008000");
                FormulaData track1_Long30a1 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
                track1_Long30a1.SetAttrs("Brush#70800000");
                FormulaData track1_Long35 = IF(Long35 == 1, band7, band8);
                track1_Long35.Name = "track1_Long35";
                track1_Long35.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long35 = IF(Long35 == 1, band8, band7);
                track2_Long35.Name = "track2_Long35";
                track2_Long35.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long35a = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
                track1_Long35a.SetAttrs("Brush#70008000");
                FormulaData track1_Long35a1 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
                track1_Long35a1.SetAttrs("Brush#70800000");
                FormulaData track1_Long40 = IF(Long40 == 1, band8, band9);
                track1_Long40.Name = "track1_Long40";
                track1_Long40.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long40 = IF(Long40 == 1, band9, band8);
                track2_Long40.Name = "track2_Long40";
                track2_Long40.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long40a = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
                track1_Long40a.SetAttrs("Brush#70008000");
                FormulaData track1_Long40a1 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
                track1_Long40a1.SetAttrs("Brush#70800000");
                FormulaData track1_Long45 = IF(Long45 == 1, band9, band10);
                track1_Long45.Name = "track1_Long45";
                track1_Long45.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long45 = IF(Long45 == 1, band10, band9);
                track2_Long45.Name = "track2_Long45";
                track2_Long45.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long45a = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
                track1_Long45a.SetAttrs("Brush#70008000");
                FormulaData track1_Long45a1 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
                track1_Long45a1.SetAttrs("Brush#70800000");
                // The bottom strip, for period 80, runs from band10 at 10 down to band11 at 0.
                FormulaData track1_Long50 = IF(Long50 == 1, band10, band11);
                track1_Long50.Name = "track1_Long50";
                track1_Long50.SetAttrs(" width2,ColorBlack");
                FormulaData track2_Long50 = IF(Long50 == 1, band11, band10);
                track2_Long50.Name = "track2_Long50";
                track2_Long50.SetAttrs(" width2,ColorBlack");
                FormulaData track1_Long50a = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
                track1_Long50a.SetAttrs("Brush#70008000");
                FormulaData track1_Long50a1 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
                track1_Long50a1.SetAttrs("Brush#70800000");
                // Hides the text output of all twenty track lines. Total, TotalA and the fill
                // series are not listed, so they keep their default text settings.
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
                // Only the series in this array are returned. The order is Total, then TotalA,
                // then four series per period, running from the top strip to the bottom: the two
                // track lines followed by the fill for flag 1 and the fill for flag 0. The A, B,
                // Long, Short and band series are inputs to these and do not appear in the array.
                return new FormulaPackage(new FormulaData[]
                {
                            Total,
                            TotalA,
                            track1_Long5,
                            track2_Long5,
                            track1_Long5a,
                            track1_Long5a1,
                            track1_Long10,
                            track2_Long10,
                            track1_Long10a,
                            track1_Long10a1,
                            track1_Long15,
                            track2_Long15,
                            track1_Long15a,
                            track1_Long15a1,
                            track1_Long20,
                            track2_Long20,
                            track1_Long20a,
                            track1_Long20a1,
                            track1_Long25,
                            track2_Long25,
                            track1_Long25a,
                            track1_Long25a1,
                            track1_Long30,
                            track2_Long30,
                            track1_Long30a,
                            track1_Long30a1,
                            track1_Long35,
                            track2_Long35,
                            track1_Long35a,
                            track1_Long35a1,
                            track1_Long40,
                            track2_Long40,
                            track1_Long40a,
                            track1_Long40a1,
                            track1_Long45,
                            track2_Long45,
                            track1_Long45a,
                            track1_Long45a1,
                            track1_Long50,
                            track2_Long50,
                            track1_Long50a,
                            track1_Long50a1
                }, "");

            }

            #region 下面请勿改动

            /// <summary>
            /// Supplies the fixed display title of the study.
            /// </summary>
            public override string LongName
            {
                get
                {
                    return "Bands";
                }
            }

            /// <summary>
            /// Returns an empty string, so the study carries no descriptive text.
            /// </summary>
            public override string Description
            {
                get
                {
                    return "";
                }
            }

            #endregion
        }
    }
}
