/*
 * Computes a 0 to 100 trend score from ten EMAs of the closing price C and returns one series,
 * Event, taken from CROSSBELOW of that score against 50. Run stores DataProvider first, then
 * builds each EMA and its ROR over 2 bars. Each ROR becomes a 0/1 flag, and the flags are added
 * and multiplied by 10. The smoothed TotalA line and the band ladder from 100 down to 0 are
 * computed alongside the score, but Event is built from Total and the constant 50 alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_9_Thru_90_XB50 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_9_Thru_90_XB50() { }

        /// <summary>
        /// Same score as the LANDANIX signal: ten EMAs of the close with periods 9 to 90, each counted
        /// when its 2-bar ROR is &gt;= 0. The trigger is a fixed 50 here rather than the score's
        /// own average.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {   //===================================================================
            // Set before C is first used, so the EMAs and everything built from them are computed
            // only after the provider is assigned.
            DataProvider = DP;

            //-------------------------------------------------------------------
            //slope++

            FormulaData EMA1 = EMA(C, 9.0);
            // The labels step by 5 (EMA5, SLOPE5 through EMA50, SLOPE50) while the actual periods
            // step by 9, from 9 to 90. Only the numeric argument affects the values; the Name
            // strings just tag each series.
            EMA1.Name = "EMA5";
            FormulaData SLOPE1 = ROR(EMA1, 2);
            SLOPE1.Name = "SLOPE5";

            FormulaData EMA2 = EMA(C, 18.0);
            EMA2.Name = "EMA10";
            FormulaData SLOPE2 = ROR(EMA2, 2);
            SLOPE2.Name = "SLOPE10";

            FormulaData EMA3 = EMA(C, 27.0);
            EMA3.Name = "EMA15";
            FormulaData SLOPE3 = ROR(EMA3, 2);
            SLOPE3.Name = "SLOPE15";

            FormulaData EMA4 = EMA(C, 36.0);
            EMA4.Name = "EMA20";
            FormulaData SLOPE4 = ROR(EMA4, 2);
            SLOPE4.Name = "SLOPE20";

            FormulaData EMA5 = EMA(C, 45.0);
            EMA5.Name = "EMA25";
            FormulaData SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE25";

            FormulaData EMA6 = EMA(C, 54.0);
            EMA6.Name = "EMA30";
            FormulaData SLOPE6 = ROR(EMA6, 2);
            SLOPE6.Name = "SLOPE30";

            FormulaData EMA7 = EMA(C, 63.0);
            EMA7.Name = "EMA35";
            FormulaData SLOPE7 = ROR(EMA7, 2);
            SLOPE7.Name = "SLOPE35";

            FormulaData EMA8 = EMA(C, 72.0);
            EMA8.Name = "EMA40";
            FormulaData SLOPE8 = ROR(EMA8, 2);
            SLOPE8.Name = "SLOPE40";

            FormulaData EMA9 = EMA(C, 81.0);
            EMA9.Name = "EMA45";
            FormulaData SLOPE9 = ROR(EMA9, 2);
            SLOPE9.Name = "SLOPE45";

            FormulaData EMA10 = EMA(C, 90.0);
            EMA10.Name = "EMA50";
            FormulaData SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE50";

            //---------------------------------------------------------------
            //bands++
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // With width 11, lowest 0 and highest 110, BandWidth comes out to 10. Each band
            // subtracts it once more, giving band1 = 100, band5 = 60 and band11 = 0.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            FormulaData b1 = highest - BandWidth;
            b1.Name = "band1";
            b1.SetAttrs("Width2,ColorBlack");
            FormulaData b2 = b1 - BandWidth;
            b2.Name = "band2";
            b2.SetAttrs("Width2,ColorBlack");
            FormulaData b3 = b2 - BandWidth;
            b3.Name = "band3";
            b3.SetAttrs("Width2,ColorBlack");
            FormulaData b4 = b3 - BandWidth;
            b4.Name = "band4";
            b4.SetAttrs("Width2,ColorBlack");
            FormulaData b5 = b4 - BandWidth;
            b5.Name = "band5";
            b5.SetAttrs("Width2,ColorBlack");
            FormulaData b6 = b5 - BandWidth;
            b6.Name = "band6";
            b6.SetAttrs("Width2,ColorBlack");
            FormulaData b7 = b6 - BandWidth;
            b7.Name = "band7";
            b7.SetAttrs("Width2,ColorBlack");
            FormulaData b8 = b7 - BandWidth;
            b8.Name = "band8";
            b8.SetAttrs("Width2,ColorBlack");
            FormulaData b9 = b8 - BandWidth;
            b9.Name = "band9";
            b9.SetAttrs("Width2,ColorBlack");
            FormulaData b10 = b9 - BandWidth;
            b10.Name = "band10";
            b10.SetAttrs("Width2,ColorBlack");
            FormulaData b11 = b10 - BandWidth;
            b11.Name = "band11";
            b11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when its ROR is zero or positive and 0 only when it is negative, so a
            // period whose EMA has not moved over the 2 bars still adds to the score.
            FormulaData A1 = IF(SLOPE1 >= 0, 1, 0);
            A1.Name = "A5";
            FormulaData A2 = IF(SLOPE2 >= 0, 1, 0);
            A2.Name = "A10";
            FormulaData A3 = IF(SLOPE3 >= 0, 1, 0);
            A3.Name = "A15";
            FormulaData A4 = IF(SLOPE4 >= 0, 1, 0);
            A4.Name = "A20";
            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0);
            A5.Name = "A25";
            FormulaData A6 = IF(SLOPE6 >= 0, 1, 0);
            A6.Name = "A30";
            FormulaData A7 = IF(SLOPE7 >= 0, 1, 0);
            A7.Name = "A35";
            FormulaData A8 = IF(SLOPE8 >= 0, 1, 0);
            A8.Name = "A40";
            FormulaData A9 = IF(SLOPE9 >= 0, 1, 0);
            A9.Name = "A45";
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);
            A10.Name = "A50";

            // Total is a count of non-negative slopes times 10. For example, if the four longest
            // periods are falling and the other six are not, Total is 60.
            FormulaData TU = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10) * 10;
            TU.Name = "Total";
            TU.SetAttrs("Width2,ColorBlack");
            // TotalA averages the last three Total values. Total readings of 70, 60 and 40, for
            // instance, give TotalA = 170 / 3 ≈ 56.7.
            FormulaData TU1 = MA(TU, 3);
            TU1.Name = "TotalA";
            TU1.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, the first value below 50 it can reach is 40,
            // which means at most four of the ten ROR values are at or above zero. A drop from 60
            // straight to 40 needs two flags to turn off on the same bar. Total holding at exactly
            // 50 stays level with the threshold rather than below it.
            FormulaData Event = CROSSBELOW(TU, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");
            //-------------------------------------------------------------------

            return new FormulaPackage(new FormulaData[] { Event }, "");
            //===================================================================
        }

        /// <summary>
        /// LongName returns the same text as the Name of the only series in the package, and
        /// Description is returned as an empty string.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }
}
