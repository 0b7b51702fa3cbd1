namespace VALLATRO
{
    namespace LANDERA
    {
        using JalveVel.Edge.Scripting;
        using JalveVel.Edge.Scripting.DataProvider;


        /// <summary>
        /// Run is the only member with logic; the constructor keeps no state, and every series is a
        /// local of a single Run call.
        /// </summary>
        [JalveVel.Edge.UserCategory("LANDERA")]
        public class HK_Oracle_Bands_Connors_RSI_7_Thru_70 : JalveVel.Edge.Scripting.FormulaBase
        {
            /// <summary>
            /// Empty: nothing needs setting up before Run is called.
            /// </summary>
            public HK_Oracle_Bands_Connors_RSI_7_Thru_70()
            { }

            /// <summary>
            /// Builds series in dependency order: RSI parts, then averages, then 0/1 flags, then
            /// band levels, then tracks and fills. Each local must be declared before a later line
            /// uses it, so a block cannot be moved above its inputs.
            /// </summary>
            public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
            {
                // Assigned before the first series line, so every call below runs with DP already
                // in place.
                this.DataProvider = DP;
                // The numeric suffix of each RSIn is not its period: the suffix steps 5, 10, …, 50
                // while the period steps 7, 14, …, 70. The averages below pair series by suffix
                // order, not by period.
                FormulaData RSI5 = RSI(C, 7);
                RSI5.Name = "RSI5";

                // RSISTREAK periods run 3, then 7 through 63 in steps of 7. Each RSISTREAK is
                // paired with the RSI one step longer, e.g. RSISTREAK5 (period 7) goes with RSI10
                // (period 14).
                FormulaData RSISTREAK3 = RSI(STREAK(C), 3);
                RSISTREAK3.Name = "RSISTREAK3";

                FormulaData RSI10 = RSI(C, 14);
                RSI10.Name = "RSI10";

                FormulaData RSISTREAK5 = RSI(STREAK(C), 7);
                RSISTREAK5.Name = "RSISTREAK5";

                FormulaData RSI15 = RSI(C, 21);
                RSI15.Name = "RSI15";

                FormulaData RSISTREAK10 = RSI(STREAK(C), 14);
                RSISTREAK10.Name = "RSISTREAK10";

                FormulaData RSI20 = RSI(C, 28);
                RSI20.Name = "RSI20";

                FormulaData RSISTREAK15 = RSI(STREAK(C), 21);
                RSISTREAK15.Name = "RSISTREAK15";

                FormulaData RSI25 = RSI(C, 35);
                RSI25.Name = "RSI25";

                FormulaData RSISTREAK20 = RSI(STREAK(C), 28);
                RSISTREAK20.Name = "RSISTREAK20";

                FormulaData RSI30 = RSI(C, 42);
                RSI30.Name = "RSI30";

                FormulaData RSISTREAK25 = RSI(STREAK(C), 35);
                RSISTREAK25.Name = "RSISTREAK25";

                FormulaData RSI35 = RSI(C, 49);
                RSI35.Name = "RSI35";

                FormulaData RSISTREAK30 = RSI(STREAK(C), 42);
                RSISTREAK30.Name = "RSISTREAK30";

                FormulaData RSI40 = RSI(C, 56);
                RSI40.Name = "RSI40";

                FormulaData RSISTREAK35 = RSI(STREAK(C), 49);
                RSISTREAK35.Name = "RSISTREAK35";

                FormulaData RSI45 = RSI(C, 63);
                RSI45.Name = "RSI45";

                FormulaData RSISTREAK40 = RSI(STREAK(C), 56);
                RSISTREAK40.Name = "RSISTREAK40";

                FormulaData RSI50 = RSI(C, 70);
                RSI50.Name = "RSI50";

                FormulaData RSISTREAK45 = RSI(STREAK(C), 63);
                RSISTREAK45.Name = "RSISTREAK45";

                // Percent change from the previous bar, divided by the previous value: 50 to 51
                // gives 100 * 1 / 50 = 2.
                FormulaData PCTCHG = (100 * (C - REF(C, 1))) / REF(C, 1);
                PCTCHG.Name = "PCTCHG";

                // One PRANK over 100 bars is shared by all ten averages, so only the RSI pair
                // differs from row to row.
                FormulaData PRANK = PCTRANK(PCTCHG, 100);
                PRANK.Name = "PRANK";

                // Plain mean of three parts: 60, 40 and 80 give 180 / 3 = 60. All ten CONNORSRSI
                // series use this same form with their own RSI pair.
                FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / 3;
                CONNORSRSI5.Name = "CONNORSRSI5";

                FormulaData CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK) / 3;
                CONNORSRSI10.Name = "CONNORSRSI10";

                FormulaData CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK) / 3;
                CONNORSRSI15.Name = "CONNORSRSI15";

                FormulaData CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK) / 3;
                CONNORSRSI20.Name = "CONNORSRSI20";

                FormulaData CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK) / 3;
                CONNORSRSI25.Name = "CONNORSRSI25";

                FormulaData CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK) / 3;
                CONNORSRSI30.Name = "CONNORSRSI30";

                FormulaData CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK) / 3;
                CONNORSRSI35.Name = "CONNORSRSI35";

                FormulaData CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK) / 3;
                CONNORSRSI40.Name = "CONNORSRSI40";

                FormulaData CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK) / 3;
                CONNORSRSI45.Name = "CONNORSRSI45";

                // The longest pair: RSI50 (period 70) with RSISTREAK45 (period 63).
                FormulaData CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK) / 3;
                CONNORSRSI50.Name = "CONNORSRSI50";

                // The test is inclusive, so an average of exactly 50 gives 1. Every A series is 0
                // or 1, which keeps Total a multiple of 10 and makes the two fill conditions of
                // each row complementary.
                FormulaData A5 = IF(CONNORSRSI5 >= 50, 1, 0);
                A5.Name = "A5";

                FormulaData A10 = IF(CONNORSRSI10 >= 50, 1, 0);
                A10.Name = "A10";

                FormulaData A15 = IF(CONNORSRSI15 >= 50, 1, 0);
                A15.Name = "A15";

                FormulaData A20 = IF(CONNORSRSI20 >= 50, 1, 0);
                A20.Name = "A20";

                FormulaData A25 = IF(CONNORSRSI25 >= 50, 1, 0);
                A25.Name = "A25";

                FormulaData A30 = IF(CONNORSRSI30 >= 50, 1, 0);
                A30.Name = "A30";

                FormulaData A35 = IF(CONNORSRSI35 >= 50, 1, 0);
                A35.Name = "A35";

                FormulaData A40 = IF(CONNORSRSI40 >= 50, 1, 0);
                A40.Name = "A40";

                FormulaData A45 = IF(CONNORSRSI45 >= 50, 1, 0);
                A45.Name = "A45";

                FormulaData A50 = IF(CONNORSRSI50 >= 50, 1, 0);
                A50.Name = "A50";

                // width is the number of rows the 0–110 span is cut into: (110 - 0) / 11 gives a
                // BandWidth of 10.
                FormulaData width = 11;
                width.Name = "width";

                FormulaData lowest = 0;
                lowest.Name = "lowest";

                FormulaData highest = 110;
                highest.Name = "highest";

                FormulaData BandWidth = (highest - lowest) / width;
                BandWidth.Name = "BandWidth";

                // Each band steps down by BandWidth: band1 = 100, band2 = 90, … band11 = 0. This
                // gives ten 10-unit rows between 100 and 0, and the strip from 100 to 110 stays
                // empty.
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

                // Counts the flags that are set and scales the count to 0–100: seven flags at 1
                // give 7 * 10 = 70, on the same scale as the bands.
                FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");

                // MA of Total over 3 bars, drawn at the same width in a second color so the two
                // lines can be compared.
                FormulaData TotalA = MA(Total, 3);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");

                // The A50 row spans band1 to band2 (100 to 90). Each shorter-period row sits one
                // band lower, ending with A5 between band10 and band11 (10 to 0).
                FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
                track1_AR50.Name = "track1_AR50";
                track1_AR50.SetAttrs("width2,ColorBlack");

                // track2 takes whichever band track1 does not, so the pair always covers the same
                // row and only their order flips. A50 = 1 puts track1 at 100 and track2 at 90; A50
                // = 0 reverses them.
                FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
                track2_AR50.Name = "track2_AR50";
                track2_AR50.SetAttrs("width2,ColorBlack");

                // The two FILLRGN calls test complementary conditions on the same tracks. On any
                // bar only one of them holds, and that one decides which brush fills the row.
                FormulaData AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
                AR50.SetAttrs("Brush#70008000");

                FormulaData AR50r = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
                AR50r.SetAttrs("Brush#70800000");

                // Same pattern one row lower, band2 to band3 (90 to 80). The blocks for A40
                // through A5 repeat it with the next band pair, so a layout change to one row has
                // to be made in all ten blocks.
                FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
                track1_AR45.Name = "track1_AR45";
                track1_AR45.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
                track2_AR45.Name = "track2_AR45";
                track2_AR45.SetAttrs("width2,ColorBlack");

                FormulaData AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
                AR45.SetAttrs("Brush#70008000");

                FormulaData AR45r = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
                AR45r.SetAttrs("Brush#70800000");

                FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
                track1_AR40.Name = "track1_AR40";
                track1_AR40.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
                track2_AR40.Name = "track2_AR40";
                track2_AR40.SetAttrs("width2,ColorBlack");

                FormulaData AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
                AR40.SetAttrs("Brush#70008000");

                FormulaData AR40r = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
                AR40r.SetAttrs("Brush#70800000");

                FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
                track1_AR35.Name = "track1_AR35";
                track1_AR35.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
                track2_AR35.Name = "track2_AR35";
                track2_AR35.SetAttrs("width2,ColorBlack");

                FormulaData AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
                AR35.SetAttrs("Brush#70008000");

                FormulaData AR35r = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
                AR35r.SetAttrs("Brush#70800000");

                FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
                track1_AR30.Name = "track1_AR30";
                track1_AR30.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
                track2_AR30.Name = "track2_AR30";
                track2_AR30.SetAttrs("width2,ColorBlack");

                FormulaData AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
                AR30.SetAttrs("Brush#70008000");

                FormulaData AR30r = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
                AR30r.SetAttrs("Brush#70800000");

                FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
                track1_AR25.Name = "track1_AR25";
                track1_AR25.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
                track2_AR25.Name = "track2_AR25";
                track2_AR25.SetAttrs("width2,ColorBlack");

                FormulaData AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
                AR25.SetAttrs("Brush#70008000");

                FormulaData AR25r = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
                AR25r.SetAttrs("Brush#70800000");

                FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
                track1_AR20.Name = "track1_AR20";
                track1_AR20.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs("width2,ColorBlack");

                FormulaData AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
                AR20.SetAttrs("Brush#70008000");

                FormulaData AR20r = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
                AR20r.SetAttrs("Brush#70800000");

                FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs("width2,ColorBlack");

                FormulaData AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
                AR15.SetAttrs("Brush#70008000");

                FormulaData AR15r = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
                AR15r.SetAttrs("Brush#70800000");

                FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs("width2,ColorBlack");

                FormulaData AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
                AR10.SetAttrs("Brush#70008000");

                FormulaData AR10r = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
                AR10r.SetAttrs("Brush#70800000");

                FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs("width2,ColorBlack");

                FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs("width2,ColorBlack");

                // Bottom row: A5 fills between band10 and band11, from 10 down to 0.
                FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
                AR5.SetAttrs("Brush#70008000");

                FormulaData AR5r = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
                AR5r.SetAttrs("Brush#70800000");

                // Text display is turned off for all twenty track series; the fills and Total are
                // not touched.
                this.SETTEXTVISIBLE(track1_AR5, false);
                this.SETTEXTVISIBLE(track2_AR5, false);
                this.SETTEXTVISIBLE(track1_AR10, false);
                this.SETTEXTVISIBLE(track2_AR10, false);
                this.SETTEXTVISIBLE(track1_AR15, false);
                this.SETTEXTVISIBLE(track2_AR15, false);
                this.SETTEXTVISIBLE(track1_AR20, false);
                this.SETTEXTVISIBLE(track2_AR20, false);
                this.SETTEXTVISIBLE(track1_AR25, false);
                this.SETTEXTVISIBLE(track2_AR25, false);
                this.SETTEXTVISIBLE(track1_AR30, false);
                this.SETTEXTVISIBLE(track2_AR30, false);
                this.SETTEXTVISIBLE(track1_AR35, false);
                this.SETTEXTVISIBLE(track2_AR35, false);
                this.SETTEXTVISIBLE(track1_AR40, false);
                this.SETTEXTVISIBLE(track2_AR40, false);
                this.SETTEXTVISIBLE(track1_AR45, false);
                this.SETTEXTVISIBLE(track2_AR45, false);
                this.SETTEXTVISIBLE(track1_AR50, false);
                this.SETTEXTVISIBLE(track2_AR50, false);

                // Returns 42 series: Total and TotalA first, then four per row from A50 down to
                // A5. The RSI, average, flag and band series are not listed and reach the chart
                // only through these. The second argument is an empty string.
                return new FormulaPackage(
                    new FormulaData[] {
                        Total,
                        TotalA,
                        track1_AR50,
                        track2_AR50,
                        AR50,
                        AR50r,
                        track1_AR45,
                        track2_AR45,
                        AR45,
                        AR45r,
                        track1_AR40,
                        track2_AR40,
                        AR40,
                        AR40r,
                        track1_AR35,
                        track2_AR35,
                        AR35,
                        AR35r,
                        track1_AR30,
                        track2_AR30,
                        AR30,
                        AR30r,
                        track1_AR25,
                        track2_AR25,
                        AR25,
                        AR25r,
                        track1_AR20,
                        track2_AR20,
                        AR20,
                        AR20r,
                        track1_AR15,
                        track2_AR15,
                        AR15,
                        AR15r,
                        track1_AR10,
                        track2_AR10,
                        AR10,
                        AR10r,
                        track1_AR5,
                        track2_AR5,
                        AR5,
                        AR5r,
                    },
                    ""
                );
            }

            /// <summary>
            /// Display name for this formula; Description below returns an empty string.
            /// </summary>
            public override string LongName
            {
                get { return "Bands"; }
            }

            public override string Description
            {
                get { return ""; }
            }
        }
    }
}
