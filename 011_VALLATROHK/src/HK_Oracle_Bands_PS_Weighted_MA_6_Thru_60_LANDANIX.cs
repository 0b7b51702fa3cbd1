/*
 * Builds a trend-breadth signal from ten weighted moving averages of C, with periods 6 to 60 in
 * steps of 6. For each period it flags whether the average last rose more recently than it last
 * fell. It adds the ten flags into Total, scaled by ten, and smooths Total with a 3-bar MA. It
 * returns one series, Event, which marks bars where Total crosses above that smoothed line. All
 * the work happens in a single Run call; the two properties only supply a display name and an
 * empty description.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// The class declares no fields, so every series is rebuilt from scratch on each Run call from
    /// the provider passed in.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_6_Thru_60_LANDANIX : FormulaBase
    {
        /// <summary>
        /// Builds the ten per-period flags first, then Total and TotalA, and only then the
        /// crossover, because each step reads the series made by the one before it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored ahead of every series expression, so that C and the indicator calls below are
            // built after this call's provider is in place.
            this.DataProvider = DP;

            //////////////////////////Weighted_MA_6 ////////////////////////////////
            // Weighted_MA_6
            var A5 = WEIGHTEDMA(C, 6) > REF(WEIGHTEDMA(C, 6), 1);
            // A5 holds on bars where the 6-period weighted average is strictly above its own value
            // one bar earlier; a bar where the average is unchanged sets neither A5 nor B5.
            A5.Name = "A5";
            var B5 = WEIGHTEDMA(C, 6) < REF(WEIGHTEDMA(C, 6), 1);
            B5.Name = "B5";
            // Long5 compares the bars elapsed since the last rise with those since the last fall:
            // a rise 2 bars ago and a fall 5 bars ago gives 2 < 5, so Long5 stays true until a
            // newer fall arrives.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror test; because both comparisons are strict, equal counts leave
            // Long5 and Short5 both false.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            
            //////////////////////////Weighted_MA_12 ////////////////////////////////
            // Weighted_MA_12
            var A10 = WEIGHTEDMA(C, 12) > REF(WEIGHTEDMA(C, 12), 1);
            // The later blocks repeat the same steps with periods 12, 18, 24 and so on up to 60.
            // The name suffixes run 5 to 50 and are not the periods, so change a window through
            // the WEIGHTEDMA argument, not the name.
            A10.Name = "A10";
            var B10 = WEIGHTEDMA(C, 12) < REF(WEIGHTEDMA(C, 12), 1);
            B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            
            //////////////////////////Weighted_MA_18 ////////////////////////////////
            // Weighted_MA_18
            var A15 = WEIGHTEDMA(C, 18) > REF(WEIGHTEDMA(C, 18), 1);
            A15.Name = "A15";
            var B15 = WEIGHTEDMA(C, 18) < REF(WEIGHTEDMA(C, 18), 1);
            B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            //////////////////////////Weighted_MA_24 ////////////////////////////////
            // Weighted_MA_24
            var A20 = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1);
            A20.Name = "A20";
            var B20 = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1);
            B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            //////////////////////////Weighted_MA_30 ////////////////////////////////
            // Weighted_MA_30
            var A25 = WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1);
            A25.Name = "A25";
            var B25 = WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1);
            B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            //////////////////////////Weighted_MA_36 ////////////////////////////////
            // Weighted_MA_36
            var A30 = WEIGHTEDMA(C, 36) > REF(WEIGHTEDMA(C, 36), 1);
            A30.Name = "A30";
            var B30 = WEIGHTEDMA(C, 36) < REF(WEIGHTEDMA(C, 36), 1);
            B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            //////////////////////////Weighted_MA_42 ////////////////////////////////
            // Weighted_MA_42
            var A35 = WEIGHTEDMA(C, 42) > REF(WEIGHTEDMA(C, 42), 1);
            A35.Name = "A35";
            var B35 = WEIGHTEDMA(C, 42) < REF(WEIGHTEDMA(C, 42), 1);
            B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            //////////////////////////Weighted_MA_48 ////////////////////////////////
            // Weighted_MA_48
            var A40 = WEIGHTEDMA(C, 48) > REF(WEIGHTEDMA(C, 48), 1);
            A40.Name = "A40";
            var B40 = WEIGHTEDMA(C, 48) < REF(WEIGHTEDMA(C, 48), 1);
            B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            //////////////////////////Weighted_MA_54 ////////////////////////////////
            // Weighted_MA_54
            var A45 = WEIGHTEDMA(C, 54) > REF(WEIGHTEDMA(C, 54), 1);
            A45.Name = "A45";
            var B45 = WEIGHTEDMA(C, 54) < REF(WEIGHTEDMA(C, 54), 1);
            B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            //////////////////////////Weighted_MA_60 ////////////////////////////////
            // Weighted_MA_60
            var A50 = WEIGHTEDMA(C, 60) > REF(WEIGHTEDMA(C, 60), 1);
            A50.Name = "A50";
            var B50 = WEIGHTEDMA(C, 60) < REF(WEIGHTEDMA(C, 60), 1);
            B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            
            // If each true flag counts as 1, ten flags times 10 puts Total on a 0 to 100 scale in
            // steps of 10: with 7 of the 10 averages last rising, Total is 70. Adding or dropping
            // a period changes this scale.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A plain 3-bar average: Totals of 40, 60 and 80 give 60, so TotalA lags behind turns
            // in Total.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // Example: Total reads 40, 40, 40 and then 70, so TotalA at the last bar is 50. Total
            // was level with TotalA on the bar before and is now above it, so Event fires.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Only Event goes into the package; Total, TotalA and the flags feed it but are not
            // returned themselves. The second argument is an empty string.
            return new FormulaPackage(new[] { Event }, string.Empty);
        }

        /// <summary>
        /// The display name, which is the same text as the name given to the Event series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// Returns an empty string, so this formula has no description text.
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
