using JalveVel.Edge.Scripting.DataProvider;

namespace JalveVel.Edge.Scripting
{
    /// <summary>
    /// The candlestick pattern functions CDL_*: each reads the open, high, low and close of the
    /// bars the running formula was given and returns +100 on a bar completing a bullish
    /// pattern, -100 on one completing a bearish pattern and 0 elsewhere (NaN while the averages
    /// the pattern measures its candles against are not filled). The scripts split the two sides
    /// by the sign: CDL_BELT_HOLD() &gt; 0 for bulls, &lt; 0 for bears. The definitions are in
    /// CandlePatterns. CDL_THREE_OUTSIDE is with the core functions.
    /// </summary>
    public abstract partial class FormulaBase
    {
        /// <summary>
        /// The candle patterns over the bars of the formula running on this thread.
        /// </summary>
        private static CandlePatterns Candles()
        {
            IDataProvider dp = CurrentProvider;
            return new CandlePatterns(Values(Column(dp, "OPEN")), Values(Column(dp, "HIGH")),
                Values(Column(dp, "LOW")), Values(Column(dp, "CLOSE")));
        }

        /// <summary>
        /// Abandoned baby: a long candle, a doji gapped away from it and a candle gapped back the
        /// other way closing well into the first body (penetration is the share of that body). +100
        /// bullish, -100 bearish.
        /// </summary>
        public static FormulaData CDL_ABANDONED_BABY(double penetration) => new FormulaData(Candles().AbandonedBaby(penetration));

        /// <summary>
        /// Advance block: three rising white candles losing strength (shrinking bodies or growing
        /// upper shadows); -100.
        /// </summary>
        public static FormulaData CDL_ADVANCE_BLOCK() => new FormulaData(Candles().AdvanceBlock());

        /// <summary>
        /// Belt hold: a long candle opening at its low (+100, white) or at its high (-100, black).
        /// </summary>
        public static FormulaData CDL_BELT_HOLD() => new FormulaData(Candles().BeltHold());

        /// <summary>
        /// Breakaway: a long candle, a gap, three candles extending the move and a candle of the
        /// other colour closing inside the gap. Signed by the last candle.
        /// </summary>
        public static FormulaData CDL_BREAKAWAY() => new FormulaData(Candles().Breakaway());

        /// <summary>
        /// Closing marubozu: a long candle with no shadow on its closing end. Signed by its colour.
        /// </summary>
        public static FormulaData CDL_CLOSING_MARUBOZU() => new FormulaData(Candles().ClosingMarubozu());

        /// <summary>
        /// Concealing baby swallow: two black marubozu, a gapped black candle reaching into the
        /// second body, and a black candle engulfing it; +100.
        /// </summary>
        public static FormulaData CDL_CONCEAL_BABYS_WALL() => new FormulaData(Candles().ConcealBabysWall());

        /// <summary>
        /// Counterattack: two long candles of opposite colours closing at the same level. Signed by
        /// the second.
        /// </summary>
        public static FormulaData CDL_COUNTER_ATTACK() => new FormulaData(Candles().CounterAttack());

        /// <summary>
        /// Dark cloud cover: a long white candle, then a black one opening above its high and
        /// closing below its midpoint (penetration share of the body); -100.
        /// </summary>
        public static FormulaData CDL_DARK_CLOUD_COVER(double penetration) => new FormulaData(Candles().DarkCloudCover(penetration));

        /// <summary>Doji: open and close (nearly) equal; +100.</summary>
        public static FormulaData CDL_DOJI() => new FormulaData(Candles().Doji());

        /// <summary>
        /// Doji star: a long candle followed by a doji gapped away in its direction. -100 after a
        /// white candle, +100 after a black one.
        /// </summary>
        public static FormulaData CDL_DOJI_STAR() => new FormulaData(Candles().DojiStar());

        /// <summary>
        /// Dragonfly doji: a doji with no upper shadow and a long lower one; +100.
        /// </summary>
        public static FormulaData CDL_DRAGONFLY_DOJI() => new FormulaData(Candles().DragonflyDoji());

        /// <summary>
        /// Engulfing: a body that engulfs the previous body of the other colour. Signed by the
        /// engulfing candle.
        /// </summary>
        public static FormulaData CDL_ENGULFING() => new FormulaData(Candles().Engulfing());

        /// <summary>
        /// Evening doji star: a long white candle, a doji gapped above it, and a black candle
        /// closing well into the first body; -100.
        /// </summary>
        public static FormulaData CDL_EVENING_DOJI_STAR(double penetration) => new FormulaData(Candles().EveningDojiStar(penetration));

        /// <summary>
        /// Evening star: a long white candle, a short candle gapped above it, and a black candle
        /// closing well into the first body; -100.
        /// </summary>
        public static FormulaData CDL_EVENING_STAR(double penetration) => new FormulaData(Candles().EveningStar(penetration));

        /// <summary>
        /// Up/down-gap side-by-side white lines: two similar white candles after a gap. +100 after
        /// an up gap, -100 after a down gap.
        /// </summary>
        public static FormulaData CDL_GAP_SIDE_SIDE_WHITE() => new FormulaData(Candles().GapSideSideWhite());

        /// <summary>
        /// Gravestone doji: a doji with no lower shadow and a long upper one; +100.
        /// </summary>
        public static FormulaData CDL_GRAVESTONE_DOJI() => new FormulaData(Candles().GravestoneDoji());

        /// <summary>
        /// Hammer: a small body near the low of the prior bar, a long lower shadow and almost no
        /// upper one; +100.
        /// </summary>
        public static FormulaData CDL_HAMMER() => new FormulaData(Candles().Hammer());

        /// <summary>Hanging man: the hammer shape near the high of the prior bar; -100.</summary>
        public static FormulaData CDL_HANGING_MAN() => new FormulaData(Candles().HangingMan());

        /// <summary>
        /// Harami: a small body inside the previous long body. -100 after a white candle, +100
        /// after a black one.
        /// </summary>
        public static FormulaData CDL_HARAMI() => new FormulaData(Candles().Harami());

        /// <summary>
        /// Harami cross: a doji inside the previous long body. -100 after a white candle, +100
        /// after a black one.
        /// </summary>
        public static FormulaData CDL_HARAMI_CROSS() => new FormulaData(Candles().HaramiCross());

        /// <summary>
        /// Hikkake: an inside bar and a bar breaking out of it; +100 on a downward break, -100 on
        /// an upward one, +-200 on a bar within three that closes beyond the inside bar's far side
        /// (the confirmation).
        /// </summary>
        public static FormulaData CDL_HIKKAKE() => new FormulaData(Candles().Hikkake());

        /// <summary>
        /// Modified hikkake: two nested inside bars (the second closing near the end the break goes
        /// against) and a break; values as CDL_HIKKAKE.
        /// </summary>
        public static FormulaData CDL_HIKKAKE_MOD() => new FormulaData(Candles().HikkakeMod());

        /// <summary>
        /// Homing pigeon: a short black body inside the previous long black body; +100.
        /// </summary>
        public static FormulaData CDL_HOMING_PIGEON() => new FormulaData(Candles().HomingPigeon());

        /// <summary>
        /// Identical three crows: three falling black candles each opening at the previous close;
        /// -100.
        /// </summary>
        public static FormulaData CDL_IDENTICAL_THREE_CROWS() => new FormulaData(Candles().IdenticalThreeCrows());

        /// <summary>
        /// In-neck: a long black candle, then a white one opening below its low and closing just at
        /// or above its close; -100.
        /// </summary>
        public static FormulaData CDL_IN_NECK() => new FormulaData(Candles().InNeck());

        /// <summary>
        /// Inverted hammer: a small body gapped down, a long upper shadow and almost no lower one;
        /// +100.
        /// </summary>
        public static FormulaData CDL_INVERTED_HAMMER() => new FormulaData(Candles().InvertedHammer());

        /// <summary>
        /// Kicking: two marubozu of opposite colours with a gap between them. Signed by the second.
        /// </summary>
        public static FormulaData CDL_KICKING() => new FormulaData(Candles().Kicking());

        /// <summary>Kicking, signed by the longer of the two marubozu.</summary>
        public static FormulaData CDL_KICKING_BY_LENGTH() => new FormulaData(Candles().KickingByLength());

        /// <summary>
        /// Ladder bottom: three falling black candles, a black candle with an upper shadow, and a
        /// white candle opening above it and closing above its high; +100.
        /// </summary>
        public static FormulaData CDL_LADDER_BOTTOM() => new FormulaData(Candles().LadderBottom());

        /// <summary>Long-legged doji: a doji with a long shadow; +100.</summary>
        public static FormulaData CDL_LONG_LEGGED_DOJI() => new FormulaData(Candles().LongLeggedDoji());

        /// <summary>Long line: a long body with short shadows. Signed by its colour.</summary>
        public static FormulaData CDL_LONG_LINE() => new FormulaData(Candles().LongLine());

        /// <summary>Marubozu: a long body with (almost) no shadows. Signed by its colour.</summary>
        public static FormulaData CDL_MARUBOZU() => new FormulaData(Candles().Marubozu());

        /// <summary>Matching low: two black candles closing at the same level; +100.</summary>
        public static FormulaData CDL_MATCHING_LOW() => new FormulaData(Candles().MatchingLow());

        /// <summary>
        /// Mat hold: a long white candle, three small candles holding above its lower part
        /// (penetration share of its body), and a white candle closing at a new high; +100.
        /// </summary>
        public static FormulaData CDL_MAT_HOLD(int penetration) => new FormulaData(Candles().MatHold(penetration));

        /// <summary>
        /// Morning doji star: a long black candle, a doji gapped below it, and a white candle
        /// closing well into the first body; +100.
        /// </summary>
        public static FormulaData CDL_MORNING_DOJI_STAR(int penetration) => new FormulaData(Candles().MorningDojiStar(penetration));

        /// <summary>
        /// Morning star: a long black candle, a short candle gapped below it, and a white candle
        /// closing well into the first body; +100.
        /// </summary>
        public static FormulaData CDL_MORNING_STAR(int penetration) => new FormulaData(Candles().MorningStar(penetration));

        /// <summary>
        /// On-neck: a long black candle, then a white one opening below its low and closing at that
        /// low; -100.
        /// </summary>
        public static FormulaData CDL_ON_NECK() => new FormulaData(Candles().OnNeck());

        /// <summary>
        /// Piercing: a long black candle, then a long white one opening below its low and closing
        /// above its midpoint; +100.
        /// </summary>
        public static FormulaData CDL_PIERCING() => new FormulaData(Candles().Piercing());

        /// <summary>
        /// Rickshaw man: a doji with long shadows and its body near the middle of the range; +100.
        /// </summary>
        public static FormulaData CDL_RICKSHAW_MAN() => new FormulaData(Candles().RickshawMan());

        /// <summary>
        /// Rising/falling three methods: a long candle, three small counter-moving candles inside
        /// its range, and a long candle closing beyond the first. Signed by the first.
        /// </summary>
        public static FormulaData CDL_RISE_FALL_THREE_METHODS() => new FormulaData(Candles().RiseFallThreeMethods());

        /// <summary>
        /// Separating lines: a candle opening where the previous one of the other colour opened,
        /// long and with no shadow on its opening side. Signed by it.
        /// </summary>
        public static FormulaData CDL_SEPERATING_LINES() => new FormulaData(Candles().SeparatingLines());

        /// <summary>
        /// Shooting star: a small body gapped up, a long upper shadow and almost no lower one;
        /// -100.
        /// </summary>
        public static FormulaData CDL_SHOOTING_STAR() => new FormulaData(Candles().ShootingStar());

        /// <summary>Short line: a short body with short shadows. Signed by its colour.</summary>
        public static FormulaData CDL_SHORT_LINE() => new FormulaData(Candles().ShortLine());

        /// <summary>
        /// Spinning top: a short body with shadows longer than it. Signed by its colour.
        /// </summary>
        public static FormulaData CDL_SPINNING_TOP() => new FormulaData(Candles().SpinningTop());

        /// <summary>
        /// Stalled pattern: two long rising white candles and a small one riding on the second
        /// close; -100.
        /// </summary>
        public static FormulaData CDL_STALLED_PATTERN() => new FormulaData(Candles().StalledPattern());

        /// <summary>
        /// Stick sandwich: black, white, black, the last closing at the first close; +100.
        /// </summary>
        public static FormulaData CDL_STICK_SANDWHICH() => new FormulaData(Candles().StickSandwich());

        /// <summary>Takuri: a doji with no upper shadow and a very long lower one; +100.</summary>
        public static FormulaData CDL_TAKURI() => new FormulaData(Candles().Takuri());

        /// <summary>
        /// Tasuki gap: two candles after a gap, the second of the other colour opening in the first
        /// body and closing inside the gap without closing it. Signed by the first of the two.
        /// </summary>
        public static FormulaData CDL_TASUKI_GAP() => new FormulaData(Candles().TasukiGap());

        /// <summary>
        /// Three black crows: after a white candle, three falling black candles, each opening
        /// within the previous body and closing near its low; -100.
        /// </summary>
        public static FormulaData CDL_THREE_BLACK_CROWS() => new FormulaData(Candles().ThreeBlackCrows());

        /// <summary>
        /// Three inside up/down: a harami confirmed by a third candle closing beyond the first
        /// open. +100 up, -100 down.
        /// </summary>
        public static FormulaData CDL_THREE_INSIDE() => new FormulaData(Candles().ThreeInside());

        /// <summary>
        /// Three-line strike: three candles of one colour in a row and a fourth of the other colour
        /// wiping them out. Signed by the three.
        /// </summary>
        public static FormulaData CDL_THREE_LINE_STRIKE() => new FormulaData(Candles().ThreeLineStrike());

        /// <summary>
        /// Three stars in the south: three shrinking black candles with rising lows; +100.
        /// </summary>
        public static FormulaData CDL_THREE_STARS_IN_SOUTH() => new FormulaData(Candles().ThreeStarsInSouth());

        /// <summary>
        /// Three advancing white soldiers: three rising white candles opening within the previous
        /// body, closing near their highs; +100.
        /// </summary>
        public static FormulaData CDL_THREE_WHITE_SOLDIERS() => new FormulaData(Candles().ThreeWhiteSoldiers());

        /// <summary>
        /// Thrusting: a long black candle, then a white one opening below its low and closing above
        /// its close but under its midpoint; -100.
        /// </summary>
        public static FormulaData CDL_THRUSTING() => new FormulaData(Candles().Thrusting());

        /// <summary>
        /// Tristar: three dojis, the middle one gapped. -100 when it gapped up, +100 when it gapped
        /// down.
        /// </summary>
        public static FormulaData CDL_TRISTAR() => new FormulaData(Candles().Tristar());

        /// <summary>
        /// Two crows: a long white candle, a black one gapped above it, and a black one opening in
        /// that body and closing inside the first; -100.
        /// </summary>
        public static FormulaData CDL_TWO_CROWS() => new FormulaData(Candles().TwoCrows());

        /// <summary>
        /// Unique three river: a long black candle, a black hammer-like candle making a new low,
        /// and a small white candle above that low; +100.
        /// </summary>
        public static FormulaData CDL_UNIQUE_THREE_RIVER() => new FormulaData(Candles().UniqueThreeRiver());

        /// <summary>
        /// Upside gap two crows: a long white candle, a small black one gapped above it, and a
        /// black one engulfing that but closing above the first close; -100.
        /// </summary>
        public static FormulaData CDL_UPSIDE_GAP_TWO_CROWS() => new FormulaData(Candles().UpsideGapTwoCrows());

        /// <summary>
        /// Upside/downside gap three methods: two candles of one colour with a gap between them,
        /// and one of the other colour closing the gap. Signed by the first two.
        /// </summary>
        public static FormulaData CDL_X_SIDE_GAP_THREE_METHODS() => new FormulaData(Candles().XSideGapThreeMethods());
    }
}
