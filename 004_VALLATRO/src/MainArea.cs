/*
 * Draws C as a line named MAIN and fills the area under it with FILLAREA. Value text is hidden
 * both for the line and for the formula as a whole.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	public class MainArea:FormulaBase
	{
		public override string LongName
		{
			get{
				return "Main Area View";
			}
		}
		
		public override string Description
		{
			get {
				return "Displays a shaded area under the close prices of a stock.";
			}
		}

		public MainArea()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

            var main = C;
            main.Name = "MAIN";
            main.SetAttrs( "HighQuality" );
            // The fill is built from main itself, so it follows the same values, and it is listed
            // after main in the package.
            var fill = FILLAREA( main );
            fill.SetAttrs( "Brush#20808000" );

            SETTEXTVISIBLE( main, false );
            SETTEXTVISIBLE( false );

			return new FormulaPackage( new FormulaData[] { main, fill } );
		}
	}
}
