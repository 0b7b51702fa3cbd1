/*
 * Repeats the trend-filtered crossover calculation of the System formula, then turns the Long
 * state into a one-bar entry event. TD, a, b, Long and Short are built the same way. Only the two
 * shaded fills and Event are returned, so Long and Short themselves are not plotted.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_105CC_Long : FormulaBase
    {
        public double N;

        public HK_PS_Linear_Regression_Crossover_w_105CC_Long()
        {
            AddParam("N", "21", "2", "100", "", FormulaParamType.Interval);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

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
                        
            // Long is a 1/0 series, so crossing 0.5 picks the bar where Long turns from false to
            // true. For example, the values 0, 0, 1, 1 give an event on the third bar only.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";            

            // The returned order is P1, M1, Event, which differs from the System formula's Long,
            // Short, P1, M1.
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
