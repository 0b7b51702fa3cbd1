using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Raghee Horner grab candle entries
    /// Bullish strategy
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_Raghee_Horner_Grab_Candles_Bullish : FormulaBase
    {
        /// <summary>
        /// DP has to be set first, since every series below is derived from STOCKHEIKINASHI on this
        /// provider.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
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

            // A strict comparison means a close equal to the high EMA is not counted as Bullish.
            var Bullish = IF(INPUT > highEMA, 1, 0);
            Bullish.Name = "Bullish";
            Bullish.SetAttrs("width2,ColorGreen");

            var Bearish = IF(INPUT < lowEMA, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");

            var Neutral = IF((INPUT < highEMA) & (INPUT > lowEMA), 1, 0);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("width2,ColorBlue");

            // Bullish is only ever 0 or 1. Crossing above 0.5 therefore fires on the bar where it
            // turns from 0 to 1, the first bar of a bullish run.
            FormulaData Event = CROSSABOVE(Bullish, 0.5);
            Event.Name = "Event";

            // Only the event series is returned. The EMAs and flags are just intermediate steps
            // here.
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
