using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Raghee Horner grab candle entries
    /// Short_Exit strategy
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_Raghee_Horner_Grab_Candles_Short_Exit : FormulaBase
    {
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // DP is assigned before STOCKHEIKINASHI is read, so the series come from this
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

            FormulaData Bullish = IF(INPUT > highEMA, 1, 0);
            Bullish.Name = "Bullish";
            Bullish.SetAttrs("width2,ColorGreen");

            // A close exactly on the low EMA is not Bearish, so reaching that EMA already ends a
            // bearish run.
            FormulaData Bearish = IF(INPUT < lowEMA, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");

            FormulaData Neutral = IF((INPUT < highEMA) & (INPUT > lowEMA), 1, 0);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("width2,ColorBlue");

            // Fires on a 1-to-0 step of Bearish, which is the first bar after a bearish run. A
            // move into the neutral band or above the high EMA both count. On 1,0,0,1,0 it fires
            // on the 2nd and 5th bars.
            FormulaData Event = Bearish == 0 & REF(Bearish, 1) == 1;
            Event.Name = "Event";
            
            // Only the exit event is returned. The flags and EMAs exist only to compute it.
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
