/*
 * Overlays on the main pane an average produced by the expression MA(P1)#WEEK1. Both the
 * Timeframes attribute and the TIMEFRAMES call in Run restrict it to timeframes matching >=D.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Native")]
    [Timeframes( Expression=">=D" )]
    [PanePlacement( Overlay=true )]
    public class WEEKLYMA:FormulaBase
    {       
        public double P1;
        
		public override string LongName
		{
			get{
				return "Weekly Moving Average";
			}
		} 
		
		public override string Description 
		{
			get {
				return "";
			}
		}

        public WEEKLYMA()
        {
            AddParam("P1","20","1","10000","",FormulaParamType.PInt);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			PANE( "MAIN" );
			TIMEFRAMES( ">=D" );
            // P1 appears in the expression as text, so renaming the field or the parameter means
            // editing this string as well.
            var ma = FML( "MA(P1)#WEEK1" );
            return new FormulaPackage( new FormulaData[]{ ma } );
        }
    }
}
