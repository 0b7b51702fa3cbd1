/*
 * Plots a double-smoothed price line: MA1 is an N1-period EMA of each bar's open-close midpoint,
 * and MA1A is an N2-period EMA of MA1, with the band between them shaded by whichever is higher.
 */
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	#region Indicator: HK_Smoothed_EMA
	[UserCategory("HK")]
	public class HK_Smoothed_EMA : FormulaBase
	{
		#region Input Variables
		public double N1;
		public double N2;
		#endregion


		public HK_Smoothed_EMA()
		{
			// Define INPUT
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
			AddParam("N2", "5", "0", "100", "", FormulaParamType.Integer);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assign data provider
			DataProvider = DP;

			// The input is the midpoint of each bar's body, so open 10 with close 12 and open 12
			// with close 10 both feed in 11.
			FormulaData MA1 = EMA((OPEN + CLOSE) /2 ,N1);
			MA1.Name = "MA1";
			MA1.SetAttrs("Width2,ColorBlue");
			// MA1A smooths MA1 itself rather than price, so it trails MA1 and crosses it when the
			// midpoint trend turns.
			FormulaData MA1A = EMA(MA1, N2);
			MA1A.Name = "MA1A";
			MA1A.SetAttrs("width2,ColorRed");
			// Mirrored conditions give one shade while MA1 leads and the other while MA1A leads.
			FormulaData FILLA = FILLRGN(MA1 > MA1A,MA1, MA1A);
			FILLA.SetAttrs("Brush#400000FF");
			FormulaData FILLB = FILLRGN(MA1A > MA1,MA1A, MA1);
			FILLB.SetAttrs("Brush#40FF0000");
			
			
			
			
			return new FormulaPackage(new FormulaData[]
			{
				MA1,MA1A, FILLA, FILLB
				
			},"");
		}
		public override string LongName { get { return "MA"; } }
		public override string Description { get { return ""; } }
	}
	#endregion
	
}
