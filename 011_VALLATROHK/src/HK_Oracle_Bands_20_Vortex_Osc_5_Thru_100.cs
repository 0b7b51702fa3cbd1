/*
 * Builds twenty vortex oscillators with periods 5 to 100 and turns each into a 0/1 flag for being
 * non-negative. The flags are summed into a 0–100 score and smoothed with a 5-bar average. Each
 * flag also yields an on/off change signal and copies lagged by one and two bars. Only the flags
 * and the series derived from them are returned, not the oscillators themselves.
 */
using System.Collections.Generic;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Twenty vortex oscillators with periods 5 to 100, combined into a score of how many are non-negative.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Vortex_Osc_5_Thru_100 : FormulaBase
    {
        private const int OscillatorCount = 20;
        private const double PeriodStep = 5d;

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // Vortex oscillators for periods 5, 10, ..., 100
            FormulaData[] oscillators = new FormulaData[OscillatorCount];
            for (int i = 0; i < OscillatorCount; i++)
            {
                int index = i + 1;
                // Index runs 1 to 20, so the period goes from 5 × 1 = 5 up to 5 × 20 = 100.
                double period = PeriodStep * index;

                // The summed ATR(1d) over the period is the shared denominator for both vortex
                // lines of this period.
                FormulaData trueRangeSum = SUM(ATR(1d), period);
                trueRangeSum.Name = "trSum" + index;

                // Where the summed range is zero, the line is set to 0 instead of dividing by
                // zero.
                FormulaData vortexPlus = IF(trueRangeSum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), period) / trueRangeSum);
                vortexPlus.Name = "VtxP" + index;
                vortexPlus.SetAttrs("ColorGreen");

                FormulaData vortexMinus = IF(trueRangeSum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), period) / trueRangeSum);
                vortexMinus.Name = "VtxM" + index;
                vortexMinus.SetAttrs("ColorRed");

                FormulaData oscillator = vortexPlus - vortexMinus;
                oscillator.Name = "OST" + index;
                oscillator.SetAttrs("Colorstick");
                oscillators[i] = oscillator;
            }

            // 1 where the oscillator is non-negative, otherwise 0
            FormulaData[] aboveZero = new FormulaData[OscillatorCount];
            for (int i = 0; i < OscillatorCount; i++)
            {
                // An oscillator of exactly zero counts as 1.
                FormulaData flag = IF(oscillators[i] >= 0d, 1d, 0d);
                flag.Name = "A" + (i + 1);
                aboveZero[i] = flag;
            }

            // The sum is seeded with the first flag and adds the rest from index 1, so all 20
            // flags appear once.
            FormulaData total = aboveZero[0];
            for (int i = 1; i < OscillatorCount; i++)
            {
                total = total + aboveZero[i];
            }
            // Scaling by 5 maps the 0–20 count onto 0–100; for example, 13 non-negative
            // oscillators give 65.
            total = total * 5d;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");

            FormulaData totalAverage = MA(total, 5d);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");

            // +1 when a flag turns on, -1 when it turns off
            FormulaData[] signals = new FormulaData[OscillatorCount];
            for (int i = 0; i < OscillatorCount; i++)
            {
                FormulaData flag = aboveZero[i];
                // Gives +1 when the flag goes from 0 to 1 against the prior bar, -1 when it goes
                // from 1 to 0, and 0 when it is unchanged.
                FormulaData signal = IF(flag == 1d & REF(flag, 1d) == 0d, 1d, IF(flag == 0d & REF(flag, 1d) == 1d, -1d, 0d));
                signal.Name = "A" + (i + 1) + "Sig";
                signals[i] = signal;
            }

            // Flags one and two bars back
            List<FormulaData> laggedFlags = new List<FormulaData>();
            // Entries are interleaved per oscillator (R1A1, R2A1, R1A2, …), giving 40 series.
            for (int i = 0; i < OscillatorCount; i++)
            {
                FormulaData oneBack = REF(aboveZero[i], 1d);
                oneBack.Name = "R1A" + (i + 1);
                laggedFlags.Add(oneBack);

                FormulaData twoBack = REF(aboveZero[i], 2d);
                twoBack.Name = "R2A" + (i + 1);
                laggedFlags.Add(twoBack);
            }

            // The package holds 20 flags, Total, TotalA, 20 signals and 40 lagged flags, 82 series
            // in that order.
            List<FormulaData> outputs = new List<FormulaData>();
            outputs.AddRange(aboveZero);
            outputs.Add(total);
            outputs.Add(totalAverage);
            outputs.AddRange(signals);
            outputs.AddRange(laggedFlags);

            return new FormulaPackage(outputs.ToArray(), "");
        }

        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
