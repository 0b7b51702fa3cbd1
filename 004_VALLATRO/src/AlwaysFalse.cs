/*
 * Builds a constant series of 0 for every bar and returns it as the only output, named event. It
 * registers no parameters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Native")]
	public class AlwaysFalse:FormulaBase
	{
		public override string LongName
		{
			get{
				return "Produces a zero value for every bar";
			}
		}
		
		public override string Description
		{
			get {
				return "";
			}
		}

		public AlwaysFalse()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var zero = SERIES( 0 );
			// AlwaysTrue gives its constant series this same output name.
			zero.Name = "event";
			return new FormulaPackage( new FormulaData[]{zero} );
		}

	}
}
