/*
 * Builds the same OST cycle oscillator and regime flags as the BullRise variant, but the event
 * also requires the previous bar to be in a bear regime. In effect, it marks bars where a rising
 * OST has just moved from below 50 to at least 50, and the bar before was not flat.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Cycles_5_10_20_40_80_BullRise_XA0 : FormulaBase
	{
		
		public HK_Cycles_5_10_20_40_80_BullRise_XA0()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// P0 is the 3-bar EMA of where the close sits in the 5-bar high-low range, near 0 at
			// the low and 1 at the high. The IF replaces a zero range with 1 so the division never
			// divides by zero.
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
			// Weights 1 to 5 over a sum of 15 map A values in 0..1 onto 0..100, with A4 (80-bar)
			// counting five times as much as A0 (5-bar).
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
			// The previous bar must have OST below 50 and moving. For OST of 47, 45, 54 it fires
			// on the third bar, but for 45, 45, 54 it does not, because an unchanged bar sets
			// neither bear flag.
			FormulaData eventData = CROSS(bullRise, 0.5) & (REF(bearFall, 1) > 0 | REF(bearRise, 1) > 0);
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
