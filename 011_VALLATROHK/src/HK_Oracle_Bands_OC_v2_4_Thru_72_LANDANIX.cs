/*
 * Scores how many of ten lookback lengths show closes averaging at or above opens, and signals
 * when that score turns up through its own smoothing. Each flag compares moving averages of close
 * and open over one length, from 4 to 72 bars. Total adds the flags and multiplies by ten, TotalA
 * averages Total over 3 bars, and Event marks where Total crosses above TotalA; Event is the only
 * series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OC_v2_4_Thru_72_LANDANIX: FormulaBase {
        public HK_Oracle_Bands_OC_v2_4_Thru_72_LANDANIX() { }
        public override string LongName {get { return "Event"; }}
        public override string Description {get { return ""; }}
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A tie between the two averages sets the flag to 1, not 0.
            FormulaData A5 = IF( MA(C,4) >= MA(O,4), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF( MA(C,8) >= MA(O,8), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF( MA(C,16) >= MA(O,16), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF( MA(C,24) >= MA(O,24), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF( MA(C,32) >= MA(O,32), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF( MA(C,40) >= MA(O,40), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF( MA(C,48) >= MA(O,48), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF( MA(C,56) >= MA(O,56), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF( MA(C,64) >= MA(O,64), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF( MA(C,72) >= MA(O,72), 1, 0); A50.Name = "A50";
            // Seven of ten flags set gives Total 70, so Total ranges from 0 to 100 in steps of 10.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new[] { Event }, "");
        }
    }
}
