/*
 * Builds two smoothed lines from the bar's average of open, high, low and close. Each line runs
 * the price through six chained weighted moving averages, one chain with length 8 and one with
 * length 13. It then combines the last four stages of each chain with the same fixed coefficients
 * and returns both lines.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Tilson_Wilders_T8_T13 : FormulaBase
	{
		public HK_Tilson_Wilders_T8_T13()
		{
		}

		override public FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
		
			FormulaData A1 = (O + H + L + C) / 4;
			A1.Name = "A1";
		
			// Each stage smooths the stage before it, so e6 has passed through six WMAs of length
			// 8; e1 and e2 only feed later stages.
			FormulaData e1 = WMA(A1,8);
			e1.Name = "e1";
		
			FormulaData e2 = WMA(e1,8);
			e2.Name = "e2";
		
			FormulaData e3 = WMA(e2,8);
			e3.Name = "e3";
		
			FormulaData e4 = WMA(e3,8);
			e4.Name = "e4";
		
			FormulaData e5 = WMA(e4,8);
			e5.Name = "e5";
		
			FormulaData e6 = WMA(e5,8);
			e6.Name = "e6";
		
			FormulaData e1a = WMA(A1,13);
			e1a.Name = "e1a";
		
			FormulaData e2a = WMA(e1a,13);
			e2a.Name = "e2a";
		
			FormulaData e3a = WMA(e2a,13);
			e3a.Name = "e3a";
		
			FormulaData e4a = WMA(e3a,13);
			e4a.Name = "e4a";
		
			FormulaData e5a = WMA(e4a,13);
			e5a.Name = "e5a";
		
			FormulaData e6a = WMA(e5a,13);
			e6a.Name = "e6a";
		
			// The four coefficients sum to exactly 1. Once the averages have filled, a constant
			// price therefore yields that same constant in T3 and T5.
			FormulaData c1 = -0.236029032;
			c1.Name = "c1";
		
			FormulaData c2 = 1.853859096;
			c2.Name = "c2";
		
			FormulaData c3 = -4.853631096;
			c3.Name = "c3";
		
			FormulaData c4 = 4.235801032;
			c4.Name = "c4";
		
			// T5 weights the 13-length chain and T3 weights the 8-length chain with the same
			// c1–c4.
			FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
			T5.Name = "T5";
			T5.SetAttrs("Width2,ColorRed");
		
			FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
			T3.Name = "T3";
			T3.SetAttrs("Width2,ColorGreen");
		
		
			return new FormulaPackage(new FormulaData[] {
			T5,
			T3
			}, "" );
		}


		override public string LongName
		{
			get
			{
				return "T8_T13";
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
