/*
 * Compares three symbols' percentage change over N1 bars and flags, per bar, which one leads.
 * Closes are fetched for each symbol and turned into returns. Each symbol's binary series is 1
 * only when its return is strictly above both others. A filled band from 0 to 1 is drawn while
 * that flag is set.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Ratio_SPY_vs_GLD_vs_XLE : FormulaBase
  {
    /// <summary>
    /// Lookback in bars passed to RORPCT for all three symbols.
    /// </summary>
    public double N1;
    public string SYM1 = "";
    public string SYM2 = "";
    public string SYM3 = "";
     public HK_Ratio_SPY_vs_GLD_vs_XLE() : base()
     {
          this.AddParam("N1","20","0","100","",FormulaParamType.Normal);
          this.AddParam("Sym1","XLE","","","",FormulaParamType.Symbol);
          this.AddParam("Sym2","GLD","","","",FormulaParamType.Symbol);
          this.AddParam("Sym3","SPY","","","",FormulaParamType.Symbol);
     }

    public override FormulaPackage Run(IDataProvider DP)
    {
      this.DataProvider = DP;
      // The "C" series of each chosen symbol; SC1..SC3 keep the parameter order Sym1..Sym3.
      FormulaData SC1 = FML(SYM1,"C"); SC1.Name = "SC1";
      FormulaData SC2 = FML(SYM2,"C"); SC2.Name = "SC2";
      FormulaData SC3 = FML(SYM3,"C"); SC3.Name = "SC3";
      FormulaData A1 = RORPCT(SC1,N1); A1.Name = "A1";
      FormulaData A2 = RORPCT(SC2,N1); A2.Name = "A2";
      FormulaData A3 = RORPCT(SC3,N1); A3.Name = "A3";
      // Strictly greater than the larger of the other two, so ties never set a flag. Example:
      // returns 3, 5, 1 set only Binary2. Returns 5, 5, 1 set none of the three. Hence at most one
      // flag is 1 on a bar.
      FormulaData Binary1 = IF(A1 > MAX(new FormulaData[]{ A2,A3 }), 1.0, 0.0); Binary1.Name = "Binary1"; Binary1.SetAttrs("Width2,ColorRED");
      FormulaData Binary2 = IF(A2 > MAX(new FormulaData[]{ A1,A3 }), 1.0, 0.0); Binary2.Name = "Binary2"; Binary2.SetAttrs("Width2,ColorBlue");
      FormulaData Binary3 = IF(A3 > MAX(new FormulaData[]{ A1,A2 }), 1.0, 0.0); Binary3.Name = "Binary3"; Binary3.SetAttrs("Width2,ColorGreen");
      // Fills between 1 and 0 on bars where Binary1 is set; B2 and B3 do the same for the other
      // flags with their own brushes.
      FormulaData B1 = FILLRGN(Binary1 == 1.0, 1.0, 0.0); B1.SetAttrs("ExtendLR,Brush#95FF0000");
      FormulaData B2 = FILLRGN(Binary2 == 1.0, 1.0, 0.0); B2.SetAttrs("ExtendLR,Brush#9500FFFF");
      FormulaData B3 = FILLRGN(Binary3 == 1.0, 1.0, 0.0); B3.SetAttrs("ExtendLR,Brush#95008000");
      return new FormulaPackage(new FormulaData[]{ Binary1, Binary2, Binary3, B1, B2, B3 },"");
    }   

    public override string LongName
    {
      get
      {
        return "ratio";
      }
    }

    public override string Description
    {
      get{return "";}
    }   
  }
}
