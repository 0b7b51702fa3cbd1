/*
 * Computes the same median-price oscillator OST and the same bands as HK_ACC_Red_XAUZ, but its
 * only returned series, Event, compares the lower band LZ against OST. OST is the 5-bar minus
 * 34-bar moving-average gap of (H+L)/2, less that gap's 5-bar average. LZ is OST's 34-bar mean
 * minus 1.3185 of its 34-bar standard deviations. The coloured sign and slope series and OSTAvg
 * are built alongside but are not part of the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_ACC_Red_XBLZ : FormulaBase{
        public double N = 0;
        public HK_ACC_Red_XBLZ() {
            AddParam("N", "5", "2", "100", "",FormulaParamType.Int);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            DataProvider = DP;
            FormulaData OST = (MA((H + L) / 2, 5) - MA((H + L) / 2, 34)) - MA((MA((H + L) / 2, 5) - MA((H + L) / 2, 34)), 5);
            OST.Name = "OST";
            // Con1 uses >= and Con2 uses <, so a bar with OST exactly 0 is counted on the Con1
            // side.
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
            // Example: a 34-bar mean of -0.1 and a deviation of 0.2 give LZ = -0.1 - 0.2637 =
            // -0.3637.
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");
            // Here LZ is the first CROSS argument and OST the second, the reverse of the order
            // used for UZ in HK_ACC_Red_XAUZ.
            FormulaData Event = CROSS(LZ, OST);
            Event.Name = "Event";
            // The package holds only Event, matching the "Event" LongName below.
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        public override string LongName {
            get {
                return "Event";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }
    }
}
