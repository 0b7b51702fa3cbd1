/*
 * Scores how far ten lookback lengths, 11 through 110 bars in steps of 11, agree on direction, and
 * flags the bars where that score turns upward through its midpoint. For each length, two sums of
 * absolute gaps are each divided by ATR(1) summed over the same window: one between the high and
 * the prior bar's low, the other between the low and the prior bar's high. The difference of the
 * two ratios is the oscillator for that length. Each oscillator's sign becomes a 0 or 1 vote, and
 * the votes are summed and scaled to 0–100. Only the bars where that total crosses above 50 are
 * handed back.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
      #region HK Oracle Bands Vortex Osc 11 Thru 110 XA50
      /// <summary>
      /// The attribute files the formula under the "HK" category. Beyond the data provider set in
      /// Run, the class keeps no state of its own.
      /// </summary>
      [UserCategory("HK")]
      public class HK_Oracle_Bands_Vortex_Osc_11_Thru_110_XA50 : FormulaBase
      {
            public HK_Oracle_Bands_Vortex_Osc_11_Thru_110_XA50()
            {
            }
            /// <summary>
            /// Builds every series as an expression over the provider's bars, in dependency order,
            /// so each variable must be defined before any later line that uses it.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {
                  // Set first because HIGH, LOW, CLOSE, REF, SUM, ATR and the other series
                  // functions below read from this provider.
                  this.DataProvider = DP;

                  // Denominator for the 11-bar pair: ATR(1) summed over the last 11 bars.
                  var trSum5 = SUM(ATR(1), 11); trSum5.Name = "trSum5";
                  // Guarded so a zero range sum yields 0 instead of dividing by zero. For example,
                  // if the 11 gaps between each high and the prior low add up to 33 and trSum5 is
                  // 30, VtxP5 is 1.1.
                  var VtxP5 = IF(trSum5 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 11) / trSum5); VtxP5.Name = "VtxP5"; VtxP5.SetAttrs("ColorGreen");
                  var VtxM5 = IF(trSum5 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 11) / trSum5); VtxM5.Name = "VtxM5"; VtxM5.SetAttrs("ColorRed"); 
                  // Positive when the high-to-prior-low gaps outweigh the low-to-prior-high gaps
                  // over the window; only its sign is used later, through A5.
                  var OST5 = VtxP5 - VtxM5; OST5.Name = "OST5"; OST5.SetAttrs("Colorstick");
                  // The same four steps repeat with the window growing by 11 bars each time, and
                  // each name's suffix is half its window. Changing one length means editing all
                  // three SUM calls in its block.
                  var trSum10 = SUM(ATR(1), 22); trSum10.Name = "trSum10";
                  var VtxP10 = IF(trSum10 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 22) / trSum10); VtxP10.Name = "VtxP10"; VtxP10.SetAttrs("ColorGreen");
                  var VtxM10 = IF(trSum10 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 22) / trSum10); VtxM10.Name = "VtxM10"; VtxM10.SetAttrs("ColorRed");
                  var OST10 = VtxP10 - VtxM10; OST10.Name = "OST10"; OST10.SetAttrs("Colorstick");
                  var trSum15 = SUM(ATR(1), 33); trSum15.Name = "trSum15";
                  var VtxP15 = IF(trSum15 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 33) / trSum15); VtxP15.Name = "VtxP15"; VtxP15.SetAttrs("ColorGreen");
                  var VtxM15 = IF(trSum15 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 33) / trSum15); VtxM15.Name = "VtxM15"; VtxM15.SetAttrs("ColorRed");
                  var OST15 = VtxP15 - VtxM15; OST15.Name = "OST15"; OST15.SetAttrs("Colorstick");
                  var trSum20 = SUM(ATR(1), 44); trSum20.Name = "trSum20";
                  var VtxP20 = IF(trSum20 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 44) / trSum20); VtxP20.Name = "VtxP20"; VtxP20.SetAttrs("ColorGreen");
                  var VtxM20 = IF(trSum20 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 44) / trSum20); VtxM20.Name = "VtxM20"; VtxM20.SetAttrs("ColorRed");
                  var OST20 = VtxP20 - VtxM20; OST20.Name = "OST20"; OST20.SetAttrs("Colorstick");
                  var trSum25 = SUM(ATR(1), 55); trSum25.Name = "trSum25";
                  var VtxP25 = IF(trSum25 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 55) / trSum25); VtxP25.Name = "VtxP25"; VtxP25.SetAttrs("ColorGreen");
                  var VtxM25 = IF(trSum25 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 55) / trSum25); VtxM25.Name = "VtxM25"; VtxM25.SetAttrs("ColorRed");
                  var OST25 = VtxP25 - VtxM25; OST25.Name = "OST25"; OST25.SetAttrs("Colorstick");
                  var trSum30 = SUM(ATR(1), 66); trSum30.Name = "trSum30";
                  var VtxP30 = IF(trSum30 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 66) / trSum30); VtxP30.Name = "VtxP30"; VtxP30.SetAttrs("ColorGreen");
                  var VtxM30 = IF(trSum30 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 66) / trSum30); VtxM30.Name = "VtxM30"; VtxM30.SetAttrs("ColorRed");
                  var OST30 = VtxP30 - VtxM30; OST30.Name = "OST30"; OST30.SetAttrs("Colorstick");
                  var trSum35 = SUM(ATR(1), 77); trSum35.Name = "trSum35";
                  var VtxP35 = IF(trSum35 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 77) / trSum35); VtxP35.Name = "VtxP35"; VtxP35.SetAttrs("ColorGreen");
                  var VtxM35 = IF(trSum35 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 77) / trSum35); VtxM35.Name = "VtxM35"; VtxM35.SetAttrs("ColorRed");
                  var OST35 = VtxP35 - VtxM35; OST35.Name = "OST35"; OST35.SetAttrs("Colorstick");
                  var trSum40 = SUM(ATR(1), 88); trSum40.Name = "trSum40";
                  var VtxP40 = IF(trSum40 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 88) / trSum40); VtxP40.Name = "VtxP40"; VtxP40.SetAttrs("ColorGreen");
                  var VtxM40 = IF(trSum40 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 88) / trSum40); VtxM40.Name = "VtxM40"; VtxM40.SetAttrs("ColorRed");
                  var OST40 = VtxP40 - VtxM40; OST40.Name = "OST40"; OST40.SetAttrs("Colorstick");
                  var trSum45 = SUM(ATR(1), 99); trSum45.Name = "trSum45";
                  var VtxP45 = IF(trSum45 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 99) / trSum45); VtxP45.Name = "VtxP45"; VtxP45.SetAttrs("ColorGreen");
                  var VtxM45 = IF(trSum45 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 99) / trSum45); VtxM45.Name = "VtxM45"; VtxM45.SetAttrs("ColorRed");
                  var OST45 = VtxP45 - VtxM45; OST45.Name = "OST45"; OST45.SetAttrs("Colorstick");
                  // Longest window, 110 bars, giving the tenth and last vote.
                  var trSum50 = SUM(ATR(1), 110); trSum50.Name = "trSum50";
                  var VtxP50 = IF(trSum50 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 110) / trSum50); VtxP50.Name = "VtxP50"; VtxP50.SetAttrs("ColorGreen");
                  var VtxM50 = IF(trSum50 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 110) / trSum50); VtxM50.Name = "VtxM50"; VtxM50.SetAttrs("ColorRed");
                  var OST50 = VtxP50 - VtxM50; OST50.Name = "OST50"; OST50.SetAttrs("Colorstick");
                  // Constant series that fix the spacing and span of eleven horizontal levels.
                  var width = (FormulaData)11.0; width.Name = "width";
                  var lowest = (FormulaData)0.0; lowest.Name = "lowest";
                  var highest = (FormulaData)110.0; highest.Name = "highest";
                  // (110 - 0) / 11 = 10, the gap between neighbouring levels.
                  var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
                  // Each band steps down one BandWidth from the one before, so band1 is 100, band2
                  // is 90, and so on.
                  var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
                  var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
                  var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
                  var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
                  var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
                  var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
                  var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
                  var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
                  var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
                  var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
                  // Eleven steps of 10 down from 110 land on 0, equal to lowest. The levels
                  // therefore run from 100 to 0 in tens, the same scale as Total.
                  var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");


                  // Typical price: the mean of high, low and close.
                  var TYP = (HIGH + LOW + CLOSE) / 3.0; TYP.Name = "TYP";
                  // The test is >= 0, so a zero oscillator counts as an up vote. That includes the
                  // guarded case where trSum5 is 0 and both ratios are forced to 0.
                  var A5 = IF((OST5 >= 0.0), 1.0, 0.0); A5.Name = "A5";
                  var A10 = IF((OST10 >= 0.0), 1.0, 0.0); A10.Name = "A10";
                  var A15 = IF((OST15 >= 0.0), 1.0, 0.0); A15.Name = "A15";
                  var A20 = IF((OST20 >= 0.0), 1.0, 0.0); A20.Name = "A20";
                  var A25 = IF((OST25 >= 0.0), 1.0, 0.0); A25.Name = "A25";
                  var A30 = IF((OST30 >= 0.0), 1.0, 0.0); A30.Name = "A30";
                  var A35 = IF((OST35 >= 0.0), 1.0, 0.0); A35.Name = "A35";
                  var A40 = IF((OST40 >= 0.0), 1.0, 0.0); A40.Name = "A40";
                  var A45 = IF((OST45 >= 0.0), 1.0, 0.0); A45.Name = "A45";
                  var A50 = IF((OST50 >= 0.0), 1.0, 0.0); A50.Name = "A50";
                  // Ten 0/1 votes times 10 give a score from 0 to 100 in steps of 10; for example,
                  // seven non-negative oscillators give 70.
                  var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
                  // Three-bar moving average of Total, styled in red.
                  var TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
                  // Total moves in steps of 10, so crossing above 50 means reaching at least 60.
                  // That is, at least six of the ten oscillators are non-negative on the signal
                  // bar.
                  var Event = CROSSABOVE(Total, 50.0); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");


                  // The package holds only Event, so it is the one series the caller receives.
                  return new FormulaPackage(new FormulaData[] { Event }, "");
            }
            /// <summary>
            /// The display name matches the name given to the returned series.
            /// </summary>
            public override string LongName
            {
                  get
                  {
                        return "Event";
                  }
            }
            /// <summary>
            /// No description text is supplied.
            /// </summary>
            public override string Description
            {
                  get
                  {
                        return "";
                  }
            }
      }

      #endregion HK Oracle Bands Vortex Osc 11 Thru 110 XA50

}
