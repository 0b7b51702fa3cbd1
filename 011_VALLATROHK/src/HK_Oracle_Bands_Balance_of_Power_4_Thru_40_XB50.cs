/*
 * Scores each bar by balance of power from H, L, O and C. It then counts how many of ten
 * EMA-smoothed copies of that score, at periods 4 to 40, are zero or above, and multiplies the
 * count by 10 to form Total. The returned package holds one series, Event, produced by CROSSBELOW
 * of Total against the fixed level 50.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Balance of Power
	/// Signal: Bearish One-day Crossover X.B50
	/// Formula File Name:   4_Thru_40_XB50 (Volume Reads)
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_4_Thru_40_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Balance_of_Power_4_Thru_40_XB50() : base() {}
		
		/// <summary>Signals: Balance of Power XA50 thru XBS; One-day Crossover Indicator similar to Stochastic, RSI etc. Uses the Daily Data Range Proportions to determine Daily Flow; Three-day Moving Average of Total; Total Averaged over 10 Intervals Each 4 Thru 40 XA50(XAS,XBS,XB50)</summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// A zero H minus L range is swapped for 0.00001 before being used as the divisor of
			// every ratio that follows.
			FormulaData THL = SetFormulaDataName(SetFormulaDataName(IF(H - L == AsNumber(0), AsNumber(0.00001), H - L), "THL"), "THL");
			FormulaData BuRBoO = SetFormulaDataName((H - O) / THL, "BuRBoO");
			FormulaData BeRBoO = SetFormulaDataName((O - L) / THL, "BeRBoO");
			// On each bar, BuRBoO plus BeRBoO and BuRBoC plus BeRBoC each come to H minus L over
			// THL. That sum is 1 unless the 0.00001 fallback applied.
			FormulaData BuRBoC = SetFormulaDataName((C - L) / THL, "BuRBoC");
			FormulaData BeRBoC = SetFormulaDataName((H - C) / THL, "BeRBoC");
			FormulaData BuRBoOC = SetFormulaDataName(IF(C > O, (C - O) / THL, AsNumber(0)), "BuRBoOC");
			FormulaData BeRBoOC = SetFormulaDataName(IF(C > O, AsNumber(0), (O - C) / THL), "BeRBoOC");
			// The terms reduce to BOP = (C - O) / THL, so where O and C lie between L and H, BOP
			// stays within -1 to 1. For example, a bar opening at L and closing at H scores (1 + 1
			// + 1)/3 - 0 = 1.
			FormulaData BOP = SetFormulaDataName((BuRBoO + BuRBoC + BuRBoOC) / AsNumber(3) - (BeRBoO + BeRBoC + BeRBoOC) / AsNumber(3), "BOP");
			// Each flag reads the sign of one EMA of BOP; the ten periods step by 4 from 4 up to
			// 40.
			FormulaData A5 = SetFormulaDataName(IF(EMA(BOP, 4) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A5");
			FormulaData A10 = SetFormulaDataName(IF(EMA(BOP, 8) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A10");
			FormulaData A15 = SetFormulaDataName(IF(EMA(BOP, 12) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A15");
			FormulaData A20 = SetFormulaDataName(IF(EMA(BOP, 16) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A20");
			FormulaData A25 = SetFormulaDataName(IF(EMA(BOP, 20) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A25");
			FormulaData A30 = SetFormulaDataName(IF(EMA(BOP, 24) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A30");
			FormulaData A35 = SetFormulaDataName(IF(EMA(BOP, 28) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A35");
			FormulaData A40 = SetFormulaDataName(IF(EMA(BOP, 32) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A40");
			FormulaData A45 = SetFormulaDataName(IF(EMA(BOP, 36) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A45");
			FormulaData A50 = SetFormulaDataName(IF(EMA(BOP, 40) >= AsNumber(0), AsNumber(1), AsNumber(0)), "A50");
			// Total is the number of set flags times 10; for example, four set flags give 40.
			FormulaData Total = SetFormulaDataName(SetFormulaDataAttrs((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * AsNumber(10), "Width2,ColorBlack"), "Total");
			FormulaData TotalA = SetFormulaDataName(SetFormulaDataAttrs(MA(Total, 3), "Width2,ColorRed"), "TotalA");
			
			// Total only takes multiples of 10, so the values next to the fixed level 50 are 40,
			// 50 and 60.
			FormulaData Event = SetFormulaDataName(SetFormulaDataAttrs(CROSSBELOW(Total, AsNumber(50)), "Width2,ColorRed"), "Event");
			return new FormulaPackage(new FormulaData[] {Event}, "");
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
