using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// This indicator draws twenty-one stacked coloured rows. Rows 1 to 20 follow Butterworth filters
  /// of increasing length on a cumulative advance/decline line, and the bottom row shows buy/sell
  /// turns of their combined direction.
  /// </summary>
  [UserCategory("HK")]
  public class HK_ETFS_Advance_Decline_Line_Madrid_MA_Buttered_Binary : FormulaBase
  {
    public double BL;
    public double INC;
    public double LB;
    public string SYM1 = "";
    public string SYM2 = "";

    public HK_ETFS_Advance_Decline_Line_Madrid_MA_Buttered_Binary()
    {
      // Sym1 and Sym2 default to the advance and decline breadth symbols. The numeric parameters
      // take a default followed by a minimum and maximum, so BL and Inc range from 2 to 100 and LB
      // from 0 to 100.
      AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.Symbol);
      AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.Symbol);
      AddParam("BL", "3", "2", "100", "", FormulaParamType.Range);
      AddParam("Inc", "3", "2", "100", "", FormulaParamType.Range);
      AddParam("LB", "0", "0", "100", "", FormulaParamType.Range);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      // FML loads the close series of another symbol by name. The result is aligned bar for bar
      // with the chart and is subtracted below.
      FormulaData AA = FML(SYM1, "C");
      AA.Name = "AA";

      FormulaData AD = FML(SYM2, "C");
      AD.Name = "AD";

      // ADL is the running sum of (SYM1 close - SYM2 close), so each bar adds that bar's
      // advance/decline difference to all earlier bars. Its level depends on where the loaded
      // history begins, and the filters below respond to its shape.
      FormulaData ADL = SUM(AA - AD);
      ADL.Name = "ADL";
      ADL.SetAttrs("Width2,ColorBlack");

      // Each Bn is the 2-pole Butterworth filter of ADL with length BL + (n-1)*INC, then shifted
      // back LB bars. With the defaults BL = 3 and INC = 3, the lengths run 3, 6, 9 up to 3 + 19*3
      // = 60 for B20. With LB = 0 the shift leaves the series in place.
      FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL), LB);
      B1.Name = "B1";

      FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 1 * INC), LB);
      B2.Name = "B2";

      FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 2 * INC), LB);
      B3.Name = "B3";

      FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 3 * INC), LB);
      B4.Name = "B4";

      FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 4 * INC), LB);
      B5.Name = "B5";

      FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 5 * INC), LB);
      B6.Name = "B6";

      FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 6 * INC), LB);
      B7.Name = "B7";

      FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 7 * INC), LB);
      B8.Name = "B8";

      FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 8 * INC), LB);
      B9.Name = "B9";

      FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 9 * INC), LB);
      B10.Name = "B10";

      FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 10 * INC), LB);
      B11.Name = "B11";

      FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 11 * INC), LB);
      B12.Name = "B12";

      FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 12 * INC), LB);
      B13.Name = "B13";

      FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 13 * INC), LB);
      B14.Name = "B14";

      FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 14 * INC), LB);
      B15.Name = "B15";

      FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 15 * INC), LB);
      B16.Name = "B16";

      FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 16 * INC), LB);
      B17.Name = "B17";

      FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 17 * INC), LB);
      B18.Name = "B18";

      FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 18 * INC), LB);
      B19.Name = "B19";

      FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE(ADL, BL + 19 * INC), LB);
      B20.Name = "B20";

      // An is 1 on bars where Bn is at or above its previous value and 0 otherwise, so the Total
      // of the twenty An values lies from 0 to 20. A flat bar counts as rising.
      FormulaData A1 = IF((B1 >= REF(B1, 1)), 1, 0);
      A1.Name = "A1";

      // Cn combines two tests into four states. The filter's own direction (Bn against its
      // previous bar) picks the sign, and B1 >= B20 (fastest filter at or above the slowest) picks
      // the size. Rising with B1 >= B20 gives 2, rising with B1 < B20 gives 1, falling with B1 >=
      // B20 gives -1, and falling with B1 < B20 gives -2. Every row compares B1 with B20 whatever
      // its own n is. The final 0 is reached only when none of the four tests holds.
      FormulaData C1 = IF(B1 >= REF(B1, 1) & B1 >= B20, 2,
                       IF(B1 >= REF(B1, 1) & B1 < B20, 1,
                          IF(B1 < REF(B1, 1) & B1 >= B20, -1,
                             IF(B1 < REF(B1, 1) & B1 < B20, -2, 0))));
      C1.Name = "C1";

      FormulaData A2 = IF((B2 >= REF(B2, 1)), 1, 0);
      A2.Name = "A2";

      // The shape is the same as C1. Only the direction test switches to B2, and the B1 against
      // B20 comparison stays unchanged.
      FormulaData C2 = IF(B2 >= REF(B2, 1) & B1 >= B20, 2,
                       IF(B2 >= REF(B2, 1) & B1 < B20, 1,
                          IF(B2 < REF(B2, 1) & B1 >= B20, -1,
                             IF(B2 < REF(B2, 1) & B1 < B20, -2, 0))));
      C2.Name = "C2";

      FormulaData A3 = IF((B3 >= REF(B3, 1)), 1, 0);
      A3.Name = "A3";

      FormulaData C3 = IF(B3 >= REF(B3, 1) & B1 >= B20, 2,
                       IF(B3 >= REF(B3, 1) & B1 < B20, 1,
                          IF(B3 < REF(B3, 1) & B1 >= B20, -1,
                             IF(B3 < REF(B3, 1) & B1 < B20, -2, 0))));
      C3.Name = "C3";

      FormulaData A4 = IF((B4 >= REF(B4, 1)), 1, 0);
      A4.Name = "A4";

      FormulaData C4 = IF(B4 >= REF(B4, 1) & B1 >= B20, 2,
                       IF(B4 >= REF(B4, 1) & B1 < B20, 1,
                          IF(B4 < REF(B4, 1) & B1 >= B20, -1,
                             IF(B4 < REF(B4, 1) & B1 < B20, -2, 0))));
      C4.Name = "C4";

      FormulaData A5 = IF((B5 >= REF(B5, 1)), 1, 0);
      A5.Name = "A5";

      FormulaData C5 = IF(B5 >= REF(B5, 1) & B1 >= B20, 2,
                       IF(B5 >= REF(B5, 1) & B1 < B20, 1,
                          IF(B5 < REF(B5, 1) & B1 >= B20, -1,
                             IF(B5 < REF(B5, 1) & B1 < B20, -2, 0))));
      C5.Name = "C5";

      FormulaData A6 = IF((B6 >= REF(B6, 1)), 1, 0);
      A6.Name = "A6";

      FormulaData C6 = IF(B6 >= REF(B6, 1) & B1 >= B20, 2,
                       IF(B6 >= REF(B6, 1) & B1 < B20, 1,
                          IF(B6 < REF(B6, 1) & B1 >= B20, -1,
                             IF(B6 < REF(B6, 1) & B1 < B20, -2, 0))));
      C6.Name = "C6";

      FormulaData A7 = IF((B7 >= REF(B7, 1)), 1, 0);
      A7.Name = "A7";

      FormulaData C7 = IF(B7 >= REF(B7, 1) & B1 >= B20, 2,
                       IF(B7 >= REF(B7, 1) & B1 < B20, 1,
                          IF(B7 < REF(B7, 1) & B1 >= B20, -1,
                             IF(B7 < REF(B7, 1) & B1 < B20, -2, 0))));
      C7.Name = "C7";

      FormulaData A8 = IF((B8 >= REF(B8, 1)), 1, 0);
      A8.Name = "A8";

      FormulaData C8 = IF(B8 >= REF(B8, 1) & B1 >= B20, 2,
                       IF(B8 >= REF(B8, 1) & B1 < B20, 1,
                          IF(B8 < REF(B8, 1) & B1 >= B20, -1,
                             IF(B8 < REF(B8, 1) & B1 < B20, -2, 0))));
      C8.Name = "C8";

      FormulaData A9 = IF((B9 >= REF(B9, 1)), 1, 0);
      A9.Name = "A9";

      FormulaData C9 = IF(B9 >= REF(B9, 1) & B1 >= B20, 2,
                       IF(B9 >= REF(B9, 1) & B1 < B20, 1,
                          IF(B9 < REF(B9, 1) & B1 >= B20, -1,
                             IF(B9 < REF(B9, 1) & B1 < B20, -2, 0))));
      C9.Name = "C9";

      FormulaData A10 = IF((B10 >= REF(B10, 1)), 1, 0);
      A10.Name = "A10";

      FormulaData C10 = IF(B10 >= REF(B10, 1) & B1 >= B20, 2,
                        IF(B10 >= REF(B10, 1) & B1 < B20, 1,
                           IF(B10 < REF(B10, 1) & B1 >= B20, -1,
                              IF(B10 < REF(B10, 1) & B1 < B20, -2, 0))));
      C10.Name = "C10";

      FormulaData A11 = IF((B11 >= REF(B11, 1)), 1, 0);
      A11.Name = "A11";

      FormulaData C11 = IF(B11 >= REF(B11, 1) & B1 >= B20, 2,
                        IF(B11 >= REF(B11, 1) & B1 < B20, 1,
                           IF(B11 < REF(B11, 1) & B1 >= B20, -1,
                              IF(B11 < REF(B11, 1) & B1 < B20, -2, 0))));
      C11.Name = "C11";

      FormulaData A12 = IF((B12 >= REF(B12, 1)), 1, 0);
      A12.Name = "A12";

      FormulaData C12 = IF(B12 >= REF(B12, 1) & B1 >= B20, 2,
                        IF(B12 >= REF(B12, 1) & B1 < B20, 1,
                           IF(B12 < REF(B12, 1) & B1 >= B20, -1,
                              IF(B12 < REF(B12, 1) & B1 < B20, -2, 0))));
      C12.Name = "C12";

      FormulaData A13 = IF((B13 >= REF(B13, 1)), 1, 0);
      A13.Name = "A13";

      FormulaData C13 = IF(B13 >= REF(B13, 1) & B1 >= B20, 2,
                        IF(B13 >= REF(B13, 1) & B1 < B20, 1,
                           IF(B13 < REF(B13, 1) & B1 >= B20, -1,
                              IF(B13 < REF(B13, 1) & B1 < B20, -2, 0))));
      C13.Name = "C13";

      FormulaData A14 = IF((B14 >= REF(B14, 1)), 1, 0);
      A14.Name = "A14";

      FormulaData C14 = IF(B14 >= REF(B14, 1) & B1 >= B20, 2,
                        IF(B14 >= REF(B14, 1) & B1 < B20, 1,
                           IF(B14 < REF(B14, 1) & B1 >= B20, -1,
                              IF(B14 < REF(B14, 1) & B1 < B20, -2, 0))));
      C14.Name = "C14";

      FormulaData A15 = IF((B15 >= REF(B15, 1)), 1, 0);
      A15.Name = "A15";

      FormulaData C15 = IF(B15 >= REF(B15, 1) & B1 >= B20, 2,
                        IF(B15 >= REF(B15, 1) & B1 < B20, 1,
                           IF(B15 < REF(B15, 1) & B1 >= B20, -1,
                              IF(B15 < REF(B15, 1) & B1 < B20, -2, 0))));
      C15.Name = "C15";

      FormulaData A16 = IF((B16 >= REF(B16, 1)), 1, 0);
      A16.Name = "A16";

      FormulaData C16 = IF(B16 >= REF(B16, 1) & B1 >= B20, 2,
                        IF(B16 >= REF(B16, 1) & B1 < B20, 1,
                           IF(B16 < REF(B16, 1) & B1 >= B20, -1,
                              IF(B16 < REF(B16, 1) & B1 < B20, -2, 0))));
      C16.Name = "C16";

      FormulaData A17 = IF((B17 >= REF(B17, 1)), 1, 0);
      A17.Name = "A17";

      FormulaData C17 = IF(B17 >= REF(B17, 1) & B1 >= B20, 2,
                        IF(B17 >= REF(B17, 1) & B1 < B20, 1,
                           IF(B17 < REF(B17, 1) & B1 >= B20, -1,
                              IF(B17 < REF(B17, 1) & B1 < B20, -2, 0))));
      C17.Name = "C17";

      FormulaData A18 = IF((B18 >= REF(B18, 1)), 1, 0);
      A18.Name = "A18";

      FormulaData C18 = IF(B18 >= REF(B18, 1) & B1 >= B20, 2,
                        IF(B18 >= REF(B18, 1) & B1 < B20, 1,
                           IF(B18 < REF(B18, 1) & B1 >= B20, -1,
                              IF(B18 < REF(B18, 1) & B1 < B20, -2, 0))));
      C18.Name = "C18";

      FormulaData A19 = IF((B19 >= REF(B19, 1)), 1, 0);
      A19.Name = "A19";

      FormulaData C19 = IF(B19 >= REF(B19, 1) & B1 >= B20, 2,
                        IF(B19 >= REF(B19, 1) & B1 < B20, 1,
                           IF(B19 < REF(B19, 1) & B1 >= B20, -1,
                              IF(B19 < REF(B19, 1) & B1 < B20, -2, 0))));
      C19.Name = "C19";

      FormulaData A20 = IF((B20 >= REF(B20, 1)), 1, 0);
      A20.Name = "A20";

      FormulaData C20 = IF(B20 >= REF(B20, 1) & B1 >= B20, 2,
                        IF(B20 >= REF(B20, 1) & B1 < B20, 1,
                           IF(B20 < REF(B20, 1) & B1 >= B20, -1,
                              IF(B20 < REF(B20, 1) & B1 < B20, -2, 0))));
      C20.Name = "C20";

      // Total counts how many of the twenty filters are not falling on this bar. It uses the An
      // values only and none of the Cn states.
      FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
      Total.Name = "Total";
      Total.SetAttrs("Width3,ColorBlack");

      // TotalA is a 5-bar simple average of Total. It is not part of the returned package.
      FormulaData TotalA = MA(Total, 5);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width3,ColorRed");

      FormulaData width = 21;
      width.Name = "width";

      FormulaData lowest = 0;
      lowest.Name = "lowest";

      FormulaData highest = 42;
      highest.Name = "highest";

      // With highest 42, lowest 0 and width 21, BandWidth is 42 / 21 = 2. The bands step down from
      // 40: band1 = 40, band2 = 38 and so on to band21 = 0 and band22 = -2. That gives twenty-one
      // rows of height 2, twenty for the filters and one for the Total row. If width, lowest or
      // highest change, the band chain must still provide band22.
      FormulaData BandWidth = (highest - lowest) / width;
      BandWidth.Name = "BandWidth";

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

      FormulaData band22 = band21 - BandWidth;
      band22.Name = "band22";

      // Row 20 sits between band1 = 40 and band2 = 38. When A20 == 1, track1 takes the upper band,
      // and otherwise the two edges swap. The filled area is the same either way, and only which
      // line is which changes.
      FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
      track1_AR20.Name = "track1_AR20";
      track1_AR20.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
      track2_AR20.Name = "track2_AR20";
      track2_AR20.SetAttrs("width2,ColorBlack");

      // Each row has four fills between the same two edges, one for each Cn state: 2, -1, 1 and
      // -2. At most one of the four conditions holds on a bar, so the brushes never overlap within
      // a row. ExtendLR and the brush colour are passed to the engine as an attribute string.
      FormulaData FillAR20B1 = FILLRGN(C20 == 2, track1_AR20, track2_AR20);
      FillAR20B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR20B2 = FILLRGN(C20 == -1, track1_AR20, track2_AR20);
      FillAR20B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR20S1 = FILLRGN(C20 == 1, track1_AR20, track2_AR20);
      FillAR20S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR20S2 = FILLRGN(C20 == -2, track1_AR20, track2_AR20);
      FillAR20S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
      track1_AR19.Name = "track1_AR19";
      track1_AR19.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
      track2_AR19.Name = "track2_AR19";
      track2_AR19.SetAttrs("width2,ColorBlack");

      FormulaData FillAR19B1 = FILLRGN(C19 == 2, track1_AR19, track2_AR19);
      FillAR19B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR19B2 = FILLRGN(C19 == -1, track1_AR19, track2_AR19);
      FillAR19B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR19S1 = FILLRGN(C19 == 1, track1_AR19, track2_AR19);
      FillAR19S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR19S2 = FILLRGN(C19 == -2, track1_AR19, track2_AR19);
      FillAR19S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
      track1_AR18.Name = "track1_AR18";
      track1_AR18.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
      track2_AR18.Name = "track2_AR18";
      track2_AR18.SetAttrs("width2,ColorBlack");

      FormulaData FillAR18B1 = FILLRGN(C18 == 2, track1_AR18, track2_AR18);
      FillAR18B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR18B2 = FILLRGN(C18 == -1, track1_AR18, track2_AR18);
      FillAR18B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR18S1 = FILLRGN(C18 == 1, track1_AR18, track2_AR18);
      FillAR18S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR18S2 = FILLRGN(C18 == -2, track1_AR18, track2_AR18);
      FillAR18S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
      track1_AR17.Name = "track1_AR17";
      track1_AR17.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
      track2_AR17.Name = "track2_AR17";
      track2_AR17.SetAttrs("width2,ColorBlack");

      FormulaData FillAR17B1 = FILLRGN(C17 == 2, track1_AR17, track2_AR17);
      FillAR17B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR17B2 = FILLRGN(C17 == -1, track1_AR17, track2_AR17);
      FillAR17B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR17S1 = FILLRGN(C17 == 1, track1_AR17, track2_AR17);
      FillAR17S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR17S2 = FILLRGN(C17 == -2, track1_AR17, track2_AR17);
      FillAR17S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
      track1_AR16.Name = "track1_AR16";
      track1_AR16.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
      track2_AR16.Name = "track2_AR16";
      track2_AR16.SetAttrs("width2,ColorBlack");

      FormulaData FillAR16B1 = FILLRGN(C16 == 2, track1_AR16, track2_AR16);
      FillAR16B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR16B2 = FILLRGN(C16 == -1, track1_AR16, track2_AR16);
      FillAR16B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR16S1 = FILLRGN(C16 == 1, track1_AR16, track2_AR16);
      FillAR16S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR16S2 = FILLRGN(C16 == -2, track1_AR16, track2_AR16);
      FillAR16S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
      track1_AR15.Name = "track1_AR15";
      track1_AR15.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
      track2_AR15.Name = "track2_AR15";
      track2_AR15.SetAttrs("width2,ColorBlack");

      FormulaData FillAR15B1 = FILLRGN(C15 == 2, track1_AR15, track2_AR15);
      FillAR15B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR15B2 = FILLRGN(C15 == -1, track1_AR15, track2_AR15);
      FillAR15B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR15S1 = FILLRGN(C15 == 1, track1_AR15, track2_AR15);
      FillAR15S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR15S2 = FILLRGN(C15 == -2, track1_AR15, track2_AR15);
      FillAR15S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
      track1_AR14.Name = "track1_AR14";
      track1_AR14.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
      track2_AR14.Name = "track2_AR14";
      track2_AR14.SetAttrs("width2,ColorBlack");

      FormulaData FillAR14B1 = FILLRGN(C14 == 2, track1_AR14, track2_AR14);
      FillAR14B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR14B2 = FILLRGN(C14 == -1, track1_AR14, track2_AR14);
      FillAR14B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR14S1 = FILLRGN(C14 == 1, track1_AR14, track2_AR14);
      FillAR14S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR14S2 = FILLRGN(C14 == -2, track1_AR14, track2_AR14);
      FillAR14S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
      track1_AR13.Name = "track1_AR13";
      track1_AR13.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
      track2_AR13.Name = "track2_AR13";
      track2_AR13.SetAttrs("width2,ColorBlack");

      FormulaData FillAR13B1 = FILLRGN(C13 == 2, track1_AR13, track2_AR13);
      FillAR13B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR13B2 = FILLRGN(C13 == -1, track1_AR13, track2_AR13);
      FillAR13B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR13S1 = FILLRGN(C13 == 1, track1_AR13, track2_AR13);
      FillAR13S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR13S2 = FILLRGN(C13 == -2, track1_AR13, track2_AR13);
      FillAR13S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
      track1_AR12.Name = "track1_AR12";
      track1_AR12.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
      track2_AR12.Name = "track2_AR12";
      track2_AR12.SetAttrs("width2,ColorBlack");

      FormulaData FillAR12B1 = FILLRGN(C12 == 2, track1_AR12, track2_AR12);
      FillAR12B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR12B2 = FILLRGN(C12 == -1, track1_AR12, track2_AR12);
      FillAR12B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR12S1 = FILLRGN(C12 == 1, track1_AR12, track2_AR12);
      FillAR12S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR12S2 = FILLRGN(C12 == -2, track1_AR12, track2_AR12);
      FillAR12S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
      track1_AR11.Name = "track1_AR11";
      track1_AR11.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
      track2_AR11.Name = "track2_AR11";
      track2_AR11.SetAttrs("width2,ColorBlack");

      FormulaData FillAR11B1 = FILLRGN(C11 == 2, track1_AR11, track2_AR11);
      FillAR11B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR11B2 = FILLRGN(C11 == -1, track1_AR11, track2_AR11);
      FillAR11B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR11S1 = FILLRGN(C11 == 1, track1_AR11, track2_AR11);
      FillAR11S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR11S2 = FILLRGN(C11 == -2, track1_AR11, track2_AR11);
      FillAR11S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
      track1_AR10.Name = "track1_AR10";
      track1_AR10.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
      track2_AR10.Name = "track2_AR10";
      track2_AR10.SetAttrs("width2,ColorBlack");

      FormulaData FillAR10B1 = FILLRGN(C10 == 2, track1_AR10, track2_AR10);
      FillAR10B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR10B2 = FILLRGN(C10 == -1, track1_AR10, track2_AR10);
      FillAR10B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR10S1 = FILLRGN(C10 == 1, track1_AR10, track2_AR10);
      FillAR10S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR10S2 = FILLRGN(C10 == -2, track1_AR10, track2_AR10);
      FillAR10S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
      track1_AR9.Name = "track1_AR9";
      track1_AR9.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
      track2_AR9.Name = "track2_AR9";
      track2_AR9.SetAttrs("width2,ColorBlack");

      FormulaData FillAR9B1 = FILLRGN(C9 == 2, track1_AR9, track2_AR9);
      FillAR9B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR9B2 = FILLRGN(C9 == -1, track1_AR9, track2_AR9);
      FillAR9B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR9S1 = FILLRGN(C9 == 1, track1_AR9, track2_AR9);
      FillAR9S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR9S2 = FILLRGN(C9 == -2, track1_AR9, track2_AR9);
      FillAR9S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
      track1_AR8.Name = "track1_AR8";
      track1_AR8.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
      track2_AR8.Name = "track2_AR8";
      track2_AR8.SetAttrs("width2,ColorBlack");

      FormulaData FillAR8B1 = FILLRGN(C8 == 2, track1_AR8, track2_AR8);
      FillAR8B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR8B2 = FILLRGN(C8 == -1, track1_AR8, track2_AR8);
      FillAR8B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR8S1 = FILLRGN(C8 == 1, track1_AR8, track2_AR8);
      FillAR8S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR8S2 = FILLRGN(C8 == -2, track1_AR8, track2_AR8);
      FillAR8S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
      track1_AR7.Name = "track1_AR7";
      track1_AR7.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
      track2_AR7.Name = "track2_AR7";
      track2_AR7.SetAttrs("width2,ColorBlack");

      FormulaData FillAR7B1 = FILLRGN(C7 == 2, track1_AR7, track2_AR7);
      FillAR7B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR7B2 = FILLRGN(C7 == -1, track1_AR7, track2_AR7);
      FillAR7B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR7S1 = FILLRGN(C7 == 1, track1_AR7, track2_AR7);
      FillAR7S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR7S2 = FILLRGN(C7 == -2, track1_AR7, track2_AR7);
      FillAR7S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
      track1_AR6.Name = "track1_AR6";
      track1_AR6.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
      track2_AR6.Name = "track2_AR6";
      track2_AR6.SetAttrs("width2,ColorBlack");

      FormulaData FillAR6B1 = FILLRGN(C6 == 2, track1_AR6, track2_AR6);
      FillAR6B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR6B2 = FILLRGN(C6 == -1, track1_AR6, track2_AR6);
      FillAR6B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR6S1 = FILLRGN(C6 == 1, track1_AR6, track2_AR6);
      FillAR6S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR6S2 = FILLRGN(C6 == -2, track1_AR6, track2_AR6);
      FillAR6S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
      track1_AR5.Name = "track1_AR5";
      track1_AR5.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
      track2_AR5.Name = "track2_AR5";
      track2_AR5.SetAttrs("width2,ColorBlack");

      FormulaData FillAR5B1 = FILLRGN(C5 == 2, track1_AR5, track2_AR5);
      FillAR5B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR5B2 = FILLRGN(C5 == -1, track1_AR5, track2_AR5);
      FillAR5B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR5S1 = FILLRGN(C5 == 1, track1_AR5, track2_AR5);
      FillAR5S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR5S2 = FILLRGN(C5 == -2, track1_AR5, track2_AR5);
      FillAR5S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
      track1_AR4.Name = "track1_AR4";
      track1_AR4.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
      track2_AR4.Name = "track2_AR4";
      track2_AR4.SetAttrs("width2,ColorBlack");

      FormulaData FillAR4B1 = FILLRGN(C4 == 2, track1_AR4, track2_AR4);
      FillAR4B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR4B2 = FILLRGN(C4 == -1, track1_AR4, track2_AR4);
      FillAR4B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR4S1 = FILLRGN(C4 == 1, track1_AR4, track2_AR4);
      FillAR4S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR4S2 = FILLRGN(C4 == -2, track1_AR4, track2_AR4);
      FillAR4S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
      track1_AR3.Name = "track1_AR3";
      track1_AR3.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
      track2_AR3.Name = "track2_AR3";
      track2_AR3.SetAttrs("width2,ColorBlack");

      FormulaData FillAR3B1 = FILLRGN(C3 == 2, track1_AR3, track2_AR3);
      FillAR3B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR3B2 = FILLRGN(C3 == -1, track1_AR3, track2_AR3);
      FillAR3B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR3S1 = FILLRGN(C3 == 1, track1_AR3, track2_AR3);
      FillAR3S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR3S2 = FILLRGN(C3 == -2, track1_AR3, track2_AR3);
      FillAR3S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
      track1_AR2.Name = "track1_AR2";
      track1_AR2.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
      track2_AR2.Name = "track2_AR2";
      track2_AR2.SetAttrs("width2,ColorBlack");

      FormulaData FillAR2B1 = FILLRGN(C2 == 2, track1_AR2, track2_AR2);
      FillAR2B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR2B2 = FILLRGN(C2 == -1, track1_AR2, track2_AR2);
      FillAR2B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR2S1 = FILLRGN(C2 == 1, track1_AR2, track2_AR2);
      FillAR2S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR2S2 = FILLRGN(C2 == -2, track1_AR2, track2_AR2);
      FillAR2S2.SetAttrs("ExtendLR,Brush#50FF0000");

      FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
      track1_AR1.Name = "track1_AR1";
      track1_AR1.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
      track2_AR1.Name = "track2_AR1";
      track2_AR1.SetAttrs("width2,ColorBlack");

      FormulaData FillAR1B1 = FILLRGN(C1 == 2, track1_AR1, track2_AR1);
      FillAR1B1.SetAttrs("ExtendLR,Brush#757FFF00");

      FormulaData FillAR1B2 = FILLRGN(C1 == -1, track1_AR1, track2_AR1);
      FillAR1B2.SetAttrs("ExtendLR,Brush#FFFF0000");

      FormulaData FillAR1S1 = FILLRGN(C1 == 1, track1_AR1, track2_AR1);
      FillAR1S1.SetAttrs("ExtendLR,Brush#FF008000");

      FormulaData FillAR1S2 = FILLRGN(C1 == -2, track1_AR1, track2_AR1);
      FillAR1S2.SetAttrs("ExtendLR,Brush#50FF0000");

      // The bottom row, between band21 = 0 and band22 = -2, follows the combined Total rather than
      // a single filter. It uses the same swap of edges as the filter rows, with Total >= previous
      // Total in place of An == 1.
      FormulaData track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22);
      track1_AR0.Name = "track1_AR0";
      track1_AR0.SetAttrs("width2,ColorBlack");

      FormulaData track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21);
      track2_AR0.Name = "track2_AR0";
      track2_AR0.SetAttrs("width2,ColorBlack");

      // BSL is 1 when Total rose against the previous bar, -1 when it fell and 0 when it is
      // unchanged. A 0 bar matches neither start condition in the fills below, so it does not
      // switch the bottom row between buy and sell.
      FormulaData BSL = IF((Total > REF(Total, 1)), 1,
                        IF((Total < REF(Total, 1)), -1, 0));
      BSL.Name = "BSL";

      // The buy fill is driven by a count that starts when BSL turns to 1 from anything else and
      // is reset when BSL turns to -1 from anything else. The sell fill below uses the same two
      // conditions swapped, so the two fills take turns on the bottom row.
      FormulaData FillARBuy = FILLRGN((BARSSINCEWITHRESET(
                                       BSL == 1 & REF(BSL, 1) != 1,
                                       BSL == -1 & REF(BSL, 1) != -1)), track1_AR0, track2_AR0);
      FillARBuy.SetAttrs("ExtendLR,Brush#FF00FF00");

      FormulaData FillARSell = FILLRGN((BARSSINCEWITHRESET(
                                        BSL == -1 & REF(BSL, 1) != -1,
                                        BSL == 1 & REF(BSL, 1) != 1)), track1_AR0, track2_AR0);
      FillARSell.SetAttrs("ExtendLR,Brush#FF800000");
      // The edge lines are drawn only as row borders, so their value labels are hidden to avoid
      // forty-two overlapping numbers on the axis.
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

      // The package lists the rows from top (filter 20) to bottom (filter 1, then the buy/sell
      // row), each as its two edge lines followed by its fills. Every row's two edges and four
      // fills must stay in this list for them to be drawn.
      return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, FillAR20B1, FillAR20B2, FillAR20S1, FillAR20S2, track1_AR19, track2_AR19, FillAR19B1, FillAR19B2, FillAR19S1, FillAR19S2, track1_AR18, track2_AR18, FillAR18B1, FillAR18B2, FillAR18S1, FillAR18S2, track1_AR17, track2_AR17, FillAR17B1, FillAR17B2, FillAR17S1, FillAR17S2, track1_AR16, track2_AR16, FillAR16B1, FillAR16B2, FillAR16S1, FillAR16S2, track1_AR15, track2_AR15, FillAR15B1, FillAR15B2, FillAR15S1, FillAR15S2, track1_AR14, track2_AR14, FillAR14B1, FillAR14B2, FillAR14S1, FillAR14S2, track1_AR13, track2_AR13, FillAR13B1, FillAR13B2, FillAR13S1, FillAR13S2, track1_AR12, track2_AR12, FillAR12B1, FillAR12B2, FillAR12S1, FillAR12S2, track1_AR11, track2_AR11, FillAR11B1, FillAR11B2, FillAR11S1, FillAR11S2, track1_AR10, track2_AR10, FillAR10B1, FillAR10B2, FillAR10S1, FillAR10S2, track1_AR9, track2_AR9, FillAR9B1, FillAR9B2, FillAR9S1, FillAR9S2, track1_AR8, track2_AR8, FillAR8B1, FillAR8B2, FillAR8S1, FillAR8S2, track1_AR7, track2_AR7, FillAR7B1, FillAR7B2, FillAR7S1, FillAR7S2, track1_AR6, track2_AR6, FillAR6B1, FillAR6B2, FillAR6S1, FillAR6S2, track1_AR5, track2_AR5, FillAR5B1, FillAR5B2, FillAR5S1, FillAR5S2, track1_AR4, track2_AR4, FillAR4B1, FillAR4B2, FillAR4S1, FillAR4S2, track1_AR3, track2_AR3, FillAR3B1, FillAR3B2, FillAR3S1, FillAR3S2, track1_AR2, track2_AR2, FillAR2B1, FillAR2B2, FillAR2S1, FillAR2S2, track1_AR1, track2_AR1, FillAR1B1, FillAR1B2, FillAR1S1, FillAR1S2, track1_AR0, track2_AR0, FillARBuy, FillARSell }, "");
    }

    /// <summary>
    /// The engine shows this short name for the indicator.
    /// </summary>
    public override string LongName
    {
      get { return "Osc"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
