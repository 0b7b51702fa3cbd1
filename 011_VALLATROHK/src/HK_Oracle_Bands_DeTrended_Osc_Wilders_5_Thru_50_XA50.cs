/*
 * Builds a chart signal from closing prices. For each lookback from 5 to 50 in steps of 5, one
 * flag is set to 1 when a weighted blend of close minus three weighted moving averages is at or
 * above zero. The ten flags are summed and scaled into a 0 to 100 score, and the signal marks bars
 * where that score crosses above the fixed level 50. Run also computes band levels and a three-bar
 * average of the score, but only the crossing series goes into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class HK_Oracle_Bands_DeTrended_Osc_Wilders_5_Thru_50_XA50 : FormulaBase
   {
      public HK_Oracle_Bands_DeTrended_Osc_Wilders_5_Thru_50_XA50()
         : base()
      {
      }

      public override string LongName
      {
         get { return "Event"; }
      }

      public override string Description
      {
         get { return ""; }
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         // The provider is assigned first, before any price series such as C is read in the
         // formulas below.
         DataProvider = DP;

         FormulaData width = 11;
         width.Name = "width";

         FormulaData lowest = 0;
         lowest.Name = "lowest";

         FormulaData highest = 110;
         highest.Name = "highest";

         // BandWidth works out to (110 - 0) / 11 = 10, giving band1 = 100 down to band11 = 0 in
         // steps of 10.
         FormulaData BandWidth = (highest - lowest) / width;
         BandWidth.Name = "BandWidth";

         FormulaData band1 = highest - BandWidth;
         band1.Name = "band1";
         band1.SetAttrs("Width2,ColorBlack");

         FormulaData band2 = band1 - BandWidth;
         band2.Name = "band2";
         band2.SetAttrs("Width2,ColorBlack");

         FormulaData band3 = band2 - BandWidth;
         band3.Name = "band3";
         band3.SetAttrs("Width2,ColorBlack");

         FormulaData band4 = band3 - BandWidth;
         band4.Name = "band4";
         band4.SetAttrs("Width2,ColorBlack");

         FormulaData band5 = band4 - BandWidth;
         band5.Name = "band5";
         band5.SetAttrs("Width2,ColorBlack");

         FormulaData band6 = band5 - BandWidth;
         band6.Name = "band6";
         band6.SetAttrs("Width2,ColorBlack");

         FormulaData band7 = band6 - BandWidth;
         band7.Name = "band7";
         band7.SetAttrs("Width2,ColorBlack");

         FormulaData band8 = band7 - BandWidth;
         band8.Name = "band8";
         band8.SetAttrs("Width2,ColorBlack");

         FormulaData band9 = band8 - BandWidth;
         band9.Name = "band9";
         band9.SetAttrs("Width2,ColorBlack");

         FormulaData band10 = band9 - BandWidth;
         band10.Name = "band10";
         band10.SetAttrs("Width2,ColorBlack");

         FormulaData band11 = band10 - BandWidth;
         band11.Name = "band11";
         band11.SetAttrs("Width2,ColorBlack");

         // The three terms weigh the shortest, middle and longest lookback by 1, 2 and 3. Dividing
         // by 6 keeps the sign, so the flag is 1 whenever the weighted sum is zero or more.
         // Lookbacks start at 5, 10 and 15 for A5 and shift by 5 per flag, up to 50, 55 and 60 for
         // A50.
         FormulaData A5 = IF(((C - WMA(C, 5) + 2 * (C - WMA(C, 10)) + 3 * (C - WMA(C, 15))) / 6 >= 0), 1, 0);
         A5.Name = "A5";

         FormulaData A10 = IF(((C - WMA(C, 10) + 2 * (C - WMA(C, 15)) + 3 * (C - WMA(C, 20))) / 6 >= 0), 1, 0);
         A10.Name = "A10";

         FormulaData A15 = IF(((C - WMA(C, 15) + 2 * (C - WMA(C, 20)) + 3 * (C - WMA(C, 25))) / 6 >= 0), 1, 0);
         A15.Name = "A15";

         FormulaData A20 = IF(((C - WMA(C, 20) + 2 * (C - WMA(C, 25)) + 3 * (C - WMA(C, 30))) / 6 >= 0), 1, 0);
         A20.Name = "A20";

         FormulaData A25 = IF(((C - WMA(C, 25) + 2 * (C - WMA(C, 30)) + 3 * (C - WMA(C, 35))) / 6 >= 0), 1, 0);
         A25.Name = "A25";

         FormulaData A30 = IF(((C - WMA(C, 30) + 2 * (C - WMA(C, 35)) + 3 * (C - WMA(C, 40))) / 6 >= 0), 1, 0);
         A30.Name = "A30";

         FormulaData A35 = IF(((C - WMA(C, 35) + 2 * (C - WMA(C, 40)) + 3 * (C - WMA(C, 45))) / 6 >= 0), 1, 0);
         A35.Name = "A35";

         FormulaData A40 = IF(((C - WMA(C, 40) + 2 * (C - WMA(C, 45)) + 3 * (C - WMA(C, 50))) / 6 >= 0), 1, 0);
         A40.Name = "A40";

         FormulaData A45 = IF(((C - WMA(C, 45) + 2 * (C - WMA(C, 50)) + 3 * (C - WMA(C, 55))) / 6 >= 0), 1, 0);
         A45.Name = "A45";

         FormulaData A50 = IF(((C - WMA(C, 50) + 2 * (C - WMA(C, 55)) + 3 * (C - WMA(C, 60))) / 6 >= 0), 1, 0);
         A50.Name = "A50";

         // Each flag set to 1 adds 10, so Total moves in steps of 10 between 0 and 100; six flags
         // at 1 give 60.
         FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
         Total.Name = "Total";
         Total.SetAttrs("Width2,ColorBlack");

         FormulaData TotalA = MA(Total, 3);
         TotalA.Name = "TotalA";
         TotalA.SetAttrs("Width2,ColorRed");

         // The threshold is a constant rather than the moving average, so a move such as Total
         // going from 40 to 60 takes the score from below 50 to above it. Event is the only series
         // placed in the returned package.
         FormulaData Event = CROSSABOVE(Total, 50);
         Event.Name = "Event";
         Event.SetAttrs("Width2,ColorGreen");

         return new FormulaPackage(new FormulaData[] { Event }, "");

      }
   }
}
