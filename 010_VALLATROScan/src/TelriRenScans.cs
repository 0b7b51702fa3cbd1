/*
 * Defines scans that each return one series named event, built by ANDing named boolean conditions
 * over price bars. The candle scans test a bar against a recent extreme, the prior bar and candle
 * colour. GL_Squeeze compares bands 2 STDP of close around a 20-bar MA with bands 1.5 ATR(20)
 * around that same MA. Several scans do no price maths of their own: they call GL_Squeeze,
 * GL_MOBO_BO, GL_MOBO_BD, MK_PP or MK_PP_REV through FML name strings and AND or shift the
 * results. The compiler does not check those strings, so renaming a class or its N parameter is
 * not caught at build time.
 */
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;
namespace VALLATRO.Scan
{
    /// <summary>
    /// Fires on a bar whose LOW is at or below LLV(LOW, 20) yet closes above the prior bar's low
    /// and above its own open.
    /// </summary>
    [UserCategory("TelriRen")]
    public class GL_GreenCandleLow : FormulaBase {

    public GL_GreenCandleLow()
    {
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      // edge case - it must take out the 20 day low
      FormulaData cond1 = LOW <= LLV(LOW, 20);
      cond1.Name = "cond1";
      // close must be above the low of one bar back
      FormulaData cond2 = CLOSE > REF( LOW, 1 );
      cond2.Name = "cond2";
      // cannn't be dark candle on "overshoots"
      FormulaData cond3 = CLOSE > OPEN;
      cond3.Name = "cond3";
      // For example, the prior LOW is 50 and the bar opens at 49, dips to 48 (equal to the LLV
      // value) and closes at 51. All three conditions hold, so event is 1 on that bar.
      FormulaData e = cond1 & cond2 & cond3;
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "Green Candle Low"; }
    }
    public override string Description {
      get {
        return "";
      }
    }
  }
    /// <summary>
    /// Mirror of the green candle scan, but it uses a 10-bar HHV window rather than 20.
    /// </summary>
    [UserCategory("TelriRen")]
    public class GL_RedCandleHigh : FormulaBase {

    public GL_RedCandleHigh()
    {
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      // edge case - it must take out the 10 day high
      FormulaData cond1 = HIGH >= HHV(HIGH, 10);
      cond1.Name = "cond1";
      // close must be below the high of one bar back
      FormulaData cond2 = CLOSE < REF( HIGH, 1 );
      cond2.Name = "cond2";
      // must be dark candle
      FormulaData cond3 = CLOSE < OPEN;
      cond3.Name = "cond3";
      // For example, the prior HIGH is 60 and the bar opens at 61, reaches 62 (equal to HHV), and
      // closes at 59. The close is below both the prior high and the open, so event is 1.
      FormulaData e = cond1 & cond2 & cond3;
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "Red Candle High"; }
    }
    public override string Description {
      get {
        return "";
      }
    }
  }
  /// <summary>
  /// Event is 1 while the standard-deviation bands lie strictly inside the ATR bands and
  /// SIGNALLENGTH of that band test reaches N.
  /// </summary>
  [UserCategory("TelriRen")]
  public class GL_Squeeze : FormulaBase {
    public double N;
    public GL_Squeeze() {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override string LongName {
      get { return "Squeeze"; }
    }
    public override string Description {
      get {
        return "The squeeze represents where Bollinger bands contract inside Keltner Channels, and signify a compression of volatility from which very strong moves can occur";
      }
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      // BBMID and KCMID are the same MA(C, 20), so both band pairs share one centre. Each of cond1
      // and cond2 therefore reduces to 2*STDP(C,20) < 1.5*ATR(20). For example, STDP 1 and ATR 2
      // give 2 < 3, which passes. STDP 1.6 and ATR 2 give 3.2 < 3, which fails both tests
      // together.
      FormulaData BBMID = MA( C , 20 );BBMID.Name = "BBMID";
      FormulaData BBUPPER = BBMID + 2 * STDP( C, 20 );BBUPPER.Name = "BBUPPER";
      FormulaData BBLOWER = BBMID - 2 * STDP( C, 20 );BBLOWER.Name = "BBLOWER";
      FormulaData KCSHIFT = 1.5 * ATR( 20 ); KCSHIFT.Name = "KCSHIFT";
      FormulaData KCMID = MA( C, 20 );KCMID.Name = "KCMID";
      FormulaData KCUPPER = KCMID + KCSHIFT;KCUPPER.Name = "KCUPPER";
      FormulaData KCLOWER = KCMID - KCSHIFT;KCLOWER.Name = "KCLOWER";
      FormulaData cond1 = BBUPPER < KCUPPER;
      cond1.Name = "cond1";
      FormulaData cond2 = BBLOWER > KCLOWER;
      cond2.Name = "cond2";
      // amount of squezze
      FormulaData cond3 = SIGNALLENGTH( cond1 & cond2 ) >= N;
      cond3.Name = "cond3";
      // both
      FormulaData e = cond1 & cond2 & cond3;
      e.Name = "event";

      return new FormulaPackage(new FormulaData[] { e });
    }
  }
  [UserCategory("TelriRen")]
  public class GL_SqueezeW : FormulaBase {
    public double N;
    public GL_SqueezeW() {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override string LongName {
      get { return "Weekly Squeeze"; }
    }
    public override string Description {
      get {
        return "The squeeze represents where Bollinger bands contract inside Keltner Channels, and signify a compression of volatility from which very strong moves can occur";
      }
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      // The string refers to GL_Squeeze and N by name, with a WEEK1 suffix. Renaming either the
      // class or the parameter breaks the lookup without a compile error.
      FormulaData e = FML( "Scan.GL_Squeeze(N)#WEEK1" );
      e.Name = "event";

      return new FormulaPackage(new FormulaData[] { e });
    }
  }
  [UserCategory("TelriRen")]
  public class GL_SqueezeM : FormulaBase {
    public double N;
    public GL_SqueezeM() {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override string LongName {
      get { return "Monthly Squeeze"; }
    }
    public override string Description {
      get {
        return "The squeeze represents where Bollinger bands contract inside Keltner Channels, and signify a compression of volatility from which very strong moves can occur";
      }
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      // This is the same lookup as the weekly scan, with MONTH1 in place of WEEK1.
      FormulaData e = FML( "Scan.GL_Squeeze(N)#MONTH1" );
      e.Name = "event";

      return new FormulaPackage(new FormulaData[] { e });
    }
  }
  [UserCategory("TelriRen")]
  public class GL_MOBO_BO : FormulaBase {

    public GL_MOBO_BO()
    {
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData MID = MA( CLOSE, 10 ); MID.Name = "MID";
      // UPPER sits 0.8 STDP above a 10-bar MA. For example, MID 100 and STDP 5 put it at 104.
      FormulaData UPPER = MID + .8 * STDP( CLOSE, 10 );UPPER.Name = "UPPER";
      FormulaData e = CROSS( C, UPPER );
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "MOBO Breakout"; }
    }
    public override string Description {
      get {
        return "Detects a Modified Bollinger Band (MOBO) Breakout";
      }
    }
  }
  [UserCategory("TelriRen")]
  public class GL_MOBO_BD : FormulaBase {

    public GL_MOBO_BD()
    {
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData MID = MA( CLOSE, 10 ); MID.Name = "MID";
      // LOWER mirrors UPPER below the mean (MID 100, STDP 5 gives 96). CROSS takes LOWER first
      // here, the reverse of the breakout scan's argument order.
      FormulaData LOWER = MID - .8 * STDP( CLOSE, 10 ); LOWER.Name = "LOWER";
      FormulaData e = CROSS( LOWER, C );
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "MOBO Breakdown"; }
    }
    public override string Description {
      get {
        return "Detects a Modified Bollinger Band (MOBO) Breakdown";
      }
    }
  }
  [UserCategory("TelriRen")]
  public class GL_MOBO_BO_InSqueeze : FormulaBase {
    public double N;

    public GL_MOBO_BO_InSqueeze()
    {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData cond1 = FML( "Scan.GL_Squeeze(N)" );
      cond1.Name = "cond1";
      FormulaData cond2 = FML( "Scan.GL_MOBO_BO" );
      cond2.Name = "cond2";
      // Both named formulas must be 1 on the same bar. A breakout on the first bar after
      // GL_Squeeze(N) drops to 0 therefore does not count.
      FormulaData e = cond1 & cond2;
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "MOBO Breakout in N Bar squeeze"; }
    }
    public override string Description {
      get {
        return "Detects a Modified Bollinger Band (MOBO) breakout during an N Bar squeeze";
      }
    }
  }
  [UserCategory("TelriRen")]
  public class GL_MOBO_BD_InSqueeze : FormulaBase {
    public double N;

    public GL_MOBO_BD_InSqueeze()
    {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData cond1 = FML( "Scan.GL_Squeeze(N)" ); cond1.Name = "cond1";
      FormulaData cond2 = FML( "Scan.GL_MOBO_BD" ); cond2.Name = "cond2";
      // As with the breakout version, the breakdown only counts on a bar where the squeeze event
      // is still 1.
      FormulaData e = cond1 & cond2;
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "MOBO Breakdown in N Bar squeeze"; }
    }
    public override string Description {
      get {
        return "Detects a Modified Bollinger Band (MOBO) breakdown during an N Bar squeeze";
      }
    }
  }
  [UserCategory("TelriRen")]
  public class GL_SqueezeEnd : FormulaBase {
    public double N;

    public GL_SqueezeEnd()
    {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData cond1 = FML("Scan.GL_Squeeze(N)");
      cond1.Name = "cond1";
      // C# gives == higher precedence than &, so this reads (cond1 == 0) & (REF(cond1, 1) == 1).
      // It fires on the first bar after one where GL_Squeeze(N) was 1. A squeeze that never
      // satisfied N yields no end event.
      FormulaData e = cond1 == 0 & REF(cond1, 1) == 1;
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "N bar squeeze end"; }
    }
    public override string Description {
      get {
        return "Detects the end of an N Bar squeeze";
      }
    }
  }
  [UserCategory("TelriRen")]
  public class GL_PP_InSqueeze : FormulaBase {
    public double N;

    public GL_PP_InSqueeze()
    {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData cond1 = FML("Scan.GL_Squeeze(N)");
      cond1.Name = "cond1";
      FormulaData cond2 = FML("Scan.MK_PP");
      cond2.Name = "cond2";
      // The MK_PP result is ANDed bar for bar with GL_Squeeze(N), so only pivots on bars where the
      // squeeze event is 1 produce an event.
      FormulaData e = cond1 & cond2;
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] { e });
    }
    public override string LongName {
      get { return "Pocket Pivot during N bar squeeze"; }
    }
    public override string Description {
      get {
        return "Detects positive pocket pivots that occur within M bars after an N bar squeeze";
      }
    }
  }
  [UserCategory("TelriRen")]
  public class GL_PP_REV_InSqueeze : FormulaBase {
    public double N;

    public GL_PP_REV_InSqueeze()
    {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData cond1 = FML( "Scan.GL_Squeeze(N)" );
      cond1.Name = "cond1";
      FormulaData cond2 = FML( "Scan.MK_PP_REV" );
      cond2.Name = "cond2";
      // Same pairing as GL_PP_InSqueeze, using MK_PP_REV.
      FormulaData e = cond1 & cond2;
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] { e });
    }
    public override string LongName {
      get { return "Reverse Pocket Pivot during N bar squeeze"; }
    }
    public override string Description {
      get {
        return "Detects reverse pocket pivots that occur within M bars after an N bar squeeze";
      }
    }
  }

  [UserCategory("TelriRen")]
  public class GL_PSAR_BO : FormulaBase {

    public GL_PSAR_BO()
    {
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;

      // GL_PSAR_BD passes the same .02 and .2 arguments, so the breakout and breakdown scans test
      // against one line.
      FormulaData P = PSAR( .02, .2 ); P.Name = "P";
      FormulaData e = CROSS( C, P );
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "PSAR Breakout"; }
    }
    public override string Description {
      get {
        return "Detects price crossing above PSAR";
      }
    }
  }
  [UserCategory("TelriRen")]
  public class GL_PSAR_BD : FormulaBase {
    public double N;
    public GL_PSAR_BD() {
      AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.Normal);
    }
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;
      FormulaData P = PSAR( .02, .2 );P.Name = "P";
      // The arguments are swapped relative to GL_PSAR_BO, with P first and C second. N is
      // registered, but Run never reads it.
      FormulaData e = CROSS( P, C );
      e.Name = "event";
      return new FormulaPackage(new FormulaData[] {e});
    }
    public override string LongName {
      get { return "PSAR Breakdown"; }
    }
    public override string Description {
      get {
        return "Detects price crossing below PSAR";
      }
    }
  } // class

} // namespace
