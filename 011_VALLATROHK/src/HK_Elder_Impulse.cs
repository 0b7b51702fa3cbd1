/*
 * Sorts each bar by whether both EMA(CLOSE,LENGTH1) and a MACD histogram rose, both fell, or
 * neither, and shades that bar green, red or blue to match.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Elder_Impulse : FormulaBase
    {
        /// <summary>
        /// LENGTH1 is the EMA period of CLOSE; MLENGTH1 and MLENGTH2 are the two EMA periods behind
        /// MACDa, and MLENGTH3 is the EMA period subtracted from it.
        /// </summary>
        public double LENGTH1;
        public double MLENGTH1;
        public double MLENGTH2;
        public double MLENGTH3;



        public HK_Elder_Impulse()
        {
            this.AddParam("Length1", "13", "0", "100", "", FormulaParamType.Integer);
            this.AddParam("MLength1", "12", "0", "100", "", FormulaParamType.Integer);
            this.AddParam("MLength2", "26", "0", "100", "", FormulaParamType.Integer);
            this.AddParam("MLength3", "9", "0", "100", "", FormulaParamType.Integer);
        }



        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            var EMAa = EMA(CLOSE, LENGTH1);
            EMAa.Name = "EMAa";
            var MACDa = EMA(CLOSE, MLENGTH1) - EMA(CLOSE, MLENGTH2);
            MACDa.Name = "MACDa";
            var MACDh = MACDa - EMA(MACDa, MLENGTH3);
            MACDh.Name = "MACDh";

            // Green needs strict rises in both EMAa and MACDh, and red needs strict falls in both.
            // Green and red exclude each other, and blue is 1 just when neither is: EMAa rising
            // with a flat MACDh gives blue.
            var GreenPrices = IF(EMAa > REF(EMAa, 1) & MACDh > REF(MACDh, 1), 1, 0);
            GreenPrices.Name = "GreenPrices";
            GreenPrices.SetAttrs("width2, ColorGreen");
            var RedPrices = IF(EMAa < REF(EMAa, 1) & MACDh < REF(MACDh, 1), 1, 0);
            RedPrices.Name = "RedPrices";
            RedPrices.SetAttrs("Width2,ColorRed");
            var BluePrices = IF(GreenPrices == 0 & RedPrices == 0, 1, 0);
            BluePrices.Name = "BluePrices";
            BluePrices.SetAttrs("width2,ColorBlue");

            // Each FILLRGN fills from 0 to 1 on the bars where its flag equals 1, using a brush in
            // the flag's colour.
            var Regions1Green = FILLRGN(GreenPrices == 1, 1, 0);
            Regions1Green.SetAttrs("ExtendLR,Brush#30008000");
            var Regions1Red = FILLRGN(RedPrices == 1, 1, 0);
            Regions1Red.SetAttrs("ExtendLR,Brush#30FF0000");
            var Regions1Blue = FILLRGN(BluePrices == 1, 1, 0);
            Regions1Blue.SetAttrs("ExtendLR,Brush#300000FF");

            return new FormulaPackage(
                new FormulaData[] {
                    GreenPrices,RedPrices,BluePrices,Regions1Green,Regions1Red,Regions1Blue
                    }
                    ,
                    "");
        }



        public override string LongName
        {
            get { return ""; }
        }



        public override string Description
        {
            get { return ""; }
        }
    }
}
