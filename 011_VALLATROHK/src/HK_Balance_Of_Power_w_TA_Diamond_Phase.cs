/*
 * Reduces each bar to a single value A of 1, -1 or 0 by requiring two measures to agree in sign:
 * TD, a score of where CLOSE sits against MA(CLOSE, 50) and MA(CLOSE, 200), and Sig, MA over 14
 * bars of BOP, a per-bar balance of bull and bear distances over the H - L range. Run builds both
 * from the provider and returns only A; the class registers no settings, so every length is fixed
 * in code.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Balance_Of_Power_w_TA_Diamond_Phase : FormulaBase
	{

		//==============================================================
		//NAME: Balance_Of_Power
		//DATE: 2/21/2021 9:31:23 AM
		//==============================================================

		public HK_Balance_Of_Power_w_TA_Diamond_Phase()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			//###>HK_Export_Edge_StrategyToFs E 6.001591926 start>###
			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";

			//###>HK_Export_Edge_StrategyToFs E 6.001869369 start>###
			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";

			//###>HK_Export_Edge_StrategyToFs E 6.003217239 start>###
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");

			//###>HK_Export_Edge_StrategyToFs E 6.003441859 start>###
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");

			//###>HK_Export_Edge_StrategyToFs E 6.003648698 start>###
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");

			//###>HK_Export_Edge_StrategyToFs E 6.003843825 start>###
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");

			//###>HK_Export_Edge_StrategyToFs E 6.004091136 start>###
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");

			//###>HK_Export_Edge_StrategyToFs E 6.004283143 start>###
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");

			//###>HK_Export_Edge_StrategyToFs E 6.004890875 start>###
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";

			//###>HK_Export_Edge_StrategyToFs E 6.005446218 start>###
			FormulaData THL = IF((H - L) == 0, 0.00001, (H - L));
			THL.Name = "THL";

			//###>HK_Export_Edge_StrategyToFs E 6.005640834 start>###
			FormulaData BuRBoO = (H - O) / THL;
			BuRBoO.Name = "BuRBoO";

			//###>HK_Export_Edge_StrategyToFs E 6.005894723 start>###
			FormulaData BeRBoO = (O - L) / THL;
			BeRBoO.Name = "BeRBoO";

			//###>HK_Export_Edge_StrategyToFs E 6.006158378 start>###
			FormulaData BuRBoC = (C - L) / THL;
			BuRBoC.Name = "BuRBoC";

			//###>HK_Export_Edge_StrategyToFs E 6.006385272 start>###
			FormulaData BeRBoC = (H - C) / THL;
			BeRBoC.Name = "BeRBoC";

			//###>HK_Export_Edge_StrategyToFs E 6.00661136 start>###
			FormulaData BuRBoOC = IF((C > O), (C - O) / THL, 0);
			BuRBoOC.Name = "BuRBoOC";

			//###>HK_Export_Edge_StrategyToFs E 6.006888165 start>###
			FormulaData BeRBoOC = IF((C > O), 0, (O - C) / THL);
			BeRBoOC.Name = "BeRBoOC";

			//###>HK_Export_Edge_StrategyToFs E 6.007576628 start>###
			FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
			BOP.Name = "BOP";

			//###>HK_Export_Edge_StrategyToFs E 6.009457924 start>###
			FormulaData Sig = MA(BOP, 14);
			Sig.Name = "Sig";

			//###>HK_Export_Edge_StrategyToFs E 6.006602204 start>###
			FormulaData A = IF(Sig > 0 & TD > 0, 1, IF(Sig < 0 & TD < 0, -1, 0));
			A.Name = "A";
			A.SetAttrs("Colorstick");


			return new FormulaPackage(new[] { A }, "");

		}
		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }
	}
}
