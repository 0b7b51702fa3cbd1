/*
 * Marks the bars where a long setup starts. A trend filter from the 65-bar average of closes is
 * joined with the direction of the latest strong candle. The package returns the filled Long and
 * Short regions and the crossing of Long.
 */
namespace VALLATRO.HK
{
  using JalveVel.Edge;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;

  [UserCategory("HK")]
  public class HK_PS_Pattern_Trading_System_3_w_65CC_Long : FormulaBase
  {
    #region Formula-specific data members
    /* These data members can be accessed and graphed by other formulas! */
    // NONE
    #endregion

    public HK_PS_Pattern_Trading_System_3_w_65CC_Long() { }

    #region Public access
    /// <summary>
    /// TD is -1 when the five-bar SUM of closes under MA(C,65) exceeds 4, +1 for the same test
    /// above it, and 0 otherwise. Long needs the latest bullish bar (C&gt;O, O above the prior
    /// close, C at or above the bar midpoint) to be newer than its bearish mirror while TD&gt;0.
    /// For example, BARSSINCE values of 2 against 6 with TD 1 give Long.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Set before any series is built; apart from FML, the expressions below take no provider of
      // their own.
      DataProvider = DP;
      // ---- code ----
/*P0*/      FormulaData TD = IF(SUM(C<MA(C, 65), 5) > 4, -1, IF(SUM(C>MA(C, 65), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
/*P1*/      FormulaData A1 = FML(DP, "Aroon(14)[Up]"); A1.Name = "A1";
/*P2*/      FormulaData A2 = FML(DP, "Aroon(14)[Down]"); A2.Name = "A2";
/*P3*/      (A1 == 100 & A2 == 0).Name = "a";
/*P4*/      FormulaData b = A1 == 0 & A2 == 100;
/*P3*/      b.Name = "b";
/*P4*/      FormulaData a = C>O & O>REF(C, 1) & C>=(H+L)/2; a.Name = "a";
/*P4*/      b = C<O & O<REF(C, 1) & C<=(H+L)/2; b.Name = "b";
/*P5*/      FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
/*P5*/      FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
/*O0*/      FormulaData LongF = FILLRGN(Long > 0, 0, Long); LongF.SetAttrs("Brush#50008000");
/*O1*/      FormulaData ShortF = FILLRGN(Short > 0, 0, Short); ShortF.SetAttrs("Brush#50800000");
/*O2*/      FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";
      // ---- code ----
      return new FormulaPackage(new FormulaData[] { LongF, ShortF, Event}, "");
    }
    #endregion

    #region Defaults
    public override string LongName
    {
      get { return "Event"; }
    }

    public override string Description
    {
      get { return ""; }
    }
    #endregion
  }
}
