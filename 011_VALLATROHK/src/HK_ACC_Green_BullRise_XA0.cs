/*
 * Uses the same median-price oscillator OST and the same four 0/1 state flags, but Event is
 * narrower than a plain BullRise start. It fires only when BullRise turns on and the previous bar
 * was in one of the two bear states. Run sets the provider first, because every series reads bars
 * through it. N sets only the OSTAvg period. The result appears in a report column named Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Green_BullRise_XA0 : FormulaBase
    {
        //参数列表中加菜单
        public double N;

        public HK_ACC_Green_BullRise_XA0()
        {
            AddParam("N", "5", "2", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // OST is the 5/17-bar gap of the median price minus its 5-bar average, so it is
            // positive when the gap sits above its recent average.
            FormulaData OST = MA((H + L)/2, 5) - MA((H + L)/2,17) - MA(MA((H + L)/2, 5) - MA((H + L)/2,17), 5);
                OST.Name = "OST";
            FormulaData Con1 = OST >= 0;
                Con1.Name = "Con1";
            FormulaData Con2 = OST < 0;
                Con2.Name = "Con2";
            FormulaData Con3 = OST > (REF(OST,1));
                Con3.Name = "Con3";
            FormulaData Con4 = OST < (REF(OST,1));
                Con4.Name = "Con4";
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
            FormulaData UZ = MA(OST,34) + 1.3185 * STD(OST,34);
                UZ.Name = "UZ";
                UZ.SetAttrs("width2,colorViolet");
            FormulaData LZ = MA(OST,34) - 1.3185 * STD(OST,34);
                LZ.Name = "LZ";
                LZ.SetAttrs("width2,colorViolet");
            // Trace: the previous bar has OST rising from -0.5 to -0.2, so BearRise is 1; the
            // current bar has OST at 0.1, so BullRise switches to 1 and Event is 1. If the
            // previous OST had equalled the one before, both bear flags would be 0 and no event
            // fires, even with OST turning positive.
            FormulaData Event = CROSS(BullRise, 0.5) & (REF(BearFall, 1) > 0 | REF(BearRise, 1) > 0);
                Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        //报表列名
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        //公式描述
        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
