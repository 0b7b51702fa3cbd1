/*
 * Builds an oscillator OST from the bar median price (H+L)/2 and sorts each bar into four states
 * by the sign of OST and by its change from the previous bar. It returns one Event series that
 * marks the first bar of the BearRise state. Run must assign the data provider before any series
 * is built, because H, L and the indicator functions read bars through it. N only sets the period
 * of OSTAvg. The report column is named Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Green_BearRise : FormulaBase
    {
        //参数列表中加菜单
        public double N;

        public HK_ACC_Green_BearRise()
        {
            AddParam("N", "5", "2", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // OST is the gap between the 5- and 17-bar averages of the median price, minus a 5-bar
            // average of that same gap; a gap of 2 with a gap average of 1.5 gives OST 0.5.
            FormulaData OST = MA((H + L)/2, 5) - MA((H + L)/2,17) - MA(MA((H + L)/2, 5) - MA((H + L)/2,17), 5);
                OST.Name = "OST";
            FormulaData Con1 = OST >= 0;
                Con1.Name = "Con1";
            FormulaData Con2 = OST < 0;
                Con2.Name = "Con2";
            FormulaData Con3 = OST > (REF(OST,1));
                Con3.Name = "Con3";
            // When OST equals its previous value, neither Con3 nor Con4 holds, so all four state
            // flags are 0 on that bar.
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
            FormulaData XAAvg = MA(OST, N);
                XAAvg.Name = "OSTAvg";
                XAAvg.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST,34) + 1.3185 * STD(OST,34);
                UZ.Name = "UZ";
                UZ.SetAttrs("width2,colorViolet");
            FormulaData LZ = MA(OST,34) - 1.3185 * STD(OST,34);
                LZ.Name = "LZ";
                LZ.SetAttrs("width2,colorViolet");
            // BearRise is only ever 0 or 1, so crossing 0.5 means it turns from 0 to 1; for
            // example OST at -0.4 after -0.6, where the bar before was falling or at least 0.
            FormulaData Event = CROSS(BearRise, 0.5);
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
