/*
 * Flags trend direction on price bars by combining a five-bar test against the 105-bar moving
 * average of close with crosses of a ten-bar high/low channel, then returns Long and Short flags
 * plus three shaded fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_10_Day_Range_Switch_w_105CC : FormulaBase
	{
		public HK_PS_10_Day_Range_Switch_w_105CC()
		{
		}
 		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Each comparison yields 1 or 0, so a five-bar sum above 4 means all five closes sit
			// on one side: five below gives -1, five above gives 1, and a mixed run gives 0.
			var TD = IF(SUM((C<MA(C,105d)), 5d) > 4d, -1d, IF(SUM((C>MA(C,105d)), 5d) > 4d, 1d, 0d));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			// The nested MAX/MIN span the current and nine prior bars; when close beats the
			// previous bar's ten-bar high, the level switches to the ten-bar low.
			var D17 = IF(C>REF(MAX(H, MAX(REF(H,1d), MAX(REF(H,2d), MAX(REF(H,3d), MAX(REF(H,4d), MAX(REF(H,5d), MAX(REF(H,6d), MAX(REF(H,7d), MAX(REF(H,8d), REF(H,9d)))))))))), 1d), MIN(L, MIN(REF(L,1d), MIN(REF(L,2d), MIN(REF(L,3d), MIN(REF(L,4d), MIN(REF(L,5d), MIN(REF(L,6d), MIN(REF(L,7d), MIN(REF(L,8d), REF(L,9d)))))))))), MAX(H, MAX(REF(H,1d), MAX(REF(H,2d), MAX(REF(H,3d), MAX(REF(H,4d), MAX(REF(H,5d), MAX(REF(H,6d), MAX(REF(H,7d), MAX(REF(H,8d), REF(H,9d)))))))))));
			D17.Name = "D17";
			var D18 = IF(C<REF(MIN(L, MIN(REF(L,1d), MIN(REF(L,2d), MIN(REF(L,3d), MIN(REF(L,4d), MIN(REF(L,5d), MIN(REF(L,6d), MIN(REF(L,7d), MIN(REF(L,8d), REF(L,9d)))))))))), 1d), MAX(H, MAX(REF(H,1d), MAX(REF(H,2d), MAX(REF(H,3d), MAX(REF(H,4d), MAX(REF(H,5d), MAX(REF(H,6d), MAX(REF(H,7d), MAX(REF(H,8d), REF(H,9d)))))))))), MIN(L, MIN(REF(L,1d), MIN(REF(L,2d), MIN(REF(L,3d), MIN(REF(L,4d), MIN(REF(L,5d), MIN(REF(L,6d), MIN(REF(L,7d), MIN(REF(L,8d), REF(L,9d)))))))))));
			D18.Name = "D18";
			var A10 = CROSS(C, D17);
			A10.Name = "A10";
			var B10 = CROSS(D18, C);
			B10.Name = "B10";
			// Long needs the latest upward cross to be more recent than the latest downward cross,
			// with TD at 1.
			var Long = ((BARSSINCE(A10) < BARSSINCE(B10)) & (TD > 0d));
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			var Short = ((BARSSINCE(A10) > BARSSINCE(B10)) & (TD < 0d));
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			var M1 = FILLRGN((Long > 0d), 0d, Long);
			M1.SetAttrs("Brush#50008000");
			var M2 = FILLRGN((Short > 0d), 0d, Short);
			M2.SetAttrs("Brush#50800000");
			var 過渡期降階 = FILLRGN(((Long == 0d) & (Short == 0d)), 0d, 1d);
			過渡期降階.SetAttrs("Brush#501E90FF");
			return new FormulaPackage(new[] { Long, Short, M1, M2, 過渡期降階 }, "");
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
