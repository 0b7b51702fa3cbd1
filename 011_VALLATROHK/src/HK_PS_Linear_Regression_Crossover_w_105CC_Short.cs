/*
 * Mirrors the Long event formula but fires on the Short side. It computes the same TD trend state,
 * the regression flags a and b, and Long and Short. It returns the two fills plus an event taken
 * from Short.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_105CC_Short : FormulaBase
    {
        public double N;

        public HK_PS_Linear_Regression_Crossover_w_105CC_Short()
        {
            AddParam("N", "21", "2", "100", "", FormulaParamType.Interval);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // With the comparisons read as 1/0, TD is -1 only if all five of the last closes are
            // below their 105-bar average, and +1 only if all five are above it.
            FormulaData TD = IF(	SUM(C < MA(C, 105) , 5) > 4, -1, IF(SUM(C > MA(C, 105) , 5) > 4, 1, 0));
            TD.Name = "TD";            
            TD.SetAttrs("colorstick");

            FormulaData a = LRC(C, N) > MA(C, N);
            a.Name = "a";
            FormulaData b = LRC(C, N) < MA(C, N);
            b.Name = "b";

            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData P1 = FILLRGN(Long > 0, 0, Long);
            P1.SetAttrs("Brush#50008000");
            FormulaData M1 = FILLRGN(Short > 0, 0, Short);
            M1.SetAttrs("Brush#50800000");
                
            // Event marks the bar where Short rises past 0.5, that is, where it turns from 0 to 1.
            // A bar where Short stays at 1 gives no new event.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";
			
            return new FormulaPackage(new FormulaData[] { P1,
									 M1,
									 Event }, "");	
        }

        //Display name of this formula
        public override string LongName
        {
            get { return @"Event"; }
        }

        //Description of this formula
        public override string Description
        {
            get { return @""; }
        }
    }
}
