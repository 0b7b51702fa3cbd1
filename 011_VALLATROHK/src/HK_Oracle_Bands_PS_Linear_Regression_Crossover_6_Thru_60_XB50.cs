/*
 * Builds one signal from the closing series C by testing LRC against MA over ten windows, from 6
 * to 60 bars in steps of 6. For each window, the bars since the above test and the bars since the
 * below test set a Long flag and a Short flag. The ten Long flags are summed and scaled by 10 into
 * Total. Event marks where Total crosses below the fixed level 50, and Run returns Event alone,
 * under the name LongName gives.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[UserCategory("HK")]

public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_6_Thru_60_XB50 : FormulaBase
    
{
        
    public HK_Oracle_Bands_PS_Linear_Regression_Crossover_6_Thru_60_XB50() { }
    
    public override FormulaPackage Run(IDataProvider DP)
    
    {
        
        DataProvider = DP;

      // A5 and B5 test the same pair in opposite directions, so on a bar where LRC equals MA
      // neither of them holds.
      FormulaData A5= LRC(C,6)> MA(C,6);
      A5.Name = "A5";
      FormulaData B5= LRC(C,6)< MA(C,6);
      B5.Name = "B5";
      // Long5 holds when the above test was met more recently than the below test. For example, if
      // A5 last held 2 bars ago and B5 last held 7 bars ago, 2 < 7 makes Long5 true. Equal counts
      // leave both Long5 and Short5 false.
      FormulaData Long5= (BARSSINCE(A5)) < BARSSINCE(B5);
      Long5.Name = "Long5";
      Long5.SetAttrs( "ColorGreen");
      // Short5 mirrors Long5, but only the Long series feed Total below.
      FormulaData Short5= BARSSINCE(A5) > BARSSINCE(B5);
      Short5.Name = "Short5";
      Short5.SetAttrs( "ColorRed");
      // The number in each name is not the window: each block uses 1.2 times that number, so A10
      // compares over 12 bars and A50 over 60.
      FormulaData A10= LRC(C,12)> MA(C,12);
      A10.Name = "A10";
      FormulaData B10= LRC(C,12)< MA(C,12);
      B10.Name = "b10";
      FormulaData Long10= (BARSSINCE(A10)) < BARSSINCE(B10);
      Long10.Name = "Long10";
      Long10.SetAttrs( "ColorGreen");
      FormulaData Short10= BARSSINCE(A10) > BARSSINCE(B10);
      Short10.Name = "Short10";
      Short10.SetAttrs( "ColorRed");
      FormulaData A15= LRC(C,18)> MA(C,18);
      A15.Name = "A15";
      FormulaData B15= LRC(C,18)< MA(C,18);
      B15.Name = "b15";
      FormulaData Long15= (BARSSINCE(A15)) < BARSSINCE(B15);
      Long15.Name = "Long15";
      Long15.SetAttrs( "ColorGreen");
      FormulaData Short15= BARSSINCE(A15) > BARSSINCE(B15);
      Short15.Name = "Short15";
      Short15.SetAttrs( "ColorRed");
      FormulaData A20= LRC(C,24)> MA(C,24);
      A20.Name = "A20";
      FormulaData B20= LRC(C,24)< MA(C,24);
      B20.Name = "b20";
      FormulaData Long20= (BARSSINCE(A20)) < BARSSINCE(B20);
      Long20.Name = "Long20";
      Long20.SetAttrs( "ColorGreen");
      FormulaData Short20= BARSSINCE(A20) > BARSSINCE(B20);
      Short20.Name = "Short20";
      Short20.SetAttrs( "ColorRed");
      FormulaData A25= LRC(C,30)> MA(C,30);
      A25.Name = "A25";
      FormulaData B25= LRC(C,30)< MA(C,30);
      B25.Name = "B25";
      FormulaData Long25= (BARSSINCE(A25)) < BARSSINCE(B25);
      Long25.Name = "Long25";
      Long25.SetAttrs( "ColorGreen");
      FormulaData Short25= BARSSINCE(A25) > BARSSINCE(B25);
      Short25.Name = "Short25";
      Short25.SetAttrs( "ColorRed");
      FormulaData A30= LRC(C,36)> MA(C,36);
      A30.Name = "A30";
      FormulaData B30= LRC(C,36)< MA(C,36);
      B30.Name = "b30";
      FormulaData Long30= (BARSSINCE(A30)) < BARSSINCE(B30);
      Long30.Name = "Long30";
      Long30.SetAttrs( "ColorGreen");
      FormulaData Short30= BARSSINCE(A30) > BARSSINCE(B30);
      Short30.Name = "Short30";
      Short30.SetAttrs( "ColorRed");
      FormulaData A35= LRC(C,42)> MA(C,42);
      A35.Name = "A35";
      FormulaData B35= LRC(C,42)< MA(C,42);
      B35.Name = "b35";
      FormulaData Long35= (BARSSINCE(A35)) < BARSSINCE(B35);
      Long35.Name = "Long35";
      Long35.SetAttrs( "ColorGreen");
      FormulaData Short35= BARSSINCE(A35) > BARSSINCE(B35);
      Short35.Name = "Short35";
      Short35.SetAttrs( "ColorRed");
      FormulaData A40= LRC(C,48)> MA(C,48);
      A40.Name = "A40";
      FormulaData B40= LRC(C,48)< MA(C,48);
      B40.Name = "b40";
      FormulaData Long40= (BARSSINCE(A40)) < BARSSINCE(B40);
      Long40.Name = "Long40";
      Long40.SetAttrs( "ColorGreen");
      FormulaData Short40= BARSSINCE(A40) > BARSSINCE(B40);
      Short40.Name = "Short40";
      Short40.SetAttrs( "ColorRed");
      FormulaData A45= LRC(C,54)> MA(C,54);
      A45.Name = "A45";
      FormulaData B45= LRC(C,54)< MA(C,54);
      B45.Name = "B45";
      FormulaData Long45= (BARSSINCE(A45)) < BARSSINCE(B45);
      Long45.Name = "Long45";
      Long45.SetAttrs( "ColorGreen");
      FormulaData Short45= BARSSINCE(A45) > BARSSINCE(B45);
      Short45.Name = "Short45";
      Short45.SetAttrs( "ColorRed");
      FormulaData A50= LRC(C,60)> MA(C,60);
      A50.Name = "A50";
      FormulaData B50= LRC(C,60)< MA(C,60);
      B50.Name = "B50";
      FormulaData Long50= (BARSSINCE(A50)) < BARSSINCE(B50);
      Long50.Name = "Long50";
      Long50.SetAttrs( "ColorGreen");
      FormulaData Short50= BARSSINCE(A50) > BARSSINCE(B50);
      Short50.Name = "Short50";
      Short50.SetAttrs( "ColorRed");
      // Each Long window adds 10 to Total. If the comparisons yield 0 or 1, Total runs from 0 to
      // 100, and seven Long windows out of ten give 70.
      FormulaData Total= (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)*10;
      Total.Name = "Total";
      Total.SetAttrs( "Width2,ColorBlack");
      // TotalA is a 3-bar MA of Total, but in this variant Event is tested against the constant 50
      // instead.
      FormulaData TotalA= MA(Total,3);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs( "Width2,ColorRed");
      // The level 50 is the middle of Total's scale. With 10 points per window, a drop from 60 to
      // 40 passes it.
      FormulaData Event= CROSSBELOW(Total,50);
      Event.Name = "Event";
      Event.SetAttrs( "ColorRed");

// Only Event goes into the package. The Long, Short, Total and TotalA series are working values
// inside this Run.
return new FormulaPackage( new FormulaData[]{ Event}, "");
}
        /// <summary>
        /// LongName returns the same text as the Event series name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"Event";
            }
        }
        public override string Description
        {
            get
            {
                return @"";
            }
        }

    }
}
