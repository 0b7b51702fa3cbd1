/*
 * Builds a multi-cycle oscillator, OST, from lookback windows of 8, 13, 21, 34 and 55 bars, and
 * returns one "Event" series that flags the bar where OST is at or above 50 and has just started
 * falling. For each window, the close is placed within the window's high-low range and smoothed.
 * That smoothed value is then rescaled within its own recent range. The five results are blended
 * with weights 1 to 5 and smoothed twice.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// FML.HK_Cycles_8_13_21_34_55_BullFall
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_8_13_21_34_55_BullFall : FormulaBase
	{
		#region Override Methods

		#endregion
		

		#region IFormula Members
		/// <summary>
		/// Check the help document for detail.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, because the C, H and L price series below are read
			// through DataProvider.
			DataProvider = DP;
			
            // 计算五周期指标
            var P0 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); P0.Name = "P0";
            // This is the same step as P0 with a 13-bar window. A close at the window low gives 0
            // and a close at the high gives 1. When high equals low the divisor is forced to 1, so
            // a flat window yields 0 instead of dividing by zero. For example, low 100, high 110
            // and close 105 give 0.5 before the 3-bar EMA.
            var P1 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P1.Name = "P1"; 
            var P2 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P2.Name = "P2";
            var P3 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P3.Name = "P3";
            var P4 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P4.Name = "P4";

            // 二次计算与加权平均
            var A0 = EMA((P0 - LLV(P0, 8)) / (HHV(P0, 8) - LLV(P0, 8)), 3); A0.Name = "A0";
            // P1 is rescaled against its own 13-bar minimum and maximum, so A1 shows where the
            // smoothed position sits within its recent swing. It is then passed through another
            // 3-bar EMA.
            var A1 = EMA((P1 - LLV(P1, 13)) / (HHV(P1, 13) - LLV(P1, 13)), 3); A1.Name = "A1"; 
            var A2 = EMA((P2 - LLV(P2, 21)) / (HHV(P2, 21) - LLV(P2, 21)), 3); A2.Name = "A2";
            var A3 = EMA((P3 - LLV(P3, 34)) / (HHV(P3, 34) - LLV(P3, 34)), 3); A3.Name = "A3";
            var A4 = EMA((P4 - LLV(P4, 55)) / (HHV(P4, 55) - LLV(P4, 55)), 3); A4.Name = "A4";
            
            // 最终OST指标与双重移动平均
            var OST = MA(MA((A0 + A1*2 + A2*3 + A3*4 + A4*5) / 15, 2), 2) * 100; OST.Name = "OST";
            
            // 趋势判断条件
            var Con1 = OST >= 50; Con1.Name = "Con1"; // 多头区
            // The weights 1+2+3+4+5 sum to 15, so OST is a weighted mean times 100. For example,
            // all five A values at 0.6 give OST 60, which falls in the Con1 zone.
            var Con2 = OST < 50; Con2.Name = "Con2";  // 空头区
            // Con3 and Con4 compare OST with the previous bar. If OST is unchanged, neither is
            // true, and none of the four flags below is set.
            var Con3 = OST > REF(OST, 1); Con3.Name = "Con3"; // 上升趋势
            var Con4 = OST < REF(OST, 1); Con4.Name = "Con4"; // 下降趋势
            
            // ===== 颜色判断逻辑（严格基于 Con1-Con4） =====
            var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            // Each flag is 1 or 0. Con1 and Con2 exclude each other, and so do Con3 and Con4, so
            // at most one of the four flags is 1 on any bar.
            var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0);  BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            // 辅助指标
            var Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // 暗盘洞察者信号
            var  S_BullFall_Event_20250322 = CROSS(BullFall, 0.5);
            // The event is set only where BullFall crosses 0.5, meaning it was 0 on the prior bar
            // and is 1 now. For example, with OST at 60, 62 and then 58, the bar at 62 is BullRise
            // and the bar at 58 raises the event. The event stays 0 while BullFall holds at 1.
            S_BullFall_Event_20250322.Name = "Event";
			// Only the event series is returned, and its name "Event" matches LongName.
			return new FormulaPackage(new FormulaData[] { S_BullFall_Event_20250322 }, "");
			
		}
		public override string LongName { get {  return "Event"; } }
		public override string Description { get {  return ""; } }



        #endregion
    }
}
