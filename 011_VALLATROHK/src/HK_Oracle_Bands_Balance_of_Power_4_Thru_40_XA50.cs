/*
 * Turns each bar's H, L, O and C into a balance-of-power value, smooths it with EMA at ten
 * periods, and reduces each smoothed series to a 0 or 1 flag by its sign. The flag count is scaled
 * into Total. Run returns a single series, Event, made by CROSSABOVE of Total against the constant
 * 50.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Balance of Power
	/// Signal: Bullish One-day Crossover X.A50
	/// Formula File Name:   4_Thru_40_XA50 (Volume Reads)
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_4_Thru_40_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Balance_of_Power_4_Thru_40_XA50() : base() {}
		
		/// <summary>Signals: Balance of Power XA50 thru XBS; One-day Crossover Indicator similar to Stochastic, RSI etc. Uses the Daily Data Range Proportions to determine Daily Flow; Three-day Moving Average of Total; Total Averaged over 10 Intervals Each 4 Thru 40 XA50(XAS,XBS,XB50)</summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The incoming provider is stored on the inherited DataProvider property before any
			// series below is built.
			DataProvider = DP;
			
			// Where H minus L is zero, the divisor becomes 0.00001, so none of the six ratios
			// below divides by zero.
			FormulaData THL = SetFormulaDataName(SetFormulaDataName(IF(H - L == AsNumber(0), AsNumber(0.00001), H - L), "THL"), "THL");
			FormulaData BuRBoO = SetFormulaDataName((H - O) / THL, "BuRBoO");
			FormulaData BeRBoO = SetFormulaDataName((O - L) / THL, "BeRBoO");
			FormulaData BuRBoC = SetFormulaDataName((C - L) / THL, "BuRBoC");
			FormulaData BeRBoC = SetFormulaDataName((H - C) / THL, "BeRBoC");
			FormulaData BuRBoOC = SetFormulaDataName(IF(C > O, (C - O) / THL, AsNumber(0)), "BuRBoOC");
			FormulaData BeRBoOC = SetFormulaDataName(IF(C > O, AsNumber(0), (O - C) / THL), "BeRBoOC");
			// BOP is the mean of the three Bu ratios minus the mean of the three Be ratios. For
			// example, H 10, L 8, O 8.5 and C 9.5 give THL 2, Bu terms 0.75, 0.75 and 0.5, and Be
			// terms 0.25, 0.25 and 0, so BOP is 2/3 - 0.5/3 = 0.5.
			FormulaData BOP = SetFormulaDataName((BuRBoO + BuRBoC + BuRBoOC) / AsNumber(3) - (BeRBoO + BeRBoC + BeRBoOC) / AsNumber(3), "BOP");
			// A flag is 1 where its EMA of BOP is zero or above and 0 otherwise; across the ten
			// flags the periods run from 4 to 40 in steps of 4.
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
			// Ten 0/1 flags times 10 put Total between 0 and 100 in steps of 10; seven set flags
			// give 70.
			FormulaData Total = SetFormulaDataName(SetFormulaDataAttrs((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * AsNumber(10), "Width2,ColorBlack"), "Total");
			FormulaData TotalA = SetFormulaDataName(SetFormulaDataAttrs(MA(Total, 3), "Width2,ColorRed"), "TotalA");
			
			// The level is fixed at 50, so Total above it means six or more flags are set, and
			// exactly five set flags sit on it.
			FormulaData Event = SetFormulaDataName(SetFormulaDataAttrs(CROSSABOVE(Total, AsNumber(50)), "Width2,ColorGreen"), "Event");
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
