/*
 * Scores trend agreement across ten weighted moving averages of C, with periods from 7 to 70 in
 * steps of 7. For each period it decides whether the most recent move of the average was up or
 * down. It then adds ten points for every period whose latest move was up. The single returned
 * series, Event, flags the bars where that score crosses above the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Grouped under the HK category, and like its sibling formula it returns one series named
    /// Event.
    /// </summary>
    [UserCategory("HK")] 
    public class HK_Oracle_Bands_PS_Weighted_MA_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Weighted_MA_7_Thru_70_XA50()
        {
        }

        /// <summary>
        /// Builds all the series from DP in one pass, each expression using only names defined
        /// above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, ahead of every series expression below.
            DataProvider = DP;

            // Rising and falling are tested strictly against the previous bar, so a period-7
            // average that repeats its value sets neither A5 nor B5.
            var A5 = WEIGHTEDMA(C, 7) > REF(WEIGHTEDMA(C, 7), 1);A5.Name = "A5";
            var B5 = WEIGHTEDMA(C, 7) < REF(WEIGHTEDMA(C, 7), 1);B5.Name = "B5";
            // Long5 picks whichever event is newer. With the last rise 1 bar back and the last
            // fall 3 bars back, the result is 1 < 3, so Long5 is true.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);Long5.Name = "Long5";Long5.SetAttrs("ColorGreen");
            // Short5 is true when the last fall is newer than the last rise.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);Short5.Name = "Short5";Short5.SetAttrs("ColorRed");

            // From here the block repeats with longer periods, doubling to 14, then 21, and so on
            // through 70, the label times 1.4.
            var A10 = WEIGHTEDMA(C, 14) > REF(WEIGHTEDMA(C, 14), 1);A10.Name = "A10";
            var B10 = WEIGHTEDMA(C, 14) < REF(WEIGHTEDMA(C, 14), 1);B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);Long10.Name = "Long10";Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);Short10.Name = "Short10";Short10.SetAttrs("ColorRed");

            var A15 = WEIGHTEDMA(C, 21) > REF(WEIGHTEDMA(C, 21), 1);A15.Name = "A15";
            var B15 = WEIGHTEDMA(C, 21) < REF(WEIGHTEDMA(C, 21), 1);B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);Long15.Name = "Long15";Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);Short15.Name = "Short15";Short15.SetAttrs("ColorRed");

            var A20 = WEIGHTEDMA(C, 28) > REF(WEIGHTEDMA(C, 28), 1);A20.Name = "A20";
            var B20 = WEIGHTEDMA(C, 28) < REF(WEIGHTEDMA(C, 28), 1);B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);Long20.Name = "Long20";Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);Short20.Name = "Short20";Short20.SetAttrs("ColorRed");

            var A25 = WEIGHTEDMA(C, 35) > REF(WEIGHTEDMA(C, 35), 1);A25.Name = "A25";
            var B25 = WEIGHTEDMA(C, 35) < REF(WEIGHTEDMA(C, 35), 1);B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);Long25.Name = "Long25";Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);Short25.Name = "Short25";Short25.SetAttrs("ColorRed");

            var A30 = WEIGHTEDMA(C, 42) > REF(WEIGHTEDMA(C, 42), 1);A30.Name = "A30";
            var B30 = WEIGHTEDMA(C, 42) < REF(WEIGHTEDMA(C, 42), 1);B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);Long30.Name = "Long30";Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);Short30.Name = "Short30";Short30.SetAttrs("ColorRed");

            var A35 = WEIGHTEDMA(C, 49) > REF(WEIGHTEDMA(C, 49), 1);A35.Name = "A35";
            var B35 = WEIGHTEDMA(C, 49) < REF(WEIGHTEDMA(C, 49), 1);B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);Long35.Name = "Long35";Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);Short35.Name = "Short35";Short35.SetAttrs("ColorRed");

            var A40 = WEIGHTEDMA(C, 56) > REF(WEIGHTEDMA(C, 56), 1);A40.Name = "A40";
            var B40 = WEIGHTEDMA(C, 56) < REF(WEIGHTEDMA(C, 56), 1);B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);Long40.Name = "Long40";Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);Short40.Name = "Short40";Short40.SetAttrs("ColorRed");

            var A45 = WEIGHTEDMA(C, 63) > REF(WEIGHTEDMA(C, 63), 1);A45.Name = "A45";
            var B45 = WEIGHTEDMA(C, 63) < REF(WEIGHTEDMA(C, 63), 1);B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);Long45.Name = "Long45";Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);Short45.Name = "Short45";Short45.SetAttrs("ColorRed");

            var A50 = WEIGHTEDMA(C, 70) > REF(WEIGHTEDMA(C, 70), 1);A50.Name = "A50";
            var B50 = WEIGHTEDMA(C, 70) < REF(WEIGHTEDMA(C, 70), 1);B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);Long50.Name = "Long50";Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);Short50.Name = "Short50";Short50.SetAttrs("ColorRed");


            // Ten flags times 10 gives a range of 0 to 100. For example, four long periods give a
            // Total of 40.
            var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, while Event in this formula compares Total with
            // the level 50 instead.
            var TotalA = MA(Total, 3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, crossing above 50 means going from 50 or less to
            // 60 or more. A move from 50 to 60 fires, while 60 to 70 does not, since Total was
            // already above 50.
            var Event = CROSSABOVE(Total, 50);Event.Name = "Event";Event.SetAttrs("ColorGreen");

            // Only Event is placed in the returned package, and the second argument is empty.
            return new FormulaPackage(new[] { Event }, "");
        }


        /// <summary>
        /// Reports Event as the display name, and the description stays empty.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }
}
