/*
 * Computes the same ten-period bias score as the companion formula: flags for a close at or above
 * MA(CLOSE, n) with n from 13 to 130, counted and multiplied by 10. The difference is the signal.
 * Event is CROSSABOVE of the score against the fixed level 50, not against its moving average.
 * Only Event is returned, though the bands and the averaged score are still built and styled.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_13_Thru_130_XA50 : FormulaBase
    {
        /// <summary>
        /// Every series is an expression over the given provider. Each line depends only on lines
        /// above it, so new series must be declared after their inputs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider in the inherited DataProvider property before the first
            // expression reads CLOSE.
            DataProvider = DP;

            // Percent distance of the close from MA(CLOSE, 13). A close of 95 against an average
            // of 100 gives (95 - 100) / 100 * 100 = -5. The following lines repeat this for
            // periods 26 through 130 in steps of 13.
            FormulaData BIAS5 = ((CLOSE - MA(CLOSE, 13)) / MA(CLOSE, 13) * 100);
            BIAS5.Name = "BIAS5";
            FormulaData BIAS10 = ((CLOSE - MA(CLOSE, 26)) / MA(CLOSE, 26) * 100);
            BIAS10.Name = "BIAS10";
            FormulaData BIAS15 = ((CLOSE - MA(CLOSE, 39)) / MA(CLOSE, 39) * 100);
            BIAS15.Name = "BIAS15";
            FormulaData BIAS20 = ((CLOSE - MA(CLOSE, 52)) / MA(CLOSE, 52) * 100);
            BIAS20.Name = "BIAS20";
            FormulaData BIAS25 = ((CLOSE - MA(CLOSE, 65)) / MA(CLOSE, 65) * 100);
            BIAS25.Name = "BIAS25";
            FormulaData BIAS30 = ((CLOSE - MA(CLOSE, 78)) / MA(CLOSE, 78) * 100);
            BIAS30.Name = "BIAS30";
            FormulaData BIAS35 = ((CLOSE - MA(CLOSE, 91)) / MA(CLOSE, 91) * 100);
            BIAS35.Name = "BIAS35";
            FormulaData BIAS40 = ((CLOSE - MA(CLOSE, 104)) / MA(CLOSE, 104) * 100);
            BIAS40.Name = "BIAS40";
            FormulaData BIAS45 = ((CLOSE - MA(CLOSE, 117)) / MA(CLOSE, 117) * 100);
            BIAS45.Name = "BIAS45";
            FormulaData BIAS50 = ((CLOSE - MA(CLOSE, 130)) / MA(CLOSE, 130) * 100);
            BIAS50.Name = "BIAS50";
            // BandWidth works out to (110 - 0) / 11 = 10, putting band1 at 100 and each later band
            // 10 lower, down to band11 at 0.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 for a gap of zero or more and 0 otherwise, so all ten flags are
            // either 0 or 1.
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
            // The score is a multiple of 10 between 0 and 100. For example, four non-negative gaps
            // give 40, and a score of exactly 50 means five flags are set.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // Three-bar average of the score, for example 40, 50 and 60 averaging to 50. Event
            // below does not read it.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The signal tests the score against the constant 50. Because the score moves only in
            // tens, a bar scoring 60 or more is above that line.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            // Only Event is packaged, with an empty second argument.
            return new(new[] { Event },"");

        }

        /// <summary>
        /// The reported name matches the returned series' Name.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";

    }
}
