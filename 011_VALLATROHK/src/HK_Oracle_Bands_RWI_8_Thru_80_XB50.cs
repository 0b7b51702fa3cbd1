/*
 * Builds ten RWI_H and RWI_L pairs over growing lookback pairs, turns each pair into a 0 or 1
 * flag, sums the flags into a score from 0 to 100, and returns only the series where that score
 * crosses below 50. All the work happens in Run, which receives the data provider before any
 * series is built. Names and colour attributes are attached to the intermediate series, but only
 * Event goes into the returned package.
 */
namespace VALLATRO.HK
{
    using JalveVel;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_RWI_8_Thru_80_XB50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any series is built, so every helper call below runs
            // after the provider is in place.
            this.DataProvider = DP;

            // Each RWI_H call has a matching RWI_L call with the same arguments. Across the ten
            // pairs the first argument steps by 4, from 4 to 40, and the second is always twice
            // the first, from 8 to 80.
            FormulaData RWIH5 = RWI_H(4, 8);
            RWIH5.Name = "RWIH5";
            RWIH5.SetAttrs("colorblue");

            FormulaData RWIL5 = RWI_L(4, 8);
            RWIL5.Name = "RWIL5";
            RWIL5.SetAttrs("colorred");

            FormulaData RWIH10 = RWI_H(8, 16);
            RWIH10.Name = "RWIH10";
            RWIH10.SetAttrs("colorblue");

            FormulaData RWIL10 = RWI_L(8, 16);
            RWIL10.Name = "RWIL10";
            RWIL10.SetAttrs("colorred");

            FormulaData RWIH15 = RWI_H(12, 24);
            RWIH15.Name = "RWIH15";
            RWIH15.SetAttrs("colorblue");

            FormulaData RWIL15 = RWI_L(12, 24);
            RWIL15.Name = "RWIL15";
            RWIL15.SetAttrs("colorred");

            FormulaData RWIH20 = RWI_H(16, 32);
            RWIH20.Name = "RWIH20";
            RWIH20.SetAttrs("colorblue");

            FormulaData RWIL20 = RWI_L(16, 32);
            RWIL20.Name = "RWIL20";
            RWIL20.SetAttrs("colorred");

            FormulaData RWIH25 = RWI_H(20, 40);
            RWIH25.Name = "RWIH25";
            RWIH25.SetAttrs("colorblue");

            FormulaData RWIL25 = RWI_L(20, 40);
            RWIL25.Name = "RWIL25";
            RWIL25.SetAttrs("colorred");

            FormulaData RWIH30 = RWI_H(24, 48);
            RWIH30.Name = "RWIH30";
            RWIH30.SetAttrs("colorblue");

            FormulaData RWIL30 = RWI_L(24, 48);
            RWIL30.Name = "RWIL30";
            RWIL30.SetAttrs("colorred");

            FormulaData RWIH35 = RWI_H(28, 56);
            RWIH35.Name = "RWIH35";
            RWIH35.SetAttrs("colorblue");

            FormulaData RWIL35 = RWI_L(28, 56);
            RWIL35.Name = "RWIL35";
            RWIL35.SetAttrs("colorred");

            FormulaData RWIH40 = RWI_H(32, 64);
            RWIH40.Name = "RWIH40";
            RWIH40.SetAttrs("colorblue");

            FormulaData RWIL40 = RWI_L(32, 64);
            RWIL40.Name = "RWIL40";
            RWIL40.SetAttrs("colorred");

            FormulaData RWIH45 = RWI_H(36, 72);
            RWIH45.Name = "RWIH45";
            RWIH45.SetAttrs("colorblue");

            FormulaData RWIL45 = RWI_L(36, 72);
            RWIL45.Name = "RWIL45";
            RWIL45.SetAttrs("colorred");

            FormulaData RWIH50 = RWI_H(40, 80);
            RWIH50.Name = "RWIH50";
            RWIH50.SetAttrs("colorblue");

            FormulaData RWIL50 = RWI_L(40, 80);
            RWIL50.Name = "RWIL50";
            RWIL50.SetAttrs("colorred");

            // On each bar a flag is 1 when the high-side series is at or above the low-side series
            // of the same lookback pair, and 0 otherwise, so a tie counts as 1.
            FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(RWIH25 >= RWIL25, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(RWIH30 >= RWIL30, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(RWIH35 >= RWIL35, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(RWIH40 >= RWIL40, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(RWIH45 >= RWIL45, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(RWIH50 >= RWIL50, 1, 0);
            A50.Name = "A50";

            // Ten flags of 0 or 1, times 10, give a score from 0 to 100 in steps of 10; for
            // example, 7 pairs with RWI_H at or above RWI_L give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // MA of the score over 3 bars; it is named and styled here but feeds neither Event nor
            // the returned package.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares the score with the fixed level 50, so a move from 60 on one bar to 40 on
            // the next is a crossing below; the XBS class compares with TotalA instead.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event is packaged; the RWI series, the flags, Total and TotalA stay inside Run,
            // and the second argument is an empty string.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Both overrides return constants: the name Event, matching the single returned series,
        /// and an empty description.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
