/*
 * Subtracts this chart's C from the C of the symbol named in SYMBOL2 and returns the difference as
 * DC.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	public class Diff:FormulaBase
	{
		public string SYMBOL2 = "";  
		
		public Diff()
		{
			AddParam( "Symbol2", "INTL", "0", "0", "", FormulaParamType.PString );
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// The result is positive when the other symbol's value is higher: 52 against 50 gives
			// 2, and 48 against 50 gives -2.
			var DC = ( FML( SYMBOL2, "C" ) - C );
			DC.Name = "DC";
			return new FormulaPackage( new FormulaData[]{ DC } );
		}	
		
		public override string LongName
		{
			get{
				return "Difference";
			}
		} 
		
		public override string Description 
		{
			get {
				return "Difference between the Close price and the Close price of an arbitrary symbol";
			}
		}
		
	}
}
