/*
 * Plots ten volume-oscillator signals as a stack of colored rows on a fixed scale of constant band
 * levels. Run builds ten percentage oscillators from exponential averages of volume and turns each
 * into a 0/1 negative flag. It sums the flags into a score from 0 to 100 and adds a 3-bar smoothed
 * copy of that score. It then pairs each flag with one row between adjacent band levels, drawing
 * two tracks and a fill whose brush depends on the flag. The oscillators are not returned; only
 * the score, its average, the tracks and the fills are.
 */
using System.Collections.Generic;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PVO_v1_7_Thru_70 : FormulaBase
    {
        private const int Levels = 10;
        private const string BandAttrs = "Width2,ColorBlack";
        private const string TrackAttrs = "width2,ColorBlack";
        private const string NegativeBrush = "Brush#70008000";
        private const string PositiveBrush = "Brush#70800000";

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Percentage volume oscillators: EMA(7*i) against EMA(7*(i+1)).
            var oscillators = new FormulaData[Levels];
            for (int i = 0; i < Levels; i++)
            {
                // For i = 0 this compares EMA 7 with EMA 14, and for i = 9 it compares EMA 70 with
                // EMA 77. The difference is divided by the fast average and scaled to percent.
                double fast = 7d * (i + 1);
                double slow = 7d * (i + 2);
                FormulaData oscillator = (EMA(V, fast) - EMA(V, slow)) / EMA(V, fast) * (FormulaData)100d;
                oscillator.Name = "PVO" + (5 * (i + 1));
                oscillators[i] = oscillator;
            }

            FormulaData width = (FormulaData)11d;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d;
            highest.Name = "highest";
            // (110 - 0) / 11 gives a constant band spacing of 10.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            // band1 is the top band, band11 the bottom one.
            var bands = new FormulaData[Levels + 1];
            FormulaData previous = highest;
            for (int i = 0; i < bands.Length; i++)
            {
                // Each band steps 10 below the previous one, so band1 is 100 and band11 is 0; the
                // 110 level itself never becomes a band.
                FormulaData band = previous - bandWidth;
                band.Name = "band" + (i + 1);
                band.SetAttrs(BandAttrs);
                bands[i] = band;
                previous = band;
            }

            // 1 when the oscillator is negative, 0 otherwise.
            var flags = new FormulaData[Levels];
            for (int i = 0; i < Levels; i++)
            {
                // An oscillator of exactly zero counts as non-negative and gives 0.
                FormulaData flag = IF((oscillators[i] >= (FormulaData)0d), (FormulaData)0d, (FormulaData)1d);
                flag.Name = "A" + (5 * (i + 1));
                flags[i] = flag;
            }

            FormulaData sum = flags[0];
            for (int i = 1; i < Levels; i++)
            {
                sum = sum + flags[i];
            }
            // With all ten flags set the score is 10 × 10 = 100, and with none it is 0. It moves
            // in steps of 10, so three negative oscillators give 30, the level of band8.
            FormulaData total = sum * (FormulaData)10d;
            total.Name = "Total";
            total.SetAttrs(BandAttrs);

            FormulaData totalAverage = MA(total, 3d);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");

            var outputs = new List<FormulaData> { total, totalAverage };
            var upperTracks = new FormulaData[Levels];
            var lowerTracks = new FormulaData[Levels];

            // From the longest oscillator (top band pair) down to the shortest.
            for (int level = Levels - 1; level >= 0; level--)
            {
                FormulaData flag = flags[level];
                // Level 9 gets band1 and band2 (100 and 90), and level 0 gets band10 and band11
                // (10 and 0). This gives each oscillator its own 10-wide row.
                FormulaData upperBand = bands[Levels - 1 - level];
                FormulaData lowerBand = bands[Levels - level];
                string suffix = "_AR" + (5 * (level + 1));

                // Both tracks span the same two bands and are only swapped by the flag, so the
                // region between them covers the whole row in either state.
                FormulaData track1 = IF(flag == (FormulaData)1d, upperBand, lowerBand);
                track1.Name = "track1" + suffix;
                track1.SetAttrs(TrackAttrs);
                FormulaData track2 = IF(flag == (FormulaData)1d, lowerBand, upperBand);
                track2.Name = "track2" + suffix;
                track2.SetAttrs(TrackAttrs);

                // Only one of the two fills applies on a bar: a flag of 1 uses NegativeBrush, and
                // a flag of 0 uses PositiveBrush.
                FormulaData negativeFill = FILLRGN(flag == (FormulaData)1d, track1, track2);
                negativeFill.SetAttrs(NegativeBrush);
                FormulaData positiveFill = FILLRGN(flag == (FormulaData)0d, track1, track2);
                positiveFill.SetAttrs(PositiveBrush);

                upperTracks[level] = track1;
                lowerTracks[level] = track2;
                outputs.Add(track1);
                outputs.Add(track2);
                outputs.Add(negativeFill);
                outputs.Add(positiveFill);
            }

            // Label text is turned off for the twenty track series; Total, TotalA and the fills
            // are not touched here.
            for (int level = 0; level < Levels; level++)
            {
                SETTEXTVISIBLE(upperTracks[level], false);
                SETTEXTVISIBLE(lowerTracks[level], false);
            }

            // Outputs are ordered Total, TotalA, then four series per level from level 9 down to
            // level 0.
            return new FormulaPackage(outputs.ToArray(), "");
        }

        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
