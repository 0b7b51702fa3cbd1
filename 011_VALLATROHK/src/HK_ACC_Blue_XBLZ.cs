/*
 * Builds the same midpoint oscillator OST as HK_ACC_Blue_XAUZ, from MA lengths 10 and 70 with a
 * 10-bar MA of their difference subtracted, and returns only Event from CROSS(LZ, OST). LZ is
 * MA(OST,34) minus 1.3185 times STD(OST,34), the lower side of a band whose upper side is UZ.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Blue_XBLZ : FormulaBase
    {
        public double N;

        public HK_ACC_Blue_XBLZ()
        {
            // N is an INT parameter registered with the strings "5", "2" and "100", and Run reads
            // it as the length of MA(OST, N) for OSTAvg.
            AddParam("N", "5", "2", "100", "", FormulaParamType.INT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData OST = MA((H + L) / 2, 10) - MA((H + L) / 2, 70) - (MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10));
            OST.Name = "Ost";
            FormulaData Con1 = OST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";

            // Each of the four series passes OST through in its own sign-and-direction case and is
            // 0 otherwise. For example, OST -0.3 after -0.1 meets Con2 and Con4, so BearFall is
            // -0.3.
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
            // UZ and LZ share the 34-bar window and the 1.3185 factor, so they sit equally far
            // from MA(OST,34). With MA 0.1 and STD 0.2, UZ is 0.3637 and LZ is -0.1637.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,colorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");
            // LZ is the first argument here, the reverse of the OST-first order used with UZ in
            // HK_ACC_Blue_XAUZ.
            FormulaData Event = CROSS(LZ, OST);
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
