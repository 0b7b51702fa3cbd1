/*
 * Defines a formula class that registers three named parameters when constructed and keeps three
 * public double fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO
{
	namespace LANDERA
	{
		[UserCategoryAttribute("LANDERA")]
		public partial class HK_5_MA_Buttered_Rank_10_X_Market_Strength : FormulaBase
		{
			public double BL;
			public double INC;
			public double LB;

			/// <summary>
			/// Each new instance registers the same three parameters, each with three numeric
			/// strings and an empty last argument.
			/// </summary>
			public HK_5_MA_Buttered_Rank_10_X_Market_Strength()
			{
				AddParam("BL", "3", "2", "100", "");
				AddParam("Inc", "3", "2", "20", "");
				AddParam("LB", "0", "0", "10", "");
			}
		}
	}
}
