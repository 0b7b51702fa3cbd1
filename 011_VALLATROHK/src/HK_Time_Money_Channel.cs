/*
 * Plots a simple moving average of the close over PERIOD bars, together with three bands above it
 * and three below at fixed percentages.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Time_Money_Channel : FormulaBase
	{
		public double PERIOD;
	
		public HK_Time_Money_Channel()
		{
			AddParam("Period","25","5","100","",FormulaParamType.INTEGER);
		}

		override public FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
		
			// All six bands scale this average, so they lag by the same amount it does.
			FormulaData Arm = MA(C,PERIOD);
			Arm.Name = "Arm";
			Arm.SetAttrs("Width2,ColorBlack");
		
			// The bands sit at 5%, 10% and 15% above and below the average. For example, an
			// average of 100 gives lines at 105, 110 and 115 and at 95, 90 and 85.
			FormulaData LP1 = 1.05 * Arm;
			LP1.Name = "LP1";
			LP1.SetAttrs("ColorGreen");
		
			FormulaData LP2 = 1.1 * Arm;
			LP2.Name = "LP2";
			LP2.SetAttrs("ColorRed");
		
			FormulaData LP3 = 1.15 * Arm;
			LP3.Name = "LP3";
			LP3.SetAttrs("ColorBlue");
		
			FormulaData LM1 = 0.95 * Arm;
			LM1.Name = "LM1";
			LM1.SetAttrs("ColorGreen");
		
			FormulaData LM2 = 0.9 * Arm;
			LM2.Name = "LM2";
			LM2.SetAttrs("ColorRed");
		
			FormulaData LM3 = 0.85 * Arm;
			LM3.Name = "LM3";
			LM3.SetAttrs("ColorBlue");
		
		
			return new FormulaPackage(new FormulaData[] {
			Arm,
			LP1,
			LP2,
			LP3,
			LM1,
			LM2,
			LM3
			}, "" );
		}


		override public string LongName
		{
			get
			{
				return "";
			}
		}

		override public string Description
		{
			get
			{ 
		 		return ""; 
		 	}
		}
	}
}
