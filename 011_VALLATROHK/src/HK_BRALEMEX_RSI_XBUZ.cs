/*
 * Builds an RSI-like oscillator B from closing prices and bands 1.3185 standard deviations around
 * B's 34-bar average. It returns the bands UZ and LZ, plus an Event series that marks bars where B
 * crosses below the upper band UZ.
 */
using JalveVel.Edge;//用戶分類屬性歸屬
using JalveVel.Edge.Scripting;//公式的基類（已有許多計算公式）在此命名空間中
using JalveVel.Edge.Scripting.DataProvider;//被公式調用的數據
using System.Drawing;//圖形處理

namespace VALLATRO.HK
{
  /// <summary>
  /// RSI XBUZ 
  /// </summary>
  [UserCategory("HK")]//用戶分類屬性，用於指示公式的分類
  public class HK_BRALEMEX_RSI_XBUZ : FormulaBase
  {
    public double N = 0;
    public double SIG = 0;


    public HK_BRALEMEX_RSI_XBUZ()
    {
      AddParam("N", "14", "0", "100", "", FormulaParamType.NORMAL);
      AddParam("Sig", "3", "0", "100", "", FormulaParamType.NORMAL);
    }
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData A = C - REF(C, N);
      A.Name = "A";
      // Averaging the absolute one-bar change over N bars and multiplying by N gives their sum,
      // which covers the same span of moves that A nets out.
      FormulaData A1 = MA(ABS(C - REF(C, 1)) * N, N);
      A1.Name = "A1";
      // If each of N=14 bars rises by 1, A=14 and A1=14, so B=(1+1)*50=100; if each falls, B=0. A
      // flat window makes A1 zero.
      FormulaData B = ((A / A1 + 1) * 50);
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


      FormulaData Event = CROSSBELOW(B, UZ);
      Event.Name = "Event";
      Event.SetAttrs("ColorRed");

      return new FormulaPackage(new FormulaData[] { UZ, LZ, Event }, "");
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
