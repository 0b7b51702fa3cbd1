/*
 * Paints a chart panel of stacked fixed-height strips that show, bar by bar, whether the close has
 * risen or fallen over twenty lookbacks of 5, 10, … 100 bars. Run turns each lookback into a 0–100
 * score from net change against total absolute movement, then into a 0/1 flag for a score of at
 * least 50. The flags are summed into a count, and the count is compared with its previous bar.
 * Each flag picks the fill for one strip between fixed levels, and the count comparison fills a
 * bottom strip. Only the strip borders and fills are returned, so the panel shows strips and no
 * line tracking price.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

/// <summary>
/// Indicator listed under the LANDERA category. It draws only coloured strips between constant
/// levels, not price-scaled lines.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_BRALEMEX_RSI_5_Thru_100_Bands : FormulaBase
{
    /// <summary>
    /// Holds no state, so everything the panel shows is rebuilt on each Run call from the provider
    /// passed in.
    /// </summary>
    public HK_Oracle_Bands_20_BRALEMEX_RSI_5_Thru_100_Bands()
    {

    }
  /// <summary>
  /// Builds every series in one pass and returns 84 of them: 21 groups of two borders and two
  /// conditional fills. Series that are only intermediate steps stay out of the package.
  /// </summary>
  public override FormulaPackage Run(IDataProvider DP)
  {
    // Assigned before any series is built, so that C and the helper functions below read bars from
    // the provider given to this call.
    DataProvider = DP;
    // Net change over 5 bars: the current close minus the close 5 bars back. It is positive when
    // price is higher now.
    FormulaData D1 = C - REF(C, 5);
    D1.Name = "D1";
    // The 5-bar average of the one-bar absolute move, scaled by 5, equals the sum of the last 5
    // absolute one-bar moves. That sum is the total path length over the same span that D1
    // measures.
    FormulaData E1 = MA(ABS((C - REF(C, 1))) * 5, 5);
    E1.Name = "E1";
    // The net change can never exceed the path length in size, so D1/E1 stays within -1 to 1 and
    // B1 within 0 to 100. Example: closes 10, 11, 12, 11, 12, 13 give D1 = 3 and E1 = 5, so B1 =
    // (0.6 + 1) * 50 = 80.
    FormulaData B1 = ( D1 / E1 + 1) * 50;
    B1.Name = "B1";
    // From here on, each D/E/B triple repeats the 5-bar pattern with a lookback 5 bars longer: 10,
    // 15 and so on up to 100 for D20/E20/B20.
    FormulaData D2 = C - REF(C, 10);
    D2.Name = "D2";
    FormulaData E2 = MA(ABS((C - REF(C, 1))) * 10, 10);
    E2.Name = "E2";
    FormulaData B2 = ( D2 / E2 + 1) * 50;
    B2.Name = "B2";
    FormulaData D3 = C - REF(C, 15);
    D3.Name = "D3";
    FormulaData E3 = MA(ABS((C - REF(C, 1))) * 15, 15);
    E3.Name = "E3";
    FormulaData B3 = ( D3 / E3 + 1) * 50;
    B3.Name = "B3";
    FormulaData D4 = C - REF(C, 20);
    D4.Name = "D4";
    FormulaData E4 = MA(ABS((C - REF(C, 1))) * 20, 20);
    E4.Name = "E4";
    FormulaData B4 = ( D4 / E4 + 1) * 50;
    B4.Name = "B4";
    FormulaData D5 = C - REF(C, 25);
    D5.Name = "D5";
    FormulaData E5 = MA(ABS((C - REF(C, 1))) * 25, 25);
    E5.Name = "E5";
    FormulaData B5 = ( D5 / E5 + 1) * 50;
    B5.Name = "B5";
    FormulaData D6 = C - REF(C, 30);
    D6.Name = "D6";
    FormulaData E6 = MA(ABS((C - REF(C, 1))) * 30, 30);
    E6.Name = "E6";
    FormulaData B6 = ( D6 / E6 + 1) * 50;
    B6.Name = "B6";
    FormulaData D7 = C - REF(C, 35);
    D7.Name = "D7";
    FormulaData E7 = MA(ABS((C - REF(C, 1))) * 35, 35);
    E7.Name = "E7";
    FormulaData B7 = ( D7 / E7 + 1) * 50;
    B7.Name = "B7";
    FormulaData D8 = C - REF(C, 40);
    D8.Name = "D8";
    FormulaData E8 = MA(ABS((C - REF(C, 1))) * 40, 40);
    E8.Name = "E8";
    FormulaData B8 = ( D8 / E8 + 1) * 50;
    B8.Name = "B8";
    FormulaData D9 = C - REF(C, 45);
    D9.Name = "D9";
    FormulaData E9 = MA(ABS((C - REF(C, 1))) * 45, 45);
    E9.Name = "E9";
    FormulaData B9 = ( D9 / E9 + 1) * 50;
    B9.Name = "B9";
    FormulaData D10 = C - REF(C, 50);
    D10.Name = "D10";
    // The multiplier and the average length must stay equal. Otherwise E10 stops being the path
    // length over the D10 span, and B10 can leave the 0–100 range.
    FormulaData E10 = MA(ABS((C - REF(C, 1))) * 50, 50);
    E10.Name = "E10";
    FormulaData B10 = (D10 / E10 + 1) * 50;
    B10.Name = "B10";
    FormulaData D11 = C - REF(C, 55);
    D11.Name = "D11";
    FormulaData E11 = MA(ABS((C - REF(C, 1))) * 55, 55);
    E11.Name = "E11";
    FormulaData B11 = ( D11 / E11 + 1) * 50;
    B11.Name = "B11";
    FormulaData D12 = C - REF(C, 60);
    D12.Name = "D12";
    FormulaData E12 = MA(ABS((C - REF(C, 1))) * 60, 60);
    E12.Name = "E12";
    FormulaData B12 = ( D12 / E12 + 1) * 50;
    B12.Name = "B12";
    FormulaData D13 = C - REF(C, 65);
    D13.Name = "D13";
    FormulaData E13 = MA(ABS((C - REF(C, 1))) * 65, 65);
    E13.Name = "E13";
    FormulaData B13 = ( D13 / E13 + 1) * 50;
    B13.Name = "B13";
    FormulaData D14 = C - REF(C, 70);
    D14.Name = "D14";
    FormulaData E14 = MA(ABS((C - REF(C, 1))) * 70, 70);
    E14.Name = "E14";
    FormulaData B14 = ( D14 / E14 + 1) * 50;
    B14.Name = "B14";
    FormulaData D15 = C - REF(C, 75);
    D15.Name = "D15";
    FormulaData E15 = MA(ABS((C - REF(C, 1))) * 75, 75);
    E15.Name = "E15";
    FormulaData B15 = ( D15 / E15 + 1) * 50;
    B15.Name = "B15";
    FormulaData D16 = C - REF(C, 80);
    D16.Name = "D16";
    FormulaData E16 = MA(ABS((C - REF(C, 1))) * 80, 80);
    E16.Name = "E16";
    FormulaData B16 = ( D16 / E16 + 1) * 50;
    B16.Name = "B16";
    FormulaData D17 = C - REF(C, 85);
    D17.Name = "D17";
    FormulaData E17 = MA(ABS((C - REF(C, 1))) * 85, 85);
    E17.Name = "E17";
    FormulaData B17 = ( D17 / E17 + 1) * 50;
    B17.Name = "B17";
    FormulaData D18 = C - REF(C, 90);
    D18.Name = "D18";
    FormulaData E18 = MA(ABS((C - REF(C, 1))) * 90, 90);
    E18.Name = "E18";
    FormulaData B18 = ( D18 / E18 + 1) * 50;
    B18.Name = "B18";
    FormulaData D19 = C - REF(C, 95);
    D19.Name = "D19";
    FormulaData E19 = MA(ABS((C - REF(C, 1))) * 95, 95);
    E19.Name = "E19";
    FormulaData B19 = ( D19 / E19 + 1) * 50;
    B19.Name = "B19";
    FormulaData D20 = C - REF(C, 100);
    D20.Name = "D20";
    FormulaData E20 = MA(ABS((C - REF(C, 1))) * 100, 100);
    E20.Name = "E20";
    // B20 covers the longest span, 100 bars, and so needs the most history before it has a value.
    FormulaData B20 = ( D20 / E20 + 1) * 50;
    B20.Name = "B20";
    // B1 is 50 or more exactly when D1 is zero or positive, since E1 is not negative. So A1 is 1
    // when the close is unchanged or higher than 5 bars ago. In the example above, B1 = 80 gives
    // A1 = 1.
    FormulaData A1 = IF(B1 >= 50, 1, 0);
    A1.Name = "A1";
    FormulaData A2 = IF(B2 >= 50, 1, 0);
    A2.Name = "A2";
    FormulaData A3 = IF(B3 >= 50, 1, 0);
    A3.Name = "A3";
    FormulaData A4 = IF(B4 >= 50, 1, 0);
    A4.Name = "A4";
    FormulaData A5 = IF(B5 >= 50, 1, 0);
    A5.Name = "A5";
    FormulaData A6 = IF(B6 >= 50, 1, 0);
    A6.Name = "A6";
    FormulaData A7 = IF(B7 >= 50, 1, 0);
    A7.Name = "A7";
    FormulaData A8 = IF(B8 >= 50, 1, 0);
    A8.Name = "A8";
    FormulaData A9 = IF(B9 >= 50, 1, 0);
    A9.Name = "A9";
    FormulaData A10 = IF(B10 >= 50, 1, 0);
    A10.Name = "A10";
    FormulaData A11 = IF(B11 >= 50, 1, 0);
    A11.Name = "A11";
    FormulaData A12 = IF(B12 >= 50, 1, 0);
    A12.Name = "A12";
    FormulaData A13 = IF(B13 >= 50, 1, 0);
    A13.Name = "A13";
    FormulaData A14 = IF(B14 >= 50, 1, 0);
    A14.Name = "A14";
    FormulaData A15 = IF(B15 >= 50, 1, 0);
    A15.Name = "A15";
    FormulaData A16 = IF(B16 >= 50, 1, 0);
    A16.Name = "A16";
    FormulaData A17 = IF(B17 >= 50, 1, 0);
    A17.Name = "A17";
    FormulaData A18 = IF(B18 >= 50, 1, 0);
    A18.Name = "A18";
    FormulaData A19 = IF(B19 >= 50, 1, 0);
    A19.Name = "A19";
    // A20 is 1 when the close is at least the close 100 bars back. A20 drives the topmost strip.
    FormulaData A20 = IF(B20 >= 50, 1, 0);
    A20.Name = "A20";

    // Counts how many of the twenty lookbacks are non-negative, giving a value from 0 to 20. Its
    // bar-to-bar change drives the bottom strip.
    FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20 ;
    Total.Name = "Total";
    // The style is set here, but Total is not in the returned package, so only its comparison with
    // the previous bar reaches the chart.
    Total.SetAttrs("Width3,ColorBlack");
    FormulaData TotalA = MA(Total, 5);
    TotalA.Name = "TotalA";
    TotalA.SetAttrs("Width3,ColorRed");
    // The 0 to 42 scale is split into 21 steps of equal height. These constants fix the vertical
    // layout; they do not depend on price.
    FormulaData width = (FormulaData)21;
    width.Name = "width";
    FormulaData lowest = (FormulaData)0;
    lowest.Name = "lowest";
    FormulaData highest = (FormulaData)42;
    highest.Name = "highest";
    // (42 - 0) / 21 = 2, so each strip is 2 units tall.
    FormulaData BandWidth = (highest - lowest) / width;
    BandWidth.Name = "BandWidth";
    // The levels step down by 2 from the top: band1 = 40, band2 = 38, and in general bandk = 42 -
    // 2k. That gives band20 = 2 and band21 = 0.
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
    // band22 lies one step below lowest, at -2. This places the Total strip under the twenty
    // lookback strips.
    FormulaData band22 = band21 - BandWidth;
    band22.Name = "band22";

    // The 100-bar strip sits between band1 (40) and band2 (38). When A20 is 1, track1 takes the
    // upper level; when A20 is 0, it takes the lower one.
    FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
    track1_AR20.Name = "track1_AR20";
    track1_AR20.SetAttrs("width2,ColorBlack");
    // This is always the mirror of track1_AR20. Together the two borders always cover the same
    // 38–40 span, and only which border is on top depends on A20.
    FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
    track2_AR20.Name = "track2_AR20";
    track2_AR20.SetAttrs("width2,ColorBlack");
    // Fills the 38–40 strip on bars where A20 is 1, using the first of the two brushes given to
    // lookbacks 55 through 100.
    FormulaData FILL_2 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
    FILL_2.SetAttrs("ExtendLR,Brush#FF0000FF");
    // On the bars where A20 is 0, the same strip is filled with the second brush. The two
    // conditions never both hold on one bar, so each bar gets at most one of the two fills.
    FormulaData FILL_1_20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
    FILL_1_20.SetAttrs("ExtendLR,Brush#FFFF0000");

    // Each later group shifts one strip lower and one lookback shorter: A19 (95 bars) fills 36–38,
    // A18 fills 34–36, and so on. Strip k from the top uses bandk and bandk+1.
    FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
    track1_AR19.Name = "track1_AR19";
    track1_AR19.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
    track2_AR19.Name = "track2_AR19";
    track2_AR19.SetAttrs("width2,ColorBlack");
    FormulaData FILL_4 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
    FILL_4.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_3_19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
    FILL_3_19.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
    track1_AR18.Name = "track1_AR18";
    track1_AR18.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
    track2_AR18.Name = "track2_AR18";
    track2_AR18.SetAttrs("width2,ColorBlack");
    // Keeps the pairing with A18: the condition here must match the flag used in the two IF calls
    // above. Otherwise the fill colour would not agree with the border order.
    FormulaData FILL_6 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
    FILL_6.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_5_18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
    FILL_5_18.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
    track1_AR17.Name = "track1_AR17";
    track1_AR17.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
    track2_AR17.Name = "track2_AR17";
    track2_AR17.SetAttrs("width2,ColorBlack");
    FormulaData FILL_8 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
    FILL_8.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_7_17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
    FILL_7_17.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
    track1_AR16.Name = "track1_AR16";
    track1_AR16.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
    track2_AR16.Name = "track2_AR16";
    track2_AR16.SetAttrs("width2,ColorBlack");
    FormulaData FILL_10 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
    FILL_10.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_9_16= FILLRGN(A16 == 0, track1_AR16, track2_AR16);
    FILL_9_16.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
    track1_AR15.Name = "track1_AR15";
    track1_AR15.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
    track2_AR15.Name = "track2_AR15";
    track2_AR15.SetAttrs("width2,ColorBlack");
    FormulaData FILL_12 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
    FILL_12.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_11_15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
    FILL_11_15.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
    track1_AR14.Name = "track1_AR14";
    track1_AR14.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
    track2_AR14.Name = "track2_AR14";
    track2_AR14.SetAttrs("width2,ColorBlack");
    FormulaData FILL_14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
    FILL_14.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_13_14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
    FILL_13_14.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
    track1_AR13.Name = "track1_AR13";
    track1_AR13.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
    track2_AR13.Name = "track2_AR13";
    track2_AR13.SetAttrs("width2,ColorBlack");
    FormulaData FILL_16 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
    FILL_16.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_15_13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
    FILL_15_13.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
    track1_AR12.Name = "track1_AR12";
    track1_AR12.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
    track2_AR12.Name = "track2_AR12";
    track2_AR12.SetAttrs("width2,ColorBlack");
    FormulaData FILL_18 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
    FILL_18.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_17_12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
    FILL_17_12.SetAttrs("ExtendLR,Brush#FFFF0000");

    FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
    track1_AR11.Name = "track1_AR11";
    track1_AR11.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
    track2_AR11.Name = "track2_AR11";
    track2_AR11.SetAttrs("width2,ColorBlack");
    FormulaData FILL_20 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
    FILL_20.SetAttrs("ExtendLR,Brush#FF0000FF");
    FormulaData FILL_19_11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
    FILL_19_11.SetAttrs("ExtendLR,Brush#FFFF0000");

    // From the 50-bar lookback down, the fills switch to a second pair of brushes. That splits
    // lookbacks 55–100 in the upper half of the panel from 5–50 in the lower half.
    FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
    track1_AR10.Name = "track1_AR10";
    track1_AR10.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
    track2_AR10.Name = "track2_AR10";
    track2_AR10.SetAttrs("width2,ColorBlack");
    FormulaData FILL_22 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
    FILL_22.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_21_10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
    FILL_21_10.SetAttrs("ExtendLR,Brush#FFFF00FF");

    // The 45-bar strip sits between band12 (20) and band13 (18).
    FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
    track1_AR9.Name = "track1_AR9";
    track1_AR9.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
    track2_AR9.Name = "track2_AR9";
    track2_AR9.SetAttrs("width2,ColorBlack");
    FormulaData FILL_24 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
    FILL_24.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_23_9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
    FILL_23_9.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
    track1_AR8.Name = "track1_AR8";
    track1_AR8.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
    track2_AR8.Name = "track2_AR8";
    track2_AR8.SetAttrs("width2,ColorBlack");
    FormulaData FILL_26 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
    FILL_26.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_25_8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
    FILL_25_8.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
    track1_AR7.Name = "track1_AR7";
    track1_AR7.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
    track2_AR7.Name = "track2_AR7";
    track2_AR7.SetAttrs("width2,ColorBlack");
    FormulaData FILL_28 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
    FILL_28.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_27_7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
    FILL_27_7.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
    track1_AR6.Name = "track1_AR6";
    track1_AR6.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
    track2_AR6.Name = "track2_AR6";
    track2_AR6.SetAttrs("width2,ColorBlack");
    FormulaData FILL_30 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
    FILL_30.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_29_6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
    FILL_29_6.SetAttrs("ExtendLR,Brush#FFFF00FF");

    // The 25-bar strip sits between band16 (10) and band17 (8).
    FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
    track1_AR5.Name = "track1_AR5";
    track1_AR5.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
    track2_AR5.Name = "track2_AR5";
    track2_AR5.SetAttrs("width2,ColorBlack");
    FormulaData FILL_32 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
    FILL_32.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_31_5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
    FILL_31_5.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
    track1_AR4.Name = "track1_AR4";
    track1_AR4.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
    track2_AR4.Name = "track2_AR4";
    track2_AR4.SetAttrs("width2,ColorBlack");
    FormulaData FILL_34 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
    FILL_34.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_33_4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
    FILL_33_4.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
    track1_AR3.Name = "track1_AR3";
    track1_AR3.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
    track2_AR3.Name = "track2_AR3";
    track2_AR3.SetAttrs("width2,ColorBlack");
    FormulaData FILL_36 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
    FILL_36.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_35_3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
    FILL_35_3.SetAttrs("ExtendLR,Brush#FFFF00FF");

    FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
    track1_AR2.Name = "track1_AR2";
    track1_AR2.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
    track2_AR2.Name = "track2_AR2";
    track2_AR2.SetAttrs("width2,ColorBlack");
    FormulaData FILL_38 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
    FILL_38.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_37_2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
    FILL_37_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

    // The 5-bar strip is the lowest lookback strip, spanning band20 (2) to band21 (0), and is
    // driven by A1.
    FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
    track1_AR1.Name = "track1_AR1";
    track1_AR1.SetAttrs("width2,ColorBlack");
    FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
    track2_AR1.Name = "track2_AR1";
    track2_AR1.SetAttrs("width2,ColorBlack");
    FormulaData FILL_40 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
    FILL_40.SetAttrs("ExtendLR,Brush#FF00FFFF");
    FormulaData FILL_39_1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
    FILL_39_1.SetAttrs("ExtendLR,Brush#FFFF00FF");

    // The bottom strip, from 0 down to -2, compares Total with the previous bar's Total instead of
    // with a flag. Example: 12 now against 14 before is false, so this border takes band22.
    FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
    track1_AR0.Name = "track1_AR0";
    track1_AR0.SetAttrs("width2,ColorBlack");
    // The same mirror rule as the other strips applies: both borders always span band21 to band22.
    FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
    track2_AR0.Name = "track2_AR0";
    track2_AR0.SetAttrs("width2,ColorBlack");
    // Fills the bottom strip on bars where the count of non-negative lookbacks is the same as or
    // higher than on the previous bar.
    FormulaData FILL_42 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
    FILL_42.SetAttrs("ExtendLR,Brush#FF00FF00");
    // This condition is the exact complement of the one above, so each bar where both Total values
    // exist gets exactly one of the two bottom fills.
    FormulaData FILL_41_0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
    FILL_41_0.SetAttrs("ExtendLR,Brush#FF800000");

    // Text output is switched off for all 42 border series, twenty pairs plus the Total pair. None
    // of the fills are included in these calls.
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

    // Groups run from the top strip (A20) to the bottom strip (Total). Each group lists its two
    // borders and then its fills, with the flag-is-1 fill first. Lookback values, flags and band
    // levels are left out, so only the strips reach the chart.
    return new FormulaPackage(new[]
    {
      track1_AR20, track2_AR20, FILL_2, FILL_1_20, track1_AR19, track2_AR19, FILL_4, FILL_3_19, track1_AR18, track2_AR18, FILL_6,
      FILL_5_18, track1_AR17, track2_AR17, FILL_8, FILL_7_17, track1_AR16, track2_AR16, FILL_10, FILL_9_16, track1_AR15, track2_AR15,
      FILL_12, FILL_11_15, track1_AR14, track2_AR14, FILL_14, FILL_13_14, track1_AR13, track2_AR13, FILL_16, FILL_15_13, track1_AR12,
      track2_AR12, FILL_18, FILL_17_12, track1_AR11, track2_AR11, FILL_20, FILL_19_11, track1_AR10, track2_AR10, FILL_22, FILL_21_10,
      track1_AR9, track2_AR9, FILL_24, FILL_23_9, track1_AR8, track2_AR8, FILL_26, FILL_25_8, track1_AR7, track2_AR7, FILL_28, FILL_27_7,
      track1_AR6, track2_AR6, FILL_30, FILL_29_6, track1_AR5, track2_AR5, FILL_32, FILL_31_5, track1_AR4, track2_AR4, FILL_34, FILL_33_4,
      track1_AR3, track2_AR3, FILL_36, FILL_35_3, track1_AR2, track2_AR2, FILL_38, FILL_37_2, track1_AR1, track2_AR1, FILL_40, FILL_39_1, track1_AR0,
      track2_AR0, FILL_42, FILL_41_0
    }, "");
  }
  /// <summary>
  /// This is the name returned for the indicator; it differs from the class name.
  /// </summary>
  public override string LongName { get => "Bands"; }
  /// <summary>
  /// Returns an empty string, so no description text is supplied.
  /// </summary>
  public override string Description { get => ""; }
}
