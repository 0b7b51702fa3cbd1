/*
 * Computes the median-price oscillator OST and a lower band LZ drawn from its 34-bar mean and
 * standard deviation. Event marks the bars where OST crosses up through that band. The state flags
 * and OSTAvg are built as in the related formulas, but only LZ feeds Event, so N has no effect on
 * it. Run must set the provider first.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Green_XALZ : FormulaBase
    {
        //参数列表中加菜单
        public double N;

        public HK_ACC_Green_XALZ()
        {
            AddParam("N", "5", "2", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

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
            FormulaData BullRise = IF(Con1 & Con3, OST, 0);
                BullRise.Name = "BullRise";
                BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, OST, 0);
                BullFall.Name = "BullFall";
                BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, OST, 0);
                BearFall.Name = "BearFall";
                BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, OST, 0);
                BearRise.Name = "BearRise";
                BearRise.SetAttrs("Width2,ColorDarkRed");
            FormulaData OSTAvg = MA(OST, N);
                OSTAvg.Name = "OSTAvg";
                OSTAvg.SetAttrs("width2,ColorBlue");
            // UZ and LZ sit 1.3185 standard deviations of OST above and below its 34-bar mean,
            // both taken over the same 34 bars.
            FormulaData UZ = MA(OST,34) + 1.3185 * STD(OST,34);
                UZ.Name = "UZ";
                UZ.SetAttrs("width2,colorViolet");
            // Example: a 34-bar mean of 0.2 with a standard deviation of 1.0 gives LZ = 0.2 -
            // 1.3185 = -1.1185.
            FormulaData LZ = MA(OST,34) - 1.3185 * STD(OST,34);
                LZ.Name = "LZ";
                LZ.SetAttrs("width2,colorViolet");
            // Event is true when OST moves from below LZ to above it, e.g. from -1.3 to -1.0
            // against a band near -1.1185.
            FormulaData Event = CROSS(OST, LZ);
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
