/*
 * Plots the gap between 3-bar and 10-bar close averages (A) against a zero line, with a 16-bar EMA
 * of A and 30-bar bands of mean ± 1.3185 standard deviations. Area between zero and A is shaded on
 * each side.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Raschke_Osc : FormulaBase
  {
    public HK_Raschke_Osc() : base() { }

    public override FormulaPackage Run(IDataProvider DP)
    {
      this.DataProvider = DP;
      FormulaData Zero = 0.0; Zero.Name = "Zero"; Zero.SetAttrs("colorBlack");
      // Example: a 3-bar average of 51 and a 10-bar average of 50 give A = 1, so B shades from 0
      // up to 1.
      FormulaData A = MA(C,3) - MA(C,10); A.Name = "A"; A.SetAttrs("ColorGreen");
      FormulaData A1 = EMA(A,16); A1.Name = "A1"; A1.SetAttrs("width2,ColorBlue");
      FormulaData UZ = MA(A,30) + 1.3185 * STD(A,30); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
      FormulaData LZ = MA(A,30) - 1.3185 * STD(A,30); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
      // B covers bars where A is positive and S bars where it is negative; at exactly zero neither
      // is shaded.
      FormulaData B = FILLRGN(A > 0.0, 0.0, A); B.SetAttrs("Brush#50008000");
      FormulaData S = FILLRGN(A < 0.0, 0.0, A); S.SetAttrs("Brush#50800000");
      return new FormulaPackage(new FormulaData[]{ Zero, A, A1, UZ, LZ, B, S },"");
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
