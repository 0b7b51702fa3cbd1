/*
 * Computes OST from MA calls over (H + L) / 2 with periods 5 and 34, instead of the 17 used by the
 * Green formulas, and turns each sign-and-direction pair into a 0 or 1 flag series. Run returns
 * one series, named Event, CROSS(BearFall, 0.5); UZ, LZ and OSTAvg are computed with it. The 0.5
 * lies strictly between the two values BearFall can take.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Red_BearFall : FormulaBase
    {
        public double N;
        public HK_ACC_Red_BearFall()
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

            // Unlike the Green files, these flags hold 1 rather than OST, so a tie with the
            // previous bar leaves all four at 0.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");

            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");

            // Example: OST at -0.4 after -0.2 makes Con2 and Con4 true, so BearFall is 1; at -0.4
            // after -0.5 Con3 holds instead and BearRise is 1.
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
            FormulaData event1 = CROSS(BearFall, 0.5);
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
