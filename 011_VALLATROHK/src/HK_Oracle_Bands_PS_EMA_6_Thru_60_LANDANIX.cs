/*
 * Builds a breadth score over ten exponential moving averages of series C, with periods 6 to 60 in
 * steps of 6, and flags the bars where that score turns up through its own short average. For each
 * period it marks bars where the average rose or fell against the prior bar. Whichever of the two
 * moves happened more recently sets that period's direction. The up directions are summed and
 * scaled into Total, Total is smoothed into TotalA, and only the crossover series Event is handed
 * back to the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_6_Thru_60_LANDANIX : FormulaBase
    {
        #region Properties

        /// <summary>
        /// LongName matches the other formula's, so only the class name distinguishes the two in
        /// listings.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        #endregion

        public HK_Oracle_Bands_PS_EMA_6_Thru_60_LANDANIX()
		{
		}

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider has to be stored before any series is built, because EMA, REF and the
            // other helpers below draw their bars from it.
            this.DataProvider = DP;

            // A5 is true where the 6-period EMA is strictly above its own value one bar earlier,
            // with REF shifting the series back by one bar.
            FormulaData A5 = (EMA(C, 6) > REF(EMA(C, 6), 1));
            A5.Name = "A5";

            // B5 is the strict opposite test, so A5 and B5 are never both true on one bar, and a
            // bar where the EMA is unchanged sets neither.
            FormulaData B5 = (EMA(C, 6) < REF(EMA(C, 6), 1));
            B5.Name = "B5";

            // Long5 compares how long ago each move last happened, and the period counts as up
            // when the latest rise is newer than the latest fall. For example, a rise 2 bars ago
            // and a fall 5 bars ago gives 2 < 5, so Long5 is true. Flat bars fire neither flag, so
            // the last direction carries through them.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The same rise, fall and recency test repeats for each remaining period, 12 here and
            // then up by 6 to 60. The number in each variable name is half its EMA period.
            FormulaData A10 = (EMA(C, 12) > REF(EMA(C, 12), 1));
            A10.Name = "A10";

            FormulaData B10 = (EMA(C, 12) < REF(EMA(C, 12), 1));
            B10.Name = "B10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData A15 = (EMA(C, 18) > REF(EMA(C, 18), 1));
            A15.Name = "A15";

            FormulaData B15 = (EMA(C, 18) < REF(EMA(C, 18), 1));
            B15.Name = "B15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData A20 = (EMA(C, 24) > REF(EMA(C, 24), 1));
            A20.Name = "A20";

            FormulaData B20 = (EMA(C, 24) < REF(EMA(C, 24), 1));
            B20.Name = "B20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = (EMA(C, 30) > REF(EMA(C, 30), 1));
            A25.Name = "A25";

            FormulaData B25 = (EMA(C, 30) < REF(EMA(C, 30), 1));
            B25.Name = "B25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData A30 = (EMA(C, 36) > REF(EMA(C, 36), 1));
            A30.Name = "A30";

            FormulaData B30 = (EMA(C, 36) < REF(EMA(C, 36), 1));
            B30.Name = "B30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData A35 = (EMA(C, 42) > REF(EMA(C, 42), 1));
            A35.Name = "A35";

            FormulaData B35 = (EMA(C, 42) < REF(EMA(C, 42), 1));
            B35.Name = "B35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData A40 = (EMA(C, 48) > REF(EMA(C, 48), 1));
            A40.Name = "A40";

            FormulaData B40 = (EMA(C, 48) < REF(EMA(C, 48), 1));
            B40.Name = "B40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData A45 = (EMA(C, 54) > REF(EMA(C, 54), 1));
            A45.Name = "A45";

            FormulaData B45 = (EMA(C, 54) < REF(EMA(C, 54), 1));
            B45.Name = "B45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            FormulaData A50 = (EMA(C, 60) > REF(EMA(C, 60), 1));
            A50.Name = "A50";

            FormulaData B50 = (EMA(C, 60) < REF(EMA(C, 60), 1));
            B50.Name = "B50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Each Long flag is scaled by 10, so with true counted as 1, Total runs from 0 to 100
            // in steps of 10. For example, seven of ten periods pointing up gives 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is the 3-bar simple average of Total and so lags it. For example, Totals of
            // 40, 50 and 90 average to 60.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event marks where Total crosses above its lagging average, which happens on a quick
            // gain in up-pointing periods, such as Total jumping to 90 while TotalA sits at 60.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // The package holds Event alone, so it is the only series the host receives from this
            // formula.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
    }
}
