/*
 * Scores each bar by how many of ten moving averages of the close sit at or below the close, and
 * reports when that score turns down. The close's percentage deviation is measured against
 * averages of 9 to 90 bars, in steps of 9. Each deviation becomes a 1/0 flag, and the flags are
 * summed and scaled into a 0–100 score. The score is smoothed over 3 bars. Only the bars where the
 * score crosses below its smoothed line go into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_9_Thru_90_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Bias_9_Thru_90_XBS() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series expression is built, so CLOSE and the
            // functions below work on this provider's data.
            this.DataProvider = DP;

            // Each BIAS value is 100 × (close − average) / average. For example, a close of 105
            // against a 9-bar average of 100 gives 5. The suffixes do not give the periods: BIAS5
            // uses 9 bars, and each later one adds 9 up to BIAS50 at 90.
            var BIAS5 = (((CLOSE - MA(CLOSE, 9)) / MA(CLOSE, 9)) * 100);
            BIAS5.Name = ("BIAS5");
            var BIAS10 = (((CLOSE - MA(CLOSE, 18)) / MA(CLOSE, 18)) * 100);
            BIAS10.Name = ("BIAS10");
            var BIAS15 = (((CLOSE - MA(CLOSE, 27)) / MA(CLOSE, 27)) * 100);
            BIAS15.Name = ("BIAS15");
            var BIAS20 = (((CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36)) * 100);
            BIAS20.Name = ("BIAS20");
            var BIAS25 = (((CLOSE - MA(CLOSE, 45)) / MA(CLOSE, 45)) * 100);
            BIAS25.Name = ("BIAS25");
            var BIAS30 = (((CLOSE - MA(CLOSE, 54)) / MA(CLOSE, 54)) * 100);
            BIAS30.Name = ("BIAS30");
            var BIAS35 = (((CLOSE - MA(CLOSE, 63)) / MA(CLOSE, 63)) * 100);
            BIAS35.Name = ("BIAS35");
            var BIAS40 = (((CLOSE - MA(CLOSE, 72)) / MA(CLOSE, 72)) * 100);
            BIAS40.Name = ("BIAS40");
            var BIAS45 = (((CLOSE - MA(CLOSE, 81)) / MA(CLOSE, 81)) * 100);
            BIAS45.Name = ("BIAS45");
            var BIAS50 = (((CLOSE - MA(CLOSE, 90)) / MA(CLOSE, 90)) * 100);
            BIAS50.Name = ("BIAS50");
            // BandWidth is (110 − 0) / 11 = 10, so band1 through band11 come out at 100, 90, and
            // so on down to 0. These levels line up with the ten-point steps of Total.
            var width = ((FormulaData)11);
            width.Name = ("width");
            var lowest = ((FormulaData)0);
            lowest.Name = ("lowest");
            var highest = ((FormulaData)110);
            highest.Name = ("highest");
            var BandWidth = ((highest - lowest) / width);
            BandWidth.Name = ("BandWidth");
            var band1 = (highest - BandWidth);
            band1.Name = ("band1");
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth);
            band2.Name = ("band2");
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth);
            band3.Name = ("band3");
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth);
            band4.Name = ("band4");
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth);
            band5.Name = ("band5");
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth);
            band6.Name = ("band6");
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth);
            band7.Name = ("band7");
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth);
            band8.Name = ("band8");
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth);
            band9.Name = ("band9");
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth);
            band10.Name = ("band10");
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = (band10 - BandWidth);
            band11.Name = ("band11");
            band11.SetAttrs("Width2,ColorBlack");
            // A flag is 1 when the bias is zero or positive, meaning the close is at or above that
            // average, and 0 otherwise.
            var A5 = IF((BIAS5 >= 0), 1, 0);
            A5.Name = ("A5");
            var A10 = IF((BIAS10 >= 0), 1, 0);
            A10.Name = ("A10");
            var A15 = IF((BIAS15 >= 0), 1, 0);
            A15.Name = ("A15");
            var A20 = IF((BIAS20 >= 0), 1, 0);
            A20.Name = ("A20");
            var A25 = IF((BIAS25 >= 0), 1, 0);
            A25.Name = ("A25");
            var A30 = IF((BIAS30 >= 0), 1, 0);
            A30.Name = ("A30");
            var A35 = IF((BIAS35 >= 0), 1, 0);
            A35.Name = ("A35");
            var A40 = IF((BIAS40 >= 0), 1, 0);
            A40.Name = ("A40");
            var A45 = IF((BIAS45 >= 0), 1, 0);
            A45.Name = ("A45");
            var A50 = IF((BIAS50 >= 0), 1, 0);
            A50.Name = ("A50");
            // Ten flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // flags set gives 70.
            var Total = (((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10;
            Total.Name = ("Total");
            Total.SetAttrs("width2,ColorBlack");
            // Three-bar moving average of the score. For example, scores of 80, 70 and 60 give 70.
            var TotalA = MA(Total, 3);
            TotalA.Name = ("TotalA");
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks the bars where Total crosses below TotalA. This series is the only one
            // returned.
            var Event = CROSSBELOW(Total, TotalA);
            Event.Name = ("Event");
            Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public  override string LongName => "Event";
        public override string Description => "";
    }
}
