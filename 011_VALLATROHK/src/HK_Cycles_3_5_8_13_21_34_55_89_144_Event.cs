/*
 * Builds a 0–100 oscillator from where the close sits within high-low ranges over nine Fibonacci
 * window lengths (3 to 144 bars). It sorts each bar into one of four states by level and
 * direction, and emits a single Event series marking entry into one chosen state. Both classes run
 * the same pipeline in Run: price ranges become P series, the P series are renormalised into A
 * series, the A series are weighted into OST, and OST drives the state flags. They differ only in
 * which flag feeds the final CROSS: BullFall in the first class, BullRise in the second. A change
 * to the shared arithmetic has to be made in both to keep them consistent.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
namespace VALLATRO.HK
{
    /// <summary>
    /// The Event output of this class fires on entry into the state where OST is at or above 50 and
    /// falling; the class holds no fields, so each Run call recomputes everything from the provider
    /// it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_BullFall : FormulaBase
    {
        /// <summary>
        /// Returns a package holding one series; every intermediate series is a local rebuilt on
        /// each call, and the order of the assignments matters because each line reads series
        /// defined above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, ahead of every use of C, H and L below.
            DataProvider = DP;

            #region 原始数据
            // P := EMA((C-LLV(L,3))/(HHV(H,3)-LLV(L,3)),3)
            var P = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            P.Name = "P0";
            // P1 := EMA((C-LLV(L,5))/(HHV(H,5)-LLV(L,5)),3)
            var P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            P1.Name = "P1";
            // P2 := EMA((C-LLV(L,8))/(HHV(H,8)-LLV(L,8)),3)
            var P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            P2.Name = "P2";
            // P3 := EMA((C-LLV(L,13))/(HHV(H,13)-LLV(L,13)),3)
            var P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            P3.Name = "P3";
            // P4 := EMA((C-LLV(L,21))/(HHV(H,21)-LLV(L,21)),3)
            var P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            P4.Name = "P4";
            // P5 := EMA((C-LLV(L,34))/(HHV(H,34)-LLV(L,34)),3)
            var P5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            P5.Name = "P5";
            // P6 := EMA((C-LLV(L,55))/(HHV(H,55)-LLV(L,55)),3)
            var P6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            P6.Name = "P6";
            // P7 := EMA((C-LLV(L,89))/(HHV(H,89)-LLV(L,89)),3)
            var P7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
            P7.Name = "P7";
            // P8 := EMA((C-LLV(L,144))/(HHV(H,144)-LLV(L,144)),3)
            var P8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
            P8.Name = "P8";
            // A := EMA((P-LLV(P,3))/(HHV(P,3)-LLV(P,3)),3)
            var A = EMA((P - LLV(P, 3)) / (HHV(P, 3) - LLV(P, 3)), 3);
            A.Name = "A0";
            // A1 := EMA((P1-LLV(P1,5))/(HHV(P1,5)-LLV(P1,5)),3)
            var A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3);
            A1.Name = "A1";
            // A2 := EMA((P2-LLV(P2,8))/(HHV(P2,8)-LLV(P2,8)),3)
            var A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3);
            A2.Name = "A2";
            // A3 := EMA((P3-LLV(P3,13))/(HHV(P3,13)-LLV(P3,13)),3)
            var A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3);
            A3.Name = "A3";
            // A4:=EMA((P4-LLV(P4,21))/(HHV(P4,21)-LLV(P4,21)),3)
            var A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3);
            A4.Name = "A4";
            // A5:=EMA((P5-LLV(P5,34))/(HHV(P5,34)-LLV(P5,34)),3)
            var A5 = EMA((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34)), 3);
            A5.Name = "A5";
            // A6:=EMA((P6-LLV(P6,55))/(HHV(P6,55)-LLV(P6,55)),3)
            var A6 = EMA((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55)), 3);
            A6.Name = "A6";
            // A7:=EMA((P7-LLV(P7,89))/(HHV(P7,89)-LLV(P7,89)),3)
            var A7 = EMA((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89)), 3);
            A7.Name = "A7";
            // A8:=EMA((P8-LLV(P8,144))/(HHV(P8,144)-LLV(P8,144)),3)
            var A8 = EMA((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144)), 3);
            A8.Name = "A8";
            // OST:=MA(MA((A+A1*2+A2*3+A3*4+A4*5+A5*6+A6*7+A7*8+A8*9)/45,2),2)*100;
            var OST = MA(MA((A + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9) / (FormulaData)45, 2), 2) * (FormulaData)100;
            OST.Name = "OST";

            #endregion
            // <=条件股利=>
            var Con1 = OST >= 50;
            Con1.Name = "Con1";
            var Con2 = OST < 50;
            Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";
            // The four flags are 0/1 series, each pairing one level condition with one direction
            // condition, so on a bar where OST equals its previous value all four are 0.
            var BullRise = IF((Con1 & Con3), 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            var BullFall = IF((Con1 & Con4), 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            var BearFall = IF((Con2 & Con4), 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            var BearRise = IF((Con2 & Con3), 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
                                                                                                                 //均添线
            var Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            var UZ = MA(OST, 34) + (FormulaData)1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - (FormulaData)1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            // CROSS(X, 0.5) is 1 on a bar where X moves from below 0.5 to above it. Because
            // BullFall only takes 0 or 1, that happens exactly where it turns from 0 to 1: for
            // BullFall 0,0,1,1,0,1 the event series is 0,0,1,0,0,1, marking each entry into the
            // state rather than every bar inside it.
            var 事件 = CROSS(BullFall, 0.5);
            事件.Name = "Event";

            // Only the event series is returned, so it is the sole output a caller receives; the
            // second argument is an empty string.
            return new FormulaPackage(
                                 new FormulaData[] { 事件 }, "");
        }

        /// <summary>
        /// Both classes report the same long name, so only the class name tells them apart.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }

    }

    /// <summary>
    /// Runs the same pipeline as the class above, but its Event series fires on entry into the
    /// state where OST is at or above 50 and rising.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_BullRise : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            #region 原始数据
            // P := EMA((C-LLV(L,3))/(HHV(H,3)-LLV(L,3)),3)
            var P = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            P.Name = "P0";
            // P1 := EMA((C-LLV(L,5))/(HHV(H,5)-LLV(L,5)),3)
            var P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            P1.Name = "P1";
            // P2 := EMA((C-LLV(L,8))/(HHV(H,8)-LLV(L,8)),3)
            var P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            P2.Name = "P2";
            // P3 := EMA((C-LLV(L,13))/(HHV(H,13)-LLV(L,13)),3)
            var P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            P3.Name = "P3";
            // P4 := EMA((C-LLV(L,21))/(HHV(H,21)-LLV(L,21)),3)
            var P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            P4.Name = "P4";
            // P5 := EMA((C-LLV(L,34))/(HHV(H,34)-LLV(L,34)),3)
            var P5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            P5.Name = "P5";
            // P6 := EMA((C-LLV(L,55))/(HHV(H,55)-LLV(L,55)),3)
            var P6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            P6.Name = "P6";
            // P7 := EMA((C-LLV(L,89))/(HHV(H,89)-LLV(L,89)),3)
            var P7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
            P7.Name = "P7";
            // P8 := EMA((C-LLV(L,144))/(HHV(H,144)-LLV(L,144)),3)
            var P8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
            P8.Name = "P8";
            // A := EMA((P-LLV(P,3))/(HHV(P,3)-LLV(P,3)),3)
            var A = EMA((P - LLV(P, 3)) / (HHV(P, 3) - LLV(P, 3)), 3);
            A.Name = "A0";
            // A1 := EMA((P1-LLV(P1,5))/(HHV(P1,5)-LLV(P1,5)),3)
            var A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3);
            A1.Name = "A1";
            // A2 := EMA((P2-LLV(P2,8))/(HHV(P2,8)-LLV(P2,8)),3)
            var A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3);
            A2.Name = "A2";
            // A3 := EMA((P3-LLV(P3,13))/(HHV(P3,13)-LLV(P3,13)),3)
            var A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3);
            A3.Name = "A3";
            // A4:=EMA((P4-LLV(P4,21))/(HHV(P4,21)-LLV(P4,21)),3)
            var A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3);
            A4.Name = "A4";
            // A5:=EMA((P5-LLV(P5,34))/(HHV(P5,34)-LLV(P5,34)),3)
            var A5 = EMA((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34)), 3);
            A5.Name = "A5";
            // A6:=EMA((P6-LLV(P6,55))/(HHV(P6,55)-LLV(P6,55)),3)
            var A6 = EMA((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55)), 3);
            A6.Name = "A6";
            // A7:=EMA((P7-LLV(P7,89))/(HHV(P7,89)-LLV(P7,89)),3)
            var A7 = EMA((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89)), 3);
            A7.Name = "A7";
            // A8:=EMA((P8-LLV(P8,144))/(HHV(P8,144)-LLV(P8,144)),3)
            var A8 = EMA((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144)), 3);
            A8.Name = "A8";
            // OST:=MA(MA((A+A1*2+A2*3+A3*4+A4*5+A5*6+A6*7+A7*8+A8*9)/45,2),2)*100;
            var OST = MA(MA((A + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9) / (FormulaData)45, 2), 2) * (FormulaData)100;
            OST.Name = "OST";

            #endregion
            // <=条件股利=>
            var Con1 = OST >= 50;
            Con1.Name = "Con1";
            var Con2 = OST < 50;
            Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";
            var BullRise = IF((Con1 & Con3), 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            var BullFall = IF((Con1 & Con4), 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            var BearFall = IF((Con2 & Con4), 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            var BearRise = IF((Con2 & Con3), 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
                                                                                                                 //均添线
            var Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            var UZ = MA(OST, 34) + (FormulaData)1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - (FormulaData)1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            // This line, reading BullRise, is the one place Run differs from the class above. With
            // OST at or above 50, the event fires on a bar where OST is above its prior value
            // after a bar where the BullRise flag was 0, whether that came from falling, a flat
            // bar, or being below 50.
            var 事件 = CROSS(BullRise, 0.5);
            事件.Name = "Event";

            return new FormulaPackage(
                                 new FormulaData[] { 事件 }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }

    }
}
