using System;

namespace VALLATRO
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("Self Referencing")]
    [PanePlacement(Overlay = true)]
    public class VIDYA_CMO_RECUR : FormulaBase
    {
        public double N;
        public double ALPHA;

        public VIDYA_CMO_RECUR()
        {
            AddParam("N", "9", "2", "1000", "CMO lookback");
            AddParam("Alpha", "0.2", "0", "1", "Base smoothing constant");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");

            // Chande's volatility index is the absolute Chande Momentum
            // Oscillator: |up-moves - down-moves| / (up-moves + down-moves)
            // over N bars. One-sided markets push it toward 1 (fast
            // tracking); two-sided chop pushes it toward 0 (heavy
            // smoothing).
            FormulaData Up = SUM(MAX(C - REF(C, 1), SERIES(0)), N);
            Up.Name = "Up";
            FormulaData Dn = SUM(MAX(REF(C, 1) - C, SERIES(0)), N);
            Dn.Name = "Dn";
            // Guarded division: no movement at all gives K = 0
            FormulaData K = IF(Up + Dn != 0, ALPHA * ABS(Up - Dn) / (Up + Dn), 0);
            K.Name = "K";

            // Same RECUR shape as VIDYA_RECUR: while K is missing the line takes the price, so it
            // starts from the price and not from the seed 0.
            FormulaData MyVidya = RECUR(IF(ISNAN(K), 0, 1 - K), IF(ISNAN(K), C, K * C), 0);
            MyVidya.Name = "MyVidya";
            MyVidya.SetAttrs(" width2");

            return new FormulaPackage(new FormulaData[] { MyVidya });
        }

        public override string LongName
        {
            get
            {
                return "Variable Index Dynamic Average - Chande CMO (RECUR)";
            }
        }

        public override string Description
        {
            get
            {
                return "Tushar Chande's original VIDYA formulation, where the volatility index is the absolute Chande Momentum Oscillator: |up-moves - down-moves| / (up-moves + down-moves) over N bars. One-sided markets push it toward 1 (fast tracking); two-sided chop pushes it toward 0 (heavy smoothing). There is no built-in CMO function, so the oscillator is computed inline with SUM and MAX. Companion to VIDYA_RECUR (standard-deviation ratio) and KAMA_RECUR (efficiency ratio) - three adaptive-alpha recipes on the same one-line RECUR shape.";
            }
        }
    }
}
