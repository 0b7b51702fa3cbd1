/*
 * Builds a ten-bar range switch. D17 and D18 each take either the lowest L or the highest H over
 * the current bar and its nine REF offsets, depending on whether C broke the previous bar's
 * extreme. The bars where C crosses these levels feed two opposing BARSSINCE comparisons. Those
 * are returned as green and red lines, each with a matching shaded fill.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_PS_10_Day_Range_Switch : FormulaBase {
		public override JalveVel.Edge.Scripting.FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;

			// When C is above the prior bar's ten-value high, D17 takes the ten-value low;
			// otherwise it holds the ten-value high.
			var D17 = IF(C>REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))));
			D17.Name = "D17";
			// This mirrors D17: when C is below the prior ten-value low it takes the high,
			// otherwise the low.
			var D18 = IF(C<REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))));
			D18.Name = "D18";
			var A10 = CROSS(C, D17);
			A10.Name = "A10";
			var B10 = CROSS(D18, C);
			B10.Name = "B10";
			// For example, BARSSINCE(A10) of 3 against BARSSINCE(B10) of 7 makes Long10 true and
			// Short10 false, and equal counts leave both false.
			var Long10 = BARSSINCE(A10)<BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10)>BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			var Fill11 = FILLRGN(Long10>0, 0, Long10);
			Fill11.SetAttrs("Brush#50008000");
			var Fill12 = FILLRGN(Short10>0, 0, Short10);
			Fill12.SetAttrs("Brush#50800000");

			return new FormulaPackage(new FormulaData[]{Long10, Short10, Fill11, Fill12}, "");
		}

		public HK_PS_10_Day_Range_Switch()
		{
		}
		public override string LongName {
			get {
				return "System";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
