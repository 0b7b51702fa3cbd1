/*
 * Builds a chart indicator from one bar series. It computes ten slope ratios over lookbacks of 4
 * to 40 bars, and turns each one into a Long flag by comparing BARSSINCE of its above-state with
 * BARSSINCE of its below-state. The ten flags are summed into a score from 0 to 100. They are also
 * drawn as ten horizontal strips, one per lookback, stacked between fixed levels that run from 100
 * down to 0. Everything is a chain of series expressions, so each step depends only on those above
 * it, and the returned package fixes which series appear and in what order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the "HK" category. Run receives the data provider and returns the
    /// series to draw as a FormulaPackage.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_4_Thru_40 : JalveVel.Edge.Scripting.FormulaBase
    {
        public override string LongName => "Bands";

        public override string Description => "";

        public HK_Oracle_Bands_PS_Division_v2_4_Thru_40() : base()
        {
        }

        /// <summary>
        /// Builds every series in one pass and returns them. The only instance state it sets is
        /// DataProvider.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DataProvider is assigned first, before any series below is derived from C.
            DataProvider = DP;

            // Each VarN is the SLOPELR of C over a lookback divided by C itself, which expresses
            // the slope relative to the current value of C. Lookbacks step by 4 from 4 to 40, so
            // the suffix is not the period: Var5 uses 4 bars and Var50 uses 40.
            FormulaData Var5 = SLOPELR(C, 4) / C, Var10 = SLOPELR(C, 8) / C, Var15 = SLOPELR(C, 12) / C, Var20 = SLOPELR(C, 16) / C, Var25 = SLOPELR(C, 20) / C, Var30 = SLOPELR(C, 24) / C, Var35 = SLOPELR(C, 28) / C, Var40 = SLOPELR(C, 32) / C, Var45 = SLOPELR(C, 36) / C, Var50 = SLOPELR(C, 40) / C;

            Var5.Name = "Var5";
            Var10.Name = "Var10";
            Var15.Name = "Var15";
            Var20.Name = "Var20";
            Var25.Name = "Var25";
            Var30.Name = "Var30";
            Var35.Name = "Var35";
            Var40.Name = "Var40";
            Var45.Name = "Var45";
            Var50.Name = "Var50";

            // An A flag holds on bars where its ratio is strictly above MA of that same ratio over
            // 10 bars. All ten use the same 10-bar setting whatever the slope lookback.
            var A5 = Var5 > MA(Var5, 10);
            var A10 = Var10 > MA(Var10, 10);
            var A15 = Var15 > MA(Var15, 10);
            var A20 = Var20 > MA(Var20, 10);
            var A25 = Var25 > MA(Var25, 10);
            var A30 = Var30 > MA(Var30, 10);
            var A35 = Var35 > MA(Var35, 10);
            var A40 = Var40 > MA(Var40, 10);
            var A45 = Var45 > MA(Var45, 10);
            var A50 = Var50 > MA(Var50, 10);

            A5.Name = "A5";
            A10.Name = "A10";
            A15.Name = "A15";
            A20.Name = "A20";
            A25.Name = "A25";
            A30.Name = "A30";
            A35.Name = "A35";
            A40.Name = "A40";
            A45.Name = "A45";
            A50.Name = "A50";

            // A B flag holds where the ratio is strictly below MA(VarN, 10). On a bar where the
            // two are equal, neither A nor B holds.
            var B5 = Var5 < MA(Var5, 10);
            var B10 = Var10 < MA(Var10, 10);
            var B15 = Var15 < MA(Var15, 10);
            var B20 = Var20 < MA(Var20, 10);
            var B25 = Var25 < MA(Var25, 10);
            var B30 = Var30 < MA(Var30, 10);
            var B35 = Var35 < MA(Var35, 10);
            var B40 = Var40 < MA(Var40, 10);
            var B45 = Var45 < MA(Var45, 10);
            var B50 = Var50 < MA(Var50, 10);

            B5.Name = "B5";
            B10.Name = "B10";
            B15.Name = "B15";
            B20.Name = "B20";
            B25.Name = "B25";
            B30.Name = "B30";
            B35.Name = "B35";
            B40.Name = "B40";
            B45.Name = "B45";
            B50.Name = "B50";

            // Long holds when BARSSINCE(A) is smaller than BARSSINCE(B). For example, if
            // BARSSINCE(A5) is 2 and BARSSINCE(B5) is 5, then 2 < 5 and Long5 holds on that bar.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);

            Long5.Name = "Long5";
            Long10.Name = "Long10";
            Long15.Name = "Long15";
            Long20.Name = "Long20";
            Long25.Name = "Long25";
            Long30.Name = "Long30";
            Long35.Name = "Long35";
            Long40.Name = "Long40";
            Long45.Name = "Long45";
            Long50.Name = "Long50";

            Long5.SetAttrs("ColorGreen");
            Long10.SetAttrs("ColorGreen");
            Long15.SetAttrs("ColorGreen");
            Long20.SetAttrs("ColorGreen");
            Long25.SetAttrs("ColorGreen");
            Long30.SetAttrs("ColorGreen");
            Long35.SetAttrs("ColorGreen");
            Long40.SetAttrs("ColorGreen");
            Long45.SetAttrs("ColorGreen");
            Long50.SetAttrs("ColorGreen");

            // Short uses the opposite strict comparison. On a bar where the two BARSSINCE counts
            // are equal, neither Long nor Short holds.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);

            Short5.Name = "Short5";
            Short10.Name = "Short10";
            Short15.Name = "Short15";
            Short20.Name = "Short20";
            Short25.Name = "Short25";
            Short30.Name = "Short30";
            Short35.Name = "Short35";
            Short40.Name = "Short40";
            Short45.Name = "Short45";
            Short50.Name = "Short50";

            Short5.SetAttrs("ColorRed");
            Short10.SetAttrs("ColorRed");
            Short15.SetAttrs("ColorRed");
            Short20.SetAttrs("ColorRed");
            Short25.SetAttrs("ColorRed");
            Short30.SetAttrs("ColorRed");
            Short35.SetAttrs("ColorRed");
            Short40.SetAttrs("ColorRed");
            Short45.SetAttrs("ColorRed");
            Short50.SetAttrs("ColorRed");

            // Sums the ten Long flags and scales the sum by 10. If each flag is 1 when it holds
            // and 0 otherwise, Total runs from 0 to 100 in steps of 10; for example, seven
            // lookbacks in Long give 70. Total therefore shares the 0 to 110 scale of the bands
            // below.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;

            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is MA of Total over 3 bars. It is drawn with a red attribute next to the
            // black Total line.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // These three constants set the strip grid: BandWidth = (110 - 0) / 11 = 10. Changing
            // width, lowest or highest moves every band, because each band is derived from the one
            // above it.
            FormulaData width = (FormulaData)11d, lowest = (FormulaData)0d, highest = (FormulaData)110d;
            width.Name = "width";
            lowest.Name = "lowest";
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 = 110 - 10 = 100, and each later band subtracts another 10, giving band2 = 90
            // down to band11 = 0. Eleven levels bound ten strips, one per Long flag, so adding a
            // lookback also needs one more band.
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

            // The Long5 row spans band1 (100) and band2 (90). When Long5 is 1, track1 is the upper
            // edge and track2 the lower. Otherwise they swap, so track1 is 90 and track2 is 100.
            // Either way the two lines bound the same strip.
            var track1_Long5 = IF(Long5 == 1, band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");

            var track2_Long5 = IF(Long5 == 1, band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");

            // The two FILLRGN calls share the same pair of edges with complementary conditions,
            // Long5 == 1 and Long5 == 0. Each bar of the strip therefore gets one brush in one
            // state and the other brush in the other state. The fill names bg, bh and so on are
            // used only to place the fills in the returned package.
            var bg = FILLRGN(Long5 == 1, track1_Long5, track2_Long5);
            bg.SetAttrs("Brush#70008000");

            var bh = FILLRGN(Long5 == 0, track1_Long5, track2_Long5);
            bh.SetAttrs("Brush#70800000");

            // Each later row repeats the pattern one band lower. Long10 spans band2 and band3 (90
            // to 80), Long15 spans band3 and band4, and so on, so row k always uses band k and
            // band k+1. Pointing a row at the wrong pair makes it overlap its neighbour.
            var track1_Long10 = IF(Long10 == 1, band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");

            var track2_Long10 = IF(Long10 == 1, band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");

            var bk = FILLRGN(Long10 == 1, track1_Long10, track2_Long10);
            bk.SetAttrs("Brush#70008000");

            var bl = FILLRGN(Long10 == 0, track1_Long10, track2_Long10);
            bl.SetAttrs("Brush#70800000");

            var track1_Long15 = IF(Long15 == 1, band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");

            var track2_Long15 = IF(Long15 == 1, band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");

            var bo = FILLRGN(Long15 == 1, track1_Long15, track2_Long15);
            bo.SetAttrs("Brush#70008000");

            var bp = FILLRGN(Long15 == 0, track1_Long15, track2_Long15);
            bp.SetAttrs("Brush#70800000");

            var track1_Long20 = IF(Long20 == 1, band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");

            var track2_Long20 = IF(Long20 == 1, band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");

            var bs = FILLRGN(Long20 == 1, track1_Long20, track2_Long20);
            bs.SetAttrs("Brush#70008000");

            var bt = FILLRGN(Long20 == 0, track1_Long20, track2_Long20);
            bt.SetAttrs("Brush#70800000");

            var track1_Long25 = IF(Long25 == 1, band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");

            var track2_Long25 = IF(Long25 == 1, band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");

            var bw = FILLRGN(Long25 == 1, track1_Long25, track2_Long25);
            bw.SetAttrs("Brush#70008000");

            var bx = FILLRGN(Long25 == 0, track1_Long25, track2_Long25);
            bx.SetAttrs("Brush#70800000");

            var track1_Long30 = IF(Long30 == 1, band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");

            var track2_Long30 = IF(Long30 == 1, band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");

            var ca = FILLRGN(Long30 == 1, track1_Long30, track2_Long30);
            ca.SetAttrs("Brush#70008000");

            var cb = FILLRGN(Long30 == 0, track1_Long30, track2_Long30);
            cb.SetAttrs("Brush#70800000");

            var track1_Long35 = IF(Long35 == 1, band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");

            var track2_Long35 = IF(Long35 == 1, band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");

            var ce = FILLRGN(Long35 == 1, track1_Long35, track2_Long35);
            ce.SetAttrs("Brush#70008000");

            var cf = FILLRGN(Long35 == 0, track1_Long35, track2_Long35);
            cf.SetAttrs("Brush#70800000");

            var track1_Long40 = IF(Long40 == 1, band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");

            var track2_Long40 = IF(Long40 == 1, band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");

            var ci = FILLRGN(Long40 == 1, track1_Long40, track2_Long40);
            ci.SetAttrs("Brush#70008000");

            var cj = FILLRGN(Long40 == 0, track1_Long40, track2_Long40);
            cj.SetAttrs("Brush#70800000");

            var track1_Long45 = IF(Long45 == 1, band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");

            var track2_Long45 = IF(Long45 == 1, band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");

            var cm = FILLRGN(Long45 == 1, track1_Long45, track2_Long45);
            cm.SetAttrs("Brush#70008000");

            var cn = FILLRGN(Long45 == 0, track1_Long45, track2_Long45);
            cn.SetAttrs("Brush#70800000");

            // The last row ends at band11, which equals lowest (0). The ten strips therefore fill
            // exactly the range from 0 to 100 and leave 100 to 110 empty above them.
            var track1_Long50 = IF(Long50 == 1, band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");

            var track2_Long50 = IF(Long50 == 1, band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");

            var cq = FILLRGN(Long50 == 1, track1_Long50, track2_Long50);
            cq.SetAttrs("Brush#70008000");

            var cr = FILLRGN(Long50 == 0, track1_Long50, track2_Long50);
            cr.SetAttrs("Brush#70800000");

            // Text visibility is turned off for all twenty track lines. Total and TotalA are not
            // passed to SETTEXTVISIBLE, so their text setting stays as the library leaves it.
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

            // The package starts with Total and TotalA. Then, for each row from Long5 to Long50,
            // come its two track lines followed by its two fills. Only the series listed here are
            // returned; the VarN, A, B and Long series reach the output only through the series
            // built from them.
            return new FormulaPackage(new[] { Total, TotalA, track1_Long5, track2_Long5, bg, bh, track1_Long10, track2_Long10, bk, bl, track1_Long15, track2_Long15, bo, bp, track1_Long20, track2_Long20, bs, bt, track1_Long25, track2_Long25, bw, bx, track1_Long30, track2_Long30,
                                                ca, cb, track1_Long35, track2_Long35, ce, cf, track1_Long40, track2_Long40, ci, cj, track1_Long45, track2_Long45, cm, cn, track1_Long50, track2_Long50, cq, cr }, "");

        }
    }
}
