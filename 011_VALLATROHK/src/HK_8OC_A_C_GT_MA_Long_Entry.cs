/*
 * Recomputes the Sys score of HK_8OC_A_C_GT_MA from N-period averages of opens and closes, and
 * returns only the event of Sys crossing above 1.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_8OC_A_C_GT_MA_Long_Entry
	/// </summary>
	
	[JalveVel.Edge.UserCategory("HK")]
	
	public class HK_8OC_A_C_GT_MA_Long_Entry : FormulaBase
	{
		public double N;
		
		public HK_8OC_A_C_GT_MA_Long_Entry()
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
			
			FormulaData System = C_A_C + M8C_GT_M8O;
			System.Name = "Sys"; System.SetAttrs("Width2,ColorBlue");
			
			// Sys takes only the values -2, 0 and 2, so the only way to pass above 1 is a move
			// from 0 or -2 up to 2, when both conditions have turned 1.
			FormulaData Event = CROSSABOVE(System,1);
			Event.Name = "Event";Event.SetAttrs("width2,ColorGreen");
			
			return new FormulaPackage(new FormulaData[]{Event});
		}
		
		public override string LongName
		{
			get { return "Event"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
}
