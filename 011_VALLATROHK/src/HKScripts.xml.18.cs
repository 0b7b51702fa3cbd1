/*
 * Builds a chart study that turns twenty trend comparisons into a stack of filled horizontal
 * strips. Run takes the bar midpoint (OPEN + CLOSE) / 2 through three chained EMA passes at each
 * period 2, 4, ..., 40. For each period it sets a flag to 1 when the second pass is above the
 * third, and adds the twenty flags into Total. Fixed levels 2 units apart, from 40 down to -2,
 * give each period its own strip, filled with one of two brushes according to its flag, while a
 * bottom strip follows whether Total is rising or falling. All series are rebuilt inside a single
 * Run call from the provider it is given, and only the strip lines and fills are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" category. The class declares no fields of its own, so the only state
    /// it touches is the provider that Run stores on the base class.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_DEMA_vs_TEMA_2_Thru_40 : FormulaBase
    {
        /// <summary>
        /// Nothing to initialise here, because the data arrives later through the argument to Run.
        /// </summary>
        public HK_Oracle_Bands_20_DEMA_vs_TEMA_2_Thru_40()
        {

        }
        /// <summary>
        /// Rebuilds every series from DP on each call and returns 84 of them in top-to-bottom strip
        /// order. The EMAs, flags, Total and band levels are locals used only to derive those 84
        /// series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that OPEN, CLOSE and the base-class
            // functions used below work on the data handed to this call.
            this.DataProvider = DP;
            // Each period gets three passes: MA1 smooths the midpoint of open and close, MA2
            // smooths MA1 with the same period, and MA3 smooths MA2 again. The letter suffixes a
            // to t step through periods 2 to 40 in twos, so suffix j is period 20.
            FormulaData MA1a = EMA((OPEN + CLOSE) / 2, 2); MA1a.Name = "MA1a";
            // Only the second and third passes (MA2x and MA3x) feed the comparison further down.
            // The first pass is just the input to the second.
            FormulaData MA2a = EMA(MA1a, 2); MA2a.Name = "MA2a"; MA2a.SetAttrs("Width2,ColorBlue");
            FormulaData MA3a = EMA(MA2a, 2); MA3a.Name = "MA3a"; MA3a.SetAttrs("Width2,ColorRed");
            FormulaData MA1b = EMA((OPEN + CLOSE) / 2, 4); MA1b.Name = "MA1b";
            FormulaData MA2b = EMA(MA1b, 4); MA2b.Name = "MA2b"; MA2b.SetAttrs("Width2,ColorBlue");
            FormulaData MA3b = EMA(MA2b, 4); MA3b.Name = "MA3b"; MA3b.SetAttrs("Width2,ColorRed");
            FormulaData MA1c = EMA((OPEN + CLOSE) / 2, 6); MA1c.Name = "MA1c";
            FormulaData MA2c = EMA(MA1c, 6); MA2c.Name = "MA2c"; MA2c.SetAttrs("Width2,ColorBlue");
            FormulaData MA3c = EMA(MA2c, 6); MA3c.Name = "MA3c"; MA3c.SetAttrs("Width2,ColorRed");
            FormulaData MA1d = EMA((OPEN + CLOSE) / 2, 8); MA1d.Name = "MA1d";
            FormulaData MA2d = EMA(MA1d, 8); MA2d.Name = "MA2d"; MA2d.SetAttrs("Width2,ColorBlue");
            FormulaData MA3d = EMA(MA2d, 8); MA3d.Name = "MA3d"; MA3d.SetAttrs("Width2,ColorRed");
            FormulaData MA1e = EMA((OPEN + CLOSE) / 2, 10); MA1e.Name = "MA1e";
            FormulaData MA2e = EMA(MA1e, 10); MA2e.Name = "MA2e"; MA2e.SetAttrs("Width2,ColorBlue");
            FormulaData MA3e = EMA(MA2e, 10); MA3e.Name = "MA3e"; MA3e.SetAttrs("Width2,ColorRed");
            FormulaData MA1f = EMA((OPEN + CLOSE) / 2, 12); MA1f.Name = "MA1f";
            FormulaData MA2f = EMA(MA1f, 12); MA2f.Name = "MA2f"; MA2f.SetAttrs("Width2,ColorBlue");
            FormulaData MA3f = EMA(MA2f, 12); MA3f.Name = "MA3f"; MA3f.SetAttrs("Width2,ColorRed");
            FormulaData MA1g = EMA((OPEN + CLOSE) / 2, 14); MA1g.Name = "MA1g";
            FormulaData MA2g = EMA(MA1g, 14); MA2g.Name = "MA2g"; MA2g.SetAttrs("Width2,ColorBlue");
            FormulaData MA3g = EMA(MA2g, 14); MA3g.Name = "MA3g"; MA3g.SetAttrs("Width2,ColorRed");
            FormulaData MA1h = EMA((OPEN + CLOSE) / 2, 16); MA1h.Name = "MA1h";
            FormulaData MA2h = EMA(MA1h, 16); MA2h.Name = "MA2h"; MA2h.SetAttrs("Width2,ColorBlue");
            FormulaData MA3h = EMA(MA2h, 16); MA3h.Name = "MA3h"; MA3h.SetAttrs("Width2,ColorRed");
            FormulaData MA1i = EMA((OPEN + CLOSE) / 2, 18); MA1i.Name = "MA1i";
            FormulaData MA2i = EMA(MA1i, 18); MA2i.Name = "MA2i"; MA2i.SetAttrs("Width2,ColorBlue");
            FormulaData MA3i = EMA(MA2i, 18); MA3i.Name = "MA3i"; MA3i.SetAttrs("Width2,ColorRed");
            FormulaData MA1j = EMA((OPEN + CLOSE) / 2, 20); MA1j.Name = "MA1j";
            FormulaData MA2j = EMA(MA1j, 20); MA2j.Name = "MA2j"; MA2j.SetAttrs("Width2,ColorBlue");
            FormulaData MA3j = EMA(MA2j, 20); MA3j.Name = "MA3j"; MA3j.SetAttrs("Width2,ColorRed");
            FormulaData MA1k = EMA((OPEN + CLOSE) / 2, 22); MA1k.Name = "MA1k";
            FormulaData MA2k = EMA(MA1k, 22); MA2k.Name = "MA2k"; MA2k.SetAttrs("Width2,ColorBlue");
            FormulaData MA3k = EMA(MA2k, 22); MA3k.Name = "MA3k"; MA3k.SetAttrs("Width2,ColorRed");
            FormulaData MA1l = EMA((OPEN + CLOSE) / 2, 24); MA1l.Name = "MA1l";
            FormulaData MA2l = EMA(MA1l, 24); MA2l.Name = "MA2l"; MA2l.SetAttrs("Width2,ColorBlue");
            FormulaData MA3l = EMA(MA2l, 24); MA3l.Name = "MA3l"; MA3l.SetAttrs("Width2,ColorRed");
            FormulaData MA1m = EMA((OPEN + CLOSE) / 2, 26); MA1m.Name = "MA1m";
            FormulaData MA2m = EMA(MA1m, 26); MA2m.Name = "MA2m"; MA2m.SetAttrs("Width2,ColorBlue");
            FormulaData MA3m = EMA(MA2m, 26); MA3m.Name = "MA3m"; MA3m.SetAttrs("Width2,ColorRed");
            FormulaData MA1n = EMA((OPEN + CLOSE) / 2, 28); MA1n.Name = "MA1n";
            FormulaData MA2n = EMA(MA1n, 28); MA2n.Name = "MA2n"; MA2n.SetAttrs("Width2,ColorBlue");
            FormulaData MA3n = EMA(MA2n, 28); MA3n.Name = "MA3n"; MA3n.SetAttrs("Width2,ColorRed");
            FormulaData MA1o = EMA((OPEN + CLOSE) / 2, 30); MA1o.Name = "MA1o";
            FormulaData MA2o = EMA(MA1o, 30); MA2o.Name = "MA2o"; MA2o.SetAttrs("Width2,ColorBlue");
            FormulaData MA3o = EMA(MA2o, 30); MA3o.Name = "MA3o"; MA3o.SetAttrs("Width2,ColorRed");
            FormulaData MA1p = EMA((OPEN + CLOSE) / 2, 32); MA1p.Name = "MA1p";
            FormulaData MA2p = EMA(MA1p, 32); MA2p.Name = "MA2p"; MA2p.SetAttrs("Width2,ColorBlue");
            FormulaData MA3p = EMA(MA2p, 32); MA3p.Name = "MA3p"; MA3p.SetAttrs("Width2,ColorRed");
            FormulaData MA1q = EMA((OPEN + CLOSE) / 2, 34); MA1q.Name = "MA1q";
            FormulaData MA2q = EMA(MA1q, 34); MA2q.Name = "MA2q"; MA2q.SetAttrs("Width2,ColorBlue");
            FormulaData MA3q = EMA(MA2q, 34); MA3q.Name = "MA3q"; MA3q.SetAttrs("Width2,ColorRed");
            FormulaData MA1r = EMA((OPEN + CLOSE) / 2, 36); MA1r.Name = "MA1r";
            FormulaData MA2r = EMA(MA1r, 36); MA2r.Name = "MA2r"; MA2r.SetAttrs("Width2,ColorBlue");
            FormulaData MA3r = EMA(MA2r, 36); MA3r.Name = "MA3r"; MA3r.SetAttrs("Width2,ColorRed");
            FormulaData MA1s = EMA((OPEN + CLOSE) / 2, 38); MA1s.Name = "MA1s";
            FormulaData MA2s = EMA(MA1s, 38); MA2s.Name = "MA2s"; MA2s.SetAttrs("Width2,ColorBlue");
            FormulaData MA3s = EMA(MA2s, 38); MA3s.Name = "MA3s"; MA3s.SetAttrs("Width2,ColorRed");
            // Suffix t is the last group and the slowest, at period 40. Its flag, A20, is drawn in
            // the top strip.
            FormulaData MA1t = EMA((OPEN + CLOSE) / 2, 40); MA1t.Name = "MA1t";
            FormulaData MA2t = EMA(MA1t, 40); MA2t.Name = "MA2t"; MA2t.SetAttrs("Width2,ColorBlue");
            FormulaData MA3t = EMA(MA2t, 40); MA3t.Name = "MA3t"; MA3t.SetAttrs("Width2,ColorRed");
            // Each flag is 1 only when MA2 divided by MA3 is strictly above 1, so equal values
            // give 0. For example, MA2a = 101 and MA3a = 100 give a ratio of 1.01 and a flag of 1.
            // For positive MA3 this is the same test as MA2 > MA3.
            FormulaData A1 = IF(MA2a / MA3a > 1, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(MA2b / MA3b > 1, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(MA2c / MA3c > 1, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(MA2d / MA3d > 1, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(MA2e / MA3e > 1, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(MA2f / MA3f > 1, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(MA2g / MA3g > 1, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(MA2h / MA3h > 1, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(MA2i / MA3i > 1, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(MA2j / MA3j > 1, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(MA2k / MA3k > 1, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(MA2l / MA3l > 1, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(MA2m / MA3m > 1, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(MA2n / MA3n > 1, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(MA2o / MA3o > 1, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(MA2p / MA3p > 1, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(MA2q / MA3q > 1, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(MA2r / MA3r > 1, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(MA2s / MA3s > 1, 1, 0); A19.Name = "A19";
            // A1 to A20 follow the periods in order, so An belongs to period 2 × n. A10 is
            // therefore period 20 and A20 is period 40.
            FormulaData A20 = IF(MA2t / MA3t > 1, 1, 0); A20.Name = "A20";
            // Total counts how many of the twenty periods are flagged and so lies between 0 and
            // 20. For example, if thirteen periods have MA2 above MA3 on a bar, Total is 13 on
            // that bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // These three constants fix the band grid and do not depend on price. With highest 42,
            // lowest 0 and width 21, BandWidth comes out as 42 / 21 = 2.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each level steps down one BandWidth from the one above, so bandN = 42 − 2 × N. That
            // gives band1 = 40, band2 = 38, band20 = 2 and band21 = 0.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 = −2 is the only level below zero. It forms the floor of the strip driven by
            // Total.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
            // Flag Ak is drawn between band(21 − k) and band(22 − k). So A20 uses 40/38 at the
            // top, and A1 uses 2/0 at the bottom. For example, A5 gets band16 = 10 and band17 = 8.
            FormulaData track1_AR20 = IF((A20 == 1), band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // Both tracks always take the same two levels, so every strip is exactly one BandWidth
            // tall. The flag only decides which of the two tracks holds the upper level.
            FormulaData track2_AR20 = IF((A20 == 1), band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // A flag is always 0 or 1, so on each bar exactly one of the two fills for this strip
            // has a true condition. The two fills share the same pair of tracks and differ in
            // their brush strings.
            FormulaData FillClr1_A20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20); FillClr1_A20.SetAttrs("ExtendLR,Brush#FF0000FF");
            // This is the complementary condition to the fill above, so together they cover every
            // bar of the strip.
            FormulaData FillClr2_A20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20); FillClr2_A20.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR19 = IF((A19 == 1), band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF((A19 == 1), band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A19 = FILLRGN((A19 == 1), track1_AR19, track2_AR19); FillClr1_A19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A19 = FILLRGN((A19 == 0), track1_AR19, track2_AR19); FillClr2_A19.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF((A18 == 1), band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF((A18 == 1), band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A18 = FILLRGN((A18 == 1), track1_AR18, track2_AR18); FillClr1_A18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A18 = FILLRGN((A18 == 0), track1_AR18, track2_AR18); FillClr2_A18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF((A17 == 1), band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF((A17 == 1), band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A17 = FILLRGN((A17 == 1), track1_AR17, track2_AR17); FillClr1_A17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A17 = FILLRGN((A17 == 0), track1_AR17, track2_AR17); FillClr2_A17.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF((A16 == 1), band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF((A16 == 1), band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A16 = FILLRGN((A16 == 1), track1_AR16, track2_AR16); FillClr1_A16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A16 = FILLRGN((A16 == 0), track1_AR16, track2_AR16); FillClr2_A16.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF((A15 == 1), band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15); FillClr1_A15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15); FillClr2_A15.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF((A14 == 1), band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF((A14 == 1), band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A14 = FILLRGN((A14 == 1), track1_AR14, track2_AR14); FillClr1_A14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A14 = FILLRGN((A14 == 0), track1_AR14, track2_AR14); FillClr2_A14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF((A13 == 1), band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF((A13 == 1), band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A13 = FILLRGN((A13 == 1), track1_AR13, track2_AR13); FillClr1_A13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A13 = FILLRGN((A13 == 0), track1_AR13, track2_AR13); FillClr2_A13.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF((A12 == 1), band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF((A12 == 1), band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A12 = FILLRGN((A12 == 1), track1_AR12, track2_AR12); FillClr1_A12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A12 = FILLRGN((A12 == 0), track1_AR12, track2_AR12); FillClr2_A12.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF((A11 == 1), band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF((A11 == 1), band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A11 = FILLRGN((A11 == 1), track1_AR11, track2_AR11); FillClr1_A11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FillClr2_A11 = FILLRGN((A11 == 0), track1_AR11, track2_AR11); FillClr2_A11.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Rows A10 down to A1 repeat the same pattern one strip lower each time, ending on
            // band20/band21.
            FormulaData track1_AR10 = IF((A10 == 1), band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 downward, the strips for periods 20 and shorter use a second pair of brush
            // strings. The top ten strips share the first pair, which makes the two halves of the
            // stack distinguishable.
            FormulaData FillClr1_A10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10); FillClr1_A10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10); FillClr2_A10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF((A9 == 1), band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF((A9 == 1), band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A9 = FILLRGN((A9 == 1), track1_AR9, track2_AR9); FillClr1_A9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A9 = FILLRGN((A9 == 0), track1_AR9, track2_AR9); FillClr2_A9.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF((A8 == 1), band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF((A8 == 1), band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A8 = FILLRGN((A8 == 1), track1_AR8, track2_AR8); FillClr1_A8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A8 = FILLRGN((A8 == 0), track1_AR8, track2_AR8); FillClr2_A8.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF((A7 == 1), band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF((A7 == 1), band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A7 = FILLRGN((A7 == 1), track1_AR7, track2_AR7); FillClr1_A7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A7 = FILLRGN((A7 == 0), track1_AR7, track2_AR7); FillClr2_A7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF((A6 == 1), band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF((A6 == 1), band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A6 = FILLRGN((A6 == 1), track1_AR6, track2_AR6); FillClr1_A6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A6 = FILLRGN((A6 == 0), track1_AR6, track2_AR6); FillClr2_A6.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF((A5 == 1), band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); FillClr1_A5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5); FillClr2_A5.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF((A4 == 1), band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF((A4 == 1), band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A4 = FILLRGN((A4 == 1), track1_AR4, track2_AR4); FillClr1_A4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A4 = FILLRGN((A4 == 0), track1_AR4, track2_AR4); FillClr2_A4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF((A3 == 1), band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF((A3 == 1), band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A3 = FILLRGN((A3 == 1), track1_AR3, track2_AR3); FillClr1_A3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A3 = FILLRGN((A3 == 0), track1_AR3, track2_AR3); FillClr2_A3.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF((A2 == 1), band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF((A2 == 1), band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A2 = FILLRGN((A2 == 1), track1_AR2, track2_AR2); FillClr1_A2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A2 = FILLRGN((A2 == 0), track1_AR2, track2_AR2); FillClr2_A2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A1 comes from the period-2 EMAs and is the last period strip, spanning levels 2 and
            // 0.
            FormulaData track1_AR1 = IF((A1 == 1), band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF((A1 == 1), band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData FillClr1_A1 = FILLRGN((A1 == 1), track1_AR1, track2_AR1); FillClr1_A1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FillClr2_A1 = FILLRGN((A1 == 0), track1_AR1, track2_AR1); FillClr2_A1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip sits between band21 (0) and band22 (−2). Its track order flips on
            // Total >= previous Total, so a bar where Total is unchanged orders the tracks the
            // same way as a rise.
            FormulaData track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // BSL records the direction of Total on each bar: 1 for a rise, −1 for a fall and 0
            // when it is unchanged. For example, Total 12, 13, 13, 11 gives BSL 1, 0, −1 on the
            // last three bars.
            FormulaData BSL = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0)); BSL.Name = "BSL";
            // The start trigger fires only on the bar where BSL becomes 1 after not being 1, and
            // the reset fires only where BSL becomes −1 after not being −1. Flat bars with BSL = 0
            // fire neither trigger. In the 12, 13, 13, 11 example, the up trigger fires at the
            // first 13 and the down trigger at 11.
            FormulaData FillClr1_T = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0); FillClr1_T.SetAttrs("ExtendLR,Brush#FF00FF00");
            // This mirrors FillClr1_T with the two triggers swapped, so this fill follows a turn
            // down of Total and a turn up resets it.
            FormulaData FillClr2_T = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0); FillClr2_T.SetAttrs("ExtendLR,Brush#FF800000");
            // Applied to all 42 track series, two per period strip plus the two for the Total
            // strip. The fill series are not passed to it.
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
            // The Total strip's pair is handled last, after the twenty period strips.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);
            // The array holds four series per strip, in the order track1, track2, rising-state
            // fill, falling-state fill. Strips run from A20 at the top down to the Total strip,
            // giving 21 × 4 = 84 entries.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, FillClr1_A20, FillClr2_A20, track1_AR19, track2_AR19, FillClr1_A19, FillClr2_A19, track1_AR18, track2_AR18, FillClr1_A18, FillClr2_A18, track1_AR17, track2_AR17, FillClr1_A17, FillClr2_A17, track1_AR16, track2_AR16, FillClr1_A16, FillClr2_A16, track1_AR15, track2_AR15, FillClr1_A15, FillClr2_A15, track1_AR14, track2_AR14, FillClr1_A14, FillClr2_A14, track1_AR13, track2_AR13, FillClr1_A13, FillClr2_A13, track1_AR12, track2_AR12, FillClr1_A12, FillClr2_A12, track1_AR11, track2_AR11, FillClr1_A11, FillClr2_A11, track1_AR10, track2_AR10, FillClr1_A10, FillClr2_A10, track1_AR9, track2_AR9, FillClr1_A9, FillClr2_A9, track1_AR8, track2_AR8, FillClr1_A8, FillClr2_A8, track1_AR7, track2_AR7, FillClr1_A7, FillClr2_A7, track1_AR6, track2_AR6, FillClr1_A6, FillClr2_A6, track1_AR5, track2_AR5, FillClr1_A5, FillClr2_A5, track1_AR4, track2_AR4, FillClr1_A4, FillClr2_A4, track1_AR3, track2_AR3, FillClr1_A3, FillClr2_A3, track1_AR2, track2_AR2, FillClr1_A2, FillClr2_A2, track1_AR1, track2_AR1, FillClr1_A1, FillClr2_A1, track1_AR0, track2_AR0, FillClr1_T, FillClr2_T }, "");
        }
        /// <summary>
        /// Returns the fixed string "Bands" as this study's long name.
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
