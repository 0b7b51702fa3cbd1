/*
 * Plots a short-term momentum oscillator B, the FN-bar close change divided by the SN-bar average
 * absolute one-bar change and smoothed by an SIGN-bar EMA. Around B it draws an SIG-bar signal
 * line, the fixed levels LINE1, zero and LINE2, bands from B's 34-bar mean and deviation, and four
 * shaded regions. Run stores the provider first, then derives every series from the closes C, and
 * the returned array decides what is drawn.
 */
using JalveVel.Edge;//用戶分類屬性歸屬
using JalveVel.Edge.Scripting;//公式的基類（已有許多計算公式）在此命名空間中
using JalveVel.Edge.Scripting.DataProvider;//被公式調用的數據
using System.Drawing;//圖形處理

namespace VALLATRO.HK
{
  /// <summary>
  /// Short Trend
  /// </summary>
  [UserCategory("HK")]//用戶分類屬性，用於指示公式的分類
  public class HK_BRALEMEX_Short_Trend : FormulaBase
  {
    public double FN = 0;
    public double LINE1 = 0;
    public double LINE2 = 0;
    public double SIG = 0;
    public double SIGN = 0;
    public double SN = 0;


    public HK_BRALEMEX_Short_Trend()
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
      // With defaults FN=3 and SN=5, closes that rise by 1 each bar give A=3 and A1=1, so the
      // ratio settles at 3, above the LINE1 default of 2.
      FormulaData B = EMA(A / A1, SIGN);
      B.Name = "B";
      B.SetAttrs("Width2,ColorBlack");

      FormulaData Signal = MA(B, SIG);
      Signal.Name = "Signal";
      Signal.SetAttrs("Width2,ColorBlue");

      FormulaData P2 = LINE1;
      P2.Name = "P2";
      P2.SetAttrs("ColorRed");
      FormulaData ZeroLine = 0;
      ZeroLine.Name = "ZeroLine";
      ZeroLine.SetAttrs("ColorBlack");
      FormulaData M2 = LINE2;
      M2.Name = "M2";
      M2.SetAttrs("ColorGreen");

      FormulaData UpperZone = MA(B, 34) + 1.3185 * STD(B, 34);
      UpperZone.Name = "UpperZone";
      UpperZone.SetAttrs("Width2,ColorViolet");
      FormulaData LowerZone = MA(B, 34) - 1.3185 * STD(B, 34);
      LowerZone.Name = "LowerZone";
      LowerZone.SetAttrs("Width2,ColorViolet");

      // Clipping at MIN(B, Signal) keeps this fill between zero and the nearer line, which leaves
      // the gap between B and Signal to f3 or f4. With B=1.5 and Signal=1.0, f1 covers 0 to 1.0
      // and f3 covers 1.0 to 1.5.
      FormulaData f1 = FILLRGN(B >= 0, MIN(B, Signal), 0);
      f1.SetAttrs("ExtendLR,Brush#33008000");
      // The mirror case below zero: with B=-1.5 and Signal=-1.0, MAX picks -1.0, so f2 covers -1.0
      // to 0 and f4 covers -1.5 to -1.0.
      FormulaData f2 = FILLRGN(B < 0, MAX(B, Signal), 0);
      f2.SetAttrs("ExtendLR,Brush#33800000");
      FormulaData f3 = FILLRGN(B > Signal, B, Signal);
      f3.SetAttrs("Brush#66008000");
      FormulaData f4 = FILLRGN(B < Signal, B, Signal);
      f4.SetAttrs("Brush#66800000");


      return new FormulaPackage(new FormulaData[] { B, Signal, P2, ZeroLine, M2, UpperZone, LowerZone, f1, f2, f3, f4 }, "");
    }

    public override string LongName
    {
      get { return "OSC"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
