/*
 * Fetches the STOCK series for the symbol in STOCKCODE through FML and labels the output with that
 * symbol. LongName and Description both return empty text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	public class FixedSymbol:FormulaBase
	{
		public string STOCKCODE = "";
		public FixedSymbol()
		{
			AddParam( "StockCode", "SPY", "0", "0", "", FormulaParamType.PSymbol );
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;
			
			// The expression requests the whole STOCK series, whereas Compare and Diff request
			// only C.
			var stkCopy = FML( STOCKCODE, "STOCK" );
			
			SETNAME( STOCKCODE );
			
			return new FormulaPackage( new FormulaData[]{ stkCopy } );
		}
		
		public override string LongName
		{
			get{
				return "";
			}
		} 
		
		public override string Description 
		{
			get {
				return "";
			}
		}		
	}
}
