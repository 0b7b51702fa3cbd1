/*
 * Shows only the -DI line of the DMI formula in a separate pane, computed with the current N and
 * renamed DIMinus.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Directional Movement Index")]
	[PanePlacement( Overlay=false )]
	public class DIMinus:FormulaBase
	{
		public double N;
		
		public override string LongName
		{
			get{
				return "-DI";
			}
		} 
		
		public override string Description 
		{
			get {
				return "The Negative Directional Indicator measures the force of the down moves over a set number of bars";
			}
		}
		
		public DIMinus()
		{
			AddParam( "N", "14", "1", "100", "", FormulaParamType.PInt );
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			DataProvider = DP;
			PANE( "SUB" );
						
			// The bracketed -DI matches the name set by SETNAME on minusDi in DMI.Run.
			var v = FML( DP, "DMI(N)[-DI]" );
            v.Name = "DIMinus";
			return  new FormulaPackage( new FormulaData[]{ v } );
		} 
		
	}
}
