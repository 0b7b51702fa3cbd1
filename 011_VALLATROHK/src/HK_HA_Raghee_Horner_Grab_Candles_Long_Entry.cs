using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Raghee Horner grab candle entries
    /// Long_Entry strategy
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_Raghee_Horner_Grab_Candles_Long_Entry : FormulaBase
    {
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // DP is assigned before STOCKHEIKINASHI is read, so the candles come from this
            // provider.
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

            // The flag is 1 only when the Heikin-Ashi close is strictly above the high EMA.
            var Bullish = IF(INPUT > highEMA, 1, 0);
            Bullish.Name = "Bullish";
            Bullish.SetAttrs("width2,ColorGreen");

            var Bearish = IF(INPUT < lowEMA, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");

            var Neutral = IF((INPUT < highEMA) & (INPUT > lowEMA), 1, 0);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("width2,ColorBlue");

            // Fires on a 0-to-1 step, where the bar is bullish and the bar before was not. On a
            // run such as 0,1,1,0,1 it fires on the 2nd and 5th bars.
            FormulaData Event = Bullish == 1 & REF(Bullish, 1) == 0;
            Event.Name = "Event";

            // This is a single event output. The long entry fires once per bullish run, not on
            // every bullish bar.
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
