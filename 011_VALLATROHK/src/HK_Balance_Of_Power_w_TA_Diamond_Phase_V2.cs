using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// Class the bar's trend posture from the 50- and 200-bar averages, weigh in-bar pressure over
    /// 14 bars, and emit a stick of +1, -1 or 0. The Long and Short classes below repeat this chain
    /// and must be kept in step with it.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Balance_Of_Power_w_TA_Diamond_Phase_V2 : FormulaBase
    {
        public HK_Balance_Of_Power_w_TA_Diamond_Phase_V2() : base()
        {
        }

        /// <summary>
        /// Each run recomputes every series from the provider passed in. No state is kept between
        /// calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must be set before the first MA or CLOSE call, since those read series through
            // the base class.
            base.DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50); // Moving Line 1
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200); // Moving Line 2
            ML2.Name = "ML2";

            // The six posture tests use strict comparisons on ML1, ML2 and the close, so at most
            // one of them is true on any bar. A tie between any two of the three values makes all
            // six false.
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

            // Because at most one term is non-zero, TD stays within -3..3. For example, Bull gives
            // 3 and Bear gives -3. It is 0 on ties, and while the averages lack enough bars, if MA
            // yields no value there.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; // TD accumulating index of the 6
            TD.Name = "TD";

            // A flat bar with H == L would divide by zero below. The tiny divisor makes every
            // ratio 0 for such a bar, as long as O and C lie within H..L, so BOP is 0.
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

            // Only one of BuRBoOC and BeRBoOC can be non-zero. When C == O, both are 0, because
            // the else branch divides a zero difference.
            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0); // Buyers Range In terms of Total HL
            BuRBoOC.Name = "BuRBoOC";

            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL); // Bears Range In Terms of Total HL
            BeRBoOC.Name = "BeRBoOC";

            // Example: O=10, H=12, L=9, C=11 gives THL=3. The buyer side is (2/3 + 2/3 + 1/3)/3 =
            // 5/9 and the seller side is (1/3 + 1/3 + 0)/3 = 2/9, so BOP = 3/9 ≈ 0.33.
            FormulaData BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3);
            BOP.Name = "BOP";

            FormulaData Sig = MA(BOP, 14); // Signal Horizon
            Sig.Name = "Sig";

            // TD > 1 admits only Accum (2) and Bull (3), and TD < -1 admits only Dist and Bear.
            // Sig == 0 or a milder posture yields 0.
            FormulaData A = IF(Sig > 0 & TD > 1, 1, IF(Sig < 0 & TD < -1, -1, 0)); // Stick Indicator
            A.Name = "A";
            A.SetAttrs("Colorstick");

            // Only A is returned. The intermediate series are named for display but are not part
            // of the output.
            return new FormulaPackage(new FormulaData[] { A }, "");
        }

        public override string LongName
        {
            // "System" marks the plain stick output. The Long and Short classes return "Event"
            // instead.
            get { return "System"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// This is the long-entry event form of the stick above. The chain up to A must match the first
    /// class exactly.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Balance_Of_Power_w_TA_Diamond_Phase_V2_Long : FormulaBase
    {
        public HK_Balance_Of_Power_w_TA_Diamond_Phase_V2_Long() : base()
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

            // The thresholds are the same as in the first class: TD beyond ±1 together with the
            // sign of Sig.
            FormulaData A = IF(Sig > 0 & TD > 1, 1, IF(Sig < 0 & TD < -1, -1, 0)); // Stick Indicator
            A.Name = "A";
            A.SetAttrs("Colorstick");

            // Because A only takes -1, 0 or 1, crossing 0.5 upward happens only on the bar where A
            // turns to 1 from 0 or -1. It does not fire while A stays at 1.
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

    /// <summary>
    /// This is the short-entry event form. It mirrors the Long class with the crossing reversed.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Balance_Of_Power_w_TA_Diamond_Phase_V2_Short : FormulaBase
    {
        public HK_Balance_Of_Power_w_TA_Diamond_Phase_V2_Short() : base()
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

            // This must stay identical to the stick in the first class, so the short event matches
            // that stick.
            FormulaData A = IF(Sig > 0 & TD > 1, 1, IF(Sig < 0 & TD < -1, -1, 0)); // Stick Indicator
            A.Name = "A";
            A.SetAttrs("Colorstick");

            // The argument order is swapped, so this fires when -0.5 rises above A, meaning A
            // drops to -1 from 0 or 1.
            FormulaData Event = CROSS(-0.5, A); // Event Indicator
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
