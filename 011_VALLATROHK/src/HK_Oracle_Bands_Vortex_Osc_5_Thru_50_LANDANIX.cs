/*
 * Builds a trend-agreement event from ten vortex-style oscillators with windows of 5, 10, ... 50
 * bars. Each window sums upward and downward bar-to-bar movement, divides both by the same summed
 * one-bar ATR, and subtracts them to get an oscillator. Every oscillator becomes a 0/1 flag for
 * "not negative", and the flags are combined into a 0–100 score. The score is compared with its
 * own three-bar average, and only the crossing of the score above that average is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Groups this formula under the "LANDERA" category together with the namespace of the same
    /// name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_5_Thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_5_Thru_50_LANDANIX() { }

        /// <summary>
        /// Runs as one straight dataflow with no branching in C#. Each FormulaData is a whole
        /// series, so IF, SUM and the comparisons act bar by bar. The blocks must stay in this
        /// order because later expressions read the variables built above them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The series below are built from base-class members, so the provider is assigned on
            // the base before any of them is evaluated.
            base.DataProvider = DP;

            // ---------- 5-period ----------
            FormulaData _5_trueRange_sum          = SUM(ATR(1d), 5d); _5_trueRange_sum.Name = "trSum5";
            // The guard gives 0 instead of the ratio when the summed true range is 0, so a flat
            // window reads 0.
            FormulaData _5_vortexPlus             = IF(_5_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 5d) / _5_trueRange_sum);
            // The Name and SetAttrs calls only label and style the series. They do not change its
            // values.
            _5_vortexPlus.Name                    = "VtxP5";  _5_vortexPlus.SetAttrs("ColorGreen");
            // This is the mirror of the plus line: each bar's low is measured against the previous
            // bar's high, and the same true-range sum is used as the denominator. That shared
            // denominator is what makes the two lines directly comparable.
            FormulaData _5_vortexMinus            = IF(_5_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 5d) / _5_trueRange_sum);
            _5_vortexMinus.Name                   = "VtxM5";  _5_vortexMinus.SetAttrs("ColorRed");
            // A positive value means upward movement dominated the window. For example, a
            // plus-movement sum of 12 and a minus-movement sum of 8 over a true-range sum of 10
            // give 1.2 − 0.8 = 0.4. When the true-range sum is 0, both sides are guarded to 0, so
            // the oscillator is exactly 0.
            FormulaData _5_oscillator             = _5_vortexPlus - _5_vortexMinus;             _5_oscillator.Name = "OST5"; _5_oscillator.SetAttrs("Colorstick");

            // ---------- 10-period ----------
            FormulaData _10_trueRange_sum         = SUM(ATR(1d), 10d); _10_trueRange_sum.Name = "trSum10";
            // From here on, each block repeats the 5-period block exactly, with only the window
            // length in both SUMs changed. A change to the formula has to be made in all ten
            // blocks to keep them consistent.
            FormulaData _10_vortexPlus            = IF(_10_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 10d) / _10_trueRange_sum);
            _10_vortexPlus.Name                   = "VtxP10"; _10_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _10_vortexMinus           = IF(_10_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 10d) / _10_trueRange_sum);
            _10_vortexMinus.Name                  = "VtxM10"; _10_vortexMinus.SetAttrs("ColorRed");
            FormulaData _10_oscillator            = _10_vortexPlus - _10_vortexMinus; _10_oscillator.Name = "OST10"; _10_oscillator.SetAttrs("Colorstick");

            // ---------- 15-period ----------
            FormulaData _15_trueRange_sum         = SUM(ATR(1d), 15d); _15_trueRange_sum.Name = "trSum15";
            FormulaData _15_vortexPlus            = IF(_15_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 15d) / _15_trueRange_sum);
            _15_vortexPlus.Name                   = "VtxP15"; _15_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _15_vortexMinus           = IF(_15_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 15d) / _15_trueRange_sum);
            _15_vortexMinus.Name                  = "VtxM15"; _15_vortexMinus.SetAttrs("ColorRed");
            FormulaData _15_oscillator            = _15_vortexPlus - _15_vortexMinus; _15_oscillator.Name = "OST15"; _15_oscillator.SetAttrs("Colorstick");

            // ---------- 20-period ----------
            FormulaData _20_trueRange_sum         = SUM(ATR(1d), 20d); _20_trueRange_sum.Name = "trSum20";
            FormulaData _20_vortexPlus            = IF(_20_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 20d) / _20_trueRange_sum);
            _20_vortexPlus.Name                   = "VtxP20"; _20_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _20_vortexMinus           = IF(_20_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 20d) / _20_trueRange_sum);
            _20_vortexMinus.Name                  = "VtxM20"; _20_vortexMinus.SetAttrs("ColorRed");
            FormulaData _20_oscillator            = _20_vortexPlus - _20_vortexMinus; _20_oscillator.Name = "OST20"; _20_oscillator.SetAttrs("Colorstick");

            // ---------- 25-period ----------
            FormulaData _25_trueRange_sum         = SUM(ATR(1d), 25d); _25_trueRange_sum.Name = "trSum25";
            FormulaData _25_vortexPlus            = IF(_25_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 25d) / _25_trueRange_sum);
            _25_vortexPlus.Name                   = "VtxP25"; _25_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _25_vortexMinus           = IF(_25_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 25d) / _25_trueRange_sum);
            _25_vortexMinus.Name                  = "VtxM25"; _25_vortexMinus.SetAttrs("ColorRed");
            FormulaData _25_oscillator            = _25_vortexPlus - _25_vortexMinus; _25_oscillator.Name = "OST25"; _25_oscillator.SetAttrs("Colorstick");

            // ---------- 30-period ----------
            FormulaData _30_trueRange_sum         = SUM(ATR(1d), 30d); _30_trueRange_sum.Name = "trSum30";
            FormulaData _30_vortexPlus            = IF(_30_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 30d) / _30_trueRange_sum);
            _30_vortexPlus.Name                   = "VtxP30"; _30_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _30_vortexMinus           = IF(_30_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 30d) / _30_trueRange_sum);
            _30_vortexMinus.Name                  = "VtxM30"; _30_vortexMinus.SetAttrs("ColorRed");
            FormulaData _30_oscillator            = _30_vortexPlus - _30_vortexMinus; _30_oscillator.Name = "OST30"; _30_oscillator.SetAttrs("Colorstick");

            // ---------- 35-period ----------
            FormulaData _35_trueRange_sum         = SUM(ATR(1d), 35d); _35_trueRange_sum.Name = "trSum35";
            FormulaData _35_vortexPlus            = IF(_35_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 35d) / _35_trueRange_sum);
            _35_vortexPlus.Name                   = "VtxP35"; _35_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _35_vortexMinus           = IF(_35_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 35d) / _35_trueRange_sum);
            _35_vortexMinus.Name                  = "VtxM35"; _35_vortexMinus.SetAttrs("ColorRed");
            FormulaData _35_oscillator            = _35_vortexPlus - _35_vortexMinus; _35_oscillator.Name = "OST35"; _35_oscillator.SetAttrs("Colorstick");

            // ---------- 40-period ----------
            FormulaData _40_trueRange_sum         = SUM(ATR(1d), 40d); _40_trueRange_sum.Name = "trSum40";
            FormulaData _40_vortexPlus            = IF(_40_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 40d) / _40_trueRange_sum);
            _40_vortexPlus.Name                   = "VtxP40"; _40_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _40_vortexMinus           = IF(_40_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 40d) / _40_trueRange_sum);
            _40_vortexMinus.Name                  = "VtxM40"; _40_vortexMinus.SetAttrs("ColorRed");
            FormulaData _40_oscillator            = _40_vortexPlus - _40_vortexMinus; _40_oscillator.Name = "OST40"; _40_oscillator.SetAttrs("Colorstick");

            // ---------- 45-period ----------
            FormulaData _45_trueRange_sum         = SUM(ATR(1d), 45d); _45_trueRange_sum.Name = "trSum45";
            FormulaData _45_vortexPlus            = IF(_45_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 45d) / _45_trueRange_sum);
            _45_vortexPlus.Name                   = "VtxP45"; _45_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _45_vortexMinus           = IF(_45_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 45d) / _45_trueRange_sum);
            _45_vortexMinus.Name                  = "VtxM45"; _45_vortexMinus.SetAttrs("ColorRed");
            FormulaData _45_oscillator            = _45_vortexPlus - _45_vortexMinus; _45_oscillator.Name = "OST45"; _45_oscillator.SetAttrs("Colorstick");

            // ---------- 50-period ----------
            FormulaData _50_trueRange_sum         = SUM(ATR(1d), 50d); _50_trueRange_sum.Name = "trSum50";
            FormulaData _50_vortexPlus            = IF(_50_trueRange_sum == 0d, 0d, SUM(ABS(HIGH - REF(LOW, 1d)), 50d) / _50_trueRange_sum);
            _50_vortexPlus.Name                   = "VtxP50"; _50_vortexPlus.SetAttrs("ColorGreen");
            FormulaData _50_vortexMinus           = IF(_50_trueRange_sum == 0d, 0d, SUM(ABS(LOW - REF(HIGH, 1d)), 50d) / _50_trueRange_sum);
            _50_vortexMinus.Name                  = "VtxM50"; _50_vortexMinus.SetAttrs("ColorRed");
            FormulaData _50_oscillator            = _50_vortexPlus - _50_vortexMinus; _50_oscillator.Name = "OST50"; _50_oscillator.SetAttrs("Colorstick");

            // Each flag is 1 when its oscillator is zero or above, and 0 otherwise. Because the
            // test is >=, a flat window whose guarded oscillator is 0 counts as agreement.
            FormulaData a5  = IF((_5_oscillator  >= 0d), 1d, 0d); a5.Name  = "A5";
            FormulaData a10 = IF((_10_oscillator >= 0d), 1d, 0d); a10.Name = "A10";
            FormulaData a15 = IF((_15_oscillator >= 0d), 1d, 0d); a15.Name = "A15";
            FormulaData a20 = IF((_20_oscillator >= 0d), 1d, 0d); a20.Name = "A20";
            FormulaData a25 = IF((_25_oscillator >= 0d), 1d, 0d); a25.Name = "A25";
            FormulaData a30 = IF((_30_oscillator >= 0d), 1d, 0d); a30.Name = "A30";
            FormulaData a35 = IF((_35_oscillator >= 0d), 1d, 0d); a35.Name = "A35";
            FormulaData a40 = IF((_40_oscillator >= 0d), 1d, 0d); a40.Name = "A40";
            FormulaData a45 = IF((_45_oscillator >= 0d), 1d, 0d); a45.Name = "A45";
            FormulaData a50 = IF((_50_oscillator >= 0d), 1d, 0d); a50.Name = "A50";
            
            // The ten flags add up to a count from 0 to 10, and multiplying by 10 turns that into
            // a score from 0 to 100 in steps of 10. For example, seven non-negative oscillators
            // give a Total of 70.
            FormulaData aaa = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10d;
            aaa.Name = "Total";
            aaa.SetAttrs("Width2,ColorBlack");

            // This averages the last three Total values. For example, Totals of 50, 50 and then 70
            // give a TotalA of (50 + 50 + 70) / 3 ≈ 56.67 on the latest bar.
            FormulaData aaaa = MA(aaa, 3d);
            aaaa.Name = "TotalA";
            aaaa.SetAttrs("Width2,ColorRed");
            
            // The event compares the raw score with its smoothed version. In the example above,
            // the previous bar has Total 50 against an average of 50, and the latest bar has 70
            // against about 56.67, so Total has moved from not above its average to above it.
            FormulaData cross = CROSSABOVE(aaa, aaaa);
            cross.Name = "Event";
            cross.SetAttrs("ColorGreen");

            // Only the crossover series is placed in the package. The oscillators, flags, Total
            // and TotalA are intermediate series used to build it.
            return new FormulaPackage(new FormulaData[] { cross }, "");
        }

        /// <summary>
        /// This display name matches the Name given to the single returned series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
