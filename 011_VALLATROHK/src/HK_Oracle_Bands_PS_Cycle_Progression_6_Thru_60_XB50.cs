
/*
 * Scores a price series bar by bar by checking ten look-back windows of 6, 12, … 60 bars to see
 * whether up-closes or down-closes most recently held the majority. Each window yields a Long flag
 * that is set while its latest up-majority bar is more recent than its latest down-majority bar.
 * These flags are weighted and summed into Total. Run must assign the data provider first, because
 * every series below reads closes through it. The returned package carries only the bars where
 * Total drops below 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60_XB50()
        {

        }


        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, because C and the other functions read from this
            // provider.
            DataProvider = DP;
            // Up-closes and down-closes are counted separately, and a close equal to the previous
            // one adds to neither sum. Over 6 bars, 3 up, 2 down and 1 unchanged make A5 true and
            // B5 false, while 3 up and 3 down leave both false.
            var B5 = SUM(IF(C > REF(C, 1),1,0), 6)<SUM(IF(C < REF(C, 1),1,0), 6); B5.Name="B5";
            var A5 = SUM(IF(C > REF(C, 1),1,0), 6)>SUM(IF(C < REF(C, 1),1,0), 6);A5.Name="A5";
            // Comparing how long ago each majority last occurred keeps Long5 true after the
            // up-majority fades, until a down-majority appears. When both counts are equal, as
            // before either majority has ever occurred, neither Long5 nor Short5 holds.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name="Long5"; Long5.SetAttrs("ColorGreen");
            var Short5 = BARSSINCE(A5)>BARSSINCE(B5); Short5.Name="Short5";Short5.SetAttrs("ColorRed");

            // Each later block repeats the same test with the window 6 bars longer, up to 60 bars
            // for the 50 block.
            var B10 = SUM(IF(C > REF(C, 1),1,0), 12)<SUM(IF(C < REF(C, 1),1,0), 12); B10.Name="B10";
            var A10 = SUM(IF(C > REF(C, 1),1,0), 12)>SUM(IF(C < REF(C, 1),1,0), 12);A10.Name="A10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name="Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10)>BARSSINCE(B10); Short10.Name="Short10";Short10.SetAttrs("ColorRed");

            var B15 = SUM(IF(C > REF(C, 1),1,0), 18)<SUM(IF(C < REF(C, 1),1,0), 18); B15.Name="B15";
            var A15 = SUM(IF(C > REF(C, 1),1,0), 18)>SUM(IF(C < REF(C, 1),1,0), 18);A15.Name="A15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name="Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15)>BARSSINCE(B15); Short15.Name="Short15";Short15.SetAttrs("ColorRed");

            var B20 = SUM(IF(C > REF(C, 1),1,0), 24)<SUM(IF(C < REF(C, 1),1,0), 24); B20.Name="B20";
            var A20 = SUM(IF(C > REF(C, 1),1,0), 24)>SUM(IF(C < REF(C, 1),1,0), 24);A20.Name="A20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name="Long20"; Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20)>BARSSINCE(B20); Short20.Name="Short20";Short20.SetAttrs("ColorRed");


            var B25 = SUM(IF(C > REF(C, 1),1,0), 30)<SUM(IF(C < REF(C, 1),1,0), 30); B25.Name="B25";
            var A25 = SUM(IF(C > REF(C, 1),1,0), 30)>SUM(IF(C < REF(C, 1),1,0), 30);A25.Name="A25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name="Long25"; Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25)>BARSSINCE(B25); Short25.Name="Short25";Short25.SetAttrs("ColorRed");


            var B30 = SUM(IF(C > REF(C, 1),1,0), 36)<SUM(IF(C < REF(C, 1),1,0), 36); B30.Name="B30";
            var A30 = SUM(IF(C > REF(C, 1),1,0), 36)>SUM(IF(C < REF(C, 1),1,0), 36);A30.Name="A30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name="Long30"; Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30)>BARSSINCE(B30); Short30.Name="Short30";Short30.SetAttrs("ColorRed");


            var B35 = SUM(IF(C > REF(C, 1),1,0), 42)<SUM(IF(C < REF(C, 1),1,0), 42); B35.Name="B35";
            var A35 = SUM(IF(C > REF(C, 1),1,0), 42)>SUM(IF(C < REF(C, 1),1,0), 42);A35.Name="A35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name="Long35"; Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35)>BARSSINCE(B35); Short35.Name="Short35";Short35.SetAttrs("ColorRed");


            var B40 = SUM(IF(C > REF(C, 1),1,0), 48)<SUM(IF(C < REF(C, 1),1,0), 48); B40.Name="B40";
            var A40 = SUM(IF(C > REF(C, 1),1,0), 48)>SUM(IF(C < REF(C, 1),1,0), 48);A40.Name="A40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name="Long40"; Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40)>BARSSINCE(B40); Short40.Name="Short40";Short40.SetAttrs("ColorRed");


            var B45 = SUM(IF(C > REF(C, 1),1,0), 54)<SUM(IF(C < REF(C, 1),1,0), 54); B45.Name="B45";
            var A45 = SUM(IF(C > REF(C, 1),1,0), 54)>SUM(IF(C < REF(C, 1),1,0), 54);A45.Name="A45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name="Long45"; Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45)>BARSSINCE(B45); Short45.Name="Short45";Short45.SetAttrs("ColorRed");

            var B50 = SUM(IF(C > REF(C, 1),1,0), 60)<SUM(IF(C < REF(C, 1),1,0), 60); B50.Name="B50";
            var A50 = SUM(IF(C > REF(C, 1),1,0), 60)>SUM(IF(C < REF(C, 1),1,0), 60);A50.Name="A50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name="Long50"; Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50)>BARSSINCE(B50); Short50.Name="Short50";Short50.SetAttrs("ColorRed");

            // Each Long that holds adds 10, so Total runs from 0 with no window long to 100 with
            // all ten long. For example, six long windows give 60.
            var Total = 10*(Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50 );
            Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");

            // Averages Total over the last three bars to give a smoother line to draw beside it.
            var TotalA = MA(Total, 3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Marks the bar where Total passes from above 50 to below it. For example, Total goes
            // from 60 on one bar to 40 on the next when two windows stop being long.
            var Event = CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("ColorRed");



            // Event is the only series placed in the package, with an empty second argument.
            return new FormulaPackage(new[] { Event }, "");

                               

        }
               

        
        /// <summary>
        /// This name matches the single series returned by Run.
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
