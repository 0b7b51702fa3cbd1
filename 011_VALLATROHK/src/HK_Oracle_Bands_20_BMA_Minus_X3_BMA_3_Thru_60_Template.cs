/*
 * Smooths the bar midpoint with thirty-four two-pole Butterworth filters and, on each bar, checks
 * twenty fast/slow pairs to see whether the fast filter is above the slow one. Each pair compares
 * period n with period 3n for n = 3, 6, …, 60. The resulting 0/1 flags feed a count, a five-bar
 * average of that count, a turn signal per flag, and one- and two-bar lags of each flag.
 * Everything is built inside Run from the provider assigned at its start, and only the 82 derived
 * series are returned; the filters themselves are not.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// The UserCategory attribute files this formula under "HK".
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_20_BMA_Minus_X3_BMA_3_Thru_60_Template : FormulaBase
  {
    public HK_Oracle_Bands_20_BMA_Minus_X3_BMA_3_Thru_60_Template() : base() { } 

    /// <summary>
    /// Builds every series in a fixed order, because each later series is computed from earlier
    /// ones: filters, then flags, then totals, signals and lags. Nothing is kept between calls, so
    /// each run recomputes everything from DP.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    { 
      // Overload always needed in the Run method
      this.DataProvider = DP;


      // The source is (OPEN + CLOSE)/2, the midpoint of each bar's open and close. Bar through
      // Bar21 use periods 3 to 63 in steps of 3, so BarK has period 3K.
      FormulaData Bar = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 3);
      Bar.Name = "B1";
      FormulaData Bar2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 6);
      Bar2.Name = "B2";
      FormulaData Bar3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 9);
      Bar3.Name = "B3";
      FormulaData Bar4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 12);
      Bar4.Name = "B4";
      FormulaData Bar5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 15);
      Bar5.Name = "B5";
      FormulaData Bar6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 18);
      Bar6.Name = "B6";
      FormulaData Bar7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 21);
      Bar7.Name = "B7";
      FormulaData Bar8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 24);
      Bar8.Name = "B8";
      FormulaData Bar9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 27);
      Bar9.Name = "B9";
      FormulaData Bar10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 30);
      Bar10.Name = "B10";
      FormulaData Bar11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 33);
      Bar11.Name = "B11";
      FormulaData Bar12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 36);
      Bar12.Name = "B12";
      FormulaData Bar13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 39);
      Bar13.Name = "B13";
      FormulaData Bar14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 42);
      Bar14.Name = "B14";
      FormulaData Bar15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 45);
      Bar15.Name = "B15";
      FormulaData Bar16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 48);
      Bar16.Name = "B16";
      FormulaData Bar17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 51);
      Bar17.Name = "B17";
      FormulaData Bar18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 54);
      Bar18.Name = "B18";
      FormulaData Bar19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 57);
      Bar19.Name = "B19";
      FormulaData Bar20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 60);
      Bar20.Name = "B20";
      // Bar21 (period 63) is the last of the step-3 filters. Its only use is as the slow side of
      // A7 (21 vs 63).
      FormulaData Bar21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 63);
      Bar21.Name = "B21";
      // From here the period step changes to 9: Bar22 to Bar34 cover 72 to 180. This gives exactly
      // the slow periods 3n needed for n = 24 to 60, for example Bar22 = 72 = 3×24 for A8.
      // Changing any period here breaks the n-versus-3n pairing below.
      FormulaData Bar22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 72);
      Bar22.Name = "B22";
      FormulaData Bar23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 81);
      Bar23.Name = "B23";
      FormulaData Bar24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 90);
      Bar24.Name = "B24";
      FormulaData Bar25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 99);
      Bar25.Name = "B25";
      FormulaData Bar26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 108);
      Bar26.Name = "B26";
      FormulaData Bar27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 117);
      Bar27.Name = "B27";
      FormulaData Bar28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 126);
      Bar28.Name = "B28";
      FormulaData Bar29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 135);
      Bar29.Name = "B29";
      FormulaData Bar30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 144);
      Bar30.Name = "B30";
      FormulaData Bar31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 153);
      Bar31.Name = "B31";
      FormulaData Bar32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 162);
      Bar32.Name = "B32";
      FormulaData Bar33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 171);
      Bar33.Name = "B33";
      FormulaData Bar34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 180);
      Bar34.Name = "B34";
      // A flag is 1 only when the fast filter is strictly above the slow one; equal values give 0.
      // A1 pairs period 3 with 9, A2 pairs 6 with 18, A3 pairs 9 with 27, and A7 pairs 21 with 63.
      FormulaData A1 = IF((Bar - Bar3) > 0, 1, 0);
      A1.Name = "A1";
      FormulaData A2 = IF((Bar2 - Bar6) > 0, 1, 0);
      A2.Name = "A2";
      FormulaData A3 = IF((Bar3 - Bar9) > 0, 1, 0);
      A3.Name = "A3";
      FormulaData A4 = IF((Bar4 - Bar12) > 0, 1, 0);
      A4.Name = "A4";
      FormulaData A5 = IF((Bar5 - Bar15) > 0, 1, 0);
      A5.Name = "A5";
      FormulaData A6 = IF((Bar6 - Bar18) > 0, 1, 0);
      A6.Name = "A6";
      FormulaData A7 = IF((Bar7 - Bar21) > 0, 1, 0);
      A7.Name = "A7";
      // From A8 on, the slow side comes from the step-9 filters: A8 is 24 vs 72 (Bar22), A9 is 27
      // vs 81 (Bar23), and so on.
      FormulaData A8 = IF((Bar8 - Bar22) > 0, 1, 0);
      A8.Name = "A8";
      FormulaData A9 = IF((Bar9 - Bar23) > 0, 1, 0);
      A9.Name = "A9";
      FormulaData A10 = IF((Bar10 - Bar24) > 0, 1, 0);
      A10.Name = "A10";
      FormulaData A11 = IF((Bar11 - Bar25) > 0, 1, 0);
      A11.Name = "A11";
      FormulaData A12 = IF((Bar12 - Bar26) > 0, 1, 0);
      A12.Name = "A12";
      FormulaData A13 = IF((Bar13 - Bar27) > 0, 1, 0);
      A13.Name = "A13";
      FormulaData A14 = IF((Bar14 - Bar28) > 0, 1, 0);
      A14.Name = "A14";
      FormulaData A15 = IF((Bar15 - Bar29) > 0, 1, 0);
      A15.Name = "A15";
      FormulaData A16 = IF((Bar16 - Bar30) > 0, 1, 0);
      A16.Name = "A16";
      FormulaData A17 = IF((Bar17 - Bar31) > 0, 1, 0);
      A17.Name = "A17";
      FormulaData A18 = IF((Bar18 - Bar32) > 0, 1, 0);
      A18.Name = "A18";
      FormulaData A19 = IF((Bar19 - Bar33) > 0, 1, 0);
      A19.Name = "A19";
      // A20 compares the slowest fast filter (Bar20, period 60) with the slowest filter overall
      // (Bar34, period 180).
      FormulaData A20 = IF((Bar20 - Bar34) > 0, 1, 0);
      A20.Name = "A20";
      // Counts how many of the twenty pairs have the fast filter above the slow one on each bar,
      // so the value lies in 0 to 20. For example, if only A1, A2 and A3 are 1, Total is 3.
      FormulaData A21 = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
      A21.Name = "Total";
      // SetAttrs takes one comma-separated style string; the same form is used for TotalA with
      // red.
      A21.SetAttrs("Width3,ColorBlack");
      // Five-bar moving average of Total. For example, counts of 10, 12, 14, 16 and 18 average to
      // 14.
      FormulaData A22 = MA(A21, 5);
      A22.Name = "TotalA";
      A22.SetAttrs("Width3,ColorRed");
      // Turn signal for A1, compared with the previous bar: +1 when the flag goes from 0 to 1, −1
      // when it goes from 1 to 0, and 0 when it stays the same. For example, A1 values 0, 1, 1, 0
      // give signals ·, +1, 0, −1. A24 to A42 apply the same rule to A2 through A20 in order.
      FormulaData A23 = IF(A1==1 & REF(A1, 1)==0, 1, IF(A1==0 & REF(A1, 1)==1, -1, 0));
      A23.Name = "A1Sig";
      FormulaData A24 = IF(A2==1 & REF(A2, 1)==0, 1, IF(A2==0 & REF(A2, 1)==1, -1, 0));
      A24.Name = "A2Sig";
      FormulaData A25 = IF(A3==1 & REF(A3, 1)==0, 1, IF(A3==0 & REF(A3, 1)==1, -1, 0));
      A25.Name = "A3Sig";
      FormulaData A26 = IF(A4==1 & REF(A4, 1)==0, 1, IF(A4==0 & REF(A4, 1)==1, -1, 0));
      A26.Name = "A4Sig";
      FormulaData A27 = IF(A5==1 & REF(A5, 1)==0, 1, IF(A5==0 & REF(A5, 1)==1, -1, 0));
      A27.Name = "A5Sig";
      FormulaData A28 = IF(A6==1 & REF(A6, 1)==0, 1, IF(A6==0 & REF(A6, 1)==1, -1, 0));
      A28.Name = "A6Sig";
      FormulaData A29 = IF(A7==1 & REF(A7, 1)==0, 1, IF(A7==0 & REF(A7, 1)==1, -1, 0));
      A29.Name = "A7Sig";
      FormulaData A30 = IF(A8==1 & REF(A8, 1)==0, 1, IF(A8==0 & REF(A8, 1)==1, -1, 0));
      A30.Name = "A8Sig";
      FormulaData A31 = IF(A9==1 & REF(A9, 1)==0, 1, IF(A9==0 & REF(A9, 1)==1, -1, 0));
      A31.Name = "A9Sig";
      FormulaData A32 = IF(A10==1 & REF(A10, 1)==0, 1, IF(A10==0 & REF(A10, 1)==1, -1, 0));
      A32.Name = "A10Sig";
      FormulaData A33 = IF(A11==1 & REF(A11, 1)==0, 1, IF(A11==0 & REF(A11, 1)==1, -1, 0));
      A33.Name = "A11Sig";
      FormulaData A34 = IF(A12==1 & REF(A12, 1)==0, 1, IF(A12==0 & REF(A12, 1)==1, -1, 0));
      A34.Name = "A12Sig";
      FormulaData A35 = IF(A13==1 & REF(A13, 1)==0, 1, IF(A13==0 & REF(A13, 1)==1, -1, 0));
      A35.Name = "A13Sig";
      FormulaData A36 = IF(A14==1 & REF(A14, 1)==0, 1, IF(A14==0 & REF(A14, 1)==1, -1, 0));
      A36.Name = "A14Sig";
      FormulaData A37 = IF(A15==1 & REF(A15, 1)==0, 1, IF(A15==0 & REF(A15, 1)==1, -1, 0));
      A37.Name = "A15Sig";
      FormulaData A38 = IF(A16==1 & REF(A16, 1)==0, 1, IF(A16==0 & REF(A16, 1)==1, -1, 0));
      A38.Name = "A16Sig";
      FormulaData A39 = IF(A17==1 & REF(A17, 1)==0, 1, IF(A17==0 & REF(A17, 1)==1, -1, 0));
      A39.Name = "A17Sig";
      FormulaData A40 = IF(A18==1 & REF(A18, 1)==0, 1, IF(A18==0 & REF(A18, 1)==1, -1, 0));
      A40.Name = "A18Sig";
      FormulaData A41 = IF(A19==1 & REF(A19, 1)==0, 1, IF(A19==0 & REF(A19, 1)==1, -1, 0));
      A41.Name = "A19Sig";
      FormulaData A42 = IF(A20==1 & REF(A20, 1)==0, 1, IF(A20==0 & REF(A20, 1)==1, -1, 0));
      A42.Name = "A20Sig";
      // Lagged copies of every flag, one and two bars back, in the order R1 then R2 for A1 through
      // A20. These expose recent flag history as separate output series.
      FormulaData A43 = REF(A1, 1);
      A43.Name = "R1A1";
      FormulaData A44 = REF(A1, 2);
      A44.Name = "R2A1";
      FormulaData A45 = REF(A2, 1);
      A45.Name = "R1A2";
      FormulaData A46 = REF(A2, 2);
      A46.Name = "R2A2";
      FormulaData A47 = REF(A3, 1);
      A47.Name = "R1A3";
      FormulaData A48 = REF(A3, 2);
      A48.Name = "R2A3";
      FormulaData A49 = REF(A4, 1);
      A49.Name = "R1A4";
      FormulaData A50 = REF(A4, 2);
      A50.Name = "R2A4";
      FormulaData A51 = REF(A5, 1);
      A51.Name = "R1A5";
      FormulaData A52 = REF(A5, 2);
      A52.Name = "R2A5";
      FormulaData A53 = REF(A6, 1);
      A53.Name = "R1A6";
      FormulaData A54 = REF(A6, 2);
      A54.Name = "R2A6";
      FormulaData A55 = REF(A7, 1);
      A55.Name = "R1A7";
      FormulaData A56 = REF(A7, 2);
      A56.Name = "R2A7";
      FormulaData A57 = REF(A8, 1);
      A57.Name = "R1A8";
      FormulaData A58 = REF(A8, 2);
      A58.Name = "R2A8";
      FormulaData A59 = REF(A9, 1);
      A59.Name = "R1A9";
      FormulaData A60 = REF(A9, 2);
      A60.Name = "R2A9";
      FormulaData A61 = REF(A10, 1);
      A61.Name = "R1A10";
      FormulaData A62 = REF(A10, 2);
      A62.Name = "R2A10";
      FormulaData A63 = REF(A11, 1);
      A63.Name = "R1A11";
      FormulaData A64 = REF(A11, 2);
      A64.Name = "R2A11";
      FormulaData A65 = REF(A12, 1);
      A65.Name = "R1A12";
      FormulaData A66 = REF(A12, 2);
      A66.Name = "R2A12";
      FormulaData A67 = REF(A13, 1);
      A67.Name = "R1A13";
      FormulaData A68 = REF(A13, 2);
      A68.Name = "R2A13";
      FormulaData A69 = REF(A14, 1);
      A69.Name = "R1A14";
      FormulaData A70 = REF(A14, 2);
      A70.Name = "R2A14";
      FormulaData A71 = REF(A15, 1);
      A71.Name = "R1A15";
      FormulaData A72 = REF(A15, 2);
      A72.Name = "R2A15";
      FormulaData A73 = REF(A16, 1);
      A73.Name = "R1A16";
      FormulaData A74 = REF(A16, 2);
      A74.Name = "R2A16";
      FormulaData A75 = REF(A17, 1);
      A75.Name = "R1A17";
      FormulaData A76 = REF(A17, 2);
      A76.Name = "R2A17";
      FormulaData A77 = REF(A18, 1);
      A77.Name = "R1A18";
      FormulaData A78 = REF(A18, 2);
      A78.Name = "R2A18";
      FormulaData A79 = REF(A19, 1);
      A79.Name = "R1A19";
      FormulaData A80 = REF(A19, 2);
      A80.Name = "R2A19";
      FormulaData A81 = REF(A20, 1);
      A81.Name = "R1A20";
      FormulaData A82 = REF(A20, 2);
      A82.Name = "R2A20";

      // The output order is the flags A1 to A20, then Total and TotalA, then the twenty signals,
      // then the forty lags. Index-based consumers depend on this order. The filters Bar to Bar34
      // are not included.
      return new FormulaPackage(new FormulaData[] { A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,A21,A22,A23,A24,A25,A26,A27,A28,A29,A30,A31,A32,A33,A34,A35,A36,A37,A38,A39,A40,A41,A42,A43,A44,A45,A46,A47,A48,A49,A50,A51,A52,A53,A54,A55,A56,A57,A58,A59,A60,A61,A62,A63,A64,A65,A66,A67,A68,A69,A70,A71,A72,A73,A74,A75,A76,A77,A78,A79,A80,A81,A82}, "");
    }

    #region Description and Long Name
    /// <summary>
    /// Display name reported for this formula.
    /// </summary>
    public override string LongName
    {
      get
      { return "Template"; }
    }

    /// <summary>
    /// Description text for this formula; it is returned as an empty string.
    /// </summary>
    public override string Description
    {
      get
      { return ""; }
    }
    #endregion
  }

}
