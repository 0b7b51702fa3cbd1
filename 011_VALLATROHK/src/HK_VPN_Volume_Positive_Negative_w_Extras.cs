/*
 * Builds a chart indicator that weighs volume on bars where typical price rose by at least a tenth
 * of ATR against volume on bars where it fell by as much. It also marks bars where volume, or
 * volume relative to bar range, reaches an extreme of its recent window. Run derives every series
 * bar by bar through FormulaData operators and returns 51 series: the VPN line and its EMA, four
 * fills and a Hull average around them, forty stacked squares for up and down climax bars, and
 * four fixed-level streak lines. PDS and APDS are the only inputs registered in the constructor.
 * The two lookbacks, the Hull length and use2bars are fixed inside Run.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	/// <summary>
	/// Filed under the HK category. The constructor registers the two numeric inputs, and Run
	/// produces every output series from them in one pass.
	/// </summary>
	[UserCategory("HK")]
	public class HK_VPN_Volume_Positive_Negative_w_Extras : FormulaBase
{

/// <summary>
/// Bar count used for the ATR, both volume sums, the volume average and the per-bar divisor in VPN.
/// It is registered in the constructor as an integer input with the values 30, 0 and 100.
/// </summary>
public double PDS;
/// <summary>
/// Period of the EMA that smooths VPN into VPNA. It is registered as an integer input with the
/// values 3, 0 and 100.
/// </summary>
public double APDS;

    
	public HK_VPN_Volume_Positive_Negative_w_Extras()
{
 
 // The name strings passed here match the public fields PDS and APDS.
 this.AddParam("PDS","30", "0","100", "", FormulaParamType.Integer) ;
 this.AddParam("APDS","3", "0","100", "", FormulaParamType.Integer) ;   


}

#pragma warning disable 0219


		/// <summary>
		/// Each call rebinds the indicator to the given provider before any series below is
		/// evaluated.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
// Typical price is the mean of high, low and close. For example, H 12, L 9 and C 10.5 give 10.5.
// Its bar-to-bar change decides which side each bar's volume is counted on.
FormulaData Apr = ((HIGH + LOW + CLOSE) / (FormulaData)3)
/* ExcludeStart */
    .Named("Apr")/* ExcludeEnd */
;

// Threshold for a counted move: one tenth of the PDS-bar ATR. With an ATR of 2.0, typical price
// must move at least 0.2 from the prior bar.
FormulaData At = (ATR(PDS) * (FormulaData)0.1)
/* ExcludeStart */
    .Named("At")/* ExcludeEnd */
;

// Full volume is counted as positive only when typical price rose by at least At from the previous
// bar; otherwise the value is 0. A move smaller than At in either direction puts the bar's volume
// in neither Vpd nor VNd.
FormulaData Vpd = IF((Apr >= (REF(Apr, 1) + At)), VOLUME, (FormulaData)0)
/* ExcludeStart */
    .Named("Vpd")/* ExcludeEnd */
;

// Mirror of Vpd: full volume when typical price fell by at least At, otherwise 0.
FormulaData VNd = IF((Apr <= (REF(Apr, 1) - At)), VOLUME, (FormulaData)0)
/* ExcludeStart */
    .Named("VNd")/* ExcludeEnd */
;

// Rolling PDS-bar totals of the positive and negative volume.
FormulaData VP = SUM(Vpd, PDS)
/* ExcludeStart */
    .Named("VP")/* ExcludeEnd */
;

FormulaData VN = SUM(VNd, PDS)
/* ExcludeStart */
    .Named("VN")/* ExcludeEnd */
;

// Net volume is divided by average volume, then spread per bar and scaled to percent. Example with
// PDS 30: VP 600,000, VN 300,000 and an average of 100,000 give (300,000 / 100,000) / 30 * 100 =
// 10. The result is positive when rising-bar volume dominates.
FormulaData VPN = ((((VP - VN) / MA(VOLUME, PDS)) / (FormulaData)PDS) * (FormulaData)100)
/* ExcludeStart */
    .Named("VPN")/* ExcludeEnd */
;
// Styles VPN as a wide blue line. It is the first series in the returned package.
VPN
/* ExcludeStart */
    .SetAttrs("Width2,Color.Blue")/* ExcludeEnd */
;

// Signal line: the APDS-period EMA of VPN, styled red below.
FormulaData VPNA = EMA(VPN, APDS)
/* ExcludeStart */
    .Named("VPNA")/* ExcludeEnd */
;
VPNA
/* ExcludeStart */
    .SetAttrs("Width2,Color.Red")/* ExcludeEnd */
;

// Per-bar upper and lower of the two lines, used to choose the zero fills below.
FormulaData MMax = MAX(new FormulaData[] {VPN, VPNA})
/* ExcludeStart */
    .Named("MMax")/* ExcludeEnd */
;

FormulaData MMin = MIN(new FormulaData[] {VPN, VPNA})
/* ExcludeStart */
    .Named("MMin")/* ExcludeEnd */
;

// Fills from the lower line down to zero only when both lines are above zero. Plot2 fills from the
// upper line up to zero only when both are below, so a bar where the lines straddle zero gets
// neither zero fill.
FormulaData Plot1 = FILLRGN((MMin > (FormulaData)0), MMin, (FormulaData)0)
/* ExcludeStart */
    .SetAttrs("Brush#200000FF")/* ExcludeEnd */
;

FormulaData Plot2 = FILLRGN((MMax < (FormulaData)0), MMax, (FormulaData)0)
/* ExcludeStart */
    .SetAttrs("Brush#30FF7F50")/* ExcludeEnd */
;

// Shades the band between VPN and VPNA with one brush when VPN leads and with Plot4's brush when
// VPNA leads. On bars where the two are equal, neither condition holds.
FormulaData Plot3 = FILLRGN((VPN > VPNA), VPN, VPNA)
/* ExcludeStart */
    .SetAttrs("Brush#600000FF")/* ExcludeEnd */
;

FormulaData Plot4 = FILLRGN((VPNA > VPN), VPNA, VPN)
/* ExcludeStart */
    .SetAttrs("Brush#50FF0000")/* ExcludeEnd */
;

// Hull moving average of VPN with a fixed length of 55 bars, independent of PDS.
FormulaData Plot5 = HULLMA(VPN, 55)
/* ExcludeStart */
    .SetAttrs("width2")/* ExcludeEnd */
;

// Bar range, high minus low, kept non-negative by ABS. A zero range is the case guarded by x1, x3
// and the IFs in value8 to value12.
FormulaData range = ABS((HIGH - LOW))
/* ExcludeStart */
    .Named("range")/* ExcludeEnd */
;

// Up bar with a nonzero range; x2 gives its share of volume.
FormulaData x1 = ((CLOSE > OPEN) & (range != 0))
/* ExcludeStart */
    .Named("x1")/* ExcludeEnd */
;

// Up-bar share is range / (2*range - (CLOSE - OPEN)) of V. Example: range 2, OPEN 10, CLOSE 11
// gives 2 / 3 of V. A bar opening at its low and closing at its high gives range / range, which is
// all of V.
FormulaData x2 = ((range / ((((FormulaData)2 * range) + OPEN) - CLOSE)) * V)
/* ExcludeStart */
    .Named("x2")/* ExcludeEnd */
;

FormulaData x3 = ((CLOSE < OPEN) & (range != 0))
/* ExcludeStart */
    .Named("x3")/* ExcludeEnd */
;

// Down-bar share is (range - (OPEN - CLOSE)) / (2*range - (OPEN - CLOSE)) of V. Example: range 2,
// OPEN 11, CLOSE 10 gives 1 / 3 of V. A bar opening at its high and closing at its low gives 0.
FormulaData x4 = (((range + CLOSE) - OPEN) / ((((FormulaData)2 * range) + CLOSE) - OPEN) * V)
/* ExcludeStart */
    .Named("x4")/* ExcludeEnd */
;

// Equal open and close, tested without a range check. Such a bar gets half the volume through x6.
FormulaData x5 = (CLOSE == OPEN)
/* ExcludeStart */
    .Named("x5")/* ExcludeEnd */
;

FormulaData x6 = ((FormulaData)0.5 * V)
/* ExcludeStart */
    .Named("x6")/* ExcludeEnd */
;

// Picks the share by bar type in the order up, down, equal. A bar matching none gets NaN, which
// then carries into value2 and every value built from value1.
FormulaData value1 = IF(x1, x2, IF(x3, x4, IF(x5, x6, (FormulaData)Double.NaN)))
/* ExcludeStart */
    .Named("value1")/* ExcludeEnd */
;

// The remaining volume, so value1 + value2 equals V whenever value1 is a number.
FormulaData value2 = (V - value1)
/* ExcludeStart */
    .Named("value2")/* ExcludeEnd */
;

// Hence value3 is the absolute volume. It is the measure tested for window lows in cond1 and the
// height source for the squares.
FormulaData value3 = ABS((value1 + value2))
/* ExcludeStart */
    .Named("value3")/* ExcludeEnd */
;

// value4 to value7 multiply a share, or a difference of shares, by the range. cond2 to cond5 look
// for their window highs.
FormulaData value4 = (value1 * range)
/* ExcludeStart */
    .Named("value4")/* ExcludeEnd */
;

FormulaData value5 = ((value1 - value2) * range)
/* ExcludeStart */
    .Named("value5")/* ExcludeEnd */
;

FormulaData value6 = (value2 * range)
/* ExcludeStart */
    .Named("value6")/* ExcludeEnd */
;

FormulaData value7 = ((value2 - value1) * range)
/* ExcludeStart */
    .Named("value7")/* ExcludeEnd */
;

// value8 to value11 are the same quantities per unit of range. A range of 0 gives NaN instead of a
// division by zero. For example, value1 of 600 on a range of 2 gives value8 = 300.
FormulaData value8 = IF((range != 0), (value1 / range), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value8")/* ExcludeEnd */
;

FormulaData value9 = IF((range != 0), ((value1 - value2) / range), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value9")/* ExcludeEnd */
;

FormulaData value10 = IF((range != 0), (value2 / range), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value10")/* ExcludeEnd */
;

FormulaData value11 = IF((range != 0), ((value2 - value1) / range), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value11")/* ExcludeEnd */
;

// Volume per unit of range, with no direction test. cond10 flags its window high.
FormulaData value12 = IF((range != 0), (value3 / range), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value12")/* ExcludeEnd */
;

// Fixed at 0. value13 to value22 are built only under IF(use2bars, ...), so each takes its NaN
// branch. cond11 to cond20, and their weak forms, require use2bars == 1 and stay false.
FormulaData use2bars = ((FormulaData)0)
/* ExcludeStart */
    .Named("use2bars")/* ExcludeEnd */
;

// Compares value3 with its indexed value3[1] entry; like the rest of this block, it yields NaN
// while use2bars is 0.
FormulaData value13 = IF(use2bars, (value3 - (FormulaData)value3[1]), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value13")/* ExcludeEnd */
;

// Two-bar forms combine the current and indexed shares, then multiply or divide by the span HHV(H,
// 2) - LLV(L, 2) of the two bars' highs and lows.
FormulaData value14 = IF(use2bars, ((value1 + (FormulaData)value1[1]) * (HHV(H, 2) - LLV(L, 2))), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value14")/* ExcludeEnd */
;

FormulaData value15 = IF(use2bars, (((value1 + (FormulaData)value1[1]) - value2) - (FormulaData)value2[1]) * (HHV(H, 2) - LLV(L, 2)), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value15")/* ExcludeEnd */
;

FormulaData value16 = IF(use2bars, (value2 + (FormulaData)value2[1]) * (HHV(H, 2) - LLV(L, 2)), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value16")/* ExcludeEnd */
;

FormulaData value17 = IF(use2bars, (((value2 + (FormulaData)value2[1]) - value1) - (FormulaData)value1[1]) * (HHV(H, 2) - LLV(L, 2)), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value17")/* ExcludeEnd */
;

FormulaData value18 = IF(use2bars, (((value1 + (FormulaData)value1[1]) - value2) - (FormulaData)value2[1]) / (HHV(H, 2) - LLV(L, 2)), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value18")/* ExcludeEnd */
;

FormulaData value19 = IF(use2bars, (((value1 + (FormulaData)value1[1]) - value2) - (FormulaData)value2[1]) / (HHV(H, 2) - LLV(L, 2)), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value19")/* ExcludeEnd */
;

FormulaData value20 = IF(use2bars, ((value2 + (FormulaData)value2[1]) / (HHV(H, 2) - LLV(L, 2))), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value20")/* ExcludeEnd */
;

FormulaData value21 = IF(use2bars, (((value2 + (FormulaData)value2[1]) - value1) - (FormulaData)value1[1]) / (HHV(H, 2) - LLV(L, 2)), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value21")/* ExcludeEnd */
;

FormulaData value22 = IF(use2bars, (value13 / (HHV(H, 2) - LLV(L, 2))), (FormulaData)Double.NaN)
/* ExcludeStart */
    .Named("value22")/* ExcludeEnd */
;

// Window for the strong signals. Every test below is repeated over Lookback_weak in the *_w set.
FormulaData lookback = ((FormulaData)20)
/* ExcludeStart */
    .Named("lookback")/* ExcludeEnd */
;

// True when this bar's value3 equals the lowest value3 in the window. Because the test is
// equality, a tie with an earlier low also counts.
FormulaData cond1 = (value3 == LLV(value3, lookback))
/* ExcludeStart */
    .Named("cond1")/* ExcludeEnd */
;

// Each of cond2 to cond9 pairs an extreme with a bar direction. Up bars need highs of value4 or
// value5, or lows of value10 or value11. Down bars need highs of value6 or value7, or lows of
// value8 or value9.
FormulaData cond2 = ((value4 == HHV(value4, lookback)) & (CLOSE > OPEN))
/* ExcludeStart */
    .Named("cond2")/* ExcludeEnd */
;

FormulaData cond3 = ((value5 == HHV(value5, lookback)) & (CLOSE > OPEN))
/* ExcludeStart */
    .Named("cond3")/* ExcludeEnd */
;

FormulaData cond4 = ((value6 == HHV(value6, lookback)) & (CLOSE < OPEN))
/* ExcludeStart */
    .Named("cond4")/* ExcludeEnd */
;

FormulaData cond5 = ((value7 == HHV(value7, lookback)) & (CLOSE < OPEN))
/* ExcludeStart */
    .Named("cond5")/* ExcludeEnd */
;

FormulaData cond6 = ((value8 == LLV(value8, lookback)) & (CLOSE < OPEN))
/* ExcludeStart */
    .Named("cond6")/* ExcludeEnd */
;

FormulaData cond7 = ((value9 == LLV(value9, lookback)) & (CLOSE < OPEN))
/* ExcludeStart */
    .Named("cond7")/* ExcludeEnd */
;

FormulaData cond8 = ((value10 == LLV(value10, lookback)) & (CLOSE > OPEN))
/* ExcludeStart */
    .Named("cond8")/* ExcludeEnd */
;

FormulaData cond9 = ((value11 == LLV(value11, lookback)) & (CLOSE > OPEN))
/* ExcludeStart */
    .Named("cond9")/* ExcludeEnd */
;

// Highest volume per range point in the window, regardless of direction.
FormulaData cond10 = (value12 == HHV(value12, lookback))
/* ExcludeStart */
    .Named("cond10")/* ExcludeEnd */
;

FormulaData cond11 = ((use2bars == 1) & (value13 == LLV(value13, lookback)))
/* ExcludeStart */
    .Named("cond11")/* ExcludeEnd */
;

// The two-bar direction tests also require the previous bar to run the same way, checked by
// comparing REF(CLOSE, 1) with REF(OPEN, 1).
FormulaData cond12 = ((((use2bars == 1) & (value14 == HHV(value14, lookback))) & (CLOSE > OPEN)) & (REF(CLOSE, 1) > REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond12")/* ExcludeEnd */
;

FormulaData cond13 = ((((use2bars == 1) & (value15 == HHV(value15, lookback))) & (CLOSE > OPEN)) & (REF(CLOSE, 1) > REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond13")/* ExcludeEnd */
;

FormulaData cond14 = ((((use2bars == 1) & (value16 == HHV(value16, lookback))) & (CLOSE < OPEN)) & (REF(CLOSE, 1) < REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond14")/* ExcludeEnd */
;

FormulaData cond15 = ((((use2bars == 1) & (value17 == HHV(value17, lookback))) & (CLOSE < OPEN)) & (REF(CLOSE, 1) < REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond15")/* ExcludeEnd */
;

FormulaData cond16 = ((((use2bars == 1) & (value18 == LLV(value18, lookback))) & (CLOSE < OPEN)) & (REF(CLOSE, 1) < REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond16")/* ExcludeEnd */
;

FormulaData cond17 = ((((use2bars == 1) & (value19 == LLV(value19, lookback))) & (CLOSE < OPEN)) & (REF(CLOSE, 1) < REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond17")/* ExcludeEnd */
;

FormulaData cond18 = ((((use2bars == 1) & (value20 == LLV(value20, lookback))) & (CLOSE > OPEN)) & (REF(CLOSE, 1) > REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond18")/* ExcludeEnd */
;

FormulaData cond19 = ((((use2bars == 1) & (value21 == LLV(value21, lookback))) & (CLOSE > OPEN)) & (REF(CLOSE, 1) > REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond19")/* ExcludeEnd */
;

FormulaData cond20 = ((use2bars == 1) & (value22 == HHV(value22, lookback)))
/* ExcludeStart */
    .Named("cond20")/* ExcludeEnd */
;

// A 10-bar window for the weak set. It lies inside the 20-bar window, so a bar meeting a strong
// extreme test also meets its weak counterpart.
FormulaData Lookback_weak = ((FormulaData)10)
/* ExcludeStart */
    .Named("Lookback_weak")/* ExcludeEnd */
;

FormulaData cond1w = (value3 == LLV(value3, Lookback_weak))
/* ExcludeStart */
    .Named("cond1w")/* ExcludeEnd */
;

FormulaData cond2w = ((value4 == HHV(value4, Lookback_weak)) & (CLOSE > OPEN))
/* ExcludeStart */
    .Named("cond2w")/* ExcludeEnd */
;

FormulaData cond3w = ((value5 == HHV(value5, Lookback_weak)) & (CLOSE > OPEN))
/* ExcludeStart */
    .Named("cond3w")/* ExcludeEnd */
;

FormulaData cond4w = ((value6 == HHV(value6, Lookback_weak)) & (CLOSE < OPEN))
/* ExcludeStart */
    .Named("cond4w")/* ExcludeEnd */
;

FormulaData cond5w = ((value7 == HHV(value7, Lookback_weak)) & (CLOSE < OPEN))
/* ExcludeStart */
    .Named("cond5w")/* ExcludeEnd */
;

FormulaData cond6w = ((value8 == LLV(value8, Lookback_weak)) & (CLOSE < OPEN))
/* ExcludeStart */
    .Named("cond6w")/* ExcludeEnd */
;

FormulaData cond7w = ((value9 == LLV(value9, Lookback_weak)) & (CLOSE < OPEN))
/* ExcludeStart */
    .Named("cond7w")/* ExcludeEnd */
;

FormulaData cond8w = ((value10 == LLV(value10, Lookback_weak)) & (CLOSE > OPEN))
/* ExcludeStart */
    .Named("cond8w")/* ExcludeEnd */
;

FormulaData cond9w = ((value11 == LLV(value11, Lookback_weak)) & (CLOSE > OPEN))
/* ExcludeStart */
    .Named("cond9w")/* ExcludeEnd */
;

FormulaData cond10w = (value12 == HHV(value12, Lookback_weak))
/* ExcludeStart */
    .Named("cond10w")/* ExcludeEnd */
;

FormulaData cond11w = ((use2bars == 1) & (value13 == LLV(value13, Lookback_weak)))
/* ExcludeStart */
    .Named("cond11w")/* ExcludeEnd */
;

FormulaData cond12w = ((((use2bars == 1) & (value14 == HHV(value14, Lookback_weak))) & (CLOSE > OPEN)) & (REF(CLOSE, 1) > REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond12w")/* ExcludeEnd */
;

FormulaData cond13w = ((((use2bars == 1) & (value15 == HHV(value15, Lookback_weak))) & (CLOSE > OPEN)) & (REF(CLOSE, 1) > REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond13w")/* ExcludeEnd */
;

FormulaData cond14w = ((((use2bars == 1) & (value16 == HHV(value16, Lookback_weak))) & (CLOSE < OPEN)) & (REF(CLOSE, 1) < REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond14w")/* ExcludeEnd */
;

FormulaData cond15w = ((((use2bars == 1) & (value17 == HHV(value17, Lookback_weak))) & (CLOSE < OPEN)) & (REF(CLOSE, 1) < REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond15w")/* ExcludeEnd */
;

FormulaData cond16w = ((((use2bars == 1) & (value18 == LLV(value18, Lookback_weak))) & (CLOSE < OPEN)) & (REF(CLOSE, 1) < REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond16w")/* ExcludeEnd */
;

FormulaData cond17w = ((((use2bars == 1) & (value19 == LLV(value19, Lookback_weak))) & (CLOSE < OPEN)) & (REF(CLOSE, 1) < REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond17w")/* ExcludeEnd */
;

FormulaData cond18w = ((((use2bars == 1) & (value20 == LLV(value20, Lookback_weak))) & (CLOSE > OPEN)) & (REF(CLOSE, 1) > REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond18w")/* ExcludeEnd */
;

FormulaData cond19w = ((((use2bars == 1) & (value21 == LLV(value21, Lookback_weak))) & (CLOSE > OPEN)) & (REF(CLOSE, 1) > REF(OPEN, 1)))
/* ExcludeStart */
    .Named("cond19w")/* ExcludeEnd */
;

FormulaData cond20w = ((use2bars == 1) & (value22 == HHV(value22, Lookback_weak)))
/* ExcludeStart */
    .Named("cond20w")/* ExcludeEnd */
;

// Groups the tests into named signals. LowVol comes from the low-volume tests, ClimaxUp from the
// up-bar tests and ClimaxDown from the down-bar tests. Churn comes from the volume-per-range
// highs, and ClimaxChurn needs a churn high together with any directional test.
FormulaData LowVol = (cond1 | cond11)
/* ExcludeStart */
    .Named("LowVol")/* ExcludeEnd */
;

FormulaData ClimaxUp = ((((((((cond2 | cond3) | cond8) | cond9) | cond12) | cond13) | cond18) | cond19))
/* ExcludeStart */
    .Named("ClimaxUp")/* ExcludeEnd */
;

FormulaData ClimaxDown = ((((((((cond4 | cond5) | cond6) | cond7) | cond14) | cond15) | cond16) | cond17))
/* ExcludeStart */
    .Named("ClimaxDown")/* ExcludeEnd */
;

FormulaData Churn = (cond10 | cond20)
/* ExcludeStart */
    .Named("Churn")/* ExcludeEnd */
;

FormulaData ClimaxChurn = ((cond10 | cond20) & ((((((((((((((((cond2 | cond3) | cond4) | cond5) | cond6) | cond7) | cond8) | cond9) | cond12) | cond13) | cond14) | cond15) | cond16) | cond17) | cond18) | cond19)))
/* ExcludeStart */
    .Named("ClimaxChurn")/* ExcludeEnd */
;

// The same grouping over the 10-bar tests.
FormulaData LowVol_w = (cond1w | cond11w)
/* ExcludeStart */
    .Named("LowVol_w")/* ExcludeEnd */
;

FormulaData ClimaxUp_w = ((((((((cond2w | cond3w) | cond8w) | cond9w) | cond12w) | cond13w) | cond18w) | cond19w))
/* ExcludeStart */
    .Named("ClimaxUp_w")/* ExcludeEnd */
;

FormulaData ClimaxDown_w = ((((((((cond4w | cond5w) | cond6w) | cond7w) | cond14w) | cond15w) | cond16w) | cond17w))
/* ExcludeStart */
    .Named("ClimaxDown_w")/* ExcludeEnd */
;

FormulaData Churn_w = (cond10w | cond20w)
/* ExcludeStart */
    .Named("Churn_w")/* ExcludeEnd */
;

FormulaData ClimaxChurn_w = ((cond10w | cond20w) & ((((((((((((((((cond2w | cond3w) | cond4w) | cond5w) | cond6w) | cond7w) | cond8w) | cond9w) | cond12w) | cond13w) | cond14w) | cond15w) | cond16w) | cond17w) | cond18w) | cond19w)))
/* ExcludeStart */
    .Named("ClimaxChurn_w")/* ExcludeEnd */
;

// Volume in millions, which sets the height of the square stacks. For example, V of 4,000,000
// gives 4, so the squares sit at 0.2, 0.4, and so on up to 4.0.
FormulaData value3a = (value3 / (FormulaData)1000000)
/* ExcludeStart */
    .Named("value3a")/* ExcludeEnd */
;

// Twenty red squares on each ClimaxUp bar, at 0.05 through 1.0 of value3a in steps of 0.05.
// Together they stack into a column as tall as the bar's volume in millions.
FormulaData Plot6 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.05, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot7 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.1, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot8 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.15, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot9 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.2, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot10 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.25, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot11 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.3, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot12 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.35, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot13 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.4, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot14 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.45, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot15 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.5, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot16 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.55, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot17 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.6, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot18 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.65, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot19 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.7, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot20 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.75, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot21 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.8, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot22 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.85, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot23 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.9, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot24 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)0.95, 1, true, 0, "square", 0.75, "red", "red");

FormulaData Plot25 = DRAWSHAPE(ClimaxUp, value3a * (FormulaData)1, 1, true, 0, "square", 0.75, "red", "red");

// The same twenty-step column in orange, drawn on ClimaxDown bars.
FormulaData Plot26 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.05, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot27 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.1, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot28 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.15, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot29 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.2, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot30 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.25, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot31 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.3, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot32 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.35, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot33 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.4, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot34 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.45, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot35 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.5, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot36 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.55, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot37 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.6, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot38 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.65, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot39 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.7, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot40 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.75, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot41 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.8, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot42 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.85, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot43 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.9, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot44 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)0.95, 1, true, 0, "square", 0.75, "orange", "orange");

FormulaData Plot45 = DRAWSHAPE(ClimaxDown, value3a * (FormulaData)1, 1, true, 0, "square", 0.75, "orange", "orange");

// Streak marker: 33 when the close is above each of the previous 10 closes, otherwise 31. It is
// styled as a wide black line that steps up on such bars.
FormulaData d1 = IF(((((((((((CLOSE > REF(CLOSE, 1)) & (CLOSE > REF(CLOSE, 2))) & (CLOSE > REF(CLOSE, 3))) & (CLOSE > REF(CLOSE, 4))) & (CLOSE > REF(CLOSE, 5))) & (CLOSE > REF(CLOSE, 6))) & (CLOSE > REF(CLOSE, 7))) & (CLOSE > REF(CLOSE, 8))) & (CLOSE > REF(CLOSE, 9))) & (CLOSE > REF(CLOSE, 10))), 33, 31)
/* ExcludeStart */
    .Named("d1")/* ExcludeEnd */
;
d1
/* ExcludeStart */
    .SetAttrs("colorblack,width2")/* ExcludeEnd */
;

// Same test against each of the previous 20 closes, at the levels 38 or 36.
FormulaData d2 = IF(((((((((((((((((((((CLOSE > REF(CLOSE, 1)) & (CLOSE > REF(CLOSE, 2))) & (CLOSE > REF(CLOSE, 3))) & (CLOSE > REF(CLOSE, 4))) & (CLOSE > REF(CLOSE, 5))) & (CLOSE > REF(CLOSE, 6))) & (CLOSE > REF(CLOSE, 7))) & (CLOSE > REF(CLOSE, 8))) & (CLOSE > REF(CLOSE, 9))) & (CLOSE > REF(CLOSE, 10))) & (CLOSE > REF(CLOSE, 11))) & (CLOSE > REF(CLOSE, 12))) & (CLOSE > REF(CLOSE, 13))) & (CLOSE > REF(CLOSE, 14))) & (CLOSE > REF(CLOSE, 15))) & (CLOSE > REF(CLOSE, 16))) & (CLOSE > REF(CLOSE, 17))) & (CLOSE > REF(CLOSE, 18))) & (CLOSE > REF(CLOSE, 19))) & (CLOSE > REF(CLOSE, 20))), 38, 36)
/* ExcludeStart */
    .Named("d2")/* ExcludeEnd */
;
d2
/* ExcludeStart */
    .SetAttrs("colorblack,width2")/* ExcludeEnd */
;

// Mirror of d1 for a close below each of the previous 10 closes, at -33 or -31.
FormulaData d3 = IF(((((((((((CLOSE < REF(CLOSE, 1)) & (CLOSE < REF(CLOSE, 2))) & (CLOSE < REF(CLOSE, 3))) & (CLOSE < REF(CLOSE, 4))) & (CLOSE < REF(CLOSE, 5))) & (CLOSE < REF(CLOSE, 6))) & (CLOSE < REF(CLOSE, 7))) & (CLOSE < REF(CLOSE, 8))) & (CLOSE < REF(CLOSE, 9))) & (CLOSE < REF(CLOSE, 10))), (-33), (-31))
/* ExcludeStart */
    .Named("d3")/* ExcludeEnd */
;
d3
/* ExcludeStart */
    .SetAttrs("colorblack,width2")/* ExcludeEnd */
;

// Mirror of d2 over 20 closes, at -38 or -36.
FormulaData d4 = IF(((((((((((((((((((((CLOSE < REF(CLOSE, 1)) & (CLOSE < REF(CLOSE, 2))) & (CLOSE < REF(CLOSE, 3))) & (CLOSE < REF(CLOSE, 4))) & (CLOSE < REF(CLOSE, 5))) & (CLOSE < REF(CLOSE, 6))) & (CLOSE < REF(CLOSE, 7))) & (CLOSE < REF(CLOSE, 8))) & (CLOSE < REF(CLOSE, 9))) & (CLOSE < REF(CLOSE, 10))) & (CLOSE < REF(CLOSE, 11))) & (CLOSE < REF(CLOSE, 12))) & (CLOSE < REF(CLOSE, 13))) & (CLOSE < REF(CLOSE, 14))) & (CLOSE < REF(CLOSE, 15))) & (CLOSE < REF(CLOSE, 16))) & (CLOSE < REF(CLOSE, 17))) & (CLOSE < REF(CLOSE, 18))) & (CLOSE < REF(CLOSE, 19))) & (CLOSE < REF(CLOSE, 20))), (-38), (-36))
/* ExcludeStart */
    .Named("d4")/* ExcludeEnd */
;
d4
/* ExcludeStart */
    .SetAttrs("colorblack,width2")/* ExcludeEnd */
;

// Output order is VPN, VPNA, the four fills, the Hull line, the forty squares, then d1 to d4: 51
// series in all.
return new FormulaPackage
		(
			new FormulaData[] {
 VPN,
 VPNA,
 Plot1,
 Plot2,
 Plot3,
 Plot4,
 Plot5,
 Plot6,
 Plot7,
 Plot8,
 Plot9,
 Plot10,
 Plot11,
 Plot12,
 Plot13,
 Plot14,
 Plot15,
 Plot16,
 Plot17,
 Plot18,
 Plot19,
 Plot20,
 Plot21,
 Plot22,
 Plot23,
 Plot24,
 Plot25,
 Plot26,
 Plot27,
 Plot28,
 Plot29,
 Plot30,
 Plot31,
 Plot32,
 Plot33,
 Plot34,
 Plot35,
 Plot36,
 Plot37,
 Plot38,
 Plot39,
 Plot40,
 Plot41,
 Plot42,
 Plot43,
 Plot44,
 Plot45,
 d1,
 d2,
 d3,
 d4
 }, ""
			)
			;
		}

#pragma warning restore 0219
        /// <summary>
        /// Returns an empty string, as Description below also does.
        /// </summary>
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
