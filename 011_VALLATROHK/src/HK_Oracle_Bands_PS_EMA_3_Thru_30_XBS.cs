/*
 * Builds the same ten-period EMA direction score as a fixed-level variant, but signals when the
 * score turns down against its own recent average rather than a set level. Each period from 3 to
 * 30, in steps of 3, gives a Long flag that is true when that EMA's latest move was a rise. Total
 * adds the flags, TotalA smooths Total over three bars, and Event marks where Total crosses below
 * TotalA.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_3_Thru_30_XBS : FormulaBase {
        public HK_Oracle_Bands_PS_EMA_3_Thru_30_XBS() { }

        public override string LongName => "Event";
        public override string Description => "";

        /// <summary>
        /// The series are computed in order; Event depends on both Total and TotalA, so those must
        /// be built before it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Set before any series is built, since C and the indicator calls take their bars from
            // this provider.
            this.DataProvider = DP;
            // Rising test for the shortest EMA, period 3: true only when this bar's EMA strictly
            // exceeds the previous bar's.
            FormulaData A5 = EMA(C, 3) > REF(EMA(C, 3), 1);
            A5.Name = "A5";
            FormulaData B5 = EMA(C, 3) < REF(EMA(C, 3), 1);
            B5.Name = "B5";
            // The smaller BARSSINCE count identifies the more recent direction: a rise 1 bar ago
            // against a fall 3 bars ago makes Long5 true.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Mirror of Long5; after both directions have appeared, exactly one of the pair is
            // true on each bar.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            FormulaData A10 = EMA(C, 6) > REF(EMA(C, 6), 1);
            A10.Name = "A10";
            FormulaData B10 = EMA(C, 6) < REF(EMA(C, 6), 1);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData A15 = EMA(C, 9) > REF(EMA(C, 9), 1);
            A15.Name = "A15";
            FormulaData B15 = EMA(C, 9) < REF(EMA(C, 9), 1);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            // Same pattern with period 12, although the name carries 20.
            FormulaData A20 = EMA(C, 12) > REF(EMA(C, 12), 1);
            A20.Name = "A20";
            FormulaData B20 = EMA(C, 12) < REF(EMA(C, 12), 1);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData A25 = EMA(C, 15) > REF(EMA(C, 15), 1);
            A25.Name = "A25";
            FormulaData B25 = EMA(C, 15) < REF(EMA(C, 15), 1);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData A30 = EMA(C, 18) > REF(EMA(C, 18), 1);
            A30.Name = "A30";
            FormulaData B30 = EMA(C, 18) < REF(EMA(C, 18), 1);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData A35 = EMA(C, 21) > REF(EMA(C, 21), 1);
            A35.Name = "A35";
            FormulaData B35 = EMA(C, 21) < REF(EMA(C, 21), 1);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData A40 = EMA(C, 24) > REF(EMA(C, 24), 1);
            A40.Name = "A40";
            FormulaData B40 = EMA(C, 24) < REF(EMA(C, 24), 1);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData A45 = EMA(C, 27) > REF(EMA(C, 27), 1);
            A45.Name = "A45";
            FormulaData B45 = EMA(C, 27) < REF(EMA(C, 27), 1);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData A50 = EMA(C, 30) > REF(EMA(C, 30), 1);
            A50.Name = "A50";
            FormulaData B50 = EMA(C, 30) < REF(EMA(C, 30), 1);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // With each flag counting 1 when true, the sum times 10 gives 0 to 100; if four of the
            // ten EMAs last rose, Total is 40.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average that Event compares against; Total at 70, 70 and 50 gives
            // about 63.3.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Fires where Total falls from at or above TotalA to below it. After three bars at 70,
            // a drop to 50 makes TotalA about 63.3, so Event fires; if Total then holds at 50,
            // TotalA becomes about 56.7 and Total stays below it, so no second event follows.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Only Event is returned; Total, TotalA and the per-period flags are not part of the
            // package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
    }
}
