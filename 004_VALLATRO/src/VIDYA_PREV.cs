/*
 * Draws an adaptive moving average over the close whose per-bar weight K is ALPHA times the
 * close's standard deviation divided by that deviation's own N-bar average. A local function walks
 * the bars in order, blending the price term with the last non-NaN result it produced, and Run
 * returns that one series.
 */
using System;

namespace VALLATRO
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("Self Referencing")]
    [PanePlacement(Overlay = true)]
    public class VIDYA_PREV : FormulaBase
    {
        public double N;
        public double ALPHA;

        public VIDYA_PREV()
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
            // With ALPHA at 0.2, a deviation twice its average gives K = 0.4, and one at half its
            // average gives 0.1.
            K.Name = "K";
            FormulaData ComputeVidya()
            {
                FormulaData price = C;
                FormulaData result = new FormulaData(C.Length);
                result.SetNaNs();
                // given and anyGiven carry the last non-NaN result from one loop pass to the next;
                // until one exists, the blend falls back to the price term.
                double given = double.NaN;
                bool anyGiven = false;
                for (int i = 0; i < result.Length; i++)
                {
                    // Read own previous value, falling back to price
                    // until the line has been given a value
                    double val = __PrevAt(K, i) * __PrevAt(price, i) + (1 - __PrevAt(K, i)) * (anyGiven ? given : __PrevAt(price, i));
                    // Each bar stores the K term times the price term plus one minus the K term
                    // times the carried value: 0.2, 100 and 95 give 20 + 76 = 96. A NaN from any
                    // term is stored but never carried, so the next bar still blends against the
                    // last real value.
                    result.Data[i] = val;
                    if (!double.IsNaN(val))
                    {
                        given = val;
                        anyGiven = true;
                    }
                }
                return result;
            }
            FormulaData MyVidya = ComputeVidya();
            MyVidya.Name = "MyVidya";
            MyVidya.SetAttrs(" width2");

            return new FormulaPackage(new FormulaData[] { MyVidya });
        }

        public override string LongName
        {
            get
            {
                return "Variable Index Dynamic Average (PREV)";
            }
        }

        public override string Description
        {
            get
            {
                return "Variable Index Dynamic Average (Tushar Chande) written in chart script with the PREV keyword. VIDYA is an EMA whose smoothing constant K scales with volatility - K = Alpha * STDP(C,N) / MA(STDP(C,N),N) - so it hugs price in fast markets and smooths hard in quiet ones. PREV(C) means \"this line's own previous value, seeded with the close while the line has no history\". Edit the K line to design your own adaptive average - e.g. a CMO-based ratio gives Chande's classic VIDYA (implemented in VIDYA_CMO_RECUR). See VIDYA_RECUR for the same indicator as a one-line RECUR call.";
            }
        }
    }
}
