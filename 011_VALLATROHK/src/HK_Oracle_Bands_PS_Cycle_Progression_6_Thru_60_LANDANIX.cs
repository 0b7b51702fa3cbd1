/*
 * Builds a multi-window trend signal from the series C and returns only its crossover events. For
 * each of ten windows, from 6 to 60 bars in steps of 6, it counts how many bars C rose against
 * REF(C, 1) and how many it fell. It then records which imbalance happened more recently. The ten
 * resulting "long" flags are added into a score from 0 to 100, and that score is smoothed with a
 * 3-bar MA. Event marks the bars where the raw score crosses above its smoothed copy.
 */
namespace VALLATRO.HK
{
   
    
    /// <summary>
    /// Tags the formula with the category "HK", the same name as its namespace.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
    {
        
        /// <summary>
        /// Holds no setup; all work is done per call in Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60_LANDANIX()
        {
        }
        
        /// <summary>
        /// Builds every series afresh from the given provider on each call and keeps no state
        /// between calls.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage  Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base before any series expression below is evaluated, so
            // the series functions such as C, REF and SUM have data to read.
            this.DataProvider = DP;
            // B5 is true when, over a window of 6 bars, C fell more often than it rose. Each IF
            // turns a rise or a fall into 1, and SUM adds those 1s over 6 bars. For example, 2
            // rises and 4 falls give 2 < 4, so B5 is true. Bars where C is unchanged count as
            // neither a rise nor a fall.
            JalveVel.Edge.Scripting.FormulaData B5 = (SUM((IF((C > REF(C, 1)), 1, 0)), 6) < SUM((IF((C < REF(C, 1)), 1, 0)), 6));
            B5.Name = "B5";
            // A5 is the mirror of B5. With 4 rises and 2 falls it is true. With equal counts, such
            // as 3 and 3, A5 and B5 are both false.
            JalveVel.Edge.Scripting.FormulaData A5 = (SUM((IF((C > REF(C, 1)), 1, 0)), 6) > SUM((IF((C < REF(C, 1)), 1, 0)), 6));
            A5.Name = "A5";
            // Long5 holds while the last bar on which A5 was true is closer than the last bar on
            // which B5 was true. For example, A5 held 2 bars ago and B5 held 7 bars ago, so 2 < 7
            // and Long5 is true. It stays true between signals until a newer B5 appears.
            JalveVel.Edge.Scripting.FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // The strict comparisons mean Long5 and Short5 are never both true. Both are false
            // when the two BARSSINCE values are equal.
            JalveVel.Edge.Scripting.FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The same four-series block repeats for longer windows. The suffix numbers differ
            // from the window lengths: B10 uses 12 bars, and so on up to B50, which uses 60.
            JalveVel.Edge.Scripting.FormulaData B10 = (SUM((IF((C > REF(C, 1)), 1, 0)), 12) < SUM((IF((C < REF(C, 1)), 1, 0)), 12));
            B10.Name = "B10";
            JalveVel.Edge.Scripting.FormulaData A10 = (SUM((IF((C > REF(C, 1)), 1, 0)), 12) > SUM((IF((C < REF(C, 1)), 1, 0)), 12));
            A10.Name = "A10";
            JalveVel.Edge.Scripting.FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData B15 = (SUM((IF((C > REF(C, 1)), 1, 0)), 18) < SUM((IF((C < REF(C, 1)), 1, 0)), 18));
            B15.Name = "B15";
            JalveVel.Edge.Scripting.FormulaData A15 = (SUM((IF((C > REF(C, 1)), 1, 0)), 18) > SUM((IF((C < REF(C, 1)), 1, 0)), 18));
            A15.Name = "A15";
            JalveVel.Edge.Scripting.FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData B20 = (SUM((IF((C > REF(C, 1)), 1, 0)), 24) < SUM((IF((C < REF(C, 1)), 1, 0)), 24));
            B20.Name = "B20";
            JalveVel.Edge.Scripting.FormulaData A20 = (SUM((IF((C > REF(C, 1)), 1, 0)), 24) > SUM((IF((C < REF(C, 1)), 1, 0)), 24));
            A20.Name = "A20";
            JalveVel.Edge.Scripting.FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData B25 = (SUM((IF((C > REF(C, 1)), 1, 0)), 30) < SUM((IF((C < REF(C, 1)), 1, 0)), 30));
            B25.Name = "B25";
            JalveVel.Edge.Scripting.FormulaData A25 = (SUM((IF((C > REF(C, 1)), 1, 0)), 30) > SUM((IF((C < REF(C, 1)), 1, 0)), 30));
            A25.Name = "A25";
            JalveVel.Edge.Scripting.FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData B30 = (SUM((IF((C > REF(C, 1)), 1, 0)), 36) < SUM((IF((C < REF(C, 1)), 1, 0)), 36));
            B30.Name = "B30";
            JalveVel.Edge.Scripting.FormulaData A30 = (SUM((IF((C > REF(C, 1)), 1, 0)), 36) > SUM((IF((C < REF(C, 1)), 1, 0)), 36));
            A30.Name = "A30";
            JalveVel.Edge.Scripting.FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData B35 = (SUM((IF((C > REF(C, 1)), 1, 0)), 42) < SUM((IF((C < REF(C, 1)), 1, 0)), 42));
            B35.Name = "B35";
            JalveVel.Edge.Scripting.FormulaData A35 = (SUM((IF((C > REF(C, 1)), 1, 0)), 42) > SUM((IF((C < REF(C, 1)), 1, 0)), 42));
            A35.Name = "A35";
            JalveVel.Edge.Scripting.FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData B40 = (SUM((IF((C > REF(C, 1)), 1, 0)), 48) < SUM((IF((C < REF(C, 1)), 1, 0)), 48));
            B40.Name = "B40";
            JalveVel.Edge.Scripting.FormulaData A40 = (SUM((IF((C > REF(C, 1)), 1, 0)), 48) > SUM((IF((C < REF(C, 1)), 1, 0)), 48));
            A40.Name = "A40";
            JalveVel.Edge.Scripting.FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData B45 = (SUM((IF((C > REF(C, 1)), 1, 0)), 54) < SUM((IF((C < REF(C, 1)), 1, 0)), 54));
            B45.Name = "B45";
            JalveVel.Edge.Scripting.FormulaData A45 = (SUM((IF((C > REF(C, 1)), 1, 0)), 54) > SUM((IF((C < REF(C, 1)), 1, 0)), 54));
            A45.Name = "A45";
            JalveVel.Edge.Scripting.FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            JalveVel.Edge.Scripting.FormulaData B50 = (SUM((IF((C > REF(C, 1)), 1, 0)), 60) < SUM((IF((C < REF(C, 1)), 1, 0)), 60));
            B50.Name = "B50";
            JalveVel.Edge.Scripting.FormulaData A50 = (SUM((IF((C > REF(C, 1)), 1, 0)), 60) > SUM((IF((C < REF(C, 1)), 1, 0)), 60));
            A50.Name = "A50";
            JalveVel.Edge.Scripting.FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Adds the ten Long flags and multiplies by 10, so Total runs from 0 to 100 in steps
            // of 10. For example, 7 windows long gives 70. Only the Long flags feed this score;
            // the Short flags do not.
            JalveVel.Edge.Scripting.FormulaData Total = (((((((((((Long5 + Long10) 
                        + Long15) 
                        + Long20) 
                        + Long25) 
                        + Long30) 
                        + Long35) 
                        + Long40) 
                        + Long45) 
                        + Long50) * 10));
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Rebuilds the same ten-flag sum and averages it over 3 bars with MA. This makes
            // TotalA the smoothed form of Total. For example, scores of 60, 70 and 80 give 70.
            JalveVel.Edge.Scripting.FormulaData TotalA = MA((((((((((((Long5 + Long10) 
                        + Long15) 
                        + Long20) 
                        + Long25) 
                        + Long30) 
                        + Long35) 
                        + Long40) 
                        + Long45) 
                        + Long50) * 10)), 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event fires on bars where the raw score crosses above TotalA. For example, if the
            // score was 60 against an average of 65 and then rises to 90 against 73.3, Event fires
            // on the later bar.
            JalveVel.Edge.Scripting.FormulaData Event = CROSSABOVE((((((((((((Long5 + Long10) 
                        + Long15) 
                        + Long20) 
                        + Long25) 
                        + Long30) 
                        + Long35) 
                        + Long40) 
                        + Long45) 
                        + Long50) * 10)), TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Packages Event as the single returned series, with an empty second argument.
            return new JalveVel.Edge.Scripting.FormulaPackage( new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }
        
        /// <summary>
        /// Gives the formula the display name "Event", the same as its one returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        
        /// <summary>
        /// Gives the formula an empty description.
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
