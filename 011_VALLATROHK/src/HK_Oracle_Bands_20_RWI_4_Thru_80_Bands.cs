/*
 * Builds a banded strip chart from data supplied through an IDataProvider. Twenty pairs of series
 * from RWI_H and RWI_L, over argument ranges that grow from (2, 4) to (76, 80), are compared bar
 * by bar into 0/1 flags A1 to A20, and the flags are summed into Total. Fixed band levels from 40
 * down to -2 give each flag its own horizontal strip, drawn as two track lines with one fill brush
 * when the flag is 1 and another when it is 0. A bottom strip shows whether Total rose or held
 * against the previous bar, and only the track lines and fill regions are returned for drawing.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Formula hosted through FormulaBase, with all of its work done in Run. Each call to Run
    /// rebuilds every series from the provider it is given, so no results carry over from one call
    /// to the next.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_RWI_4_Thru_80_Bands : FormulaBase {
        /// <summary>
        /// Works in a fixed order: build the twenty series pairs, reduce each pair to a flag, sum
        /// the flags, lay out the band levels, build the strips from the top flag (A20) down to A1
        /// plus the Total strip, hide their text, then package them. Later steps only read series
        /// built earlier, so moving a block above the series it uses will not compile.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any series is built, so every inherited call below works against the
            // provider passed in to this run.
            DataProvider = DP;

            // The first pair takes the arguments (2, 4), and each later pair starts where the
            // previous one ended and is four wider: (4, 8), (8, 12), up to (76, 80). The H series
            // of every pair gets the same blue color attribute and the L series the same red one,
            // but these series are not part of the returned package.
            FormulaData RWIH1 = RWI_H(2, 4); RWIH1.Name = "RWIH1"; RWIH1.SetAttrs("colorblue");
            FormulaData RWIL1 = RWI_L(2, 4); RWIL1.Name = "RWIL1"; RWIL1.SetAttrs("colorred");

            // Second pair, (4, 8). From here on only the two arguments change, always by 4, so
            // adding or removing a pair means keeping this spacing and also updating the flags,
            // Total, the band count and the strips below.
            FormulaData RWIH2 = RWI_H(4, 8); RWIH2.Name = "RWIH2"; RWIH2.SetAttrs("colorblue");
            FormulaData RWIL2 = RWI_L(4, 8); RWIL2.Name = "RWIL2"; RWIL2.SetAttrs("colorred");

            FormulaData RWIH3 = RWI_H(8, 12); RWIH3.Name = "RWIH3"; RWIH3.SetAttrs("colorblue");
            FormulaData RWIL3 = RWI_L(8, 12); RWIL3.Name = "RWIL3"; RWIL3.SetAttrs("colorred");

            FormulaData RWIH4 = RWI_H(12, 16); RWIH4.Name = "RWIH4"; RWIH4.SetAttrs("colorblue");
            FormulaData RWIL4 = RWI_L(12, 16); RWIL4.Name = "RWIL4"; RWIL4.SetAttrs("colorred");

            FormulaData RWIH5 = RWI_H(16, 20); RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
            FormulaData RWIL5 = RWI_L(16, 20); RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");

            FormulaData RWIH6 = RWI_H(20, 24); RWIH6.Name = "RWIH6"; RWIH6.SetAttrs("colorblue");
            FormulaData RWIL6 = RWI_L(20, 24); RWIL6.Name = "RWIL6"; RWIL6.SetAttrs("colorred");

            FormulaData RWIH7 = RWI_H(24, 28); RWIH7.Name = "RWIH7"; RWIH7.SetAttrs("colorblue");
            FormulaData RWIL7 = RWI_L(24, 28); RWIL7.Name = "RWIL7"; RWIL7.SetAttrs("colorred");

            FormulaData RWIH8 = RWI_H(28, 32); RWIH8.Name = "RWIH8"; RWIH8.SetAttrs("colorblue");
            FormulaData RWIL8 = RWI_L(28, 32); RWIL8.Name = "RWIL8"; RWIL8.SetAttrs("colorred");

            FormulaData RWIH9 = RWI_H(32, 36); RWIH9.Name = "RWIH9"; RWIH9.SetAttrs("colorblue");
            FormulaData RWIL9 = RWI_L(32, 36); RWIL9.Name = "RWIL9"; RWIL9.SetAttrs("colorred");

            FormulaData RWIH10 = RWI_H(36, 40); RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
            FormulaData RWIL10 = RWI_L(36, 40); RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");

            FormulaData RWIH11 = RWI_H(40, 44); RWIH11.Name = "RWIH11"; RWIH11.SetAttrs("colorblue");
            FormulaData RWIL11 = RWI_L(40, 44); RWIL11.Name = "RWIL11"; RWIL11.SetAttrs("colorred");

            FormulaData RWIH12 = RWI_H(44, 48); RWIH12.Name = "RWIH12"; RWIH12.SetAttrs("colorblue");
            FormulaData RWIL12 = RWI_L(44, 48); RWIL12.Name = "RWIL12"; RWIL12.SetAttrs("colorred");

            FormulaData RWIH13 = RWI_H(48, 52); RWIH13.Name = "RWIH13"; RWIH13.SetAttrs("colorblue");
            FormulaData RWIL13 = RWI_L(48, 52); RWIL13.Name = "RWIL13"; RWIL13.SetAttrs("colorred");

            FormulaData RWIH14 = RWI_H(52, 56); RWIH14.Name = "RWIH14"; RWIH14.SetAttrs("colorblue");
            FormulaData RWIL14 = RWI_L(52, 56); RWIL14.Name = "RWIL14"; RWIL14.SetAttrs("colorred");

            FormulaData RWIH15 = RWI_H(56, 60); RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
            FormulaData RWIL15 = RWI_L(56, 60); RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");

            FormulaData RWIH16 = RWI_H(60, 64); RWIH16.Name = "RWIH16"; RWIH16.SetAttrs("colorblue");
            FormulaData RWIL16 = RWI_L(60, 64); RWIL16.Name = "RWIL16"; RWIL16.SetAttrs("colorred");

            FormulaData RWIH17 = RWI_H(64, 68); RWIH17.Name = "RWIH17"; RWIH17.SetAttrs("colorblue");
            FormulaData RWIL17 = RWI_L(64, 68); RWIL17.Name = "RWIL17"; RWIL17.SetAttrs("colorred");

            FormulaData RWIH18 = RWI_H(68, 72); RWIH18.Name = "RWIH18"; RWIH18.SetAttrs("colorblue");
            FormulaData RWIL18 = RWI_L(68, 72); RWIL18.Name = "RWIL18"; RWIL18.SetAttrs("colorred");

            FormulaData RWIH19 = RWI_H(72, 76); RWIH19.Name = "RWIH19"; RWIH19.SetAttrs("colorblue");
            FormulaData RWIL19 = RWI_L(72, 76); RWIL19.Name = "RWIL19"; RWIL19.SetAttrs("colorred");

            // Last pair, (76, 80), which feeds A20 and therefore the topmost strip.
            FormulaData RWIH20 = RWI_H(76, 80); RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
            FormulaData RWIL20 = RWI_L(76, 80); RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");

            // Each flag is 1 on a bar where the H series is at or above the L series of the same
            // pair and 0 otherwise; a tie counts as 1. Because every flag can only be 0 or 1, the
            // strip code below can test it with == 1 and == 0 and know that exactly one of the two
            // tests holds on each bar.
            FormulaData A1  = IF(RWIH1  >= RWIL1,  1, 0); A1.Name  = "A1";
            FormulaData A2  = IF(RWIH2  >= RWIL2,  1, 0); A2.Name  = "A2";
            FormulaData A3  = IF(RWIH3  >= RWIL3,  1, 0); A3.Name  = "A3";
            FormulaData A4  = IF(RWIH4  >= RWIL4,  1, 0); A4.Name  = "A4";
            FormulaData A5  = IF(RWIH5  >= RWIL5,  1, 0); A5.Name  = "A5";
            FormulaData A6  = IF(RWIH6  >= RWIL6,  1, 0); A6.Name  = "A6";
            FormulaData A7  = IF(RWIH7  >= RWIL7,  1, 0); A7.Name  = "A7";
            FormulaData A8  = IF(RWIH8  >= RWIL8,  1, 0); A8.Name  = "A8";
            FormulaData A9  = IF(RWIH9  >= RWIL9,  1, 0); A9.Name  = "A9";
            FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(RWIH11 >= RWIL11, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(RWIH12 >= RWIL12, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(RWIH13 >= RWIL13, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(RWIH14 >= RWIL14, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(RWIH16 >= RWIL16, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(RWIH17 >= RWIL17, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(RWIH18 >= RWIL18, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(RWIH19 >= RWIL19, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0); A20.Name = "A20";

            // Counts how many of the twenty pairs have H at or above L on each bar, so Total runs
            // from 0 to 20. For example, if pairs 1 to 13 meet the test and pairs 14 to 20 do not,
            // Total is 13. Its only use in the returned output is the bar-to-bar comparison in the
            // bottom strip.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // These three values fix the vertical layout in chart units: 21 strips spread from
            // highest down to lowest, independent of the data. Changing any of them moves every
            // band level below.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            // With the values above, BandWidth is (42 - 0) / 21 = 2, so each strip is two units
            // tall.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band level is the previous one minus BandWidth, so band n equals 42 - 2n: band1
            // is 40, band2 is 38, band10 is 22, band20 is 2.
            FormulaData band1  = highest - BandWidth; band1.Name  = "band1";
            FormulaData band2  = band1  - BandWidth; band2.Name  = "band2";
            FormulaData band3  = band2  - BandWidth; band3.Name  = "band3";
            FormulaData band4  = band3  - BandWidth; band4.Name  = "band4";
            FormulaData band5  = band4  - BandWidth; band5.Name  = "band5";
            FormulaData band6  = band5  - BandWidth; band6.Name  = "band6";
            FormulaData band7  = band6  - BandWidth; band7.Name  = "band7";
            FormulaData band8  = band7  - BandWidth; band8.Name  = "band8";
            FormulaData band9  = band8  - BandWidth; band9.Name  = "band9";
            FormulaData band10 = band9  - BandWidth; band10.Name = "band10";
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
            // band21 works out to 0, the same as lowest, and is the floor of the A1 strip as well
            // as the top of the Total strip.
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 is -2, one BandWidth below lowest, so the Total strip sits outside the
            // nominal 0 to 42 range; this is why 22 levels are built for 21 strips.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";

            // The flag with the highest number gets the top strip: A20 uses band1 and band2 (40
            // and 38), A19 uses band2 and band3, and in general A_k sits between band(21 - k) and
            // band(22 - k). When the flag is 1, track1 sits on the upper level and track2 on the
            // lower; when it is 0 they trade places, so the pair always spans the same strip.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // The two fill regions use complementary conditions on the same tracks, so on each bar
            // exactly one of them fills the strip between the two lines. The first uses one brush
            // for A20 == 1 and the second a different brush for A20 == 0.
            FormulaData rgn_AR20    = FILLRGN(A20 == 1, track1_AR20, track2_AR20); rgn_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR20_2  = FILLRGN(A20 == 0, track1_AR20, track2_AR20); rgn_AR20_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Same pattern one strip lower, 38 down to 36, driven by A19.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR19    = FILLRGN(A19 == 1, track1_AR19, track2_AR19); rgn_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR19_2  = FILLRGN(A19 == 0, track1_AR19, track2_AR19); rgn_AR19_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR18    = FILLRGN(A18 == 1, track1_AR18, track2_AR18); rgn_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR18_2  = FILLRGN(A18 == 0, track1_AR18, track2_AR18); rgn_AR18_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR17    = FILLRGN(A17 == 1, track1_AR17, track2_AR17); rgn_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR17_2  = FILLRGN(A17 == 0, track1_AR17, track2_AR17); rgn_AR17_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR16    = FILLRGN(A16 == 1, track1_AR16, track2_AR16); rgn_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR16_2  = FILLRGN(A16 == 0, track1_AR16, track2_AR16); rgn_AR16_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A15 strip, between band6 (30) and band7 (28).
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR15    = FILLRGN(A15 == 1, track1_AR15, track2_AR15); rgn_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR15_2  = FILLRGN(A15 == 0, track1_AR15, track2_AR15); rgn_AR15_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR14    = FILLRGN(A14 == 1, track1_AR14, track2_AR14); rgn_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR14_2  = FILLRGN(A14 == 0, track1_AR14, track2_AR14); rgn_AR14_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR13    = FILLRGN(A13 == 1, track1_AR13, track2_AR13); rgn_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR13_2  = FILLRGN(A13 == 0, track1_AR13, track2_AR13); rgn_AR13_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR12    = FILLRGN(A12 == 1, track1_AR12, track2_AR12); rgn_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR12_2  = FILLRGN(A12 == 0, track1_AR12, track2_AR12); rgn_AR12_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR11    = FILLRGN(A11 == 1, track1_AR11, track2_AR11); rgn_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgn_AR11_2  = FILLRGN(A11 == 0, track1_AR11, track2_AR11); rgn_AR11_2.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A10 strip, between band11 (20) and band12 (18). From this strip down to A1 the two
            // brushes differ from those used for A20 to A11, so the lower ten strips are colored
            // apart from the upper ten.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR10    = FILLRGN(A10 == 1, track1_AR10, track2_AR10); rgn_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR10_2  = FILLRGN(A10 == 0, track1_AR10, track2_AR10); rgn_AR10_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A9 strip, between band12 (16) and band13 (14), with the same brush pair as A10.
            FormulaData track1_AR9  = IF(A9  == 1, band12, band13); track1_AR9.Name  = "track1_AR9";  track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9  = IF(A9  == 1, band13, band12); track2_AR9.Name  = "track2_AR9";  track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR9     = FILLRGN(A9  == 1, track1_AR9, track2_AR9); rgn_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR9_2   = FILLRGN(A9  == 0, track1_AR9, track2_AR9); rgn_AR9_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8  = IF(A8  == 1, band13, band14); track1_AR8.Name  = "track1_AR8";  track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8  = IF(A8  == 1, band14, band13); track2_AR8.Name  = "track2_AR8";  track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR8     = FILLRGN(A8  == 1, track1_AR8, track2_AR8); rgn_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR8_2   = FILLRGN(A8  == 0, track1_AR8, track2_AR8); rgn_AR8_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7  = IF(A7  == 1, band14, band15); track1_AR7.Name  = "track1_AR7";  track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7  = IF(A7  == 1, band15, band14); track2_AR7.Name  = "track2_AR7";  track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR7     = FILLRGN(A7  == 1, track1_AR7, track2_AR7); rgn_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR7_2   = FILLRGN(A7  == 0, track1_AR7, track2_AR7); rgn_AR7_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6  = IF(A6  == 1, band15, band16); track1_AR6.Name  = "track1_AR6";  track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6  = IF(A6  == 1, band16, band15); track2_AR6.Name  = "track2_AR6";  track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR6     = FILLRGN(A6  == 1, track1_AR6, track2_AR6); rgn_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR6_2   = FILLRGN(A6  == 0, track1_AR6, track2_AR6); rgn_AR6_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A5 strip, between band16 (8) and band17 (6).
            FormulaData track1_AR5  = IF(A5  == 1, band16, band17); track1_AR5.Name  = "track1_AR5";  track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5  = IF(A5  == 1, band17, band16); track2_AR5.Name  = "track2_AR5";  track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR5     = FILLRGN(A5  == 1, track1_AR5, track2_AR5); rgn_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR5_2   = FILLRGN(A5  == 0, track1_AR5, track2_AR5); rgn_AR5_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4  = IF(A4  == 1, band17, band18); track1_AR4.Name  = "track1_AR4";  track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4  = IF(A4  == 1, band18, band17); track2_AR4.Name  = "track2_AR4";  track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR4     = FILLRGN(A4  == 1, track1_AR4, track2_AR4); rgn_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR4_2   = FILLRGN(A4  == 0, track1_AR4, track2_AR4); rgn_AR4_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3  = IF(A3  == 1, band18, band19); track1_AR3.Name  = "track1_AR3";  track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3  = IF(A3  == 1, band19, band18); track2_AR3.Name  = "track2_AR3";  track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR3     = FILLRGN(A3  == 1, track1_AR3, track2_AR3); rgn_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR3_2   = FILLRGN(A3  == 0, track1_AR3, track2_AR3); rgn_AR3_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2  = IF(A2  == 1, band19, band20); track1_AR2.Name  = "track1_AR2";  track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2  = IF(A2  == 1, band20, band19); track2_AR2.Name  = "track2_AR2";  track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR2     = FILLRGN(A2  == 1, track1_AR2, track2_AR2); rgn_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR2_2   = FILLRGN(A2  == 0, track1_AR2, track2_AR2); rgn_AR2_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1 is the lowest flag strip, between band20 (2) and band21 (0), and it closes the
            // chain that started with A20 at the top.
            FormulaData track1_AR1  = IF(A1  == 1, band20, band21); track1_AR1.Name  = "track1_AR1";  track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1  = IF(A1  == 1, band21, band20); track2_AR1.Name  = "track2_AR1";  track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR1     = FILLRGN(A1  == 1, track1_AR1, track2_AR1); rgn_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgn_AR1_2   = FILLRGN(A1  == 0, track1_AR1, track2_AR1); rgn_AR1_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip is driven by Total against its value one bar earlier rather than by
            // a flag. When Total is greater than or equal to the previous bar, track1 is on band21
            // (0) and track2 on band22 (-2), and they swap otherwise. For example, Total going
            // from 12 to 12 or to 15 counts as the first case, and going from 12 to 11 counts as
            // the second.
            FormulaData track1_AR0  = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0  = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // Uses >= here and < on the next fill, so on any bar where both Total values exist
            // exactly one of the two regions is filled. This strip's brush pair differs from both
            // flag pairs above.
            FormulaData rgn_AR0     = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); rgn_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData rgn_AR0_2   = FILLRGN(Total <  REF(Total, 1), track1_AR0, track2_AR0); rgn_AR0_2.SetAttrs("ExtendLR,Brush#FF800000");

            // Called with false for each of the 42 track lines, all twenty flag strips and the
            // Total strip, so every returned line gets the same treatment. A new strip needs the
            // same call for both of its tracks.
            SETTEXTVISIBLE(track1_AR1,  false); SETTEXTVISIBLE(track2_AR1,  false);
            SETTEXTVISIBLE(track1_AR2,  false); SETTEXTVISIBLE(track2_AR2,  false);
            SETTEXTVISIBLE(track1_AR3,  false); SETTEXTVISIBLE(track2_AR3,  false);
            SETTEXTVISIBLE(track1_AR4,  false); SETTEXTVISIBLE(track2_AR4,  false);
            SETTEXTVISIBLE(track1_AR5,  false); SETTEXTVISIBLE(track2_AR5,  false);
            SETTEXTVISIBLE(track1_AR6,  false); SETTEXTVISIBLE(track2_AR6,  false);
            SETTEXTVISIBLE(track1_AR7,  false); SETTEXTVISIBLE(track2_AR7,  false);
            SETTEXTVISIBLE(track1_AR8,  false); SETTEXTVISIBLE(track2_AR8,  false);
            SETTEXTVISIBLE(track1_AR9,  false); SETTEXTVISIBLE(track2_AR9,  false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false); SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false); SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false); SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false); SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false); SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false); SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false); SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false); SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0,  false); SETTEXTVISIBLE(track2_AR0,  false);

            // Returns 84 series, four per strip for 21 strips, ordered from the A20 strip at the
            // top down to the Total strip, each as track1, track2, the fill for the true case and
            // the fill for the false case. The raw series pairs, the flags, Total, TotalA and the
            // band levels are not included. The second argument is passed as an empty string.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20, track2_AR20, rgn_AR20, rgn_AR20_2,
                track1_AR19, track2_AR19, rgn_AR19, rgn_AR19_2,
                track1_AR18, track2_AR18, rgn_AR18, rgn_AR18_2,
                track1_AR17, track2_AR17, rgn_AR17, rgn_AR17_2,
                track1_AR16, track2_AR16, rgn_AR16, rgn_AR16_2,
                track1_AR15, track2_AR15, rgn_AR15, rgn_AR15_2,
                track1_AR14, track2_AR14, rgn_AR14, rgn_AR14_2,
                track1_AR13, track2_AR13, rgn_AR13, rgn_AR13_2,
                track1_AR12, track2_AR12, rgn_AR12, rgn_AR12_2,
                track1_AR11, track2_AR11, rgn_AR11, rgn_AR11_2,
                track1_AR10, track2_AR10, rgn_AR10, rgn_AR10_2,
                track1_AR9,  track2_AR9,  rgn_AR9,  rgn_AR9_2,
                track1_AR8,  track2_AR8,  rgn_AR8,  rgn_AR8_2,
                track1_AR7,  track2_AR7,  rgn_AR7,  rgn_AR7_2,
                track1_AR6,  track2_AR6,  rgn_AR6,  rgn_AR6_2,
                track1_AR5,  track2_AR5,  rgn_AR5,  rgn_AR5_2,
                track1_AR4,  track2_AR4,  rgn_AR4,  rgn_AR4_2,
                track1_AR3,  track2_AR3,  rgn_AR3,  rgn_AR3_2,
                track1_AR2,  track2_AR2,  rgn_AR2,  rgn_AR2_2,
                track1_AR1,  track2_AR1,  rgn_AR1,  rgn_AR1_2,
                track1_AR0,  track2_AR0,  rgn_AR0,  rgn_AR0_2
            }, "");
        }

        /// <summary>
        /// Display name of the formula; the RWI_H and RWI_L arguments and the band layout are fixed
        /// inside Run rather than exposed here.
        /// </summary>
        public override string LongName => "Bands";
        /// <summary>
        /// Left empty, so the formula carries no description text.
        /// </summary>
        public override string Description => "";
    }
}
