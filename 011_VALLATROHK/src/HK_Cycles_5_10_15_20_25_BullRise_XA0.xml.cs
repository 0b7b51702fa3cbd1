/*
 * Computes the same blended multi-window oscillator and returns an event series for a rise at or
 * above 50 that directly follows a bar spent below 50. The oscillator and its four flags are built
 * as in the related formulas. Only the final condition differs: it adds a check on the previous
 * bar's bear flags to the BullRise crossing.
 */
using System;

using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    using __c = System.Double[];
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_5_10_15_20_25_BullRise_XA0 : JalveVel.Edge.Scripting.FormulaBase
	{
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		public override String Description { get { return ""; } }

		public HK_Cycles_5_10_15_20_25_BullRise_XA0()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			var p0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); p0.Name = "P0";
			var p1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); p1.Name = "P1";
			var p2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3); p2.Name = "P2";
			var p3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); p3.Name = "P3";
			var p4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3); p4.Name = "P4";
			// Rescales each P line against its own low and high over the matching window, so
			// values again run 0 to 1, then smooths them with a 3-bar EMA.
			var a0 = EMA((p0 - LLV(p0, 5)) / (HHV(p0, 5) - LLV(p0, 5)), 3); a0.Name = "A0";
			var a1 = EMA((p1 - LLV(p1, 10)) / (HHV(p1, 10) - LLV(p1, 10)), 3); a1.Name = "A1";
			var a2 = EMA((p2 - LLV(p2, 15)) / (HHV(p2, 15) - LLV(p2, 15)), 3); a2.Name = "A2";
			var a3 = EMA((p3 - LLV(p3, 20)) / (HHV(p3, 20) - LLV(p3, 20)), 3); a3.Name = "A3";
			var a4 = EMA((p4 - LLV(p4, 25)) / (HHV(p4, 25) - LLV(p4, 25)), 3); a4.Name = "A4";
			var ost = MA(MA((a0 + a1 * 2 + a2 * 3 + a3 * 4 + a4 * 5) / 15, 2), 2) * 100; ost.Name = "OST";
			var con1 = ost >= 50; con1.Name = "Con1";
			var con2 = ost < 50; con2.Name = "Con2";
			var con3 = ost > REF(ost, 1); con3.Name = "Con3";
			var con4 = ost < REF(ost, 1); con4.Name = "Con4";
			var bullRise = IF(con1 & con3, 1, 0); bullRise.Name = "BullRise";
			bullRise.SetAttrs(@"ColorLime");
			var bullFall = IF(con1 & con4, 1, 0); bullFall.Name = "BullFall";
			bullFall.SetAttrs(@"ColorGreen");
			var bearFall = IF(con2 & con4, 1, 0); bearFall.Name = "BearFall";
			bearFall.SetAttrs(@"ColorRed");
			var bearRise = IF(con2 & con3, 1, 0); bearRise.Name = "BearRise";
			bearRise.SetAttrs(@"ColorDarkRed");
			var signal = MA(ost, 2); signal.Name = "Signal";
			signal.SetAttrs(@"width2,ColorBlue");
			var uz = MA(ost, 34) + 1.3185 * STD(ost, 34); uz.Name = "UZ";
			uz.SetAttrs(@"width2,ColorViolet");
			var lz = MA(ost, 34) - 1.3185 * STD(ost, 34); lz.Name = "LZ";
			lz.SetAttrs(@"width2,ColorViolet");
			// Both parts must hold. OST 45 then 47 sets BearRise on the bar at 47, so a rising 53
			// next fires. OST 70, 55, 60 sets BullRise at 60 without an event because the bar at
			// 55 was BullFall. A prior bar equal to its own previous value leaves both bear flags
			// 0.
			var evt = CROSS(bullRise, 0.5) & (REF(bearFall, 1) > 0 | REF(bearRise, 1) > 0); evt.Name = "Event";
			return new FormulaPackage(new FormulaData[] { evt }, "");
		}
	}
}
