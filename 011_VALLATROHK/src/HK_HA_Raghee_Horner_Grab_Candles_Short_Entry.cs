using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Raghee Horner grab candle entries
    /// Short_Entry strategy
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_Raghee_Horner_Grab_Candles_Short_Entry : FormulaBase
    {
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // DP has to be set before the Heikin-Ashi candles are built.
            DataProvider = DP;

            // Heikin-Ashi
            var INPUT = STOCKHEIKINASHI;
            INPUT.Name = "HC";
            (INPUT["O"]).Name = "HO";
            FormulaData HH = INPUT["H"];
            HH.Name = "HH";
            FormulaData HL = INPUT["L"];
            HL.Name = "HL";


            // Raghee's grab candle technique
            // Create High 34-EMA, Close 34-EMA and Low 34-EMA
            // Bullish candles are above the H 34-EMA and bearish are below the L 34-EMA.
            // Grab candles are in between the 34-EMAs H, CL and L.  
            var highEMA = EMA(HH, 34);
            highEMA.Name = "HB";
            highEMA.SetAttrs("width2,ColorGreen");

            var closeEMA = EMA(INPUT, 34);
            closeEMA.Name = "CB";
            closeEMA.SetAttrs("width2,ColorBlue");

            var lowEMA = EMA(HL, 34);
            lowEMA.Name = "LB";
            lowEMA.SetAttrs("width2,ColorRed");

            var Bullish = IF(INPUT > highEMA, 1, 0);
            Bullish.Name = "Bullish";
            Bullish.SetAttrs("width2,ColorGreen");

            // The flag is 1 only when the close is strictly below the low EMA. A close equal to it
            // gives 0.
            var Bearish = IF(INPUT < lowEMA, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");

            var Neutral = IF((INPUT < highEMA) & (INPUT > lowEMA), 1, 0);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("width2,ColorBlue");

            // Fires on a 0-to-1 step of Bearish, which is the first bar of a bearish run. On
            // 0,1,1,0,1 it fires on the 2nd and 5th bars.
            FormulaData Event = Bearish == 1 & REF(Bearish, 1) == 0;
            Event.Name = "Event";

            // Only the entry event is output. It fires once per bearish run.
            FormulaData[] outputs = { Event };
            return new FormulaPackage(outputs, "");

        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
