/*
 * Measures how far a short average of the bar midpoint has moved from a long one, as an absolute
 * percentage (Q), and plots Q beside a 5-bar smoothing (QA) and 34-bar bands of mean ± 1.3185
 * standard deviations. Shaded regions mark where Q runs above or below QA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_RAVI_MP : FormulaBase
  {
    public HK_RAVI_MP() : base() { }

    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned before any series is built from H and L below.
      this.DataProvider = DP;
      // Midpoint (H+L)/2, 7-bar average against 65-bar average. Example: with averages 102 and
      // 100, Q = ABS(100·2/100) = 2; with 98 and 100, Q is also 2, so Q shows distance but not
      // direction.
      FormulaData Q = ABS(100.0 * (MA((H + L) / 2.0,7.0) - MA((H + L) / 2.0,65.0)) / MA((H + L) / 2.0,65.0)); Q.Name = "Q"; Q.SetAttrs("Width2,ColorBlack");
      FormulaData QA = MA(Q,5.0); QA.Name = "QA"; QA.SetAttrs("width2,ColorBlue");
      FormulaData UpperZone = MA(Q,34.0) + 1.3185 * STD(Q,34.0); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
      FormulaData LowerZone = MA(Q,34.0) - 1.3185 * STD(Q,34.0); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");
      FormulaData B = FILLRGN(Q >= 0.0,MIN(new FormulaData[]{ Q,QA }), 0.0); B.SetAttrs("ExtendLR,Brush#33008000");
      FormulaData S = FILLRGN(Q < 0.0,MAX(new FormulaData[]{ Q,QA }), 0.0); S.SetAttrs("ExtendLR,Brush#33800000");
      // Shades between Q and QA while Q is above its own smoothing; S1 shades the opposite case.
      FormulaData B1 = FILLRGN(Q > QA,Q,QA); B1.SetAttrs("Brush#66008000");
      FormulaData S1 = FILLRGN(Q < QA,Q,QA); S1.SetAttrs("Brush#66800000");
      return new FormulaPackage(new FormulaData[]{ Q, QA, UpperZone, LowerZone, B, S, B1, S1 },"");
    }   

    public override string LongName
    {
      get
      {
        return "Osc";
      }
    }

    public override string Description
    {
      get{return "";}
    }
  }
}
