/*
 * Builds OST, the difference between MA over N1 and MA over N2 of the (O + C) / 2 midpoint, then
 * splits it into four colored pieces by its sign and by whether it is above or below REF(OST, 1).
 * Run derives every other series from OST: Signal as MA(OST, S1), a constant zero line, two bands
 * around MA(OST, 34), and one FILLRGN fill per piece.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Awesome_Osc_V2_OC2 : FormulaBase
	{
		//==============================================================
		//NAME: Awesome_Osc_V2_OC2
		//DATE: 2021/3/2 4:58:56 PM
		//==============================================================
		public Double N1;
		public Double N2;
		public Double S1;

		public HK_Awesome_Osc_V2_OC2()
		{
			// Registers settings under the names of the three public fields above, each as
			// FormulaParamType.Int even though the fields are Double.
			AddParam("N1", "4", "0", "200", "", FormulaParamType.Int);
			AddParam("N2", "34", "0", "300", "", FormulaParamType.Int);
			AddParam("S1", "4", "0", "100", "", FormulaParamType.Int);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			//###>HK_Export_Edge_StrategyToFs E 6.010965859 start>###
			FormulaData OST = MA((O + C) / 2, N1) - MA((O + C) / 2, N2);
			OST.Name = "OST";

			//###>HK_Export_Edge_StrategyToFs E 6.012570423 start>###
			FormulaData Con1 = OST >= 0;
			Con1.Name = "Con1";
			//###>HK_Export_Edge_StrategyToFs E 6.0126289 start>###
			FormulaData Con2 = OST < 0;
			Con2.Name = "Con2";
			//###>HK_Export_Edge_StrategyToFs E 6.013173198 start>###
			FormulaData Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			//###>HK_Export_Edge_StrategyToFs E 6.013597264 start>###
			FormulaData Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
			//###>HK_Export_Edge_StrategyToFs E 6.014463373 start>###
			FormulaData BullRise = IF(Con1 & Con3, OST, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");

			//###>HK_Export_Edge_StrategyToFs E 6.014568325 start>###
			FormulaData BullFall = IF(Con1 & Con4, OST, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");

			//###>HK_Export_Edge_StrategyToFs E 6.014784275 start>###
			FormulaData BearFall = IF(Con2 & Con4, OST, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");

			//###>HK_Export_Edge_StrategyToFs E 6.014989862 start>###
			FormulaData BearRise = IF(Con2 & Con3, OST, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");

			//###>HK_Export_Edge_StrategyToFs E 6.016285063 start>###
			FormulaData Signal = MA(OST, S1);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");

			//###>HK_Export_Edge_StrategyToFs E 6.017595976 start>###
			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");

			//###>HK_Export_Edge_StrategyToFs E 6.018019731 start>###
			FormulaData UpperZone = MA(OST, 34) + 1.3185 * STD(OST, 34);
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("width2,colorViolet");

			//###>HK_Export_Edge_StrategyToFs E 6.018742126 start>###
			FormulaData LowerZone = MA(OST, 34) - 1.3185 * STD(OST, 34);
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("width2,colorViolet");

			FormulaData GreenFill = FILLRGN(1, BullRise, 0);
			GreenFill.SetAttrs("Brush#5000FF00");
			
			FormulaData BlueFill = FILLRGN(1, BullFall, 0);
			BlueFill.SetAttrs("Brush#50006400");
			
			FormulaData RedFill = FILLRGN(1, BearRise, 0);
			RedFill.SetAttrs("Brush#508B0000");
			
			FormulaData PinkFill = FILLRGN(1, BearFall, 0);
			PinkFill.SetAttrs("Brush#50FF0000");
			
			
			// Series are handed back in this array's order; OST and the four conditions are built
			// only as inputs and are not in it.
			return new FormulaPackage(new[] { BullRise, BullFall, BearFall, BearRise, Signal, ZeroLine, UpperZone, LowerZone, GreenFill, BlueFill, RedFill, PinkFill }, "");
			

		}
		public override string LongName { get { return "Osc"; } }
		public override string Description { get { return ""; } }
	}
}
