/*
 * Computes ten binary trend flags for C and draws them as a stacked ribbon of ten coloured strips
 * on a fixed 0 to 110 grid, along with a line that counts the flags. Each flag compares C with WMA
 * at three lengths. Run first builds eleven band levels, then the flags, then, for each flag, a
 * pair of track lines and two fill regions covering the strip between two neighbouring bands. The
 * total and its MA are returned in one FormulaPackage, followed by the tracks and regions from the
 * longest set to the shortest.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// The class holds no fields, so all state is local to Run, and each call builds and returns a
    /// new package.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Osc_Wilders_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Osc_Wilders_5_Thru_50()
          : base()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, so every expression below that uses C and the
            // indicator functions is created after the provider is set.
            DataProvider = DP;
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // bandwidth = (110 - 0) / 11 = 10, so the bands sit exactly 10 apart. If width, lowest
            // or highest change, every strip moves, and the 0 to 100 total line no longer matches
            // the band levels.
            FormulaData bandwidth = (highest - lowest) / width;
            bandwidth.Name = "BandWidth";
            // Each band is the one above it minus bandwidth, giving 100, 90, ... down to 0.
            // Neighbouring pairs bound the ten strips: band1 and band2 hold the 50 set at the top,
            // and band10 and band11 hold the 5 set at the bottom.
            FormulaData band1 = highest - bandwidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandwidth;
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandwidth;
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandwidth;
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandwidth;
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandwidth;
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandwidth;
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandwidth;
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandwidth;
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandwidth;
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - bandwidth;
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each flag blends C minus WMA at lengths n, n+5 and n+10 with weights 1, 2 and 3,
            // divides by 6, and is 1 when the blend is zero or above, else 0. For example, if the
            // three differences for a5 are 2, -1 and -0.5, the blend is (2 - 2 - 1.5) / 6 ≈ -0.25,
            // so a5 = 0. The longest set, a50, uses lengths 50, 55 and 60.
            FormulaData a5 = IF((C - WMA(C, 5) + 2 * (C - WMA(C, 10)) + 3 * (C - WMA(C, 15))) / 6 >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a10 = IF((C - WMA(C, 10) + 2 * (C - WMA(C, 15)) + 3 * (C - WMA(C, 20))) / 6 >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a15 = IF((C - WMA(C, 15) + 2 * (C - WMA(C, 20)) + 3 * (C - WMA(C, 25))) / 6 >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a20 = IF((C - WMA(C, 20) + 2 * (C - WMA(C, 25)) + 3 * (C - WMA(C, 30))) / 6 >= 0, 1, 0);
            a20.Name = "A20";
            FormulaData a25 = IF((C - WMA(C, 25) + 2 * (C - WMA(C, 30)) + 3 * (C - WMA(C, 35))) / 6 >= 0, 1, 0);
            a25.Name = "A25";
            FormulaData a30 = IF((C - WMA(C, 30) + 2 * (C - WMA(C, 35)) + 3 * (C - WMA(C, 40))) / 6 >= 0, 1, 0);
            a30.Name = "A30";
            FormulaData a35 = IF((C - WMA(C, 35) + 2 * (C - WMA(C, 40)) + 3 * (C - WMA(C, 45))) / 6 >= 0, 1, 0);
            a35.Name = "A35";
            FormulaData a40 = IF((C - WMA(C, 40) + 2 * (C - WMA(C, 45)) + 3 * (C - WMA(C, 50))) / 6 >= 0, 1, 0);
            a40.Name = "A40";
            FormulaData a45 = IF((C - WMA(C, 45) + 2 * (C - WMA(C, 50)) + 3 * (C - WMA(C, 55))) / 6 >= 0, 1, 0);
            a45.Name = "A45";
            FormulaData a50 = IF((C - WMA(C, 50) + 2 * (C - WMA(C, 55)) + 3 * (C - WMA(C, 60))) / 6 >= 0, 1, 0);
            a50.Name = "A50";
            // Counts the flags that are 1 and multiplies by 10, giving 0 to 100 in steps of 10,
            // the same scale as the band levels. Seven flags at 1 give 70.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total";total.SetAttrs("Width3,ColorBlack");
            // TotalA is total passed through MA with 3, drawn in red over the thicker black total
            // line.
            FormulaData totA = MA(total, 3);
            totA.Name = "TotalA";totA.SetAttrs("Width3,ColorRed");

            // When a50 is 1, track1 takes the upper band and track2 the lower; when it is 0 they
            // swap. The pair therefore always spans the same strip, 90 to 100, and only which of
            // the two lines is on top changes.
            FormulaData track1_AR50 = IF(a50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(a50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");

            // Both regions use the same two tracks and differ only in condition and brush. Because
            // a50 is only ever 1 or 0, exactly one of the two conditions holds on any bar.
            FormulaData buyRGN_AR50 = FILLRGN(a50 == 1, track1_AR50, track2_AR50);buyRGN_AR50.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR50 = FILLRGN(a50 == 0, track1_AR50, track2_AR50);sellRGN_AR50.SetAttrs("Brush#70800000");

            // Same pattern one strip lower, 80 to 90, for a45. Each later group moves down by one
            // band.
            FormulaData track1_AR45 = IF(a45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(a45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR45 = FILLRGN(a45 == 1, track1_AR45, track2_AR45);buyRGN_AR45.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR45 = FILLRGN(a45 == 0, track1_AR45, track2_AR45);sellRGN_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(a40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(a40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR40 = FILLRGN(a40 == 1, track1_AR40, track2_AR40);buyRGN_AR40.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR40 = FILLRGN(a40 == 0, track1_AR40, track2_AR40);sellRGN_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(a35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(a35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR35 = FILLRGN(a35 == 1, track1_AR35, track2_AR35);buyRGN_AR35.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR35 = FILLRGN(a35 == 0, track1_AR35, track2_AR35);sellRGN_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(a30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(a30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR30 = FILLRGN(a30 == 1, track1_AR30, track2_AR30);buyRGN_AR30.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR30 = FILLRGN(a30 == 0, track1_AR30, track2_AR30);sellRGN_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(a25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(a25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR25 = FILLRGN(a25 == 1, track1_AR25, track2_AR25);buyRGN_AR25.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR25 = FILLRGN(a25 == 0, track1_AR25, track2_AR25);sellRGN_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(a20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(a20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR20 = FILLRGN(a20 == 1, track1_AR20, track2_AR20);buyRGN_AR20.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR20 = FILLRGN(a20 == 0, track1_AR20, track2_AR20);sellRGN_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(a15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(a15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR15 = FILLRGN(a15 == 1, track1_AR15, track2_AR15);buyRGN_AR15.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR15 = FILLRGN(a15 == 0, track1_AR15, track2_AR15);sellRGN_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(a10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(a10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR10 = FILLRGN(a10 == 1, track1_AR10, track2_AR10);buyRGN_AR10.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR10 = FILLRGN(a10 == 0, track1_AR10, track2_AR10);sellRGN_AR10.SetAttrs("Brush#70800000");

            // The lowest strip, band10 to band11 (10 down to 0), belongs to the shortest set,
            // whose lengths are 5, 10 and 15.
            FormulaData track1_AR5 = IF(a5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(a5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData buyRGN_AR5 = FILLRGN(a5 == 1, track1_AR5, track2_AR5);buyRGN_AR5.SetAttrs("Brush#70008000");
            FormulaData sellRGN_AR5 = FILLRGN(a5 == 0, track1_AR5, track2_AR5);sellRGN_AR5.SetAttrs("Brush#70800000");

            // Only the twenty track series are passed here; the total line, TotalA and the twenty
            // fill regions are left as they are.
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
            // The array holds total, TotalA, then four series per flag from a50 down to a5, which
            // is the same top-to-bottom order as the strips. The second argument is an empty
            // string.
            return new FormulaPackage(new[] { total, totA, 
                                              track1_AR50,track2_AR50,buyRGN_AR50,sellRGN_AR50,
                                              track1_AR45,track2_AR45,buyRGN_AR45,sellRGN_AR45,
                                              track1_AR40,track2_AR40,buyRGN_AR40,sellRGN_AR40,
                                              track1_AR35,track2_AR35,buyRGN_AR35,sellRGN_AR35,
                                              track1_AR30,track2_AR30,buyRGN_AR30,sellRGN_AR30,
                                              track1_AR25,track2_AR25,buyRGN_AR25,sellRGN_AR25,
                                              track1_AR20,track2_AR20,buyRGN_AR20,sellRGN_AR20,
                                              track1_AR15,track2_AR15,buyRGN_AR15,sellRGN_AR15,
                                              track1_AR10,track2_AR10,buyRGN_AR10,sellRGN_AR10,
                                              track1_AR5,track2_AR5,buyRGN_AR5,sellRGN_AR5}, "");
        }

        /// <summary>
        /// LongName returns the fixed text "Bands" and Description returns an empty string; neither
        /// depends on the data that Run computes.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
