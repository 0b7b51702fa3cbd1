/*
 * Builds a one-output chart formula that counts, over ten windows from 10 to 100 bars, how often
 * the close rose or fell against the previous close, and so scores the trend 0 to 100. Run first
 * stores the data provider, then derives per-window up/down majority series, turns each into a
 * long flag, sums the flags and compares that sum with its own 3-bar average. Only the crossing
 * event is handed back, so every other series is intermediate.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100_LANDANIX() : base()
        {
        }

        /// <summary>
        /// Display name shown for the formula, matching the single returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Every series here is evaluated over all bars of the provider, not bar by bar.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, so the later SUM, REF and C expressions work against
            // this provider.
            DataProvider = DP;

            // IF(C > REF(C,1)) marks a bar whose close beat the prior close, and the same with <
            // marks a drop. Over 10 bars, B5 holds when the drops outnumber the rises. Unchanged
            // closes count toward neither side.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 10) < SUM(IF(C < REF(C, 1), 1, 0), 10);
            B5.Name = "B5";
            // Example: 6 rises, 3 drops and 1 flat close in the last 10 bars make A5 true and B5
            // false. With equal counts, both are false.
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 10) > SUM(IF(C < REF(C, 1), 1, 0), 10);
            A5.Name = "A5";
            // Long5 holds when the most recent up-majority bar is closer than the most recent
            // down-majority bar, so the flag stays set through stretches of ties until a
            // down-majority appears.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // The mirror of Long5. It gets its own colour but is not part of the returned package
            // or of Total.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Each later block repeats the same pattern. The window is twice the number in the
            // name, from 20 here up to 100.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 20) < SUM(IF(C < REF(C, 1), 1, 0), 20);
            B10.Name = "B10";
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 20) > SUM(IF(C < REF(C, 1), 1, 0), 20);
            A10.Name = "A10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 30) < SUM(IF(C < REF(C, 1), 1, 0), 30);
            B15.Name = "B15";
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 30) > SUM(IF(C < REF(C, 1), 1, 0), 30);
            A15.Name = "A15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40);
            B20.Name = "B20";
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40);
            A20.Name = "A20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 50) < SUM(IF(C < REF(C, 1), 1, 0), 50);
            B25.Name = "B25";
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 50) > SUM(IF(C < REF(C, 1), 1, 0), 50);
            A25.Name = "A25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 60) < SUM(IF(C < REF(C, 1), 1, 0), 60);
            B30.Name = "B30";
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 60) > SUM(IF(C < REF(C, 1), 1, 0), 60);
            A30.Name = "A30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 70) < SUM(IF(C < REF(C, 1), 1, 0), 70);
            B35.Name = "B35";
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 70) > SUM(IF(C < REF(C, 1), 1, 0), 70);
            A35.Name = "A35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 80) < SUM(IF(C < REF(C, 1), 1, 0), 80);
            B40.Name = "B40";
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 80) > SUM(IF(C < REF(C, 1), 1, 0), 80);
            A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 90) < SUM(IF(C < REF(C, 1), 1, 0), 90);
            B45.Name = "B45";
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 90) > SUM(IF(C < REF(C, 1), 1, 0), 90);
            A45.Name = "A45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 100) < SUM(IF(C < REF(C, 1), 1, 0), 100);
            B50.Name = "B50";
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 100) > SUM(IF(C < REF(C, 1), 1, 0), 100);
            A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long flag is 1 or 0, so the sum is 0 to 10, and multiplying by 10 gives a 0 to
            // 100 score. Example: 7 windows long gives 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // 3-bar simple average of the score. It acts as the reference line for the crossing
            // and smooths single-bar jumps.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where the score crosses up through its average. Example: the score goes
            // 50, 50, 70. The average at the last bar is about 56.7, so 70 crosses above it.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");

            // Only Event is returned. Total and TotalA keep their attributes, but they are not
            // output by this package.
            FormulaData[] arrExpressionRV = new FormulaData[] { Event };

            // The second argument is passed as an empty string.
            return new FormulaPackage(arrExpressionRV, "");
        }
    }
}
