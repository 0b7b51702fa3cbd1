/*
 * Derives a 0 to 100 Total from each bar's H, L, O and C: six range ratios combine into a BOP
 * value, and ten EMA sign flags at periods 4 to 40 are counted and multiplied by 10. TotalA is MA
 * of Total over 3, and Run returns only Event, built by CROSSBELOW of Total against TotalA.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Balance of Power
	/// Signal: Bearish One-day Crossover X.BS
	/// Formula File Name:   4_Thru_40_XBS (Volume Reads)
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_4_Thru_40_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Balance_of_Power_4_Thru_40_XBS() : base() {}
		
		/// <summary>Signals: Balance of Power XA50 thru XBS; One-day Crossover Indicator similar to Stochastic, RSI etc. Uses the Daily Data Range Proportions to determine Daily Flow; Three-day Moving Average of Total; Total Averaged over 10 Intervals Each 4 Thru 40 XA50(XAS,XBS,XB50)</summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// The fallback of 0.00001 for a zero H minus L keeps THL nonzero for every division
			// that follows.
			FormulaData THL = SetFormulaDataName(SetFormulaDataName(IF(H - L == AsNumber(0), AsNumber(0.00001), H - L), "THL"), "THL");
			FormulaData BuRBoO = SetFormulaDataName((H - O) / THL, "BuRBoO");
			FormulaData BeRBoO = SetFormulaDataName((O - L) / THL, "BeRBoO");
			FormulaData BuRBoC = SetFormulaDataName((C - L) / THL, "BuRBoC");
			FormulaData BeRBoC = SetFormulaDataName((H - C) / THL, "BeRBoC");
			FormulaData BuRBoOC = SetFormulaDataName(IF(C > O, (C - O) / THL, AsNumber(0)), "BuRBoOC");
			FormulaData BeRBoOC = SetFormulaDataName(IF(C > O, AsNumber(0), (O - C) / THL), "BeRBoOC");
			// The ratio terms cancel so that BOP equals (C - O) / THL. For C above O, the Bu side
			// exceeds the Be side by 3(C - O)/THL before the division by 3, and the case of C
			// below O is symmetric. For example, H 10, L 8, O 9 and C 8 give BOP -0.5.
			FormulaData BOP = SetFormulaDataName((BuRBoO + BuRBoC + BuRBoOC) / AsNumber(3) - (BeRBoO + BeRBoC + BeRBoOC) / AsNumber(3), "BOP");
			// A flag is 0 only where its EMA of BOP is below zero.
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
			// With all ten flags set, Total is 100; with none set, it is 0.
			FormulaData Total = SetFormulaDataName(SetFormulaDataAttrs((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * AsNumber(10), "Width2,ColorBlack"), "Total");
			FormulaData TotalA = SetFormulaDataName(SetFormulaDataAttrs(MA(Total, 3), "Width2,ColorRed"), "TotalA");
			
			// Event uses TotalA, the MA of Total over 3, as its reference instead of a fixed
			// level.
			FormulaData Event = SetFormulaDataName(SetFormulaDataAttrs(CROSSBELOW(Total, TotalA), "Width2,ColorRed"), "Event");
			// The package holds Event alone, so Total and TotalA are not among the returned
			// series.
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
