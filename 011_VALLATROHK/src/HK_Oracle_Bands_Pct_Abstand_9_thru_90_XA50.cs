/*
 * Scores ten trend checks on the close and marks bars where the score moves above the fixed
 * midpoint 50. For periods 9 to 90 in steps of 9, the close's percent distance from that EMA is
 * smoothed by a 3-bar EMA. Each check scores 1 when the smoothed value is zero or above. The ten
 * scores make Total, scaled to 0 to 100. TotalA is also computed as its 3-bar MA, but the returned
 * Event series is CROSSABOVE of Total against 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_9_thru_90_XA50: FormulaBase
    {
      public HK_Oracle_Bands_Pct_Abstand_9_thru_90_XA50()  : base() { }
      public override FormulaPackage Run(DataProvider.IDataProvider DP)
      {
        // Set first so that C and the averages built from it below can read bars.
        DataProvider = DP;
              FormulaData width = 11;
        width.Name = "width";
        FormulaData lowest= 0;
        lowest.Name = "lowest";
        FormulaData highest= 110;
        highest.Name = "highest";
        // Evaluates to 10, so band1 through band11 step from 100 down to 0.
        FormulaData bandWidth= (highest - lowest) / width;
        bandWidth.Name = "BandWidth";
        FormulaData band1= highest - bandWidth;
        band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2= band1 - bandWidth;
        band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3= band2 - bandWidth;
        band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4= band3 - bandWidth;
        band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5= band4 - bandWidth;
        band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6= band5 - bandWidth;
        band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7= band6 - bandWidth;
        band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8= band7 - bandWidth;
        band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9= band8 - bandWidth;
        band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10= band9 - bandWidth;
        band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
        FormulaData band11= band10 - bandWidth;
        band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
        // A close of 101 over an EMA of 100 gives about 0.99 percent. Only the sign after
        // smoothing matters, and zero counts as up.
        FormulaData A5 = IF(EMA(((C - EMA(C, 9)) * 100) / C, 3) >= 0, 1, 0); A5.Name = "A5";
        FormulaData A10 = IF(EMA(((C - EMA(C, 18)) * 100) / C, 3) >= 0, 1, 0); A10.Name = "A10";
        FormulaData A15 = IF(EMA(((C - EMA(C, 27)) * 100) / C, 3) >= 0, 1, 0); A15.Name = "A15";
        FormulaData A20 = IF(EMA(((C - EMA(C, 36)) * 100) / C, 3) >= 0, 1, 0); A20.Name = "A20";
        FormulaData A25 = IF(EMA(((C - EMA(C, 45)) * 100) / C, 3) >= 0, 1, 0); A25.Name = "A25";
        FormulaData A30 = IF(EMA(((C - EMA(C, 54)) * 100) / C, 3) >= 0, 1, 0); A30.Name = "A30";
        FormulaData A35 = IF(EMA(((C - EMA(C, 63)) * 100) / C, 3) >= 0, 1, 0); A35.Name = "A35";
        FormulaData A40 = IF(EMA(((C - EMA(C, 72)) * 100) / C, 3) >= 0, 1, 0); A40.Name = "A40";
        FormulaData A45 = IF(EMA(((C - EMA(C, 81)) * 100) / C, 3) >= 0, 1, 0); A45.Name = "A45";
        FormulaData A50 = IF(EMA(((C - EMA(C, 90)) * 100) / C, 3) >= 0, 1, 0); A50.Name = "A50";
        // Each of the ten scores adds 10. Five scores at 1 sit exactly on the 50 level used below.
        FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
        FormulaData totalA = MA(total, 3); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");
        // Total moves in steps of 10, so crossing 50 means going from at most five rising checks
        // to six or more, such as from 40 to 60.
        FormulaData res = CROSSABOVE(total, 50); res.Name = "Event"; res.SetAttrs("Width2,ColorGreen");
        return new FormulaPackage(new FormulaData[] { res }, "");
      }

      /// <summary>
      /// The series is named Event to match this title.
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
