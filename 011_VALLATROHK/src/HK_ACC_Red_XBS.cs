/*
 * Derives the median-price oscillator OST and its N-bar moving average OSTAvg, then returns Event,
 * which marks where OSTAvg and OST cross, with OSTAvg passed first. OST is the 5-bar minus 34-bar
 * average gap of (H+L)/2, less that gap's 5-bar average. Unlike the band-based variants, the
 * returned result here depends on the parameter N. The bands UZ and LZ and the coloured series are
 * computed but are not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_ACC_Red_XBS : FormulaBase{
        public double N = 0;
        public HK_ACC_Red_XBS() {
            AddParam("N", "5", "2", "100", "",FormulaParamType.Int);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            DataProvider = DP;
            // Every later series depends on OST, so it must be built before the conditions,
            // averages and bands.
            FormulaData OST = (MA((H + L) / 2, 5) - MA((H + L) / 2, 34)) - MA((MA((H + L) / 2, 5) - MA((H + L) / 2, 34)), 5);
            OST.Name = "OST";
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
            // OSTAvg is the one series that reads N; with N = 5 it averages the last five OST
            // values, so raising N slows the line that Event compares against.
            FormulaData OSTAvg = MA(OST, N);
            OSTAvg.Name = "OSTAvg";
            OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,colorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");
            // The argument order OSTAvg, OST is what sets which crossing direction Event reports.
            FormulaData Event = CROSS(OSTAvg, OST);
            Event.Name = "Event";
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
