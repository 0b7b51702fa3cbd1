/*
 * Both classes score money flow over ten periods from HIGH, LOW, CLOSE and V and differ only in
 * the periods and in the event they return. Each Run call first binds the data provider and
 * derives a typical price. It then splits TP times V into rising and non-rising series and turns
 * ten moving-average ratios into 0–100 indexes, flagging each index at 50 or above. The flags are
 * summed and scaled to a 0–100 Total. The first class returns the bars where Total crosses below
 * its 3-bar average, and the second returns the bars where Total crosses above 50.
 */
namespace VALLATRO.HK
{
  using JalveVel.Edge;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;

  /// <summary>
  /// Oracle_Bands_Money_Flow_Index(11-110)-XBS
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Money_Flow_Index_11_Thru_110_XBS : FormulaBase
  {
    #region -- Constructor --
    public HK_Oracle_Bands_Money_Flow_Index_11_Thru_110_XBS() { }
    #endregion

    #region -- Execution --
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Set before any series is built, because the HIGH, LOW, CLOSE and V series used below are
      // read through the base class after this assignment.
      base.DataProvider = DP;

      // Typical price per bar; for high 12, low 9 and close 12 it is 33 / 3 = 11.
      FormulaData TP = (HIGH + LOW + CLOSE) / 3;
      TP.Name = "TP";

      // TP shifted back one bar, so each bar is compared with the previous bar's typical price.
      FormulaData LTP = REF(TP, 1);
      LTP.Name = "LTP";

      FormulaData MF = TP * V;
      MF.Name = "MF";

      FormulaData PMF = IF(TP > LTP, MF, 0);
      PMF.Name = "PMF";

      // A bar whose TP equals LTP falls here, so each bar's MF goes into exactly one of PMF and
      // NMF and the other series gets 0 for that bar.
      FormulaData NMF = IF(TP <= LTP, MF, 0);
      NMF.Name = "NMF";

      // Both averages use the same period, so the ratio equals the ratio of the PMF and NMF sums
      // over the last 11 bars. The suffix 5 does not match the period: periods here run 11, 22 and
      // so on up to 110.
      FormulaData MR5 = MA(PMF, 11) / MA(NMF, 11);
      MR5.Name = "MR5";

      // Maps the ratio onto 0–100. An MR of 3 gives 100 - 100 / 4 = 75, and an MR of 1 gives
      // exactly 50.
      FormulaData MFI5 = 100 - (100 / (1 + MR5));
      MFI5.Name = "MFI5";

      FormulaData MR10 = MA(PMF, 22) / MA(NMF, 22);
      MR10.Name = "MR10";

      FormulaData MFI10 = 100 - (100 / (1 + MR10));
      MFI10.Name = "MFI10";

      FormulaData MR15 = MA(PMF, 33) / MA(NMF, 33);
      MR15.Name = "MR15";

      FormulaData MFI15 = 100 - (100 / (1 + MR15));
      MFI15.Name = "MFI15";

      FormulaData MR20 = MA(PMF, 44) / MA(NMF, 44);
      MR20.Name = "MR20";

      FormulaData MFI20 = 100 - (100 / (1 + MR20));
      MFI20.Name = "MFI20";

      FormulaData MR25 = MA(PMF, 55) / MA(NMF, 55);
      MR25.Name = "MR25";

      FormulaData MFI25 = 100 - (100 / (1 + MR25));
      MFI25.Name = "MFI25";

      FormulaData MR30 = MA(PMF, 66) / MA(NMF, 66);
      MR30.Name = "MR30";

      FormulaData MFI30 = 100 - (100 / (1 + MR30));
      MFI30.Name = "MFI30";

      FormulaData MR35 = MA(PMF, 77) / MA(NMF, 77);
      MR35.Name = "MR35";

      FormulaData MFI35 = 100 - (100 / (1 + MR35));
      MFI35.Name = "MFI35";

      FormulaData MR40 = MA(PMF, 88) / MA(NMF, 88);
      MR40.Name = "MR40";

      FormulaData MFI40 = 100 - (100 / (1 + MR40));
      MFI40.Name = "MFI40";

      FormulaData MR45 = MA(PMF, 99) / MA(NMF, 99);
      MR45.Name = "MR45";

      FormulaData MFI45 = 100 - (100 / (1 + MR45));
      MFI45.Name = "MFI45";

      FormulaData MR50 = MA(PMF, 110) / MA(NMF, 110);
      MR50.Name = "MR50";

      FormulaData MFI50 = 100 - (100 / (1 + MR50));
      MFI50.Name = "MFI50";

      // An index of 50 or more corresponds to an MR of at least 1, so positive flow at least
      // matched negative flow over that period.
      FormulaData A5 = IF(MFI5 >= 50, 1, 0);
      A5.Name = "A5";

      FormulaData A10 = IF(MFI10 >= 50, 1, 0);
      A10.Name = "A10";

      FormulaData A15 = IF(MFI15 >= 50, 1, 0);
      A15.Name = "A15";

      FormulaData A20 = IF(MFI20 >= 50, 1, 0);
      A20.Name = "A20";

      FormulaData A25 = IF(MFI25 >= 50, 1, 0);
      A25.Name = "A25";

      FormulaData A30 = IF(MFI30 >= 50, 1, 0);
      A30.Name = "A30";

      FormulaData A35 = IF(MFI35 >= 50, 1, 0);
      A35.Name = "A35";

      FormulaData A40 = IF(MFI40 >= 50, 1, 0);
      A40.Name = "A40";

      FormulaData A45 = IF(MFI45 >= 50, 1, 0);
      A45.Name = "A45";

      FormulaData A50 = IF(MFI50 >= 50, 1, 0);
      A50.Name = "A50";

      // Each set flag adds 10, so Total runs from 0 to 100 in steps of 10; with seven flags set it
      // is 70.
      FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");

      // Three-bar average of Total; for Totals of 60, 70 and 80 it is 70.
      FormulaData TotalA = MA(Total, 3);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");

      // Marks the bars where Total crosses below its own three-bar average.
      FormulaData ST_Event = CROSSBELOW(Total, TotalA);
      ST_Event.Name = "Event";
      ST_Event.SetAttrs("width2,colorRed");

      // Only the Event series is returned; Total and TotalA are built and styled but not included
      // in the package.
      return new FormulaPackage(new FormulaData[] { ST_Event }, "");
    }
    #endregion

    #region -- interfaces --
    /// <summary>
    /// Both classes report the same LongName and an empty Description, so only their class names
    /// tell them apart.
    /// </summary>
    public override string LongName => "Event";
    public override string Description => "";
    #endregion
  }

  /// <summary>
  /// Oracle_Bands_Money_Flow_Index(12-120)-XA50
  /// </summary>
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Money_Flow_Index_12_Thru_120_XA50 : FormulaBase
  {
    #region -- Constructor --
    public HK_Oracle_Bands_Money_Flow_Index_12_Thru_120_XA50() { }
    #endregion

    #region -- Execution --
    public override FormulaPackage Run(IDataProvider DP)
    {
      base.DataProvider = DP;

      FormulaData TP = (HIGH + LOW + CLOSE) / 3;
      TP.Name = "TP";

      FormulaData LTP = REF(TP, 1);
      LTP.Name = "LTP";

      FormulaData MF = TP * V;
      MF.Name = "MF";

      FormulaData PMF = IF(TP > LTP, MF, 0);
      PMF.Name = "PMF";

      FormulaData NMF = IF(TP <= LTP, MF, 0);
      NMF.Name = "NMF";

      // Built the same way as in the first class, with periods stepping by 12 from 12 up to 120.
      FormulaData MR5 = MA(PMF, 12) / MA(NMF, 12);
      MR5.Name = "MR5";

      FormulaData MFI5 = 100 - (100 / (1 + MR5));
      MFI5.Name = "MFI5";

      FormulaData MR10 = MA(PMF, 24) / MA(NMF, 24);
      MR10.Name = "MR10";

      FormulaData MFI10 = 100 - (100 / (1 + MR10));
      MFI10.Name = "MFI10";

      FormulaData MR15 = MA(PMF, 36) / MA(NMF, 36);
      MR15.Name = "MR15";

      FormulaData MFI15 = 100 - (100 / (1 + MR15));
      MFI15.Name = "MFI15";

      FormulaData MR20 = MA(PMF, 48) / MA(NMF, 48);
      MR20.Name = "MR20";

      FormulaData MFI20 = 100 - (100 / (1 + MR20));
      MFI20.Name = "MFI20";

      FormulaData MR25 = MA(PMF, 60) / MA(NMF, 60);
      MR25.Name = "MR25";

      FormulaData MFI25 = 100 - (100 / (1 + MR25));
      MFI25.Name = "MFI25";

      FormulaData MR30 = MA(PMF, 72) / MA(NMF, 72);
      MR30.Name = "MR30";

      FormulaData MFI30 = 100 - (100 / (1 + MR30));
      MFI30.Name = "MFI30";

      FormulaData MR35 = MA(PMF, 84) / MA(NMF, 84);
      MR35.Name = "MR35";

      FormulaData MFI35 = 100 - (100 / (1 + MR35));
      MFI35.Name = "MFI35";

      FormulaData MR40 = MA(PMF, 96) / MA(NMF, 96);
      MR40.Name = "MR40";

      FormulaData MFI40 = 100 - (100 / (1 + MR40));
      MFI40.Name = "MFI40";

      FormulaData MR45 = MA(PMF, 108) / MA(NMF, 108);
      MR45.Name = "MR45";

      FormulaData MFI45 = 100 - (100 / (1 + MR45));
      MFI45.Name = "MFI45";

      FormulaData MR50 = MA(PMF, 120) / MA(NMF, 120);
      MR50.Name = "MR50";

      FormulaData MFI50 = 100 - (100 / (1 + MR50));
      MFI50.Name = "MFI50";

      FormulaData A5 = IF(MFI5 >= 50, 1, 0);
      A5.Name = "A5";

      FormulaData A10 = IF(MFI10 >= 50, 1, 0);
      A10.Name = "A10";

      FormulaData A15 = IF(MFI15 >= 50, 1, 0);
      A15.Name = "A15";

      FormulaData A20 = IF(MFI20 >= 50, 1, 0);
      A20.Name = "A20";

      FormulaData A25 = IF(MFI25 >= 50, 1, 0);
      A25.Name = "A25";

      FormulaData A30 = IF(MFI30 >= 50, 1, 0);
      A30.Name = "A30";

      FormulaData A35 = IF(MFI35 >= 50, 1, 0);
      A35.Name = "A35";

      FormulaData A40 = IF(MFI40 >= 50, 1, 0);
      A40.Name = "A40";

      FormulaData A45 = IF(MFI45 >= 50, 1, 0);
      A45.Name = "A45";

      FormulaData A50 = IF(MFI50 >= 50, 1, 0);
      A50.Name = "A50";

      FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");

      FormulaData TotalA = MA(Total, 3);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");

      // Unlike the first class, this event compares Total with the fixed level 50 rather than with
      // TotalA.
      FormulaData ST_Event = CROSSABOVE(Total, 50);
      ST_Event.Name = "Event";
      ST_Event.SetAttrs("width2,colorGreen");

      return new FormulaPackage(new FormulaData[] { ST_Event }, "");
    }
    #endregion

    #region -- interfaces --
    public override string LongName => "Event";
    public override string Description => "";
    #endregion
  }
}
