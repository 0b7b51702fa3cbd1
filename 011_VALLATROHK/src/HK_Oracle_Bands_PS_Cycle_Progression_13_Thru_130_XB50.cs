/*
 * Computes a trend-agreement score from closing prices and packages the bars where that score
 * drops through its midpoint. For each of ten lookback windows (13 to 130 bars, in steps of 13),
 * it counts up-closes against down-closes and keeps whichever side last won as a persistent
 * long-or-short state. The ten long states are summed and scaled to a 0–100 Total, and CROSSBELOW
 * of Total at 50 yields the Event series, the only series placed in the returned package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130_XB50 : FormulaBase {
        public HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130_XB50() : base() {
        }

        /// <summary>
        /// Run builds every series as a whole-history FormulaData expression rather than looping
        /// bar by bar, so each line below composes series and does not produce a single number.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // The data provider must be assigned before C, REF, SUM and the other base helpers are
            // used, because they read their bars through it.
            base.DataProvider = DP;

            // A close equal to the previous close adds to neither count, so the two counts can
            // total less than 13; B5 is true only when down-closes strictly outnumber up-closes.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 13) < SUM(IF(C < REF(C, 1), 1, 0), 13);
            B5.Name = "B5";
            // With 7 up-closes and 5 down-closes in the last 13 bars, A5 is true and B5 is false;
            // with 6 and 6, both are false.
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 13) > SUM(IF(C < REF(C, 1), 1, 0), 13);
            A5.Name = "A5";
            // Long5 is true while A5 fired more recently than B5, so a tied window leaves the
            // previous winner's state in place instead of flipping it. For example, if A5 held 2
            // bars ago and B5 held 9 bars ago, then 2 < 9 and Long5 is true.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Each following block repeats the 13-bar logic with a longer window, growing by 13
            // bars each time, to give a slower view of the same up/down balance.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 26) < SUM(IF(C < REF(C, 1), 1, 0), 26);
            B10.Name = "B10";
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 26) > SUM(IF(C < REF(C, 1), 1, 0), 26);
            A10.Name = "A10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 39) < SUM(IF(C < REF(C, 1), 1, 0), 39);
            B15.Name = "B15";
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 39) > SUM(IF(C < REF(C, 1), 1, 0), 39);
            A15.Name = "A15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 52) < SUM(IF(C < REF(C, 1), 1, 0), 52);
            B20.Name = "B20";
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 52) > SUM(IF(C < REF(C, 1), 1, 0), 52);
            A20.Name = "A20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 65) < SUM(IF(C < REF(C, 1), 1, 0), 65);
            B25.Name = "B25";
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 65) > SUM(IF(C < REF(C, 1), 1, 0), 65);
            A25.Name = "A25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 78) < SUM(IF(C < REF(C, 1), 1, 0), 78);
            B30.Name = "B30";
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 78) > SUM(IF(C < REF(C, 1), 1, 0), 78);
            A30.Name = "A30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 91) < SUM(IF(C < REF(C, 1), 1, 0), 91);
            B35.Name = "B35";
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 91) > SUM(IF(C < REF(C, 1), 1, 0), 91);
            A35.Name = "A35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 104) < SUM(IF(C < REF(C, 1), 1, 0), 104);
            B40.Name = "B40";
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 104) > SUM(IF(C < REF(C, 1), 1, 0), 104);
            A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 117) < SUM(IF(C < REF(C, 1), 1, 0), 117);
            B45.Name = "B45";
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 117) > SUM(IF(C < REF(C, 1), 1, 0), 117);
            A45.Name = "A45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // The 130-bar window is the slowest of the ten, so at least 130 bars plus one earlier
            // close are needed before its sums cover a full window.
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 130) < SUM(IF(C < REF(C, 1), 1, 0), 130);
            B50.Name = "B50";
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 130) > SUM(IF(C < REF(C, 1), 1, 0), 130);
            A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long series is 1 or 0, so the sum ranges from 0 to 10, and multiplying by 10
            // turns it into a percentage of agreeing windows. For example, 6 long windows give 60.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event is true where Total passes from above 50 to below it. For example, Total at 60
            // on one bar and 40 on the next marks the second bar.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");
            // Only Event is handed back to the host, so any change to which series are displayed
            // or returned happens in this array.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName returns the same name as the returned series.
        /// </summary>
        public override String LongName {
            get { return "Event"; }
        }

        public override String Description {
            get { return ""; }
        }
    }
}
