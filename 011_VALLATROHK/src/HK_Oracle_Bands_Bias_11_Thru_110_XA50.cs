/*
 * Computes the same ten close-versus-moving-average deviations as its companion, with windows of
 * 11 to 110 bars, and turns each into a 1/0 flag for close at or above the average. The flags are
 * summed into a 0 to 100 score. This version fires its event when that score crosses above the
 * fixed level 50, not above its own smoothed line. The event series is the only thing returned.
 * The eleven level lines and the three-bar average are computed and styled but not packaged.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
// HK Oracle Bands-Bias 11 Thru 110 XA50

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_11_Thru_110_XA50 : FormulaBase {
        public HK_Oracle_Bands_Bias_11_Thru_110_XA50() { }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            // Percent distance of close from its 11-bar MA; e.g. close 99 against an MA of 100
            // gives -1. The following nine lines widen the window by 11 each time, to 110 bars,
            // while their name suffixes step by 5.
            FormulaData BIAS5 = ((CLOSE - MA(CLOSE, 11)) / MA(CLOSE, 11)) * 100;
            BIAS5.Name = "BIAS5";

            FormulaData BIAS10 = ((CLOSE - MA(CLOSE, 22)) / MA(CLOSE, 22)) * 100;
            BIAS10.Name = "BIAS10";

            FormulaData BIAS15 = ((CLOSE - MA(CLOSE, 33)) / MA(CLOSE, 33)) * 100;
            BIAS15.Name = "BIAS15";

            FormulaData BIAS20 = ((CLOSE - MA(CLOSE, 44)) / MA(CLOSE, 44)) * 100;
            BIAS20.Name = "BIAS20";

            FormulaData BIAS25 = ((CLOSE - MA(CLOSE, 55)) / MA(CLOSE, 55)) * 100;
            BIAS25.Name = "BIAS25";

            FormulaData BIAS30 = ((CLOSE - MA(CLOSE, 66)) / MA(CLOSE, 66)) * 100;
            BIAS30.Name = "BIAS30";

            FormulaData BIAS35 = ((CLOSE - MA(CLOSE, 77)) / MA(CLOSE, 77)) * 100;
            BIAS35.Name = "BIAS35";

            FormulaData BIAS40 = ((CLOSE - MA(CLOSE, 88)) / MA(CLOSE, 88)) * 100;
            BIAS40.Name = "BIAS40";

            FormulaData BIAS45 = ((CLOSE - MA(CLOSE, 99)) / MA(CLOSE, 99)) * 100;
            BIAS45.Name = "BIAS45";

            FormulaData BIAS50 = ((CLOSE - MA(CLOSE, 110)) / MA(CLOSE, 110)) * 100;
            BIAS50.Name = "BIAS50";

            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10, the gap between adjacent levels.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Starts at 100 and steps down by 10 per band, so band11 lands on 0. This matches the
            // multiples of 10 that Total can reach.
            FormulaData band1 = (highest - BandWidth);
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

            // A zero deviation still yields 1, so close equal to the average counts in the score;
            // the next nine flags apply the same test to the longer windows.
            FormulaData A5 = IF(BIAS5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(BIAS25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(BIAS30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(BIAS35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(BIAS40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(BIAS45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(BIAS50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 keeps the score on a 0 to 100 scale; e.g. four flags set gives
            // 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            // Three-bar smoothing of the score; e.g. 30, 50, 70 average to 50.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires when Total crosses above 50, meaning close moves from being above half or
            // fewer of the ten averages to being above more than half. Because Total moves in
            // steps of 10, the bar with the crossing will show a value of 60 or more.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Display name shared with the single returned series.
        /// </summary>
        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
