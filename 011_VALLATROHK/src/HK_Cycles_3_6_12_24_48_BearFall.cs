/*
 * Scores each bar by whether a blended, doubling-window oscillator is low and falling, and emits
 * an event when that state changes. Close-in-range ratios over 3, 6, 12, 24 and 48 bars are
 * rescaled within their own windows and weighted 1 to 5 into OST. The four state lines here are
 * 0/1 flags instead of OST values. Event is the BearFall flag crossing 0.5.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using System.Runtime.CompilerServices;

namespace VALLATRO.HK
{
	/// <summary>
	/// 多空线
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_3_6_12_24_48_BearFall : FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			//--------------------------
			FormulaData P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3); P0.Name = "P0";
			// The windows double at each step, so P4 looks back 48 bars.
			FormulaData P1 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3); P1.Name = "P1";
			FormulaData P2 = EMA((C - LLV(L, 12)) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1), 3); P2.Name = "P2";
			FormulaData P3 = EMA((C - LLV(L, 24)) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1), 3); P3.Name = "P3";
			FormulaData P4 = EMA((C - LLV(L, 48)) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1), 3); P4.Name = "P4";
			FormulaData A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3); A0.Name = "A0";
			FormulaData A1 = EMA((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6)), 3); A1.Name = "A1";
			FormulaData A2 = EMA((P2 - LLV(P2, 12)) / (HHV(P2, 12) - LLV(P2, 12)), 3); A2.Name = "A2";
			FormulaData A3 = EMA((P3 - LLV(P3, 24)) / (HHV(P3, 24) - LLV(P3, 24)), 3); A3.Name = "A3";
			FormulaData A4 = EMA((P4 - LLV(P4, 48)) / (HHV(P4, 48) - LLV(P4, 48)), 3); A4.Name = "A4";
			// With every A at 0.5, the blend is 7.5/15 = 0.5, which becomes 50 and sits exactly on
			// the Con1 side.
			FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OST.Name = "OST";
			FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
			FormulaData Con2 = OST < 50; Con2.Name = "Con2";
			FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
			// Every bar with OST changed from the previous bar sets exactly one of the four flags
			// to 1. A bar with no change sets none.
			FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
			FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
			FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
			// A 0/1 series passes 0.5 only when BearFall changes state, so Event marks where the
			// below-50 and falling condition starts or stops.
			FormulaData Event = CROSS(BearFall, 0.5); Event.Name = "Event";
			//--------------------------
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		/// <summary>
		/// 公式名
		/// </summary>
		public override string LongName { get { return "Event"; } }
		/// <summary>
		/// 公式描述
		/// </summary>
		public override string Description { get { return ""; } }
	}
}
