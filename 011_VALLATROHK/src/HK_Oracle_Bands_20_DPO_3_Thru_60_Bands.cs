/*
 * Builds a stacked strip chart from twenty price-minus-shifted-average series and one summary row.
 * For n from 1 to 20, Run subtracts from C the MA of CLOSE over 3n bars, taken back with REF. It
 * turns each difference into a 0/1 flag and adds the flags into Total. A fixed grid of 22 band
 * levels, two units apart, gives each flag its own horizontal strip, longest lookback on top, plus
 * a bottom strip that follows whether Total rose or fell since the previous bar. Each strip is two
 * tracks and two fills chosen by the flag, and all 84 series are returned in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing;

namespace VALLATRO.HK;

/// <summary>
/// Tags the formula with the user category HK.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_DPO_3_Thru_60_Bands : FormulaBase
{
    public HK_Oracle_Bands_20_DPO_3_Thru_60_Bands()
    {
    }

    /// <summary>
    /// Builds every series in one pass, in dependency order: the twenty oscillators, their flags,
    /// Total, the band levels, then the 21 strips from AR20 down to AR0. The class declares no
    /// fields, so each call rebuilds everything from the provider it is given.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // Assigned before any series expression below is built, so the expressions in this run are
        // created after the provider passed in is in place.
        DataProvider = DP;

        // Series n uses an MA length of 3n and a REF shift of 3n/2 + 1 with integer halving. n=1
        // gives length 3 and shift 2, n=3 gives 9 and 5 (9/2=4, plus 1), and n=20 gives 60 and 31.
        // A positive value means C is above the average as it stood that many bars earlier. The
        // rows below refer to exactly twenty flags by name, so adding a length means adding a flag
        // and a strip too.
        FormulaData DPO1 = C - REF(MA(CLOSE, 3), 2); DPO1.Name = "DPO1";
        FormulaData DPO2 = C - REF(MA(CLOSE, 6), 4); DPO2.Name = "DPO2";
        FormulaData DPO3 = C - REF(MA(CLOSE, 9), 5); DPO3.Name = "DPO3";
        FormulaData DPO4 = C - REF(MA(CLOSE, 12), 7); DPO4.Name = "DPO4";
        FormulaData DPO5 = C - REF(MA(CLOSE, 15), 8); DPO5.Name = "DPO5";
        FormulaData DPO6 = C - REF(MA(CLOSE, 18), 10); DPO6.Name = "DPO6";
        FormulaData DPO7 = C - REF(MA(CLOSE, 21), 11); DPO7.Name = "DPO7";
        FormulaData DPO8 = C - REF(MA(CLOSE, 24), 13); DPO8.Name = "DPO8";
        FormulaData DPO9 = C - REF(MA(CLOSE, 27), 14); DPO9.Name = "DPO9";
        FormulaData DPO10 = C - REF(MA(CLOSE, 30), 16); DPO10.Name = "DPO10";
        FormulaData DPO11 = C - REF(MA(CLOSE, 33), 17); DPO11.Name = "DPO11";
        FormulaData DPO12 = C - REF(MA(CLOSE, 36), 19); DPO12.Name = "DPO12";
        FormulaData DPO13 = C - REF(MA(CLOSE, 39), 20); DPO13.Name = "DPO13";
        FormulaData DPO14 = C - REF(MA(CLOSE, 42), 22); DPO14.Name = "DPO14";
        FormulaData DPO15 = C - REF(MA(CLOSE, 45), 23); DPO15.Name = "DPO15";
        FormulaData DPO16 = C - REF(MA(CLOSE, 48), 25); DPO16.Name = "DPO16";
        FormulaData DPO17 = C - REF(MA(CLOSE, 51), 26); DPO17.Name = "DPO17";
        FormulaData DPO18 = C - REF(MA(CLOSE, 54), 28); DPO18.Name = "DPO18";
        FormulaData DPO19 = C - REF(MA(CLOSE, 57), 29); DPO19.Name = "DPO19";
        FormulaData DPO20 = C - REF(MA(CLOSE, 60), 31); DPO20.Name = "DPO20";
        // Each flag is 1 when its series is at or above zero and 0 otherwise, so a value of
        // exactly 0 counts as up. Example: C=105 against a shifted average of 100 gives 5 and flag
        // 1, while C=98 gives -2 and flag 0. The strips test these flags with == 1 and == 0, so
        // the flags must stay exactly 0 or 1.
        FormulaData A1 = IF(DPO1 >= 0, 1, 0); A1.Name = "A1";
        FormulaData A2 = IF(DPO2 >= 0, 1, 0); A2.Name = "A2";
        FormulaData A3 = IF(DPO3 >= 0, 1, 0); A3.Name = "A3";
        FormulaData A4 = IF(DPO4 >= 0, 1, 0); A4.Name = "A4";
        FormulaData A5 = IF(DPO5 >= 0, 1, 0); A5.Name = "A5";
        FormulaData A6 = IF(DPO6 >= 0, 1, 0); A6.Name = "A6";
        FormulaData A7 = IF(DPO7 >= 0, 1, 0); A7.Name = "A7";
        FormulaData A8 = IF(DPO8 >= 0, 1, 0); A8.Name = "A8";
        FormulaData A9 = IF(DPO9 >= 0, 1, 0); A9.Name = "A9";
        FormulaData A10 = IF(DPO10 >= 0, 1, 0); A10.Name = "A10";
        FormulaData A11 = IF(DPO11 >= 0, 1, 0); A11.Name = "A11";
        FormulaData A12 = IF(DPO12 >= 0, 1, 0); A12.Name = "A12";
        FormulaData A13 = IF(DPO13 >= 0, 1, 0); A13.Name = "A13";
        FormulaData A14 = IF(DPO14 >= 0, 1, 0); A14.Name = "A14";
        FormulaData A15 = IF(DPO15 >= 0, 1, 0); A15.Name = "A15";
        FormulaData A16 = IF(DPO16 >= 0, 1, 0); A16.Name = "A16";
        FormulaData A17 = IF(DPO17 >= 0, 1, 0); A17.Name = "A17";
        FormulaData A18 = IF(DPO18 >= 0, 1, 0); A18.Name = "A18";
        FormulaData A19 = IF(DPO19 >= 0, 1, 0); A19.Name = "A19";
        FormulaData A20 = IF(DPO20 >= 0, 1, 0); A20.Name = "A20";
        // Counts the up flags, so Total runs from 0, with all twenty below zero, to 20, with all
        // at or above zero. Example: thirteen flags at 1 give Total=13. The bottom strip (AR0)
        // uses Total through its bar-to-bar comparison.
        FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
        Total.Name = "Total";
        Total.SetAttrs("Width3,ColorBlack");
        FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width3,ColorRed");
        // The grid is fixed, not scaled to the data: BandWidth = (42 - 0) / 21 = 2. width must
        // stay nonzero because it is the divisor. Changing any of these three values moves every
        // band level and so every strip.
        FormulaData width = 21; width.Name = "width";
        FormulaData lowest = 0; lowest.Name = "lowest";
        FormulaData highest = 42; highest.Name = "highest";
        FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
        // Each band steps down by BandWidth from the one above, so bandk = 42 - 2k: band1=40,
        // band2=38, band20=2, band21=0, band22=-2. The twenty-two levels bound twenty-one strips,
        // one per flag plus the Total row, and no strip covers the span from 40 to 42.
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
        FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
        // The strip for flag 20, the 60-bar series, sits between band1 and band2 at 40 to 38, the
        // top of the stack. When the flag is 1, track1 holds the upper level and track2 the lower
        // one; when it is 0 they swap. The pair always covers the same two levels, and only which
        // track is on top follows the flag.
        FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20";
        track1_AR20.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20";
        track2_AR20.SetAttrs("width2,ColorBlack");
        // A20 is either 1 or 0, so exactly one of the two fills has a true condition on a given
        // bar. The up fill and down fill use different brushes, and rows 20 to 11 share this brush
        // pair.
        FormulaData upRegion6_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
        upRegion6_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
        downRegion6_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
        // Each following block repeats this pattern one band lower, so flag n uses band(21-n) over
        // band(22-n). Example: flag 19 covers band2 to band3, 38 to 36, and flag 11 covers band10
        // to band11, 22 to 20. When editing a row, its flag, band and track indices must all move
        // together.
        FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19";
        track1_AR19.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19";
        track2_AR19.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
        upRegion6_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
        downRegion6_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18";
        track1_AR18.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18";
        track2_AR18.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
        upRegion6_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
        downRegion6_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17";
        track1_AR17.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17";
        track2_AR17.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
        upRegion6_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
        downRegion6_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16";
        track1_AR16.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16";
        track2_AR16.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
        upRegion6_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
        downRegion6_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15";
        track1_AR15.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15";
        track2_AR15.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
        upRegion6_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
        downRegion6_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14";
        track1_AR14.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14";
        track2_AR14.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
        upRegion6_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
        downRegion6_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13";
        track1_AR13.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13";
        track2_AR13.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
        upRegion6_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
        downRegion6_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12";
        track1_AR12.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12";
        track2_AR12.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
        upRegion6_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
        downRegion6_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11";
        track1_AR11.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11";
        track2_AR11.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
        upRegion6_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData downRegion6_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
        downRegion6_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
        // Flag 10 covers band11 to band12, 20 to 18, which is the middle of the flag rows.
        FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10";
        track1_AR10.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10";
        track2_AR10.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
        // From this row down, both fills switch to a second brush pair. Rows 1 to 10, with MA
        // lengths 3 to 30, are drawn in different colors from rows 11 to 20, with lengths 33 to
        // 60.
        upRegion6_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
        downRegion6_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9";
        track1_AR9.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9";
        track2_AR9.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
        upRegion6_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
        downRegion6_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8";
        track1_AR8.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8";
        track2_AR8.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
        upRegion6_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
        downRegion6_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7";
        track1_AR7.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7";
        track2_AR7.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
        upRegion6_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
        downRegion6_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6";
        track1_AR6.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6";
        track2_AR6.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
        upRegion6_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
        downRegion6_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5";
        track1_AR5.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5";
        track2_AR5.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
        upRegion6_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
        downRegion6_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4";
        track1_AR4.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4";
        track2_AR4.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
        upRegion6_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
        downRegion6_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3";
        track1_AR3.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3";
        track2_AR3.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
        upRegion6_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
        downRegion6_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2";
        track1_AR2.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2";
        track2_AR2.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
        upRegion6_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
        downRegion6_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
        // Flag 1, the 3-bar series, is the lowest flag row, between band20 and band21 at 2 to 0.
        FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1";
        track1_AR1.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1";
        track2_AR1.SetAttrs("width2,ColorBlack");
        FormulaData upRegion6_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
        upRegion6_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData downRegion6_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
        downRegion6_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
        // The bottom strip, between band21 and band22 at 0 to -2, follows Total instead of a
        // single flag. track1 is on top when Total is at or above its value one bar back. Example:
        // Total 13 after 12 counts as up, 13 after 13 also counts as up, and 12 after 13 counts as
        // down.
        FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0";
        track1_AR0.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0";
        track2_AR0.SetAttrs("width2,ColorBlack");
        // The two conditions are complements (>= and <), so wherever both Total values exist,
        // exactly one fill applies per bar. This row uses a third brush pair, separate from the
        // two used by the flag rows.
        FormulaData upRegion6_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
        upRegion6_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
        FormulaData downRegion6_AR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
        downRegion6_AR0.SetAttrs("ExtendLR,Brush#FF800000");
        // Each of the 42 track series, AR1 through AR20 and then AR0, is passed to SETTEXTVISIBLE
        // with false. A strip added to the chart would need the same two calls for its tracks.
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
        // The package lists the top row first, AR20 down to AR0, each as track1, track2, up fill
        // and down fill, for 21 x 4 = 84 series. The oscillators, flags and band levels reach this
        // package only through these strips.
        return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, upRegion6_AR20, downRegion6_AR20, track1_AR19, track2_AR19, upRegion6_AR19, downRegion6_AR19, track1_AR18, track2_AR18, upRegion6_AR18, downRegion6_AR18, track1_AR17, track2_AR17, upRegion6_AR17, downRegion6_AR17, track1_AR16, track2_AR16, upRegion6_AR16, downRegion6_AR16, track1_AR15, track2_AR15, upRegion6_AR15, downRegion6_AR15, track1_AR14, track2_AR14, upRegion6_AR14, downRegion6_AR14, track1_AR13, track2_AR13, upRegion6_AR13, downRegion6_AR13, track1_AR12, track2_AR12, upRegion6_AR12, downRegion6_AR12, track1_AR11, track2_AR11, upRegion6_AR11, downRegion6_AR11, track1_AR10, track2_AR10, upRegion6_AR10, downRegion6_AR10, track1_AR9, track2_AR9, upRegion6_AR9, downRegion6_AR9, track1_AR8, track2_AR8, upRegion6_AR8, downRegion6_AR8, track1_AR7, track2_AR7, upRegion6_AR7, downRegion6_AR7, track1_AR6, track2_AR6, upRegion6_AR6, downRegion6_AR6, track1_AR5, track2_AR5, upRegion6_AR5, downRegion6_AR5, track1_AR4, track2_AR4, upRegion6_AR4, downRegion6_AR4, track1_AR3, track2_AR3, upRegion6_AR3, downRegion6_AR3, track1_AR2, track2_AR2, upRegion6_AR2, downRegion6_AR2, track1_AR1, track2_AR1, upRegion6_AR1, downRegion6_AR1, track1_AR0, track2_AR0, upRegion6_AR0, downRegion6_AR0 }, "");
    }

    /// <summary>
    /// Display name returned for this formula; it is shorter than the class name.
    /// </summary>
    public override string LongName => "Bands";

    public override string Description => "";
}
