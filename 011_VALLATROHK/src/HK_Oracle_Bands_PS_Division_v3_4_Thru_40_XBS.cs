/*
 * Computes the same ten-lookback trend score as the threshold variant, but raises Event when Total
 * crosses below its own 3-bar MA instead of below a fixed level. Run stores the provider and
 * builds one Var/A/B/Long/Short block per lookback from 4 to 40 in steps of 4. It then sums the
 * Long series into Total, smooths Total into TotalA, and compares the two. The blocks are copies
 * that differ only in the SLOPELR lookback, so keep them in step when editing. Event is the only
 * series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_PS_Division_v3_4_Thru_40_XBS : FormulaBase
  {
    public HK_Oracle_Bands_PS_Division_v3_4_Thru_40_XBS()
    {
    }

    /// <summary>
    /// Run builds whole series by composition. The order of statements is the order of dependency:
    /// blocks, then Total, then TotalA, then Event.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // This must precede the series expressions so that they are evaluated on the provider handed
      // in.
      DataProvider = DP;

      // The suffix 5 is paired with lookback 4. Later suffixes step by 5 while lookbacks step by
      // 4, ending at 50 with 40. Var is SLOPELR scaled by dividing by C.
      FormulaData Var5 = SLOPELR(C, 4.0) / C ;
      Var5.Name = "Var5";
      // Both flags use strict inequalities against one MA(Var5, 15.0). A bar where Var5 equals it
      // sets neither flag, and no bar sets both.
      FormulaData A5 = Var5 > MA(Var5, 15.0) ;
      A5.Name = "A5";
      FormulaData B5 = Var5 < MA(Var5, 15.0) ;
      B5.Name = "B5";
      // This compares how recently each flag last held. For example, A5 seen 1 bar back and B5
      // seen 4 bars back gives Long5. A tie leaves both Long5 and Short5 unset.
      FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5) ;
      Long5.Name = "Long5";
      Long5.SetAttrs("ColorGreen");
      // The reverse comparison, coloured red. Total does not include it.
      FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5) ;
      Short5.Name = "Short5";
      Short5.SetAttrs("ColorRed");

      // The next lookback, 8, with the same recipe.
      FormulaData Var10 = SLOPELR(C, 8.0) / C ;
      Var10.Name = "Var10";
      FormulaData A10 = Var10 > MA(Var10, 15.0) ;
      A10.Name = "A10";
      FormulaData B10 = Var10 < MA(Var10, 15.0) ;
      B10.Name = "B10";
      FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10) ;
      Long10.Name = "Long10";
      Long10.SetAttrs("ColorGreen");
      FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10) ;
      Short10.Name = "Short10";
      Short10.SetAttrs("ColorRed");

      FormulaData Var15 = SLOPELR(C, 12.0) / C ;
      Var15.Name = "Var15";
      FormulaData A15 = Var15 > MA(Var15, 15.0) ;
      A15.Name = "A15";
      FormulaData B15 = Var15 < MA(Var15, 15.0) ;
      B15.Name = "B15";
      FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15) ;
      Long15.Name = "Long15";
      Long15.SetAttrs("ColorGreen");
      FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15) ;
      Short15.Name = "Short15";
      Short15.SetAttrs("ColorRed");

      FormulaData Var20 = SLOPELR(C, 16.0) / C ;
      Var20.Name = "Var20";
      FormulaData A20 = Var20 > MA(Var20, 15.0) ;
      A20.Name = "A20";
      FormulaData B20 = Var20 < MA(Var20, 15.0) ;
      B20.Name = "B20";
      FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20) ;
      Long20.Name = "Long20";
      Long20.SetAttrs("ColorGreen");
      FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20) ;
      Short20.Name = "Short20";
      Short20.SetAttrs("ColorRed");

      FormulaData Var25 = SLOPELR(C, 20.0) / C ;
      Var25.Name = "Var25";
      FormulaData A25 = Var25 > MA(Var25, 15.0) ;
      A25.Name = "A25";
      FormulaData B25 = Var25 < MA(Var25, 15.0) ;
      B25.Name = "B25";
      FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25) ;
      Long25.Name = "Long25";
      Long25.SetAttrs("ColorGreen");
      FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25) ;
      Short25.Name = "Short25";
      Short25.SetAttrs("ColorRed");

      FormulaData Var30 = SLOPELR(C, 24.0) / C ;
      Var30.Name = "Var30";
      FormulaData A30 = Var30 > MA(Var30, 15.0) ;
      A30.Name = "A30";
      FormulaData B30 = Var30 < MA(Var30, 15.0) ;
      B30.Name = "B30";
      FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30) ;
      Long30.Name = "Long30";
      Long30.SetAttrs("ColorGreen");
      FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30) ;
      Short30.Name = "Short30";
      Short30.SetAttrs("ColorRed");

      FormulaData Var35 = SLOPELR(C, 28.0) / C ;
      Var35.Name = "Var35";
      FormulaData A35 = Var35 > MA(Var35, 15.0) ;
      A35.Name = "A35";
      FormulaData B35 = Var35 < MA(Var35, 15.0) ;
      B35.Name = "B35";
      FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35) ;
      Long35.Name = "Long35";
      Long35.SetAttrs("ColorGreen");
      FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35) ;
      Short35.Name = "Short35";
      Short35.SetAttrs("ColorRed");

      FormulaData Var40 = SLOPELR(C, 32.0) / C ;
      Var40.Name = "Var40";
      FormulaData A40 = Var40 > MA(Var40, 15.0) ;
      A40.Name = "A40";
      FormulaData B40 = Var40 < MA(Var40, 15.0) ;
      B40.Name = "B40";
      FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40) ;
      Long40.Name = "Long40";
      Long40.SetAttrs("ColorGreen");
      FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40) ;
      Short40.Name = "Short40";
      Short40.SetAttrs("ColorRed");

      FormulaData Var45 = SLOPELR(C, 36.0) / C ;
      Var45.Name = "Var45";
      FormulaData A45 = Var45 > MA(Var45, 15.0) ;
      A45.Name = "A45";
      FormulaData B45 = Var45 < MA(Var45, 15.0) ;
      B45.Name = "B45";
      FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45) ;
      Long45.Name = "Long45";
      Long45.SetAttrs("ColorGreen");
      FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45) ;
      Short45.Name = "Short45";
      Short45.SetAttrs("ColorRed");

      // The final block, with lookback 40. Total below lists each Long series by hand.
      FormulaData Var50 = SLOPELR(C, 40.0) / C ;
      Var50.Name = "Var50";
      FormulaData A50 = Var50 > MA(Var50, 15.0) ;
      A50.Name = "A50";
      FormulaData B50 = Var50 < MA(Var50, 15.0) ;
      B50.Name = "B50";
      FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50) ;
      Long50.Name = "Long50";
      Long50.SetAttrs("ColorGreen");
      FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50) ;
      Short50.Name = "Short50";
      Short50.SetAttrs("ColorRed");

      // With comparisons counted as 1 or 0, ten Long flags times 10 keeps Total between 0 and 100
      // in steps of 10.
      FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0 ;
      Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // This smoothed copy is the reference line that Event tests Total against.
      FormulaData TotalA = MA(Total, 3.0) ;
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width2,ColorRed");

      // The trigger follows the moving reference rather than a constant. For example, Total values
      // 70, 70, 40 give a TotalA of 60 on the third bar, and Total at 40 sits below it.
      FormulaData Event = CROSSBELOW(Total, TotalA) ;
      Event.Name = "Event";
      Event.SetAttrs("ColorRed");

      // Only Event is handed back. The empty string is passed as the package's second argument.
      return new FormulaPackage( new FormulaData[] { Event }, "" );
    }

    /// <summary>
    /// Same text as the returned series' Name.
    /// </summary>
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
