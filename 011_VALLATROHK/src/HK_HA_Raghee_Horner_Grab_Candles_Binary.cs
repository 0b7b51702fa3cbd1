using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Raghee Horner grab candle correlators
    /// Binary strategy
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_Raghee_Horner_Grab_Candles_Binary : FormulaBase
    {
        /// <summary>
        /// The chart calls this for each evaluation. DP must be assigned before STOCKHEIKINASHI is
        /// read, because that series is built from this provider.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            DataProvider = DP;

            // Heikin-Ashi
            var INPUT = STOCKHEIKINASHI;
            // Naming the series "HC" marks INPUT as the Heikin-Ashi close. The comparisons below
            // use INPUT as the close series.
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

            // This close EMA only names and styles a line. It is not returned, and no zone test
            // reads it.
            var closeEMA = EMA(INPUT, 34);
            closeEMA.Name = "CB";
            closeEMA.SetAttrs("width2,ColorBlue");

            var lowEMA = EMA(HL, 34);
            lowEMA.Name = "LB";
            lowEMA.SetAttrs("width2,ColorRed");

            // Comparisons are strict. A close exactly on the high EMA is not Bullish, and the
            // Neutral test below excludes it as well.
            var Bullish = IF(INPUT > highEMA, 1, 0);
            Bullish.Name = "Bullish";
            Bullish.SetAttrs("width2,ColorGreen");

            var Bearish = IF(INPUT < lowEMA, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");

            // The bounds are strict on both sides. A close equal to either EMA sets none of the
            // three flags, so their sum can be 0 on such a bar.
            var Neutral = IF((INPUT < highEMA) & (INPUT > lowEMA), 1, 0);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("width2,ColorBlue");

            // Each flag is 0 or 1, so testing for 1 shades exactly the bars in that zone.
            FormulaData FillArea1 = FILLRGN(Bullish == 1, 1, 0);
            FillArea1.SetAttrs("ExtendLR,Brush#95008000");

            FormulaData FillArea2 = FILLRGN(Bearish == 1, 1, 0);
            FillArea2.SetAttrs("ExtendLR,Brush#95FF0000");

            FormulaData FillArea3 = FILLRGN(Neutral == 1, 1, 0);
            FillArea3.SetAttrs("ExtendLR,Brush#9500FFFF");

            // The three flags are returned before the fills. Each fill keeps its own colour, and
            // its brush alpha is 95 hex.
            return new FormulaPackage(new FormulaData[] { Bullish, Bearish, Neutral, FillArea1, FillArea2, FillArea3 }, "");

        }

        public override string LongName
        {
            get
            {
                // The short name "Binary" marks this as the 0/1 zone view, not one of the event
                // scripts.
                return "Binary";
            }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
