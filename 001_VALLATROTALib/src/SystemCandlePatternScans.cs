/*
 * Defines a set of scan formulas, each a subclass of FormulaBase that turns one inherited
 * candlestick routine into a single named output. Every Run stores the given data provider, calls
 * one CDL_ routine, compares its result against a fixed threshold and returns that comparison,
 * named "Event", as the only element of a FormulaPackage. Paired _Bull and _Bear classes share one
 * routine and differ only in the direction of the test: a positive result lands in the _Bull
 * class, a negative one in the _Bear class, and zero reaches neither. Four classes also carry a
 * PENETRATION field, which they pass into their routine, and register a numeric "Penetration"
 * parameter in their constructor.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.TALib
{
    /// <summary>
    /// Bearish-only scan. It flags bars where CDL_ABANDONED_BABY, called with the PENETRATION
    /// value, returns a result below zero. No class in this file reports that routine's positive
    /// results.
    /// </summary>
    public class CdlAbandonedBaby_Bear : FormulaBase
	{
		/// <summary>
		/// Read only in Run, where it is handed unchanged to the scan call. As a plain double field
		/// it starts at 0 until something assigns it.
		/// </summary>
		public double PENETRATION;
		public CdlAbandonedBaby_Bear()
		{
			// Registers a numeric parameter named "Penetration" with the strings "0.3", "0" and
			// "1000". The evening star classes use the same strings, while CdlDarkCloudCover uses
			// "0.5" in place of "0.3".
			AddParam("Penetration", "0.3", "0", "1000", "", FormulaParamType.Numeric);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stores the provider in the inherited property before the scan call. The CDL_ call
			// takes no price input of its own, so this assignment is kept ahead of it.
			DataProvider = DP;
            // Exactly 0 fails the < 0 test, so bars with a zero result stay unflagged. For
            // example, results of -100, 0 and 100 on three bars flag only the first.
            var Event = CDL_ABANDONED_BABY(PENETRATION) < 0; Event.Name = "Event";

			// The package holds a single element, the comparison named "Event". Every class in
			// this file returns this same one-element shape.
			return new FormulaPackage(new FormulaData[]{Event});
		}

        /// <summary>
        /// Both text properties return an empty string, here and in every other class in this file.
        /// </summary>
        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Negative-only test on CDL_ADVANCE_BLOCK. This is the only class that reads that routine.
    /// </summary>
    public class CdlAdvanceBlock : FormulaBase
    {
		public CdlAdvanceBlock()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            // A result of 0 or above leaves the bar unflagged.
            var Event = CDL_ADVANCE_BLOCK() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bullish half of a pair with CdlBeltHold_Bear. Both call CDL_BELT_HOLD, and this class keeps
    /// results strictly above zero.
    /// </summary>
    public class CdlBeltHold_Bull : FormulaBase
    {
		public CdlBeltHold_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_BELT_HOLD() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish half of the pair. Because &gt; 0 and &lt; 0 cannot both hold for one value, a bar is
    /// flagged by this class or by CdlBeltHold_Bull, never by both.
    /// </summary>
    public class CdlBeltHold_Bear : FormulaBase
    {
		public CdlBeltHold_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_BELT_HOLD() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Keeps only positive CDL_BREAKAWAY results. CdlBreakaway_Bear takes the negative side of the
    /// same routine.
    /// </summary>
    public class CdlBreakaway_Bull : FormulaBase
    {
		public CdlBreakaway_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_BREAKAWAY() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Keeps only negative CDL_BREAKAWAY results, so bars where the routine returns 0 appear in
    /// neither breakaway class.
    /// </summary>
    public class CdlBreakaway_Bear : FormulaBase
    {
		public CdlBreakaway_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_BREAKAWAY() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bullish side of CDL_CLOSING_MARUBOZU: a bar is flagged only when the result is above zero.
    /// </summary>
    public class CdlClosingMarubozu_Bull : FormulaBase
    {
		public CdlClosingMarubozu_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_CLOSING_MARUBOZU() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish side of the same routine. It mirrors CdlClosingMarubozu_Bull with the test reversed.
    /// </summary>
    public class CdlClosingMarubozu_Bear : FormulaBase
    {
		public CdlClosingMarubozu_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_CLOSING_MARUBOZU() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Positive-only scan on CDL_CONCEAL_BABYS_WALL. No class in this file tests that routine's
    /// negative side.
    /// </summary>
    public class CdlConcealBabysWall : FormulaBase
    {
		public CdlConcealBabysWall()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_CONCEAL_BABYS_WALL() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Positive-only scan on CDL_COUNTER_ATTACK. Negative results of this routine are not reported
    /// by any class here.
    /// </summary>
    public class CdlCounterAttack : FormulaBase
    {
		public CdlCounterAttack()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_COUNTER_ATTACK() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish-only scan on CDL_DARK_CLOUD_COVER, with its own PENETRATION field passed into the
    /// call.
    /// </summary>
    public class CdlDarkCloudCover : FormulaBase
    {
		public double PENETRATION;
		public CdlDarkCloudCover()
		{
			// Same parameter name and the same "0" and "1000" strings as the other penetration
			// classes, but "0.5" where they use "0.3".
			AddParam("Penetration", "0.5", "0", "1000", "", FormulaParamType.Numeric);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            // Only results strictly below zero pass, so a result of 0 is left unflagged whatever
            // PENETRATION holds.
            var Event = CDL_DARK_CLOUD_COVER(PENETRATION) < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Flags bars where CDL_DOJI returns a positive value. It has no bearish counterpart in this
    /// file.
    /// </summary>
    public class CdlDoji : FormulaBase
    {
		public CdlDoji()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_DOJI() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bullish half of the doji star pair, keeping CDL_DOJI_STAR results above zero.
    /// </summary>
    public class CdlDojiStar_Bull : FormulaBase
    {
		public CdlDojiStar_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_DOJI_STAR() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish half, keeping CDL_DOJI_STAR results below zero. Together with CdlDojiStar_Bull it
    /// splits the routine's output by sign.
    /// </summary>
    public class CdlDojiStar_Bear : FormulaBase
    {
		public CdlDojiStar_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_DOJI_STAR() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Positive-only test on CDL_DRAGONFLY_DOJI. It is separate from CdlDoji and calls its own
    /// routine.
    /// </summary>
    public class CdlDragonflyDoji : FormulaBase
    {
		public CdlDragonflyDoji()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_DRAGONFLY_DOJI() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bullish half of the engulfing pair: CDL_ENGULFING results above zero are flagged.
    /// </summary>
    public class CdlEngulfing_Bull : FormulaBase
    {
		public CdlEngulfing_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_ENGULFING() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish half: CDL_ENGULFING results below zero are flagged, and a zero result is flagged by
    /// neither engulfing class.
    /// </summary>
    public class CdlEngulfing_Bear : FormulaBase
    {
		public CdlEngulfing_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_ENGULFING() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish-only scan on CDL_EVENING_DOJI_STAR, taking PENETRATION the same way
    /// CdlAbandonedBaby_Bear does.
    /// </summary>
    public class CdlEveningDojiStar : FormulaBase
    {
		public double PENETRATION;
		public CdlEveningDojiStar()
		{
			AddParam("Penetration", "0.3", "0", "1000", "", FormulaParamType.Numeric);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            // The field is passed as it stands at the moment Run executes; nothing in this method
            // reads the registered parameter directly.
            var Event = CDL_EVENING_DOJI_STAR(PENETRATION) < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Same layout as CdlEveningDojiStar, but it calls CDL_EVENING_STAR.
    /// </summary>
    public class CdlEveningStar : FormulaBase
    {
		public double PENETRATION;
		public CdlEveningStar()
		{
			AddParam("Penetration", "0.3", "0", "1000", "", FormulaParamType.Numeric);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_EVENING_STAR(PENETRATION) < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bullish side of CDL_GAP_SIDE_SIDE_WHITE: positive results are flagged.
    /// </summary>
    public class CdlGapSideSideWhite_Bull : FormulaBase
    {
		public CdlGapSideSideWhite_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_GAP_SIDE_SIDE_WHITE() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish side of CDL_GAP_SIDE_SIDE_WHITE. The same routine feeds both classes, with the sign
    /// of the test reversed.
    /// </summary>
    public class CdlGapSideSideWhite_Bear : FormulaBase
    {
		public CdlGapSideSideWhite_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_GAP_SIDE_SIDE_WHITE() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Positive-only test on CDL_GRAVESTONE_DOJI.
    /// </summary>
    public class CdlGravestoneDoji : FormulaBase
    {
		public CdlGravestoneDoji()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_GRAVESTONE_DOJI() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Flags positive CDL_HAMMER results. This class and CdlHangingMan call different routines, so
    /// they are not a sign-split pair.
    /// </summary>
    public class CdlHammer : FormulaBase
    {
		public CdlHammer()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HAMMER() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Flags negative CDL_HANGING_MAN results. It has no positive counterpart in this file.
    /// </summary>
    public class CdlHangingMan : FormulaBase
    {
		public CdlHangingMan()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HANGING_MAN() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bullish half of the harami pair, keeping CDL_HARAMI results above zero.
    /// </summary>
    public class CdlHarami_Bull : FormulaBase
    {
		public CdlHarami_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HARAMI() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish half, keeping CDL_HARAMI results below zero.
    /// </summary>
    public class CdlHarami_Bear : FormulaBase
    {
		public CdlHarami_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HARAMI() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bullish half of the harami cross pair. CDL_HARAMI_CROSS is a separate routine from
    /// CDL_HARAMI.
    /// </summary>
    public class CdlHaramiCross_Bull : FormulaBase
    {
		public CdlHaramiCross_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HARAMI_CROSS() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Bearish half, keeping CDL_HARAMI_CROSS results below zero.
    /// </summary>
    public class CdlHaramiCross_Bear : FormulaBase
    {
		public CdlHaramiCross_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HARAMI_CROSS() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Accepts any positive CDL_HIKKAKE result. Every bar flagged by CdlHikkake_BullConfirmation
    /// therefore also appears here.
    /// </summary>
    public class CdlHikkake_Bull : FormulaBase
    {
		public CdlHikkake_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HIKKAKE() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Accepts any negative CDL_HIKKAKE result. It is a superset of CdlHikkake_BearConfirmation.
    /// </summary>
    public class CdlHikkake_Bear : FormulaBase
    {
		public CdlHikkake_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HIKKAKE() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Stricter bullish test on the same routine: only results above 100 pass. For example, a
    /// result of 100 is flagged by CdlHikkake_Bull but not here, while 200 is flagged by both.
    /// </summary>
    public class CdlHikkake_BullConfirmation : FormulaBase
    {
		public CdlHikkake_BullConfirmation()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            // The comparison is strict, so a result equal to 100 is not flagged.
            var Event = CDL_HIKKAKE() > 100; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Mirror of the bullish confirmation. A result of -100 fails &lt; -100 and is left out here,
    /// though CdlHikkake_Bear flags it; -200 passes both tests.
    /// </summary>
    public class CdlHikkake_BearConfirmation : FormulaBase
    {
		public CdlHikkake_BearConfirmation()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HIKKAKE() < -100; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Same four-class scheme as the hikkake group, built on CDL_HIKKAKE_MOD. This class takes any
    /// positive result.
    /// </summary>
    public class CdlHikkakeMod_Bull : FormulaBase
    {
		public CdlHikkakeMod_Bull()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HIKKAKE_MOD() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Takes any negative CDL_HIKKAKE_MOD result, including values that
    /// CdlHikkakeMod_BearConfirmation rejects.
    /// </summary>
    public class CdlHikkakeMod_Bear : FormulaBase
    {
		public CdlHikkakeMod_Bear()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HIKKAKE_MOD() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Only CDL_HIKKAKE_MOD results strictly above 100 pass. For example, 100 is dropped here while
    /// 150 is kept.
    /// </summary>
    public class CdlHikkakeMod_BullConfirmation : FormulaBase
    {
		public CdlHikkakeMod_BullConfirmation()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HIKKAKE_MOD() > 100; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Only results strictly below -100 pass, so values from -100 up to 0 reach CdlHikkakeMod_Bear
    /// alone.
    /// </summary>
    public class CdlHikkakeMod_BearConfirmation : FormulaBase
    {
		public CdlHikkakeMod_BearConfirmation()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HIKKAKE_MOD() < -100; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Positive-only test on CDL_HOMING_PIGEON.
    /// </summary>
    public class CdlHomingPigeon : FormulaBase
    {
		public CdlHomingPigeon()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_HOMING_PIGEON() > 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Negative-only test on CDL_IDENTICAL_THREE_CROWS. No class here reports that routine's
    /// positive results.
    /// </summary>
    public class CdlIdentical3Crows : FormulaBase
    {
		public CdlIdentical3Crows()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_IDENTICAL_THREE_CROWS() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Negative-only test on CDL_IN_NECK.
    /// </summary>
    public class CdlInNeck : FormulaBase
    {
		public CdlInNeck()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            var Event = CDL_IN_NECK() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }

    /// <summary>
    /// Negative-only test on CDL_TWO_CROWS. As in every class here, the provider is stored first
    /// and one series named "Event" is returned.
    /// </summary>
    public class Cdl2Crows : FormulaBase
    {
		public Cdl2Crows()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            // Results of 0 and above leave the bar unflagged; only values below zero produce an
            // event.
            var Event = CDL_TWO_CROWS() < 0; Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

        public override string LongName
        {
            get { return ""; }
        }

		public override string Description
		{
			get { return ""; }
		}
    }
}
