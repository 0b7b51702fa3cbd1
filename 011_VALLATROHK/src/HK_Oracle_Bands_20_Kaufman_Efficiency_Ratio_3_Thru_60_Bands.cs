/*
 * Computes, for each bar, the Kaufman efficiency ratio of the close over twenty lookbacks, from 3
 * to 60 bars in steps of 3, and reduces each ratio to a 1/0 flag by its sign. The flags are drawn
 * as twenty stacked horizontal strips on a fixed scale from 40 down to 0, one strip per lookback
 * with the 60-bar one on top, and each strip is filled with one of two brushes depending on its
 * flag. A further strip below them, from 0 to -2, compares the number of set flags with that
 * number one bar earlier. All of it is built inside Run as chained FormulaData expressions and
 * returned in a single FormulaPackage, with nothing kept in fields between calls.
 */
namespace VALLATRO.HK;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

/// <summary>
/// Indicator listed under the "HK" user category; all computation is in Run and the class declares
/// no fields of its own.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_3_Thru_60_Bands : FormulaBase
{
    public HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_3_Thru_60_Bands(){}
    /// <summary>
    /// Builds the indicator in a fixed sequence: ratios, flags, their count, band levels, then for
    /// every row a pair of boundary lines and two complementary fills between them. Each block
    /// reads only series made by earlier blocks, so the blocks cannot be reordered, and only the
    /// tracks and fills reach the returned package.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Stored before any series is built, since every expression below starts from CLOSE.
        DataProvider = DP;
    // First lookback, 3 bars: today's close minus the close 3 bars back, kept signed so that a
    // fall gives a negative value and a rise a positive one.
    FormulaData netchg1 = CLOSE - REF(CLOSE, 3);
    netchg1.Name = "Netchg1";
    // Sum of the absolute one-bar changes over the same 3 bars. These changes step from REF(CLOSE,
    // 3) to CLOSE, so their sum is never smaller than the absolute net change and the ratio below
    // stays between -1 and 1.
    FormulaData sumchg1 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 3);
    sumchg1.Name = "SumChg1";
    // Ratio rounded to two decimals. Example with closes 10, 11, 10.5, 12 from oldest to newest:
    // net change 12 - 10 = 2, path 1 + 0.5 + 1.5 = 3, ratio 2 / 3 rounds to 0.67. A small negative
    // such as -0.004 rounds to zero and so later counts as non-negative.
    FormulaData KER1 = ROUND(netchg1 / sumchg1, 2);
    KER1.Name = "KER1";

    // The other nineteen blocks repeat the same three steps; block n always uses a window of 3 × n
    // bars (6, 9, … 60). Within a block the REF offset and the SUM length must be the same number,
    // otherwise the path no longer spans the net change and the -1 to 1 range is lost.
    FormulaData netchg2 = CLOSE - REF(CLOSE, 6);
    netchg2.Name = "Netchg2";
    FormulaData sumchg2 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 6);
    sumchg2.Name = "SumChg2";
    FormulaData KER2 = ROUND(netchg2 / sumchg2, 2);
    KER2.Name = "KER2";

    FormulaData netchg3 = CLOSE - REF(CLOSE, 9);
    netchg3.Name = "Netchg3";
    FormulaData sumchg3 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 9);
    sumchg3.Name = "SumChg3";
    FormulaData KER3 = ROUND(netchg3 / sumchg3, 2);
    KER3.Name = "KER3";

    FormulaData netchg4 = CLOSE - REF(CLOSE, 12);
    netchg4.Name = "Netchg4";
    FormulaData sumchg4 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 12);
    sumchg4.Name = "SumChg4";
    FormulaData KER4 = ROUND(netchg4 / sumchg4, 2);
    KER4.Name = "KER4";

    FormulaData netchg5 = CLOSE - REF(CLOSE, 15);
    netchg5.Name = "Netchg5";
    FormulaData sumchg5 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 15);
    sumchg5.Name = "SumChg5";
    FormulaData KER5 = ROUND(netchg5 / sumchg5, 2);
    KER5.Name = "KER5";

    FormulaData netchg6 = CLOSE - REF(CLOSE, 18);
    netchg6.Name = "Netchg6";
    FormulaData sumchg6 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 18);
    sumchg6.Name = "SumChg6";
    FormulaData KER6 = ROUND(netchg6 / sumchg6, 2);
    KER6.Name = "KER6";

    FormulaData netchg7 = CLOSE - REF(CLOSE, 21);
    netchg7.Name = "Netchg7";
    FormulaData sumchg7 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 21);
    sumchg7.Name = "SumChg7";
    FormulaData KER7 = ROUND(netchg7 / sumchg7, 2);
    KER7.Name = "KER7";

    FormulaData netchg8 = CLOSE - REF(CLOSE, 24);
    netchg8.Name = "Netchg8";
    FormulaData sumchg8 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 24);
    sumchg8.Name = "SumChg8";
    FormulaData KER8 = ROUND(netchg8 / sumchg8, 2);
    KER8.Name = "KER8";

    FormulaData netchg9 = CLOSE - REF(CLOSE, 27);
    netchg9.Name = "Netchg9";
    FormulaData sumchg9 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 27);
    sumchg9.Name = "SumChg9";
    FormulaData KER9 = ROUND(netchg9 / sumchg9, 2);
    KER9.Name = "KER9";

    FormulaData netchg10 = CLOSE - REF(CLOSE, 30);
    netchg10.Name = "Netchg10";
    FormulaData sumchg10 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 30);
    sumchg10.Name = "SumChg10";
    FormulaData KER10 = ROUND(netchg10 / sumchg10, 2);
    KER10.Name = "KER10";

    FormulaData netchg11 = CLOSE - REF(CLOSE, 33);
    netchg11.Name = "Netchg11";
    FormulaData sumchg11 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 33);
    sumchg11.Name = "SumChg11";
    FormulaData KER11 = ROUND(netchg11 / sumchg11, 2);
    KER11.Name = "KER11";

    FormulaData netchg12 = CLOSE - REF(CLOSE, 36);
    netchg12.Name = "Netchg12";
    FormulaData sumchg12 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 36);
    sumchg12.Name = "SumChg12";
    FormulaData KER12 = ROUND(netchg12 / sumchg12, 2);
    KER12.Name = "KER12";

    FormulaData netchg13 = CLOSE - REF(CLOSE, 39);
    netchg13.Name = "Netchg13";
    FormulaData sumchg13 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 39);
    sumchg13.Name = "SumChg13";
    FormulaData KER13 = ROUND(netchg13 / sumchg13, 2);
    KER13.Name = "KER13";

    FormulaData netchg14 = CLOSE - REF(CLOSE, 42);
    netchg14.Name = "Netchg14";
    FormulaData sumchg14 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 42);
    sumchg14.Name = "SumChg14";
    FormulaData KER14 = ROUND(netchg14 / sumchg14, 2);
    KER14.Name = "KER14";

    FormulaData netchg15 = CLOSE - REF(CLOSE, 45);
    netchg15.Name = "Netchg15";
    FormulaData sumchg15 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 45);
    sumchg15.Name = "SumChg15";
    FormulaData KER15 = ROUND(netchg15 / sumchg15, 2);
    KER15.Name = "KER15";

    FormulaData netchg16 = CLOSE - REF(CLOSE, 48);
    netchg16.Name = "Netchg16";
    FormulaData sumchg16 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 48);
    sumchg16.Name = "SumChg16";
    FormulaData KER16 = ROUND(netchg16 / sumchg16, 2);
    KER16.Name = "KER16";

    FormulaData netchg17 = CLOSE - REF(CLOSE, 51);
    netchg17.Name = "Netchg17";
    FormulaData sumchg17 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 51);
    sumchg17.Name = "SumChg17";
    FormulaData KER17 = ROUND(netchg17 / sumchg17, 2);
    KER17.Name = "KER17";

    FormulaData netchg18 = CLOSE - REF(CLOSE, 54);
    netchg18.Name = "Netchg18";
    FormulaData sumchg18 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 54);
    sumchg18.Name = "SumChg18";
    FormulaData KER18 = ROUND(netchg18 / sumchg18, 2);
    KER18.Name = "KER18";

    FormulaData netchg19 = CLOSE - REF(CLOSE, 57);
    netchg19.Name = "Netchg19";
    FormulaData sumchg19 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 57);
    sumchg19.Name = "SumChg19";
    FormulaData KER19 = ROUND(netchg19 / sumchg19, 2);
    KER19.Name = "KER19";

    // Longest window, 60 bars; KER20 feeds A20, which is drawn as the top strip.
    FormulaData netchg20 = CLOSE - REF(CLOSE, 60);
    netchg20.Name = "Netchg20";
    FormulaData sumchg20 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 60);
    sumchg20.Name = "SumChg20";
    FormulaData KER20 = ROUND(netchg20 / sumchg20, 2);
    KER20.Name = "KER20";

    // Each flag is 1 when its ratio is zero or positive and 0 when negative, so only direction
    // counts, not size. A ratio of exactly 0, where the close equals the close n bars ago, gives
    // 1.
    FormulaData A1 = IF(KER1 >= 0, 1, 0);
    A1.Name = "A1";
    FormulaData A2 = IF(KER2 >= 0, 1, 0);
    A2.Name = "A2";
    FormulaData A3 = IF(KER3 >= 0, 1, 0);
    A3.Name = "A3";
    FormulaData A4 = IF(KER4 >= 0, 1, 0);
    A4.Name = "A4";
    FormulaData A5 = IF(KER5 >= 0, 1, 0);
    A5.Name = "A5";
    FormulaData A6 = IF(KER6 >= 0, 1, 0);
    A6.Name = "A6";
    FormulaData A7 = IF(KER7 >= 0, 1, 0);
    A7.Name = "A7";
    FormulaData A8 = IF(KER8 >= 0, 1, 0);
    A8.Name = "A8";
    FormulaData A9 = IF(KER9 >= 0, 1, 0);
    A9.Name = "A9";
    FormulaData A10 = IF(KER10 >= 0, 1, 0);
    A10.Name = "A10";
    FormulaData A11 = IF(KER11 >= 0, 1, 0);
    A11.Name = "A11";
    FormulaData A12 = IF(KER12 >= 0, 1, 0);
    A12.Name = "A12";
    FormulaData A13 = IF(KER13 >= 0, 1, 0);
    A13.Name = "A13";
    FormulaData A14 = IF(KER14 >= 0, 1, 0);
    A14.Name = "A14";
    FormulaData A15 = IF(KER15 >= 0, 1, 0);
    A15.Name = "A15";
    FormulaData A16 = IF(KER16 >= 0, 1, 0);
    A16.Name = "A16";
    FormulaData A17 = IF(KER17 >= 0, 1, 0);
    A17.Name = "A17";
    FormulaData A18 = IF(KER18 >= 0, 1, 0);
    A18.Name = "A18";
    FormulaData A19 = IF(KER19 >= 0, 1, 0);
    A19.Name = "A19";
    // A20 holds the 60-bar result; though built last here, it drives the top row of the drawing.
    FormulaData A20 = IF(KER20 >= 0, 1, 0);
    A20.Name = "A20";

    // Count of non-negative ratios on the bar, from 0 when all twenty windows are down to 20 when
    // none is; only the bottom row uses it, by comparing it with its previous value.
    FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
    Total.Name = "Total";
    Total.SetAttrs("Width3,ColorBlack");

    FormulaData TotalA = MA(Total, 5);
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width3,ColorRed");

    // Fixed scale for the rows, independent of price: a range of 42 units split into 21 equal
    // steps.
    FormulaData width = 21;
    width.Name = "width";
    FormulaData lowest = 0;
    lowest.Name = "lowest";
    FormulaData highest = 42;
    highest.Name = "highest";

    // (42 - 0) / 21 = 2 units per row. Changing width, lowest or highest shifts every band level
    // below together, since each is derived from this step.
    FormulaData BandWidth = (highest - lowest) / width;
    BandWidth.Name = "BandWidth";
    // Levels go down by BandWidth from the top: band1 = 42 - 2 = 40, band2 = 38, and in general
    // bandk = 42 - 2k, so band20 = 2 and band21 = 0.
    FormulaData band1 = highest - BandWidth;
    band1.Name = "band1";
    FormulaData band2 = band1 - BandWidth;
    band2.Name = "band2";
    FormulaData band3 = band2 - BandWidth;
    band3.Name = "band3";
    FormulaData band4 = band3 - BandWidth;
    band4.Name = "band4";
    FormulaData band5 = band4 - BandWidth;
    band5.Name = "band5";
    FormulaData band6 = band5 - BandWidth;
    band6.Name = "band6";
    FormulaData band7 = band6 - BandWidth;
    band7.Name = "band7";
    FormulaData band8 = band7 - BandWidth;
    band8.Name = "band8";
    FormulaData band9 = band8 - BandWidth;
    band9.Name = "band9";
    FormulaData band10 = band9 - BandWidth;
    band10.Name = "band10";
    FormulaData band11 = band10 - BandWidth;
    band11.Name = "band11";
    FormulaData band12 = band11 - BandWidth;
    band12.Name = "band12";
    FormulaData band13 = band12 - BandWidth;
    band13.Name = "band13";
    FormulaData band14 = band13 - BandWidth;
    band14.Name = "band14";
    FormulaData band15 = band14 - BandWidth;
    band15.Name = "band15";
    FormulaData band16 = band15 - BandWidth;
    band16.Name = "band16";
    FormulaData band17 = band16 - BandWidth;
    band17.Name = "band17";
    FormulaData band18 = band17 - BandWidth;
    band18.Name = "band18";
    FormulaData band19 = band18 - BandWidth;
    band19.Name = "band19";
    FormulaData band20 = band19 - BandWidth;
    band20.Name = "band20";
    FormulaData band21 = band20 - BandWidth;
    band21.Name = "band21";
    // band22 = -2 lies below lowest and serves only as the lower edge of the bottom row.
    FormulaData band22 = band21 - BandWidth;
    band22.Name = "band22";

    // Row for A20 spans band1 to band2, that is 40 to 38. Both tracks always hold the same two
    // levels; the flag only decides which is the first track and which the second, so the strip
    // covers the same height whichever way the flag goes.
    FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
    track1_AR20.Name = "track1_AR20";
    // Boundary lines are styled black at width 2; their values are band levels, not prices.
    track1_AR20.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
    track2_AR20.Name = "track2_AR20";
    track2_AR20.SetAttrs("width2,ColorBlack");
    // Fills between the two tracks on bars where the flag is 1.
    FormulaData AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
    // Fill attribute string; the brush is an ARGB hex value, here opaque blue, shared by the
    // flag-is-1 fills of rows 11 to 20.
    AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
    // Complementary fill for bars where the flag is 0, in opaque red. Since each flag is always 0
    // or 1, the two calls together cover every bar of the strip exactly once.
    FormulaData AR20_2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
    AR20_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    // Each lower row moves down one band: the row for An spans band(21 - n) to band(22 - n), so
    // A19 sits at 38 to 36 and A1 at 2 to 0. Keeping this mapping is what stops neighbouring
    // strips from overlapping or leaving gaps.
    FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
    track1_AR19.Name = "track1_AR19";
    track1_AR19.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
    track2_AR19.Name = "track2_AR19";
    track2_AR19.SetAttrs("width2,ColorBlack");
    FormulaData AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
    AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR19_2 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
    AR19_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
    track1_AR18.Name = "track1_AR18";
    track1_AR18.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
    track2_AR18.Name = "track2_AR18";
    track2_AR18.SetAttrs("width2,ColorBlack");
    FormulaData AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
    AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR18_2 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
    AR18_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
    track1_AR17.Name = "track1_AR17";
    track1_AR17.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
    track2_AR17.Name = "track2_AR17";
    track2_AR17.SetAttrs("width2,ColorBlack");
    FormulaData AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
    AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR17_2 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
    AR17_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
    track1_AR16.Name = "track1_AR16";
    track1_AR16.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
    track2_AR16.Name = "track2_AR16";
    track2_AR16.SetAttrs("width2,ColorBlack");
    FormulaData AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
    AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR16_2 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
    AR16_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
    track1_AR15.Name = "track1_AR15";
    track1_AR15.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
    track2_AR15.Name = "track2_AR15";
    track2_AR15.SetAttrs("width2,ColorBlack");
    FormulaData AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
    AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR15_2 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
    AR15_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
    track1_AR14.Name = "track1_AR14";
    track1_AR14.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
    track2_AR14.Name = "track2_AR14";
    track2_AR14.SetAttrs("width2,ColorBlack");
    FormulaData AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
    AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR14_2 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
    AR14_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
    track1_AR13.Name = "track1_AR13";
    track1_AR13.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
    track2_AR13.Name = "track2_AR13";
    track2_AR13.SetAttrs("width2,ColorBlack");
    FormulaData AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
    AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR13_2 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
    AR13_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
    track1_AR12.Name = "track1_AR12";
    track1_AR12.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
    track2_AR12.Name = "track2_AR12";
    track2_AR12.SetAttrs("width2,ColorBlack");
    FormulaData AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
    AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR12_2 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
    AR12_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
    track1_AR11.Name = "track1_AR11";
    track1_AR11.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
    track2_AR11.Name = "track2_AR11";
    track2_AR11.SetAttrs("width2,ColorBlack");
    FormulaData AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
    AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData AR11_2 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
    AR11_2.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
    track1_AR10.Name = "track1_AR10";
    track1_AR10.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
    track2_AR10.Name = "track2_AR10";
    track2_AR10.SetAttrs("width2,ColorBlack");
    FormulaData AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
    // From A10 down to A1, windows of 30 bars and shorter, the fills switch to a second brush
    // pair, cyan for 1 and magenta for 0, which sets the short-window half of the stack apart from
    // the long-window half above.
    AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR10_2 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
    AR10_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
    track1_AR9.Name = "track1_AR9";
    track1_AR9.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
    track2_AR9.Name = "track2_AR9";
    track2_AR9.SetAttrs("width2,ColorBlack");
    FormulaData AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
    AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR9_2 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
    AR9_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
    track1_AR8.Name = "track1_AR8";
    track1_AR8.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
    track2_AR8.Name = "track2_AR8";
    track2_AR8.SetAttrs("width2,ColorBlack");
    FormulaData AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
    AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR8_2 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
    AR8_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
    track1_AR7.Name = "track1_AR7";
    track1_AR7.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
    track2_AR7.Name = "track2_AR7";
    track2_AR7.SetAttrs("width2,ColorBlack");
    FormulaData AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
    AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR7_2 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
    AR7_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
    track1_AR6.Name = "track1_AR6";
    track1_AR6.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
    track2_AR6.Name = "track2_AR6";
    track2_AR6.SetAttrs("width2,ColorBlack");
    FormulaData AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
    AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR6_2 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
    AR6_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
    track1_AR5.Name = "track1_AR5";
    track1_AR5.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
    track2_AR5.Name = "track2_AR5";
    track2_AR5.SetAttrs("width2,ColorBlack");
    FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
    AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR5_2 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
    AR5_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
    track1_AR4.Name = "track1_AR4";
    track1_AR4.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
    track2_AR4.Name = "track2_AR4";
    track2_AR4.SetAttrs("width2,ColorBlack");
    FormulaData AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
    AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR4_2 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
    AR4_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
    track1_AR3.Name = "track1_AR3";
    track1_AR3.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
    track2_AR3.Name = "track2_AR3";
    track2_AR3.SetAttrs("width2,ColorBlack");
    FormulaData AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
    AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR3_2 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
    AR3_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
    track1_AR2.Name = "track1_AR2";
    track1_AR2.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
    track2_AR2.Name = "track2_AR2";
    track2_AR2.SetAttrs("width2,ColorBlack");
    FormulaData AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
    AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR2_2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
    AR2_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    // Lowest flag row, the 3-bar window, from band20 = 2 to band21 = 0.
    FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
    track1_AR1.Name = "track1_AR1";
    track1_AR1.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
    track2_AR1.Name = "track2_AR1";
    track2_AR1.SetAttrs("width2,ColorBlack");
    FormulaData AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
    AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData AR1_2 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
    AR1_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    // Bottom row, 0 to -2, is driven by Total instead of a single flag. The first case holds when
    // the count is equal to or higher than one bar earlier, for example 12 after 11 or 12 after
    // 12.
    FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
    track1_AR0.Name = "track1_AR0";
    track1_AR0.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
    track2_AR0.Name = "track2_AR0";
    track2_AR0.SetAttrs("width2,ColorBlack");
    FormulaData AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
    // Fill for a steady or rising count, in opaque green.
    AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
    // Uses the strict opposite, Total < REF(Total, 1), such as 11 after 12, so the two fills of
    // this row again split the bars between them; its brush is a dark red.
    FormulaData AR0_2 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
    AR0_2.SetAttrs("ExtendLR,Brush#FF800000");

        // Turns off text display for all 42 boundary lines, two per row for rows 0 to 20; the
        // lines and fills themselves are still returned below.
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



        // Returns 84 series, four per row in the order first track, second track, flag-is-1 fill,
        // flag-is-0 fill, from the top row AR20 down to the bottom row AR0. None of the ratios,
        // flags, Total or band levels is part of the package itself.
        return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, AR20, AR20_2, track1_AR19, track2_AR19, AR19, AR19_2, track1_AR18, track2_AR18, AR18, AR18_2, track1_AR17, 
            track2_AR17, AR17, AR17_2, track1_AR16, track2_AR16, AR16, AR16_2, track1_AR15, track2_AR15, AR15, AR15_2, track1_AR14, track2_AR14, AR14, AR14_2, 
            track1_AR13, track2_AR13, AR13, AR13_2, track1_AR12, track2_AR12, AR12, AR12_2, track1_AR11, track2_AR11, AR11, AR11_2, track1_AR10, track2_AR10, 
            AR10, AR10_2, track1_AR9, track2_AR9, AR9, AR9_2, track1_AR8, track2_AR8, AR8, AR8_2, track1_AR7, track2_AR7, AR7, AR7_2, track1_AR6, track2_AR6, 
            AR6, AR6_2, track1_AR5, track2_AR5, AR5, AR5_2, track1_AR4, track2_AR4, AR4, AR4_2, track1_AR3, track2_AR3, AR3, AR3_2, track1_AR2, track2_AR2, 
            AR2, AR2_2, track1_AR1, track2_AR1, AR1, AR1_2, track1_AR0, track2_AR0, AR0, AR0_2 }, "");
    }
    
    /// <summary>
    /// Name under which the indicator is listed.
    /// </summary>
    public override string LongName { get => "Bands"; }
    public override string Description { get => ""; }
}
