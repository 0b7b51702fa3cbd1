/*
 * Turns close-to-close moves into a bounded momentum oscillator and splits it for coloured
 * display. For three window lengths it divides the difference of up and down sums by their total,
 * scales by 100 and smooths twice with a 2-bar average. The three terms are blended using each
 * one's own standard deviation as its weight, giving B. B is then cut into four series by sign and
 * direction and shown with a signal average, fixed levels and a 34-bar band.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


	using static JalveVel.Edge.Scripting.FormulaBase;

	[UserCategory ("HK")]
	public class HK_Chande_Momentum_Osc_Volatility: FormulaBase
	{
		public  double PER1; public  double PER2; public  double PER3; public  double SPER;
		public HK_Chande_Momentum_Osc_Volatility ()
		{
		base.AddParam("Per1", "5", "2", "100", "", FormulaParamType._Integer);
		base.AddParam("Per2", "10", "3", "100", "", FormulaParamType._Integer);
		base.AddParam("Per3", "20", "4", "100", "", FormulaParamType._Integer);
		base.AddParam("SPer", "3", "2", "100", "", FormulaParamType._Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			// momu and momd are never negative and at most one is nonzero per bar, so their sums
			// bound the ratio below to -1..1.
			FormulaData momu = IF(C > REF(C,1),C -REF(C,1),0);momu.Name=@"momu";
			FormulaData momd = IF(C < REF(C,1),REF(C,1)-C,0);momd.Name=@"momd";
			// Example: over PER1 bars with up sum 6 and down sum 2 the raw term is 100*(6-2)/8 =
			// 50; a flat window gives 0/1 = 0 instead of dividing by zero.
			FormulaData a1 = MA(MA(100 * ((SUM(momu, PER1) - SUM(momd, PER1)) / IF((SUM(momu, PER1) + SUM(momd, PER1)) > 0, SUM(momu, PER1) + SUM(momd, PER1), 1)), 2), 2);a1.Name=@"A1";
			FormulaData a2 = MA(MA(100 * ((SUM(momu, PER2) - SUM(momd, PER2)) / IF((SUM(momu, PER2) + SUM(momd, PER2)) > 0, SUM(momu, PER2) + SUM(momd, PER2), 1)), 2), 2);a2.Name=@"A2";
			FormulaData a3 = MA(MA(100 * ((SUM(momu, PER3) - SUM(momd, PER3)) / IF((SUM(momu, PER3) + SUM(momd, PER3)) > 0, SUM(momu, PER3) + SUM(momd, PER3), 1)), 2), 2);a3.Name=@"A3";
			FormulaData k1 = STD(a1, PER1);k1.Name=@"K1";
			FormulaData k2 = STD(a2, PER2);k2.Name=@"K2";
			FormulaData k3 = STD(a3, PER3);k3.Name=@"K3";
			// Noisier terms weigh more: k1=2, a1=30, k2=1, a2=10, k3=1, a3=-10 give (60+10-10)/4 =
			// 15; only when every deviation is zero does the plain mean apply.
			FormulaData B = IF(k1 + k2 + k3 > 0, ((k1 * a1) + (k2 * a2) + (k3 * a3)) / (k1 + k2 + k3), (a1 + a2 + a3) / 3);B.Name=@"B";
			FormulaData Signal = MA(B, SPER);Signal.Name=@"Signal";Signal.SetAttrs(@"ColorBlue");
			FormulaData Con1 = B >= 0;Con1.Name=@"Con1";
			FormulaData Con2 = B < 0;Con2.Name=@"Con2";
			// Con3 and Con4 are both false when B equals its previous value, so all four split
			// series are then 0.
			FormulaData Con3 = B > REF(B,1);Con3.Name=@"Con3";
			FormulaData Con4 = B < REF(B,1);Con4.Name=@"Con4";
			FormulaData BullRise = IF(Con1 & Con3,B,0);BullRise.Name=@"BullRise";BullRise.SetAttrs(@"ColorLime");
			FormulaData BullFall = IF(Con1 & Con4,B,0);BullFall.Name=@"BullFall";BullFall.SetAttrs(@"ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4,B,0);BearFall.Name=@"BearFall";BearFall.SetAttrs(@"ColorRed");
			FormulaData BearRise = IF(Con2 & Con3,B,0);BearRise.Name=@"BearRise";BearRise.SetAttrs(@"ColorDarkRed");
			FormulaData Fifty = 50;Fifty.Name=@"Fifty";Fifty.SetAttrs(@"ColorBlack");
			FormulaData ZeroLine = 0;ZeroLine.Name=@"ZeroLine";ZeroLine.SetAttrs(@"ColorBlack");
			FormulaData NFifty = -50;NFifty.Name=@"NFifty";NFifty.SetAttrs(@"ColorBlack");
			FormulaData UpperZone = MA(B, 34) + (1.3185 * STD(B, 34));UpperZone.Name=@"UpperZone";UpperZone.SetAttrs(@"Width2,ColorViolet");
			FormulaData LowerZone = MA(B, 34) - (1.3185 * STD(B, 34));LowerZone.Name=@"LowerZone";LowerZone.SetAttrs(@"Width2,ColorViolet");
			FormulaData PlotUp1 = FILLRGN (1, BullRise, 0);PlotUp1.SetAttrs(@"Brush#5000FF00");
			FormulaData PlotUp2 = FILLRGN (1, BullFall, 0);PlotUp2.SetAttrs(@"Brush#50006400");
			FormulaData PlotDn1 = FILLRGN (1, BearRise, 0);PlotDn1.SetAttrs(@"Brush#508B0000");
			FormulaData PlotDn2 = FILLRGN (1, BearFall, 0);PlotDn2.SetAttrs(@"Brush#50FF0000");
			 // B itself is not returned; it appears only through the four split series, each equal
			 // to B on its bars and 0 elsewhere.
			 return new FormulaPackage(new FormulaData[] { Signal, BullRise, BullFall, BearFall, BearRise, Fifty, ZeroLine, NFifty, UpperZone, LowerZone, PlotUp1, PlotUp2, PlotDn1, PlotDn2}, "");
		}
		
			public override string LongName { get { return @"Osc";}}
			public override string Description { get { return @"";}}
		}
}
