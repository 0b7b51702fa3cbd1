using System;

namespace VALLATRO.HK
{
    //Adding an attribute to the class to specify the category of the function
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Arbitrage_Swing_JDST_JNUG : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Plots the close-price ratio of Sym1 to Sym2 and its inverse, each against an EMA of
        /// length N, shading blue where the ratio is above its EMA and red where it is below.
        /// </summary>
        public HK_Arbitrage_Swing_JDST_JNUG()
        {
            // Define Inputs and Default values...
            //            Name,DefaultValue, Min, Max,            Desc, DataType
            AddParam("N", "10", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.ftNumeric);
            AddParam("Sym1", "JDST", "", "", "", JalveVel.Edge.Scripting.FormulaParamType.ftSymbol);
            AddParam("Sym2", "JNUG", "", "", "", JalveVel.Edge.Scripting.FormulaParamType.ftSymbol);
        }

        public double N;
        public string SYM1 = "";
        public string SYM2 = "";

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
            var A = FML(SYM1, "C");
            A.Name = "DJDST";
            var B = FML(SYM2, "C");
            B.Name = "DJNUG";
            // Division runs bar by bar, so a zero close in Sym2 on any bar makes that bar's ratio
            // undefined; Spd2 has the same exposure to Sym1.
            var Spd1 = A / B;
            Spd1.Name = "Spd1";
            Spd1.SetAttrs("width2,ColorRed");
            // Spd2 is the reciprocal of Spd1, so the two lines always move in opposite directions.
            // For example, a ratio of 0.5 gives 2.
            var Spd2 = B / A;
            Spd2.Name = "Spd2";
            Spd2.SetAttrs("width2,ColorBlack");
            var Spd1A = EMA(Spd1, N);
            Spd1A.Name = "SPD1A";
            Spd1A.SetAttrs("width2,ColorBlue");
            var Spd2A = EMA(Spd2, N);
            Spd2A.Name = "SPD2A";
            Spd2A.SetAttrs("width2,ColorBlue");
            // The blue and red conditions are strict, so bars where the ratio equals its EMA get
            // neither fill.
            var A2B1 = FILLRGN(Spd1 > Spd1A, Spd1, Spd1A);
            // The leading 50 in the brush is the alpha byte, which keeps the fill semi-transparent
            // so the lines drawn under it still show.
            A2B1.SetAttrs("Brush#500000FF");
            var D2C1 = FILLRGN(Spd1 < Spd1A, Spd1, Spd1A);
            D2C1.SetAttrs("Brush#50FF0000");
            var A2B12 = FILLRGN(Spd2 > Spd2A, Spd2, Spd2A);
            A2B12.SetAttrs("Brush#500000FF");
            var D2C12 = FILLRGN(Spd2 < Spd2A, Spd2, Spd2A);
            D2C12.SetAttrs("Brush#50FF0000");
            // A and B are not in the package, so only the two ratios, their averages and the four
            // fills get plotted.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{
                 Spd1, Spd2, Spd1A, Spd2A, A2B1, D2C1, A2B12, D2C12
            });
        }
        public override string LongName
        {
            get
            {
                return "Osc";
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
