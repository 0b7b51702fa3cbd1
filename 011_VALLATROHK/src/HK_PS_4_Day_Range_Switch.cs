/*
 * Shades long and short regions from a range switch with no trend filter. D1 and D2 use the
 * highest high and lowest low of the current and three prior bars. The side whose crossing
 * happened more recently is the one that is set.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_4_Day_Range_Switch : FormulaBase
	{

		public HK_PS_4_Day_Range_Switch() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H, 3), MAX(REF(H, 1), REF(H, 2)))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3)))));
			D1.Name = "D1";

			FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3)))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))));
			D2.Name = "D2";

			FormulaData a = CROSS(C, D1);
			a.Name = "a";

			FormulaData b = CROSS(D2, C);
			b.Name = "b";

			FormulaData Long = BARSSINCE(a) < BARSSINCE(b);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

			FormulaData Short = BARSSINCE(a) > BARSSINCE(b);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

			FormulaData FILL = FILLRGN(Long > 0, 0, Long);
			FILL.SetAttrs("Brush#50008000");

			FormulaData FILL1 = FILLRGN(Short > 0, 0, Short);
			FILL1.SetAttrs("Brush#50800000");

			// Long and Short are returned alongside their fills, so they are plotted as well.
			return new FormulaPackage(new FormulaData[4] { Long, Short, FILL, FILL1 }, "");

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
				return "";
			}

		}


	}
}
