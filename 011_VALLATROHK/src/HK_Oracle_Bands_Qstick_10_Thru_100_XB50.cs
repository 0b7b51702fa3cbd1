/*
 * Computes one output series named Event and returns it wrapped in a FormulaPackage. Run first
 * stores the given data provider, then builds a chain of locals in order: eleven fixed levels
 * stepping down by a computed width, ten terms that compare MA of the C minus O difference with
 * zero at lengths 10 to 100, their scaled sum Total with a length-3 MA of it, and finally
 * CROSSBELOW applied to Total and the constant 50. The class declares no fields, so the only state
 * between calls is what FormulaBase itself carries.
 */
namespace VALLATRO.HK
{
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_Oracle_Bands_Qstick_10_Thru_100_XB50 : JalveVel.Edge.Scripting.FormulaBase
  {
    /// <summary>
    /// Nothing to set up here; all work happens inside Run.
    /// </summary>
    public HK_Oracle_Bands_Qstick_10_Thru_100_XB50()
    {
    }

    /// <summary>
    /// Every series is a fresh local, so each call rebuilds the whole chain from DP and nothing
    /// from an earlier call is reused.
    /// </summary>
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      // Kept first so the provider is in place on this instance before the later lines read C and
      // O from it.
      this.DataProvider = DP;
      // width, lowest and highest are plain constants converted to FormulaData; their only use is
      // to derive bandWidth.
      JalveVel.Edge.Scripting.FormulaData width = (JalveVel.Edge.Scripting.FormulaData) 11.0;
      width.Name = "width";
      JalveVel.Edge.Scripting.FormulaData lowest = (JalveVel.Edge.Scripting.FormulaData) 0.0;
      lowest.Name = "lowest";
      JalveVel.Edge.Scripting.FormulaData highest = (JalveVel.Edge.Scripting.FormulaData) 110.0;
      highest.Name = "highest";
      // (110 - 0) / 11 = 10, so each band below sits 10 under the one before it.
      JalveVel.Edge.Scripting.FormulaData bandWidth = (highest - lowest) / width;
      bandWidth.Name = "BandWidth";
      // band1 = 110 - 10 = 100, and the chain continues down to band11 = 100 - 10 × 10 = 0;
      // because each band is built from the previous one, changing bandWidth shifts all eleven.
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
      // MA is given the C minus O difference and length 10, and its result is compared with zero
      // using >=, so a result of exactly zero satisfies the test; the next nine terms repeat this
      // with lengths 20 through 100 in steps of 10.
      JalveVel.Edge.Scripting.FormulaData a5 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 10.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a5.Name = "A5";
      JalveVel.Edge.Scripting.FormulaData a10 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 20.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a10.Name = "A10";
      JalveVel.Edge.Scripting.FormulaData a15 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 30.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a15.Name = "A15";
      JalveVel.Edge.Scripting.FormulaData a20 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 40.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a20.Name = "A20";
      JalveVel.Edge.Scripting.FormulaData a25 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 50.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a25.Name = "A25";
      JalveVel.Edge.Scripting.FormulaData a30 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 60.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a30.Name = "A30";
      JalveVel.Edge.Scripting.FormulaData a35 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 70.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a35.Name = "A35";
      JalveVel.Edge.Scripting.FormulaData a40 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 80.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a40.Name = "A40";
      JalveVel.Edge.Scripting.FormulaData a45 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 90.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a45.Name = "A45";
      // Longest length in the set, 100; the C minus O expression is rebuilt inside each of the ten
      // terms rather than computed once and shared.
      JalveVel.Edge.Scripting.FormulaData a50 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 100.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a50.Name = "A50";
      // Ten terms times 10; where each term is 1.0 or 0.0, Total runs from 0 to 100 in steps of
      // 10, e.g. seven ones and three zeros give 70, all ten give 100.
      JalveVel.Edge.Scripting.FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * (JalveVel.Edge.Scripting.FormulaData) 10.0;
      total.Name = "Total";
      total.SetAttrs("Width2,ColorBlack");
      JalveVel.Edge.Scripting.FormulaData totalA = JalveVel.Edge.Scripting.FormulaBase.MA(total, 3.0);
      totalA.Name = "TotalA";
      totalA.SetAttrs("Width2,ColorRed");
      // The fixed level 50 is the midpoint of Total's 0 to 100 range, and since Total moves in
      // steps of 10 it can land exactly on 50, e.g. going from 60 to 50.
      JalveVel.Edge.Scripting.FormulaData eventSignal = JalveVel.Edge.Scripting.FormulaBase.CROSSBELOW(total, (JalveVel.Edge.Scripting.FormulaData) 50.0);
      eventSignal.Name = "Event";
      eventSignal.SetAttrs("Width2,ColorRed");
      // The package carries exactly one series, Event, plus an empty string as the second
      // argument.
      return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[1]
      {
        eventSignal
      }, "");
    }

    /// <summary>
    /// Returns the same text as the Name given to the output series.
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
        // No description text is supplied.
        return "";
      }
    }
  }
}
