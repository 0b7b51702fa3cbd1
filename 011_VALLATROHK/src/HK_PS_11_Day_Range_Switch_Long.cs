/*
 * Computes the same Long11 state as HK_PS_11_Day_Range_Switch and adds a one-bar Event series that
 * marks where that state switches on. Both series are returned.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_11_Day_Range_Switch_Long : FormulaBase
	{
		public HK_PS_11_Day_Range_Switch_Long()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			#region Init Calc

			DataProvider = DP;
			
			#endregion Init Calc
			
			#region Formula Calc
			
			// D19, D20, A11 and B11 are the eleven-bar breakout levels and the close's crossings
			// through them, computed exactly as in HK_PS_11_Day_Range_Switch.
			FormulaData D19 = IF(C>REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))));
			D19.Name = "D19";
			FormulaData D20 = IF(C<REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))));
			D20.Name = "D20";
			FormulaData A11 = CROSS(C, D19);
			A11.Name = "A11";
			FormulaData B11 = CROSS(D20, C);
			B11.Name = "B11";
			// True while the latest crossing is A11 rather than B11; tied bar counts give false.
			FormulaData Long11 = BARSSINCE(A11) < BARSSINCE(B11);
			Long11.Name = "Long11";
			Long11.SetAttrs("ColorGreen");
			// Long11 moves between 0 and 1, so crossing 0.5 marks the bar where it goes from 0 to
			// 1. For example, the series 0,0,1,1 gives an Event on the third bar.
			FormulaData Event = CROSS(Long11, 0.5);
			Event.Name = "Event";
			
			#endregion Formula Calc
			
			return new FormulaPackage(new FormulaData[] {
            	Long11,
            	Event},
            	"");
		}

        public override string LongName
        {
            get 
            {
                return "Event";
            }
        }

        public override string Description
        {
            get 
            {
                return "";
            }
        }
	}
}
