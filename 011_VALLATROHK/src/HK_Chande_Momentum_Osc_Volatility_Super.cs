/*
 * Builds a momentum oscillator from close-to-close moves as a weighted blend across five window
 * lengths, with defaults of 3, 5, 8, 13 and 21 bars. Each window's term is double-smoothed by a
 * 2-bar average and weighted by its own standard deviation over that window, so windows whose term
 * swings more dominate B. B is then split by sign and direction into four coloured series and
 * shown with a signal average, fixed lines at 50, 0 and -50, and a band around its 34-bar mean.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


	using static JalveVel.Edge.Scripting.FormulaBase;

	[UserCategory ("HK")]
	public class HK_Chande_Momentum_Osc_Volatility_Super: FormulaBase
	{
		public  double PER1; public  double PER2; public  double PER3; public  double PER4; public  double PER5; public  double SPER;
		public HK_Chande_Momentum_Osc_Volatility_Super ()
		{
		base.AddParam("Per1", "3", "2", "200", "", FormulaParamType._Integer);
		base.AddParam("Per2", "5", "3", "201", "", FormulaParamType._Integer);
		base.AddParam("Per3", "8", "4", "202", "", FormulaParamType._Integer);
		base.AddParam("Per4", "13", "5", "203", "", FormulaParamType._Integer);
		base.AddParam("Per5", "21", "6", "204", "", FormulaParamType._Integer);
		base.AddParam("SPer", "3", "2", "20", "", FormulaParamType._Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			// Up and down parts of each close change; at most one of them is nonzero on a bar, and
			// both are zero when the close repeats.
			FormulaData momu = IF(C > REF(C,1),C -REF(C,1),0);momu.Name=@"momu";
			FormulaData momd = IF(C < REF(C,1),REF(C,1)-C,0);momd.Name=@"momd";
			// Each term lies in -100..100 before smoothing; a flat close over the whole window
			// leaves both sums zero and the term is taken as zero.
			FormulaData a1 = MA(MA(IF(SUM(momu, PER1) + SUM(momd, PER1) > 0, 100 * ((SUM(momu, PER1) - SUM(momd, PER1)) / (SUM(momu, PER1) + SUM(momd, PER1))), 0), 2), 2);a1.Name=@"A1";
			FormulaData a2 = MA(MA(IF(SUM(momu, PER2) + SUM(momd, PER2) > 0, 100 * ((SUM(momu, PER2) - SUM(momd, PER2)) / (SUM(momu, PER2) + SUM(momd, PER2))), 0), 2), 2);a2.Name=@"A2";
			FormulaData a3 = MA(MA(IF(SUM(momu, PER3) + SUM(momd, PER3) > 0, 100 * ((SUM(momu, PER3) - SUM(momd, PER3)) / (SUM(momu, PER3) + SUM(momd, PER3))), 0), 2), 2);a3.Name=@"A3";
			FormulaData a4 = MA(MA(IF(SUM(momu, PER4) + SUM(momd, PER4) > 0, 100 * ((SUM(momu, PER4) - SUM(momd, PER4)) / (SUM(momu, PER4) + SUM(momd, PER4))), 0), 2), 2);a4.Name=@"A4";
			FormulaData a5 = MA(MA(IF(SUM(momu, PER5) + SUM(momd, PER5) > 0, 100 * ((SUM(momu, PER5) - SUM(momd, PER5)) / (SUM(momu, PER5) + SUM(momd, PER5))), 0), 2), 2);a5.Name=@"A5";
			// Each weight is the spread of the smoothed term over the same window that produced
			// it, so it is zero or more.
			FormulaData k1 = STD(a1, PER1);k1.Name=@"K1";
			FormulaData k2 = STD(a2, PER2);k2.Name=@"K2";
			FormulaData k3 = STD(a3, PER3);k3.Name=@"K3";
			FormulaData k4 = STD(a4, PER4);k4.Name=@"K4";
			FormulaData k5 = STD(a5, PER5);k5.Name=@"K5";
			// If all five deviations are zero, for instance when every term has stayed constant,
			// the plain mean of a1..a5 is used; with weights 1,0,0,0,3 and terms 20 and -40 in the
			// weighted slots, B is (20-120)/4 = -25.
			FormulaData B = IF(k1 + k2 + k3 + k4 + k5 > 0, ((k1 * a1) + (k2 * a2) + (k3 * a3) + (k4 * a4) + (k5 * a5))/ (k1 + k2 + k3 + k4 + k5), (a1 + a2 + a3 + a4 + a5) / 5);B.Name=@"B";
			FormulaData Signal = MA(B, SPER);Signal.Name=@"Signal";Signal.SetAttrs(@"ColorBlue");
			// Con1 and Con2 split every bar by sign, with zero counted on the bullish side.
			FormulaData Con1 = B >= 0;Con1.Name=@"Con1";
			FormulaData Con2 = B < 0;Con2.Name=@"Con2";
			FormulaData Con3 = B > REF(B,1);Con3.Name=@"Con3";
			FormulaData Con4 = B < REF(B,1);Con4.Name=@"Con4";
			// For B = 12 after 8 only BullRise is nonzero and equals 12; for B = 12 after 15 only
			// BullFall is.
			FormulaData BullRise = IF(Con1 & Con3,B,0);BullRise.Name=@"BullRise";BullRise.SetAttrs(@"ColorLime");
			FormulaData BullFall = IF(Con1 & Con4,B,0);BullFall.Name=@"BullFall";BullFall.SetAttrs(@"ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4,B,0);BearFall.Name=@"BearFall";BearFall.SetAttrs(@"ColorRed");
			FormulaData BearRise = IF(Con2 & Con3,B,0);BearRise.Name=@"BearRise";BearRise.SetAttrs(@"ColorDarkRed");
			FormulaData Fifty = 50;Fifty.Name=@"Fifty";Fifty.SetAttrs(@"ColorBlack");
			FormulaData ZeroLine = 0;ZeroLine.Name=@"ZeroLine";ZeroLine.SetAttrs(@"ColorBlack");
			FormulaData NFifty = -50;NFifty.Name=@"NFifty";NFifty.SetAttrs(@"ColorBlack");
			// Band centre and half-width both come from the last 34 values of B; the multiplier is
			// fixed in code, not a parameter.
			FormulaData UpperZone = MA(B, 34) + (1.3185 * STD(B, 34));UpperZone.Name=@"UpperZone";UpperZone.SetAttrs(@"Width2,ColorViolet");
			FormulaData LowerZone = MA(B, 34) - (1.3185 * STD(B, 34));LowerZone.Name=@"LowerZone";LowerZone.SetAttrs(@"Width2,ColorViolet");
			FormulaData PlotUp1 = FILLRGN (1, BullRise, 0);PlotUp1.SetAttrs(@"Brush#5000FF00");
			FormulaData PlotUp2 = FILLRGN (1, BullFall, 0);PlotUp2.SetAttrs(@"Brush#50006400");
			FormulaData PlotDn1 = FILLRGN (1, BearRise, 0);PlotDn1.SetAttrs(@"Brush#508B0000");
			FormulaData PlotDn2 = FILLRGN (1, BearFall, 0);PlotDn2.SetAttrs(@"Brush#50FF0000");
			 // Only these series are output; the A, K and Con series serve as intermediates.
			 return new FormulaPackage(new FormulaData[] { Signal, BullRise, BullFall, BearFall, BearRise, Fifty, ZeroLine, NFifty, UpperZone, LowerZone, PlotUp1, PlotUp2, PlotDn1, PlotDn2}, "");
		}
		
			public override string LongName { get { return @"Osc";}}
			public override string Description { get { return @"";}}
		}
}
