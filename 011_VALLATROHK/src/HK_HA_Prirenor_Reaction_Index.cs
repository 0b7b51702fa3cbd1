/*
 * Computes a momentum oscillator on Heikin-Ashi candles in which each bar's momentum is scaled by
 * two ratios. One is the candle range relative to its average; the other is V relative to its
 * average. Around the result, the method draws a band from a 34-bar mean and standard deviation,
 * and it shades the oscillator above and below zero. The period N, registered in the constructor,
 * drives both the momentum lookback and the averaging.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Prirenor_Reaction_Index : FormulaBase
    {
        public double N;
        public HK_HA_Prirenor_Reaction_Index()
        {
            // N starts at 10 and is bounded by 0 and 100. With N at 0, REF looks back zero bars,
            // so the momentum is always 0.
            base.AddParam(nameof (N), "10", "0", "100", "", FormulaParamType.NONE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData haClose = this.STOCKHEIKINASHI;
            haClose.Name = "HC";
            ( haClose["O"]).Name = "HO";
            FormulaData haHigh = haClose["H"];
            haHigh.Name = "HH";
            FormulaData haLow = haClose["L"];
            haLow.Name = "HL";
            // Close now minus close N bars back. For example, 105 against 100 gives 5.
            FormulaData momentum = haClose - FormulaBase.REF(haClose, this.N);
            momentum.Name = "M";
            FormulaData range = haHigh - haLow;
            range.Name = "RNG";
            // Range over its N-bar EMA, divided by V over its N-bar EMA. A range twice its average
            // combined with a V twice its average gives a factor of 1, leaving the momentum
            // unchanged.
            FormulaData factor = range / FormulaBase.EMA(range, this.N) / (this.V / FormulaBase.EMA(this.V, this.N));
            factor.Name = "F";
            FormulaData reactionIndex = factor * momentum;
            reactionIndex.Name = "A1";
            reactionIndex.SetAttrs("Width2,ColorBlue");
            // Both zone lines are 1.3185 standard deviations of the index from its 34-bar mean,
            // above and below. They do not depend on N.
            FormulaData upperZone = FormulaBase.MA(reactionIndex, 34.0) + (FormulaData) 1.3185 * FormulaBase.STD(reactionIndex, 34.0);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("width2,ColorViolet");
            FormulaData lowerZone = FormulaBase.MA(reactionIndex, 34.0) - (FormulaData) 1.3185 * FormulaBase.STD(reactionIndex, 34.0);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("width2,ColorViolet");
            // The strict tests leave bars where the index is exactly 0 unshaded.
            FormulaData positiveFill = this.FILLRGN(reactionIndex > 0.0, reactionIndex, 0.0);
            positiveFill.SetAttrs("Brush#300000FF");
            FormulaData negativeFill = this.FILLRGN(reactionIndex < 0.0, reactionIndex, 0.0);
            negativeFill.SetAttrs("Brush#30FF0000");
            return new FormulaPackage(new FormulaData[5]
            {
                reactionIndex,
                upperZone,
                lowerZone,
                positiveFill,
                negativeFill
            }, "");
        }

        public override string LongName => "Osc";

        public override string Description => "";
    }
}
