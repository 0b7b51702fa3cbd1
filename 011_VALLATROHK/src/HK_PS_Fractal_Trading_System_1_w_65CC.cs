/*
 * Three chart formulas compute the same fractal breakout signal and differ only in what they
 * return. Each Run first stores the data provider, because the price series H, L and C read by
 * every later line come from it. It then builds a trend filter TD from closes against a 65-bar
 * average, the last fractal high and low, and the Long and Short states. The first class returns
 * Long, Short and their fills, and the Long and Short classes return the fills plus an Event
 * series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1_w_65CC : FormulaBase
    {


		public double N;
		public double N2;


        public HK_PS_Fractal_Trading_System_1_w_65CC()
        {
			AddParam("N", "63",  "2", "100", "" );
			AddParam("N2", "13",  "2", "100", "" );

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
			// SUM counts how many of the last five bars meet the comparison, so a count above 4
			// means all five closes sit on one side of the 65-bar average. With four closes below
			// and one above, neither count exceeds 4 and TD is 0.
			FormulaData TD = IF((SUM((C < MA(C,  65)), 5) > 4) , -1, IF((SUM((C > MA(C,  65)), 5) > 4) , 1, 0)); TD.Name = "TD" ;TD.SetAttrs("colorstick");
			// The condition holds when the bar two back has a high above the current bar, the bar
			// before it and the two bars behind it, so a fractal high is known only two bars late.
			// F1 is built from that high under this condition.
			FormulaData F1 = VALUEWHEN(REF(H,  2),   H < REF(H,  2)  & REF(H,  1) < REF(H,  2)  & REF(H,  3) < REF(H,  2)  & REF(H,  4) < REF(H,  2) ,  1); F1.Name = "F1"  ;
			// Mirror of F1 for lows: the bar two back must have a lower low than the two bars on
			// either side of it.
			FormulaData F2 = VALUEWHEN(REF(L,  2),   L > REF(L,  2)  & REF(L,  1) > REF(L,  2)  & REF(L,  3) > REF(L,  2)  & REF(L,  4) > REF(L,  2) ,  1); F2.Name = "F2"  ;
			// a marks bars where the high crosses the last fractal high, and b marks bars where
			// the low crosses below the last fractal low.
			FormulaData a = CROSS(H, F1) ;a.Name = "a";
			FormulaData b = CROSS(F2, L) ;b.Name = "b";
			// Long holds when the upside break is more recent than the downside one, for example 3
			// bars since a against 8 since b, and TD is +1. Equal counts satisfy neither Long nor
			// Short.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b)  & TD > 0 ;Long.Name = "Long"; Long.SetAttrs("ColorGreen" );
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b)  & TD < 0 ;Short.Name = "Short"; Short.SetAttrs("ColorRed" );
			// Each fill shades from zero up to its signal on bars where that signal is above zero.
			FormulaData Fill0 = FILLRGN((Long > 0) , 0, Long) ;Fill0.SetAttrs("Brush#50008000" );
			FormulaData Fill11 = FILLRGN((Short > 0) , 0, Short) ;Fill11.SetAttrs("Brush#50800000" );

			// TD, F1, F2, a and b are not returned, so only these four series reach the chart.
			return new FormulaPackage( new FormulaData[] { Long, Short, Fill0, Fill11} );

        }
		
	    public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1_w_65CC_Long : FormulaBase
    {


		public double N;
		public double N2;


        public HK_PS_Fractal_Trading_System_1_w_65CC_Long()
        {
			AddParam("N", "63",  "2", "100", "" );
			AddParam("N2", "13",  "2", "100", "" );

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
			FormulaData TD = IF((SUM((C < MA(C,  65)), 5) > 4) , -1, IF((SUM((C > MA(C,  65)), 5) > 4) , 1, 0)); TD.Name = "TD" ;TD.SetAttrs("colorstick");
			FormulaData F1 = VALUEWHEN(REF(H,  2),   H < REF(H,  2)  & REF(H,  1) < REF(H,  2)  & REF(H,  3) < REF(H,  2)  & REF(H,  4) < REF(H,  2) ,  1); F1.Name = "F1"  ;
			FormulaData F2 = VALUEWHEN(REF(L,  2),   L > REF(L,  2)  & REF(L,  1) > REF(L,  2)  & REF(L,  3) > REF(L,  2)  & REF(L,  4) > REF(L,  2) ,  1); F2.Name = "F2"  ;
			FormulaData a = CROSS(H, F1) ;a.Name = "a";
			FormulaData b = CROSS(F2, L) ;b.Name = "b";
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b)  & TD > 0 ;Long.Name = "Long"; Long.SetAttrs("ColorGreen" );
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b)  & TD < 0 ;Short.Name = "Short"; Short.SetAttrs("ColorRed" );
			FormulaData Fill0 = FILLRGN((Long > 0) , 0, Long) ;Fill0.SetAttrs("Brush#50008000" );
			FormulaData Fill11 = FILLRGN((Short > 0) , 0, Short) ;Fill11.SetAttrs("Brush#50800000" );
			// Long is 0 or 1, so a cross of 0.5 marks the bar where Long switches on.
			FormulaData Event = CROSS(Long, 0.5) ;Event.Name = "Event";

			// Long and Short are not returned here, only the two fills and Event.
			return new FormulaPackage( new FormulaData[] { Fill0, Fill11, Event} );

        }
		
	    public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1_w_65CC_Short : FormulaBase
    {


		public double N;
		public double N2;


        public HK_PS_Fractal_Trading_System_1_w_65CC_Short()
        {
			AddParam("N", "63",  "2", "100", "" );
			AddParam("N2", "13",  "2", "100", "" );

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
			FormulaData TD = IF((SUM((C < MA(C,  65)), 5) > 4) , -1, IF((SUM((C > MA(C,  65)), 5) > 4) , 1, 0)); TD.Name = "TD" ;TD.SetAttrs("colorstick");
			FormulaData F1 = VALUEWHEN(REF(H,  2),   H < REF(H,  2)  & REF(H,  1) < REF(H,  2)  & REF(H,  3) < REF(H,  2)  & REF(H,  4) < REF(H,  2) ,  1); F1.Name = "F1"  ;
			FormulaData F2 = VALUEWHEN(REF(L,  2),   L > REF(L,  2)  & REF(L,  1) > REF(L,  2)  & REF(L,  3) > REF(L,  2)  & REF(L,  4) > REF(L,  2) ,  1); F2.Name = "F2"  ;
			FormulaData a = CROSS(H, F1) ;a.Name = "a";
			FormulaData b = CROSS(F2, L) ;b.Name = "b";
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b)  & TD > 0 ;Long.Name = "Long"; Long.SetAttrs("ColorGreen" );
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b)  & TD < 0 ;Short.Name = "Short"; Short.SetAttrs("ColorRed" );
			FormulaData Fill0 = FILLRGN((Long > 0) , 0, Long) ;Fill0.SetAttrs("Brush#50008000" );
			FormulaData Fill11 = FILLRGN((Short > 0) , 0, Short) ;Fill11.SetAttrs("Brush#50800000" );
			// Taken from Short instead of Long, so Event marks the bar where a short state begins.
			FormulaData Event = CROSS(Short, 0.5) ;Event.Name = "Event";

			return new FormulaPackage( new FormulaData[] { Fill0, Fill11, Event} );

        }
		
	    public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
