/*
 * Produces one output, Event, from CROSS(-0.5, A), where A is -1 on bars where Sig and TD are both
 * negative, 1 where both are positive, and 0 otherwise. Sig is MA over 14 bars of BOP, a per-bar
 * balance of three bull and three bear distances over the H - L range, and TD classes CLOSE
 * against MA(CLOSE, 50) and MA(CLOSE, 200). No settings are registered, so all lengths are fixed
 * in code.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Balance_Of_Power_w_TA_Diamond_Phase_Short : FormulaBase
	{

		//==============================================================
		//NAME: Balance_Of_Power
		//DATE: 2/21/2021 4:13:43 PM
		//==============================================================

		public HK_Balance_Of_Power_w_TA_Diamond_Phase_Short()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			//###>HK_Export_Edge_StrategyToFs E 6.001612015 start>###
			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";

			//###>HK_Export_Edge_StrategyToFs E 6.00188207 start>###
			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";

			//###>HK_Export_Edge_StrategyToFs E 6.003244538 start>###
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");

			//###>HK_Export_Edge_StrategyToFs E 6.003460163 start>###
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");

			//###>HK_Export_Edge_StrategyToFs E 6.003659482 start>###
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");

			//###>HK_Export_Edge_StrategyToFs E 6.003863965 start>###
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");

			//###>HK_Export_Edge_StrategyToFs E 6.004132859 start>###
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");

			//###>HK_Export_Edge_StrategyToFs E 6.004322953 start>###
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");

			//###>HK_Export_Edge_StrategyToFs E 6.004943734 start>###
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";

			//###>HK_Export_Edge_StrategyToFs E 6.005455392 start>###
			FormulaData THL = IF((H - L) == 0, 0.00001, (H - L));
			THL.Name = "THL";

			//###>HK_Export_Edge_StrategyToFs E 6.005727807 start>###
			FormulaData BuRBoO = (H - O) / THL;
			BuRBoO.Name = "BuRBoO";

			//###>HK_Export_Edge_StrategyToFs E 6.005946292 start>###
			FormulaData BeRBoO = (O - L) / THL;
			BeRBoO.Name = "BeRBoO";

			//###>HK_Export_Edge_StrategyToFs E 6.006215415 start>###
			FormulaData BuRBoC = (C - L) / THL;
			BuRBoC.Name = "BuRBoC";

			//###>HK_Export_Edge_StrategyToFs E 6.006427882 start>###
			FormulaData BeRBoC = (H - C) / THL;
			BeRBoC.Name = "BeRBoC";

			//###>HK_Export_Edge_StrategyToFs E 6.006645852 start>###
			FormulaData BuRBoOC = IF((C > O), (C - O) / THL, 0);
			BuRBoOC.Name = "BuRBoOC";

			//###>HK_Export_Edge_StrategyToFs E 6.006899158 start>###
			FormulaData BeRBoOC = IF((C > O), 0, (O - C) / THL);
			BeRBoOC.Name = "BeRBoOC";

			//###>HK_Export_Edge_StrategyToFs E 6.007565986 start>###
			FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
			BOP.Name = "BOP";

			//###>HK_Export_Edge_StrategyToFs E 6.009481255 start>###
			FormulaData Sig = MA(BOP, 14);
			Sig.Name = "Sig";

			//###>HK_Export_Edge_StrategyToFs E 6.006613803 start>###
			FormulaData A = IF(Sig > 0 & TD > 0, 1, IF(Sig < 0 & TD < 0, -1, 0));
			A.Name = "A";
			A.SetAttrs("Colorstick");

			//###>HK_Export_Edge_StrategyToFs E 6.010279485 start>###
			FormulaData Event = CROSS(-0.5, A);
			Event.Name = "Event";


			return new FormulaPackage(new[] { Event }, "");

		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
