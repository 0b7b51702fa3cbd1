/*
 * Builds the KST blend of four EMA-smoothed ROR terms of C and places a lower line LZ at MA(KST,
 * 34) minus 1.3185 * STD(KST, 34). It returns one series, named Event, from CROSS(KST, LZ). Run
 * repeats the same KST and band arithmetic as the other classes in this namespace, and among the
 * Event classes here only the CROSS arguments differ.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Collections.Concurrent;
using System.ComponentModel;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24_XALZ : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Pring_KST_9_12_18_24_XALZ()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that the inherited C and formula calls below run against the provider
            // passed to Run.
            base.DataProvider = DP;
            // With EMA terms of 1, 2, 3 and 4, KST is (1 + 4 + 9 + 16) / 10 = 3.0; the heavier
            // weights on the longer-period terms pull the blend toward them.
            var KST = (EMA(ROR(C, 9), 6) * 1 + EMA(ROR(C, 12), 6) * 2 + EMA(ROR(C, 18), 6) * 3 + EMA(ROR(C, 24), 9) * 4) / 10;
            KST.Name = "KST";
            var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            // LZ uses the same MA and STD calls as UZ with the sign flipped: MA 0.5 and STD 1 give
            // LZ = 0.5 - 1.3185 = -0.8185.
            var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            var Con1 = KST >= 0;
            Con1.Name = "Con1";
            var Con2 = KST < 0;
            Con2.Name = "Con2";
            var Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            var Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            var BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            var sig = MA(KST, 2);
            sig.Name = "Signal";
            sig.SetAttrs("ColorBlue");
            // KST is passed first and LZ second; HK_Pring_KST_9_12_18_24_XBLZ passes the same two
            // series in the opposite order.
            var wow = CROSS(KST, LZ);
            wow.Name = "Event";
            return new FormulaPackage(new FormulaData[] { wow}, "");
		}

        public override string LongName
        {
            get
            {
                // Same text as the Name of the returned series.
                return "Event";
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
}
