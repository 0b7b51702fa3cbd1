
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO.HK;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PLDots_Rank_Rising_0 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            /* CLASS 5 - Start */           
            FormulaData SMA4 = REF(MA((H+L+C)/3, 60), 1); SMA4.Name = "SMA4"; SMA4.SetAttrs("width2,ColorBlue");
            // Same averages and lags as the Long formula. Scores from the two formulas agree only
            // while these lines stay identical.
            FormulaData SMA3 = REF(MA((H+L+C)/3, 15), 1); SMA3.Name = "SMA3"; SMA3.SetAttrs("Width2,ColorRed");
            // The 3-bar average is the fastest line. SMA2 is this line one bar earlier, so
            // comparing the two shows whether it turned up or down.
            FormulaData SMA1 = REF(MA((H+L+C)/3, 3), 1);  SMA1.Name = "SMA1"; SMA1.SetAttrs("Width2,ColorLime");
            // Uses the already-lagged SMA1, so SMA2 is two bars behind the current bar.
            FormulaData SMA2 = REF(SMA1, 1);              SMA2.Name = "SMA2"; SMA2.SetAttrs("Width2,ColorDarkGreen");

            // Strict comparisons throughout: if any two averages are equal, every condition fails
            // and Total is 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 /*MA01>MA02 AND MA02>MA03 AND MA03>MA04*/, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 5 - End */

            /* CLASS 4 - Start */ 
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 /*MA01>MA02 AND MA02>MA04 AND MA04>MA03*/, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 /*MA01>MA03 AND MA03>MA02 AND MA02>MA04*/, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 /*MA02>MA01 AND MA01>MA03 AND MA03>MA04*/, 4, 0); Con4C.Name = "Con4C";
            // The three alternatives are mutually exclusive orderings, so their sum is 4 or 0.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 4 - End */

            /* CLASS 3 - Start */ 
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 /*MA02>MA01 AND MA01>MA04 AND MA04>MA03*/, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 3 - End */

            /* CLASS 2 - Start */ 
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 /*MA01>MA03 AND MA03>MA04 AND MA04>MA02*/, 2, 0); Con2A.Name = "Con2A";
            // Together with the other class-2 alternatives, this covers four orderings that each
            // score 2. Only one can be true per bar.
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 /*MA01>MA04 AND MA04>MA02 AND MA02>MA03*/, 2, 0); Con2B.Name = "Con2B";            
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 /*MA02>MA03 AND MA03>MA01 AND MA01>MA04*/, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 /*MA03>MA01 AND MA01>MA02 AND MA02>MA04*/, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 2 - End */

            /* CLASS 1 - Start */ 
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            // The class-1 alternatives have no inline formula copy. The conditions themselves are
            // the only statement of the ordering.
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 1 - End */
                        
            /* Negative CLASS 5 - Start */ 
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 /*MA04>MA03 AND MA03>MA02 AND MA02>MA01*/, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            /* Negative CLASS 5 - End */

            /* Negative CLASS 4 - Start */
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 /*MA03>MA04 AND MA04>MA02 AND MA02>MA01*/, -4, 0); ConM4A.Name = "ConM4A";
            // These are mirror orderings of the class-4 ones with the sign flipped. Edit both
            // sides together.
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 /*MA04>MA02 AND MA02>MA03 AND MA03>MA01*/, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 /*MA04>MA03 AND MA03>MA01 AND MA01>MA02*/, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            /* Negative CLASS 4 - End */

            /* Negative CLASS 3 - Start */
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 /*MA03>MA04 AND MA04>MA01 AND MA01>MA02*/, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            /* Negative CLASS 3 - End */

            /* Negative CLASS 2 - Start */
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 /*MA02>MA04 AND MA04>MA03 AND MA03>MA01*/, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 /*MA03>MA02 AND MA02>MA04 AND MA04>MA01*/, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 /*MA04>MA01 AND MA01>MA03 AND MA03>MA02*/, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 /*MA04>MA02 AND MA02>MA01 AND MA01>MA03*/, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            /* Negative CLASS 2 - End */

            /* Negative CLASS 1 - Start */
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            // Orderings not listed on either side also score 0. This is the same value as a true
            // neutral reading.
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            /* Negative CLASS 1 - End */

            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
            // Fires on the first bar at 0 after a negative bar. Example: -2 then 0 is true; 0 then
            // 0 or +1 then 0 is false. Because unlisted orderings and ties also give 0, a trigger
            // does not require the averages to become fully neutral.
            FormulaData Event = (Total == 0 & REF(Total, 1) < 0); Event.Name = "Event";

            // Only Event is returned. The score series are internal.
            return new FormulaPackage(new FormulaData[] {
                 Event
            }, "");
        }

        public override string LongName
        {
            get
            {
                // Same display name as the Long formula, so the name alone does not show which
                // rule a plot uses.
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }

}
