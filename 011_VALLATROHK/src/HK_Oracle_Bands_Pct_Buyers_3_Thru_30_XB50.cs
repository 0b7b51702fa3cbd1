/*
 * Rates each bar's open-to-close position inside its range, runs that rating through ten smoothing
 * chains whose first window grows from 3 to 30 bars, and turns each chain into a flag for being
 * above 50. The flags are summed and scaled to 0–100. Run returns only a red-styled series marking
 * where that total drops below 50. A 3-bar average of the total is styled as well but is not part
 * of the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_3_Thru_30_XB50 : FormulaBase
    {
        override public FormulaPackage Run(IDataProvider DP) {

            DataProvider = DP;
            FormulaData AB5;
            FormulaData AB10;
            FormulaData AB15;
            FormulaData AB20;
            FormulaData AB25;
            FormulaData AB30;
            FormulaData AB35;
            FormulaData AB40;
            FormulaData AB45;
            FormulaData AB50;
            FormulaData toot;
            FormulaData TotalB;
            FormulaData Event;
            // Flat bars, where HIGH equals LOW, score 50. Other bars score
            // ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100; for O=10, H=12, L=8, C=11 that is 62.5.
            // The result is averaged over 3, then 2, then 2 bars, and 1 is kept only when it is
            // strictly greater than 50.
            AB5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 3 ), 2 ), 2 ) > 50, 1, 0);
            AB5.Name = "AB5";
            // Each following flag differs only in its first average length, which increases by 3
            // bars.
            AB10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 6 ), 2 ), 2 ) > 50, 1, 0);
            AB10.Name = "AB10";
            AB15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 9 ), 2 ), 2 ) > 50, 1, 0);
            AB15.Name = "AB15";
            AB20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 12 ), 2 ), 2 ) > 50, 1, 0);
            AB20.Name = "AB20";
            AB25 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 15 ), 2 ), 2 ) > 50, 1, 0);
            AB25.Name = "AB25";
            AB30 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 18 ), 2 ), 2 ) > 50, 1, 0);
            AB30.Name = "AB30";
            AB35 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 21 ), 2 ), 2 ) > 50, 1, 0);
            AB35.Name = "AB35";
            AB40 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 24 ), 2 ), 2 ) > 50, 1, 0);
            AB40.Name = "AB40";
            AB45 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 27 ), 2 ), 2 ) > 50, 1, 0);
            AB45.Name = "AB45";
            AB50 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 30 ), 2 ), 2 ) > 50, 1, 0);
            AB50.Name = "AB50";
            // The sum of ten 0/1 flags, multiplied by 10, lies between 0 and 100 and moves in
            // tens.
            TotalB = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            TotalB.Name = "Total";
            TotalB.SetAttrs("width2,ColorBlack");
            toot = MA(TotalB, 3 );
            toot.Name = "TotalA";
            toot.SetAttrs("Width2,ColorRed");
            // Because the count moves in tens, falling below 50 means dropping to 40 or less, that
            // is four or fewer flags set.
            Event = CROSSBELOW(TotalB, 50 );
            Event.Name = "Event";
            // This series is colored red, unlike the green used for the crossing-above signals.
            Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            // Both overrides return constants: the name Event and an empty description.
            get { return "Event";}
        }

        public override string Description
        {
            get { return "";}
        }
    }
}
