/*
 * Builds two chart indicators from the bar series C, H and L. KL_BoxLevels takes, for four
 * lookbacks N1 to N4, the HHV of highs and the LLV of lows shifted back OFFSET bars. It draws each
 * last value as a flat level across the final N + OFFSET bars, solid before the offset window and
 * dotted inside it. KL_CriticalStatesRange computes where the close sits in its 10, 30 and 150 bar
 * range, plus z-scores of the five-bar range and the one-bar range, each relative to the close. In
 * both classes Run assigns DataProvider first and returns every series, hidden ones too, in one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO {
  [UserCategory("Pat Rivers")]
  public class KL_BoxLevels : FormulaBase {
    /// <summary>
    /// Number of most recent bars left out of every lookback; it also sets how long the dotted tail
    /// of each level is.
    /// </summary>
    public double OFFSET;
    /// <summary>
    /// N1 to N4 are the lookback windows for HHV and LLV, ordered 5, 10, 30, 150 by default, but
    /// nothing here forces that order.
    /// </summary>
    public double N1;

    public double N2;
    public double N3;
    public double N4;

    /// <summary>
    /// Each parameter starts at its second argument, 0 for OFFSET and 5, 10, 30, 150 for N1 to N4,
    /// with 0 and 10000 as the remaining numeric arguments.
    /// </summary>
    public KL_BoxLevels() {

      AddParam("OFFSET", "0", "0", "10000", "", FormulaParamType.LONG);

      AddParam("N1", "5", "0", "10000", "", FormulaParamType.LONG);

      AddParam("N2", "10", "0", "10000", "", FormulaParamType.LONG);
      AddParam("N3", "30", "0", "10000", "", FormulaParamType.LONG);
      AddParam("N4", "150", "0", "10000", "", FormulaParamType.LONG);
    }

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
      // Assigned before any series is built, since every formula below reads C, H or L.
      DataProvider = DP;

      // Flags the last OFFSET bars; the multiply by 1d turns the flag into a number, so the split
      // below can test it with ISNAN and with > 0.
      FormulaData OTRUE = BACKSET(ISLASTVALUE(C), OFFSET) * 1d;
      OTRUE.Name = "OTRUE";

      // Highest high over N1 bars, as it stood OFFSET bars ago, and NaN wherever the close is NaN.
      FormulaData HN1 = IF(ISNAN(C), double.NaN, REF(HHV(H, N1), OFFSET));
      HN1.Name = "HN1";
      // Only HN1's last value is used, spread over the final N1 + OFFSET bars. With N1 5 and
      // OFFSET 3 the level spans 8 bars, ending on the last bar.
      FormulaData HHN1 = BACKSET(ISLASTVALUE(C), N1 + OFFSET) * HN1.LASTVALUE;
      HHN1.Name = "HHN1";
      HHN1.SetAttrs("norender");

      // Solid part: bars of HHN1 where OTRUE is NaN, which are those before the offset window.
      // With OFFSET 3 that is the first 5 of the 8 bars.
      FormulaData HHN1a = IF(ISNAN(OTRUE), HHN1, double.NaN);
      HHN1a.Name = "HHN1a";
      HHN1a.SetAttrs("colorblue,width2");
      // Dotted part: the final OFFSET bars. With OFFSET 0 OTRUE marks nothing, so only the solid
      // part shows.
      FormulaData HHN1b = IF(OTRUE > 0, HHN1, double.NaN);
      HHN1b.Name = "HHN1b";
      HHN1b.SetAttrs("pointdot,colorlightblue");

      // Hides the value labels so only the line segments show.
      SETTEXTVISIBLE(HHN1a, false);
      SETTEXTVISIBLE(HHN1b, false);

      // Mirrors the high block using the lowest low, with the same window, offset and solid/dotted
      // split.
      FormulaData LN1 = IF(ISNAN(C), double.NaN, REF(LLV(L, N1), OFFSET));
      LN1.Name = "LN1";
      FormulaData LLN1 = BACKSET(ISLASTVALUE(C), N1 + OFFSET) * LN1.LASTVALUE;
      LLN1.Name = "LLN1";
      LLN1.SetAttrs("norender");

      FormulaData LLN1a = IF(ISNAN(OTRUE), LLN1, double.NaN);
      LLN1a.Name = "LLN1a";
      LLN1a.SetAttrs("colorblue,width2");
      FormulaData LLN1b = IF(OTRUE > 0, LLN1, double.NaN);
      LLN1b.Name = "LLN1b";
      LLN1b.SetAttrs("pointdot,colorlightblue");

      SETTEXTVISIBLE(LLN1a, false);
      SETTEXTVISIBLE(LLN1b, false);


      // Same pattern for N2 in green; N3 uses red and orange and N4 uses black and gray, so each
      // lookback keeps its own colours.
      FormulaData HN2 = IF(ISNAN(C), double.NaN, REF(HHV(H, N2), OFFSET));
      HN2.Name = "HN2";
      FormulaData HHN2 = BACKSET(ISLASTVALUE(C), N2 + OFFSET) * HN2.LASTVALUE;
      HHN2.Name = "HHN2";
      HHN2.SetAttrs("norender");

      FormulaData HHN2a = IF(ISNAN(OTRUE), HHN2, double.NaN);
      HHN2a.Name = "HHN2a";
      HHN2a.SetAttrs("colorgreen,width2");
      FormulaData HHN2b = IF(OTRUE > 0, HHN2, double.NaN);
      HHN2b.Name = "HHN2b";
      HHN2b.SetAttrs("pointdot,colorlightgreen");

      SETTEXTVISIBLE(HHN2a, false);
      SETTEXTVISIBLE(HHN2b, false);

      FormulaData LN2 = IF(ISNAN(C), double.NaN, REF(LLV(L, N2), OFFSET));
      LN2.Name = "LN2";
      FormulaData LLN2 = BACKSET(ISLASTVALUE(C), N2 + OFFSET) * LN2.LASTVALUE;
      LLN2.Name = "LLN2";
      LLN2.SetAttrs("norender");

      FormulaData LLN2a = IF(ISNAN(OTRUE), LLN2, double.NaN);
      LLN2a.Name = "LLN2a";
      LLN2a.SetAttrs("colorgreen,width2");
      FormulaData LLN2b = IF(OTRUE > 0, LLN2, double.NaN);
      LLN2b.Name = "LLN2b";
      LLN2b.SetAttrs("pointdot,colorlightgreen");

      SETTEXTVISIBLE(LLN2a, false);
      SETTEXTVISIBLE(LLN2b, false);

      FormulaData HN3 = IF(ISNAN(C), double.NaN, REF(HHV(H, N3), OFFSET));
      HN3.Name = "HN3";
      FormulaData HHN3 = BACKSET(ISLASTVALUE(C), N3 + OFFSET) * HN3.LASTVALUE;
      HHN3.Name = "HHN3";
      HHN3.SetAttrs("norender");

      FormulaData HHN3a = IF(ISNAN(OTRUE), HHN3, double.NaN);
      HHN3a.Name = "HHN3a";
      HHN3a.SetAttrs("colorred,width2");
      FormulaData HHN3b = IF(OTRUE > 0, HHN3, double.NaN);
      HHN3b.Name = "HHN3b";
      HHN3b.SetAttrs("pointdot,colororange");

      SETTEXTVISIBLE(HHN3a, false);
      SETTEXTVISIBLE(HHN3b, false);

      FormulaData LN3 = IF(ISNAN(C), double.NaN, REF(LLV(L, N3), OFFSET));
      LN3.Name = "LN3";
      FormulaData LLN3 = BACKSET(ISLASTVALUE(C), N3 + OFFSET) * LN3.LASTVALUE;
      LLN3.Name = "LLN3";
      LLN3.SetAttrs("norender");

      FormulaData LLN3a = IF(ISNAN(OTRUE), LLN3, double.NaN);
      LLN3a.Name = "LLN3a";
      LLN3a.SetAttrs("colorred,width2");
      FormulaData LLN3b = IF(OTRUE > 0, LLN3, double.NaN);
      LLN3b.Name = "LLN3b";
      LLN3b.SetAttrs("pointdot,colororange");

      SETTEXTVISIBLE(LLN3a, false);
      SETTEXTVISIBLE(LLN3b, false);

      FormulaData HN4 = IF(ISNAN(C), double.NaN, REF(HHV(H, N4), OFFSET));
      HN4.Name = "HN4";
      FormulaData HHN4 = BACKSET(ISLASTVALUE(C), N4 + OFFSET) * HN4.LASTVALUE;
      HHN4.Name = "HHN4";
      HHN4.SetAttrs("norender");

      FormulaData HHN4a = IF(ISNAN(OTRUE), HHN4, double.NaN);
      HHN4a.Name = "HHN4a";
      HHN4a.SetAttrs("colorblack,width2");
      FormulaData HHN4b = IF(OTRUE > 0, HHN4, double.NaN);
      HHN4b.Name = "HHN4b";
      HHN4b.SetAttrs("pointdot,colorgray");

      SETTEXTVISIBLE(HHN4a, false);
      SETTEXTVISIBLE(HHN4b, false);

      FormulaData LN4 = IF(ISNAN(C), double.NaN, REF(LLV(L, N4), OFFSET));
      LN4.Name = "LN4";
      FormulaData LLN4 = BACKSET(ISLASTVALUE(C), N4 + OFFSET) * LN4.LASTVALUE;
      LLN4.Name = "LLN4";
      LLN4.SetAttrs("norender");

      FormulaData LLN4a = IF(ISNAN(OTRUE), LLN4, double.NaN);
      LLN4a.Name = "LLN4a";
      LLN4a.SetAttrs("colorblack,width2");
      FormulaData LLN4b = IF(OTRUE > 0, LLN4, double.NaN);
      LLN4b.Name = "LLN4b";
      LLN4b.SetAttrs("pointdot,colorgray");

      SETTEXTVISIBLE(LLN4a, false);
      SETTEXTVISIBLE(LLN4b, false);

      // Base series are returned next to their a/b halves; "norender" keeps the bases off the
      // chart.
      return new FormulaPackage(new[] {
        HHN1, HHN1a, HHN1b,
        LLN1, LLN1a, LLN1b,

        HHN2, HHN2a, HHN2b,
        LLN2, LLN2a, LLN2b,

        HHN3, HHN3a, HHN3b,
        LLN3, LLN3a, LLN3b, 

        HHN4, HHN4a, HHN4b,
        LLN4, LLN4a, LLN4b
      }, "");
    }

    public override string LongName {
      get {
        return "Pat Rivers's Box Levels for 4 Lookback periods";
      }
    }

    public override string Description {
      get {
        return "";
      }
    }
  }
}

namespace VALLATRO {
  [UserCategory("Pat Rivers")]
  public class KL_CriticalStatesRange : FormulaBase {
    public KL_CriticalStatesRange() {
    }

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
      DataProvider = DP;

      // Position of the close inside its 10-bar range: 0 at the lowest low, 1 at the highest high.
      // With low 90, high 110 and close 105 this gives 15/20 = 0.75.
      FormulaData L10 = (C - LLV(L, 10)) / (HHV(H, 10) - LLV(L, 10));
      L10.Name = "L10";
      L10.SetAttrs("norender");

      FormulaData L30 = (C - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30));
      L30.Name = "L30";
      L30.SetAttrs("norender");

      FormulaData L150 = (C - LLV(L, 150)) / (HHV(H, 150) - LLV(L, 150));
      L150.Name = "L150";
      L150.SetAttrs("norender");

      // Same 150-bar ratio as L150 but built from series shifted 30 bars, so it equals the value
      // L150 had 30 bars earlier.
      FormulaData L150_30 = (REF(C, 30) - LLV(REF(L, 30), 150)) / (HHV(REF(H, 30), 150) - LLV(REF(L, 30), 150));
      L150_30.Name = "L150_30";
      L150_30.SetAttrs("norender");

      // Five-bar high-low range as a fraction of the close. A range of 4 on a close of 100 gives
      // 0.04.
      FormulaData R5 = (HHV(H, 5) - LLV(L, 5)) / C;
      R5.Name = "R5";
      R5.SetAttrs("norender");

      // R5 shifted in steps of 5, from 5 to 145, gives thirty samples whose five-bar windows do
      // not overlap and together cover 150 bars.
      FormulaData R5_5 = REF(R5, 5);
      R5_5.Name = "R5_5";
      R5_5.SetAttrs("norender");

      FormulaData R5_10 = REF(R5, 10);
      R5_10.Name = "R5_10";
      R5_10.SetAttrs("norender");

      FormulaData R5_15 = REF(R5, 15);
      R5_15.Name = "R5_15";
      R5_15.SetAttrs("norender");

      FormulaData R5_20 = REF(R5, 20);
      R5_20.Name = "R5_20";
      R5_20.SetAttrs("norender");

      FormulaData R5_25 = REF(R5, 25);
      R5_25.Name = "R5_25";
      R5_25.SetAttrs("norender");

      FormulaData R5_30 = REF(R5, 30);
      R5_30.Name = "R5_30";
      R5_30.SetAttrs("norender");

      FormulaData R5_35 = REF(R5, 35);
      R5_35.Name = "R5_35";
      R5_35.SetAttrs("norender");

      FormulaData R5_40 = REF(R5, 40);
      R5_40.Name = "R5_40";
      R5_40.SetAttrs("norender");

      FormulaData R5_45 = REF(R5, 45);
      R5_45.Name = "R5_45";
      R5_45.SetAttrs("norender");

      FormulaData R5_50 = REF(R5, 50);
      R5_50.Name = "R5_50";
      R5_50.SetAttrs("norender");

      FormulaData R5_55 = REF(R5, 55);
      R5_55.Name = "R5_55";
      R5_55.SetAttrs("norender");

      FormulaData R5_60 = REF(R5, 60);
      R5_60.Name = "R5_60";
      R5_60.SetAttrs("norender");

      FormulaData R5_65 = REF(R5, 65);
      R5_65.Name = "R5_65";
      R5_65.SetAttrs("norender");

      FormulaData R5_70 = REF(R5, 70);
      R5_70.Name = "R5_70";
      R5_70.SetAttrs("norender");

      FormulaData R5_75 = REF(R5, 75);
      R5_75.Name = "R5_75";
      R5_75.SetAttrs("norender");

      FormulaData R5_80 = REF(R5, 80);
      R5_80.Name = "R5_80";
      R5_80.SetAttrs("norender");

      FormulaData R5_85 = REF(R5, 85);
      R5_85.Name = "R5_85";
      R5_85.SetAttrs("norender");

      FormulaData R5_90 = REF(R5, 90);
      R5_90.Name = "R5_90";
      R5_90.SetAttrs("norender");

      FormulaData R5_95 = REF(R5, 95);
      R5_95.Name = "R5_95";
      R5_95.SetAttrs("norender");

      FormulaData R5_100 = REF(R5, 100);
      R5_100.Name = "R5_100";
      R5_100.SetAttrs("norender");

      FormulaData R5_105 = REF(R5, 105);
      R5_105.Name = "R5_105";
      R5_105.SetAttrs("norender");

      FormulaData R5_110 = REF(R5, 110);
      R5_110.Name = "R5_110";
      R5_110.SetAttrs("norender");

      FormulaData R5_115 = REF(R5, 115);
      R5_115.Name = "R5_115";
      R5_115.SetAttrs("norender");

      FormulaData R5_120 = REF(R5, 120);
      R5_120.Name = "R5_120";
      R5_120.SetAttrs("norender");

      FormulaData R5_125 = REF(R5, 125);
      R5_125.Name = "R5_125";
      R5_125.SetAttrs("norender");

      FormulaData R5_130 = REF(R5, 130);
      R5_130.Name = "R5_130";
      R5_130.SetAttrs("norender");

      FormulaData R5_135 = REF(R5, 135);
      R5_135.Name = "R5_135";
      R5_135.SetAttrs("norender");

      FormulaData R5_140 = REF(R5, 140);
      R5_140.Name = "R5_140";
      R5_140.SetAttrs("norender");

      FormulaData R5_145 = REF(R5, 145);
      R5_145.Name = "R5_145";
      R5_145.SetAttrs("norender");

      // Spread across the thirty series bar by bar, not down one series over time, so each bar's
      // STD5 rests on those thirty samples.
      FormulaData STD5 = STD_PARALLEL(R5, R5_5, R5_10, R5_15, R5_20, R5_25, R5_30, R5_35, R5_40, R5_45, R5_50, R5_55, R5_60, R5_65, R5_70, R5_75, R5_80, R5_85, R5_90, R5_95, R5_100, R5_105, R5_110, R5_115, R5_120, R5_125, R5_130, R5_135, R5_140, R5_145);
      STD5.Name = "STD5";
      STD5.SetAttrs("norender");

      // Mean of the same thirty samples per bar, the centre for Z5.
      FormulaData AVG5 = AVG_PARALLEL(R5, R5_5, R5_10, R5_15, R5_20, R5_25, R5_30, R5_35, R5_40, R5_45, R5_50, R5_55, R5_60, R5_65, R5_70, R5_75, R5_80, R5_85, R5_90, R5_95, R5_100, R5_105, R5_110, R5_115, R5_120, R5_125, R5_130, R5_135, R5_140, R5_145);
      AVG5.Name = "AVG5";
      AVG5.SetAttrs("norender");

      // How unusual the current five-bar range is. R5 0.04, AVG5 0.03 and STD5 0.005 give Z5 = 2.
      FormulaData Z5 = (R5 - AVG5) / STD5;
      Z5.Name = "Z5";

      // One-bar range relative to the close, the single-bar counterpart of R5.
      FormulaData R1 = (H - L) / C;
      R1.Name = "R1";
      R1.SetAttrs("norender");

      // SD1 and AV1 use a plain 150-bar window of R1, so Z1 compares each bar with its own recent
      // history.
      FormulaData SD1 = STD(R1, 150);
      SD1.Name = "SD1";
      SD1.SetAttrs("norender");

      FormulaData AV1 = MA(R1, 150);
      AV1.Name = "AV1";
      AV1.SetAttrs("norender");

      // Highest and lowest R1 over 150 bars are computed and returned but feed no other series
      // here.
      FormulaData MX1 = HHV(R1, 150);
      MX1.Name = "MX1";
      MX1.SetAttrs("norender");

      FormulaData MN1 = LLV(R1, 150);
      MN1.Name = "MN1";
      MN1.SetAttrs("norender");

      FormulaData Z1 = (R1 - AV1) / SD1;
      Z1.Name = "Z1";

      // Reference line at 0, the level where Z5 and Z1 equal their averages.
      SETHLINE(0);

      // The order here sets the order of the returned series, with the hidden helpers alongside Z5
      // and Z1.
      return new FormulaPackage(new[] {
        L10, L30, L150, L150_30,
        R5, R5_5, R5_10, R5_15, R5_20, R5_25, R5_30, R5_35, R5_40, R5_45, R5_50, R5_55, R5_60, R5_65, R5_70, R5_75, R5_80, R5_85, R5_90, R5_95, R5_100, R5_105, R5_110, R5_115, R5_120, R5_125, R5_130, R5_135, R5_140, R5_145,
        STD5, AVG5, Z5,
        R1, SD1, AV1, MX1, MN1, Z1
      }, "");
    }

    public override string LongName {
      get {
        return "";
      }
    }

    public override string Description {
      get {
        return "";
      }
    }
  }
}
