/*
 * Computes OST from MA calls over (H + L) / 2 with periods 5 and 34, and derives four 0-or-1 flag
 * series from its sign and its change against the previous value. Run returns one series, named
 * Event, which combines CROSS(BearFall, 0.5) with a test on the previous bar's bullish flags.
 * OSTAvg, UZ and LZ are computed alongside with windows N and 34.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Red_BearFall_XB0 : FormulaBase
    {
        public double N;
        public HK_ACC_Red_BearFall_XB0()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData OST = MA((H + L) / 2, 5) - MA((H + L) / 2, 34) - MA(MA((H + L) / 2, 5) - MA((H + L) / 2, 34), 5);
            OST.Name = "OST";
            FormulaData Con1 = OST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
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

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,colorViolet");

            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");
            // The second operand is true only when REF(BullFall, 1) or REF(BullRise, 1) is 1,
            // meaning OST one bar back was at or above 0 and differed from its own prior value.
            // Example: OST 0.1 after 0.05, then -0.2, gives BullRise 1 then BearFall 1.
            FormulaData event1 = CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0);
            event1.Name = "Event";

            return new FormulaPackage(new FormulaData[] { event1 }, "");
        }
        public override string LongName
        {
            get
            {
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
