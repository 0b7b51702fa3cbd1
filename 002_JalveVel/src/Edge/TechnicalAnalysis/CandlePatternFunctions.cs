/*
 * Wraps the script engine's candlestick pattern functions as candle functions. Each subclass only
 * names one FormulaBase.CDL_ function. The shared Calculate hands that function, as a delegate, to
 * a private FormulaBase subclass whose Execute receives the symbol's bars. The package that Run
 * returns carries the pattern's series, and Calculate returns the data of its first output. A new
 * pattern needs only a subclass that overrides Pattern and carries the two attributes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.TechnicalAnalysis
{
    /// <summary>
    /// A candle pattern of the script engine (its CDL_ functions) as a candle function: the
    /// engine's value on each bar, positive for the bullish pattern, negative for the bearish one.
    /// </summary>
    public abstract class EngineCandleFunction : CandleFunction
    {
        /// <summary>
        /// The engine's pattern function, run with the symbol's bars as the current bars.
        /// </summary>
        protected abstract FormulaData Pattern();

        /// <summary>
        /// Builds a new runner on every call, so no bars or results carry over from one symbol to
        /// the next.
        /// </summary>
        public override double[] Calculate(IDataProvider data)
        {
            // Pattern is passed as a method group and not called here, so the engine function runs
            // only when the runner's Run is called.
            FormulaPackage package = new PatternRunner(Pattern).Execute(data);
            // The null-conditional makes an empty Outputs give null instead of throwing, so
            // callers must be ready for a null array.
            return package.Outputs.FirstOrDefault()?.Data;
        }

        // Runs a pattern function as a script does, so the engine reads the given bars.
        private sealed class PatternRunner : FormulaBase
        {
            /// <summary>
            /// The pattern delegate the runner evaluates; it is set once in the constructor and
            /// never changes.
            /// </summary>
            private readonly Func<FormulaData> pattern;

            public PatternRunner(Func<FormulaData> pattern)
            {
                this.pattern = pattern;
            }

            /// <summary>
            /// The CDL_ functions take no bars argument: they are static engine calls that read the
            /// current bars, which is why the pattern has to be evaluated inside this method.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {
                // Wrapping the pattern's series in a one-output package is what places it first in
                // Outputs, where Calculate reads it.
                return new FormulaPackage(pattern());
            }
        }
    }

    /// <summary>
    /// DisplayName and Description are System.ComponentModel attributes, read by whatever lists
    /// these functions to label and explain each one.
    /// </summary>
    [DisplayName("Doji")]
    [Description("Doji: open and close (nearly) equal.")]
    public class Doji : EngineCandleFunction
    {
        /// <summary>
        /// Each override maps to exactly one engine pattern; a wrong mapping compiles and runs
        /// without error and gives another pattern's values under this name.
        /// </summary>
        protected override FormulaData Pattern() => FormulaBase.CDL_DOJI();
    }

    [DisplayName("Doji Star")]
    [Description("Doji star: a long candle followed by a doji gapped away in its direction.")]
    public class DojiStar : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_DOJI_STAR();
    }

    [DisplayName("Dragonfly Doji")]
    [Description("Dragonfly doji: a doji with a long lower shadow and no upper shadow.")]
    public class DragonflyDoji : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_DRAGONFLY_DOJI();
    }

    [DisplayName("Gravestone Doji")]
    [Description("Gravestone doji: a doji with a long upper shadow and no lower shadow.")]
    public class GravestoneDoji : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_GRAVESTONE_DOJI();
    }

    [DisplayName("Long-Legged Doji")]
    [Description("Long-legged doji: a doji with a long shadow.")]
    public class LongLeggedDoji : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_LONG_LEGGED_DOJI();
    }

    [DisplayName("Engulfing")]
    [Description("Engulfing: a body that engulfs the prior body of the opposite colour.")]
    public class Engulfing : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_ENGULFING();
    }

    [DisplayName("Hammer")]
    [Description("Hammer: a small body near the high with a long lower shadow, after a decline.")]
    public class Hammer : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_HAMMER();
    }

    [DisplayName("Inverted Hammer")]
    [Description("Inverted hammer: a small body near the low with a long upper shadow, after a decline.")]
    public class InvertedHammer : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_INVERTED_HAMMER();
    }

    [DisplayName("Hanging Man")]
    [Description("Hanging man: the hammer shape near the high of the prior bar.")]
    public class HangingMan : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_HANGING_MAN();
    }

    [DisplayName("Shooting Star")]
    [Description("Shooting star: a small body near the low with a long upper shadow, gapped up.")]
    public class ShootingStar : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_SHOOTING_STAR();
    }

    [DisplayName("Harami")]
    [Description("Harami: a small body inside the prior long body.")]
    public class Harami : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_HARAMI();
    }

    [DisplayName("Harami Cross")]
    [Description("Harami cross: a doji inside the prior long body.")]
    public class HaramiCross : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_HARAMI_CROSS();
    }

    [DisplayName("Piercing")]
    [Description("Piercing: a white candle opening below the prior black candle's low and closing above its midpoint.")]
    public class Piercing : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_PIERCING();
    }

    [DisplayName("Belt Hold")]
    [Description("Belt hold: a long candle opening at its extreme.")]
    public class BeltHold : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_BELT_HOLD();
    }

    [DisplayName("Marubozu")]
    [Description("Marubozu: a long body with no shadows.")]
    public class Marubozu : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_MARUBOZU();
    }

    [DisplayName("Spinning Top")]
    [Description("Spinning top: a small body with shadows longer than the body.")]
    public class SpinningTop : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_SPINNING_TOP();
    }

    [DisplayName("Kicking")]
    [Description("Kicking: two marubozu of opposite colours with a gap between them.")]
    public class Kicking : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_KICKING();
    }

    [DisplayName("Three White Soldiers")]
    [Description("Three white soldiers: three long white candles, each closing higher.")]
    public class ThreeWhiteSoldiers : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_THREE_WHITE_SOLDIERS();
    }

    [DisplayName("Three Black Crows")]
    [Description("Three black crows: three long black candles, each closing lower.")]
    public class ThreeBlackCrows : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_THREE_BLACK_CROWS();
    }

    [DisplayName("Three Inside")]
    [Description("Three inside up/down: a harami confirmed by the third candle.")]
    public class ThreeInside : EngineCandleFunction
    {
        /// <summary>
        /// The up and down variants come back in one series, told apart by the sign of each value.
        /// </summary>
        protected override FormulaData Pattern() => FormulaBase.CDL_THREE_INSIDE();
    }

    [DisplayName("Three Outside")]
    [Description("Three outside up/down: an engulfing confirmed by the third candle.")]
    public class ThreeOutside : EngineCandleFunction
    {
        /// <summary>
        /// The up and down variants also share one series here, told apart by sign.
        /// </summary>
        protected override FormulaData Pattern() => FormulaBase.CDL_THREE_OUTSIDE();
    }

    [DisplayName("Hikkake")]
    [Description("Hikkake: an inside bar followed by a false breakout.")]
    public class Hikkake : EngineCandleFunction
    {
        protected override FormulaData Pattern() => FormulaBase.CDL_HIKKAKE();
    }
}
