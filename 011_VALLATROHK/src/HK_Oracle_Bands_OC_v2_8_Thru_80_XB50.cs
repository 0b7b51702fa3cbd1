/*
 * Mirrors the XA50 variant with the opposite test. The ten 8-to-80 period flags, each MA of C
 * against MA of O, are summed times 10 into Total. Event is CROSSBELOW of Total against the fixed
 * level 50. Only Event is packaged, colored red where the XA50 variant uses green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_OC_v2_8_Thru_80_XB50 : FormulaBase
	{
        public HK_Oracle_Bands_OC_v2_8_Thru_80_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			// Each flag's name number differs from its period: A10 uses 16, A50 uses 80. Ties
			// count toward the 1 result because of the >=.
			var A5 = IF((MA(C, 8) >= MA(O, 8)), 1, 0);
			A5.Name = "A5";
			var A10 = IF((MA(C, 16) >= MA(O, 16)), 1, 0);
			A10.Name = "A10";
			var A15 = IF((MA(C, 24) >= MA(O, 24)), 1, 0);
			A15.Name = "A15";
			var A20 = IF((MA(C, 32) >= MA(O, 32)), 1, 0);
			A20.Name = "A20";
			var A25 = IF((MA(C, 40) >= MA(O, 40)), 1, 0);
			A25.Name = "A25";
			var A30 = IF((MA(C, 48) >= MA(O, 48)), 1, 0);
			A30.Name = "A30";
			var A35 = IF((MA(C, 56) >= MA(O, 56)), 1, 0);
			A35.Name = "A35";
			var A40 = IF((MA(C, 64) >= MA(O, 64)), 1, 0);
			A40.Name = "A40";
			var A45 = IF((MA(C, 72) >= MA(O, 72)), 1, 0);
			A45.Name = "A45";
			var A50 = IF((MA(C, 80) >= MA(O, 80)), 1, 0);
			A50.Name = "A50";

			// The sum of ten 1-or-0 flags times 10 places Total on 0, 10, up to 100. For example,
			// seven flags at 1 give 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// 50 matches five flags at 1, the midpoint of Total's range.
			var Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";

    }
}
