/*
 * Gathers signal series for a template. It reads the OSC output of JS_HIGHJUMP_OSCILLATOR with the
 * THRESHOLD and LOOKBACK parameters, flags bars where OSC is above THRESHOLD or below its
 * negative, and adds ten scan formulas evaluated by name. Every series except OSC is marked
 * norender.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO
{
  [UserCategory("Template Vals")]
  public class TMPL_JS_LJBUY_HJSELL_VALS : FormulaBase
  {
    /// <summary>
    /// THRESHOLD is used as a symmetric bound, with OSC compared against it and against its
    /// negative.
    /// </summary>
    public double THRESHOLD;
    public double LOOKBACK;


    public TMPL_JS_LJBUY_HJSELL_VALS()
    {
      AddParam("THRESHOLD", "95", "0", "10000", "", FormulaParamType.Normal);
      AddParam("LOOKBACK", "200", "0", "10000", "", FormulaParamType.Normal); 
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData OSC = FML("JS_HIGHJUMP_OSCILLATOR(THRESHOLD, LOOKBACK)[OSC]");  OSC.Name = "OSC";

      // With THRESHOLD at 95, an OSC of 97 sets HJTHRESHOLD and -97 sets LJTHRESHOLD. Values from
      // -95 to 95 inclusive set neither flag.
      FormulaData HJT = OSC > THRESHOLD; HJT.Name = "HJTHRESHOLD"; HJT.SetAttrs("norender");
      FormulaData LJT = OSC < -THRESHOLD; LJT.Name = "LJTHRESHOLD"; LJT.SetAttrs("norender");

      FormulaData GCL = FML("Scan.GL_GreenCandleLow()");  GCL.Name = "GCL"; GCL.SetAttrs("norender");
      FormulaData RCH = FML("Scan.GL_RedCandleHigh()");  RCH.Name = "RCH"; RCH.SetAttrs("norender");
      FormulaData HCD = FML("Scan.JP_HCD()");  HCD.Name = "HCD"; HCD.SetAttrs("norender");
      FormulaData LCD = FML("Scan.JP_LCD()");  LCD.Name = "LCD"; LCD.SetAttrs("norender");
      FormulaData PP = FML("Scan.MK_PP()");  PP.Name = "PP"; PP.SetAttrs("norender");
      FormulaData PPDN = FML("Scan.MK_PP_REV()");  PPDN.Name = "PPDN"; PPDN.SetAttrs("norender");
      FormulaData PSARBO = FML("Scan.GL_PSAR_BO()");  PSARBO.Name = "PSARBO"; PSARBO.SetAttrs("norender");
      FormulaData PSARBD = FML("Scan.GL_PSAR_BD()");  PSARBD.Name = "PSARBD"; PSARBD.SetAttrs("norender");
      FormulaData MOBOBO = FML("Scan.GL_MOBO_BO()");  MOBOBO.Name = "MOBOBO"; MOBOBO.SetAttrs("norender");
      FormulaData MOBOBD = FML("Scan.GL_MOBO_BD()");  MOBOBD.Name = "MOBOBD"; MOBOBD.SetAttrs("norender");



      // The order of this array is the order of the outputs, with OSC first, followed by the two
      // threshold flags and then the scan results.
      return new FormulaPackage(new FormulaData[] { OSC, HJT, LJT, GCL, RCH, HCD, LCD, PP, PPDN, PSARBO, PSARBD, MOBOBO, MOBOBD}, "");

    }

    public override string LongName
    {
      get { return ""; }
    }

    public override string Description
    {
      get { return ""; }
    }
  }
}
