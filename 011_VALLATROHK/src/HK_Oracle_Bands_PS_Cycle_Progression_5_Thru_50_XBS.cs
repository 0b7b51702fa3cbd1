/*
 * Builds a per-bar trend score from closing prices and flags the bars where that score drops below
 * its own short average. For each lookback from 5 to 50 bars in steps of 5, it counts up-closes
 * against down-closes, tracks which side won the vote most recently, and adds the ten resulting
 * long states into a score from 0 to 100. Run builds all of this as one chain of series
 * expressions over the data provider it receives. The package it returns holds only the crossing
 * series named Event.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_5_Thru_50_XBS()
        {
        }

        /// <summary>
        /// The ten five-statement blocks below repeat one pattern and differ only in the window
        /// constant and the series names, so a change to the rule has to be made the same way in
        /// all ten.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Every series below reads the base close series C, so the provider has to be set
            // before the first expression.
            this.DataProvider = DP;
            // B5 holds when, over the last 5 bars, fewer closes rose above the prior close than
            // fell below it. A bar whose close equals the prior close adds to neither count.
            // Example: 1 up, 3 down and 1 flat gives 1 < 3, so B5 is true.
            FormulaData data = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 5.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 5.0);
            data.Name = "B5";
            // A5 is the mirror test. When the up and down counts tie, neither A5 nor B5 holds on
            // that bar, so the Long and Short tests below keep reading the older signal.
            FormulaData data2 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 5.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 5.0);
            data2.Name = "A5";
            // Long5 holds when A5 happened more recently than B5, meaning the last decisive 5-bar
            // vote was upward. It stays on through tie bars until a B5 bar arrives. Example: A5
            // two bars ago and B5 six bars ago gives 2 < 6.
            FormulaData data3 = BARSSINCE(data2) < BARSSINCE(data);
            data3.Name = "Long5";
            data3.SetAttrs("ColorGreen");
            // Short5 is the reverse comparison. A5 and B5 never hold on the same bar, so Long5 and
            // Short5 cannot both be true at once. Short5 is colored red but does not feed Total.
            FormulaData data4 = BARSSINCE(data2) > BARSSINCE(data);
            data4.Name = "Short5";
            data4.SetAttrs("ColorRed");
            // This is the same up/down vote over 10 bars. Each later block widens the window by 5
            // bars, up to 50.
            FormulaData data5 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 10.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 10.0);
            data5.Name = "B10";
            FormulaData data6 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 10.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 10.0);
            data6.Name = "A10";
            FormulaData data7 = BARSSINCE(data6) < BARSSINCE(data5);
            data7.Name = "Long10";
            data7.SetAttrs("ColorGreen");
            FormulaData data8 = BARSSINCE(data6) > BARSSINCE(data5);
            data8.Name = "Short10";
            data8.SetAttrs("ColorRed");
            FormulaData data9 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 15.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 15.0);
            data9.Name = "B15";
            FormulaData data10 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 15.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 15.0);
            data10.Name = "A15";
            FormulaData data11 = BARSSINCE(data10) < BARSSINCE(data9);
            data11.Name = "Long15";
            data11.SetAttrs("ColorGreen");
            FormulaData data12 = BARSSINCE(data10) > BARSSINCE(data9);
            data12.Name = "Short15";
            data12.SetAttrs("ColorRed");
            FormulaData data13 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 20.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 20.0);
            data13.Name = "B20";
            FormulaData data14 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 20.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 20.0);
            data14.Name = "A20";
            FormulaData data15 = BARSSINCE(data14) < BARSSINCE(data13);
            data15.Name = "Long20";
            data15.SetAttrs("ColorGreen");
            FormulaData data16 = BARSSINCE(data14) > BARSSINCE(data13);
            data16.Name = "Short20";
            data16.SetAttrs("ColorRed");
            FormulaData data17 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 25.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 25.0);
            data17.Name = "B25";
            FormulaData data18 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 25.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 25.0);
            data18.Name = "A25";
            FormulaData data19 = BARSSINCE(data18) < BARSSINCE(data17);
            data19.Name = "Long25";
            data19.SetAttrs("ColorGreen");
            FormulaData data20 = BARSSINCE(data18) > BARSSINCE(data17);
            data20.Name = "Short25";
            data20.SetAttrs("ColorRed");
            FormulaData data21 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 30.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 30.0);
            data21.Name = "B30";
            FormulaData data22 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 30.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 30.0);
            data22.Name = "A30";
            FormulaData data23 = BARSSINCE(data22) < BARSSINCE(data21);
            data23.Name = "Long30";
            data23.SetAttrs("ColorGreen");
            FormulaData data24 = BARSSINCE(data22) > BARSSINCE(data21);
            data24.Name = "Short30";
            data24.SetAttrs("ColorRed");
            FormulaData data25 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 35.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 35.0);
            data25.Name = "B35";
            FormulaData data26 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 35.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 35.0);
            data26.Name = "A35";
            FormulaData data27 = BARSSINCE(data26) < BARSSINCE(data25);
            data27.Name = "Long35";
            data27.SetAttrs("ColorGreen");
            FormulaData data28 = BARSSINCE(data26) > BARSSINCE(data25);
            data28.Name = "Short35";
            data28.SetAttrs("ColorRed");
            FormulaData data29 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 40.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 40.0);
            data29.Name = "B40";
            FormulaData data30 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 40.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 40.0);
            data30.Name = "A40";
            FormulaData data31 = BARSSINCE(data30) < BARSSINCE(data29);
            data31.Name = "Long40";
            data31.SetAttrs("ColorGreen");
            FormulaData data32 = BARSSINCE(data30) > BARSSINCE(data29);
            data32.Name = "Short40";
            data32.SetAttrs("ColorRed");
            FormulaData data33 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 45.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 45.0);
            data33.Name = "B45";
            FormulaData data34 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 45.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 45.0);
            data34.Name = "A45";
            FormulaData data35 = BARSSINCE(data34) < BARSSINCE(data33);
            data35.Name = "Long45";
            data35.SetAttrs("ColorGreen");
            FormulaData data36 = BARSSINCE(data34) > BARSSINCE(data33);
            data36.Name = "Short45";
            data36.SetAttrs("ColorRed");
            FormulaData data37 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 50.0) < SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 50.0);
            data37.Name = "B50";
            FormulaData data38 = SUM(IF((base.C > REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 50.0) > SUM(IF((base.C < REF(base.C, 1.0)), (FormulaData) 1.0, (FormulaData) 0.0), 50.0);
            data38.Name = "A50";
            FormulaData data39 = BARSSINCE(data38) < BARSSINCE(data37);
            data39.Name = "Long50";
            data39.SetAttrs("ColorGreen");
            FormulaData data40 = BARSSINCE(data38) > BARSSINCE(data37);
            data40.Name = "Short50";
            data40.SetAttrs("ColorRed");
            // Total adds only the ten Long series, each counting 1 when true and 0 otherwise, and
            // scales the sum by 10. The result runs from 0 to 100 in steps of 10. Example: the 5
            // through 35 windows long and the 40 through 50 windows not long gives 7 × 10 = 70.
            FormulaData data41 = (((((((((data3 + data7) + data11) + data15) + data19) + data23) + data27) + data31) + data35) + data39) * ((FormulaData) 10.0);
            data41.Name = "Total";
            data41.SetAttrs("Width2,ColorBlack");
            // TotalA is the simple 3-bar average of Total. For example, Totals of 70, 80 and 60
            // average to 70.
            FormulaData data42 = MA(data41, 3.0);
            data42.Name = "TotalA";
            data42.SetAttrs("Width2,ColorRed");
            // Event marks the bar where Total passes from above TotalA to below it. Example:
            // Totals of 90, 100, 100 put Total (100) above TotalA (about 96.7). If Total then
            // falls to 70, TotalA becomes (100 + 100 + 70) / 3 = 90, and 70 is below 90.
            FormulaData data43 = CROSSBELOW(data41, data42);
            data43.Name = "Event";
            data43.SetAttrs("ColorRed");
            // The package carries only Event, so the other named series are intermediate values
            // inside this method.
            return new FormulaPackage(new FormulaData[] { data43 }, "");
        }

        /// <summary>
        /// This matches the Name given to the one returned series.
        /// </summary>
        public override string LongName =>
            "Event";

        public override string Description =>
            "";
    }
}
