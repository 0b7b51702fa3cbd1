/*
 * Six chart formulas that each build the same weighted momentum line from the close price C, sort
 * every bar into one of four states by the line's sign and direction of change, and return one
 * "Event" series. That series marks the bar where the chosen state begins. Two variants also
 * require a particular state on the bar before. Each Run assigns DP to DataProvider before
 * building any series, so the series built after it come from the bars that DP supplies. Band,
 * signal and colour settings are computed along the way, but each package holds only the Event
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
    /// <summary>
    /// Fires on the first bar of each run of BearFall, which is a negative KST that is lower than
    /// on the bar before.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24_BearFall : FormulaBase {
        public HK_Pring_KST_9_12_18_24_BearFall() {}
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            // Rates of change over 9, 12, 18 and 24 bars are smoothed by EMAs of 6, 6, 6 and 9
            // bars, weighted 1 to 4 and divided by 10, the sum of the weights. For example,
            // smoothed values 2, 1, 0 and -1 give (2 + 2 + 0 - 4) / 10 = 0.
            var x1KST = ((EMA(ROR(C, 9), 6) * (FormulaData)1 )+ (EMA(ROR(C, 12), 6) * (FormulaData)2)+ (EMA(ROR(C, 18), 6) * (FormulaData)3)+ ((EMA(ROR(C, 24), 9) * (FormulaData)4 ))) / (FormulaData)10;x1KST.Name="KST";
            // The upper and lower bands sit 1.3185 standard deviations either side of the 34-bar
            // mean of KST. A mean of 1 and a deviation of 2 give UZ = 3.637 and LZ = -1.637.
            var x2UZ = MA(x1KST, 34) + (FormulaData)(1.3185 ) * STD(x1KST, 34);x2UZ.Name="UZ";x2UZ.SetAttrs("width2,ColorViolet");
            var x3LZ = MA(x1KST, 34) - (FormulaData)(1.3185 ) * STD(x1KST, 34);x3LZ.Name="LZ";x3LZ.SetAttrs("width2,ColorViolet");
            // Con1 and Con2 split bars by sign, and a KST of exactly 0 counts as Con1.
            var Con1 = (x1KST >= 0);Con1.Name= "Con1";
            var Con2 = (x1KST < 0);Con2.Name= "Con2";
            // Con3 and Con4 are both false when KST equals its previous value, so no state flag is
            // set on such a bar.
            var Con3 = (x1KST > REF(x1KST, 1));Con3.Name= "Con3";
            var Con4 = (x1KST < REF(x1KST, 1));Con4.Name= "Con4";
            // Each flag is Con1 or Con2 combined with Con3 or Con4, so at most one of the four is
            // 1 on any bar, and all four are 0 when KST is flat.
            var BullRise = IF(Con1 & Con3, 1, 0);BullRise.Name= "BullRise";BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);BullFall.Name= "BullFall";BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0);BearFall.Name= "BearFall";BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);BearRise.Name= "BearRise";BearRise.SetAttrs("ColorDarkRed");
            var Signal = MA(x1KST, 2);Signal.Name= "Signal";Signal.SetAttrs("ColorBlue");
            // The flags take only the values 0 and 1, so crossing 0.5 happens exactly on a bar
            // where BearFall goes from 0 to 1. Flags of 0, 1, 1, 0, 1 fire on the second and fifth
            // bars.
            var Event = CROSS(BearFall, 0.5);Event.Name="Event";
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        /// <summary>
        /// The same LongName is returned by every class here, so the class name is what tells them
        /// apart.
        /// </summary>
        public override string LongName { get { return "Event"; }}
        public override string Description { get { return ""; }}
    }
    /// <summary>
    /// This variant matches the class above, but it also requires the previous bar to have been in
    /// a Bull state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24_BearFall_XB0 : FormulaBase {
        public HK_Pring_KST_9_12_18_24_BearFall_XB0() {}
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var x1KST = ((EMA(ROR(C, 9), 6) * (FormulaData)1 )+ (EMA(ROR(C, 12), 6) * (FormulaData)2)+ (EMA(ROR(C, 18), 6) * (FormulaData)3)+ ((EMA(ROR(C, 24), 9) * (FormulaData)4 ))) / (FormulaData)10;x1KST.Name="KST";
            var x2UZ = MA(x1KST, 34) + (FormulaData)(1.3185 ) * STD(x1KST, 34);x2UZ.Name="UZ";x2UZ.SetAttrs("width2,ColorViolet");
            var x3LZ = MA(x1KST, 34) - (FormulaData)(1.3185 ) * STD(x1KST, 34);x3LZ.Name="LZ";x3LZ.SetAttrs("width2,ColorViolet");
            var Con1 = (x1KST >= 0);Con1.Name= "Con1";
            var Con2 = (x1KST < 0);Con2.Name= "Con2";
            var Con3 = (x1KST > REF(x1KST, 1));Con3.Name= "Con3";
            var Con4 = (x1KST < REF(x1KST, 1));Con4.Name= "Con4";
            var BullRise = IF(Con1 & Con3, 1, 0);BullRise.Name= "BullRise";BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);BullFall.Name= "BullFall";BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0);BearFall.Name= "BearFall";BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);BearRise.Name= "BearRise";BearRise.SetAttrs("ColorDarkRed");
            var Signal = MA(x1KST, 2);Signal.Name= "Signal";Signal.SetAttrs("ColorBlue");
            // On the bar before, BearFall was 0 because of the cross and a Bull flag was 1. So KST
            // was non-negative and moving, and on this bar it is negative and lower. A KST that
            // was flat or already negative on the bar before never fires here.
            var Event = CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0);Event.Name="Event";
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        public override string LongName { get { return "Event"; }}
        public override string Description { get { return ""; }}
    }
    /// <summary>
    /// Fires on the first bar of each run of BearRise, which is a negative KST that is higher than
    /// on the bar before.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24_BearRise : FormulaBase {
        public HK_Pring_KST_9_12_18_24_BearRise() {}
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var x1KST = ((EMA(ROR(C, 9), 6) * (FormulaData)1 )+ (EMA(ROR(C, 12), 6) * (FormulaData)2)+ (EMA(ROR(C, 18), 6) * (FormulaData)3)+ ((EMA(ROR(C, 24), 9) * (FormulaData)4 ))) / (FormulaData)10;x1KST.Name="KST";
            var x2UZ = MA(x1KST, 34) + (FormulaData)(1.3185 ) * STD(x1KST, 34);x2UZ.Name="UZ";x2UZ.SetAttrs("width2,ColorViolet");
            var x3LZ = MA(x1KST, 34) - (FormulaData)(1.3185 ) * STD(x1KST, 34);x3LZ.Name="LZ";x3LZ.SetAttrs("width2,ColorViolet");
            var Con1 = (x1KST >= 0);Con1.Name= "Con1";
            var Con2 = (x1KST < 0);Con2.Name= "Con2";
            var Con3 = (x1KST > REF(x1KST, 1));Con3.Name= "Con3";
            var Con4 = (x1KST < REF(x1KST, 1));Con4.Name= "Con4";
            var BullRise = IF(Con1 & Con3, 1, 0);BullRise.Name= "BullRise";BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);BullFall.Name= "BullFall";BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0);BearFall.Name= "BearFall";BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);BearRise.Name= "BearRise";BearRise.SetAttrs("ColorDarkRed");
            var Signal = MA(x1KST, 2);Signal.Name= "Signal";Signal.SetAttrs("ColorBlue");
            // BearRise becomes 1 after a falling, flat or non-negative bar once KST is negative
            // and rising. For example, KST values of -3, -4 and -2 fire on the third bar.
            var Event = CROSS(BearRise, 0.5);Event.Name="Event";
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        public override string LongName { get { return "Event"; }}
        public override string Description { get { return ""; }}
    }
    /// <summary>
    /// Fires on the first bar of each run of BullFall, which is a non-negative KST that is lower
    /// than on the bar before.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24_BullFall : FormulaBase {
        public HK_Pring_KST_9_12_18_24_BullFall() {}
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var x1KST = ((EMA(ROR(C, 9), 6) * (FormulaData)1 )+ (EMA(ROR(C, 12), 6) * (FormulaData)2)+ (EMA(ROR(C, 18), 6) * (FormulaData)3)+ ((EMA(ROR(C, 24), 9) * (FormulaData)4 ))) / (FormulaData)10;x1KST.Name="KST";
            var x2UZ = MA(x1KST, 34) + (FormulaData)(1.3185 ) * STD(x1KST, 34);x2UZ.Name="UZ";x2UZ.SetAttrs("width2,ColorViolet");
            var x3LZ = MA(x1KST, 34) - (FormulaData)(1.3185 ) * STD(x1KST, 34);x3LZ.Name="LZ";x3LZ.SetAttrs("width2,ColorViolet");
            var Con1 = (x1KST >= 0);Con1.Name= "Con1";
            var Con2 = (x1KST < 0);Con2.Name= "Con2";
            var Con3 = (x1KST > REF(x1KST, 1));Con3.Name= "Con3";
            var Con4 = (x1KST < REF(x1KST, 1));Con4.Name= "Con4";
            var BullRise = IF(Con1 & Con3, 1, 0);BullRise.Name= "BullRise";BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);BullFall.Name= "BullFall";BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0);BearFall.Name= "BearFall";BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);BearRise.Name= "BearRise";BearRise.SetAttrs("ColorDarkRed");
            var Signal = MA(x1KST, 2);Signal.Name= "Signal";Signal.SetAttrs("ColorBlue");
            // KST values of 5, 6 and 4 fire on the third bar. A KST that falls to exactly 0 still
            // counts as BullFall, because zero belongs to Con1.
            var Event = CROSS(BullFall, 0.5);Event.Name="Event";
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        public override string LongName { get { return "Event"; }}
        public override string Description { get { return ""; }}
    }
    /// <summary>
    /// Fires on the first bar of each run of BullRise, which is a non-negative KST that is higher
    /// than on the bar before.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24_BullRise : FormulaBase {
        public HK_Pring_KST_9_12_18_24_BullRise() {}
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var x1KST = ((EMA(ROR(C, 9), 6) * (FormulaData)1 )+ (EMA(ROR(C, 12), 6) * (FormulaData)2)+ (EMA(ROR(C, 18), 6) * (FormulaData)3)+ ((EMA(ROR(C, 24), 9) * (FormulaData)4 ))) / (FormulaData)10;x1KST.Name="KST";
            var x2UZ = MA(x1KST, 34) + (FormulaData)(1.3185 ) * STD(x1KST, 34);x2UZ.Name="UZ";x2UZ.SetAttrs("width2,ColorViolet");
            var x3LZ = MA(x1KST, 34) - (FormulaData)(1.3185 ) * STD(x1KST, 34);x3LZ.Name="LZ";x3LZ.SetAttrs("width2,ColorViolet");
            var Con1 = (x1KST >= 0);Con1.Name= "Con1";
            var Con2 = (x1KST < 0);Con2.Name= "Con2";
            var Con3 = (x1KST > REF(x1KST, 1));Con3.Name= "Con3";
            var Con4 = (x1KST < REF(x1KST, 1));Con4.Name= "Con4";
            var BullRise = IF(Con1 & Con3, 1, 0);BullRise.Name= "BullRise";BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);BullFall.Name= "BullFall";BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0);BearFall.Name= "BearFall";BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);BearRise.Name= "BearRise";BearRise.SetAttrs("ColorDarkRed");
            var Signal = MA(x1KST, 2);Signal.Name= "Signal";Signal.SetAttrs("ColorBlue");
            // A KST that moves from -1 to 0 fires here, since 0 is non-negative and higher than
            // the bar before.
            var Event = CROSS(BullRise, 0.5);Event.Name="Event";
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        public override string LongName { get { return "Event"; }}
        public override string Description { get { return ""; }}
    }
    /// <summary>
    /// This variant mirrors the BearFall one above: a BullRise start counts only when the bar
    /// before was in a Bear state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24_BullRise_XA0 : FormulaBase {
        public HK_Pring_KST_9_12_18_24_BullRise_XA0() {}
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var x1KST = ((EMA(ROR(C, 9), 6) * (FormulaData)1 )+ (EMA(ROR(C, 12), 6) * (FormulaData)2)+ (EMA(ROR(C, 18), 6) * (FormulaData)3)+ ((EMA(ROR(C, 24), 9) * (FormulaData)4 ))) / (FormulaData)10;x1KST.Name="KST";
            var x2UZ = MA(x1KST, 34) + (FormulaData)(1.3185 ) * STD(x1KST, 34);x2UZ.Name="UZ";x2UZ.SetAttrs("width2,ColorViolet");
            var x3LZ = MA(x1KST, 34) - (FormulaData)(1.3185 ) * STD(x1KST, 34);x3LZ.Name="LZ";x3LZ.SetAttrs("width2,ColorViolet");
            var Con1 = (x1KST >= 0);Con1.Name= "Con1";
            var Con2 = (x1KST < 0);Con2.Name= "Con2";
            var Con3 = (x1KST > REF(x1KST, 1));Con3.Name= "Con3";
            var Con4 = (x1KST < REF(x1KST, 1));Con4.Name= "Con4";
            var BullRise = IF(Con1 & Con3, 1, 0);BullRise.Name= "BullRise";BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);BullFall.Name= "BullFall";BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0);BearFall.Name= "BearFall";BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);BearRise.Name= "BearRise";BearRise.SetAttrs("ColorDarkRed");
            var Signal = MA(x1KST, 2);Signal.Name= "Signal";Signal.SetAttrs("ColorBlue");
            // Requiring BearFall or BearRise on the bar before means KST was negative and moving
            // then, and is now non-negative and higher. KST values of -2 and 1 fire, while -2, -2
            // and 1 do not, because the middle bar is flat.
            var Event = CROSS(BullRise, 0.5) & (REF(BearFall, 1) > 0 | REF(BearRise, 1) > 0);Event.Name="Event";
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        /// <summary>
        /// Description is empty for every class, so only the class name and the category attribute
        /// identify each formula.
        /// </summary>
        public override string LongName { get { return "Event"; }}
        public override string Description { get { return ""; }}
    }
}
