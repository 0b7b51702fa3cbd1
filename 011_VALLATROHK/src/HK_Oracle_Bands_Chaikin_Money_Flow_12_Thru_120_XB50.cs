/*
 * Scores how many of ten money-flow windows, from 12 to 120 bars in steps of 12, are positive, and
 * marks bars where that score crosses below 50. Run stores the provider first because every price
 * and volume series reads from it; only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_12_Thru_120_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_12_Thru_120_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var D = (HIGH - LOW).named("D");
            // Volume is weighted by where the close sits in the bar's range: with close 11, low 8
            // and high 12, (3 - 1) / 4 = 0.5, so volume 1000 gives 500. A zero-range bar gives 0
            // rather than dividing by zero.
            var AD = IF(D == 0, 0, ((CLOSE - LOW - (HIGH - CLOSE)) / D) * VOL).named("AD");
            var MV5 = MA(VOL, 12).named("MV5");
            var MV10 = MA(VOL, 24).named("MV10");
            var MV15 = MA(VOL, 36).named("MV15");
            var MV20 = MA(VOL, 48).named("MV20");
            var MV25 = MA(VOL, 60).named("MV25");
            var MV30 = MA(VOL, 72).named("MV30");
            var MV35 = MA(VOL, 84).named("MV35");
            var MV40 = MA(VOL, 96).named("MV40");
            var MV45 = MA(VOL, 108).named("MV45");
            var MV50 = MA(VOL, 120).named("MV50");
            // The flag is 1 when averaged AD over averaged volume is zero or positive. Zero
            // average volume forces the ratio to 0, which still counts as 1.
            var A5 = IF(IF(MV5 == 0, 0, MA(AD, 12) / MV5) >= 0, 1, 0).named("A5");
            var A10 = IF(IF(MV10 == 0, 0, MA(AD, 24) / MV10) >= 0, 1, 0).named("A10");
            var A15 = IF(IF(MV15 == 0, 0, MA(AD, 36) / MV15) >= 0, 1, 0).named("A15");
            var A20 = IF(IF(MV20 == 0, 0, MA(AD, 48) / MV20) >= 0, 1, 0).named("A20");
            var A25 = IF(IF(MV25 == 0, 0, MA(AD, 60) / MV25) >= 0, 1, 0).named("A25");
            var A30 = IF(IF(MV30 == 0, 0, MA(AD, 72) / MV30) >= 0, 1, 0).named("A30");
            var A35 = IF(IF(MV35 == 0, 0, MA(AD, 84) / MV35) >= 0, 1, 0).named("A35");
            var A40 = IF(IF(MV40 == 0, 0, MA(AD, 96) / MV40) >= 0, 1, 0).named("A40");
            var A45 = IF(IF(MV45 == 0, 0, MA(AD, 108) / MV45) >= 0, 1, 0).named("A45");
            var A50 = IF(IF(MV50 == 0, 0, MA(AD, 120) / MV50) >= 0, 1, 0).named("A50");
            // Ten 0/1 flags times 10 keep Total between 0 and 100; six positive windows give 60.
            var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10).named("Total", "width2,ColorBlack");
            var TotalA = MA(Total, 3).named("TotalA", "Width2,ColorRed");
            // Crosses a fixed level, for example Total falling from 60 to 40.
            var Event = CROSSBELOW(Total, 50).named("Event", "width2,colorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
