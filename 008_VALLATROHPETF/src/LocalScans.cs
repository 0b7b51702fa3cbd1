/*
 * Defines six scan formulas. Each Run stores the data provider first, builds FormulaData series
 * and returns them in a FormulaPackage. The three TPS classes each name five series taken from C
 * and pass them to TPSSHORT, then return a single series named "Event". The two RSI classes plot
 * an RSI of CLOSE with constant reference levels and FILLRGN shading past two thresholds. PercentB
 * builds a band from MA and STDP of CLOSE over N bars and plots where the close sits inside it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HPETF
{
  [UserCategory("Scans")]
  public class TPSShortEntry4 : FormulaBase
  {
    public TPSShortEntry4()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      // Assigned before any series is read; every Run in this file keeps this order.
      DataProvider = DP;

      FormulaData Short1 = C;
      Short1.Name = "Short1";
      FormulaData Short2 = C;
      Short2.Name = "Short2";
      FormulaData Short3 = C;
      Short3.Name = "Short3";
      FormulaData Short4 = C;
      Short4.Name = "Short4";
      FormulaData ShortExit = C;
      ShortExit.Name = "ShortExit";
      // Each input is taken from C and named before the call, so TPSSHORT receives them under the
      // names Short1 through ShortExit.
      FormulaData TPS_SHORT = TPSSHORT(Short1, Short2, Short3, Short4, ShortExit);
      TPS_SHORT.Name = "HoldShort";

      // The package holds one series: a clone of Short4 carrying the name Event.
      FormulaData Event = Short4.Clone();
      Event.Name = "Event";

      return new FormulaPackage(new FormulaData[] { Event }, "");

    }

    public override string LongName
    {
      get
      {
        return "";
      }
    }
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }


  [UserCategory("Scans")]
  public class TPSShortExit : FormulaBase
  {
    public TPSShortExit()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData Short1 = C;
      Short1.Name = "Short1";
      FormulaData Short2 = C;
      Short2.Name = "Short2";
      FormulaData Short3 = C;
      Short3.Name = "Short3";
      FormulaData Short4 = C;
      Short4.Name = "Short4";
      FormulaData ShortExit = C;
      ShortExit.Name = "ShortExit";
      FormulaData TPS_SHORT = TPSSHORT(Short1, Short2, Short3, Short4, ShortExit);
      TPS_SHORT.Name = "HoldShort";

      // Matches TPSShortEntry4 except that Event is cloned from ShortExit.
      FormulaData Event = ShortExit.Clone();
      Event.Name = "Event";

      return new FormulaPackage(new FormulaData[] { Event }, "");

    }

    public override string LongName
    {
      get
      {
        return "";
      }
    }
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }


  [UserCategory("Scans")]
  public class TPSShortEntryCombined : FormulaBase
  {
    public TPSShortEntryCombined()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData Short1 = C;
      Short1.Name = "Short1";
      FormulaData Short2 = C;
      Short2.Name = "Short2";
      FormulaData Short3 = C;
      Short3.Name = "Short3";
      FormulaData Short4 = C;
      Short4.Name = "Short4";
      FormulaData ShortExit = C;
      ShortExit.Name = "ShortExit";
      FormulaData TPS_SHORT = TPSSHORT(Short1, Short2, Short3, Short4, ShortExit);
      TPS_SHORT.Name = "HoldShort";

      // Event joins the four entry series with the | operator, so it covers Short1 through Short4
      // instead of one series as in TPSShortEntry4.
      FormulaData Event = Short1 | Short2 | Short3 | Short4;
      Event.Name = "Event";

      return new FormulaPackage(new FormulaData[] { Event }, "");

    }

    public override string LongName
    {
      get
      {
        return "";
      }
    }
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }

  [UserCategory("Scans")]
  public class RSI4 : FormulaBase
  {
    public RSI4()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      // RSI is taken over 4 bars of CLOSE, and SETNAME labels the plotted line "RSI".
      FormulaData R = RSI(CLOSE, 4);
      R.Name = "PlotRSI";
      SETNAME(R, "RSI");

      // Six constant levels are drawn at 20, 25, 55, 75, 80 and 45. The names stand as they are
      // and do not follow the values; for example, Over is 20 and Middle is 80.
      FormulaData Over = (FormulaData)20.0;
      Over.SetAttrs(" Color#80008000,NoValueLabel");

      FormulaData Under = (FormulaData)25.0;
      Under.SetAttrs(" Color#80008000,NoValueLabel");

      FormulaData OverHi = (FormulaData)55.0;
      OverHi.SetAttrs(" Color#80800000,NoValueLabel");

      FormulaData UnderLo = (FormulaData)75.0;
      UnderLo.SetAttrs(" Color#80800000,NoValueLabel");

      FormulaData Middle = (FormulaData)80.0;
      Middle.SetAttrs(" Color#80800000,NoValueLabel");

      FormulaData Mid = (FormulaData)45.0;
      Mid.SetAttrs(" Color#80008000,NoValueLabel");

      // Shading uses only 75 and 25. With R at 82 the region from 75 to 82 is filled, with R at 20
      // the region from 20 to 25 is filled, and with R at 50 neither region is filled.
      FormulaData Short = FILLRGN(R > (FormulaData)75.0, R, (FormulaData)75.0);
      Short.SetAttrs("Brush#20808000");
      FormulaData Long1 = FILLRGN(R < (FormulaData)25.0, R, (FormulaData)25.0);
      Long1.SetAttrs("Brush#20800000");

      return new FormulaPackage(new FormulaData[] { R, Over, Under, OverHi, UnderLo, Middle, Mid, Short, Long1 }, "");

    }

    public override string LongName
    {
      get
      {
        return "";
      }
    }
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
  [UserCategory("Scans")]
  public class RSI1069094 : FormulaBase
  {
    public RSI1069094()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      // A 2-bar RSI of CLOSE, with constant levels at 10, 6, 90 and 95.
      FormulaData R = RSI(CLOSE, 2.0);
      R.Name = "PlotRSI";
      SETNAME(R, "RSI(2)");

      FormulaData Over = (FormulaData)10.0;
      Over.SetAttrs(" Color#808080,NoValueLabel");

      FormulaData Under = (FormulaData)6.0;
      Under.SetAttrs(" Color#808080,NoValueLabel");

      FormulaData OverHi = (FormulaData)90.0;
      OverHi.SetAttrs(" Color#808080,NoValueLabel");

      FormulaData UnderLo = (FormulaData)95.0;
      UnderLo.SetAttrs(" Color#808080,NoValueLabel");


      // Only 90 and 10 drive the shading. An RSI of 7 fills from 7 to 10, while the 6 and 95 lines
      // are drawn without any fill.
      FormulaData Short = FILLRGN(R > (FormulaData)90.0, R, (FormulaData)90.0);
      Short.SetAttrs("Brush#20808000");
      FormulaData Long1 = FILLRGN(R < (FormulaData)10.0, R, (FormulaData)10.0);
      Long1.SetAttrs("Brush#20800000");

      return new FormulaPackage(new FormulaData[] { R, Over, Under, OverHi, UnderLo, Short, Long1 }, "");

    }

    public override string LongName
    {
      get
      {
        return "RSI(2) with levels marked at 10/6 and 90/94";
      }
    }
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
  [UserCategory("Scans")]
  public class PercentB : FormulaBase
  {
    /// <summary>
    /// N sets the window length for both MA and STDP of CLOSE.
    /// </summary>
    public double N;
    /// <summary>
    /// P scales STDP to set how far UPPER and LOWER sit from MID.
    /// </summary>
    public double P;
    public PercentB()
    {
      // Both values are registered by name as FLOAT parameters, and Run reads them through these
      // fields.
      AddParam("N", "5", "1", "100", "", FormulaParamType.FLOAT);
      AddParam("P", "1", "1", "10", "", FormulaParamType.FLOAT);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      FormulaData MID = MA(CLOSE, N);
      MID.Name = "MID";
      // With MID 100, STDP 2 and P 2, UPPER is 104 and LOWER is 96.
      FormulaData UPPER = MID + P * STDP(CLOSE, N);
      UPPER.Name = "UPPER";
      FormulaData LOWER = MID - P * STDP(CLOSE, N);
      LOWER.Name = "LOWER";
      // %B places the close within the band: with close 102, MID 100, STDP 2 and P 1, UPPER is
      // 102, LOWER is 98 and B is (102 - 98) / (102 - 98) = 1.0. When every close in the window
      // is equal, STDP is 0 and UPPER - LOWER is 0.
      FormulaData B = (C - LOWER) / (UPPER - LOWER);
      B.Name = "B";

      FormulaData Over = (FormulaData)0.2;
      Over.SetAttrs(" Color#808080,NoValueLabel");

      FormulaData Under = (FormulaData)0.8;
      Under.SetAttrs(" Color#808080,NoValueLabel");

      // A close outside the band gives B above 1 or below 0. With B at 0.9 the region from 0.8 to
      // 0.9 is filled, and with B at 0.1 the region from 0.1 to 0.2 is filled.
      FormulaData Short = FILLRGN(B > (FormulaData)0.8, B, (FormulaData)0.8);
      Short.SetAttrs("Brush#20808000");
      FormulaData Long1 = FILLRGN(B < (FormulaData)0.2, B, (FormulaData)0.2);
      Long1.SetAttrs("Brush#20800000");

      return new FormulaPackage(new FormulaData[] { B, Over, Under, Short, Long1 }, "");

    }

    public override string LongName
    {
      get
      {
        return "%B";
      }
    }
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
}
