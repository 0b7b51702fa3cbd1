
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO.HK;

namespace VALLATRO.HK
{
    /// <summary>
    /// Typical price (H+L+C)/3 is smoothed over 3, 15 and 60 bars, and each average is read one bar
    /// back, so the current bar's own prices never affect its score.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PLDots_Rank_Long : FormulaBase
    {
        /// <summary>
        /// Builds an order score from the four averages, between +5 and -5, and outputs only the
        /// Event series. The intermediate series are named and styled but are not returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // This must be set before any series expression below, because they all read bars from
            // the provider.
            DataProvider = DP;

            /* CLASS 5 - Start */           
            FormulaData SMA4 = REF(MA((H+L+C)/3, 60), 1); SMA4.Name = "SMA4"; SMA4.SetAttrs("width2,ColorBlue");
            // The 15-bar average sits between the 3-bar and 60-bar averages, so ranking the four
            // shows short against long trend.
            FormulaData SMA3 = REF(MA((H+L+C)/3, 15), 1); SMA3.Name = "SMA3"; SMA3.SetAttrs("Width2,ColorRed");
            // The 3-bar average is the fastest line. SMA2 below is this same line one bar earlier,
            // so SMA1 > SMA2 means the fast line is rising.
            FormulaData SMA1 = REF(MA((H+L+C)/3, 3), 1);  SMA1.Name = "SMA1"; SMA1.SetAttrs("Width2,ColorLime");
            // This adds a second bar of lag on top of SMA1's one, so SMA2 trails the last complete
            // bar by two.
            FormulaData SMA2 = REF(SMA1, 1);              SMA2.Name = "SMA2"; SMA2.SetAttrs("Width2,ColorDarkGreen");

            // +5 needs the full stack rising from slow to fast: fast line up, fast above 15-bar,
            // 15-bar above 60-bar.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 /*MA01>MA02 AND MA02>MA03 AND MA03>MA04*/, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 5 - End */

            /* CLASS 4 - Start */ 
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 /*MA01>MA02 AND MA02>MA04 AND MA04>MA03*/, 4, 0); Con4A.Name = "Con4A";
            // All tests use strict >, so at most one condition in this whole method can hold per
            // bar. Any tie between averages scores 0.
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 /*MA01>MA03 AND MA03>MA02 AND MA02>MA04*/, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 /*MA02>MA01 AND MA01>MA03 AND MA03>MA04*/, 4, 0); Con4C.Name = "Con4C";
            // Adding the exclusive alternatives yields either 4 or 0, never 8 or 12.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 4 - End */

            /* CLASS 3 - Start */ 
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 /*MA02>MA01 AND MA01>MA04 AND MA04>MA03*/, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 3 - End */

            /* CLASS 2 - Start */ 
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 /*MA01>MA03 AND MA03>MA04 AND MA04>MA02*/, 2, 0); Con2A.Name = "Con2A";
            // The positive side lists 11 orderings (1+3+1+4+2) and the negative side 11 more, out
            // of 24 possible orderings of four values. The 2 unlisted orderings also give a score
            // of 0.
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 /*MA01>MA04 AND MA04>MA02 AND MA02>MA03*/, 2, 0); Con2B.Name = "Con2B";            
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 /*MA02>MA03 AND MA03>MA01 AND MA01>MA04*/, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 /*MA03>MA01 AND MA01>MA02 AND MA02>MA04*/, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 2 - End */

            /* CLASS 1 - Start */ 
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            // Unlike the others, the class-1 conditions have no inline formula copy, so there is
            // nothing else to keep in step when editing them.
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            /* CLASS 1 - End */
                        
            /* Negative CLASS 5 - Start */ 
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 /*MA04>MA03 AND MA03>MA02 AND MA02>MA01*/, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            /* Negative CLASS 5 - End */

            /* Negative CLASS 4 - Start */
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 /*MA03>MA04 AND MA04>MA02 AND MA02>MA01*/, -4, 0); ConM4A.Name = "ConM4A";
            // Each negative class is built to mirror its positive class with the opposite sign.
            // Keep the two sides in step when editing one.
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
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            /* Negative CLASS 1 - End */

            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // Rising and not rising are complementary, so one of the two counts is always 0 on the
            // current bar. If BARSSINCE gives 0 on a bar where its condition holds, this is true
            // exactly on bars where Total is above the prior bar. Example: Total 2 then 4 gives
            // true; 4 then 4 gives false.
            FormulaData Event = BARSSINCE(Total <= REF(Total, 1)) > BARSSINCE(Total > REF(Total, 1)); Event.Name = "Event"; Event.SetAttrs("colorGreen");



            // Only Event is plotted. Total and its parts serve only to compute it.
            return new FormulaPackage(new FormulaData[] {
                 Event
            }, "");
        }

        /// <summary>
        /// This display name is shared with the Rising_0 formula, so the two cannot be told apart
        /// by this name.
        /// </summary>
        public override string LongName
        {
            get
            {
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
