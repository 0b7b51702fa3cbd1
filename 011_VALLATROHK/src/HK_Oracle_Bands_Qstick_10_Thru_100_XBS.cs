/*
 * Computes one output series named Event and returns it in a FormulaPackage, following the same
 * chain as the fixed-level variant up to the last step. Run stores the data provider, derives
 * eleven levels 10 apart from 110 down to 0, builds ten terms that compare MA of C minus O with
 * zero at lengths 10 through 100, and sums them into Total scaled by 10. TotalA is MA of Total
 * over length 3, and the final CROSSBELOW call takes Total and TotalA, so the reference it
 * compares against moves with Total rather than sitting at one level. No fields are declared; each
 * call works only on locals.
 */
namespace VALLATRO.HK
{
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_Oracle_Bands_Qstick_10_Thru_100_XBS : JalveVel.Edge.Scripting.FormulaBase
  {
    /// <summary>
    /// Empty; construction does no work and Run does everything.
    /// </summary>
    public HK_Oracle_Bands_Qstick_10_Thru_100_XBS()
    {
    }

    /// <summary>
    /// All series are locals created on each call, so the result depends only on DP and the
    /// constants below.
    /// </summary>
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
      // Assigned before anything reads C or O from this instance further down.
      this.DataProvider = DP;
      // Constants feeding bandWidth only.
      JalveVel.Edge.Scripting.FormulaData width = (JalveVel.Edge.Scripting.FormulaData) 11.0;
      width.Name = "width";
      JalveVel.Edge.Scripting.FormulaData lowest = (JalveVel.Edge.Scripting.FormulaData) 0.0;
      lowest.Name = "lowest";
      JalveVel.Edge.Scripting.FormulaData highest = (JalveVel.Edge.Scripting.FormulaData) 110.0;
      highest.Name = "highest";
      // (110 - 0) / 11 = 10.
      JalveVel.Edge.Scripting.FormulaData bandWidth = (highest - lowest) / width;
      bandWidth.Name = "BandWidth";
      // band1 = 100, band2 = 90, and so on to band11 = 0, each taking the previous band minus 10;
      // editing width or highest moves the whole ladder.
      JalveVel.Edge.Scripting.FormulaData band1 = highest - bandWidth;
      band1.Name = "band1";
      // The same attribute string goes on all eleven bands.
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
      // Length 10 here; the ten terms use lengths 10, 20, ..., 100, each comparing the MA result
      // with zero through >=, so exactly zero passes the test.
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
      // Length 100, the largest; it is the same test as the nine above with only the length
      // changed.
      JalveVel.Edge.Scripting.FormulaData a50 = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.MA(this.C-this.O, 100.0) >= (JalveVel.Edge.Scripting.FormulaData) 0.0), (JalveVel.Edge.Scripting.FormulaData) 1.0, (JalveVel.Edge.Scripting.FormulaData) 0.0);
      a50.Name = "A50";
      // Sum of ten terms times 10, so with 1.0 or 0.0 per term Total lies in 0 to 100 in steps of
      // 10, e.g. four ones give 40.
      JalveVel.Edge.Scripting.FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * (JalveVel.Edge.Scripting.FormulaData) 10.0;
      total.Name = "Total";
      total.SetAttrs("Width2,ColorBlack");
      // Must be built before the final call, which takes it as its second argument; length 3
      // applies to Total itself, not to C minus O.
      JalveVel.Edge.Scripting.FormulaData totalA = JalveVel.Edge.Scripting.FormulaBase.MA(total, 3.0);
      totalA.Name = "TotalA";
      totalA.SetAttrs("Width2,ColorRed");
      // Unlike a fixed threshold, TotalA is derived from Total, so both arguments change together
      // on every bar of input.
      JalveVel.Edge.Scripting.FormulaData eventSignal = JalveVel.Edge.Scripting.FormulaBase.CROSSBELOW(total, totalA);
      eventSignal.Name = "Event";
      // Same red attribute string as TotalA.
      eventSignal.SetAttrs("Width2,ColorRed");
      // Only Event goes into the package, with an empty string as the second argument.
      return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[1]
      {
        eventSignal
      }, "");
    }

    /// <summary>
    /// Matches the Name set on the output series.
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
