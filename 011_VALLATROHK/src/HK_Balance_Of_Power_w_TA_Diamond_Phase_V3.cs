using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// This has the same chain as V2, but the stick requires a stronger posture. Its Long class
    /// below must keep the same TD thresholds.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Balance_Of_Power_w_TA_Diamond_Phase_V3 : FormulaBase
    {
        public HK_Balance_Of_Power_w_TA_Diamond_Phase_V3() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must be set before MA or CLOSE read any series.
            base.DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50); // Moving Line 1
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200); // Moving Line 2
            ML2.Name = "ML2";

            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); // Indicator for Recovery Posture
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); // Indicator for Warn Posture
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); // Indicator for Accum Posture
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); // Indicator for Dist Posture
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); // Indicator for Bull Posture
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); // Indicator for Bear Posture
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // TD stays within -3..3, since the six strict tests are mutually exclusive and all
            // false on ties.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; // TD accumulating index of the 6
            TD.Name = "TD";

            // This guards a flat bar against division by zero. Such a bar then contributes 0 to
            // BOP.
            FormulaData THL = IF(H - L == 0, 0.00001, H - L); // Total range to avoid zero error
            THL.Name = "THL";

            FormulaData BuRBoO = (H - O) / THL; // Buyers Range In terms of Total HL
            BuRBoO.Name = "BuRBoO";

            FormulaData BeRBoO = (O - L) / THL; // Bears Range In Terms of Total HL
            BeRBoO.Name = "BeRBoO";

            FormulaData BuRBoC = (C - L) / THL; // Buyers Range In terms of Total HL
            BuRBoC.Name = "BuRBoC";

            FormulaData BeRBoC = (H - C) / THL; // Bears Range In Terms of Total HL
            BeRBoC.Name = "BeRBoC";

            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0); // Buyers Range In terms of Total HL
            BuRBoOC.Name = "BuRBoOC";

            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL); // Bears Range In Terms of Total HL
            BeRBoOC.Name = "BeRBoOC";

            // This is the mean buyer share minus the mean seller share. Bars with C == O add
            // nothing to either OC term.
            FormulaData BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3);
            BOP.Name = "BOP";

            FormulaData Sig = MA(BOP, 14); // Signal Horizon
            Sig.Name = "Sig";

            // Here TD > 2 admits only Bull (3) and TD < -2 admits only Bear (-3). Accum and Dist
            // postures, which V2 accepts, give 0 here.
            FormulaData A = IF(Sig > 0 & TD > 2, 1, IF(Sig < 0 & TD < -2, -1, 0)); // Stick Indicator
            A.Name = "A";
            A.SetAttrs("Colorstick");

            return new FormulaPackage(new FormulaData[] { A }, "");
        }

        public override string LongName
        {
            // "System" marks the stick output. The event class reports "Event".
            get { return "System"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// This is the long-entry event for the V3 stick. The chain up to A must match the class above.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Balance_Of_Power_w_TA_Diamond_Phase_V3_Long : FormulaBase
    {
        public HK_Balance_Of_Power_w_TA_Diamond_Phase_V3_Long() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must be set before any series call.
            base.DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50); // Moving Line 1
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200); // Moving Line 2
            ML2.Name = "ML2";

            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); // Indicator for Recovery Posture
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); // Indicator for Warn Posture
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); // Indicator for Accum Posture
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); // Indicator for Dist Posture
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); // Indicator for Bull Posture
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); // Indicator for Bear Posture
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; // TD accumulating index of the 6
            TD.Name = "TD";

            FormulaData THL = IF(H - L == 0, 0.00001, H - L); // Total range to avoid zero error
            THL.Name = "THL";

            FormulaData BuRBoO = (H - O) / THL; // Buyers Range In terms of Total HL
            BuRBoO.Name = "BuRBoO";

            FormulaData BeRBoO = (O - L) / THL; // Bears Range In Terms of Total HL
            BeRBoO.Name = "BeRBoO";

            FormulaData BuRBoC = (C - L) / THL; // Buyers Range In terms of Total HL
            BuRBoC.Name = "BuRBoC";

            FormulaData BeRBoC = (H - C) / THL; // Bears Range In Terms of Total HL
            BeRBoC.Name = "BeRBoC";

            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0); // Buyers Range In terms of Total HL
            BuRBoOC.Name = "BuRBoOC";

            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL); // Bears Range In Terms of Total HL
            BeRBoOC.Name = "BeRBoOC";

            FormulaData BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3);
            BOP.Name = "BOP";

            FormulaData Sig = MA(BOP, 14); // Signal Horizon
            Sig.Name = "Sig";

            // This must keep the Bull-only and Bear-only thresholds of the V3 stick.
            FormulaData A = IF(Sig > 0 & TD > 2, 1, IF(Sig < 0 & TD < -2, -1, 0)); // Stick Indicator
            A.Name = "A";
            A.SetAttrs("Colorstick");

            // This fires only on the bar where A turns to 1, because A takes only -1, 0 or 1.
            FormulaData Event = CROSS(A, 0.5); // Event Indicator
            Event.Name = "Event";

            // Only the event series is returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
