/*
 * Five chart formulas in the HK category, each scoring where the latest close sits in its five-bar
 * range and combining that with a trend filter to mark long and short states. Run builds its
 * series in a fixed order: trend score TD, range flags a and b, Long and Short states, their fill
 * regions, and in four classes an Event series. Two classes take TD from five closes against a
 * 65-bar average; three take it from the close against 50- and 200-bar averages. Each Long and
 * Short pair differs only in which state Event crosses, and the unsuffixed TADP class returns the
 * states instead of an Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Returns the Long and Short fills and an Event on the bar the Long state starts, with TD
    /// built from a 65-bar average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_65CC_Long : FormulaBase {
        public override FormulaPackage Run(IDataProvider DP) {
            // Stored first; every series below is built after this assignment.
            DataProvider = DP;

            #region FML

            // SUM over five true/false bars counts the closes below, or above, the 65-bar average,
            // so > 4 needs all five. Five closes below give -1, five above give 1, and a mixed run
            // gives 0, which blocks both states.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            // Adds the move from the open four bars back up to the five-bar high to the close's
            // height above the five-bar low, then divides by twice the five-bar range. With high
            // 110, low 100, that open 104 and close 108: (6 + 8) / 20 = 0.70, which sets neither a
            // nor b. A close of 109 gives 0.75 and sets b.
            var a = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3; a.Name = "a";
            var b = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7; b.Name = "b";

            // BARSSINCE(a) > BARSSINCE(b) holds when b fired more recently than a. Long therefore
            // lasts from a high-ratio bar until the next low-ratio bar, but only while TD is
            // positive. Short mirrors this with a and a negative TD.
            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            // Shades from zero up to each state on the bars where it holds. Only these fills, not
            // the raw states, are returned by this class.
            var L1 = FILLRGN(Long > 0, 0, Long); L1.SetAttrs("Brush#50008000");
            var L2 = FILLRGN(Short > 0, 0, Short); L2.SetAttrs("Brush#50800000");

            // Long is a true/false series, so crossing 0.5 fires once on the bar it switches on.
            // It cannot fire again until Long has switched off.
            FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";

            #endregion

            // LongName below labels this formula as an event formula.
            return new FormulaPackage(new FormulaData[] { L1, L2, Event }, "");
        }

        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }

    /// <summary>
    /// Same series as the 65-bar Long class; only the state that Event crosses differs.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_65CC_Short : FormulaBase {
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            #region FML

            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            var a = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3; a.Name = "a";
            var b = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7; b.Name = "b";

            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            var L1 = FILLRGN(Long > 0, 0, Long); L1.SetAttrs("Brush#50008000");
            var L2 = FILLRGN(Short > 0, 0, Short); L2.SetAttrs("Brush#50800000");

            // Fires on the bar Short switches on, instead of Long.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";

            #endregion

            return new FormulaPackage(new FormulaData[] { L1, L2, Event }, "");
        }

        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }

    /// <summary>
    /// Scores trend from the close against 50- and 200-bar averages. Returns the raw Long and Short
    /// states plus their fills, with no Event.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_TADP : FormulaBase {
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            #region FML

            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
            // Each term is nonzero for one arrangement of close, ML1 and ML2. For example, ML1
            // above ML2 with the close above both scores 3, and ML1 below ML2 with the close below
            // both scores -3.
            FormulaData _1E = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); _1E.Name = "RecP"; _1E.SetAttrs("ColorLightGreen");
            FormulaData _2E = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); _2E.Name = "WarnP"; _2E.SetAttrs("ColorOrange");
            FormulaData _3E = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); _3E.Name = "AcumP"; _3E.SetAttrs("ColorGreen");
            FormulaData _4E = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); _4E.Name = "DispP"; _4E.SetAttrs("ColorRed");
            FormulaData _5E = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); _5E.Name = "BullP"; _5E.SetAttrs("ColorDarkGreen");
            FormulaData _6E = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); _6E.Name = "BearP"; _6E.SetAttrs("ColorDarkRed");
            // With no ties among close, ML1 and ML2, exactly one term is nonzero, because the two
            // arrangements left out cannot occur. TD therefore runs from -3 to 3. Any tie leaves
            // every term 0, and a TD of 0 blocks both states.
            FormulaData TD = _1E + _2E + _3E + _4E + _5E + _6E; TD.Name = "TD";

            var a = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3; a.Name = "a";
            var b = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7; b.Name = "b";

            // Positive TD covers RecP, AcumP and BullP; negative TD covers WarnP, DispP and BearP.
            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            var L1 = FILLRGN(Long > 0, 0, Long); L1.SetAttrs("Brush#50008000");
            var L2 = FILLRGN(Short > 0, 0, Short); L2.SetAttrs("Brush#50800000");

            #endregion

            // The states go out beside their fills, so this variant plots Long and Short directly.
            return new FormulaPackage(new FormulaData[] { Long, Short, L1, L2 }, "");
        }

        public override string LongName {
            get { return "System"; }
        }

        public override string Description {
            get { return ""; }
        }
    }

    /// <summary>
    /// Same TADP trend score, with an Event on the bar the Long state starts.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_TADP_Long : FormulaBase {
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            #region FML

            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
            FormulaData _1E = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); _1E.Name = "RecP"; _1E.SetAttrs("ColorLightGreen");
            FormulaData _2E = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); _2E.Name = "WarnP"; _2E.SetAttrs("ColorOrange");
            FormulaData _3E = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); _3E.Name = "AcumP"; _3E.SetAttrs("ColorGreen");
            FormulaData _4E = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); _4E.Name = "DispP"; _4E.SetAttrs("ColorRed");
            FormulaData _5E = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); _5E.Name = "BullP"; _5E.SetAttrs("ColorDarkGreen");
            FormulaData _6E = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); _6E.Name = "BearP"; _6E.SetAttrs("ColorDarkRed");
            FormulaData TD = _1E + _2E + _3E + _4E + _5E + _6E; TD.Name = "TD";

            var a = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3; a.Name = "a";
            var b = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7; b.Name = "b";

            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            var L1 = FILLRGN(Long > 0, 0, Long); L1.SetAttrs("Brush#50008000");
            var L2 = FILLRGN(Short > 0, 0, Short); L2.SetAttrs("Brush#50800000");

            FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";

            #endregion

            return new FormulaPackage(new FormulaData[] { L1, L2, Event }, "");
        }

        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }

    /// <summary>
    /// Same TADP trend score, with an Event on the bar the Short state starts.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_TADP_Short : FormulaBase {
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            #region FML

            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
            FormulaData _1E = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); _1E.Name = "RecP"; _1E.SetAttrs("ColorLightGreen");
            FormulaData _2E = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); _2E.Name = "WarnP"; _2E.SetAttrs("ColorOrange");
            FormulaData _3E = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); _3E.Name = "AcumP"; _3E.SetAttrs("ColorGreen");
            FormulaData _4E = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); _4E.Name = "DispP"; _4E.SetAttrs("ColorRed");
            FormulaData _5E = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); _5E.Name = "BullP"; _5E.SetAttrs("ColorDarkGreen");
            FormulaData _6E = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); _6E.Name = "BearP"; _6E.SetAttrs("ColorDarkRed");
            FormulaData TD = _1E + _2E + _3E + _4E + _5E + _6E; TD.Name = "TD";

            var a = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3; a.Name = "a";
            var b = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7; b.Name = "b";

            FormulaData Long = BARSSINCE(a) > BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            var L1 = FILLRGN(Long > 0, 0, Long); L1.SetAttrs("Brush#50008000");
            var L2 = FILLRGN(Short > 0, 0, Short); L2.SetAttrs("Brush#50800000");

            // Marks the bar Short switches on; every other step matches the TADP Long class.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";

            #endregion

            return new FormulaPackage(new FormulaData[] { L1, L2, Event }, "");
        }

        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
