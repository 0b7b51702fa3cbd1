/*
 * Builds values for a chart template. These are the previous close, 20- and 65-bar exponential
 * averages, 10-, 50- and 200-bar simple averages, and the one-bar change of the 50-bar average.
 * For zigzags of the lows with arguments 1, 5 and 10, it also finds the value at the latest valley
 * and draws a dotted line from it. Series marked norender are returned as values only.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
  [UserCategory("Template Vals")]
  public class TMPL_GM_UAR_VALS : FormulaBase
  {
    public TMPL_GM_UAR_VALS()
    {
    }


    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData C1 = REF(C,1); C1.Name = "C1";  C1.SetAttrs("norender");

      FormulaData Z1 = ZIG(L, 1); Z1.Name  = "Z1";
      FormulaData Z5 = ZIG(L, 5); Z5.Name  = "Z5";
      FormulaData Z10 = ZIG(L, 10); Z10.Name  = "Z10";


      FormulaData EMA20 = EMA(C, 20); EMA20.Name = "EMA20"; EMA20.SetAttrs("colorgreen");
      FormulaData EMA65 = EMA(C, 65); EMA65.Name = "EMA65"; EMA65.SetAttrs("colorblack");

      FormulaData MA10 = MA(C, 10); MA10.Name = "MA10"; MA10.SetAttrs("colormagenta");
      FormulaData MA50 = MA(C, 50); MA50.Name = "MA50"; MA50.SetAttrs("colorblue");
      FormulaData MA200 = MA(C, 200); MA200.Name = "MA200"; MA200.SetAttrs("colorred");

      FormulaData SLOPEMA50 = MA50 - REF(MA50, 1); SLOPEMA50.Name = "SLOPEMA50"; SLOPEMA50.SetAttrs("norender");

      // TURN is true on a bar where the zigzag fell into the previous bar and rose out of it, so
      // the low point is one bar back. For example, zigzag values 50, 48, 49 make the third bar
      // true.
      FormulaData T1 = (REF(Z1, 2) > REF(Z1, 1) & REF(Z1, 1) < Z1); T1.Name = "TURN1";
      FormulaData T5 = (REF(Z5, 2) > REF(Z5, 1) & REF(Z5, 1) < Z5); T5.Name = "TURN5"; T5.SetAttrs(" norender");
      FormulaData T10 = (REF(Z10, 2) > REF(Z10, 1) & REF(Z10, 1) < Z10); T10.Name = "TURN10"; T10.SetAttrs(" norender");


      // 1-day lookback returns date where valley is true, -1 argument passed to indicator shifts the calc back one -day as well
      FormulaData V1 = REF(T1, -1); V1.Name = "VALLEY1";
      FormulaData V5 = REF(T5, -1); V5.Name = "VALLEY5";
      FormulaData V10 = REF(T10, -1); V10.Name = "VALLEY10";


      // VALUEWHEN takes the zigzag value at the most recent bar whose VALLEY flag is true, which
      // gives the low of the latest valley.
      FormulaData LV1_1 = VALUEWHEN(Z1, V1); LV1_1.Name = "LV1_1"; LV1_1.SetAttrs("norender");
      FormulaData LV5_1 = VALUEWHEN(Z5, V5); LV5_1.Name = "LV5_1"; LV5_1.SetAttrs("norender");
      FormulaData LV10_1 = VALUEWHEN(Z10, V10); LV10_1.Name = "LV10_1"; LV10_1.SetAttrs("norender");

      FormulaData STARTDATE; // start datetime of the trough of trend being measured

      // Each line starts at the date of the latest valley for its zigzag and is drawn at that
      // valley's value. STARTDATE is reassigned for each zigzag level.
      STARTDATE = DATELASTTRUE(C, V1); STARTDATE.Name = "STARTDATE";
      FormulaData Line1 = DRAWLINE(LV1_1, STARTDATE, -1); Line1.SetAttrs("colorred,pointdot");
      STARTDATE = DATELASTTRUE(C, V5); STARTDATE.Name = "STARTDATE";
      FormulaData Line5 = DRAWLINE(LV5_1, STARTDATE, -1); Line5.SetAttrs("colorblue,pointdot");
      STARTDATE = DATELASTTRUE(C, V10); STARTDATE.Name = "STARTDATE";
      FormulaData Line10 = DRAWLINE(LV10_1, STARTDATE, -1); Line10.SetAttrs("colorblack,pointdot");


      return new FormulaPackage(new FormulaData[] { 
        C1,
        EMA20, 
        EMA65,
        MA10, MA50, MA200,
        SLOPEMA50,
        LV1_1, LV5_1, LV10_1,
        Line1, Line5, Line10}, "");

    }

    public override string LongName
    {
      get { return "Gil Morales' Undercut and Rally template values"; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
