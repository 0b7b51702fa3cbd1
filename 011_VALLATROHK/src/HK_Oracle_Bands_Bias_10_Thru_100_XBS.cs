/*
 * Builds one Event series from ten bias readings. Each reading is the percentage gap between CLOSE
 * and MA(CLOSE, n), for n = 10, 20, … 100. Each reading is turned into a 1 or 0 flag by its sign.
 * The flags are summed and scaled by 10 into Total, a 0–100 score in steps of 10, and TotalA is MA
 * of Total over 3 bars. Event is CROSSBELOW of Total against TotalA, so it compares the score with
 * its own recent average rather than with a fixed level, and it is the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_10_Thru_100_XBS : FormulaBase {
        public HK_Oracle_Bands_Bias_10_Thru_100_XBS() : base() {
        }

        /// <summary>
        /// DataProvider is assigned before any formula step, and every series below is derived from
        /// DP in order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Initialize
            DataProvider = DP;

            // ------------ Formula -------------

            // Bias
            var BIAS5 = ((CLOSE - MA(CLOSE, 10)) / MA(CLOSE, 10)) * 100;
            BIAS5.Name = "BIAS5";
            // The gap is divided by the same MA it subtracts, so the result is a percentage: CLOSE
            // 95 against an average of 100 gives -5.
            var BIAS10 = ((CLOSE - MA(CLOSE, 20)) / MA(CLOSE, 20)) * 100;
            BIAS10.Name = "BIAS10";
            var BIAS15 = ((CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30)) * 100;
            BIAS15.Name = "BIAS15";
            var BIAS20 = ((CLOSE - MA(CLOSE, 40)) / MA(CLOSE, 40)) * 100;
            BIAS20.Name = "BIAS20";
            var BIAS25 = ((CLOSE - MA(CLOSE, 50)) / MA(CLOSE, 50)) * 100;
            BIAS25.Name = "BIAS25";
            var BIAS30 = ((CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60)) * 100;
            BIAS30.Name = "BIAS30";
            var BIAS35 = ((CLOSE - MA(CLOSE, 70)) / MA(CLOSE, 70)) * 100;
            BIAS35.Name = "BIAS35";
            var BIAS40 = ((CLOSE - MA(CLOSE, 80)) / MA(CLOSE, 80)) * 100;
            BIAS40.Name = "BIAS40";
            var BIAS45 = ((CLOSE - MA(CLOSE, 90)) / MA(CLOSE, 90)) * 100;
            BIAS45.Name = "BIAS45";
            var BIAS50 = ((CLOSE - MA(CLOSE, 100)) / MA(CLOSE, 100)) * 100;
            BIAS50.Name = "BIAS50";

            // Bands
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // This is (110 - 0) / 11 = 10, so band1 = 100, band2 = 90, and so on down to band11 =
            // 0, matching the steps Total can take.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            var band1 = highest - BandWidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // The comparison is >= 0, so CLOSE exactly equal to its average still counts as 1.
            var A5 = IF(BIAS5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(BIAS25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(BIAS30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(BIAS35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(BIAS40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(BIAS45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(BIAS50 >= 0, 1, 0);
            A50.Name = "A50";

            // Example: seven of the ten biases at or above zero give 7 * 10 = 70, and all ten give
            // the maximum of 100.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");
            // TotalA averages the last three Total values: Totals 70, 60 and 40 give about 56.7.
            // It therefore trails Total and need not be a multiple of 10.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Event is CROSSBELOW of Total against TotalA. Because TotalA is itself built from
            // Total, a sharp drop such as 70, 70, 40 puts Total at 40 under an average of 60.
            var Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");

            // ------------ Formula END -------------

            // To Package
            var rv = new FormulaData[] { Event };              // To Plot
            // Event is the only entry in the array, so it is the single series the package
            // carries, and the second argument is an empty string.
            return new FormulaPackage(rv, @"");

        }

        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
