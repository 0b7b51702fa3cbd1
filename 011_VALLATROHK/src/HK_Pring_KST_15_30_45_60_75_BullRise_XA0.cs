/*
 * Builds the weighted KST, its bands, a signal line and four state flags. It returns Event only
 * where BullRise crosses 0.5 and the previous bar was in one of the two bear states.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_15_30_45_60_75_BullRise_XA0 : FormulaBase
    {
        public override FormulaPackage Run( IDataProvider DP )
        {
            DataProvider = DP;
            // The weights 1 to 5 sum to 15, so the division makes KST their weighted average.
            var KST = (EMA(ROR(C, 15), 15) * 1 + EMA(ROR(C, 30), 30) * 2 + EMA(ROR(C, 45), 45) * 3 +
                         EMA(ROR(C, 60), 60) * 4 + EMA(ROR(C, 75), 75) * 5) / 15;
            KST.Name = "KST";
            var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            var Lz = MA(KST, 34) - 1.3185 * STD(KST, 34);
            Lz.Name = "LZ";
            Lz.SetAttrs("width2,ColorViolet");
            var Con1 = KST >= 0;
            Con1.Name = "Con1";
            var Con2 = KST < 0;
            Con2.Name = "Con2";
            var Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            var Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            // Sign and direction conditions are each exclusive, so at most one flag is 1 per bar.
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

            var Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");
            // The REF terms read the prior bar. BearFall or BearRise is 1 there only if the prior
            // KST was negative and differed from the bar before it. A prior KST of -0.4 followed
            // by 0.3 qualifies, because 0.3 is non-negative and above -0.4.
            var Event = CROSS(BullRise, 0.5) & (REF(BearFall, 1) > 0 | REF(BearRise, 1) > 0);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event";}
        }

        public override string Description =>
            "";
    }
}
