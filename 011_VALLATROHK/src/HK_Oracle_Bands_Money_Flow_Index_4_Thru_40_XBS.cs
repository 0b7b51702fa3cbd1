/*
 * Builds one signal series from ten ratio readings over windows of 4 to 40 bars and marks where
 * their combined score crosses below its own 3-bar MA. TP feeds MF, which is split into PMF and
 * NMF by comparing TP with LTP. Each window turns that split into an MFI value and then a 0/1
 * flag, and the ten flags are summed into Total. Only Event goes back in the FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_Money_Flow_Index_4_Thru_40_XBS : FormulaBase
  {
    #region IScriptObject Members
    /// <summary>
    /// Returns the same name as the single series that Run hands back.
    /// </summary>
    public override string LongName
    {
      get { return "Event"; }
    }

    public override string Description
    {
      get { return ""; }
    }
    #endregion

    public HK_Oracle_Bands_Money_Flow_Index_4_Thru_40_XBS()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      // The provider is assigned before any of the series expressions below are built from it.
      this.DataProvider = DP;

      var TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
      var LTP = REF(TP, 1); LTP.Name = "LTP";
      var MF = TP * V; MF.Name = "MF";
      // A bar whose TP is above LTP adds MF to PMF, and any other bar, unchanged ones included,
      // adds it to NMF, so each bar counts on one side only.
      var PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
      var NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
      // The suffixes run 5 to 50, but the windows here are 4, 8, and so on up to 40, so MR5 uses 4
      // bars and MR50 uses 40.
      var MR5 = MA(PMF, 4) / MA(NMF, 4); MR5.Name = "MR5";
      // 100 - 100/(1+MR) puts the ratio on a 0 to 100 scale: MR=1 gives 50, MR=3 gives 75 and
      // MR=1/3 gives 25. For a positive ratio, MFI is at least 50 exactly when MR is at least 1.
      var MFI5 = 100 - (100 / (1 + MR5)); MFI5.Name = "MFI5";
      var MR10 = MA(PMF, 8) / MA(NMF, 8); MR10.Name = "MR10";
      var MFI10 = 100 - (100 / (1 + MR10)); MFI10.Name = "MFI10";
      var MR15 = MA(PMF, 12) / MA(NMF, 12); MR15.Name = "MR15";
      var MFI15 = 100 - (100 / (1 + MR15)); MFI15.Name = "MFI15";
      var MR20 = MA(PMF, 16) / MA(NMF, 16); MR20.Name = "MR20";
      var MFI20 = 100 - (100 / (1 + MR20)); MFI20.Name = "MFI20";
      var MR25 = MA(PMF, 20) / MA(NMF, 20); MR25.Name = "MR25";
      var MFI25 = 100 - (100 / (1 + MR25)); MFI25.Name = "MFI25";
      var MR30 = MA(PMF, 24) / MA(NMF, 24); MR30.Name = "MR30";
      var MFI30 = 100 - (100 / (1 + MR30)); MFI30.Name = "MFI30";
      var MR35 = MA(PMF, 28) / MA(NMF, 28); MR35.Name = "MR35";
      var MFI35 = 100 - (100 / (1 + MR35)); MFI35.Name = "MFI35";
      var MR40 = MA(PMF, 32) / MA(NMF, 32); MR40.Name = "MR40";
      var MFI40 = 100 - (100 / (1 + MR40)); MFI40.Name = "MFI40";
      var MR45 = MA(PMF, 36) / MA(NMF, 36); MR45.Name = "MR45";
      var MFI45 = 100 - (100 / (1 + MR45)); MFI45.Name = "MFI45";
      var MR50 = MA(PMF, 40) / MA(NMF, 40); MR50.Name = "MR50";
      var MFI50 = 100 - (100 / (1 + MR50)); MFI50.Name = "MFI50";
      // Each flag is 1 when its window's MFI is at or above 50, else 0.
      var A5 = IF(MFI5 >= 50, 1, 0); A5.Name = "A5";
      var A10 = IF(MFI10 >= 50, 1, 0); A10.Name = "A10";
      var A15 = IF(MFI15 >= 50, 1, 0); A15.Name = "A15";
      var A20 = IF(MFI20 >= 50, 1, 0); A20.Name = "A20";
      var A25 = IF(MFI25 >= 50, 1, 0); A25.Name = "A25";
      var A30 = IF(MFI30 >= 50, 1, 0); A30.Name = "A30";
      var A35 = IF(MFI35 >= 50, 1, 0); A35.Name = "A35";
      var A40 = IF(MFI40 >= 50, 1, 0); A40.Name = "A40";
      var A45 = IF(MFI45 >= 50, 1, 0); A45.Name = "A45";
      var A50 = IF(MFI50 >= 50, 1, 0); A50.Name = "A50";
      // Counts the set flags and scales by 10, so Total runs from 0 to 100 in steps of 10. For
      // example, seven set flags give 70.
      var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");
      // Marks the bars where Total crosses below its 3-bar average TotalA.
      var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
      Event.SetAttrs("ColorRed");
      return new FormulaPackage(new FormulaData[] { Event }, "");
    }
  }
}
