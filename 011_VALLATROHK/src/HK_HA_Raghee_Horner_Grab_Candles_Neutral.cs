using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Raghee Horner grab candle entries
    /// Neutral strategy
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_Raghee_Horner_Grab_Candles_Neutral : FormulaBase
    {
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // DP is assigned first, because STOCKHEIKINASHI reads from it.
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

            var Bearish = IF(INPUT < lowEMA, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");

            // Strict bounds mean a close on either EMA is not Neutral. A run that touches an edge
            // therefore splits, and the next bar can fire again.
            var Neutral = IF((INPUT < highEMA) & (INPUT > lowEMA), 1, 0);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("width2,ColorBlue");

            // Neutral is 0 or 1, so this fires on each bar that enters the band. It makes no
            // difference whether the previous bar was bullish, bearish, or on an edge.
            FormulaData Event = CROSSABOVE(Neutral, 0.5);
            Event.Name = "Event";

            // One event series is returned, with one signal per entry into the band.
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
