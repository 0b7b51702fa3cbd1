/*
 * Turns the same double-smoothed midpoint EMAs into a ratio oscillator around 1, shading the area
 * above 1 in one colour and below it in another. Only Osc and its two fills are output, so MA1 and
 * MA1A are not drawn.
 */
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	#region Indicator: HK_Smoothed_EMA_Osc
	[UserCategory("HK")]
	public class HK_Smoothed_EMA_Osc : FormulaBase
	{
		#region Input Variables
		public double N1;
		public double N2;
		#endregion


		public HK_Smoothed_EMA_Osc()
		{
			// Define INPUT
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
			AddParam("N2", "5", "0", "100", "", FormulaParamType.Integer);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assign data provider
			DataProvider = DP;

			FormulaData MA1 = EMA((OPEN + CLOSE) /2 ,N1);
			MA1.Name = "MA1";
			MA1.SetAttrs("Width2,ColorBlue");
			FormulaData MA1A = EMA(MA1, N2);
			MA1A.Name = "MA1A";
			MA1A.SetAttrs("width2,ColorRed");
			
			// Osc is MA1 divided by MA1A, so MA1 101 over MA1A 100 gives 1.01, above the line;
			// equal averages give exactly 1, which matches neither fill condition.
			FormulaData Osc = MA1/MA1A;
			Osc.Name = "Osc";
			Osc.SetAttrs("width2,ColorBlue");
			
			// The constant 1 acts as the baseline that each fill spans to from Osc.
			FormulaData FILLA = FILLRGN(Osc > 1,Osc, 1);
			FILLA.SetAttrs("Brush#400000FF");
			FormulaData FILLB = FILLRGN(Osc < 1,Osc, 1);
			FILLB.SetAttrs("Brush#40FF0000");
			
			
			
			
			return new FormulaPackage(new FormulaData[]
			{
				Osc, FILLA, FILLB
				
			},"");
		}
		public override string LongName { get { return "MA"; } }
		public override string Description { get { return ""; } }
	}
	#endregion
	
}
