/*
 * Defines a set of chart formulas in the HK category. Each Run binds the given data provider and
 * builds series from high, low and close prices. One draws a shaded oscillator: a fast EMA minus a
 * slow MA of the bar midpoint. One emits a -1/0/1 trend state from a 105-bar average and ATR-based
 * limits, and two more rebuild that state to emit single-bar events. The last five sort each bar
 * into one of six phases from the close against 50- and 200-bar averages, and emit an event when a
 * phase begins or when a buy state ends. The classes share no state, and every Run recomputes
 * everything from scratch.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Drawing;
namespace VALLATRO.HK
{
    /// <summary>
    /// An oscillator drawn as two lines, with fills between them and between the lines and zero.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Top_Cycle_Trader : FormulaBase
    {
        /// <summary>
        /// FN and SN are the periods Run passes to EMA and MA. They carry the names of the two
        /// parameters registered in the constructor.
        /// </summary>
        public double FN, SN;

        public HK_Top_Cycle_Trader()
        {
            // Both parameters are registered as Double, matching the double fields and the period
            // arguments of EMA and MA.
            AddParam("FN", "5", "0", "100", "", FormulaParamType.Double);
            AddParam("SN", "8", "0", "200", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The price series below are drawn from this provider, so it is set before any of them
            // is read.
            DataProvider = DP;

            // Both averages use the bar midpoint (H+L)/2. With FN=5 and SN=8, A is a 5-bar EMA
            // minus an 8-bar MA, and it is positive while the fast average is above the slow one.
            FormulaData FC = EMA((H + L) / 2, FN); FC.Name = "FC";
            FormulaData SC = MA((H + L) / 2, SN); SC.Name = "SC";
            FormulaData A = (FC - SC); A.Name = "A";
            A.SetAttrs("width2,ColorBlue");
            // AA is A shifted back one bar, so comparing the two shows whether the oscillator rose
            // or fell on this bar.
            FormulaData AA = REF(A, 1); AA.Name = "AA";
            AA.SetAttrs("Width2,ColorRed");
            // The two fills shade the band between A and AA in one colour where A is rising and
            // another where it is falling. A bar where A equals AA matches neither.
            FormulaData F1 = FILLRGN((A > AA), A, AA); F1.SetAttrs("Brush#FF0000FF");
            FormulaData F2 = FILLRGN((A < AA), A, AA); F2.SetAttrs("Brush#FFFF0000");
            // MX and MN are the bar-by-bar upper and lower of the two lines, used only for the
            // zero-side shading.
            FormulaData MX = MAX((A), (AA)); MX.Name = "MX";
            FormulaData MN = MIN((A), (AA)); MN.Name = "MN";

            // MN>0 holds only when both A and AA are above zero. For example, A=0.4 and AA=0.1
            // give MN=0.1 and a faint fill from 0.1 down to 0.
            FormulaData F3 = FILLRGN((MN > 0), MN, 0); F3.SetAttrs("Brush#200000FF");

            // This mirrors the fill above: MX<0 only when both lines are below zero, and the fill
            // runs from MX up to 0.
            FormulaData F4 = FILLRGN((MX < 0), MX, 0); F4.SetAttrs("Brush#20FF0000");

            // Only the two lines and the four fills are returned; FC, SC, MX and MN stay internal.
            return new FormulaPackage(new FormulaData[] { A, AA, F1, F2, F3, F4 }, "");
        }

        public override string LongName
        {
            get
            {
                return "osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// A trend system that emits a colour-stick series of 1, -1 or 0 per bar. It takes no
    /// parameters, and every period is fixed in code.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Trade_The_Trend_w_105CC : FormulaBase
    {
        public HK_Trade_The_Trend_w_105CC()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TruRan is twice a 21-bar weighted average of one-bar ATR. HiLimit pulls the 21-bar
            // highest high down by that amount, and LoLimit pushes the 21-bar lowest low up by it.
            FormulaData TruRan = WMA(ATR(1), 21) * 2; TruRan.Name = "TruRan";
            FormulaData HiLimit = HHV(H, 21) - TruRan; HiLimit.Name = "HiLimit";
            FormulaData LoLimit = LLV(L, 21) + TruRan; LoLimit.Name = "LoLimit";
            // A is 1 when all of the last 5 closes are above the 105-bar MA and the close also
            // beats both the current and the previous HiLimit. Five true flags sum to 5, the only
            // value above 4. A is -1 for the mirror case below LoLimit, and 0 otherwise. The two
            // branches cannot both hold, because no close is both above and below the MA.
            FormulaData A = IF((SUM((C > MA(C, 105)), 5) > 4 & C > MAX(HiLimit, REF(HiLimit, 1))), 1,
				IF((SUM((C < MA(C, 105)), 5) > 4 & C < MIN(LoLimit, REF(LoLimit, 1))), -1, 0));
            A.Name = "A";
            A.SetAttrs("Colorstick");
            return new FormulaPackage(new FormulaData[] { A }, "");
        }

        public override string LongName
        {
            get {return "System";}
        }

        public override string Description
        {
            get {return "";}
        }
    }
	/// <summary>
	/// Emits only the bar on which the trend state turns to 1.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Trade_The_Trend_w_105CC_Long : FormulaBase
    {
        public HK_Trade_The_Trend_w_105CC_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TruRan = WMA(ATR(1), 21) * 2; TruRan.Name = "TruRan";
            FormulaData HiLimit = HHV(H, 21) - TruRan; HiLimit.Name = "HiLimit";
            FormulaData LoLimit = LLV(L, 21) + TruRan; LoLimit.Name = "LoLimit";
            // This is the same A as in the trend system above, written out again here. Any change
            // to the rule has to be made in all three classes.
            FormulaData A = IF((SUM((C > MA(C, 105)), 5) > 4 & C > MAX(HiLimit, REF(HiLimit, 1))), 1,
				IF((SUM((C < MA(C, 105)), 5) > 4 & C < MIN(LoLimit, REF(LoLimit, 1))), -1, 0));
            A.Name = "A";
            A.SetAttrs("Colorstick");
            // A only takes -1, 0 or 1, so crossing 0.5 upward means A has moved to 1 on this bar,
            // from either 0 or -1.
            FormulaData Event = CROSS(A, 0.5); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get {return "Event";}
        }

        public override string Description
        {
            get {return "";}
        }
    }
	/// <summary>
	/// Emits only the bar on which the trend state turns to -1.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Trade_The_Trend_w_105CC_Short : FormulaBase
    {
        public HK_Trade_The_Trend_w_105CC_Short()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TruRan = WMA(ATR(1), 21) * 2; TruRan.Name = "TruRan";
            FormulaData HiLimit = HHV(H, 21) - TruRan; HiLimit.Name = "HiLimit";
            FormulaData LoLimit = LLV(L, 21) + TruRan; LoLimit.Name = "LoLimit";
            FormulaData A = IF((SUM((C > MA(C, 105)), 5) > 4 & C > MAX(HiLimit, REF(HiLimit, 1))), 1,
				IF((SUM((C < MA(C, 105)), 5) > 4 & C < MIN(LoLimit, REF(LoLimit, 1))), -1, 0));
            A.Name = "A";
            A.SetAttrs("Colorstick");
            // With -0.5 as the first argument, the cross is A dropping below -0.5, which can only
            // be A reaching -1.
            FormulaData Event = CROSS(-0.5, A); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get {return "Event";}
        }

        public override string Description
        {
            get {return "";}
        }
    }
	/// <summary>
	/// Computes all six phases but returns only the event for the AcumP phase starting.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_AcumP : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_AcumP()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // ML1 is the 50-bar MA and ML2 the 200-bar MA of the close.
            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);  ML2.Name = "ML2";

            // The six phase tests use strict comparisons and split on ML1 against ML2 and on the
            // close against each average. So at most one phase is non-zero on any bar, and a tie
            // leaves all of them at zero. For example, ML1=100, ML2=110 and a close of 105 give
            // RecP=1.
            FormulaData RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF((ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF((ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // AcumP is 0 or 2, so crossing 1.5 marks the bar on which it becomes 2.
            FormulaData Event = CROSS(AcumP, 1.5); Event.Name = "Event";

            return new FormulaPackage( new FormulaData[] { Event  }, "");
        }

        public override string LongName
        {
            get {return "Event";}
        }

        public override string Description
        {
            get {return "";}
        }
    }

	/// <summary>
	/// The same phases, returning only the event for BearP starting.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_BearP : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_BearP()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);  ML2.Name = "ML2";

            FormulaData RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF((ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF((ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // BearP is 0 or -3, so -2.5 crossing above it marks the bar on which BearP becomes -3.
            FormulaData Event = CROSS(-2.5, BearP); Event.Name = "Event";

            return new FormulaPackage( new FormulaData[] { Event  }, "");
        }

        public override string LongName
        {
            get {return "Event";}
        }

        public override string Description
        {
            get {return "";}
        }
    }

	/// <summary>
	/// The same phases, returning only the event for BullP starting.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_BullP : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_BullP()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);  ML2.Name = "ML2";

            FormulaData RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF((ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF((ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // BullP is 0 or 3, so crossing 2.5 marks the bar on which it becomes 3.
            FormulaData Event = CROSS(BullP, 2.5); Event.Name = "Event";

            return new FormulaPackage( new FormulaData[] { Event  }, "");
        }

        public override string LongName
        {
            get {return "Event";}
        }

        public override string Description
        {
            get {return "";}
        }
    }

	/// <summary>
	/// The same phases, returning only the event for DispP starting.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_DispP : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_DispP()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);  ML2.Name = "ML2";

            FormulaData RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF((ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF((ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // DispP is 0 or -2, so -1.5 crossing above it marks the bar on which DispP becomes -2.
            FormulaData Event = CROSS(-1.5, DispP); Event.Name = "Event";

            return new FormulaPackage( new FormulaData[] { Event  }, "");
        }

        public override string LongName
        {
            get {return "Event";}
        }

        public override string Description
        {
            get {return "";}
        }
    }
	
	/// <summary>
	/// Folds the six phases into one code and emits an event from a buy/sell state built on that
	/// code's bar-to-bar changes.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Trend_Advisor_Diamond_Phase_Long : FormulaBase
    {
        public HK_Trend_Advisor_Diamond_Phase_Long()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);  ML2.Name = "ML2";

            FormulaData RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF((ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF((ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1), -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1), 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1), -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // At most one phase series is non-zero, so Total is that phase's code, from -3 to 3,
            // or 0 when none applies.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // LLV and HHV over 2 bars include the current bar. So Total sits above its 2-bar low
            // only when it rose from the previous bar, and below its 2-bar high only when it fell.
            // Buy and Sell are the crossings of those bounds.
            FormulaData Buy = CROSSABOVE(Total, LLV(Total, 2)); Buy.Name = "Buy";
            FormulaData Sell = CROSSBELOW(Total, HHV(Total, 2)); Sell.Name = "Sell";

            // Signal is true when fewer bars have passed since a Buy than since a Sell. Each count
            // is taken by BARSSINCEWITHRESET, with the other event as its reset.
            FormulaData Signal = BARSSINCEWITHRESET(Buy, Sell)  < BARSSINCEWITHRESET(Sell, Buy); Signal.Name = "Signal";
            // Event fires on the bar where Signal falls from true to false.
            FormulaData Event = CROSSBELOW(Signal, 0.5); Event.Name = "Event";

            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage( new FormulaData[] { Event  }, "");
        }

        public override string LongName
        {
            get {return "Event";}
        }

        public override string Description
        {
            get {return "";}
        }
    }
}
