/*
 * Builds a five-cycle oscillator, OST, from price bars and returns only the series from CROSS(OST,
 * Signal). Close is placed within its 8, 13, 21, 34 and 55-bar H/L spans and smoothed (P0–P4).
 * Each result is rescaled within its own span of the same length (A0–A4). The five are then
 * blended, with more weight on the longer cycles, and scaled by 100.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	using JalveVel.Edge;

	[UserCategory(("HK"))]
	public class HK_Cycles_8_13_21_34_55_LANDANIX : FormulaBase {
		public HK_Cycles_8_13_21_34_55_LANDANIX() : base() {
		}


		public override FormulaPackage Run(IDataProvider DP) {
			// Assigned before any series is built, so C, H, L and everything derived from them
			// read this provider's bars.
			base.DataProvider = DP;
			
			// With C at 12, LLV(L, 8) at 10 and HHV(H, 8) at 14, the ratio is (12 - 10) / 4 = 0.5
			// before the 3-period EMA. When HHV is not above LLV, the IF divides by 1 instead of a
			// zero span. P1 to P4 repeat this over 13, 21, 34 and 55 bars.
			FormulaData P0 = (FormulaBase.EMA(((C - FormulaBase.LLV(L, 8)) / FormulaBase.IF(FormulaBase.HHV(H, 8) > FormulaBase.LLV(L, 8), FormulaBase.HHV(H, 8) - FormulaBase.LLV(L, 8), (FormulaData)1)), 3));
			P0.Name = "P0";
			FormulaData P1 = (FormulaBase.EMA(((C - FormulaBase.LLV(L, 13)) / FormulaBase.IF(FormulaBase.HHV(H, 13) > FormulaBase.LLV(L, 13), FormulaBase.HHV(H, 13) - FormulaBase.LLV(L, 13), (FormulaData)1)), 3));
			P1.Name = "P1";
			FormulaData P2 = (FormulaBase.EMA(((C - FormulaBase.LLV(L, 21)) / FormulaBase.IF(FormulaBase.HHV(H, 21) > FormulaBase.LLV(L, 21), FormulaBase.HHV(H, 21) - FormulaBase.LLV(L, 21), (FormulaData)1)), 3));
			P2.Name = "P2";
			FormulaData P3 = (FormulaBase.EMA(((C - FormulaBase.LLV(L, 34)) / FormulaBase.IF(FormulaBase.HHV(H, 34) > FormulaBase.LLV(L, 34), FormulaBase.HHV(H, 34) - FormulaBase.LLV(L, 34), (FormulaData)1)), 3));
			P3.Name = "P3";
			FormulaData P4 = (FormulaBase.EMA(((C - FormulaBase.LLV(L, 55)) / FormulaBase.IF(FormulaBase.HHV(H, 55) > FormulaBase.LLV(L, 55), FormulaBase.HHV(H, 55) - FormulaBase.LLV(L, 55), (FormulaData)1)), 3));
			P4.Name = "P4";
			// Rescales P0 against its own 8-bar HHV/LLV span, then smooths it with a 3-period EMA;
			// A1 to A4 reuse their P series' length.
			FormulaData A0 = (FormulaBase.EMA(((P0 - FormulaBase.LLV(P0, 8)) / (FormulaBase.HHV(P0, 8) - FormulaBase.LLV(P0, 8))), 3));
			A0.Name = "A0";
			FormulaData A1 = (FormulaBase.EMA(((P1 - FormulaBase.LLV(P1, 13)) / (FormulaBase.HHV(P1, 13) - FormulaBase.LLV(P1, 13))), 3));
			A1.Name = "A1";
			FormulaData A2 = (FormulaBase.EMA(((P2 - FormulaBase.LLV(P2, 21)) / (FormulaBase.HHV(P2, 21) - FormulaBase.LLV(P2, 21))), 3));
			A2.Name = "A2";
			FormulaData A3 = (FormulaBase.EMA(((P3 - FormulaBase.LLV(P3, 34)) / (FormulaBase.HHV(P3, 34) - FormulaBase.LLV(P3, 34))), 3));
			A3.Name = "A3";
			FormulaData A4 = (FormulaBase.EMA(((P4 - FormulaBase.LLV(P4, 55)) / (FormulaBase.HHV(P4, 55) - FormulaBase.LLV(P4, 55))), 3));
			A4.Name = "A4";
			// Weights 1 to 5 sum to 15, so this is a weighted average. If every A is 0.6, the sum
			// is 9 and 9 / 15 = 0.6; the two 2-bar MAs leave a constant unchanged, so OST is 60.
			FormulaData OST = ((FormulaBase.MA(FormulaBase.MA(((((A0 + A1 * 2) + A2 * 3) + A3 * 4) + A4 * 5) / 15, 2), 2) * 100));
			OST.Name = "OST";
			FormulaData Con1 = (OST >= 50);
			Con1.Name = "Con1";
			FormulaData Con2 = (OST < 50);
			Con2.Name = "Con2";
			FormulaData Con3 = (OST > FormulaBase.REF(OST, 1));
			Con3.Name = "Con3";
			FormulaData Con4 = (OST < FormulaBase.REF(OST, 1));
			Con4.Name = "Con4";
			FormulaData BullRise = (FormulaBase.IF(Con1&Con3, OST, 50));
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = (FormulaBase.IF(Con1&Con4, OST, 50));
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = (FormulaBase.IF(Con2&Con4, OST, 50));
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = (FormulaBase.IF(Con2&Con3, OST, 50));
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			// A 2-bar MA of OST: OST values of 40 then 60 give 50.
			FormulaData Signal = (FormulaBase.MA(OST, 2));
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			FormulaData UZ = (FormulaBase.MA(OST, 34) + 1.3185 * FormulaBase.STD(OST, 34));
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ = (FormulaBase.MA(OST, 34) - 1.3185 * FormulaBase.STD(OST, 34));
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			// OST is the first argument to CROSS; this is the only series packaged.
			FormulaData Event = (FormulaBase.CROSS(OST, Signal));
			Event.Name = "Event";

			return new FormulaPackage ( new FormulaData[] { Event }, "");
		}


		#region formula-ignore
/// <summary>
/// Matches the Name given to the returned series.
/// </summary>
public override string LongName {
	get { return "Event"; }
}

public override string Description {
	get { return ""; }
}

#endregion // formula-ignore
	}
}
