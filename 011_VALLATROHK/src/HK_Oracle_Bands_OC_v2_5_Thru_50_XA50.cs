/*
 * Flags, for ten lookback lengths from 5 to 50 bars, whether the moving average of closes is at
 * least the moving average of opens. Event signals when the share of such lengths rises through
 * one half. The flags add into Total, scaled to 0–100, and Event marks where Total crosses above
 * the fixed level 50. Event is the only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OC_v2_5_Thru_50_XA50: FormulaBase {
        public HK_Oracle_Bands_OC_v2_5_Thru_50_XA50() { }
        public override string LongName {get { return "Event"; }}
        public override string Description {get { return ""; }}
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The lengths step evenly by 5, so each flag's name gives its bar count; A25, for
            // example, compares 25-bar averages.
            FormulaData A5 = IF( MA(C,5) >= MA(O,5), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF( MA(C,10) >= MA(O,10), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF( MA(C,15) >= MA(O,15), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF( MA(C,20) >= MA(O,20), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF( MA(C,25) >= MA(O,25), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF( MA(C,30) >= MA(O,30), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF( MA(C,35) >= MA(O,35), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF( MA(C,40) >= MA(O,40), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF( MA(C,45) >= MA(O,45), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF( MA(C,50) >= MA(O,50), 1, 0); A50.Name = "A50";
            // Six of ten flags set gives Total 60, and the level 50 matches exactly five flags.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new[] { Event }, "");
        }
    }
}
