/*
 * Marks an eight-bar breakout state. Each close is compared with eight-bar high and low levels,
 * and crossing those levels gives a long or a short trigger. Whichever trigger happened more
 * recently sets the state. Run returns the long and short states and a shaded region under each.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_PS_8_Day_Range_Switch : FormulaBase
    {
        #region Constructor

        public HK_PS_8_Day_Range_Switch()
		{
		}
        
		#endregion

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// When the close beats the previous bar's eight-bar highest high, D13 is the eight-bar
			// lowest low. Otherwise it is the eight-bar highest high, so the close crossing up
			// through it marks an upside breakout.
			FormulaData D13 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), 1),
				(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))),
				(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))));
			D13.Name = "D13";

			// This mirrors D13: it gives the highest high after a close below the previous lowest
			// low, and the lowest low otherwise.
			FormulaData D14 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))), 1),
				(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))),
				(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))));
			D14.Name = "D14";

			FormulaData A8 = CROSS(C, D13);
			A8.Name = "A8";

			FormulaData B8 = CROSS(D14, C);
			B8.Name = "B8";

			// If A8 was two bars ago and B8 five bars ago, Long8 is true. When both counts are
			// equal, neither state is set.
			FormulaData Long8 = (BARSSINCE(A8) < BARSSINCE(B8));
			Long8.Name = "Long8";
			Long8.SetAttrs("ColorGreen");

			FormulaData Short8 = (BARSSINCE(A8) > BARSSINCE(B8));
			Short8.Name = "Short8";
			Short8.SetAttrs("ColorRed");

			FormulaData LongRange = FILLRGN((Long8 > 0), 0, Long8);
			LongRange.SetAttrs("Brush#50008000");

			FormulaData ShortRange = FILLRGN((Short8 > 0), 0, Short8);
			ShortRange.SetAttrs("Brush#50800000");

			return new FormulaPackage(new FormulaData[]{ Long8, Short8, LongRange, ShortRange }, "");
		}
		public override string LongName
		{
			get
			{
				return "System";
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
