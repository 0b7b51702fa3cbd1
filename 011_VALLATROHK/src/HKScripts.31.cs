/*
 * Builds buy or sell signals from one price series by checking ten RSI lengths of the closing
 * price at once. Each Run takes closes, works out RSI lengths 11 to 110 in steps of 11, turns each
 * into a 0 or 1 for whether it sits at or above 50, and scales the count into a 0 to 100 score
 * called Total. The three classes share this pipeline and differ only in the final test: Total
 * crossing above 50, Total crossing its own 3-bar average, or Total crossing below 50. Each Run
 * returns only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

#pragma warning disable CS0219      // Ignore unused variables (these are required in the parameter grid)

namespace VALLATRO.HK
{
    /// <summary>
    /// Signal variant that fires when the ten-RSI score Total crosses above the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_11_Thru_110_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_RSI_11_Thru_110_XA50()
        {
        }
        /// <summary>
        ///  GO. 
        ///  This is the subroutine that gets called from FormulaWrapper. Please look at its scope variables to see
        ///  what is available for your code.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider handed in for this run is stored before any series is built, so CLOSE
            // and the indicator calls below work on this run's data.
            DataProvider = DP;

            //math section
            //define the paramters
            FormulaData PlotRSI05 = RSI(CLOSE, 11); PlotRSI05.Name = "PlotRSI5";
            // Lengths go up by 11 each step, from 11 to 110, so each of the ten RSIs looks back
            // over a span ten times wider than the shortest one.
            FormulaData PlotRSI10 = RSI(CLOSE, 22); PlotRSI10.Name = "PlotRSI10";
            FormulaData PlotRSI15 = RSI(CLOSE, 33); PlotRSI15.Name = "PlotRSI15";
            FormulaData PlotRSI20 = RSI(CLOSE, 44); PlotRSI20.Name = "PlotRSI20";
            FormulaData PlotRSI25 = RSI(CLOSE, 55); PlotRSI25.Name = "PlotRSI25";
            FormulaData PlotRSI30 = RSI(CLOSE, 66); PlotRSI30.Name = "PlotRSI30";
            FormulaData PlotRSI35 = RSI(CLOSE, 77); PlotRSI35.Name = "PlotRSI35";
            FormulaData PlotRSI40 = RSI(CLOSE, 88); PlotRSI40.Name = "PlotRSI40";
            FormulaData PlotRSI45 = RSI(CLOSE, 99); PlotRSI45.Name = "PlotRSI45";
            FormulaData PlotRSI50 = RSI(CLOSE, 110); PlotRSI50.Name = "PlotRSI50";
            // Width, lowest and highest are constant series that feed only the band arithmetic
            // below.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 gives a BandWidth of 10, which is the spacing between neighbouring
            // band levels.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the one before: band1 = 110 - 10 = 100, band2 =
            // 90, and so on down to band11 = 0, so the eleven levels cover the 0 to 100 range
            // Total can take.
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

            
            //A5class
            FormulaData A5class = IF(PlotRSI05 >= 50, 1, 0); A5class.Name = "A5";                
            // Each flag is 1 on bars where that RSI is at or above its midpoint of 50 and 0
            // otherwise, so a flag records only the side of 50, not how far from it.
            FormulaData A10class = IF(PlotRSI10 >= 50, 1, 0); A10class.Name = "A10";
            FormulaData A15class = IF(PlotRSI15 >= 50, 1, 0); A15class.Name = "A15";
            FormulaData A20class = IF(PlotRSI20 >= 50, 1, 0); A20class.Name = "A20";
            FormulaData A25class = IF(PlotRSI25 >= 50, 1, 0); A25class.Name = "A25";
            FormulaData A30class = IF(PlotRSI30 >= 50, 1, 0); A30class.Name = "A30";
            FormulaData A35class = IF(PlotRSI35 >= 50, 1, 0); A35class.Name = "A35";
            FormulaData A40class = IF(PlotRSI40 >= 50, 1, 0); A40class.Name = "A40";
            FormulaData A45class = IF(PlotRSI45 >= 50, 1, 0); A45class.Name = "A45";
            FormulaData A50class = IF(PlotRSI50 >= 50, 1, 0); A50class.Name = "A50";

            // Adding the ten flags gives a count from 0 to 10, and the factor 10 maps it onto 0 to
            // 100. For example, if six RSIs are at or above 50, Total is 60. Total therefore moves
            // only in steps of 10.
            FormulaData Total = (A5class + A10class + A15class + A20class + A25class + A30class + A35class + A40class + A45class + A50class) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            
            // TotalA averages the last three Total values; for instance 40, 50 and 90 give 60. In
            // this variant the Event test uses the fixed level instead of TotalA.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The signal compares Total with the constant 50, the midpoint of its 0 to 100 range,
            // which means roughly half of the ten RSIs switching sides.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,ColorGreen");

            // Only Event goes back to the caller, so the RSI, band, flag and Total series are
            // intermediate values and are not part of the returned package.
            return new FormulaPackage( new FormulaData[] { Event });
        }

        /// <summary>
        /// All three classes here return the same LongName, so they show the same label in the list
        /// and are told apart only by class name.
        /// </summary>
        public override string LongName { get { return "Event"; } }    //what's displayed in list box, output
        public override string Description { get { return ""; } }   //info popup description
    }

    /// <summary>
    /// Signal variant that fires when Total crosses above its own 3-bar moving average, TotalA,
    /// instead of a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_11_Thru_110_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_RSI_11_Thru_110_LANDANIX()
        {
        }
        /// <summary>
        ///  GO. 
        ///  This is the subroutine that gets called from FormulaWrapper. Please look at its scope variables to see
        ///  what is available for your code.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // As in the other variants, the provider is stored first so the close series read
            // below comes from this run's data.
            DataProvider = DP;

            //math section
            //define the paramters
            FormulaData PlotRSI05 = RSI(CLOSE, 11); PlotRSI05.Name = "PlotRSI5";
            FormulaData PlotRSI10 = RSI(CLOSE, 22); PlotRSI10.Name = "PlotRSI10";
            FormulaData PlotRSI15 = RSI(CLOSE, 33); PlotRSI15.Name = "PlotRSI15";
            FormulaData PlotRSI20 = RSI(CLOSE, 44); PlotRSI20.Name = "PlotRSI20";
            FormulaData PlotRSI25 = RSI(CLOSE, 55); PlotRSI25.Name = "PlotRSI25";
            FormulaData PlotRSI30 = RSI(CLOSE, 66); PlotRSI30.Name = "PlotRSI30";
            FormulaData PlotRSI35 = RSI(CLOSE, 77); PlotRSI35.Name = "PlotRSI35";
            FormulaData PlotRSI40 = RSI(CLOSE, 88); PlotRSI40.Name = "PlotRSI40";
            FormulaData PlotRSI45 = RSI(CLOSE, 99); PlotRSI45.Name = "PlotRSI45";
            FormulaData PlotRSI50 = RSI(CLOSE, 110); PlotRSI50.Name = "PlotRSI50";
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // This gives the same BandWidth of 10 and the same band levels from 100 down to 0 as
            // the first variant.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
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


            //A5class
            FormulaData A5class = IF(PlotRSI05 >= 50, 1, 0); A5class.Name = "A5";
            FormulaData A10class = IF(PlotRSI10 >= 50, 1, 0); A10class.Name = "A10";
            FormulaData A15class = IF(PlotRSI15 >= 50, 1, 0); A15class.Name = "A15";
            FormulaData A20class = IF(PlotRSI20 >= 50, 1, 0); A20class.Name = "A20";
            FormulaData A25class = IF(PlotRSI25 >= 50, 1, 0); A25class.Name = "A25";
            FormulaData A30class = IF(PlotRSI30 >= 50, 1, 0); A30class.Name = "A30";
            FormulaData A35class = IF(PlotRSI35 >= 50, 1, 0); A35class.Name = "A35";
            FormulaData A40class = IF(PlotRSI40 >= 50, 1, 0); A40class.Name = "A40";
            FormulaData A45class = IF(PlotRSI45 >= 50, 1, 0); A45class.Name = "A45";
            FormulaData A50class = IF(PlotRSI50 >= 50, 1, 0); A50class.Name = "A50";

            // This is the same 0 to 100 score in steps of 10, built from the ten 0 or 1 flags
            // above.
            FormulaData Total = (A5class + A10class + A15class + A20class + A25class + A30class + A35class + A40class + A45class + A50class) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // Here TotalA is the reference line for the signal. Because it averages three bars, it
            // lags Total, so a sudden jump in Total, such as 40, 40, 80, lifts Total above TotalA,
            // which only rises to about 53.3.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Comparing Total with its smoothed copy reacts to a rise relative to the last few
            // bars rather than to an absolute level, so a signal can occur anywhere in the 0 to
            // 100 range, even well below 50.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,ColorGreen");

            // Only the crossing series is returned; TotalA feeds the comparison but is not part of
            // the output package.
            return new FormulaPackage(new FormulaData[] { Event });
        }

        /// <summary>
        /// This matches the LongName of the other two variants.
        /// </summary>
        public override string LongName { get { return "Event"; } }    //what's displayed in list box, output
        public override string Description { get { return ""; } }   //info popup description
    }

    /// <summary>
    /// Signal variant that mirrors the first one, firing when Total crosses down through the fixed
    /// level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_11_Thru_110_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_RSI_11_Thru_110_XB50()
        {
        }
        /// <summary>
        ///  GO. 
        ///  This is the subroutine that gets called from FormulaWrapper. Please look at its scope variables to see
        ///  what is available for your code.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before CLOSE is used, in the same order as the other two Run
            // methods.
            DataProvider = DP;

            //math section
            //define the paramters
            FormulaData PlotRSI05 = RSI(CLOSE, 11); PlotRSI05.Name = "PlotRSI5";
            FormulaData PlotRSI10 = RSI(CLOSE, 22); PlotRSI10.Name = "PlotRSI10";
            FormulaData PlotRSI15 = RSI(CLOSE, 33); PlotRSI15.Name = "PlotRSI15";
            FormulaData PlotRSI20 = RSI(CLOSE, 44); PlotRSI20.Name = "PlotRSI20";
            FormulaData PlotRSI25 = RSI(CLOSE, 55); PlotRSI25.Name = "PlotRSI25";
            FormulaData PlotRSI30 = RSI(CLOSE, 66); PlotRSI30.Name = "PlotRSI30";
            FormulaData PlotRSI35 = RSI(CLOSE, 77); PlotRSI35.Name = "PlotRSI35";
            FormulaData PlotRSI40 = RSI(CLOSE, 88); PlotRSI40.Name = "PlotRSI40";
            FormulaData PlotRSI45 = RSI(CLOSE, 99); PlotRSI45.Name = "PlotRSI45";
            FormulaData PlotRSI50 = RSI(CLOSE, 110); PlotRSI50.Name = "PlotRSI50";
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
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


            //A5class
            FormulaData A5class = IF(PlotRSI05 >= 50, 1, 0); A5class.Name = "A5";
            FormulaData A10class = IF(PlotRSI10 >= 50, 1, 0); A10class.Name = "A10";
            FormulaData A15class = IF(PlotRSI15 >= 50, 1, 0); A15class.Name = "A15";
            FormulaData A20class = IF(PlotRSI20 >= 50, 1, 0); A20class.Name = "A20";
            FormulaData A25class = IF(PlotRSI25 >= 50, 1, 0); A25class.Name = "A25";
            FormulaData A30class = IF(PlotRSI30 >= 50, 1, 0); A30class.Name = "A30";
            FormulaData A35class = IF(PlotRSI35 >= 50, 1, 0); A35class.Name = "A35";
            FormulaData A40class = IF(PlotRSI40 >= 50, 1, 0); A40class.Name = "A40";
            FormulaData A45class = IF(PlotRSI45 >= 50, 1, 0); A45class.Name = "A45";
            FormulaData A50class = IF(PlotRSI50 >= 50, 1, 0); A50class.Name = "A50";

            // The score is built exactly as in the other variants, so the only change from the
            // first class is the direction of the final crossing test.
            FormulaData Total = (A5class + A10class + A15class + A20class + A25class + A30class + A35class + A40class + A45class + A50class) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // TotalA is computed here as in the other classes, but the downward test below
            // compares Total with 50 rather than with this average.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The test looks for Total dropping through 50, which means the number of RSIs at or
            // above 50 fell from more than half to half or fewer. It is drawn in red, where the
            // upward variant uses green.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,ColorRed");

            // As in the other classes, the returned package holds just the Event series.
            return new FormulaPackage(new FormulaData[] { Event });
        }

        /// <summary>
        /// This matches the LongName of the other two variants, so the label alone does not tell
        /// the downward variant from the upward ones.
        /// </summary>
        public override string LongName { get { return "Event"; } }    //what's displayed in list box, output
        public override string Description { get { return ""; } }   //info popup description
    }

}
