/*
 * Builds a chart overlay of stacked horizontal strips from bar prices. There is one strip for each
 * of twenty EMA lengths, from 4 to 80 in steps of 4, plus a bottom strip for the overall trend.
 * For each length, the bar midpoint (OPEN + CLOSE) / 2 is smoothed three times in a chain, and a
 * 0/1 flag records whether the second stage sits above the third. The flags are summed into a 0–20
 * count. Fixed levels from 40 down to -2 give each flag its own 2-unit strip, filled one way when
 * the flag is 1 and another when it is 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The formula is listed under the LANDERA category in the formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_DEMA_vs_TEMA_4_Thru_80 : FormulaBase
    {
        /// <summary>
        /// Nothing to set up here; all series are built when the host calls Run.
        /// </summary>
        public HK_Oracle_Bands_20_DEMA_vs_TEMA_4_Thru_80()
        {
        }

        /// <summary>
        /// Name the host shows for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        /// <summary>
        /// Builds every series from the supplied provider and returns only the drawable tracks and
        /// fills. The steps run top-down because each series is built from ones declared above it.
        /// Names label the series, and SetAttrs strings carry line width, color or fill options.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series below is built, since OPEN, CLOSE and the averages take their
            // bar data from the formula's provider.
            DataProvider = DP;

            // This is the first of twenty groups with the same shape, lettered a through t. The
            // bar midpoint is smoothed by an EMA of length 4, then that result again (MA2a), then
            // again (MA3a). Only the second and third stages feed the flags; MA1a is just the
            // first link of the chain.
            var MA1a = EMA((OPEN + CLOSE) / 2, 4);
            MA1a.Name = "MA1a";
            // Each stage lags its input more. During a steady climb MA2a sits above MA3a, and
            // during a steady fall it sits below; the flag A1 tests exactly this.
            var MA2a = EMA(MA1a, 4);
            MA2a.Name = "MA2a";
            MA2a.SetAttrs("Width2,ColorBlue");
            // MA3a, the third and slowest stage, is the reference that MA2a is compared against.
            var MA3a = EMA(MA2a, 4);
            MA3a.Name = "MA3a";
            MA3a.SetAttrs("Width2,ColorRed");
            // Group b repeats the chain with length 8. Each later group adds 4 to the length (c =
            // 12, d = 16, ... t = 80), with the same width and color attributes in every group.
            var MA1b = EMA((OPEN + CLOSE) / 2, 8);
            MA1b.Name = "MA1b";
            var MA2b = EMA(MA1b, 8);
            MA2b.Name = "MA2b";
            MA2b.SetAttrs("Width2,ColorBlue");
            var MA3b = EMA(MA2b, 8);
            MA3b.Name = "MA3b";
            MA3b.SetAttrs("Width2,ColorRed");
            var MA1c = EMA((OPEN + CLOSE) / 2, 12);
            MA1c.Name = "MA1c";
            var MA2c = EMA(MA1c, 12);
            MA2c.Name = "MA2c";
            MA2c.SetAttrs("Width2,ColorBlue");
            var MA3c = EMA(MA2c, 12);
            MA3c.Name = "MA3c";
            MA3c.SetAttrs("Width2,ColorRed");
            var MA1d = EMA((OPEN + CLOSE) / 2, 16);
            MA1d.Name = "MA1d";
            var MA2d = EMA(MA1d, 16);
            MA2d.Name = "MA2d";
            MA2d.SetAttrs("Width2,ColorBlue");
            var MA3d = EMA(MA2d, 16);
            MA3d.Name = "MA3d";
            MA3d.SetAttrs("Width2,ColorRed");
            var MA1e = EMA((OPEN + CLOSE) / 2, 20);
            MA1e.Name = "MA1e";
            var MA2e = EMA(MA1e, 20);
            MA2e.Name = "MA2e";
            MA2e.SetAttrs("Width2,ColorBlue");
            var MA3e = EMA(MA2e, 20);
            MA3e.Name = "MA3e";
            MA3e.SetAttrs("Width2,ColorRed");
            var MA1f = EMA((OPEN + CLOSE) / 2, 24);
            MA1f.Name = "MA1f";
            var MA2f = EMA(MA1f, 24);
            MA2f.Name = "MA2f";
            MA2f.SetAttrs("Width2,ColorBlue");
            var MA3f = EMA(MA2f, 24);
            MA3f.Name = "MA3f";
            MA3f.SetAttrs("Width2,ColorRed");
            var MA1g = EMA((OPEN + CLOSE) / 2, 28);
            MA1g.Name = "MA1g";
            var MA2g = EMA(MA1g, 28);
            MA2g.Name = "MA2g";
            MA2g.SetAttrs("Width2,ColorBlue");
            var MA3g = EMA(MA2g, 28);
            MA3g.Name = "MA3g";
            MA3g.SetAttrs("Width2,ColorRed");
            var MA1h = EMA((OPEN + CLOSE) / 2, 32);
            MA1h.Name = "MA1h";
            var MA2h = EMA(MA1h, 32);
            MA2h.Name = "MA2h";
            MA2h.SetAttrs("Width2,ColorBlue");
            var MA3h = EMA(MA2h, 32);
            MA3h.Name = "MA3h";
            MA3h.SetAttrs("Width2,ColorRed");
            var MA1i = EMA((OPEN + CLOSE) / 2, 36);
            MA1i.Name = "MA1i";
            var MA2i = EMA(MA1i, 36);
            MA2i.Name = "MA2i";
            MA2i.SetAttrs("Width2,ColorBlue");
            var MA3i = EMA(MA2i, 36);
            MA3i.Name = "MA3i";
            MA3i.SetAttrs("Width2,ColorRed");
            var MA1j = EMA((OPEN + CLOSE) / 2, 40);
            MA1j.Name = "MA1j";
            var MA2j = EMA(MA1j, 40);
            MA2j.Name = "MA2j";
            MA2j.SetAttrs("Width2,ColorBlue");
            var MA3j = EMA(MA2j, 40);
            MA3j.Name = "MA3j";
            MA3j.SetAttrs("Width2,ColorRed");
            var MA1k = EMA((OPEN + CLOSE) / 2, 44);
            MA1k.Name = "MA1k";
            var MA2k = EMA(MA1k, 44);
            MA2k.Name = "MA2k";
            MA2k.SetAttrs("Width2,ColorBlue");
            var MA3k = EMA(MA2k, 44);
            MA3k.Name = "MA3k";
            MA3k.SetAttrs("Width2,ColorRed");
            var MA1l = EMA((OPEN + CLOSE) / 2, 48);
            MA1l.Name = "MA1l";
            var MA2l = EMA(MA1l, 48);
            MA2l.Name = "MA2l";
            MA2l.SetAttrs("Width2,ColorBlue");
            var MA3l = EMA(MA2l, 48);
            MA3l.Name = "MA3l";
            MA3l.SetAttrs("Width2,ColorRed");
            var MA1m = EMA((OPEN + CLOSE) / 2, 52);
            MA1m.Name = "MA1m";
            var MA2m = EMA(MA1m, 52);
            MA2m.Name = "MA2m";
            MA2m.SetAttrs("Width2,ColorBlue");
            var MA3m = EMA(MA2m, 52);
            MA3m.Name = "MA3m";
            MA3m.SetAttrs("Width2,ColorRed");
            var MA1n = EMA((OPEN + CLOSE) / 2, 56);
            MA1n.Name = "MA1n";
            var MA2n = EMA(MA1n, 56);
            MA2n.Name = "MA2n";
            MA2n.SetAttrs("Width2,ColorBlue");
            var MA3n = EMA(MA2n, 56);
            MA3n.Name = "MA3n";
            MA3n.SetAttrs("Width2,ColorRed");
            var MA1o = EMA((OPEN + CLOSE) / 2, 60);
            MA1o.Name = "MA1o";
            var MA2o = EMA(MA1o, 60);
            MA2o.Name = "MA2o";
            MA2o.SetAttrs("Width2,ColorBlue");
            var MA3o = EMA(MA2o, 60);
            MA3o.Name = "MA3o";
            MA3o.SetAttrs("Width2,ColorRed");
            var MA1p = EMA((OPEN + CLOSE) / 2, 64);
            MA1p.Name = "MA1p";
            var MA2p = EMA(MA1p, 64);
            MA2p.Name = "MA2p";
            MA2p.SetAttrs("Width2,ColorBlue");
            var MA3p = EMA(MA2p, 64);
            MA3p.Name = "MA3p";
            MA3p.SetAttrs("Width2,ColorRed");
            var MA1q = EMA((OPEN + CLOSE) / 2, 68);
            MA1q.Name = "MA1q";
            var MA2q = EMA(MA1q, 68);
            MA2q.Name = "MA2q";
            MA2q.SetAttrs("Width2,ColorBlue");
            var MA3q = EMA(MA2q, 68);
            MA3q.Name = "MA3q";
            MA3q.SetAttrs("Width2,ColorRed");
            var MA1r = EMA((OPEN + CLOSE) / 2, 72);
            MA1r.Name = "MA1r";
            var MA2r = EMA(MA1r, 72);
            MA2r.Name = "MA2r";
            MA2r.SetAttrs("Width2,ColorBlue");
            var MA3r = EMA(MA2r, 72);
            MA3r.Name = "MA3r";
            MA3r.SetAttrs("Width2,ColorRed");
            var MA1s = EMA((OPEN + CLOSE) / 2, 76);
            MA1s.Name = "MA1s";
            var MA2s = EMA(MA1s, 76);
            MA2s.Name = "MA2s";
            MA2s.SetAttrs("Width2,ColorBlue");
            var MA3s = EMA(MA2s, 76);
            MA3s.Name = "MA3s";
            MA3s.SetAttrs("Width2,ColorRed");
            // Last and slowest group, length 80. Its flag A20 is drawn in the top strip.
            var MA1t = EMA((OPEN + CLOSE) / 2, 80);
            MA1t.Name = "MA1t";
            var MA2t = EMA(MA1t, 80);
            MA2t.Name = "MA2t";
            MA2t.SetAttrs("Width2,ColorBlue");
            var MA3t = EMA(MA2t, 80);
            MA3t.Name = "MA3t";
            MA3t.SetAttrs("Width2,ColorRed");
            // A1 is 1 when MA2a / MA3a exceeds 1 and 0 otherwise; for positive averages this
            // equals MA2a > MA3a, and an exact tie gives 0. A1..A20 follow the groups a..t, so
            // flag k uses EMA length 4k: for example, A5 uses 20 and A20 uses 80.
            var A1 = IF(MA2a / MA3a > 1, 1, 0);
            A1.Name = "A1";
            var A2 = IF(MA2b / MA3b > 1, 1, 0);
            A2.Name = "A2";
            var A3 = IF(MA2c / MA3c > 1, 1, 0);
            A3.Name = "A3";
            var A4 = IF(MA2d / MA3d > 1, 1, 0);
            A4.Name = "A4";
            var A5 = IF(MA2e / MA3e > 1, 1, 0);
            A5.Name = "A5";
            var A6 = IF(MA2f / MA3f > 1, 1, 0);
            A6.Name = "A6";
            var A7 = IF(MA2g / MA3g > 1, 1, 0);
            A7.Name = "A7";
            var A8 = IF(MA2h / MA3h > 1, 1, 0);
            A8.Name = "A8";
            var A9 = IF(MA2i / MA3i > 1, 1, 0);
            A9.Name = "A9";
            var A10 = IF(MA2j / MA3j > 1, 1, 0);
            A10.Name = "A10";
            var A11 = IF(MA2k / MA3k > 1, 1, 0);
            A11.Name = "A11";
            var A12 = IF(MA2l / MA3l > 1, 1, 0);
            A12.Name = "A12";
            var A13 = IF(MA2m / MA3m > 1, 1, 0);
            A13.Name = "A13";
            var A14 = IF(MA2n / MA3n > 1, 1, 0);
            A14.Name = "A14";
            var A15 = IF(MA2o / MA3o > 1, 1, 0);
            A15.Name = "A15";
            var A16 = IF(MA2p / MA3p > 1, 1, 0);
            A16.Name = "A16";
            var A17 = IF(MA2q / MA3q > 1, 1, 0);
            A17.Name = "A17";
            var A18 = IF(MA2r / MA3r > 1, 1, 0);
            A18.Name = "A18";
            var A19 = IF(MA2s / MA3s > 1, 1, 0);
            A19.Name = "A19";
            var A20 = IF(MA2t / MA3t > 1, 1, 0);
            A20.Name = "A20";
            // Number of groups whose second stage is above its third on this bar, from 0 to 20.
            // For example, if only the ten shortest lengths (A1..A10) are 1, Total is 10. Total
            // drives the ordering of the bottom strip and the BSI direction series.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar moving average of Total, with its own name and a width-3 style.
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Layout constants for the strips: 21 rows spread over the 0–42 range.
            var width = (FormulaData)21;
            width.Name = "width";
            var lowest = (FormulaData)0;
            lowest.Name = "lowest";
            var highest = (FormulaData)42;
            highest.Name = "highest";
            // Strip height: (42 - 0) / 21 = 2.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels step down from the top by BandWidth, so bandk = 42 - 2k: band1 = 40, band2 =
            // 38, ..., band20 = 2, band21 = 0. Each pair of adjacent levels bounds one strip.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            var band12 = band11 - BandWidth;
            band12.Name = "band12";
            var band13 = band12 - BandWidth;
            band13.Name = "band13";
            var band14 = band13 - BandWidth;
            band14.Name = "band14";
            var band15 = band14 - BandWidth;
            band15.Name = "band15";
            var band16 = band15 - BandWidth;
            band16.Name = "band16";
            var band17 = band16 - BandWidth;
            band17.Name = "band17";
            var band18 = band17 - BandWidth;
            band18.Name = "band18";
            var band19 = band18 - BandWidth;
            band19.Name = "band19";
            var band20 = band19 - BandWidth;
            band20.Name = "band20";
            var band21 = band20 - BandWidth;
            band21.Name = "band21";
            // band22 = -2 lies below lowest. It is the lower edge of the bottom trend strip, which
            // therefore sits just under the flag rows.
            var band22 = band21 - BandWidth;
            band22.Name = "band22";
            // The top strip, between band1 (40) and band2 (38), shows A20, the length-80 flag.
            // Rows continue down to A1 (length 4), so the row for Ak spans band(21-k) to
            // band(22-k). track1 takes the upper level when the flag is 1 and the lower when it is
            // 0.
            var track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            // track2 takes whichever level track1 did not. The pair therefore always covers the
            // same 2-unit strip and only swaps order when the flag changes.
            var track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where A20 is 1, using the up brush.
            var track1track2_AR20UP = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            track1track2_AR20UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Covers the bars where A20 is 0 with the other brush. Since A20 is only ever 0 or 1,
            // each bar of the strip gets exactly one of the two fills.
            var track1track2_AR20DN = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            track1track2_AR20DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each following row repeats the pattern one strip lower with the next shorter length:
            // A19 between band2 and band3, A18 between band3 and band4, and so on.
            var track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            var track1track2_AR19UP = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            track1track2_AR19UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR19DN = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            track1track2_AR19DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            var track1track2_AR18UP = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            track1track2_AR18UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR18DN = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            track1track2_AR18DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            var track1track2_AR17UP = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            track1track2_AR17UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR17DN = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            track1track2_AR17DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            var track1track2_AR16UP = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            track1track2_AR16UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR16DN = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            track1track2_AR16DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var track1track2_AR15UP = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            track1track2_AR15UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR15DN = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            track1track2_AR15DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            var track1track2_AR14UP = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            track1track2_AR14UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR14DN = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            track1track2_AR14DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            var track1track2_AR13UP = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            track1track2_AR13UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR13DN = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            track1track2_AR13DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            var track1track2_AR12UP = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            track1track2_AR12UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR12DN = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            track1track2_AR12DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            var track1track2_AR11UP = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            track1track2_AR11UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var track1track2_AR11DN = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            track1track2_AR11DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var track1track2_AR10UP = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            // Rows A10 down to A1 (lengths 40 to 4) use a different pair of brushes from rows A20
            // to A11, which sets the short-length half of the stack apart from the long-length
            // half.
            track1track2_AR10UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR10DN = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            track1track2_AR10DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            var track1track2_AR9UP = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            track1track2_AR9UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR9DN = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            track1track2_AR9DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            var track1track2_AR8UP = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            track1track2_AR8UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR8DN = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            track1track2_AR8DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            var track1track2_AR7UP = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            track1track2_AR7UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR7DN = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            track1track2_AR7DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            var track1track2_AR6UP = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            track1track2_AR6UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR6DN = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            track1track2_AR6DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var track1track2_AR5UP = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            track1track2_AR5UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR5DN = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            track1track2_AR5DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            var track1track2_AR4UP = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            track1track2_AR4UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR4DN = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            track1track2_AR4DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            var track1track2_AR3UP = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            track1track2_AR3UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR3DN = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            track1track2_AR3DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            var track1track2_AR2UP = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            track1track2_AR2UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR2DN = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            track1track2_AR2DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Last flag row: A1, the length-4 group, between band20 (2) and band21 (0).
            var track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            var track1track2_AR1UP = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            track1track2_AR1UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var track1track2_AR1DN = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            track1track2_AR1DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Bottom strip, from band21 (0) to band22 (-2). Its order depends on whether Total is
            // at least its value on the previous bar (REF(Total, 1)); an unchanged Total keeps the
            // upper ordering.
            var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // Direction of Total from bar to bar: 1 when it rose, -1 when it fell, 0 when
            // unchanged. For example, Total going 8, 11, 11, 9 gives BSI 1, 0, -1 from the second
            // bar on.
            var BSI = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSI.Name = "BSL";
            // The fill condition is BARSSINCEWITHRESET over two edge tests: the bar where BSI
            // turns to 1 from anything else, and the bar where it turns to -1. The REF(BSI, 1) !=
            // 1 check makes the first test true only on the first bar of a rise, not on every
            // rising bar. Both this fill and the next span track1_AR0 to track2_AR0.
            var track1track2UP = FILLRGN(BARSSINCEWITHRESET(BSI == 1 & REF(BSI, 1) != 1, BSI == -1 & REF(BSI, 1) != -1), track1_AR0, track2_AR0);
            track1track2UP.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Mirror of the up fill: the first test is now the turn to -1 and the second the turn
            // to 1, and a different brush is used.
            var track1track2DN = FILLRGN(BARSSINCEWITHRESET(BSI == -1 & REF(BSI, 1) != -1, BSI == 1 & REF(BSI, 1) != 1), track1_AR0, track2_AR0);
            track1track2DN.SetAttrs("ExtendLR,Brush#FF800000");
            // Hides the text labels of all 42 track lines, two per row for the twenty flag rows
            // and the bottom row. The fills are not passed here.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);
            // Returns 84 series: for each row from A20 down to the bottom trend row, its two
            // tracks, then its up fill and down fill. The averages, flags, Total and band levels
            // serve as inputs to these and are not returned themselves.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {track1_AR20, track2_AR20, track1track2_AR20UP, track1track2_AR20DN, track1_AR19, track2_AR19, track1track2_AR19UP, track1track2_AR19DN, track1_AR18, track2_AR18, track1track2_AR18UP, track1track2_AR18DN, track1_AR17, track2_AR17, track1track2_AR17UP, track1track2_AR17DN, track1_AR16, track2_AR16, track1track2_AR16UP, track1track2_AR16DN, track1_AR15, track2_AR15, track1track2_AR15UP, track1track2_AR15DN, track1_AR14, track2_AR14, track1track2_AR14UP, track1track2_AR14DN, track1_AR13, track2_AR13, track1track2_AR13UP, track1track2_AR13DN, track1_AR12, track2_AR12, track1track2_AR12UP, track1track2_AR12DN, track1_AR11, track2_AR11, track1track2_AR11UP, track1track2_AR11DN, track1_AR10, track2_AR10, track1track2_AR10UP, track1track2_AR10DN, track1_AR9, track2_AR9, track1track2_AR9UP, track1track2_AR9DN, track1_AR8, track2_AR8, track1track2_AR8UP, track1track2_AR8DN, track1_AR7, track2_AR7, track1track2_AR7UP, track1track2_AR7DN, track1_AR6, track2_AR6, track1track2_AR6UP, track1track2_AR6DN, track1_AR5, track2_AR5, track1track2_AR5UP, track1track2_AR5DN, track1_AR4, track2_AR4, track1track2_AR4UP, track1track2_AR4DN, track1_AR3, track2_AR3, track1track2_AR3UP, track1track2_AR3DN, track1_AR2, track2_AR2, track1track2_AR2UP, track1track2_AR2DN, track1_AR1, track2_AR1, track1track2_AR1UP, track1track2_AR1DN, track1_AR0, track2_AR0, track1track2UP, track1track2DN }, "");
        }
    }
}
