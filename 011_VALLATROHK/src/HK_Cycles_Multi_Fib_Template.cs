/*
 * Builds an oscillator package from the bars of the supplied data provider: ten ratios of close to
 * the recent low–high range, over windows of 3 to 233 bars, are smoothed and then re-scaled
 * against their own recent range. Weighted averages of those re-scaled series give eight composite
 * lines, OSTa down to OSTh, on a 0–100 scale. Each composite feeds a set of integer state codes:
 * its quadrant around 50, crossings of its own two-bar average, and position against a band built
 * from its 34-bar mean and spread. Run computes every series in one pass, each from the ones above
 * it, and returns a chosen subset in a fixed order.
 */
#pragma warning disable CS0108

using System.Diagnostics.Contracts;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// This places the formula under the LANDERA category in the user formula list.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Cycles_Multi_Fib_Template : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Empty constructor; all work happens in Run, so an instance holds no state until Run
		/// assigns the data provider.
		/// </summary>
		public HK_Cycles_Multi_Fib_Template()
		{
		}
		/// <summary>
		/// Returns one package built fresh from DP on each call, so the same instance can be run
		/// against different providers; the provider is stored on the base class first, ahead of
		/// every series expression that reads price data.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// < Init >

			base.DataProvider = DP;

			// </ Init >
			var P0 = EMA((((C - LLV(L, 3))) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P0.Name="P0";
			// P0–P9 share one shape and differ only in window length, each of 3, 5, 8, 13 … 233
			// being the sum of the two before it. Each takes the close minus the lowest L of the
			// window, divides by the highest H minus that low, and smooths with a 3-bar EMA. When
			// the window has no range, the IF divides by 1 instead of 0. Example: low 10, high 20,
			// close 15 gives 5 / 10 = 0.5 before smoothing.
			var P1 = EMA((((C - LLV(L, 5))) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P1.Name="P1";
			var P2 = EMA((((C - LLV(L, 8))) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P2.Name="P2";
			var P3 = EMA((((C - LLV(L, 13))) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P3.Name="P3";
			var P4 = EMA((((C - LLV(L, 21))) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P4.Name="P4";
			var P5 = EMA((((C - LLV(L, 34))) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P5.Name="P5";
			var P6 = EMA((((C - LLV(L, 55))) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P6.Name="P6";
			var P7 = EMA((((C - LLV(L, 89))) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P7.Name="P7";
			var P8 = EMA((((C - LLV(L, 144))) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P8.Name="P8";
			var P9 = EMA((((C - LLV(L, 233))) / IF(HHV(H, 233) > LLV(L, 233), HHV(H, 233) - LLV(L, 233), (JalveVel.Edge.Scripting.FormulaData)1)), 3); P9.Name="P9";
			// A0–A9 place each P series within its own low–high over the same window length as
			// that P used, then smooth with a 3-bar EMA. When the range is non-zero the ratio lies
			// between 0 and 1, so the later ×100 steps put the composites on a 0–100 scale. Unlike
			// the P lines, there is no IF around the divisor here.
			var A0 = EMA((((P0 - LLV(P0, 3))) / ((HHV(P0, 3)) - LLV(P0, 3))), 3); A0.Name="A0";
			var A1 = EMA((((P1 - LLV(P1, 5))) / ((HHV(P1, 5)) - LLV(P1, 5))), 3); A1.Name="A1";
			var A2 = EMA((((P2 - LLV(P2, 8))) / ((HHV(P2, 8)) - LLV(P2, 8))), 3); A2.Name="A2";
			var A3 = EMA((((P3 - LLV(P3, 13))) / ((HHV(P3, 13)) - LLV(P3, 13))), 3); A3.Name="A3";
			var A4 = EMA((((P4 - LLV(P4, 21))) / ((HHV(P4, 21)) - LLV(P4, 21))), 3); A4.Name="A4";
			var A5 = EMA((((P5 - LLV(P5, 34))) / ((HHV(P5, 34)) - LLV(P5, 34))), 3); A5.Name="A5";
			var A6 = EMA((((P6 - LLV(P6, 55))) / ((HHV(P6, 55)) - LLV(P6, 55))), 3); A6.Name="A6";
			var A7 = EMA((((P7 - LLV(P7, 89))) / ((HHV(P7, 89)) - LLV(P7, 89))), 3); A7.Name="A7";
			var A8 = EMA((((P8 - LLV(P8, 144))) / ((HHV(P8, 144)) - LLV(P8, 144))), 3); A8.Name="A8";
			var A9 = EMA((((P9 - LLV(P9, 233))) / ((HHV(P9, 233)) - LLV(P9, 233))), 3); A9.Name="A9";
			// OSTa weights A0…A9 by 1 through 10 and divides by their sum, 55, so equal inputs
			// pass through unchanged. If every A is 0.5, the sum is 0.5 × 55, which gives 0.5
			// after division and 50 after ×100. The weighted value is averaged over 2 bars twice
			// before scaling.
			var OSTa = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100; OSTa.Name="OSTa"; OSTa.SetAttrs("ColorBlue");
			// Each following composite drops the longest remaining A series and divides by the new
			// weight sum: 45, 36, 28, 21, 15, 10 and finally 6 for OSTh, which uses only A0–A2.
			// Any edit to the weights must keep each divisor equal to its weight sum, or the 50
			// midpoint used below shifts.
			var OSTb = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9) / 45, 2), 2) * 100; OSTb.Name="OSTb"; OSTb.SetAttrs("ColorBlue");
			var OSTc = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8) / 36, 2), 2) * 100; OSTc.Name="OSTc"; OSTc.SetAttrs("ColorBlue");
			var OSTd = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7) / 28, 2), 2) * 100; OSTd.Name="OSTd"; OSTd.SetAttrs("ColorBlue");
			var OSTe = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6) / 21, 2), 2) * 100; OSTe.Name="OSTe"; OSTe.SetAttrs("ColorBlue");
			var OSTf = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100; OSTf.Name="OSTf"; OSTf.SetAttrs("ColorBlue");
			var OSTg = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4) / 10, 2), 2) * 100; OSTg.Name="OSTg"; OSTg.SetAttrs("ColorBlue");
			var OSTh = MA(MA((A0 + A1 * 2 + A2 * 3) / 6, 2), 2) * 100; OSTh.Name="OSTh"; OSTh.SetAttrs("ColorBlue");
			// Two-bar average of each composite, used as the signal line for the Sig and Sig2
			// codes further down.
			var Avga = MA(OSTa, 2); Avga.Name="Avga";
			var Avgb = MA(OSTb, 2); Avgb.Name="Avgb";
			var Avgc = MA(OSTc, 2); Avgc.Name="Avgc";
			var Avgd = MA(OSTd, 2); Avgd.Name="Avgd";
			var Avge = MA(OSTe, 2); Avge.Name="Avge";
			var Avgf = MA(OSTf, 2); Avgf.Name="Avgf";
			var Avgg = MA(OSTg, 2); Avgg.Name="Avgg";
			var Avgh = MA(OSTh, 2); Avgh.Name="Avgh";
			// For each composite, Con1/Con2 split at 50, with 50 itself counting as the upper
			// side. Con3/Con4 compare the value with the previous bar, so a bar equal to the one
			// before sets neither of them.
			var Con1a = OSTa >= 50; Con1a.Name="Con1a";
			var Con2a = OSTa < 50; Con2a.Name="Con2a";
			var Con3a = OSTa > REF(OSTa, 1); Con3a.Name="Con3a";
			var Con4a = OSTa < REF(OSTa, 1); Con4a.Name="Con4a";
			var Con1b = OSTb >= 50; Con1b.Name="Con1b";
			var Con2b = OSTb < 50; Con2b.Name="Con2b";
			var Con3b = OSTb > REF(OSTb, 1); Con3b.Name="Con3b";
			var Con4b = OSTb < REF(OSTb, 1); Con4b.Name="Con4b";
			var Con1c = OSTc >= 50; Con1c.Name="Con1c";
			var Con2c = OSTc < 50; Con2c.Name="Con2c";
			var Con3c = OSTc > REF(OSTc, 1); Con3c.Name="Con3c";
			var Con4c = OSTc < REF(OSTc, 1); Con4c.Name="Con4c";
			var Con1d = OSTd >= 50; Con1d.Name="Con1d";
			var Con2d = OSTd < 50; Con2d.Name="Con2d";
			var Con3d = OSTd > REF(OSTd, 1); Con3d.Name="Con3d";
			var Con4d = OSTd < REF(OSTd, 1); Con4d.Name="Con4d";
			var Con1e = OSTe >= 50; Con1e.Name="Con1e";
			var Con2e = OSTe < 50; Con2e.Name="Con2e";
			var Con3e = OSTe > REF(OSTe, 1); Con3e.Name="Con3e";
			var Con4e = OSTe < REF(OSTe, 1); Con4e.Name="Con4e";
			var Con1f = OSTf >= 50; Con1f.Name="Con1f";
			var Con2f = OSTf < 50; Con2f.Name="Con2f";
			var Con3f = OSTf > REF(OSTf, 1); Con3f.Name="Con3f";
			var Con4f = OSTf < REF(OSTf, 1); Con4f.Name="Con4f";
			var Con1g = OSTg >= 50; Con1g.Name="Con1g";
			var Con2g = OSTg < 50; Con2g.Name="Con2g";
			var Con3g = OSTg > REF(OSTg, 1); Con3g.Name="Con3g";
			var Con4g = OSTg < REF(OSTg, 1); Con4g.Name="Con4g";
			var Con1h = OSTh >= 50; Con1h.Name="Con1h";
			var Con2h = OSTh < 50; Con2h.Name="Con2h";
			var Con3h = OSTh > REF(OSTh, 1); Con3h.Name="Con3h";
			var Con4h = OSTh < REF(OSTh, 1); Con4h.Name="Con4h";
			// Within one suffix at most one of the four IFs below is non-zero, because Con1/Con2
			// are exclusive and so are Con3/Con4. Each one codes a quadrant: at or above 50 and
			// rising gives 2, at or above 50 and falling gives 1, below 50 and falling gives −2,
			// below 50 and rising gives −1.
			var BullRisea = IF(Con1a & Con3a, 2, 0); BullRisea.Name="BullRisea";
			var BullFalla = IF(Con1a & Con4a, 1, 0); BullFalla.Name="BullFalla";
			var BearFalla = IF(Con2a & Con4a, -2, 0); BearFalla.Name="BearFalla";
			var BearRisea = IF(Con2a & Con3a, -1, 0); BearRisea.Name="BearRisea";
			var BullRiseb = IF(Con1b & Con3b, 2, 0); BullRiseb.Name="BullRiseb";
			var BullFallb = IF(Con1b & Con4b, 1, 0); BullFallb.Name="BullFallb";
			var BearFallb = IF(Con2b & Con4b, -2, 0); BearFallb.Name="BearFallb";
			var BearRiseb = IF(Con2b & Con3b, -1, 0); BearRiseb.Name="BearRiseb";
			var BullRisec = IF(Con1c & Con3c, 2, 0); BullRisec.Name="BullRisec";
			var BullFallc = IF(Con1c & Con4c, 1, 0); BullFallc.Name="BullFallc";
			var BearFallc = IF(Con2c & Con4c, -2, 0); BearFallc.Name="BearFallc";
			var BearRisec = IF(Con2c & Con3c, -1, 0); BearRisec.Name="BearRisec";
			var BullRised = IF(Con1d & Con3d, 2, 0); BullRised.Name="BullRised";
			var BullFalld = IF(Con1d & Con4d, 1, 0); BullFalld.Name="BullFalld";
			var BearFalld = IF(Con2d & Con4d, -2, 0); BearFalld.Name="BearFalld";
			var BearRised = IF(Con2d & Con3d, -1, 0); BearRised.Name="BearRised";
			var BullRisee = IF(Con1e & Con3e, 2, 0); BullRisee.Name="BullRisee";
			var BullFalle = IF(Con1e & Con4e, 1, 0); BullFalle.Name="BullFalle";
			var BearFalle = IF(Con2e & Con4e, -2, 0); BearFalle.Name="BearFalle";
			var BearRisee = IF(Con2e & Con3e, -1, 0); BearRisee.Name="BearRisee";
			var BullRisef = IF(Con1f & Con3f, 2, 0); BullRisef.Name="BullRisef";
			var BullFallf = IF(Con1f & Con4f, 1, 0); BullFallf.Name="BullFallf";
			var BearFallf = IF(Con2f & Con4f, -2, 0); BearFallf.Name="BearFallf";
			var BearRisef = IF(Con2f & Con3f, -1, 0); BearRisef.Name="BearRisef";
			var BullRiseg = IF(Con1g & Con3g, 2, 0); BullRiseg.Name="BullRiseg";
			var BullFallg = IF(Con1g & Con4g, 1, 0); BullFallg.Name="BullFallg";
			var BearFallg = IF(Con2g & Con4g, -2, 0); BearFallg.Name="BearFallg";
			var BearRiseg = IF(Con2g & Con3g, -1, 0); BearRiseg.Name="BearRiseg";
			var BullRiseh = IF(Con1h & Con3h, 2, 0); BullRiseh.Name="BullRiseh";
			var BullFallh = IF(Con1h & Con4h, 1, 0); BullFallh.Name="BullFallh";
			var BearFallh = IF(Con2h & Con4h, -2, 0); BearFallh.Name="BearFallh";
			var BearRiseh = IF(Con2h & Con3h, -1, 0); BearRiseh.Name="BearRiseh";
			// Summing the four quadrant codes therefore gives a single value in {−2, −1, 0, 1, 2}.
			// Example: OSTa 60, up from 55, gives 2 + 0 + 0 + 0 = 2. A flat bar, with no change
			// from the bar before, gives 0 whatever its level.
			var Wavea = BullRisea + BullFalla + BearFalla + BearRisea; Wavea.Name="Wavea";
			var Waveb = BullRiseb + BullFallb + BearFallb + BearRiseb; Waveb.Name="Waveb";
			var Wavec = BullRisec + BullFallc + BearFallc + BearRisec; Wavec.Name="Wavec";
			var Waved = BullRised + BullFalld + BearFalld + BearRised; Waved.Name="Waved";
			var Wavee = BullRisee + BullFalle + BearFalle + BearRisee; Wavee.Name="Wavee";
			var Wavef = BullRisef + BullFallf + BearFallf + BearRisef; Wavef.Name="Wavef";
			var Waveg = BullRiseg + BullFallg + BearFallg + BearRiseg; Waveg.Name="Waveg";
			var Waveh = BullRiseh + BullFallh + BearFallh + BearRiseh; Waveh.Name="Waveh";
			// The Wave codes shifted back 1 to 4 bars. They let the output carry the last five
			// states of each composite side by side on the current bar.
			var R1Wavea = REF(Wavea, 1); R1Wavea.Name="R1Wavea";
			var R2Wavea = REF(Wavea, 2); R2Wavea.Name="R2Wavea";
			var R3Wavea = REF(Wavea, 3); R3Wavea.Name="R3Wavea";
			var R4Wavea = REF(Wavea, 4); R4Wavea.Name="R4Wavea";
			var R1Waveb = REF(Waveb, 1); R1Waveb.Name="R1Waveb";
			var R2Waveb = REF(Waveb, 2); R2Waveb.Name="R2Waveb";
			var R3Waveb = REF(Waveb, 3); R3Waveb.Name="R3Waveb";
			var R4Waveb = REF(Waveb, 4); R4Waveb.Name="R4Waveb";
			var R1Wavec = REF(Wavec, 1); R1Wavec.Name="R1Wavec";
			var R2Wavec = REF(Wavec, 2); R2Wavec.Name="R2Wavec";
			var R3Wavec = REF(Wavec, 3); R3Wavec.Name="R3Wavec";
			var R4Wavec = REF(Wavec, 4); R4Wavec.Name="R4Wavec";
			var R1Waved = REF(Waved, 1); R1Waved.Name="R1Waved";
			var R2Waved = REF(Waved, 2); R2Waved.Name="R2Waved";
			var R3Waved = REF(Waved, 3); R3Waved.Name="R3Waved";
			var R4Waved = REF(Waved, 4); R4Waved.Name="R4Waved";
			var R1Wavee = REF(Wavee, 1); R1Wavee.Name="R1Wavee";
			var R2Wavee = REF(Wavee, 2); R2Wavee.Name="R2Wavee";
			var R3Wavee = REF(Wavee, 3); R3Wavee.Name="R3Wavee";
			var R4Wavee = REF(Wavee, 4); R4Wavee.Name="R4Wavee";
			var R1Wavef = REF(Wavef, 1); R1Wavef.Name="R1Wavef";
			var R2Wavef = REF(Wavef, 2); R2Wavef.Name="R2Wavef";
			var R3Wavef = REF(Wavef, 3); R3Wavef.Name="R3Wavef";
			var R4Wavef = REF(Wavef, 4); R4Wavef.Name="R4Wavef";
			var R1Waveg = REF(Waveg, 1); R1Waveg.Name="R1Waveg";
			var R2Waveg = REF(Waveg, 2); R2Waveg.Name="R2Waveg";
			var R3Waveg = REF(Waveg, 3); R3Waveg.Name="R3Waveg";
			var R4Waveg = REF(Waveg, 4); R4Waveg.Name="R4Waveg";
			var R1Waveh = REF(Waveh, 1); R1Waveh.Name="R1Waveh";
			var R2Waveh = REF(Waveh, 2); R2Waveh.Name="R2Waveh";
			var R3Waveh = REF(Waveh, 3); R3Waveh.Name="R3Waveh";
			var R4Waveh = REF(Waveh, 4); R4Waveh.Name="R4Waveh";
			// Sig codes the bar on which a composite crosses its two-bar average: crossing above
			// gives 1, crossing below gives −1, any other bar gives 0. The above-cross is tested
			// first.
			var Siga = IF(CROSSABOVE(OSTa, Avga), 1, IF(CROSSBELOW(OSTa, Avga), -1, 0)); Siga.Name="Siga";
			var Sigb = IF(CROSSABOVE(OSTb, Avgb), 1, IF(CROSSBELOW(OSTb, Avgb), -1, 0)); Sigb.Name="Sigb";
			var Sigc = IF(CROSSABOVE(OSTc, Avgc), 1, IF(CROSSBELOW(OSTc, Avgc), -1, 0)); Sigc.Name="Sigc";
			var Sigd = IF(CROSSABOVE(OSTd, Avgd), 1, IF(CROSSBELOW(OSTd, Avgd), -1, 0)); Sigd.Name="Sigd";
			var Sige = IF(CROSSABOVE(OSTe, Avge), 1, IF(CROSSBELOW(OSTe, Avge), -1, 0)); Sige.Name="Sige";
			var Sigf = IF(CROSSABOVE(OSTf, Avgf), 1, IF(CROSSBELOW(OSTf, Avgf), -1, 0)); Sigf.Name="Sigf";
			var Sigg = IF(CROSSABOVE(OSTg, Avgg), 1, IF(CROSSBELOW(OSTg, Avgg), -1, 0)); Sigg.Name="Sigg";
			var Sigh = IF(CROSSABOVE(OSTh, Avgh), 1, IF(CROSSBELOW(OSTh, Avgh), -1, 0)); Sigh.Name="Sigh";
			// Sig2 is a level state rather than a crossing: 1 while the composite is strictly
			// above its average, 0 when equal or below. So it keeps its value between crossings,
			// while Sig fires only on the crossing bar.
			var Sig2a = IF((OSTa > Avga), 1, 0); Sig2a.Name="Sig2a";
			var Sig2b = IF((OSTb > Avgb), 1, 0); Sig2b.Name="Sig2b";
			var Sig2c = IF((OSTc > Avgc), 1, 0); Sig2c.Name="Sig2c";
			var Sig2d = IF((OSTd > Avgd), 1, 0); Sig2d.Name="Sig2d";
			var Sig2e = IF((OSTe > Avge), 1, 0); Sig2e.Name="Sig2e";
			var Sig2f = IF((OSTf > Avgf), 1, 0); Sig2f.Name="Sig2f";
			var Sig2g = IF((OSTg > Avgg), 1, 0); Sig2g.Name="Sig2g";
			var Sig2h = IF((OSTh > Avgh), 1, 0); Sig2h.Name="Sig2h";
			// UZ and LZ form a band symmetric around the composite's 34-bar moving average, offset
			// by a fixed multiple of its 34-bar standard deviation. When the series is flat over
			// the window, the band narrows to the mean itself.
			var UZa = MA(OSTa, 34) + 1.3185 * STD(OSTa, 34); UZa.Name="UZa";
			var LZa = MA(OSTa, 34) - 1.3185 * STD(OSTa, 34); LZa.Name="LZa";
			var UZb = MA(OSTb, 34) + 1.3185 * STD(OSTb, 34); UZb.Name="UZb";
			var LZb = MA(OSTb, 34) - 1.3185 * STD(OSTb, 34); LZb.Name="LZb";
			var UZc = MA(OSTc, 34) + 1.3185 * STD(OSTc, 34); UZc.Name="UZc";
			var LZc = MA(OSTc, 34) - 1.3185 * STD(OSTc, 34); LZc.Name="LZc";
			var UZd = MA(OSTd, 34) + 1.3185 * STD(OSTd, 34); UZd.Name="UZd";
			var LZd = MA(OSTd, 34) - 1.3185 * STD(OSTd, 34); LZd.Name="LZd";
			var UZe = MA(OSTe, 34) + 1.3185 * STD(OSTe, 34); UZe.Name="UZe";
			var LZe = MA(OSTe, 34) - 1.3185 * STD(OSTe, 34); LZe.Name="LZe";
			var UZf = MA(OSTf, 34) + 1.3185 * STD(OSTf, 34); UZf.Name="UZf";
			var LZf = MA(OSTf, 34) - 1.3185 * STD(OSTf, 34); LZf.Name="LZf";
			var UZg = MA(OSTg, 34) + 1.3185 * STD(OSTg, 34); UZg.Name="UZg";
			var LZg = MA(OSTg, 34) - 1.3185 * STD(OSTg, 34); LZg.Name="LZg";
			var UZh = MA(OSTh, 34) + 1.3185 * STD(OSTh, 34); UZh.Name="UZh";
			var LZh = MA(OSTh, 34) - 1.3185 * STD(OSTh, 34); LZh.Name="LZh";
			// Zone gives 1 strictly above the upper band, −1 strictly below the lower band, and 0
			// on or between the two lines.
			var Zonea = IF((OSTa > UZa), 1, IF((OSTa < LZa), -1, 0)); Zonea.Name="Zonea";
			var Zoneb = IF((OSTb > UZb), 1, IF((OSTb < LZb), -1, 0)); Zoneb.Name="Zoneb";
			var Zonec = IF((OSTc > UZc), 1, IF((OSTc < LZc), -1, 0)); Zonec.Name="Zonec";
			var Zoned = IF((OSTd > UZd), 1, IF((OSTd < LZd), -1, 0)); Zoned.Name="Zoned";
			var Zonee = IF((OSTe > UZe), 1, IF((OSTe < LZe), -1, 0)); Zonee.Name="Zonee";
			var Zonef = IF((OSTf > UZf), 1, IF((OSTf < LZf), -1, 0)); Zonef.Name="Zonef";
			var Zoneg = IF((OSTg > UZg), 1, IF((OSTg < LZg), -1, 0)); Zoneg.Name="Zoneg";
			var Zoneh = IF((OSTh > UZh), 1, IF((OSTh < LZh), -1, 0)); Zoneh.Name="Zoneh";
			// ZX codes band crossings in nested priority: above LZ gives 1, above UZ gives 2,
			// below UZ gives −1, below LZ gives −2, otherwise 0. If one bar jumps from under LZ to
			// over UZ, both above-tests hold and the earlier one wins, so the code is 1, not 2.
			// Reordering the nesting changes which code such bars get.
			var ZXa = IF(CROSSABOVE(OSTa, LZa), 1, IF(CROSSABOVE(OSTa, UZa), 2, IF(CROSSBELOW(OSTa, UZa), -1, IF(CROSSBELOW(OSTa, LZa), -2, 0)))); ZXa.Name="ZXa";
			var ZXb = IF(CROSSABOVE(OSTb, LZb), 1, IF(CROSSABOVE(OSTb, UZb), 2, IF(CROSSBELOW(OSTb, UZb), -1, IF(CROSSBELOW(OSTb, LZb), -2, 0)))); ZXb.Name="ZXb";
			var ZXc = IF(CROSSABOVE(OSTc, LZc), 1, IF(CROSSABOVE(OSTc, UZc), 2, IF(CROSSBELOW(OSTc, UZc), -1, IF(CROSSBELOW(OSTc, LZc), -2, 0)))); ZXc.Name="ZXc";
			var ZXd = IF(CROSSABOVE(OSTd, LZd), 1, IF(CROSSABOVE(OSTd, UZd), 2, IF(CROSSBELOW(OSTd, UZd), -1, IF(CROSSBELOW(OSTd, LZd), -2, 0)))); ZXd.Name="ZXd";
			var ZXe = IF(CROSSABOVE(OSTe, LZe), 1, IF(CROSSABOVE(OSTe, UZe), 2, IF(CROSSBELOW(OSTe, UZe), -1, IF(CROSSBELOW(OSTe, LZe), -2, 0)))); ZXe.Name="ZXe";
			var ZXf = IF(CROSSABOVE(OSTf, LZf), 1, IF(CROSSABOVE(OSTf, UZf), 2, IF(CROSSBELOW(OSTf, UZf), -1, IF(CROSSBELOW(OSTf, LZf), -2, 0)))); ZXf.Name="ZXf";
			var ZXg = IF(CROSSABOVE(OSTg, LZg), 1, IF(CROSSABOVE(OSTg, UZg), 2, IF(CROSSBELOW(OSTg, UZg), -1, IF(CROSSBELOW(OSTg, LZg), -2, 0)))); ZXg.Name="ZXg";
			var ZXh = IF(CROSSABOVE(OSTh, LZh), 1, IF(CROSSABOVE(OSTh, UZh), 2, IF(CROSSBELOW(OSTh, UZh), -1, IF(CROSSBELOW(OSTh, LZh), -2, 0)))); ZXh.Name="ZXh";

			// The array order fixes the order of the series in the returned package, and only
			// series listed here are returned. The Con flags and most Bull/Bear parts are used
			// only as inputs above; of the quadrant parts, BullRiseh alone is listed. The package
			// is built with an empty string as its second argument.
			return (new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { OSTa, OSTb, OSTc, OSTd, OSTe, OSTf, OSTg, OSTh, Avga, Avgb, Avgc, Avgd, Avge, Avgf, Avgg, Avgh, BullRiseh, Wavea, Waveb, Wavec, Waved, Wavee, Wavef, Waveg, Waveh, R1Wavea, R2Wavea, R3Wavea, R4Wavea, R1Waveb, R2Waveb, R3Waveb, R4Waveb, R1Wavec, R2Wavec, R3Wavec, R4Wavec, R1Waved, R2Waved, R3Waved, R4Waved, R1Wavee, R2Wavee, R3Wavee, R4Wavee, R1Wavef, R2Wavef, R3Wavef, R4Wavef, R1Waveg, R2Waveg, R3Waveg, R4Waveg, R1Waveh, R2Waveh, R3Waveh, R4Waveh, Siga, Sigb, Sigc, Sigd, Sige, Sigf, Sigg, Sigh, Sig2a, Sig2b, Sig2c, Sig2d, Sig2e, Sig2f, Sig2g, Sig2h, UZa, LZa, UZb, LZb, UZc, LZc, UZd, LZd, UZe, LZe, UZf, LZf, UZg, LZg, UZh, LZh, Zonea, Zoneb, Zonec, Zoned, Zonee, Zonef, Zoneg, Zoneh, ZXa, ZXb, ZXc, ZXd, ZXe, ZXf, ZXg, ZXh }, ""));

		}
		/// <summary>
		/// Fixed display name returned for every instance.
		/// </summary>
		public override string LongName
		{
			get { return "Template"; }
		}
		/// <summary>
		/// Description is always the empty string.
		/// </summary>
		public override string Description { get { return ""; } }
	}
}
