/*
 * Builds a single event series from ten flags, each comparing MA of C with MA of O over one shared
 * period, using periods 7, 14 and so on up to 70. The flags are summed and scaled into Total,
 * TotalA is MA of Total over 3, and Event is CROSSBELOW of Total against TotalA. Only Event goes
 * into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_OC_v2_7_Thru_70_XBS : FormulaBase
	{
        public HK_Oracle_Bands_OC_v2_7_Thru_70_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			// The number in each name is not the period. A5 uses 7 and A50 uses 70. Because of the
			// >=, a tie between the two sides takes the IF's 1 result.
			var A5 = IF((MA(C, 7) >= MA(O, 7)), 1, 0);
			A5.Name = "A5";
			var A10 = IF((MA(C, 14) >= MA(O, 14)), 1, 0);
			A10.Name = "A10";
			var A15 = IF((MA(C, 21) >= MA(O, 21)), 1, 0);
			A15.Name = "A15";
			var A20 = IF((MA(C, 28) >= MA(O, 28)), 1, 0);
			A20.Name = "A20";
			var A25 = IF((MA(C, 35) >= MA(O, 35)), 1, 0);
			A25.Name = "A25";
			var A30 = IF((MA(C, 42) >= MA(O, 42)), 1, 0);
			A30.Name = "A30";
			var A35 = IF((MA(C, 49) >= MA(O, 49)), 1, 0);
			A35.Name = "A35";
			var A40 = IF((MA(C, 56) >= MA(O, 56)), 1, 0);
			A40.Name = "A40";
			var A45 = IF((MA(C, 63) >= MA(O, 63)), 1, 0);
			A45.Name = "A45";
			var A50 = IF((MA(C, 70) >= MA(O, 70)), 1, 0);
			A50.Name = "A50";

			// With ten 1-or-0 flags scaled by 10, Total moves from 0 to 100 in steps of 10. For
			// example, six flags at 1 give 60.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			var Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";

    }
}
