using System;

namespace VALLATRO.HK
{

    //Adding an attribute to the class to specify the category of the function
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_ATAN_Cycles : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Draws rising and falling arctangent oscillators for three lookbacks, each comparing an
        /// average price with its own value N bars earlier.
        /// </summary>
        public HK_ATAN_Cycles()
        {
            // Define Inputs and Default values...
            AddParam("N1", "5", "3", "150", "", JalveVel.Edge.Scripting.FormulaParamType.ftNumeric);
            AddParam("N2", "15", "6", "200", "", JalveVel.Edge.Scripting.FormulaParamType.ftNumeric);
            AddParam("N3", "45", "9", "300", "", JalveVel.Edge.Scripting.FormulaParamType.ftNumeric);
        }

        public double N1;
        public double N2;
        public double N3;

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

            var often = (O + H + L + C) / 4;
            // Dividing SUM by N1 gives a simple N1-bar average of the four-price mean.
            var R1 = SUM(often, N1) / N1;
            R1.Name = "A1";
            var R2 = SUM(often, N2) / N2;
            R2.Name = "A2";
            var R3 = SUM(often, N3) / N3;
            R3.Name = "A3";
            // ATAN limits the N1-bar change to between minus and plus pi/2, about ±1.571, however
            // large the move. Two 2-bar averages then smooth it.
            var XA1 = MA(MA(ATAN(R1 - REF(R1, N1)), 2), 2);
            XA1.Name = "B1";
            XA1.SetAttrs("Width2,ColorLime");
            var XA2 = MA(MA(ATAN(R2 - REF(R2, N2)), 2), 2);
            XA2.Name = "B2";
            XA2.SetAttrs("Width2,ColorRed");
            var XA3 = MA(MA(ATAN(R3 - REF(R3, N3)), 2), 2);
            XA3.Name = "B3";
            XA3.SetAttrs("Width2,ColorBlue");
            // The argument has its sign reversed from B1, and ATAN is odd, so D1 mirrors B1 about
            // zero. For example, a change of 1 gives B1 about 0.785 and D1 about -0.785.
            var XA4 = MA(MA(ATAN(REF(R1, N1) - R1), 2), 2);
            XA4.Name = "D1";
            XA4.SetAttrs("ColorGreen");
            var XA5 = MA(MA(ATAN(REF(R2, N2) - R2), 2), 2);
            XA5.Name = "D2";
            XA5.SetAttrs("ColorDarkRed");
            var XA6 = MA(MA(ATAN(REF(R3, N3) - R3), 2), 2);
            XA6.Name = "D3";
            XA6.SetAttrs("ColorDarkBlue");
            // Constant zero line, which marks where each B line and its D mirror cross.
            JalveVel.Edge.Scripting.FormulaData XA7 = 0d;
            XA7.Name = "Zero";
            XA7.SetAttrs("ColorBlack");
            // R1 to R3 are not plotted; only the oscillators and the zero line are returned.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{
                 XA1, XA2, XA3, XA4, XA5, XA6, XA7
            });
        }
        public override string LongName
        {
            get
            {
                return "Cycles";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
