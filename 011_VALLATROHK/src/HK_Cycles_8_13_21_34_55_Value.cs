/*
 * Computes the same weighted five-cycle oscillator, OST, and its 2-bar moving average Signal from
 * price bars, and returns both for display. Each cycle length from 8 to 55 bars places close
 * within its H/L span, rescales that within its own span, and smooths the result.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	using JalveVel.Edge;

	[UserCategory(("HK"))]
	public class HK_Cycles_8_13_21_34_55_Value : FormulaBase {
		public HK_Cycles_8_13_21_34_55_Value() : base() {
		}


		public override FormulaPackage Run(IDataProvider DP) {
			// Must come before the series lines, which all read C, H and L from this provider.
			base.DataProvider = DP;
			
			// The IF falls back to a divisor of 1 when HHV(H, 8) is not above LLV(L, 8).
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
			// With every A at 0.5, the weighted sum is 7.5, 7.5 / 15 = 0.5, and OST is 50.
			FormulaData OST = ((FormulaBase.MA(FormulaBase.MA(((((A0 + A1 * 2) + A2 * 3) + A3 * 4) + A4 * 5) / 15, 2), 2) * 100));
			OST.Name = "OST";
			OST.SetAttrs("Width2,ColorGreen");
			// A 2-bar MA, so it trails OST by averaging the current and previous values.
			FormulaData Signal = (FormulaBase.MA(OST, 2));
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");

			// Order in the package is OST first, then Signal.
			return new FormulaPackage ( new FormulaData[] { OST, Signal }, "");
		}


		#region formula-ignore
public override string LongName {
	get { return "Cycles"; }
}

public override string Description {
	get { return ""; }
}

#endregion // formula-ignore
	}
}
