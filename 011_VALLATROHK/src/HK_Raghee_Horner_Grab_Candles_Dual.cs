/*
 * Draws two price bands on one chart. For each period, L1 and L2, it takes EMA of the highs,
 * closes and lows, fills the area between the high and low averages, and hides the text of all six
 * lines. It returns the six lines first and then both fills.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

	[UserCategory("HK")]
	public class HK_Raghee_Horner_Grab_Candles_Dual : FormulaBase
	{
		/// <summary>
		/// Run passes L1 and L2 as the EMA periods: L1 sets the thin-line band, L2 the thicker one.
		/// </summary>
		public double L1;
		public double L2;

		public HK_Raghee_Horner_Grab_Candles_Dual()
		{
			// Registered under the same names as the public fields L1 and L2, which Run reads as
			// periods.
			AddParam("L1", "8", "0", "100", "", FormulaParamType.String);
			AddParam("L2", "34", "0", "100", "", FormulaParamType.String);

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData HB = EMA(HIGH, L1);
			HB.Name = "HB";
			HB.SetAttrs("width2,ColorGreen");
			FormulaData CB = EMA(CLOSE, L1);
			CB.Name = "CB";
			CB.SetAttrs("width2,ColorBlue");
			FormulaData LB = EMA(LOW, L1);
			LB.Name = "LB";
			LB.SetAttrs("width2,ColorRed");
			FormulaData HBb = EMA(HIGH, L2);
			HBb.Name = "HBb";
			HBb.SetAttrs("width3,ColorGreen");
			FormulaData CBb = EMA(CLOSE, L2);
			CBb.Name = "CBb";
			CBb.SetAttrs("width3,ColorBlue");
			FormulaData LBb = EMA(LOW, L2);
			LBb.Name = "LBb";
			LBb.SetAttrs("width3,ColorRed");
			// Each fill pairs the high and low averages of one period, so each band is shaded
			// separately and the two shaded areas can overlap.
			FormulaData Region = FILLRGN(1, HB, LB);
			Region.SetAttrs("Brush#20008000");
			FormulaData Regionb = FILLRGN(1, HBb, LBb);
			Regionb.SetAttrs("Brush#20800000");
			SETTEXTVISIBLE(HB, false);
			SETTEXTVISIBLE(HBb, false);
			SETTEXTVISIBLE(CB, false);
			SETTEXTVISIBLE(CBb, false);
			SETTEXTVISIBLE(LB, false);
			SETTEXTVISIBLE(LBb, false);
			return new FormulaPackage(new FormulaData[]{ HB, CB, LB, HBb, CBb, LBb, Region, Regionb }, "");
		}

		public override string LongName
		{
			get
			{
				return "";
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
