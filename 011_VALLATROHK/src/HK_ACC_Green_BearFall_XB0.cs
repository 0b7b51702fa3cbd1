/*
 * Computes the same 5/17 midpoint oscillator OST and 1-or-0 flags as HK_ACC_Green_BearFall. It
 * returns only Event, which is CROSS(BearFall, 0.5) further gated on the previous bar's bullish
 * flags. The event therefore needs the prior bar to have OST at or above zero and changed from its
 * own prior value, and the current bar to have OST below zero and falling.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Green_BearFall_XB0 : FormulaBase
    {
        public double N;

        public HK_ACC_Green_BearFall_XB0()
        {
            // N is an INT parameter registered with the strings "5", "2" and "100", and it is read
            // as the length of MA(OST, N).
            AddParam("N", "5", "2", "100", "", FormulaParamType.INT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData OST = MA((H + L) / 2, 5) - MA((H + L) / 2, 17) - (MA(MA((H + L) / 2, 5) - MA((H + L) / 2, 17), 5));
            OST.Name = "OST";
            FormulaData Con1 = OST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";

            // Each flag is exactly 1 or 0, so REF of a flag being above 0 means that flag was set
            // on the previous bar.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            FormulaData OSTAvg = MA(OST, N);
            OSTAvg.Name = "OSTAvg";
            OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,colorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");
            // In C#, relational operators bind tighter than |, so this reads as (REF(BullFall,1) >
            // 0) | (REF(BullRise,1) > 0), joined to the cross by &. For example, a previous OST of
            // 0.3 after 0.5 sets BullFall there, and a current OST of -0.1 sets BearFall, so Event
            // holds. If the previous bar's OST equalled its own prior value, both bullish flags
            // are 0 and Event is false.
            FormulaData Event = CROSS(BearFall, 0.5) & (REF(BullFall,1) >0 | REF(BullRise,1) >0 );
            Event.Name = "Event";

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
