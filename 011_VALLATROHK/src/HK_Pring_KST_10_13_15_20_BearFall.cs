/*
 * Computes a KST-style momentum line from four smoothed ROR series and classifies each bar by the
 * sign of KST and by whether KST rose or fell since the previous bar. Each class repeats the same
 * calculation in Run and returns a single Event series. They differ only in which state's start
 * they flag, and the XB0 variant also requires that the previous bar was in a bull state.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Pring_KST_10_13_15_20_BearFall : FormulaBase
    {
        /// <summary>
        /// No parameters are registered, so every period and multiplier is fixed in Run.
        /// </summary>
        public HK_Pring_KST_10_13_15_20_BearFall()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built from the price data.
            DataProvider = DP;

            FormulaData KST;  FormulaData Event; FormulaData BullRise; FormulaData BullFall; FormulaData BearFall; FormulaData BearRise;
            FormulaData LZ; FormulaData UZ; FormulaData Signal; FormulaData con1; FormulaData con2; FormulaData con3; FormulaData con4;

            // The weights 1 to 4 sum to 10, so the division gives a weighted average. If all four
            // EMA terms are 2, KST = (2+4+6+8)/10 = 2.
            KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 13), 13) * 2 + EMA(ROR(C, 15), 15) * 3 + EMA(ROR(C, 20), 20) * 4) / 10; KST.Name = "KST";
            // UZ and LZ sit 1.3185 standard deviations of KST above and below its 34-bar average.
            UZ = MA(KST, 34) + 1.3185 * STD(KST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            LZ = MA(KST, 34) - 1.3185 * STD(KST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Con1 and Con2 split bars at KST = 0, with zero counted on the Con1 side.
            con1 = KST >= 0; con1.Name = "Con1"; con2 = KST < 0; con2.Name = "Con2";
            // Con3 and Con4 compare with the previous bar. An unchanged KST satisfies neither, so
            // all four state flags are 0 on that bar.
            con3 = KST > REF(KST, 1); con3.Name = "Con3"; con4 = KST < REF(KST, 1); con4.Name = "Con4";
            // Each flag is 1 on bars in its state and 0 otherwise, and at most one flag is 1 on
            // any bar.
            BullRise = IF(con1 & con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            BullFall = IF(con1 & con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            BearFall = IF(con2 & con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            BearRise = IF(con2 & con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
            // CROSS against 0.5 fires on the bar where BearFall turns from 0 to 1, so a run of
            // falling negative bars yields one event at its start.
            Event = CROSS(BearFall, 0.5); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Same calculation as the class above, with an extra condition on the previous bar's state.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Pring_KST_10_13_15_20_BearFall_XB0 : FormulaBase
    {
        public HK_Pring_KST_10_13_15_20_BearFall_XB0()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData KST; FormulaData Event; FormulaData BullRise; FormulaData BullFall; FormulaData BearFall; FormulaData BearRise;
            FormulaData LZ; FormulaData UZ; FormulaData Signal; FormulaData con1; FormulaData con2;
            FormulaData con3; FormulaData con4;

            KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 13), 13) * 2 + EMA(ROR(C, 15), 15) * 3 + EMA(ROR(C, 20), 20) * 4) / 10; KST.Name = "KST";
            UZ = MA(KST, 34) + 1.3185 * STD(KST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            LZ = MA(KST, 34) - 1.3185 * STD(KST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            con1 = KST >= 0; con1.Name = "Con1"; con2 = KST < 0; con2.Name = "Con2";
            con3 = KST > REF(KST, 1); con3.Name = "Con3"; con4 = KST < REF(KST, 1); con4.Name = "Con4";
            BullRise = IF(con1 & con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            BullFall = IF(con1 & con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            BearFall = IF(con2 & con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            BearRise = IF(con2 & con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
            // The previous bar must have been BullFall or BullRise, both of which mean KST was at
            // or above zero and had moved. For example, KST values 0.1, 0.3, -0.2 fire on the
            // third bar, while -0.1, -0.1, -0.2 do not.
            Event = CROSS(BearFall,0.5) & (REF(BullFall,1) > 0 | REF(BullRise,1) > 0); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Same calculation again, flagging the start of BearRise instead.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Pring_KST_10_13_15_20_BearRise : FormulaBase
    {
        public HK_Pring_KST_10_13_15_20_BearRise()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData KST; FormulaData Event; FormulaData BullRise; FormulaData BullFall; FormulaData BearFall; FormulaData BearRise;
            FormulaData LZ; FormulaData UZ; FormulaData Signal; FormulaData con1; FormulaData con2; FormulaData con3; FormulaData con4;

            KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 13), 13) * 2 + EMA(ROR(C, 15), 15) * 3 + EMA(ROR(C, 20), 20) * 4) / 10; KST.Name = "KST";
            UZ = MA(KST, 34) + 1.3185 * STD(KST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            LZ = MA(KST, 34) - 1.3185 * STD(KST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            con1 = KST >= 0; con1.Name = "Con1"; con2 = KST < 0; con2.Name = "Con2";
            con3 = KST > REF(KST, 1); con3.Name = "Con3"; con4 = KST < REF(KST, 1); con4.Name = "Con4";
            BullRise = IF(con1 & con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            BullFall = IF(con1 & con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            BearFall = IF(con2 & con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            BearRise = IF(con2 & con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
            // Fires on the first bar of a rise while KST is still below zero.
            Event = CROSS(BearRise, 0.5); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
