/*
 * Ranks weighted averages of the bar midpoint over 5, 13 and 34 periods into a score from -2 to 2.
 * It returns only a flag for one transition of that score.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Profitunity_3_MA_Rank_Rising_M1 : FormulaBase {
		public override JalveVel.Edge.Scripting.FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;

			var A1 = WMA((H+L)/2, 5);
			A1.Name = "A1";
			A1.SetAttrs("ColorGreen");
			var A2 = WMA((H+L)/2, 13);
			A2.Name = "A2";
			A2.SetAttrs("ColorRed");
			var A3 = WMA((H+L)/2, 34);
			A3.Name = "A3";
			A3.SetAttrs("ColorBlue");
			var P2 = IF(A1>A2 & A2>A3, 2, 0);
			P2.Name = "P2";
			var P1 = IF(A1>A3 & A3>A2 | A2>A1 & A1>A3, 1, 0);
			P1.Name = "P1";
			var M1 = IF(A2>A3 & A3>A1 | A3>A1 & A1>A2, -1, 0);
			M1.Name = "M1";
			var M2 = IF(A3>A2 & A2>A1, -2, 0);
			M2.Name = "M2";
			var Total = P2+P1+M2+M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			// Total never falls below -2, so REF(Total, 1)<-1 means the prior bar was exactly -2.
			// The flag therefore marks the step from -2 up to -1.
			var Event = Total==-1 & REF(Total, 1)<-1;
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		public HK_Profitunity_3_MA_Rank_Rising_M1()
		{
		}
		public override string LongName {
			get {
				return "Event";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
