/*
 * Builds a chart study of 21 stacked horizontal strips from the bar midpoint (OPEN+CLOSE)/2.
 * Thirty 2-pole Butterworth filters of that midpoint are paired so that each of 20 flags compares
 * a filter with period 3i against one with period 6i and is 1 when the ratio is above 1. Each flag
 * drives one strip 2 units tall: its two edge lines swap places and one of two fill brushes is
 * picked by the flag. A bottom strip follows whether the sum of the flags rose or fell against the
 * prior bar. Run builds every series in order and returns the tracks and fills as one package.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Puts the formula under the LANDERA group in the formula list.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_20_BMA_Divide_BMA_3_Thru_60_Bands : FormulaBase
  {
    /// <summary>
    /// Holds no state. Every series is built fresh inside Run, so nothing carries over between
    /// calls.
    /// </summary>
    public HK_Oracle_Bands_20_BMA_Divide_BMA_3_Thru_60_Bands()
    {
    }

    /// <summary>
    /// The provider is stored before any series is made, so every later read of OPEN and CLOSE
    /// below comes after this assignment. The result holds only track and fill series, in strip
    /// order from the top strip (flag A20) down to the bottom strip.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Installing the External Data Provider for the Formula
      DataProvider = DP;
      
      // Periods for B1 to B20 step by 3 (3, 6, ..., 60), and for B21 to B30 by 6 (66, ..., 120).
      // Each filter takes the bar midpoint, for example open 10 and close 12 give 11.
      FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 3);
      B1.Name = "B1";
      FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 6);
      B2.Name = "B2";
      FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 9);
      B3.Name = "B3";
      FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 12);
      B4.Name = "B4";
      FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 15);
      B5.Name = "B5";
      FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 18);
      B6.Name = "B6";
      FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 21);
      B7.Name = "B7";
      FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 24);
      B8.Name = "B8";
      FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 27);
      B9.Name = "B9";
      // B10 (period 30) is used twice: as the numerator of A10 and as the denominator of A5, whose
      // period 15 is half of 30.
      FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 30);
      B10.Name = "B10";
      FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 33);
      B11.Name = "B11";
      FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 36);
      B12.Name = "B12";
      FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 39);
      B13.Name = "B13";
      FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 42);
      B14.Name = "B14";
      FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 45);
      B15.Name = "B15";
      FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 48);
      B16.Name = "B16";
      FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 51);
      B17.Name = "B17";
      FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 54);
      B18.Name = "B18";
      FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 57);
      B19.Name = "B19";
      // B20 (period 60) ends the step-3 run. It is the denominator of A10 and the numerator of
      // A20.
      FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 60);
      B20.Name = "B20";
      // From here the step is 6. B21 to B30 exist only as denominators for A11 to A20, at twice
      // their numerators' periods (33 to 66 up to 60 to 120).
      FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 66);
      B21.Name = "B21";
      FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 72);
      B22.Name = "B22";
      FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 78);
      B23.Name = "B23";
      FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 84);
      B24.Name = "B24";
      FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 90);
      B25.Name = "B25";
      FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 96);
      B26.Name = "B26";
      FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 102);
      B27.Name = "B27";
      FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 108);
      B28.Name = "B28";
      FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 114);
      B29.Name = "B29";
      FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 120);
      B30.Name = "B30";
      // Each flag Ai divides the filter with period 3i by the one with period 6i; A1 compares
      // period 3 with period 6. The flag is 1 when the ratio exceeds 1, otherwise 0. For positive
      // filtered prices this matches the shorter filter sitting above the longer one. For example,
      // 101/100 gives 1 and 100/100 gives 0.
      FormulaData A1 = IF((B1/B2) > 1, 1, 0);
      A1.Name = "A1";
      // A2 to A10 index the denominator as 2i within the step-3 run: B2/B4 means 6 against 12, and
      // B10/B20 means 30 against 60.
      FormulaData A2 = IF((B2/B4) > 1, 1, 0);
      A2.Name = "A2";
      FormulaData A3 = IF((B3/B6) > 1, 1, 0);
      A3.Name = "A3";
      FormulaData A4 = IF((B4/B8) > 1, 1, 0);
      A4.Name = "A4";
      FormulaData A5 = IF((B5/B10) > 1, 1, 0);
      A5.Name = "A5";
      FormulaData A6 = IF((B6/B12) > 1, 1, 0);
      A6.Name = "A6";
      FormulaData A7 = IF((B7/B14) > 1, 1, 0);
      A7.Name = "A7";
      FormulaData A8 = IF((B8/B16) > 1, 1, 0);
      A8.Name = "A8";
      FormulaData A9 = IF((B9/B18) > 1, 1, 0);
      A9.Name = "A9";
      FormulaData A10 = IF((B10/B20) > 1, 1, 0);
      A10.Name = "A10";
      // From A11 the denominator index is i+10, because B21 onward steps by 6. B11/B21 is still 33
      // against 66, keeping the one-to-two period ratio.
      FormulaData A11 = IF((B11/B21) > 1, 1, 0);
      A11.Name = "A11";
      FormulaData A12 = IF((B12/B22) > 1, 1, 0);
      A12.Name = "A12";
      FormulaData A13 = IF((B13/B23) > 1, 1, 0);
      A13.Name = "A13";
      FormulaData A14 = IF((B14/B24) > 1, 1, 0);
      A14.Name = "A14";
      FormulaData A15 = IF((B15/B25) > 1, 1, 0);
      A15.Name = "A15";
      FormulaData A16 = IF((B16/B26) > 1, 1, 0);
      A16.Name = "A16";
      FormulaData A17 = IF((B17/B27) > 1, 1, 0);
      A17.Name = "A17";
      FormulaData A18 = IF((B18/B28) > 1, 1, 0);
      A18.Name = "A18";
      FormulaData A19 = IF((B19/B29) > 1, 1, 0);
      A19.Name = "A19";
      FormulaData A20 = IF((B20/B30) > 1, 1, 0);
      A20.Name = "A20";
      // Counts how many of the 20 flags are 1, so it ranges from 0 to 20. For example, 13 flags
      // set give 13. The bottom strip reacts only to the bar-to-bar direction of this count.
      FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
      Total.Name = "Total";
      Total.SetAttrs("Width3,ColorBlack");
      // A 5-bar moving average of the flag count.
      FormulaData TotalA = MA(Total, 5);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width3,ColorRed");
      // These three constants fix the strip grid: the range from 0 to 42 is split into 21 parts.
      FormulaData width = 21;
      width.Name = "width";
      FormulaData lowest = 0;
      lowest.Name = "lowest";
      FormulaData highest = 42;
      highest.Name = "highest";
      // (42 - 0) / 21 = 2, so each strip is 2 units tall.
      FormulaData BandWidth = (highest-lowest)/width;
      BandWidth.Name = "BandWidth";
      // Levels descend by 2 from the top: band1 = 40, band2 = 38, and in general bandk = 42 - 2k.
      FormulaData band1 = highest-BandWidth;
      band1.Name = "band1";
      FormulaData band2 = band1-BandWidth;
      band2.Name = "band2";
      FormulaData band3 = band2-BandWidth;
      band3.Name = "band3";
      FormulaData band4 = band3-BandWidth;
      band4.Name = "band4";
      FormulaData band5 = band4-BandWidth;
      band5.Name = "band5";
      FormulaData band6 = band5-BandWidth;
      band6.Name = "band6";
      FormulaData band7 = band6-BandWidth;
      band7.Name = "band7";
      FormulaData band8 = band7-BandWidth;
      band8.Name = "band8";
      FormulaData band9 = band8-BandWidth;
      band9.Name = "band9";
      FormulaData band10 = band9-BandWidth;
      band10.Name = "band10";
      FormulaData band11 = band10-BandWidth;
      band11.Name = "band11";
      FormulaData band12 = band11-BandWidth;
      band12.Name = "band12";
      FormulaData band13 = band12-BandWidth;
      band13.Name = "band13";
      FormulaData band14 = band13-BandWidth;
      band14.Name = "band14";
      FormulaData band15 = band14-BandWidth;
      band15.Name = "band15";
      FormulaData band16 = band15-BandWidth;
      band16.Name = "band16";
      FormulaData band17 = band16-BandWidth;
      band17.Name = "band17";
      FormulaData band18 = band17-BandWidth;
      band18.Name = "band18";
      FormulaData band19 = band18-BandWidth;
      band19.Name = "band19";
      FormulaData band20 = band19-BandWidth;
      band20.Name = "band20";
      // band21 = 42 - 42 = 0, which equals lowest.
      FormulaData band21 = band20-BandWidth;
      band21.Name = "band21";
      // band22 = -2 lies one step below lowest. It serves only as the lower edge of the bottom
      // strip, which follows the count's direction.
      FormulaData band22 = band21-BandWidth;
      band22.Name = "band22";
      // The top strip belongs to A20 and spans band1 (40) and band2 (38). track1 is on the upper
      // level when the flag is 1 and on the lower level when it is 0. track2 always takes the
      // other level, so the pair always spans the same 2-unit strip and only swaps order.
      FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
      track1_AR20.Name = "track1_AR20";
      track1_AR20.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
      track2_AR20.Name = "track2_AR20";
      track2_AR20.SetAttrs("width2,ColorBlack");
      // Fill1 and Fill2 use opposite conditions on A20, so on each bar exactly one of the two
      // brushes paints the strip between the tracks.
      FormulaData Fill1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
      Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
      // Uses the same two tracks as Fill1 with the opposite condition. Only the brush shows which
      // state the flag is in.
      FormulaData Fill2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
      Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
      // Each next strip moves down one level and one flag index: A19 spans band2 (38) and band3
      // (36). The pattern continues until A1 spans band20 (2) and band21 (0).
      FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
      track1_AR19.Name = "track1_AR19";
      track1_AR19.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
      track2_AR19.Name = "track2_AR19";
      track2_AR19.SetAttrs("width2,ColorBlack");
      FormulaData Fill3 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
      Fill3.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill4 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
      Fill4.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
      track1_AR18.Name = "track1_AR18";
      track1_AR18.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
      track2_AR18.Name = "track2_AR18";
      track2_AR18.SetAttrs("width2,ColorBlack");
      FormulaData Fill5 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
      Fill5.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill6 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
      Fill6.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
      track1_AR17.Name = "track1_AR17";
      track1_AR17.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
      track2_AR17.Name = "track2_AR17";
      track2_AR17.SetAttrs("width2,ColorBlack");
      FormulaData Fill7 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
      Fill7.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill8 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
      Fill8.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
      track1_AR16.Name = "track1_AR16";
      track1_AR16.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
      track2_AR16.Name = "track2_AR16";
      track2_AR16.SetAttrs("width2,ColorBlack");
      FormulaData Fill9 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
      Fill9.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill10 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
      Fill10.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
      track1_AR15.Name = "track1_AR15";
      track1_AR15.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
      track2_AR15.Name = "track2_AR15";
      track2_AR15.SetAttrs("width2,ColorBlack");
      FormulaData Fill11 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
      Fill11.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill12 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
      Fill12.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
      track1_AR14.Name = "track1_AR14";
      track1_AR14.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
      track2_AR14.Name = "track2_AR14";
      track2_AR14.SetAttrs("width2,ColorBlack");
      FormulaData Fill13 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
      Fill13.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
      Fill14.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
      track1_AR13.Name = "track1_AR13";
      track1_AR13.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
      track2_AR13.Name = "track2_AR13";
      track2_AR13.SetAttrs("width2,ColorBlack");
      FormulaData Fill15 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
      Fill15.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill16 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
      Fill16.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
      track1_AR12.Name = "track1_AR12";
      track1_AR12.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
      track2_AR12.Name = "track2_AR12";
      track2_AR12.SetAttrs("width2,ColorBlack");
      FormulaData Fill17 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
      Fill17.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill18 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
      Fill18.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
      track1_AR11.Name = "track1_AR11";
      track1_AR11.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
      track2_AR11.Name = "track2_AR11";
      track2_AR11.SetAttrs("width2,ColorBlack");
      FormulaData Fill19 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
      Fill19.SetAttrs("ExtendLR,Brush#FF0000FF");
      FormulaData Fill20 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
      Fill20.SetAttrs("ExtendLR,Brush#FFFF0000");
      FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
      track1_AR10.Name = "track1_AR10";
      track1_AR10.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
      track2_AR10.Name = "track2_AR10";
      track2_AR10.SetAttrs("width2,ColorBlack");
      // From A10 down to A1 the fills use a second brush pair, different from the A11 to A20
      // strips. This splits the stack into an upper half for the longer periods and a lower half
      // for the shorter ones.
      FormulaData Fill21 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
      Fill21.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill22 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
      Fill22.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
      track1_AR9.Name = "track1_AR9";
      track1_AR9.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
      track2_AR9.Name = "track2_AR9";
      track2_AR9.SetAttrs("width2,ColorBlack");
      FormulaData Fill23 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
      Fill23.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill24 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
      Fill24.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
      track1_AR8.Name = "track1_AR8";
      track1_AR8.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
      track2_AR8.Name = "track2_AR8";
      track2_AR8.SetAttrs("width2,ColorBlack");
      FormulaData Fill25 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
      Fill25.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill26 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
      Fill26.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
      track1_AR7.Name = "track1_AR7";
      track1_AR7.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
      track2_AR7.Name = "track2_AR7";
      track2_AR7.SetAttrs("width2,ColorBlack");
      FormulaData Fill27 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
      Fill27.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill28 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
      Fill28.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
      track1_AR6.Name = "track1_AR6";
      track1_AR6.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
      track2_AR6.Name = "track2_AR6";
      track2_AR6.SetAttrs("width2,ColorBlack");
      FormulaData Fill29 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
      Fill29.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill30 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
      Fill30.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
      track1_AR5.Name = "track1_AR5";
      track1_AR5.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
      track2_AR5.Name = "track2_AR5";
      track2_AR5.SetAttrs("width2,ColorBlack");
      FormulaData Fill31 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
      Fill31.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill32 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
      Fill32.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
      track1_AR4.Name = "track1_AR4";
      track1_AR4.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
      track2_AR4.Name = "track2_AR4";
      track2_AR4.SetAttrs("width2,ColorBlack");
      FormulaData Fill33 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
      Fill33.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill34 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
      Fill34.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
      track1_AR3.Name = "track1_AR3";
      track1_AR3.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
      track2_AR3.Name = "track2_AR3";
      track2_AR3.SetAttrs("width2,ColorBlack");
      FormulaData Fill35 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
      Fill35.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill36 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
      Fill36.SetAttrs("ExtendLR,Brush#FFFF00FF");
      FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
      track1_AR2.Name = "track1_AR2";
      track1_AR2.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
      track2_AR2.Name = "track2_AR2";
      track2_AR2.SetAttrs("width2,ColorBlack");
      FormulaData Fill37 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
      Fill37.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill38 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
      Fill38.SetAttrs("ExtendLR,Brush#FFFF00FF");
      // A1, the shortest pair (period 3 against 6), holds the lowest flag strip, between band20
      // (2) and band21 (0).
      FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
      track1_AR1.Name = "track1_AR1";
      track1_AR1.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
      track2_AR1.Name = "track2_AR1";
      track2_AR1.SetAttrs("width2,ColorBlack");
      FormulaData Fill39 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
      Fill39.SetAttrs("ExtendLR,Brush#FF00FFFF");
      FormulaData Fill40 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
      Fill40.SetAttrs("ExtendLR,Brush#FFFF00FF");
      // The bottom strip spans band21 (0) and band22 (-2) and follows the count instead of a
      // single flag. Because the test is >=, a flat bar places the tracks the same way as a rising
      // bar.
      FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
      track1_AR0.Name = "track1_AR0";
      track1_AR0.SetAttrs("width2,ColorBlack");
      FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
      track2_AR0.Name = "track2_AR0";
      track2_AR0.SetAttrs("width2,ColorBlack");
      // BSL is 1 when the count rose against the prior bar, -1 when it fell and 0 when it was
      // unchanged. For example, 12 then 14 gives 1, and 14 then 14 gives 0.
      FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
      BSL.Name = "BSL";
      // The first event marks a bar where BSL becomes 1 after not being 1. The second marks a bar
      // where BSL becomes -1 after not being -1. Their BARSSINCEWITHRESET result is the fill
      // condition for the bottom strip.
      FormulaData Fill41 = FILLRGN(BARSSINCEWITHRESET((BSL == 1 & REF(BSL, 1) != 1), (BSL == -1 & REF(BSL, 1) != -1)), track1_AR0, track2_AR0);
      Fill41.SetAttrs("ExtendLR,Brush#FF00FF00");
      // Passes the same two events as Fill41 with their roles swapped, so this brush is keyed to a
      // turn down and the other to a turn up. Both fill between the same pair of bottom tracks.
      FormulaData Fill42 = FILLRGN(BARSSINCEWITHRESET((BSL == -1 & REF(BSL, 1) != -1), (BSL == 1 & REF(BSL, 1) != 1)), track1_AR0, track2_AR0);
      Fill42.SetAttrs("ExtendLR,Brush#FF800000");
      // Turns text off for each of the 42 track series, two per strip across all 21 strips. The
      // fill series are not passed here.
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
      // The 84 series are listed strip by strip, each as track1, track2 and then its two fills,
      // starting from the A20 strip and ending with the bottom strip. Fill order within a strip
      // must stay paired with its own tracks. The levels argument is an empty string.
      return new FormulaPackage(
        // lines
        new FormulaData[] {
           track1_AR20, track2_AR20, Fill1, Fill2, track1_AR19, track2_AR19, Fill3, Fill4, track1_AR18,
           track2_AR18, Fill5, Fill6, track1_AR17, track2_AR17, Fill7, Fill8, track1_AR16, track2_AR16,
           Fill9, Fill10, track1_AR15, track2_AR15, Fill11, Fill12, track1_AR14, track2_AR14, Fill13,
           Fill14, track1_AR13, track2_AR13, Fill15, Fill16, track1_AR12, track2_AR12, Fill17, Fill18,
           track1_AR11, track2_AR11, Fill19, Fill20, track1_AR10, track2_AR10, Fill21, Fill22, track1_AR9,
           track2_AR9, Fill23, Fill24, track1_AR8, track2_AR8, Fill25, Fill26, track1_AR7, track2_AR7,
           Fill27, Fill28, track1_AR6, track2_AR6, Fill29, Fill30, track1_AR5, track2_AR5, Fill31, Fill32,
           track1_AR4, track2_AR4, Fill33, Fill34, track1_AR3, track2_AR3, Fill35, Fill36, track1_AR2,
           track2_AR2, Fill37, Fill38, track1_AR1, track2_AR1, Fill39, Fill40, track1_AR0, track2_AR0,
           Fill41, Fill42
        },
        // levels
        "");
    }

    /// <summary>
    /// The short display name returned to the host.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    /// <summary>
    /// Returns an empty description.
    /// </summary>
    public override string Description { get { return ""; } }
  }
}
