/*
 * Computes OST from MA calls over (H + L) / 2 with periods 5 and 17. It splits OST by sign and by
 * change from the bar before into four colored series, and sets UZ and LZ at 1.3185 times STD(OST,
 * 34) above and below MA(OST, 34). Run must set DataProvider before any series is built. Only the
 * series named Event, CROSS(OST, UZ), is returned.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Green_XAUZ : FormulaBase
    {
        public double N;
        public HK_ACC_Green_XAUZ()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // OST is the 5-minus-17 difference less an MA of that same difference over 5; the
            // difference is written out twice, so both copies must change together.
            FormulaData OST = MA((H + L) / 2, 5) - MA((H + L) / 2, 17) - MA(MA((H + L) / 2, 5) - MA((H + L) / 2, 17), 5);
            OST.Name = "OST";
            // An OST of exactly 0 counts under Con1, never Con2; if OST equals its previous value,
            // Con3 and Con4 are both false and all four split series give 0.
            FormulaData Con1 = OST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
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

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,colorViolet");

            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");
            FormulaData event1 = CROSS(OST, UZ);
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
