using System;

namespace VALLATRO.HK
{
    //Adding an attribute to the class to specify the category of the function
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Area_KeltnerChannelSMA : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Builds a channel whose centre is a simple average of the close and whose half-width is
        /// Factor times the ATR over the same Length.
        /// </summary>
        public HK_Area_KeltnerChannelSMA()
        {
            // Define Inputs and Default values...
            //            Name,        DefaultValue, MIN, MAX,                     Desc, DataType
            AddParam("Factor", "1.5", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.ftNumeric);
            AddParam("Length", "20", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.ftNumeric);
        }
        public double FACTOR;
        public double LENGTH;
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            //Necessary to provide access to the parent variables and methods
            DataProvider = DP;
            // the C variable is auto filled (section: 8.2. Preset Variables ):
            //   C         Close price for the symbol
            //   H         High price for the symbol
            //   L         Low price for the symbol
            //   O         Open price for the symbol
            //   V         Volume traded (stocks) or Open Interest (futures) for the symbol
            //   Date      Date time in Excel double format for the symbol,
            //   DateTime  Alias for Date
            //   Time      Time in Excel double format for the symbol,
            //   MonthNum  Number of months since 1899 for the symbol,
            //   WeekNum   Number of weeks since 1899 for the symbol,
            //   DayNum    Number of days since 1899 for the symbol,
            //   HourNum   Number of hours since 1899 for the symbol,
            //   MinuteNum Number of minutes since 1899 for the symbol,
            //  You can use one of the two functions below to get other symbols:
            //   {result} = F("{Symbol}","{OHLCV}")
            //   {result} = F("{BarsType}{Compression}","{Symbol}","{OHLCV}")
            var Shift = FACTOR * ATR(LENGTH);
            // Half-width of the channel. With Factor 1.5 and an ATR of 2, Shift is 3, so Upper and
            // Lower sit 3 above and 3 below Avg.
            Shift.Name = "Shift";

            // The same Length drives both the ATR and this average, so changing it widens or
            // narrows the window for both at once.
            var Avg = MA(C, LENGTH);
            Avg.Name = "Avg";
            var Upper = Avg + Shift;
            Upper.Name = "Upper";
            var Lower = Avg - Shift;
            Lower.Name = "Lower";
            // The constant condition 1 fills every bar between Lower and Upper; the fill follows
            // only the bands, not where the price is.
            var Area = FILLRGN(1, Lower, Upper);
            Area.SetAttrs("Brush#200000C0");
            // Shift is not in the package; it only appears as the distance between Avg and each
            // band.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{
                 Avg, Upper, Lower, Area
            });
        }
        public override string LongName
        {
            get
            {
                return "Keltner channel";
            }
        }
        public override string Description
        {
            get
            {
                return "The Keltner channel indicator shows a central moving average line plus channel lines at a distance avove and below. The indicator is named afer Chester W.  Keltner who described it in his 1960 book \"How To Make Money in Commodities\". Keltner called this indicator the Ten-Day moving average trading rule. His intention was to regard a close above the upper line as a strong bullish signal, and below the lower line as a strong bearish signal.";
            }
        }
    }
}
