/*
 * Marks the bars where a short setup starts. Each bar gets a regime code from -3 to 3 from where
 * the close sits against the 50- and 200-bar averages. A negative code must agree with a bearish
 * candle direction, and the package returns the filled regions and the crossing of Short.
 */
namespace VALLATRO.HK
{
  using JalveVel.Edge;
  using JalveVel.Edge.Scripting;
  using JalveVel.Edge.Scripting.DataProvider;

  [UserCategory("HK")]
  public class HK_PS_Pattern_Trading_System_3_w_TADP_Short : FormulaBase
  {
    #region Formula-specific data members
    /* These data members can be accessed and graphed by other formulas! */
    // NONE
    #endregion

    public HK_PS_Pattern_Trading_System_3_w_TADP_Short() { }

    #region Public access
    /// <summary>
    /// The regime tests use strict inequalities and are split by ML1 against ML2, so at most one
    /// code is nonzero and ties give TD 0. For example, ML1 95, ML2 100 and close 98 give RecP 1,
    /// which blocks Short. A close of 90 gives BearP -3, which allows Short once the latest bearish
    /// candle is newer. Short moves between 0 and 1, so CROSS at 0.5 sits between its two values.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Set before any series is built; apart from FML, the expressions below take no provider of
      // their own.
      DataProvider = DP;
      // ---- code ----
/*P0*/      FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
/*P0*/      FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
/*P1*/      FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
/*P2*/      FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
/*P3*/      FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
/*P4*/      FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
/*P5*/      FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
/*P6*/      FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
/*P0*/      FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name = "TD";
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
/*O2*/      FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
      // ---- code ----
      return new FormulaPackage(new FormulaData[] { LongF, ShortF, Event}, "");
    }
    #endregion

    #region Defaults
    public override string LongName
    {
      // Same label as the single output that marks the entry bar.
      get { return "Event"; }
    }

    public override string Description
    {
      get { return ""; }
    }
    #endregion
  }
}
