/*
 * Flags the first bar on which a five-window oscillator enters a falling state below 50. It builds
 * the same close-in-range ratios as the nine-window formula, but only for 3, 5, 8, 13 and 21 bars.
 * It blends them with weights 1 to 5 into a 0–100 OST and turns the zone and direction tests into
 * 1/0 series. Only Event is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// 资金流动原理
	///主增短减副
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_3_5_8_13_21_BearFall : FormulaBase
	{
		public HK_Cycles_3_5_8_13_21_BearFall()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

			var P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
			P0.Name = "P0";

			var P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
			P1.Name = "P1";

			var P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
			P2.Name = "P2";

			var P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
			P3.Name = "P3";

			var P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
			P4.Name = "P4";

			var A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3);
			A0.Name = "A0";

			var A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3);
			A1.Name = "A1";

			var A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3);
			A2.Name = "A2";

			var A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3);
			A3.Name = "A3";

			var A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3);
			A4.Name = "A4";

			// The weights 1 to 5 sum to 15, so dividing by 15 keeps OST on a 0–100 scale: all An
			// at 1 give 15/15, which times 100 is 100.
			var OST = MA(MA((A0 + 2 * A1 + 3 * A2 + 4 * A3 + 5 * A4 ) / 15, 2), 2) * 100;
			OST.Name = "OST";

			FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
			FormulaData Con2 = OST < 50; Con2.Name = "Con2";
			FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

			var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			// BearFall is 1 only when OST is below 50 and lower than on the previous bar;
			// otherwise it is 0.
			var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
			var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
			var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
			var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

			// Crossing 0.5 picks out the bar where BearFall switches from 0 to 1, so a run of
			// falling bars below 50 gives one event, at its start.
			var Event = CROSS(BearFall, 0.5); Event.Name = "Event";

			return new FormulaPackage( new[] {Event }, "");
		}

		public override string LongName => "Event";

		public override string Description => "";
	}
}
