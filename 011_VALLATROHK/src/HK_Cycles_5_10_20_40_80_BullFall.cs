/*
 * Turns price bars into a 0–100 cycle oscillator and emits one event series marking bars where
 * that oscillator, at or above 50, begins to fall. Each of five lookbacks (5, 10, 20, 40, 80)
 * yields a P series from the close and an A series from that P, and OST blends the five A values.
 * Every other named series is derived from OST, but only Event is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Cycles_5_10_20_40_80_BullFall : FormulaBase
	{
		
		public HK_Cycles_5_10_20_40_80_BullFall()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// Stochastic of close within the 5-bar high-low range, smoothed by a 3-bar EMA;
			// roughly 0 at the range low and 1 at the high. A flat range makes the divisor zero, so 1 is used instead.
			FormulaData p0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
			p0.Name = "P0";
			FormulaData p1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3);
			p1.Name = "P1";
			FormulaData p2 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3);
			p2.Name = "P2";
			FormulaData p3 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3);
			p3.Name = "P3";
			FormulaData p4 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3);
			p4.Name = "P4";
			// Rescales P0 by its own 5-bar low and high so A0 again lies between 0 and 1. A1 to A4
			// repeat this with the lookback of their P.
			FormulaData a0 = EMA((p0 - LLV(p0, 5)) / (HHV(p0, 5) - LLV(p0, 5)), 3);
			a0.Name = "A0";
			FormulaData a1 = EMA((p1 - LLV(p1, 10)) / (HHV(p1, 10) - LLV(p1, 10)), 3);
			a1.Name = "A1";
			FormulaData a2 = EMA((p2 - LLV(p2, 20)) / (HHV(p2, 20) - LLV(p2, 20)), 3);
			a2.Name = "A2";
			FormulaData a3 = EMA((p3 - LLV(p3, 40)) / (HHV(p3, 40) - LLV(p3, 40)), 3);
			a3.Name = "A3";
			FormulaData a4 = EMA((p4 - LLV(p4, 80)) / (HHV(p4, 80) - LLV(p4, 80)), 3);
			a4.Name = "A4";
			// The weights 1 to 5 total 15, so all A at 1 gives 15/15 × 100 = 100 and all A at 0
			// gives 0. Longer cycles count more.
			FormulaData ost = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5) / 15, 2), 2) * 100;
			ost.Name = "OST";
			FormulaData con1 = ost >= 50;
			con1.Name = "Con1";
			FormulaData con2 = ost < 50;
			con2.Name = "Con2";
			FormulaData con3 = ost > REF(ost, 1);
			con3.Name = "Con3";
			FormulaData con4 = ost < REF(ost, 1);
			con4.Name = "Con4";
			FormulaData bullRise = IF(con1 & con3, 1, 0);
			bullRise.Name = "BullRise";
			bullRise.SetAttrs("ColorLime");
			// Con1 and Con4 both hold only when OST is at least 50 and below the previous bar. An
			// unchanged OST leaves every regime flag at 0.
			FormulaData bullFall = IF(con1 & con4, 1, 0);
			bullFall.Name = "BullFall";
			bullFall.SetAttrs("ColorGreen");
			FormulaData bearFall = IF(con2 & con4, 1, 0);
			bearFall.Name = "BearFall";
			bearFall.SetAttrs("ColorRed");
			FormulaData bearRise = IF(con2 & con3, 1, 0);
			bearRise.Name = "BearRise";
			bearRise.SetAttrs("ColorDarkRed");
			FormulaData signal = MA(ost, 2);
			signal.Name = "Signal";
			signal.SetAttrs("width2,ColorBlue");
			FormulaData upperZone = MA(ost, 34) + 1.3185 * STD(ost, 34);
			upperZone.Name = "UZ";
			upperZone.SetAttrs("width2,ColorViolet");
			FormulaData lowerZone = MA(ost, 34) - 1.3185 * STD(ost, 34);
			lowerZone.Name = "LZ";
			lowerZone.SetAttrs("width2,ColorViolet");
			// CROSS fires only on the bar where BullFall goes from 0 to 1. For OST of 62, 65, 63
			// it marks the third bar, and later bars that are still falling do not fire again.
			FormulaData eventData = CROSS(bullFall, 0.5);
			eventData.Name = "Event";
			return new FormulaPackage
				(
					new FormulaData[]
						{
							eventData
						},
					""
				);
		}
		public override string LongName
		{
			get
			{
				return "Event";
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
