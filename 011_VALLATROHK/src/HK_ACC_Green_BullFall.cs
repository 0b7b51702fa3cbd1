/*
 * Computes the median-price oscillator OST and flags each bar as one of four states, from whether
 * OST is at least 0 and whether it rose or fell against the previous bar. The single returned
 * Event series marks the bars where the BullFall state begins, so OST is still non-negative but
 * has dropped. The provider has to be set first in Run, since every series reads bars through it.
 * The N parameter only feeds the OSTAvg period.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Green_BullFall : FormulaBase
    {
        //参数列表中加菜单
        public double N;

        public HK_ACC_Green_BullFall()
        {
            AddParam("N", "5", "2", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // For example, if the 5-bar median average is 102 and the 17-bar one is 100, the gap
            // is 2; if that gap averages 1.5 over 5 bars, OST is 0.5.
            FormulaData OST = MA((H + L)/2, 5) - MA((H + L)/2,17) - MA(MA((H + L)/2, 5) - MA((H + L)/2,17), 5);
                OST.Name = "OST";
            // Con1 includes OST exactly 0, so a zero value counts on the bull side.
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
            // BullFall holds only 0 or 1, so the cross above 0.5 is the 0-to-1 switch, e.g. OST at
            // 0.8 after 1.0 following a bar where OST rose.
            FormulaData Event = CROSS(BullFall, 0.5);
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
