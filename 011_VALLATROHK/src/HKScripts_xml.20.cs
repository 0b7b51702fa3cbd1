/*
 * Builds two chart indicators in the HK category that score the direction of ten exponential
 * moving averages of C and emit an event series. Each indicator's Run computes the same chain: for
 * each EMA period from 3 to 30 in steps of 3, it derives rising and falling flags, turns them into
 * a Long flag, sums the ten Long flags into a 0 to 100 Total, and smooths Total with a 3-bar
 * average. The two classes differ only in the event condition: one fires when Total crosses above
 * the fixed level 50, the other when Total crosses above its own smoothed line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator whose Event marks bars where the trend score Total crosses above 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_3_Thru_30_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_EMA_3_Thru_30_XA50():base()
        {}
        /// <summary>
        /// Builds every series from DP on each call and returns a package holding only the Event
        /// series.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any series is built, so that C and the formula functions below work on
            // the bars passed in this call.
            DataProvider = DP;
            // A5 is true on bars where the 3-period EMA of C is above its own value one bar
            // earlier, and B5 where it is below. When the EMA is unchanged, both are false, so the
            // two can never be true on the same bar.
            FormulaData A5 = EMA(C, 3) > REF(EMA(C, 3), 1);
            A5.Name = "A5";
            FormulaData B5 = EMA(C, 3) < REF(EMA(C, 3), 1);
            B5.Name = "B5";
            // Long5 is true when the last rise of the EMA is more recent than its last fall. For
            // example, a rise 2 bars ago and a fall 5 bars ago gives 2 < 5, so Long5 is 1.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror of Long5. If both BARSSINCE values are equal, Long5 and Short5
            // are both false. The Short series feed nothing below and are not returned.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The same four-series block repeats for EMA periods 6, 9, … 30. The number in each
            // name runs 10 to 50 in steps of 5 and does not match the period used.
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
            // Sums the ten Long flags and scales by 10, so Total ranges from 0 to 100 when each
            // flag is 0 or 1. For example, 7 rising EMAs give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar average of Total. It is computed here but does not take part in
            // this class's Event.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks the bar on which Total moves from at or below 50 to above it. For
            // example, Total going from 40 to 60 fires, while 60 followed by 70 does not.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Only Event is packaged for output. The names and colours set on the other series
            // stay with those objects.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// LongName returns the same text as the Event series name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// Returns an empty description for this indicator.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Same scoring as the class above, but Event fires when Total crosses above its own 3-bar
    /// average instead of a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_3_Thru_30_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_EMA_3_Thru_30_LANDANIX():base()
        {}
        /// <summary>
        /// Repeats the first class's series construction step for step. Only the Event comparison
        /// at the end differs.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first for the same reason as in the first class: every following formula call
            // works on the bars from DP.
            DataProvider = DP;
            // A5 is set where the 3-period EMA rose from the prior bar, and B5 where it fell. The
            // later blocks use periods 6 to 30 in steps of 3.
            FormulaData A5 = EMA(C, 3) > REF(EMA(C, 3), 1);
            A5.Name = "A5";
            FormulaData B5 = EMA(C, 3) < REF(EMA(C, 3), 1);
            B5.Name = "B5";
            // Long5 holds when the most recent EMA rise is newer than the most recent fall. Ties
            // leave both Long5 and Short5 false.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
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
            // Total is ten times the count of Long flags set, for example 4 rising EMAs give 40.
            // Any change to the period list changes this scale.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA averages Total over 3 bars and here serves as the moving reference line for
            // Event.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Fires when Total passes from at or below TotalA to above it. For example, Total of
            // 40, 40, 40, 70 gives TotalA of 40 on the third bar, where Total is not above. On the
            // fourth bar TotalA is (40+40+70)/3 = 50, and 70 > 50, so Event fires there.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // As in the first class, only Event is returned, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// LongName repeats the Event series name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// Description is left empty, matching the first class.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
