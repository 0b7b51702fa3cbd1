/*
 * Builds a trend score from ten breakout tests and flags the bars where that score crosses above
 * its own 3-bar average. Each test compares the close with the lowest low or highest high of one
 * lookback window, offset by twice a 10-bar ATR. Each test gives 1 while its latest upside break
 * is more recent than its latest downside break. The ten 0/1 results are summed and scaled into
 * Total, which MA smooths and CROSSABOVE compares; only the Event series goes into the returned
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_6_LANDANIX : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first; every following line builds on the price series C, L
            // and H, so this assignment must stay ahead of them.
            DataProvider = DP;
            // Upside break for the shortest window: the close exceeds the 6-bar lowest low by more
            // than 2 × ATR(10). Window lengths run 6, 12, … 60, which is 6/5 of each name's
            // number, so A50 uses 60 bars.
            FormulaData A5 = C > LLV(L, 6) + 2 * ATR(10);
            A5.Name = "A5";
            // Mirror downside test: the close sits more than 2 × ATR(10) below the 6-bar highest
            // high.
            FormulaData B5 = C < HHV(H, 6) - 2 * ATR(10);
            B5.Name = "B5";
            // BARSSINCE counts bars back to the last true value, so the flag is 1 when the last
            // upside break is newer than the last downside break, and a tie gives 0. Example: A5
            // true 2 bars ago and B5 true 7 bars ago gives 2 < 7, so 1.
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");

            FormulaData A10 = C > LLV(L, 12) + 2 * ATR(10);
            A10.Name = "A10";
            FormulaData B10 = C < HHV(H, 12) - 2 * ATR(10);
            B10.Name = "B10";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");

            FormulaData A15 = C > LLV(L, 18) + 2 * ATR(10);
            A15.Name = "A15";
            FormulaData B15 = C < HHV(H, 18) - 2 * ATR(10);
            B15.Name = "B15";
            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");

            FormulaData A20 = C > LLV(L, 24) + 2 * ATR(10);
            A20.Name = "A20";
            FormulaData B20 = C < HHV(H, 24) - 2 * ATR(10);
            B20.Name = "B20";
            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");

            FormulaData A25 = C > LLV(L, 30) + 2 * ATR(10);
            A25.Name = "A25";
            FormulaData B25 = C < HHV(H, 30) - 2 * ATR(10);
            B25.Name = "B25";
            FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0);
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");

            FormulaData A30 = C > LLV(L, 36) + 2 * ATR(10);
            A30.Name = "A30";
            FormulaData B30 = C < HHV(H, 36) - 2 * ATR(10);
            B30.Name = "B30";
            FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0);
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");

            FormulaData A35 = C > LLV(L, 42) + 2 * ATR(10);
            A35.Name = "A35";
            FormulaData B35 = C < HHV(H, 42) - 2 * ATR(10);
            B35.Name = "B35";
            FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0);
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");

            FormulaData A40 = C > LLV(L, 48) + 2 * ATR(10);
            A40.Name = "A40";
            FormulaData B40 = C < HHV(H, 48) - 2 * ATR(10);
            B40.Name = "B40";
            FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0);
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");

            FormulaData A45 = C > LLV(L, 54) + 2 * ATR(10);
            A45.Name = "A45";
            FormulaData B45 = C < HHV(H, 54) - 2 * ATR(10);
            B45.Name = "B45";
            FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0);
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");

            FormulaData A50 = C > LLV(L, 60) + 2 * ATR(10);
            A50.Name = "A50";
            FormulaData B50 = C < HHV(H, 60) - 2 * ATR(10);
            B50.Name = "B50";
            FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0);
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");

            // Ten flags of 0 or 1 sum to 0..10, and the factor 10 puts Total on a 0..100 scale;
            // seven windows in the up state give 70.
            FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            // Three-bar average of Total, used as the signal line for the crossover.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event marks the bars where Total crosses above TotalA, i.e. the score rises through
            // its short-term average.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event is packaged; the intermediate series are named and styled but not
            // returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName repeats the name of the single output series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
