/*
 * Uses the same eight-bar breakout switch as the long and short indicator, but returns only the
 * long state and a one-bar event on the bar where that state switches on.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_PS_8_Day_Range_Switch_Long : FormulaBase
    {
        #region Constructor

        public HK_PS_8_Day_Range_Switch_Long()
		{
		}
        
		#endregion

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData D13 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), 1),
				(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))),
				(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))));
			D13.Name = "D13";

			FormulaData D14 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))), 1),
				(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))),
				(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))));
			D14.Name = "D14";

			FormulaData A8 = CROSS(C, D13);
			A8.Name = "A8";

			FormulaData B8 = CROSS(D14, C);
			B8.Name = "B8";

			// This is true while the latest upward cross of the close over D13 is more recent than
			// the latest cross of D14 above the close. Equal counts leave it false.
			FormulaData Long8 = (BARSSINCE(A8) < BARSSINCE(B8));
			Long8.Name = "Long8";
			Long8.SetAttrs("ColorGreen");

			// Long8 holds only 0 or 1, so crossing 0.5 fires just on the bar where it rises from 0
			// to 1. For example, Long8 values 0, 1, 1 give an event only on the second bar.
			FormulaData Event = CROSS(Long8, 0.5);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{ Long8, Event }, "");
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
				return @"";
			}
		}
	}
}
