/*
 * Turns price bars into a weighted multi-window oscillator and returns one 0/1 series marking the
 * first bar of each falling, below-50 stretch. Five smoothed close positions over 13 to 89 bars
 * are each rescaled against their own range, then blended with heavier weight on longer windows
 * and scaled to roughly 0 to 100. Each bar is then classed by level against 50 and by direction
 * against the prior bar.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK;

[JalveVel.Edge.UserCategory("HK")]
public class HK_Cycles_13_21_34_55_89_BearFall : FormulaBase
{
	public override string LongName => "Event";

	public override string Description => "";

	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		base.DataProvider = DP;
		// Stochastic position of close within the 13-bar high-low range, 0 to 1, smoothed by a
		// 3-bar EMA; a flat range makes the divisor zero, so 1 is used instead.
		FormulaData p0 = EMA((base.C - LLV(base.L, 13.0)) / IF(HHV(base.H, 13.0) > LLV(base.L, 13.0), HHV(base.H, 13.0) - LLV(base.L, 13.0), (FormulaData)1), 3.0);
		p0.Name = "P0";
		FormulaData p1 = EMA((base.C - LLV(base.L, 21.0)) / IF(HHV(base.H, 21.0) > LLV(base.L, 21.0), HHV(base.H, 21.0) - LLV(base.L, 21.0), (FormulaData)1), 3.0);
		p1.Name = "P1";
		FormulaData p2 = EMA((base.C - LLV(base.L, 34.0)) / IF(HHV(base.H, 34.0) > LLV(base.L, 34.0), HHV(base.H, 34.0) - LLV(base.L, 34.0), (FormulaData)1), 3.0);
		p2.Name = "P2";
		FormulaData p3 = EMA((base.C - LLV(base.L, 55.0)) / IF(HHV(base.H, 55.0) > LLV(base.L, 55.0), HHV(base.H, 55.0) - LLV(base.L, 55.0), (FormulaData)1), 3.0);
		p3.Name = "P3";
		FormulaData p4 = EMA((base.C - LLV(base.L, 89.0)) / IF(HHV(base.H, 89.0) > LLV(base.L, 89.0), HHV(base.H, 89.0) - LLV(base.L, 89.0), (FormulaData)1), 3.0);
		p4.Name = "P4";
		// Rescales P0 against its own lowest and highest value over the same 13 bars, so A0 shows
		// where the smoothed position sits within its recent swing.
		FormulaData a0 = EMA((p0 - LLV(p0, 13.0)) / (HHV(p0, 13.0) - LLV(p0, 13.0)), 3.0);
		a0.Name = "A0";
		FormulaData a1 = EMA((p1 - LLV(p1, 21.0)) / (HHV(p1, 21.0) - LLV(p1, 21.0)), 3.0);
		a1.Name = "A1";
		FormulaData a2 = EMA((p2 - LLV(p2, 34.0)) / (HHV(p2, 34.0) - LLV(p2, 34.0)), 3.0);
		a2.Name = "A2";
		FormulaData a3 = EMA((p3 - LLV(p3, 55.0)) / (HHV(p3, 55.0) - LLV(p3, 55.0)), 3.0);
		a3.Name = "A3";
		FormulaData a4 = EMA((p4 - LLV(p4, 89.0)) / (HHV(p4, 89.0) - LLV(p4, 89.0)), 3.0);
		a4.Name = "A4";
		// Weights 1 to 5 sum to 15, so equal inputs pass through unchanged: all A values at 0.6
		// give 0.6, and then 60 after the two 2-bar averages and the factor 100.
		FormulaData ost = MA(MA((a0 + a1 * 2L + a2 * 3L + a3 * 4L + a4 * 5L) / 15L, 2.0), 2.0) * 100L;
		ost.Name = "OST";
		FormulaData con1 = ost >= 50L;
		con1.Name = "Con1";
		FormulaData con2 = ost < 50L;
		con2.Name = "Con2";
		// Both direction tests compare with the prior bar; when OST is unchanged, both are false
		// and none of the four flags below is set.
		FormulaData con3 = ost > REF(ost, 1.0);
		con3.Name = "Con3";
		FormulaData con4 = ost < REF(ost, 1.0);
		con4.Name = "Con4";
		FormulaData bullRise = IF(con1 & con3, 1L, 0L);
		bullRise.Name = "BullRise";
		bullRise.SetAttrs("ColorLime");
		FormulaData bullFall = IF(con1 & con4, 1L, 0L);
		bullFall.Name = "BullFall";
		bullFall.SetAttrs("ColorGreen");
		FormulaData bearFall = IF(con2 & con4, 1L, 0L);
		bearFall.Name = "BearFall";
		bearFall.SetAttrs("ColorRed");
		FormulaData bearRise = IF(con2 & con3, 1L, 0L);
		bearRise.Name = "BearRise";
		bearRise.SetAttrs("ColorDarkRed");
		FormulaData signal = MA(ost, 2.0);
		signal.Name = "Signal";
		signal.SetAttrs("width2,ColorBlue");
		FormulaData upperZone = MA(ost, 34.0) + 1.3185 * STD(ost, 34.0);
		upperZone.Name = "UZ";
		upperZone.SetAttrs("width2,ColorViolet");
		FormulaData lowerZone = MA(ost, 34.0) - 1.3185 * STD(ost, 34.0);
		lowerZone.Name = "LZ";
		lowerZone.SetAttrs("width2,ColorViolet");
		// Fires only on the bar where BearFall steps from 0 to 1, so BearFall 0,0,1,1 gives
		// 0,0,1,0; this is the only series packaged.
		FormulaData evt = CROSS(bearFall, 0.5);
		evt.Name = "Event";
		return new FormulaPackage(new FormulaData[1] { evt }, "");
	}
}
