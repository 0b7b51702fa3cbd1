/*
 * Scores how many of ten close-direction trends currently lean upward, and flags the bar where
 * that score drops below its own three-bar average. For each window of 9, 18, and so on up to 90
 * bars, it counts up-closes against down-closes and checks which side led most recently. Each
 * upward-leaning window adds one point. The points are multiplied by ten to give Total, which MA
 * smooths into TotalA. Run returns only the Event series built from CROSSBELOW.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_9_Thru_90_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_9_Thru_90_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that C and the series calls below read their bars from the given
            // provider.
            DataProvider = DP;
            // The left sum counts closes above the prior close over the last 9 bars, and the right
            // sum counts closes below it. B5 is true when down-closes outnumber up-closes.
            // Unchanged closes count on neither side, so 4 up, 4 down and 1 flat leaves both B5
            // and A5 false.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 9) < SUM(IF(C < REF(C, 1), 1, 0), 9);
            B5.Name = "B5";
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 9) > SUM(IF(C < REF(C, 1), 1, 0), 9);
            A5.Name = "A5";
            // Long5 is true when A5 held more recently than B5, meaning the last decisive 9-bar
            // majority was upward. Short5 is its mirror. Because A5 and B5 cannot both hold on one
            // bar, Long5 and Short5 are never true together.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // This repeats the 9-bar test on 18 bars. Each later group grows the window by another
            // 9 bars, so the group numbered 5k uses 9k bars, up to 90 bars for the 50 group.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 18) < SUM(IF(C < REF(C, 1), 1, 0), 18);
            B10.Name = "B10";
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 18) > SUM(IF(C < REF(C, 1), 1, 0), 18);
            A10.Name = "A10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 27) < SUM(IF(C < REF(C, 1), 1, 0), 27);
            B15.Name = "B15";
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 27) > SUM(IF(C < REF(C, 1), 1, 0), 27);
            A15.Name = "A15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 36) < SUM(IF(C < REF(C, 1), 1, 0), 36);
            B20.Name = "B20";
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 36) > SUM(IF(C < REF(C, 1), 1, 0), 36);
            A20.Name = "A20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 45) < SUM(IF(C < REF(C, 1), 1, 0), 45);
            B25.Name = "B25";
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 45) > SUM(IF(C < REF(C, 1), 1, 0), 45);
            A25.Name = "A25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 54) < SUM(IF(C < REF(C, 1), 1, 0), 54);
            B30.Name = "B30";
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 54) > SUM(IF(C < REF(C, 1), 1, 0), 54);
            A30.Name = "A30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 63) < SUM(IF(C < REF(C, 1), 1, 0), 63);
            B35.Name = "B35";
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 63) > SUM(IF(C < REF(C, 1), 1, 0), 63);
            A35.Name = "A35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 72) < SUM(IF(C < REF(C, 1), 1, 0), 72);
            B40.Name = "B40";
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 72) > SUM(IF(C < REF(C, 1), 1, 0), 72);
            A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 81) < SUM(IF(C < REF(C, 1), 1, 0), 81);
            B45.Name = "B45";
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 81) > SUM(IF(C < REF(C, 1), 1, 0), 81);
            A45.Name = "A45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 90) < SUM(IF(C < REF(C, 1), 1, 0), 90);
            B50.Name = "B50";
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 90) > SUM(IF(C < REF(C, 1), 1, 0), 90);
            A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long term is a comparison, so it is 0 or 1. Ten of them times 10 give a score
            // from 0 to 100; for example, seven upward-leaning groups give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30
                         + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A three-bar moving average of Total serves as the trigger line for the crossing
            // below.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total passes from above TotalA to below it. For example,
            // Total going 70, 80, 80 gives a TotalA of about 76.7 with Total above it. If the next
            // Total is 60, TotalA becomes about 73.3 with Total below it, and Event fires on that
            // bar.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");
            // Only Event goes into the package, with an empty string as the second argument.
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
