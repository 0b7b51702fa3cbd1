/*
 * Counts how many of ten trend checks on the close are up, and marks bars where that count turns
 * down against its own short average. Each check takes the close's percent distance from an EMA
 * (periods 8 to 80 in steps of 8), smooths it with a 3-bar EMA and scores it 1 when the result is
 * zero or above. The ten scores are summed and scaled into Total, TotalA is Total's 3-bar MA, and
 * only the CROSSBELOW of the two comes back from Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_8_thru_80_XBS: FormulaBase
    {
      public HK_Oracle_Bands_Pct_Abstand_8_thru_80_XBS()  : base() { }
      public override FormulaPackage Run(DataProvider.IDataProvider DP)
      {
        // Stored on the base class before any series such as C is built.
        DataProvider = DP;
              FormulaData width = 11;
        width.Name = "width";
        FormulaData lowest= 0;
        lowest.Name = "lowest";
        FormulaData highest= 110;
        highest.Name = "highest";
        // With highest 110, lowest 0 and width 11 this is 10, so band1 is 100 and each later band
        // is 10 lower, ending at band11 = 0.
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
        // Percent distance is (C - EMA) * 100 / C: a close of 102 over an EMA of 100 gives about
        // 1.96, which scores 1. A smoothed value of exactly 0 also scores 1.
        FormulaData A5 = IF(EMA(((C - EMA(C, 8)) * 100) / C, 3) >= 0, 1, 0); A5.Name = "A5";
        FormulaData A10 = IF(EMA(((C - EMA(C, 16)) * 100) / C, 3) >= 0, 1, 0); A10.Name = "A10";
        FormulaData A15 = IF(EMA(((C - EMA(C, 24)) * 100) / C, 3) >= 0, 1, 0); A15.Name = "A15";
        FormulaData A20 = IF(EMA(((C - EMA(C, 32)) * 100) / C, 3) >= 0, 1, 0); A20.Name = "A20";
        FormulaData A25 = IF(EMA(((C - EMA(C, 40)) * 100) / C, 3) >= 0, 1, 0); A25.Name = "A25";
        FormulaData A30 = IF(EMA(((C - EMA(C, 48)) * 100) / C, 3) >= 0, 1, 0); A30.Name = "A30";
        FormulaData A35 = IF(EMA(((C - EMA(C, 56)) * 100) / C, 3) >= 0, 1, 0); A35.Name = "A35";
        FormulaData A40 = IF(EMA(((C - EMA(C, 64)) * 100) / C, 3) >= 0, 1, 0); A40.Name = "A40";
        FormulaData A45 = IF(EMA(((C - EMA(C, 72)) * 100) / C, 3) >= 0, 1, 0); A45.Name = "A45";
        FormulaData A50 = IF(EMA(((C - EMA(C, 80)) * 100) / C, 3) >= 0, 1, 0); A50.Name = "A50";
        // Ten 0/1 scores times 10 keep Total between 0 and 100 in steps of 10, so seven scores at
        // 1 give 70.
        FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
        FormulaData totalA = MA(total, 3); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");
        // For example, Totals of 80, 80, 60 put TotalA near 73, so Total has dropped below its
        // average.
        FormulaData res = CROSSBELOW(total, totalA); res.Name = "Event"; res.SetAttrs("Width2,ColorRed");
        return new FormulaPackage(new FormulaData[] { res }, "");
      }

      /// <summary>
      /// The title matches the name given to the returned series.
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
