/*
 * Defines three chart formulas in the HK category that share one calculation and differ only in
 * the event they emit. Each Run turns the bar prices and volume into a signed, volume-weighted
 * move series. It checks that series against ten exponential averages and scores the result from 0
 * to 100, then returns a single crossing signal. XA50 fires when the score crosses above 50,
 * LANDANIX when it crosses above its own 3-bar average, and XB50 when it crosses below 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;


//####################################################################################################
//##############################DANGER!!!! WARNING!!! PELIGRO!!!!!S###################################
//####################################################################################################
//
// ANY CHANGES TO THIS FILE THAT ARE *NOT* under the name space FML.HK
// IT WILL BE *OVERWRITTEN* when we do an update!
//
// If you want to make your own indicators that will persist through an update use a
// a new cs file under the namespace FML.<YourUserName>
//
//####################################################################################################
//####################################################################################################
//####################################################################################################

namespace VALLATRO.HK
{
    #region HK source begin

    using JalveVel.Edge.Scripting;

    /// <summary>
    /// Fires when the 0–100 score crosses above the fixed level 50.
    /// </summary>
    [UserCategory("HK")] // Change this in order to create a new group that users can subscribe/unsubscribe to
    public class HK_Oracle_Bands_Weltara_11_Thru_110_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Weltara_11_Thru_110_XA50()
            : base()
        {
        }

        /// <summary>
        /// Builds every series for this formula and returns one package. The provider is stored
        /// first, before any formula below refers to the price series.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Inputs:
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // Band Computations:
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // BandWidth is (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in
            // tens. Example: band1 = 110 - 10 = 100, band11 = 110 - 11 * 10 = 0.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // ORACLE Indicator Computation:
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * (V + REF(V, 1)) / 2); A.Name = "A";
            // A divides the close-to-close change by the two-bar high-low range and weights it by
            // the average volume of this bar and the previous one. A zero range yields 0 instead
            // of dividing by zero. Example: close 101, previous 100, two-bar high 102, low 99,
            // volumes 1000 and 2000 give (1/3) * 1500 = 500. Each flag here is 1 when the 11-bar
            // EMA of A is zero or above, else 0.
            FormulaData A5 = IF(EMA(A, 11) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(A, 22) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(A, 33) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(A, 44) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(A, 55) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(A, 66) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(A, 77) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(A, 88) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(A, 99) >= 0, 1, 0); A45.Name = "A45";
            // The EMA periods step by 11 from 11 up to 110; the numeric suffixes in the names are
            // not the periods.
            FormulaData A50 = IF(EMA(A, 110) >= 0, 1, 0); A50.Name = "A50";

            // Ten 0/1 flags sum to 0–10, and the factor of 10 scales that to 0–100 in steps of 10.
            // Example: seven non-negative EMAs give 70.
            FormulaData indicator = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            indicator.Name = "Total"; indicator.SetAttrs("Width2,ColorBlack");

            // A 3-bar simple average of the score. Example: 60, 70, 80 averages to 70.
            FormulaData MovingAverage = MA(indicator, 3); MovingAverage.Name = "TotalA"; MovingAverage.SetAttrs("Width2,ColorRed");

            // Create a scan here:
            FormulaData event_result = CROSSABOVE(indicator, 50); event_result.Name = "Event";
            event_result.SetAttrs("width2,ColorGreen");

            // Only the event series goes into the package, so the score, its average and the band
            // lines are computed but not returned by this formula.
            return new FormulaPackage(new FormulaData[] {
                                       event_result
                                      }, "");
        }

        public override string LongName
        {
            // All three classes report the same long name, "Event".
            get { return "Event"; }
        }

        public override string Description
        {
            // Returns an empty description.
            get { return ""; }
        }

    }
    #endregion
}

namespace VALLATRO.HK
{
    #region HK source begin

    using JalveVel.Edge.Scripting;

    /// <summary>
    /// Same computation as the class above, but the event is the score crossing above its own 3-bar
    /// moving average rather than a fixed level.
    /// </summary>
    [UserCategory("HK")] // Change this in order to create a new group that users can subscribe/unsubscribe to
    public class HK_Oracle_Bands_Weltara_11_Thru_110_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Weltara_11_Thru_110_LANDANIX()
            : base()
        {
        }

        /// <summary>
        /// Identical to the first Run except for the crossing test. The provider must still be
        /// assigned before the series formulas.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Inputs:
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // Band Computations:
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Ten-wide bands from 100 down to 0, the same values as in the first class.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // ORACLE Indicator Computation:
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * (V + REF(V, 1)) / 2); A.Name = "A";
            // Same A as before: range-normalised close change times average two-bar volume, forced
            // to 0 when the two-bar range is zero.
            FormulaData A5 = IF(EMA(A, 11) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(A, 22) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(A, 33) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(A, 44) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(A, 55) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(A, 66) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(A, 77) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(A, 88) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(A, 99) >= 0, 1, 0); A45.Name = "A45";
            // The longest EMA spans 110 bars, so every flag can be counted only once enough
            // history exists for that average.
            FormulaData A50 = IF(EMA(A, 110) >= 0, 1, 0); A50.Name = "A50";

            // Score from 0 to 100 in tens, one tenth per EMA of A that is at or above zero.
            FormulaData indicator = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            indicator.Name = "Total"; indicator.SetAttrs("Width2,ColorBlack");

            // This average is the line the event below is tested against.
            FormulaData MovingAverage = MA(indicator, 3); MovingAverage.Name = "TotalA"; MovingAverage.SetAttrs("Width2,ColorRed");

            // Create a scan here:
            FormulaData event_result = CROSSABOVE(indicator, MovingAverage); event_result.Name = "Event";
            // Because the score moves in steps of 10 and its 3-bar average lags, a jump such as
            // 50, 50, 70 (average about 56.7) crosses above it. A flat score never does.
            event_result.SetAttrs("width2,ColorGreen");

            // Returns only the crossing series, with an empty second argument.
            return new FormulaPackage(new FormulaData[] {
                                       event_result
                                      }, "");
        }

        public override string LongName
        {
            // Shares the long name "Event" with the other two classes.
            get { return "Event"; }
        }

        public override string Description
        {
            // Empty description, as in the other classes.
            get { return ""; }
        }

    }
    #endregion
}

namespace VALLATRO.HK
{
    #region HK source begin

    using JalveVel.Edge.Scripting;

    /// <summary>
    /// Mirror of the first class: fires when the score crosses below the fixed level 50.
    /// </summary>
    [UserCategory("HK")] // Change this in order to create a new group that users can subscribe/unsubscribe to
    public class HK_Oracle_Bands_Weltara_11_Thru_110_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Weltara_11_Thru_110_XB50()
            : base()
        {
        }

        /// <summary>
        /// Same pipeline as the other Run methods. Only the final crossing test and its colour
        /// differ.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Inputs:
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // Band Computations:
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Band values 100 down to 0 in steps of 10, unchanged from the other classes.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // ORACLE Indicator Computation:
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * (V + REF(V, 1)) / 2); A.Name = "A";
            // Same A and EMA flags. A falling score means more of the ten EMAs of A have turned
            // negative.
            FormulaData A5 = IF(EMA(A, 11) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(A, 22) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(A, 33) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(A, 44) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(A, 55) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(A, 66) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(A, 77) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(A, 88) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(A, 99) >= 0, 1, 0); A45.Name = "A45";
            // Flag for the 110-bar EMA of A, the slowest of the ten.
            FormulaData A50 = IF(EMA(A, 110) >= 0, 1, 0); A50.Name = "A50";

            // Score from 0 to 100. A drop from 60 to 40 means two flags turned from 1 to 0.
            FormulaData indicator = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            indicator.Name = "Total"; indicator.SetAttrs("Width2,ColorBlack");

            // Computed as in the other classes, though this event tests against 50, not this
            // average.
            FormulaData MovingAverage = MA(indicator, 3); MovingAverage.Name = "TotalA"; MovingAverage.SetAttrs("Width2,ColorRed");

            // Create a scan here:
            FormulaData event_result = CROSSBELOW(indicator, 50); event_result.Name = "Event";
            // The event series is drawn in red here, where the upward-crossing variants use green.
            event_result.SetAttrs("width2,ColorRed");

            // Packages the single downward-crossing series.
            return new FormulaPackage(new FormulaData[] {
                                       event_result
                                      }, "");
        }

        public override string LongName
        {
            // Same "Event" long name as the other classes.
            get { return "Event"; }
        }

        public override string Description
        {
            // Empty description.
            get { return ""; }
        }
    }
    #endregion
}
