/*
 * Counts positive money-flow windows of 13 to 130 bars in steps of 13 and marks bars where that
 * score rises above 50. Assigning DataProvider comes first because every series expression reads
 * from it. Only the crossing series is packaged and returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_13_Thru_130_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_13_Thru_130_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var D = (HIGH - LOW).named("D");
            // Range-position weighting of volume: when the close is at the midpoint of high and
            // low, the numerator cancels to 0. A bar whose high equals its low is forced to 0
            // rather than divided by zero.
            var AD = IF(D == 0, 0, ((CLOSE - LOW - (HIGH - CLOSE)) / D) * VOL).named("AD");
            var MV5 = MA(VOL, 13).named("MV5");
            var MV10 = MA(VOL, 26).named("MV10");
            var MV15 = MA(VOL, 39).named("MV15");
            var MV20 = MA(VOL, 52).named("MV20");
            var MV25 = MA(VOL, 65).named("MV25");
            var MV30 = MA(VOL, 78).named("MV30");
            var MV35 = MA(VOL, 91).named("MV35");
            var MV40 = MA(VOL, 104).named("MV40");
            var MV45 = MA(VOL, 117).named("MV45");
            var MV50 = MA(VOL, 130).named("MV50");
            // The flag compares the 13-bar average of AD with the 13-bar average volume. Zero
            // average volume takes the 0 branch, which passes the >= 0 test.
            var A5 = IF(IF(MV5 == 0, 0, MA(AD, 13) / MV5) >= 0, 1, 0).named("A5");
            var A10 = IF(IF(MV10 == 0, 0, MA(AD, 26) / MV10) >= 0, 1, 0).named("A10");
            var A15 = IF(IF(MV15 == 0, 0, MA(AD, 39) / MV15) >= 0, 1, 0).named("A15");
            var A20 = IF(IF(MV20 == 0, 0, MA(AD, 52) / MV20) >= 0, 1, 0).named("A20");
            var A25 = IF(IF(MV25 == 0, 0, MA(AD, 65) / MV25) >= 0, 1, 0).named("A25");
            var A30 = IF(IF(MV30 == 0, 0, MA(AD, 78) / MV30) >= 0, 1, 0).named("A30");
            var A35 = IF(IF(MV35 == 0, 0, MA(AD, 91) / MV35) >= 0, 1, 0).named("A35");
            var A40 = IF(IF(MV40 == 0, 0, MA(AD, 104) / MV40) >= 0, 1, 0).named("A40");
            var A45 = IF(IF(MV45 == 0, 0, MA(AD, 117) / MV45) >= 0, 1, 0).named("A45");
            var A50 = IF(IF(MV50 == 0, 0, MA(AD, 130) / MV50) >= 0, 1, 0).named("A50");
            // For example, seven non-negative windows and three negative ones give 70.
            var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10).named("Total", "width2,ColorBlack");
            var TotalA = MA(Total, 3).named("TotalA", "Width2,ColorRed");
            // Marks the upward crossing of 50, for example Total rising from 40 to 60.
            var Event = CROSSABOVE(Total, 50).named("Event", "width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
