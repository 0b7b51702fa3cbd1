/*
 * Builds one event series that marks bars where a breadth score across ten band-breakout tests
 * turns upward. For each look-back window of 3, 6, …, 30 bars, Run sets a 0/1 flag for whether C
 * last closed above the lower band (lowest L plus 2×ATR(10)) more recently than below the upper
 * band (highest H minus 2×ATR(10)). The ten flags are summed and scaled into Total, which is
 * averaged over 3 bars into TotalA. Event fires where Total crosses above TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_3_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_3_LANDANIX()
        {
        }

        /// <summary>
        /// The series are built in dependency order: each AB flag needs its A and B pair, Total
        /// needs all ten flags, and Event needs Total and TotalA.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
                        // Set first, ahead of every expression below that reads C, L or H.
                        DataProvider = DP;
            // Upper test for the 3-bar window: true where C exceeds the lowest L of 3 bars plus
            // twice ATR(10); e.g. lowest L 100 and ATR 2 give a threshold of 104.
            FormulaData A5 = C > LLV(L, 3) + (2 * ATR(10));
            A5.Name = "A5";
            // Mirror test: true where C drops below the highest H of 3 bars minus twice ATR(10);
            // e.g. highest H 110 and ATR 2 give a threshold of 106.
            FormulaData B5 = C < HHV(H, 3) - (2 * ATR(10));
            B5.Name = "B5";
            // 1 when the upper test fired more recently than the lower one, else 0; e.g. A5 true 2
            // bars ago and B5 true 7 bars ago gives 2 < 7, so 1, while a tie gives 0.
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");
            // The same three steps repeat for windows of 6, 9, …, 30 bars, each with ATR(10) and a
            // factor of 2; only the LLV/HHV length changes, while the name suffix runs 10 to 50.
            FormulaData A10 = C > LLV(L, 6) + (2 * ATR(10));
            A10.Name = "A10";
            FormulaData B10 = C < HHV(H, 6) - (2 * ATR(10));
            B10.Name = "B10";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");
            FormulaData A15 = C > LLV(L, 9) + (2 * ATR(10));
            A15.Name = "A15";
            FormulaData B15 = C < HHV(H, 9) - (2 * ATR(10));
            B15.Name = "B15";
            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");
            FormulaData A20 = C > LLV(L, 12) + (2 * ATR(10));
            A20.Name = "A20";
            FormulaData B20 = C < HHV(H, 12) - (2 * ATR(10));
            B20.Name = "B20";
            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");
            FormulaData A25 = C > LLV(L, 15) + (2 * ATR(10));
            A25.Name = "A25";
            FormulaData B25 = C < HHV(H, 15) - (2 * ATR(10));
            B25.Name = "B25";
            FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0);
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");
            FormulaData A30 = C > LLV(L, 18) + (2 * ATR(10));
            A30.Name = "A30";
            FormulaData B30 = C < HHV(H, 18) - (2 * ATR(10));
            B30.Name = "B30";
            FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0);
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");
            FormulaData A35 = C > LLV(L, 21) + (2 * ATR(10));
            A35.Name = "A35";
            FormulaData B35 = C < HHV(H, 21) - (2 * ATR(10));
            B35.Name = "B35";
            FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0);
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");
            FormulaData A40 = C > LLV(L, 24) + (2 * ATR(10));
            A40.Name = "A40";
            FormulaData B40 = C < HHV(H, 24) - (2 * ATR(10));
            B40.Name = "B40";
            FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0);
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");
            FormulaData A45 = C > LLV(L, 27) + (2 * ATR(10));
            A45.Name = "A45";
            FormulaData B45 = C < HHV(H, 27) - (2 * ATR(10));
            B45.Name = "B45";
            FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0);
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");
            FormulaData A50 = C > LLV(L, 30) + (2 * ATR(10));
            A50.Name = "A50";
            FormulaData B50 = C < HHV(H, 30) - (2 * ATR(10));
            B50.Name = "B50";
            FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0);
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");
            // Sum of the ten 0/1 flags scaled to 0..100 in steps of 10; e.g. seven windows on the
            // upper side give 70.
            FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // Three-bar average of Total; e.g. 80, 70, 60 average to 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where Total goes from not above TotalA to above it; e.g. Total 60 under
            // TotalA 70 on one bar, then Total 80 over TotalA 70 on the next, marks the second
            // bar.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Only Event goes into the package, with an empty second argument; the intermediate
            // series affect the result only through Event.
            return new FormulaPackage(new[] {
                Event,
            }, "");
        }

        /// <summary>
        /// Returns "Event", the same text as the packaged series' name.
        /// </summary>
        public override string LongName {
            get {
                return "Event";
            }
        }
        
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }
    }
}
