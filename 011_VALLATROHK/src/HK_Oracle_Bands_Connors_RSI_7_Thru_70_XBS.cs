/*
 * Computes the same ten RSI/streak/percent-rank composites and 0–100 vote total as the fixed-level
 * variant. The event is the bar where Total crosses below its own three-bar MA instead of below
 * 50. Run does all the work in one pass, and only the event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Connors_RSI_7_Thru_70_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The numbers in the names are not the periods: price RSIs use 7, 14 … 70, and streak
            // RSIs use 3, then 7 … 63.
            var rsi5 = RSI(C, 7);
            rsi5.Name = "RSI5";
            var rsistreak3 = RSI(STREAK(C), 3);
            rsistreak3.Name = "RSISTREAK3";

            var rsi10 = RSI(C, 14);
            rsi10.Name = "RSI10";
            var rsistreak5 = RSI(STREAK(C), 7);
            rsistreak5.Name = "RSISTREAK5";

            var rsi15 = RSI(C, 21);
            rsi15.Name = "RSI15";
            var rsistreak10 = RSI(STREAK(C), 14);
            rsistreak10.Name = "RSISTREAK10";

            var rsi20 = RSI(C, 28);
            rsi20.Name = "RSI20";
            var rsistreak15 = RSI(STREAK(C), 21);
            rsistreak15.Name = "RSISTREAK15";

            var rsi25 = RSI(C, 35);
            rsi25.Name = "RSI25";
            var rsistreak20 = RSI(STREAK(C), 28);
            rsistreak20.Name = "RSISTREAK20";

            var rsi30 = RSI(C, 42);
            rsi30.Name = "RSI30";
            var rsistreak25 = RSI(STREAK(C), 35);
            rsistreak25.Name = "RSISTREAK25";

            var rsi35 = RSI(C, 49);
            rsi35.Name = "RSI35";
            var rsistreak30 = RSI(STREAK(C), 42);
            rsistreak30.Name = "RSISTREAK30";

            var rsi40 = RSI(C, 56);
            rsi40.Name = "RSI40";
            var rsistreak35 = RSI(STREAK(C), 49);
            rsistreak35.Name = "RSISTREAK35";

            var rsi45 = RSI(C, 63);
            rsi45.Name = "RSI45";
            var rsistreak40 = RSI(STREAK(C), 56);
            rsistreak40.Name = "RSISTREAK40";

            var rsi50 = RSI(C, 70);
            rsi50.Name = "RSI50";
            var rsistreak45 = RSI(STREAK(C), 63);
            rsistreak45.Name = "RSISTREAK45";

            // One-bar percent change of the close; a move from 40 to 38 gives 100 * -2 / 40 = -5.
            var pctChgClose = ((100 * (C - REF(C, 1))) / REF(C, 1));
            pctChgClose.Name = "PCTCHG";
            // All ten composites share this one 100-bar rank as their third term.
            var pt100close = PCTRANK(pctChgClose, 100);
            pt100close.Name = "PRANK";

            // Each composite is the unweighted mean of price RSI, streak RSI and rank; 30, 50 and
            // 70 average to 50.
            var connorsRSI5 = (rsi5 + rsistreak3 + pt100close) / 3;
            connorsRSI5.Name = "CONNORSRSI5";
            var connorsRSI10 = (rsi10 + rsistreak5 + pt100close) / 3;
            connorsRSI10.Name = "CONNORSRSI10";
            var connorsRSI15 = (rsi15 + rsistreak10 + pt100close) / 3;
            connorsRSI15.Name = "CONNORSRSI15";
            var connorsRSI20 = (rsi20 + rsistreak15 + pt100close) / 3;
            connorsRSI20.Name = "CONNORSRSI20";
            var connorsRSI25 = (rsi25 + rsistreak20 + pt100close) / 3;
            connorsRSI25.Name = "CONNORSRSI25";
            var connorsRSI30 = (rsi30 + rsistreak25 + pt100close) / 3;
            connorsRSI30.Name = "CONNORSRSI30";
            var connorsRSI35 = (rsi35 + rsistreak30 + pt100close) / 3;
            connorsRSI35.Name = "CONNORSRSI35";
            var connorsRSI40 = (rsi40 + rsistreak35 + pt100close) / 3;
            connorsRSI40.Name = "CONNORSRSI40";
            var connorsRSI45 = (rsi45 + rsistreak40 + pt100close) / 3;
            connorsRSI45.Name = "CONNORSRSI45";
            var connorsRSI50 = (rsi50 + rsistreak45 + pt100close) / 3;
            connorsRSI50.Name = "CONNORSRSI50";

            // Exactly 50 counts as a vote of 1, because the test is >= rather than >.
            var sig5 = IF(connorsRSI5 >= 50, 1, 0);
            sig5.Name = "A5";
            var sig10 = IF(connorsRSI10 >= 50, 1, 0);
            sig10.Name = "A10";
            var sig15 = IF(connorsRSI15 >= 50, 1, 0);
            sig15.Name = "A15";
            var sig20 = IF(connorsRSI20 >= 50, 1, 0);
            sig20.Name = "A20";
            var sig25 = IF(connorsRSI25 >= 50, 1, 0);
            sig25.Name = "A25";
            var sig30 = IF(connorsRSI30 >= 50, 1, 0);
            sig30.Name = "A30";
            var sig35 = IF(connorsRSI35 >= 50, 1, 0);
            sig35.Name = "A35";
            var sig40 = IF(connorsRSI40 >= 50, 1, 0);
            sig40.Name = "A40";
            var sig45 = IF(connorsRSI45 >= 50, 1, 0);
            sig45.Name = "A45";
            var sig50 = IF(connorsRSI50 >= 50, 1, 0);
            sig50.Name = "A50";

            // The sum of ten votes scaled by 10 gives 0, 10 … 100; four agreeing composites give
            // 40.
            var total = (sig5 + sig10 + sig15 + sig20 + sig25 + sig30 + sig35 + sig40 + sig45 + sig50) * 10;
            total.Name = "Total";
            total.SetAttrs("width2,ColorBlack");
            // This three-bar average is the moving reference line for the event below. If MA is a
            // simple mean, totals of 80, 70 and 60 give 70.
            var totalMA3 = MA(total, 3);
            totalMA3.Name = "TotalA";
            totalMA3.SetAttrs("Width2,ColorRed");
            // Unlike a fixed threshold, the trigger follows the recent level of Total. A drop from
            // 70 to 50 can fire against an average near 60, even though Total never passed 50.
            var result = CROSSBELOW(total, totalMA3);
            result.Name = "Event";
            result.SetAttrs("ColorRed");

            // Only the event series goes into the package. Total and TotalA are computed and
            // styled but not returned.
            return new FormulaPackage(new FormulaData[] { result }, "");
        }

        public override string LongName
        {
            // The long name matches the name given to the returned series.
            get => "Event";
        }

        public override string Description
        {
            get => "";
        }
    }
}
