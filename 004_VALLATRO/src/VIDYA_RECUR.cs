using System;

namespace VALLATRO
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("Self Referencing")]
    [PanePlacement(Overlay = true)]
    public class VIDYA_RECUR : FormulaBase
    {
        public double N;
        public double ALPHA;

        public VIDYA_RECUR()
        {
            AddParam("N", "15", "1", "10000", "Volatility lookback");
            AddParam("Alpha", "0.2", "0", "1", "Base smoothing constant");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");

            FormulaData SD = STDP(C, N);
            SD.Name = "SD";
            // Volatility index: deviation relative to its own moving
            // average, scaling the base smoothing constant Alpha
            FormulaData K = ALPHA * SD / MA(SD, N);
            K.Name = "K";
            // X = A*PrevX + B; while K is missing the line takes the price, so it starts from the
            // price as VIDYA_PREV does, not from the seed 0
            FormulaData MyVidya = RECUR(IF(ISNAN(K), 0, 1 - K), IF(ISNAN(K), C, K * C), 0);
            MyVidya.Name = "MyVidya";
            MyVidya.SetAttrs(" width2");

            return new FormulaPackage(new FormulaData[] { MyVidya });
        }

        public override string LongName
        {
            get
            {
                return "Variable Index Dynamic Average (RECUR)";
            }
        }

        public override string Description
        {
            get
            {
                return "The same adaptive VIDYA recurrence as VIDYA_PREV written as a single RECUR(A, B, Seed) call, which computes X = A*PrevX + B each bar. Any variable-alpha EMA fits this shape: A = 1-K carries the previous value, B = K*C blends in the new price.";
            }
        }
    }
}
