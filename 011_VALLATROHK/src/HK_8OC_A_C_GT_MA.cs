/*
 * Scores each bar from two N-period averages, M8O of opens and M8C of closes, and plots the score
 * with shaded bands at its extremes and reference lines at 1 and -1. Con1 and Con2 each contribute
 * 1 or -1, so their sum Sys is always -2, 0 or 2.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_8OC_A_C_GT_MA
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8OC_A_C_GT_MA : FormulaBase
	{
		public double N;
		
		public HK_8OC_A_C_GT_MA()
		{
			AddParam("N", "8", "0", "100","",FormulaParamType.ePeriod);
		}

		//must override
		public override FormulaPackage Run(IDataProvider DP)
		{			
			//must be always set at the beginning of each run
			DataProvider = DP;			

			FormulaData M8O = MA(OPEN, N);
			M8O.Name = "M8O"; 
			
			FormulaData M8C = MA(CLOSE, N);
			M8C.Name = "M8C";
			
			FormulaData C_A_C = IF(CLOSE > MAX(M8O, M8C), 1, -1);
			C_A_C.Name = "Con1";
						
			FormulaData M8C_GT_M8O = IF(M8C > M8O, 1, -1);
			M8C_GT_M8O.Name = "Con2";
			
			// Example: a close above both averages (Con1 = 1) while M8C is below M8O (Con2 = -1)
			// gives Sys = 0.
			FormulaData System = C_A_C + M8C_GT_M8O;
			System.Name = "Sys"; System.SetAttrs("Width2,ColorBlue");
			
			// Drawn only on bars where both conditions are 1; T2 covers bars where both are -1.
			FormulaData T1 = FILLRGN(System == 2, 2, 0);
			T1.SetAttrs("ExtendLR,Brush#70008000");
			
			FormulaData T2 = FILLRGN(System == -2, -2, 0);
			T2.SetAttrs("ExtendLR,Brush#70800000");
			
			FormulaData P1 = 1;
			P1.Name = "P1"; P1.SetAttrs("Width2,ColorBlack");
			
			FormulaData M1 = -1;
			M1.Name = "M1"; M1.SetAttrs("Width2,ColorBlack");
			
			return new FormulaPackage(new FormulaData[]{System,T1,T2,P1,M1});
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
}
