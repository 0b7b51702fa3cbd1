/*
 * Builds a stacked ribbon chart from price. For each of twenty EMA periods from 3 to 60 in steps
 * of 3, it smooths the open/close midpoint three times and sets a 0/1 flag from the ratio of the
 * twice-smoothed line to the thrice-smoothed one. The flags are summed into Total, which counts
 * how many periods currently read as up. Each flag drives one horizontal row two units tall on a
 * fixed 0 to 42 scale, with the longest period on top and the shortest at the bottom. A further
 * row below them shows whether Total rose or fell against the previous bar, and Run returns every
 * track line and fill region as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// The category attribute files this formula under the HK group; the class keeps no fields, so
    /// all of its output comes from the single Run call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_DEMA_vs_TEMA_3_Thru_60 : FormulaBase {

        /// <summary>
        /// The constructor is empty: every series is built inside Run from the provider passed
        /// there, so nothing is prepared before that call.
        /// </summary>
        public HK_Oracle_Bands_20_DEMA_vs_TEMA_3_Thru_60() {
        }

        /// <summary>
        /// Builds the whole chart in three stages, each depending on the one before: the smoothing
        /// chains, then the flags and Total, then the band levels with their tracks and fills. The
        /// returned package holds only tracks and fills; the EMA chains, flags and band levels feed
        /// them and are not returned themselves.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP) {
            // The provider is stored on the base class before the first series expression in this
            // method, which reads OPEN and CLOSE on the next line.
            DataProvider = DP;
            // The source of every chain is the bar's open/close midpoint, not the close alone: a
            // bar opening at 10 and closing at 12 feeds 11 into each of the twenty chains.
            var MA1a = EMA((OPEN+CLOSE)/2,3); MA1a.Name = "MA1a";
            // The second and third stages reuse the same period as the first. For the period-3
            // chain, MA2a is the EMA of MA1a and MA3a is the EMA of MA2a, so MA3a lags furthest
            // behind price.
            var MA2a = EMA(MA1a,3); MA2a.Name = "MA2a"; MA2a.SetAttrs("Width2,ColorBlue");
            var MA3a = EMA(MA2a,3); MA3a.Name = "MA3a"; MA3a.SetAttrs("Width2,ColorRed");
            // The same three-stage pattern repeats for every period from here down: chain letter b
            // uses 6, c uses 9, and so on up to t with 60. Each chain letter maps to flag A1
            // through A20 in the same order, so the period of flag An is 3 times n.
            var MA1b = EMA((OPEN+CLOSE)/2,6); MA1b.Name = "MA1b";
            var MA2b = EMA(MA1b,6); MA2b.Name = "MA2b"; MA2b.SetAttrs("Width2,ColorBlue");
            var MA3b = EMA(MA2b,6); MA3b.Name = "MA3b"; MA3b.SetAttrs("Width2,ColorRed");
            var MA1c = EMA((OPEN+CLOSE)/2,9); MA1c.Name = "MA1c";
            var MA2c = EMA(MA1c,9); MA2c.Name = "MA2c"; MA2c.SetAttrs("Width2,ColorBlue");
            var MA3c = EMA(MA2c,9); MA3c.Name = "MA3c"; MA3c.SetAttrs("Width2,ColorRed");
            var MA1d = EMA((OPEN+CLOSE)/2,12); MA1d.Name = "MA1d";
            var MA2d = EMA(MA1d,12); MA2d.Name = "MA2d"; MA2d.SetAttrs("Width2,ColorBlue");
            var MA3d = EMA(MA2d,12); MA3d.Name = "MA3d"; MA3d.SetAttrs("Width2,ColorRed");
            var MA1e = EMA((OPEN+CLOSE)/2,15); MA1e.Name = "MA1e";
            var MA2e = EMA(MA1e,15); MA2e.Name = "MA2e"; MA2e.SetAttrs("Width2,ColorBlue");
            var MA3e = EMA(MA2e,15); MA3e.Name = "MA3e"; MA3e.SetAttrs("Width2,ColorRed");
            var MA1f = EMA((OPEN+CLOSE)/2,18); MA1f.Name = "MA1f";
            var MA2f = EMA(MA1f,18); MA2f.Name = "MA2f"; MA2f.SetAttrs("Width2,ColorBlue");
            var MA3f = EMA(MA2f,18); MA3f.Name = "MA3f"; MA3f.SetAttrs("Width2,ColorRed");
            var MA1g = EMA((OPEN+CLOSE)/2,21); MA1g.Name = "MA1g";
            var MA2g = EMA(MA1g,21); MA2g.Name = "MA2g"; MA2g.SetAttrs("Width2,ColorBlue");
            var MA3g = EMA(MA2g,21); MA3g.Name = "MA3g"; MA3g.SetAttrs("Width2,ColorRed");
            var MA1h = EMA((OPEN+CLOSE)/2,24); MA1h.Name = "MA1h";
            var MA2h = EMA(MA1h,24); MA2h.Name = "MA2h"; MA2h.SetAttrs("Width2,ColorBlue");
            var MA3h = EMA(MA2h,24); MA3h.Name = "MA3h"; MA3h.SetAttrs("Width2,ColorRed");
            var MA1i = EMA((OPEN+CLOSE)/2,27); MA1i.Name = "MA1i";
            var MA2i = EMA(MA1i,27); MA2i.Name = "MA2i"; MA2i.SetAttrs("Width2,ColorBlue");
            var MA3i = EMA(MA2i,27); MA3i.Name = "MA3i"; MA3i.SetAttrs("Width2,ColorRed");
            var MA1j = EMA((OPEN+CLOSE)/2,30); MA1j.Name = "MA1j";
            var MA2j = EMA(MA1j,30); MA2j.Name = "MA2j"; MA2j.SetAttrs("Width2,ColorBlue");
            var MA3j = EMA(MA2j,30); MA3j.Name = "MA3j"; MA3j.SetAttrs("Width2,ColorRed");
            var MA1k = EMA((OPEN+CLOSE)/2,33); MA1k.Name = "MA1k";
            var MA2k = EMA(MA1k,33); MA2k.Name = "MA2k"; MA2k.SetAttrs("Width2,ColorBlue");
            var MA3k = EMA(MA2k,33); MA3k.Name = "MA3k"; MA3k.SetAttrs("Width2,ColorRed");
            var MA1l = EMA((OPEN+CLOSE)/2,36); MA1l.Name = "MA1l";
            var MA2l = EMA(MA1l,36); MA2l.Name = "MA2l"; MA2l.SetAttrs("Width2,ColorBlue");
            var MA3l = EMA(MA2l,36); MA3l.Name = "MA3l"; MA3l.SetAttrs("Width2,ColorRed");
            var MA1m = EMA((OPEN+CLOSE)/2,39); MA1m.Name = "MA1m";
            var MA2m = EMA(MA1m,39); MA2m.Name = "MA2m"; MA2m.SetAttrs("Width2,ColorBlue");
            var MA3m = EMA(MA2m,39); MA3m.Name = "MA3m"; MA3m.SetAttrs("Width2,ColorRed");
            var MA1n = EMA((OPEN+CLOSE)/2,42); MA1n.Name = "MA1n";
            var MA2n = EMA(MA1n,42); MA2n.Name = "MA2n"; MA2n.SetAttrs("Width2,ColorBlue");
            var MA3n = EMA(MA2n,42); MA3n.Name = "MA3n"; MA3n.SetAttrs("Width2,ColorRed");
            var MA1o = EMA((OPEN+CLOSE)/2,45); MA1o.Name = "MA1o";
            var MA2o = EMA(MA1o,45); MA2o.Name = "MA2o"; MA2o.SetAttrs("Width2,ColorBlue");
            var MA3o = EMA(MA2o,45); MA3o.Name = "MA3o"; MA3o.SetAttrs("Width2,ColorRed");
            var MA1p = EMA((OPEN+CLOSE)/2,48); MA1p.Name = "MA1p";
            var MA2p = EMA(MA1p,48); MA2p.Name = "MA2p"; MA2p.SetAttrs("Width2,ColorBlue");
            var MA3p = EMA(MA2p,48); MA3p.Name = "MA3p"; MA3p.SetAttrs("Width2,ColorRed");
            var MA1q = EMA((OPEN+CLOSE)/2,51); MA1q.Name = "MA1q";
            var MA2q = EMA(MA1q,51); MA2q.Name = "MA2q"; MA2q.SetAttrs("Width2,ColorBlue");
            var MA3q = EMA(MA2q,51); MA3q.Name = "MA3q"; MA3q.SetAttrs("Width2,ColorRed");
            var MA1r = EMA((OPEN+CLOSE)/2,54); MA1r.Name = "MA1r";
            var MA2r = EMA(MA1r,54); MA2r.Name = "MA2r"; MA2r.SetAttrs("Width2,ColorBlue");
            var MA3r = EMA(MA2r,54); MA3r.Name = "MA3r"; MA3r.SetAttrs("Width2,ColorRed");
            var MA1s = EMA((OPEN+CLOSE)/2,57); MA1s.Name = "MA1s";
            var MA2s = EMA(MA1s,57); MA2s.Name = "MA2s"; MA2s.SetAttrs("Width2,ColorBlue");
            var MA3s = EMA(MA2s,57); MA3s.Name = "MA3s"; MA3s.SetAttrs("Width2,ColorRed");
            // The last chain, t at period 60, feeds flag A20, and A20 drives the top row of the
            // chart.
            var MA1t = EMA((OPEN+CLOSE)/2,60); MA1t.Name = "MA1t";
            var MA2t = EMA(MA1t,60); MA2t.Name = "MA2t"; MA2t.SetAttrs("Width2,ColorBlue");
            var MA3t = EMA(MA2t,60); MA3t.Name = "MA3t"; MA3t.SetAttrs("Width2,ColorRed");
            // A flag is 1 when the twice-smoothed value divided by the thrice-smoothed value is
            // strictly above 1, and 0 otherwise, so an exact tie gives 0. For a positive MA3a this
            // is the same as MA2a lying above MA3a: 10.2 against 10.0 gives a ratio of 1.02 and a
            // flag of 1.
            var A1 = IF((MA2a/MA3a)>1,1,0); A1.Name = "A1";
            var A2 = IF((MA2b/MA3b)>1,1,0); A2.Name = "A2";
            var A3 = IF((MA2c/MA3c)>1,1,0); A3.Name = "A3";
            var A4 = IF((MA2d/MA3d)>1,1,0); A4.Name = "A4";
            var A5 = IF((MA2e/MA3e)>1,1,0); A5.Name = "A5";
            var A6 = IF((MA2f/MA3f)>1,1,0); A6.Name = "A6";
            var A7 = IF((MA2g/MA3g)>1,1,0); A7.Name = "A7";
            var A8 = IF((MA2h/MA3h)>1,1,0); A8.Name = "A8";
            var A9 = IF((MA2i/MA3i)>1,1,0); A9.Name = "A9";
            var A10 = IF((MA2j/MA3j)>1,1,0); A10.Name = "A10";
            var A11 = IF((MA2k/MA3k)>1,1,0); A11.Name = "A11";
            var A12 = IF((MA2l/MA3l)>1,1,0); A12.Name = "A12";
            var A13 = IF((MA2m/MA3m)>1,1,0); A13.Name = "A13";
            var A14 = IF((MA2n/MA3n)>1,1,0); A14.Name = "A14";
            var A15 = IF((MA2o/MA3o)>1,1,0); A15.Name = "A15";
            var A16 = IF((MA2p/MA3p)>1,1,0); A16.Name = "A16";
            var A17 = IF((MA2q/MA3q)>1,1,0); A17.Name = "A17";
            var A18 = IF((MA2r/MA3r)>1,1,0); A18.Name = "A18";
            var A19 = IF((MA2s/MA3s)>1,1,0); A19.Name = "A19";
            var A20 = IF((MA2t/MA3t)>1,1,0); A20.Name = "A20";
            // Total is the count of flags set on each bar, so it always lies between 0 and 20; if
            // 14 of the 20 chains have the ratio above 1, Total is 14. The flag row at the bottom
            // of the chart is built from how Total changes between bars, not from its level.
            var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // The band geometry uses three constants: 0 to 42 split into 21 steps gives a band
            // height of (42 - 0) / 21 = 2. Changing any of them moves every row, because each band
            // level is stepped down from highest.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            var BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
            // Each band level is the previous one minus BandWidth, so band n equals 42 - 2n: band1
            // is 40, band10 is 22, band20 is 2 and band21 is 0.
            var band1 = highest-BandWidth; band1.Name = "band1";
            var band2 = band1-BandWidth; band2.Name = "band2";
            var band3 = band2-BandWidth; band3.Name = "band3";
            var band4 = band3-BandWidth; band4.Name = "band4";
            var band5 = band4-BandWidth; band5.Name = "band5";
            var band6 = band5-BandWidth; band6.Name = "band6";
            var band7 = band6-BandWidth; band7.Name = "band7";
            var band8 = band7-BandWidth; band8.Name = "band8";
            var band9 = band8-BandWidth; band9.Name = "band9";
            var band10 = band9-BandWidth; band10.Name = "band10";
            var band11 = band10-BandWidth; band11.Name = "band11";
            var band12 = band11-BandWidth; band12.Name = "band12";
            var band13 = band12-BandWidth; band13.Name = "band13";
            var band14 = band13-BandWidth; band14.Name = "band14";
            var band15 = band14-BandWidth; band15.Name = "band15";
            var band16 = band15-BandWidth; band16.Name = "band16";
            var band17 = band16-BandWidth; band17.Name = "band17";
            var band18 = band17-BandWidth; band18.Name = "band18";
            var band19 = band18-BandWidth; band19.Name = "band19";
            var band20 = band19-BandWidth; band20.Name = "band20";
            var band21 = band20-BandWidth; band21.Name = "band21";
            // band22 comes out at -2, one step below the lowest value; only the bottom row built
            // from Total uses it, so that row sits just under the twenty flag rows.
            var band22 = band21-BandWidth; band22.Name = "band22";
            // Each row is bounded by two adjacent band levels. The two tracks hold the same pair
            // of levels and swap them with the flag: when A20 is 1, track1 is the upper level (40)
            // and track2 the lower (38), and when A20 is 0 the order is reversed. The row's
            // outline therefore stays in place on every bar.
            var track1_AR20 = IF(A20==1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20==1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // Exactly one of the two fills is active per bar because a flag is only ever 0 or 1:
            // UP fills the row between the tracks where A20 is 1, and DN fills it where A20 is 0.
            // Both use the ExtendLR attribute and differ only in brush.
            var r_AR20_UP = FILLRGN(A20==1, track1_AR20, track2_AR20); r_AR20_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR20_DN = FILLRGN(A20==0, track1_AR20, track2_AR20); r_AR20_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            // The next row drops one band step: A19 spans band2 to band3 (38 to 36). Each further
            // flag moves one step lower, in the same pattern, down to A1.
            var track1_AR19 = IF(A19==1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = IF(A19==1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            var r_AR19_UP = FILLRGN(A19==1, track1_AR19, track2_AR19); r_AR19_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR19_DN = FILLRGN(A19==0, track1_AR19, track2_AR19); r_AR19_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR18 = IF(A18==1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF(A18==1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            var r_AR18_UP = FILLRGN(A18==1, track1_AR18, track2_AR18); r_AR18_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR18_DN = FILLRGN(A18==0, track1_AR18, track2_AR18); r_AR18_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR17 = IF(A17==1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF(A17==1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            var r_AR17_UP = FILLRGN(A17==1, track1_AR17, track2_AR17); r_AR17_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR17_DN = FILLRGN(A17==0, track1_AR17, track2_AR17); r_AR17_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR16 = IF(A16==1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF(A16==1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            var r_AR16_UP = FILLRGN(A16==1, track1_AR16, track2_AR16); r_AR16_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR16_DN = FILLRGN(A16==0, track1_AR16, track2_AR16); r_AR16_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR15 = IF(A15==1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15==1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var r_AR15_UP = FILLRGN(A15==1, track1_AR15, track2_AR15); r_AR15_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR15_DN = FILLRGN(A15==0, track1_AR15, track2_AR15); r_AR15_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR14 = IF(A14==1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF(A14==1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            var r_AR14_UP = FILLRGN(A14==1, track1_AR14, track2_AR14); r_AR14_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR14_DN = FILLRGN(A14==0, track1_AR14, track2_AR14); r_AR14_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR13 = IF(A13==1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF(A13==1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            var r_AR13_UP = FILLRGN(A13==1, track1_AR13, track2_AR13); r_AR13_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR13_DN = FILLRGN(A13==0, track1_AR13, track2_AR13); r_AR13_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR12 = IF(A12==1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF(A12==1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            var r_AR12_UP = FILLRGN(A12==1, track1_AR12, track2_AR12); r_AR12_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR12_DN = FILLRGN(A12==0, track1_AR12, track2_AR12); r_AR12_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR11 = IF(A11==1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF(A11==1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            var r_AR11_UP = FILLRGN(A11==1, track1_AR11, track2_AR11); r_AR11_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            var r_AR11_DN = FILLRGN(A11==0, track1_AR11, track2_AR11); r_AR11_DN.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR10 = IF(A10==1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10==1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From flag A10 downward, the UP and DN fills use a second pair of brush values. The
            // chart therefore shows the ten shorter periods (A1 to A10) in different fill colours
            // from the ten longer ones (A11 to A20).
            var r_AR10_UP = FILLRGN(A10==1, track1_AR10, track2_AR10); r_AR10_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR10_DN = FILLRGN(A10==0, track1_AR10, track2_AR10); r_AR10_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR9 = IF(A9==1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF(A9==1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            var r_AR9_UP = FILLRGN(A9==1, track1_AR9, track2_AR9); r_AR9_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR9_DN = FILLRGN(A9==0, track1_AR9, track2_AR9); r_AR9_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR8 = IF(A8==1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF(A8==1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            var r_AR8_UP = FILLRGN(A8==1, track1_AR8, track2_AR8); r_AR8_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR8_DN = FILLRGN(A8==0, track1_AR8, track2_AR8); r_AR8_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR7 = IF(A7==1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF(A7==1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            var r_AR7_UP = FILLRGN(A7==1, track1_AR7, track2_AR7); r_AR7_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR7_DN = FILLRGN(A7==0, track1_AR7, track2_AR7); r_AR7_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR6 = IF(A6==1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF(A6==1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            var r_AR6_UP = FILLRGN(A6==1, track1_AR6, track2_AR6); r_AR6_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR6_DN = FILLRGN(A6==0, track1_AR6, track2_AR6); r_AR6_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR5 = IF(A5==1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5==1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var r_AR5_UP = FILLRGN(A5==1, track1_AR5, track2_AR5); r_AR5_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR5_DN = FILLRGN(A5==0, track1_AR5, track2_AR5); r_AR5_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR4 = IF(A4==1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF(A4==1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            var r_AR4_UP = FILLRGN(A4==1, track1_AR4, track2_AR4); r_AR4_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR4_DN = FILLRGN(A4==0, track1_AR4, track2_AR4); r_AR4_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR3 = IF(A3==1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF(A3==1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            var r_AR3_UP = FILLRGN(A3==1, track1_AR3, track2_AR3); r_AR3_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR3_DN = FILLRGN(A3==0, track1_AR3, track2_AR3); r_AR3_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR2 = IF(A2==1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF(A2==1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            var r_AR2_UP = FILLRGN(A2==1, track1_AR2, track2_AR2); r_AR2_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR2_DN = FILLRGN(A2==0, track1_AR2, track2_AR2); r_AR2_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A1, the period-3 chain, occupies the lowest flag row, band20 to band21 (2 to 0),
            // directly above the Total row.
            var track1_AR1 = IF(A1==1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF(A1==1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            var r_AR1_UP = FILLRGN(A1==1, track1_AR1, track2_AR1); r_AR1_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var r_AR1_DN = FILLRGN(A1==0, track1_AR1, track2_AR1); r_AR1_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom row is built from Total's change, not from a flag. Its tracks take the
            // upper-first order when Total is greater than or equal to the previous bar's value,
            // so an unchanged Total orients the tracks the same way as a rise.
            var track1_AR0 = IF(Total>=REF(Total,1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            var track2_AR0 = IF(Total>=REF(Total,1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // BSL holds the direction of Total's change on each bar: 1 when Total rose from the
            // previous bar, -1 when it fell, and 0 when it stayed the same. For example, Total
            // going 12, 14, 14, 11 gives BSL of 1, 0 and -1 on the last three bars.
            var BSL = IF(Total>REF(Total,1),1,IF(Total<REF(Total,1),-1,0)); BSL.Name = "BSL";
            // The UP fill condition comes from BARSSINCEWITHRESET. Its first event is a bar where
            // BSL becomes 1 after a bar that was not 1, and its second is a bar where BSL becomes
            // -1 after a bar that was not -1. A run of rises counts as one event at its first bar,
            // and a flat bar with BSL 0 matches neither event.
            var r_AR0_UP = FILLRGN(BARSSINCEWITHRESET(BSL==1 & REF(BSL,1)!=1, BSL==-1 & REF(BSL,1)!=-1), track1_AR0, track2_AR0 ); r_AR0_UP.SetAttrs("ExtendLR,Brush#FF00FF00");
            // The DN fill passes the same two events to BARSSINCEWITHRESET in swapped order, so
            // the roles of the turn to a fall and the turn to a rise are exchanged compared with
            // the UP fill.
            var r_AR0_DN = FILLRGN(BARSSINCEWITHRESET(BSL==-1 & REF(BSL,1)!=-1, BSL==1 & REF(BSL,1)!=1), track1_AR0, track2_AR0 ); r_AR0_DN.SetAttrs("ExtendLR,Brush#FF800000");
            // Text display is set false for both tracks of every row, 21 rows and 42 tracks in
            // all, from A1 up through A20 and then the Total row.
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
            // The package lists four series per row, always in the order track1, track2, UP fill,
            // DN fill. The flag rows come first, from A20 down to A1, and the Total row comes
            // last, giving 84 entries.
            return new FormulaPackage(new[] { track1_AR20, track2_AR20, r_AR20_UP, r_AR20_DN, track1_AR19, track2_AR19, r_AR19_UP, r_AR19_DN, track1_AR18, track2_AR18, r_AR18_UP, r_AR18_DN, track1_AR17, track2_AR17, r_AR17_UP, r_AR17_DN, track1_AR16, track2_AR16, r_AR16_UP, r_AR16_DN, track1_AR15, track2_AR15, r_AR15_UP, r_AR15_DN, track1_AR14, track2_AR14, r_AR14_UP, r_AR14_DN, track1_AR13, track2_AR13, r_AR13_UP, r_AR13_DN, track1_AR12, track2_AR12, r_AR12_UP, r_AR12_DN, track1_AR11, track2_AR11, r_AR11_UP, r_AR11_DN, track1_AR10, track2_AR10, r_AR10_UP, r_AR10_DN, track1_AR9, track2_AR9, r_AR9_UP, r_AR9_DN, track1_AR8, track2_AR8, r_AR8_UP, r_AR8_DN, track1_AR7, track2_AR7, r_AR7_UP, r_AR7_DN, track1_AR6, track2_AR6, r_AR6_UP, r_AR6_DN, track1_AR5, track2_AR5, r_AR5_UP, r_AR5_DN, track1_AR4, track2_AR4, r_AR4_UP, r_AR4_DN, track1_AR3, track2_AR3, r_AR3_UP, r_AR3_DN, track1_AR2, track2_AR2, r_AR2_UP, r_AR2_DN, track1_AR1, track2_AR1, r_AR1_UP, r_AR1_DN, track1_AR0, track2_AR0, r_AR0_UP, r_AR0_DN }, "");
        }

        /// <summary>
        /// The display name is fixed here and is independent of the class name; Description is
        /// returned as an empty string.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
