/*
 * Builds a constant series of 1 for every bar and returns it as the only output, named event. It
 * registers no parameters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Native")]
	public class AlwaysTrue:FormulaBase
	{
		public override string LongName
		{
			get{
				return "Produces a 1 value for every bar";
			}
		}
		
		public override string Description
		{
			get {
				return "";
			}			
		}
		
		public AlwaysTrue()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var one = SERIES( 1 );
			// AlwaysFalse gives its constant series this same output name.
			one.Name = "event";
			return new FormulaPackage( new FormulaData[]{one} );
		}

	}
}
