/*
 * Scores price trend over ten lookback lengths and draws the result as a 0–100 line plus a grid of
 * ten filled horizontal strips. For each length n of 6, 12 … 60 bars, Run divides SLOPELR(C, n) by
 * C and compares that ratio with MA of itself over 15 bars. It then turns the two comparisons into
 * a 0/1 series through BARSSINCE. Total adds up the ten 0/1 series and scales the sum to 0–100.
 * Each series also picks the fill for its own 10-unit strip on that same scale, with the 6-bar
 * strip at the top and the 60-bar strip at the bottom. Everything is built inside one Run call and
 * handed back as a single FormulaPackage.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Keeps no fields of its own; every series is a local in Run, so each call rebuilds the whole
    /// output from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_6_Thru_60 : FormulaBase
    {
        /// <summary>
        /// Does nothing; all setup happens at the start of Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v3_6_Thru_60()
        {
        }

        /// <summary>
        /// Builds 42 output series from DP in a fixed pipeline. Ten identical trend blocks come
        /// first, then Total and TotalA, then eleven band levels, then a pair of track lines and
        /// two fills per block. Later stages read the locals of earlier ones, so the blocks must
        /// stay above the code that sums and draws them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so the provider is in place before any of the series calls below run
            // on this instance.
            this.DataProvider = DP;
            // First trend block: the 6-bar SLOPELR value divided by C. Each later block repeats
            // these lines and changes only the bar count, which rises by 6 each time. The name
            // suffix is five sixths of it: Var10 uses 12 bars, Var30 uses 36, and Var50 uses 60.
            FormulaData Var5 = SLOPELR(C, checked(6)) / C;
            Var5.Name = "Var5";
            FormulaData A5;
            // A5 and B5 use strict comparisons against the same MA(Var5, 15) series, so they can
            // never both hold on one bar. On a bar where Var5 equals that series, neither holds.
            A5 = checked(Var5 > MA(Var5, 15));
            A5.Name = "A5";
            FormulaData B5;
            B5 = checked(Var5 < MA(Var5, 15));
            B5.Name = "B5";
            // Long5 compares how far back A5 and B5 were last seen through BARSSINCE. It is 1 when
            // the A5 count is the smaller of the two and 0 otherwise, and the code further down
            // relies on exactly those two values. Short5 is the same test with the comparison
            // reversed.
            FormulaData Long5 = checked(BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = checked(BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Same steps as the 6-bar block with 12 bars. The 15 passed to MA stays fixed in every
            // block; only the SLOPELR length changes.
            FormulaData Var10 = SLOPELR(C, checked(12)) / C;
            Var10.Name = "Var10";
            FormulaData A10;
            A10 = checked(Var10 > MA(Var10, 15));
            A10.Name = "A10";
            FormulaData B10;
            B10 = checked(Var10 < MA(Var10, 15));
            B10.Name = "B10";
            FormulaData Long10 = checked(BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = checked(BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData Var15 = SLOPELR(C, checked(18)) / C;
            Var15.Name = "Var15";
            FormulaData A15;
            A15 = checked(Var15 > MA(Var15, 15));
            A15.Name = "A15";
            FormulaData B15;
            B15 = checked(Var15 < MA(Var15, 15));
            B15.Name = "B15";
            FormulaData Long15 = checked(BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = checked(BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData Var20 = SLOPELR(C, checked(24)) / C;
            Var20.Name = "Var20";
            FormulaData A20;
            A20 = checked(Var20 > MA(Var20, 15));
            A20.Name = "A20";
            FormulaData B20;
            B20 = checked(Var20 < MA(Var20, 15));
            B20.Name = "B20";
            FormulaData Long20 = checked(BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = checked(BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData Var25 = SLOPELR(C, checked(30)) / C;
            Var25.Name = "Var25";
            FormulaData A25;
            A25 = checked(Var25 > MA(Var25, 15));
            A25.Name = "A25";
            FormulaData B25;
            B25 = checked(Var25 < MA(Var25, 15));
            B25.Name = "B25";
            FormulaData Long25 = checked(BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = checked(BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData Var30 = SLOPELR(C, checked(36)) / C;
            Var30.Name = "Var30";
            FormulaData A30;
            A30 = checked(Var30 > MA(Var30, 15));
            A30.Name = "A30";
            FormulaData B30;
            B30 = checked(Var30 < MA(Var30, 15));
            B30.Name = "B30";
            FormulaData Long30 = checked(BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = checked(BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData Var35 = SLOPELR(C, checked(42)) / C;
            Var35.Name = "Var35";
            FormulaData A35;
            A35 = checked(Var35 > MA(Var35, 15));
            A35.Name = "A35";
            FormulaData B35;
            B35 = checked(Var35 < MA(Var35, 15));
            B35.Name = "B35";
            FormulaData Long35 = checked(BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = checked(BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData Var40 = SLOPELR(C, checked(48)) / C;
            Var40.Name = "Var40";
            FormulaData A40;
            A40 = checked(Var40 > MA(Var40, 15));
            A40.Name = "A40";
            FormulaData B40;
            B40 = checked(Var40 < MA(Var40, 15));
            B40.Name = "B40";
            FormulaData Long40 = checked(BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = checked(BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData Var45 = SLOPELR(C, checked(54)) / C;
            Var45.Name = "Var45";
            FormulaData A45;
            A45 = checked(Var45 > MA(Var45, 15));
            A45.Name = "A45";
            FormulaData B45;
            B45 = checked(Var45 < MA(Var45, 15));
            B45.Name = "B45";
            FormulaData Long45 = checked(BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = checked(BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // Last and longest block, with 60 bars. It feeds Long50, which sets the bottom strip
            // drawn between band10 and band11.
            FormulaData Var50 = SLOPELR(C, checked(60)) / C;
            Var50.Name = "Var50";
            FormulaData A50;
            A50 = checked(Var50 > MA(Var50, 15));
            A50.Name = "A50";
            FormulaData B50;
            B50 = checked(Var50 < MA(Var50, 15));
            B50.Name = "B50";
            FormulaData Long50 = checked(BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = checked(BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Adds the ten Long values and multiplies by 10, so the result is ten times the number
            // of blocks whose Long value is 1. For example, if seven of the ten are 1, Total is 7
            // × 10 = 70. With all ten it is 100, and with none it is 0.
            FormulaData Total = checked((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * (FormulaData)10.0);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is MA of Total over 3 bars. It is returned as the second series, right after
            // Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constants that fix the band grid. Changing any of them
            // shifts every band and so every strip below.
            FormulaData width = (FormulaData)11.0;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0.0;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110.0;
            highest.Name = "highest";
            // BandWidth is (110 − 0) / 11 = 10. This matches the step of 10 that each Long value
            // adds to Total, so band levels and Total share one scale.
            FormulaData BandWidth = checked((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // Each band is BandWidth below the one before. band1 is 110 − 10 = 100, band2 is 90,
            // band3 is 80, and so on down to band11 = 0. The chain has to be computed in this
            // order because each line reads the previous band.
            FormulaData band1 = checked(highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = checked(band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = checked(band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = checked(band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = checked(band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = checked(band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = checked(band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = checked(band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = checked(band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = checked(band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // band11 comes out at exactly lowest (0). The eleven levels give the ten strips' upper
            // and lower edges, and neighbouring strips share an edge.
            FormulaData band11 = checked(band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // The two track lines for Long5 always cover the same pair of levels, band1 (100) and
            // band2 (90). Long5 only decides which line sits at which level: when it is 1, track1
            // is at 100 and track2 at 90, and when it is 0 they swap. The shaded strip therefore
            // stays put, while the line order reflects the state.
            FormulaData track1_Long5 = IF(Long5 == 1d, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1d, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // Two FILLRGN calls share the same pair of track lines under opposite conditions,
            // Long5 == 1 and Long5 == 0. Because Long5 only takes those two values, one of the two
            // brushes is chosen on each bar, and that is how the strip shows the state of the
            // 6-bar block.
            FormulaData rgn = FILLRGN(checked(Long5 == 1d), track1_Long5, track2_Long5);
            rgn.SetAttrs("Brush#70008000");
            FormulaData rgn2 = FILLRGN(checked(Long5 == 0.0), track1_Long5, track2_Long5);
            rgn2.SetAttrs("Brush#70800000");
            // The Long10 pair moves one step down to band2 and band3 (90 to 80). Each block k in
            // order uses bands k and k+1, which stacks the strips without overlap.
            FormulaData track1_Long10 = IF(Long10 == 1d, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1d, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData rgn3 = FILLRGN(checked(Long10 == 1d), track1_Long10, track2_Long10);
            rgn3.SetAttrs("Brush#70008000");
            FormulaData rgn4 = FILLRGN(checked(Long10 == 0.0), track1_Long10, track2_Long10);
            rgn4.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 = IF(Long15 == 1d, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1d, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData rgn5 = FILLRGN(checked(Long15 == 1d), track1_Long15, track2_Long15);
            rgn5.SetAttrs("Brush#70008000");
            FormulaData rgn6 = FILLRGN(checked(Long15 == 0.0), track1_Long15, track2_Long15);
            rgn6.SetAttrs("Brush#70800000");
            FormulaData track1_Long20 = IF(Long20 == 1d, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1d, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData rgn7 = FILLRGN(checked(Long20 == 1d), track1_Long20, track2_Long20);
            rgn7.SetAttrs("Brush#70008000");
            FormulaData rgn8 = FILLRGN(checked(Long20 == 0.0), track1_Long20, track2_Long20);
            rgn8.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 = IF(Long25 == 1d, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1d, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData rgn9 = FILLRGN(checked(Long25 == 1d), track1_Long25, track2_Long25);
            rgn9.SetAttrs("Brush#70008000");
            FormulaData rgn10 = FILLRGN(checked(Long25 == 0.0), track1_Long25, track2_Long25);
            rgn10.SetAttrs("Brush#70800000");
            FormulaData track1_Long30 = IF(Long30 == 1d, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1d, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData rgn11 = FILLRGN(checked(Long30 == 1d), track1_Long30, track2_Long30);
            rgn11.SetAttrs("Brush#70008000");
            FormulaData rgn12 = FILLRGN(checked(Long30 == 0.0), track1_Long30, track2_Long30);
            rgn12.SetAttrs("Brush#70800000");
            FormulaData track1_Long35 = IF(Long35 == 1d, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1d, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData rgn13 = FILLRGN(checked(Long35 == 1d), track1_Long35, track2_Long35);
            rgn13.SetAttrs("Brush#70008000");
            FormulaData rgn14 = FILLRGN(checked(Long35 == 0.0), track1_Long35, track2_Long35);
            rgn14.SetAttrs("Brush#70800000");
            FormulaData track1_Long40 = IF(Long40 == 1d, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1d, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData rgn15 = FILLRGN(checked(Long40 == 1d), track1_Long40, track2_Long40);
            rgn15.SetAttrs("Brush#70008000");
            FormulaData rgn16 = FILLRGN(checked(Long40 == 0.0), track1_Long40, track2_Long40);
            rgn16.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 = IF(Long45 == 1d, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1d, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData rgn17 = FILLRGN(checked(Long45 == 1d), track1_Long45, track2_Long45);
            rgn17.SetAttrs("Brush#70008000");
            FormulaData rgn18 = FILLRGN(checked(Long45 == 0.0), track1_Long45, track2_Long45);
            rgn18.SetAttrs("Brush#70800000");
            // The Long50 pair uses band10 and band11, which is the 10-to-0 strip at the bottom of
            // the grid.
            FormulaData track1_Long50 = IF(Long50 == 1d, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1d, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData rgn19 = FILLRGN(checked(Long50 == 1d), track1_Long50, track2_Long50);
            rgn19.SetAttrs("Brush#70008000");
            FormulaData rgn20 = FILLRGN(checked(Long50 == 0.0), track1_Long50, track2_Long50);
            rgn20.SetAttrs("Brush#70800000");
            // SETTEXTVISIBLE is called with false on each of the 20 track series, two per block.
            // Total and TotalA are not passed to it.
            this.SETTEXTVISIBLE(track1_Long5, false);
            this.SETTEXTVISIBLE(track2_Long5, false);
            this.SETTEXTVISIBLE(track1_Long10, false);
            this.SETTEXTVISIBLE(track2_Long10, false);
            this.SETTEXTVISIBLE(track1_Long15, false);
            this.SETTEXTVISIBLE(track2_Long15, false);
            this.SETTEXTVISIBLE(track1_Long20, false);
            this.SETTEXTVISIBLE(track2_Long20, false);
            this.SETTEXTVISIBLE(track1_Long25, false);
            this.SETTEXTVISIBLE(track2_Long25, false);
            this.SETTEXTVISIBLE(track1_Long30, false);
            this.SETTEXTVISIBLE(track2_Long30, false);
            this.SETTEXTVISIBLE(track1_Long35, false);
            this.SETTEXTVISIBLE(track2_Long35, false);
            this.SETTEXTVISIBLE(track1_Long40, false);
            this.SETTEXTVISIBLE(track2_Long40, false);
            this.SETTEXTVISIBLE(track1_Long45, false);
            this.SETTEXTVISIBLE(track2_Long45, false);
            this.SETTEXTVISIBLE(track1_Long50, false);
            this.SETTEXTVISIBLE(track2_Long50, false);
            // The order here sets the order of the output series: Total, then TotalA, then four
            // entries per block from 6 bars to 60. Each group is track1, track2, the Long == 1
            // fill, then the Long == 0 fill, for 2 + 10 × 4 = 42 entries. The Var, A, B, Long,
            // Short and band series are not in the list; they only feed the ones that are.
            return new FormulaPackage(new FormulaData[]
            {
                Total,
                TotalA,
                track1_Long5,
                track2_Long5,
                rgn,
                rgn2,
                track1_Long10,
                track2_Long10,
                rgn3,
                rgn4,
                track1_Long15,
                track2_Long15,
                rgn5,
                rgn6,
                track1_Long20,
                track2_Long20,
                rgn7,
                rgn8,
                track1_Long25,
                track2_Long25,
                rgn9,
                rgn10,
                track1_Long30,
                track2_Long30,
                rgn11,
                rgn12,
                track1_Long35,
                track2_Long35,
                rgn13,
                rgn14,
                track1_Long40,
                track2_Long40,
                rgn15,
                rgn16,
                track1_Long45,
                track2_Long45,
                rgn17,
                rgn18,
                track1_Long50,
                track2_Long50,
                rgn19,
                rgn20
            }, "");
        }

        /// <summary>
        /// Returns the fixed text "Bands" as the formula's long name, whatever data Run has been
        /// given.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
