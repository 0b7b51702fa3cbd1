// HK-Cycles-6-12-24-48-96-BearFall-XB0 <Category=HK>
// 牛熊市分割线 6-12-24-48-96 共振周期 XB0 确认

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Flags the bar where the blended oscillator drops straight out of a bull state into "below 50
    /// and falling". OST is built as a weighted blend of five double-rescaled range positions over
    /// 6 to 96 bars. It is then split into four 0/1 states by its level against 50 and its change
    /// from the prior bar. The returned event adds a one-bar look-back to the BearFall transition.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_6_12_24_48_96_BearFall_XB0 : FormulaBase
    {
        public HK_Cycles_6_12_24_48_96_BearFall_XB0() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			// Divides by 1 when the 96, 48 or fewer-bar range is flat; otherwise close 105 in a
			// 100 to 110 range gives 0.5.
			var P0 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3); P0.Name = "P0";
			var P1 = EMA((C - LLV(L, 12)) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1), 3); P1.Name = "P1";
			var P2 = EMA((C - LLV(L, 24)) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1), 3); P2.Name = "P2";
			var P3 = EMA((C - LLV(L, 48)) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1), 3); P3.Name = "P3";
			var P4 = EMA((C - LLV(L, 96)) / IF(HHV(H, 96) > LLV(L, 96), HHV(H, 96) - LLV(L, 96), (FormulaData)1), 3); P4.Name = "P4";

			var A0 = EMA((P0 - LLV(P0, 6)) / (HHV(P0, 6) - LLV(P0, 6)), 3); A0.Name = "A0";
			var A1 = EMA((P1 - LLV(P1, 12)) / (HHV(P1, 12) - LLV(P1, 12)), 3); A1.Name = "A1";
			var A2 = EMA((P2 - LLV(P2, 24)) / (HHV(P2, 24) - LLV(P2, 24)), 3); A2.Name = "A2";
			var A3 = EMA((P3 - LLV(P3, 48)) / (HHV(P3, 48) - LLV(P3, 48)), 3); A3.Name = "A3";
			var A4 = EMA((P4 - LLV(P4, 96)) / (HHV(P4, 96) - LLV(P4, 96)), 3); A4.Name = "A4";

			// Weighted mean with weights summing to 15, smoothed twice and scaled by 100, so A
			// values between 0 and 1 yield 0 to 100.
			var OST = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15, 2), 2) * 100; OST.Name = "OST";

			var Con1 = OST >= 50; Con1.Name = "Con1";
			var Con2 = OST < 50; Con2.Name = "Con2";
			var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
			// Con1 and Con2 split every bar, but Con3 and Con4 are both false on an unchanged OST.
			var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

			var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

			var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
			var UZ = MA(OST, 34) + (1.3185 * STD(OST, 34)); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
			var LZ = MA(OST, 34) - (1.3185 * STD(OST, 34)); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

			// The prior bar must be BullFall or BullRise, meaning OST was at least 50 and moving.
			// An unchanged bar in between, or a BearRise bar, blocks the event.
			var Event = CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0); Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

}
