/*
 * Emits one Event series marking bars where the momentum oscillator B crosses above zero. B is the
 * SIGN-bar EMA of the FN-bar close change divided by the SN-bar average absolute one-bar change.
 * Because A1 averages absolute values it is not negative, so the ratio's sign follows the net
 * FN-bar move A.
 */
using JalveVel.Edge;//用戶分類屬性歸屬
using JalveVel.Edge.Scripting;//公式的基類（已有許多計算公式）在此命名空間中
using JalveVel.Edge.Scripting.DataProvider;//被公式調用的數據
using System.Drawing;//圖形處理

namespace VALLATRO.HK
{
  /// <summary>
  /// Short Trend 0軸 
  /// </summary>
  [UserCategory("HK")]//用戶分類屬性，用於指示公式的分類
  public class HK_BRALEMEX_Short_Trend_XA0 : FormulaBase
  {
    public double FN = 0;
    public double LINE1 = 0;
    public double LINE2 = 0;
    public double SIG = 0;
    public double SIGN = 0;
    public double SN = 0;


    public HK_BRALEMEX_Short_Trend_XA0()
    {
      AddParam("FN", "3", "0", "100", "", FormulaParamType.NORMAL);
      AddParam("Line1", "2", "0", "100", "", FormulaParamType.NORMAL);
      AddParam("Line2", "-2", "-100", "0", "", FormulaParamType.NORMAL);
      AddParam("Sig", "3", "0", "100", "", FormulaParamType.NORMAL);
      AddParam("SigN", "3", "0", "100", "", FormulaParamType.NORMAL);
      AddParam("SN", "5", "0", "200", "", FormulaParamType.NORMAL);
    }
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData A = C - REF(C, FN);
      A.Name = "A";
      FormulaData A1 = MA(ABS(C - REF(C, 1)), SN);
      A1.Name = "A1";
      // With defaults FN=3, SN=5 and steady one-point rises, A=3 and A1=1, which pushes B toward
      // 3.
      FormulaData B = EMA(A / A1, SIGN);
      B.Name = "B";
      B.SetAttrs("Width2,ColorBlack");

      FormulaData Signal = MA(B, SIG);
      Signal.Name = "Signal";
      Signal.SetAttrs("Width2,ColorBlue");

      FormulaData UZ = MA(B, 34) + 1.3185 * STD(B, 34);
      UZ.Name = "UZ";
      UZ.SetAttrs("Width2,ColorViolet");
      FormulaData LZ = MA(B, 34) - 1.3185 * STD(B, 34);
      LZ.Name = "LZ";
      LZ.SetAttrs("Width2,ColorViolet");


      // Zero is passed as a constant threshold, so crossing it means the smoothed ratio has moved
      // from net falling closes to net rising ones.
      FormulaData Event = CROSSABOVE(B, 0);
      Event.Name = "Event";
      Event.SetAttrs("ColorGreen");

      return new FormulaPackage(new FormulaData[] { Event }, "");
    }

    public override string LongName
    {
      get { return "Event"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
