/*
 * Computes one output series named Event and returns it in a FormulaPackage, using MA lengths that
 * are multiples of 11 instead of 10. Run stores the data provider, derives eleven levels from 110
 * down to 0 in steps of 10, builds ten terms comparing MA of C minus O with zero at lengths 11
 * through 110, and sums them into Total scaled by 10. A length-3 MA of Total is built as TotalA,
 * and the final step passes Total and the constant 50 to CROSSABOVE, with the result given a green
 * attribute string. No fields are declared, so each call starts from locals only.
 */
namespace VALLATRO.HK
{
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_Oracle_Bands_Qstick_11_Thru_110_XA50 : JalveVel.Edge.Scripting.FormulaBase
  {
    /// <summary>
    /// No setup; Run holds all the logic.
    /// </summary>
    public HK_Oracle_Bands_Qstick_11_Thru_110_XA50()
    {
    }

    /// <summary>
    /// Each call rebuilds every series from DP as new locals.
    /// </summary>
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      // Set first so C and O read further down come from the provider passed to this call.
      this.DataProvider = DP;
      // Only used to compute bandWidth below.
      JalveVel.Edge.Scripting.FormulaData width = (JalveVel.Edge.Scripting.FormulaData) 11.0;
      width.Name = "width";
      JalveVel.Edge.Scripting.FormulaData lowest = (JalveVel.Edge.Scripting.FormulaData) 0.0;
      lowest.Name = "lowest";
      JalveVel.Edge.Scripting.FormulaData highest = (JalveVel.Edge.Scripting.FormulaData) 110.0;
      highest.Name = "highest";
      // (110 - 0) / 11 = 10, giving eleven levels that divide 0 to 110 into equal steps.
      JalveVel.Edge.Scripting.FormulaData bandWidth = (highest - lowest) / width;
      bandWidth.Name = "BandWidth";
      // band1 = 110 - 10 = 100; each later band subtracts another 10 from the one before it,
      // ending at band11 = 0.
      JalveVel.Edge.Scripting.FormulaData band1 = highest - bandWidth;
      band1.Name = "band1";
      band1.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band2 = band1 - bandWidth;
      band2.Name = "band2";
      band2.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band3 = band2 - bandWidth;
      band3.Name = "band3";
      band3.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band4 = band3 - bandWidth;
      band4.Name = "band4";
      band4.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band5 = band4 - bandWidth;
      band5.Name = "band5";
      band5.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band6 = band5 - bandWidth;
      band6.Name = "band6";
      band6.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band7 = band6 - bandWidth;
      band7.Name = "band7";
      band7.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band8 = band7 - bandWidth;
      band8.Name = "band8";
      band8.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band9 = band8 - bandWidth;
      band9.Name = "band9";
      band9.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band10 = band9 - bandWidth;
      band10.Name = "band10";
      band10.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData band11 = band10 - bandWidth;
      band11.Name = "band11";
      band11.SetAttrs("Width2,ColorBlack");
      // Length 11 here; the ten lengths are 11 × 1 through 11 × 10, e.g. the fifth term uses 55
      // and the last uses 110, and each MA result is tested with >= 0, so zero passes.
      JalveVel.Edge.Scripting.FormulaData a5 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 11.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a5.Name = "A5";
      JalveVel.Edge.Scripting.FormulaData a10 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 22.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a10.Name = "A10";
      JalveVel.Edge.Scripting.FormulaData a15 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 33.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a15.Name = "A15";
      JalveVel.Edge.Scripting.FormulaData a20 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 44.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a20.Name = "A20";
      JalveVel.Edge.Scripting.FormulaData a25 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 55.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a25.Name = "A25";
      JalveVel.Edge.Scripting.FormulaData a30 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 66.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a30.Name = "A30";
      JalveVel.Edge.Scripting.FormulaData a35 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 77.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a35.Name = "A35";
      JalveVel.Edge.Scripting.FormulaData a40 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 88.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a40.Name = "A40";
      JalveVel.Edge.Scripting.FormulaData a45 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 99.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a45.Name = "A45";
      // Length 110 = 11 × 10, which equals highest above, though the two are written out
      // separately and changing one does not change the other.
      JalveVel.Edge.Scripting.FormulaData a50 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 110.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a50.Name = "A50";
      // Ten terms times 10; with each term at 1.0 or 0.0, Total takes values 0, 10, ..., 100, e.g.
      // six ones give 60.
      JalveVel.Edge.Scripting.FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * (JalveVel.Edge.Scripting.FormulaData) 10.0;
      total.Name = "Total";
      total.SetAttrs("Width2,ColorBlack");
      // Length-3 MA of Total; the final call below takes Total and 50, not TotalA.
      JalveVel.Edge.Scripting.FormulaData totalA = JalveVel.Edge.Scripting.FormulaBase.MA(total, 3.0);
      totalA.Name = "TotalA";
      totalA.SetAttrs("Width2,ColorRed");
      // 50 is the midpoint of Total's range and a value Total can reach exactly, e.g. moving from
      // 40 to 50.
      JalveVel.Edge.Scripting.FormulaData eventSignal = JalveVel.Edge.Scripting.FormulaBase.CROSSABOVE(total, (JalveVel.Edge.Scripting.FormulaData) 50.0);
      eventSignal.Name = "Event";
      eventSignal.SetAttrs("Width2,ColorGreen");
      // A single-series package holding Event, with an empty string as the second argument.
      return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[1]
      {
        eventSignal
      }, "");
    }

    /// <summary>
    /// Same text as the output series Name.
    /// </summary>
    public override string LongName
    {
      get
      {
        return "Event";
      }
    }

    public override string Description
    {
      get
      {
        // Empty description.
        return "";
      }
    }
  }
}
