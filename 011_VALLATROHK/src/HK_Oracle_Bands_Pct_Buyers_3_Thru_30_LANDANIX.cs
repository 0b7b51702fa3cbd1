/*
 * Scores each bar by where its open and close sit within the bar's high-low range, smooths that
 * score over ten window lengths from 3 to 30 bars, and counts how many smoothed lines stay above
 * 50. The count, scaled to a 0–100 Total, is compared with its own 3-bar average. Run returns only
 * the series that marks bars where Total crosses above that average. Run assigns DataProvider
 * before any price expression is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_3_Thru_30_LANDANIX : FormulaBase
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
            FormulaData Total;
            FormulaData TotalA;
            FormulaData Event;
            // The raw score is ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100. For example, O=10,
            // H=12, L=8, C=11 gives (2+3)/4/2*100 = 62.5. A flat bar, where HIGH equals LOW, is
            // given a neutral 50. The score is averaged over 3 bars and then over 2 bars twice.
            // The flag is 1 only when the result is strictly above 50, so exactly 50 yields 0.
            AB5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 3 ), 2 ), 2 ) > 50, 1, 0);
            AB5.Name = "AB5";
            // This repeats the AB5 pipeline; only the first average length changes, stepping by 3
            // up to 30 in AB50.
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
            // Each flag is 0 or 1, so Total runs from 0 to 100 in steps of 10; seven flags above
            // 50 give 70.
            Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            TotalA = MA(Total, 3 );
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Because Total moves in steps of 10, one flag changing can be enough to carry it
            // across its smoother 3-bar average.
            Event = CROSSABOVE(Total, TotalA );
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            // LongName and Description return fixed strings.
            get { return "Event";}
        }

        public override string Description
        {
            get { return "";}
        }
    }
}
