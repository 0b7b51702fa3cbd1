/*
 * Builds volume-price signals for each bar of the chart's price and volume series and marks them
 * with shapes on the main price pane. Run takes the data provider, then derives volume and range
 * averages, close-location measures and trend slopes from a five-bar close average. Boolean signal
 * series are then composed from those pieces, many of them looking back one or two bars with REF.
 * Chosen signals become shapes anchored at the high, the low or the body middle. Run returns the
 * signal series and the shapes together in one package, while LongName and Description return
 * fixed text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Price Volume Indicators")]
	[PanePlacement(Overlay = true)]
	public class VPA_Overlay : FormulaBase
	{
		public VPA_Overlay()
		{ }

		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, ahead of PANE and every expression that uses the price and volume
			// series below.
			this.DataProvider = DP;

			PANE("MAIN");

			// volAvg is the 90-bar volume baseline that most volume tests below compare against,
			// as in V > 1.5 * volAvg.
			var volAvg = MA(V, 90);
			volAvg.Name = "volAvg";

			// Despite the name, volMean is the 30-bar STDP of the averaged volume rather than of
			// raw volume.
			var volMean = STDP(volAvg, 30);
			volMean.Name = "volMean";

			// The bands sit whole multiples of that deviation around volAvg: with volAvg 1000 and
			// volMean 100 they are 1300, 1200 and 1100 above and 900 and 800 below.
			var volUpBand3 = volAvg + 3 * volMean;
			volUpBand3.Name = "volUpBand3";

			var volUpBand2 = volAvg + 2 * volMean;
			volUpBand2.Name = "volUpBand2";

			var volUpBand1 = volAvg + 1 * volMean;
			volUpBand1.Name = "volUpBand1";

			var volDnBand1 = volAvg - 1 * volMean;
			volDnBand1.Name = "volDnBand1";

			var volDnBand2 = volAvg - 2 * volMean;
			volDnBand2.Name = "volDnBand2";

			var midprice = (H + L) / 2;
			midprice.Name = "midprice";

			// spread is the bar's high-low range and feeds the range tests and every
			// close-location threshold below.
			var spread = H - L;
			spread.Name = "spread";

			var avgSpread = MA(spread, 90);
			avgSpread.Name = "avgSpread";


			// With avgSpread 2, a bar is wide above 3 and narrow below 1.4, and a bar between
			// those is neither.
			var wideRangeBar = spread > 1.5 * avgSpread;
			wideRangeBar.Name = "wideRangeBar";

			var narrowRangeBar = spread < 0.7 * avgSpread;
			narrowRangeBar.Name = "narrowRangeBar";

			// lowVolume needs volume below each of the two prior bars, while highVolume needs
			// volume rising over two steps; equal volumes satisfy neither.
			var lowVolume = V < REF(V, 1) & V < REF(V, 2);
			lowVolume.Name = "lowVolume";

			// A close equal to the prior close makes neither upBar nor downBar true.
			var upBar = C > REF(C, 1);
			upBar.Name = "upBar";

			var downBar = C < REF(C, 1);
			downBar.Name = "downBar";

			var highVolume = V > REF(V, 1) & REF(V, 1) > REF(V, 2);
			highVolume.Name = "highVolume";

			var closeFactor = C - L;
			closeFactor.Name = "closeFactor";

			// The ratio is range over the distance from low to close, so lower values mean a
			// higher close: with H 10 and L 8, C 10 gives 1, C 9.5 about 1.33 and C 8.4 gives 5. A
			// zero-range bar also has zero distance and takes the fallback below.
			var clsPosition = (spread) / (closeFactor);
			clsPosition.Name = "clsPosition";

			// Closing on the low makes the distance zero, so the largest value is used in place
			// of the ratio.
			var closePosition = IF(closeFactor == 0, double.MaxValue, clsPosition);
			closePosition.Name = "closePosition";

			// Vb holds when volume beats either its 90-bar average or the previous bar; bearBar
			// uses it.
			var Vb = (V > volAvg | V > REF(V, 1));
			Vb.Name = "Vb";

			// The close-location tests cut the range at 30, 50 and 70 percent above the low.
			// upClose and downClose include their edge, while midClose, aboveClose and belowClose
			// are strict, so a close exactly at the midpoint is neither above nor below.
			var upClose = C >= (spread * 0.7 + L);
			upClose.Name = "upClose";

			var downClose = C <= (spread * 0.3 + L);
			downClose.Name = "downClose";

			var aboveClose = C > (spread * 0.5 + L);
			aboveClose.Name = "aboveClose";

			var belowClose = C < (spread * 0.5 + L);
			belowClose.Name = "belowClose";

			var midClose = C > (spread * 0.3 + L) & C < (spread * 0.7 + L);
			midClose.Name = "midClose";

			// Through the ratio, over 4 means the close sits in the bottom quarter of the range,
			// and under 1.35 means it sits in roughly the top quarter. A zero-range bar gets
			// double.MaxValue and so counts as veryLowClose.
			var veryLowClose = (closePosition > 4);
			veryLowClose.Name = "veryLowClose";

			var veryHighClose = (closePosition < 1.35);
			veryHighClose.Name = "veryHighClose";

			// The buckets are checked from the bottom: with L 8 and H 10 the cuts are 8.6, 9.0 and
			// 9.4, so C 9.2 and C 9.4 both give 3.
			var ClosePos = IF(C <= (spread * 0.3 + L), 1,
							IF(C <= (spread * 0.5 + L), 2,
								IF(C <= (spread * 0.7 + L), 3,
									4)));
			ClosePos.Name = "ClosePos";

			// With volAvg 1000, V 2500 gives 1, 1500 gives 2, 1100 gives 3 and 800 gives 4, while
			// both 700 and exactly 1000 fall through to 5.
			var Volpos = IF(V > (volAvg * 2), 1,
							IF(V > (volAvg * 1.3), 2,
								IF(V > volAvg, 3,
									IF(V < volAvg & V > (volAvg * 0.7), 4, 5))));
			Volpos.Name = "Volpos";

			// The highest high and lowest low cover the four bars before the current one, so the
			// close must clear their range.
			var freshGndHi = C > REF(HHV(H, 4), 1);
			freshGndHi.Name = "freshGndHi";

			// Mirrors freshGndHi: the close must sit under the lowest low of the same four prior
			// bars.
			var freshGndLo = C < REF(LLV(L, 4), 1);
			freshGndLo.Name = "freshGndLo";

			// All three trend series are slopes of this five-bar close average over 40, 10 and 3
			// bars. Each is multiplied by the same 252, so the plus or minus 0.25 thresholds below
			// apply equally to all of them.
			var j = MA(C, 5);
			j.Name = "j";

			var trendLongTerm = SLOPELRP(j, 40) * 252;
			trendLongTerm.Name = "trendLongTerm";
			trendLongTerm.SetAttrs("norender");

			var trendMediumTerm = SLOPELRP(j, 10) * 252;
			trendMediumTerm.Name = "trendMediumTerm";
			trendMediumTerm.SetAttrs("norender");

			var trendShortTerm = SLOPELRP(j, 3) * 252;
			trendShortTerm.Name = "trendShortTerm";
			trendShortTerm.SetAttrs("norender");

			// tls uses SLOPELR with no scaling, so the 0.25 thresholds are never applied to it
			// here.
			var tls = SLOPELR(j, 3);
			tls.Name = "tls";
			tls.SetAttrs("norender");

			// Each on/off flag marks the single bar where a trend crosses a threshold. upmajoron
			// needs the current value above 0.25 and the prior one below it, so a prior value of
			// exactly 0.25 yields no flag.
			var upmajoron = trendLongTerm > .25 & REF(trendLongTerm, 1) < .25;
			upmajoron.Name = "upmajoron";
			upmajoron.SetAttrs("norender");

			var upmajoroff = trendLongTerm < .25 & REF(trendLongTerm, 1) > .25;
			upmajoroff.Name = "upmajoroff";
			upmajoroff.SetAttrs("norender");

			var upminoron = trendMediumTerm > .25 & REF(trendMediumTerm, 1) < .25;
			upminoron.Name = "upminoron";
			upminoron.SetAttrs("norender");

			var upminoroff = trendMediumTerm < .25 & REF(trendMediumTerm, 1) > .25;
			upminoroff.Name = "upminoroff";
			upminoroff.SetAttrs("norender");

			var dnmajoron = trendLongTerm < -.25 & REF(trendLongTerm, 1) > -.25;
			dnmajoron.Name = "dnmajoron";
			dnmajoron.SetAttrs("norender");

			var dnmajoroff = trendLongTerm > -.25 & REF(trendLongTerm, 1) < -.25;
			dnmajoroff.Name = "dnmajoroff";
			dnmajoroff.SetAttrs("norender");

			var dnminoron = trendMediumTerm < -.25 & REF(trendMediumTerm, 1) > -.25;
			dnminoron.Name = "dnminoron";
			dnminoron.SetAttrs("norender");

			var dnminoroff = trendMediumTerm > -.25 & REF(trendMediumTerm, 1) < -.25;
			dnminoroff.Name = "dnminoroff";
			dnminoroff.SetAttrs("norender");

			var upimd = (trendShortTerm > .25);
			upimd.Name = "upimd";
			upimd.SetAttrs("norender");

			var dnimd = (trendShortTerm < -.25);
			dnimd.Name = "dnimd";
			dnimd.SetAttrs("norender");

			// upmajor has three states (1 above 0.25, -1 below -0.25, 0 between). upminor and
			// dnminor have only two, so a flat medium trend reads -1 in both.
			var upmajor = IF(trendLongTerm > .25, 1, IF(trendLongTerm < -.25, -1, 0));
			upmajor.Name = "upmajor";
			upmajor.SetAttrs("norender");

			var upminor = IF(trendMediumTerm > .25, 1, -1);
			upminor.Name = "upminor";
			upminor.SetAttrs("norender");

			var dnminor = IF(trendMediumTerm < -.25, 1, -1);
			dnminor.Name = "dnminor";
			dnminor.SetAttrs("norender");

			// upThrustBar and upThrustBartrue share the wide-range, low-close, higher-high
			// pattern. The first needs a positive short trend; the second needs upmajor to class
			// the long trend as up.
			var upThrustBar = wideRangeBar & downClose
			  & trendShortTerm > 0 & H > REF(H, 1);
			upThrustBar.Name = "upThrustBar";
			upThrustBar.SetAttrs("norender");

			// nut needs a close above the prior four-bar high that still lies in the bottom 30
			// percent of its own range, plus two steps of rising volume.
			var nut = wideRangeBar & downClose
			  & freshGndHi & highVolume;
			nut.Name = "nut";
			nut.SetAttrs("norender");

			// bc needs volume equal to HHV(V, 60) on the same bar, together with a wide range, an
			// upper-half close and an up long trend.
			var bc = wideRangeBar & aboveClose & V == HHV(V, 60) & upmajor == 1;
			bc.Name = "bc";
			bc.SetAttrs("norender");

			var upThrustBartrue = wideRangeBar & downClose & upmajor > 0 & H > REF(H, 1);
			upThrustBartrue.Name = "upThrustBartrue";
			upThrustBartrue.SetAttrs("norender");

			var upThrustTHV = (upThrustBartrue & (Volpos == 2 | Volpos == 1));
			upThrustTHV.Name = "upThrustTHV";

			// The three follow-ups key off upThrustBar. upThrustCond1 and upThrustCond2 look back
			// one bar, and upThrustCond2 is upThrustCond1 plus Volpos 2. upThrustCond3 tests the
			// upthrust bar itself at Volpos 3.
			var upThrustCond1 = REF(upThrustBar, 1) & downBar;
			upThrustCond1.Name = "upThrustCond1";
			upThrustCond1.SetAttrs("norender");

			var upThrustCond2 = REF(upThrustBar, 1) & downBar & Volpos == 2;
			upThrustCond2.Name = "upThrustCond2";
			upThrustCond2.SetAttrs("norender");

			var upThrustCond3 = upThrustBar & Volpos == 3;
			upThrustCond3.Name = "upThrustCond3";
			upThrustCond3.SetAttrs("norender");

			// Pairs a wide up bar with above-average volume on the prior bar with a wide down bar
			// that closes low at the 10-bar high in a rising long trend.
			var topRevBar = REF(V, 1) > volAvg & REF(upBar, 1) & REF(wideRangeBar, 1) & downBar & downClose
			  & wideRangeBar & trendLongTerm > 0 & H == HHV(H, 10);
			topRevBar.Name = "topRevBar";

			// PseudoUpThrust excludes upThrustBar bars, and trendChange excludes wide bars and
			// PseudoUpThrust, so none of these three can flag the same bar.
			var PseudoUpThrust = REF(upBar, 1) & REF(V, 1) > (1.5 * volAvg) & downBar & downClose & NOT(upThrustBar);
			PseudoUpThrust.Name = "PseudoUpThrust";
			PseudoUpThrust.SetAttrs("norender");

			var PseudoUtCond = REF(PseudoUpThrust, 1) & downBar & downClose & NOT(upThrustBar);
			PseudoUtCond.Name = "PseudoUtCond";
			PseudoUtCond.SetAttrs("norender");

			var trendChange = REF(upBar, 1) & H == HHV(H, 5) & downBar & (downClose | midClose) & V > volAvg & NOT(wideRangeBar) & NOT(PseudoUpThrust);
			trendChange.Name = "trendChange";
			trendChange.SetAttrs("norender");

			var sellCond1 = upThrustCond1 | upThrustCond2 | upThrustCond3;
			sellCond1.Name = "sellCond1";
			sellCond1.SetAttrs("norender");

			// Keeps only the first bar of a run of sellCond1, because the prior flag must be 0;
			// three consecutive sellCond1 bars give one sellCond.
			var sellCond2 = REF(sellCond1, 1) == 0;
			sellCond2.Name = "sellCond2";
			sellCond2.SetAttrs("norender");

			var sellCond = sellCond1 & sellCond2;
			sellCond.Name = "sellCond";
			sellCond.SetAttrs("norender");

			// strengthDown0 is strengthDown with a falling long trend added. strengthDown1
			// replaces the prior-bar volume test with volume above 1.5 times volAvg.
			var strengthDown0 = trendLongTerm < 0 & V > REF(V, 1) & REF(downBar, 1) &
			  upBar & (upClose | midClose) & trendShortTerm < 0 & trendMediumTerm < 0;
			strengthDown0.Name = "strengthDown0";
			strengthDown0.SetAttrs("norender");

			var strengthDown = V > REF(V, 1) & REF(downBar, 1) & upBar & (upClose | midClose) &
			  trendShortTerm < 0 & trendMediumTerm < 0;
			strengthDown.Name = "strengthDown";
			strengthDown.SetAttrs("norender");

			var strengthDown1 = trendLongTerm < 0 & V > volAvg * 1.5 & REF(downBar, 1) &
			  upBar & (upClose | midClose) & trendShortTerm < 0 & trendMediumTerm < 0;
			strengthDown1.Name = "strengthDown1";
			strengthDown1.SetAttrs("norender");

			// Needs a prior bar below average volume and a current up bar with above-average
			// volume that closes high by the ratio test.
			var strengthDown2 = trendShortTerm < 0 & REF(V, 1) < volAvg & upBar & veryHighClose & V > volAvg;
			strengthDown2.Name = "strengthDown2";
			strengthDown2.SetAttrs("norender");

			var buyCond1 = strengthDown | strengthDown1;
			buyCond1.Name = "buyCond1";
			buyCond1.SetAttrs("norender");

			// Fires on an up bar that follows a bar where either strengthDown form held, so it
			// trails its setup by one bar.
			var buyCond = upBar & REF(buyCond1, 1);
			buyCond.Name = "buyCond";
			buyCond.SetAttrs("norender");

			// The low must equal the five-bar lowest low, the close must sit above the bottom 30
			// percent of the range, and volume must exceed 1.5 times volAvg while the long trend
			// falls.
			var stopVolume = L == LLV(L, 5) & (upClose | midClose) & V > 1.5 * volAvg & trendLongTerm < 0;
			stopVolume.Name = "stopVolume";
			stopVolume.SetAttrs("norender");

			// Repeats the Vb test inline; closePosition below 2 means the close lies in the upper
			// half of the range.
			var bullBar = (V > volAvg | V > REF(V, 1)) & closePosition < 2 & upBar;
			bullBar.Name = "bullBar";

			var bearBar = Vb & downClose & downBar & spread > avgSpread;
			bearBar.Name = "bearBar";

			var noDemandBar = upBar & narrowRangeBar & lowVolume & belowClose;
			noDemandBar.Name = "noDemandBar";
			noDemandBar.SetAttrs("norender");

			var strengthUp = trendShortTerm > 0 & trendLongTerm < 0 & upBar & V > REF(V, 1) &
			  V > REF(V, 2) & upClose;
			strengthUp.Name = "strengthUp";

			var strengthBar = trendLongTerm > 0 & upBar & V > REF(V, 1) & V > REF(V, 2) & upClose;
			strengthBar.Name = "strengthBar";

			var weakBar = trendShortTerm > 0 & trendLongTerm > 0 & spread > avgSpread & veryLowClose;
			weakBar.Name = "weakBar";

			// weakUp follows a wide up bar on more than twice average volume with a down bar on
			// lower volume while the short trend is still rising.
			var weakUp = REF(upBar, 1) & REF(wideRangeBar, 1) & REF(V, 1) > 2 * volAvg &
			  downBar & V < REF(V, 1) & trendShortTerm > 0;
			weakUp.Name = "weakUp";

			var noSupplyBar = downBar & narrowRangeBar & lowVolume & belowClose;
			noSupplyBar.Name = "noSupplyBar";
			noSupplyBar.SetAttrs("norender");

			var revUpThrust = trendLongTerm < 0 & upBar & upClose & V > REF(V, 1) &
			  V > volAvg & wideRangeBar & REF(downBar, 1) & REF(downClose, 1);
			revUpThrust.Name = "revUpThrust";
			revUpThrust.SetAttrs("norender");

			var noBuyPress = C > REF(C, 1) & lowVolume & narrowRangeBar & aboveClose;
			noBuyPress.Name = "noBuyPress";

			var ownerTransfer = wideRangeBar & V > 1.5 * volAvg & midClose;
			ownerTransfer.Name = "ownerTransfer";
			ownerTransfer.SetAttrs("norender");

			var interSupport = trendShortTerm < 0 & trendLongTerm > 0 & upBar &
			  L < REF(L, 1) & L < REF(L, 2) & upClose;
			interSupport.Name = "interSupport";

			var confirmWeak = REF(topRevBar, 1) & downBar & V > REF(V, 1) & downClose;
			confirmWeak.Name = "confirmWeak";

			// testbar and testBar1 both need the low at the five-bar lowest low on low volume.
			// testBar1 also needs a wide range and falling long and medium trends.
			var testbar = L == LLV(L, 5) & upClose & lowVolume;
			testbar.Name = "testbar";

			var testBar1 = L == LLV(L, 5) & upClose & wideRangeBar & trendLongTerm < 0 & trendMediumTerm < 0 & lowVolume;
			testBar1.Name = "testBar1";

			var lowVolTest = lowVolume & L < REF(L, 1) & upClose;
			lowVolTest.Name = "lowVolTest";
			lowVolTest.SetAttrs("norender");

			var lowVolTest1 = V < volAvg & L < REF(L, 1) & upClose & trendLongTerm > 0 & trendMediumTerm > 0 & wideRangeBar;
			lowVolTest1.Name = "lowVolTest1";
			lowVolTest1.SetAttrs("norender");

			// lowVolTest2 and confirmStrength both follow a lowVolTest bar by one bar.
			// confirmStrength also needs rising volume and a falling short trend.
			var lowVolTest2 = REF(lowVolTest, 1) & upBar & upClose;
			lowVolTest2.Name = "lowVolTest2";
			lowVolTest2.SetAttrs("norender");

			var confirmStrength = REF(lowVolTest, 1) & upBar & V > REF(V, 1) & upClose & trendShortTerm < 0;
			confirmStrength.Name = "confirmStrength";

			// Excluding sellCond1 and upThrustBar keeps this heavy-volume, low-close up bar apart
			// from the upthrust signals on the same bar.
			var distributeBar = (V > 2 * volAvg) & downClose & upBar & trendShortTerm > 0 &
			  trendMediumTerm > 0 & NOT(sellCond1) & NOT(upThrustBar);
			distributeBar.Name = "distributeBar";
			distributeBar.SetAttrs("norender");

			var confirmWeak1 = REF(PseudoUtCond, 1) & L < REF(L, 1);
			confirmWeak1.Name = "confirmWeak1";

			// effortUp repeats the 70 percent close cut inline, while effortDown cuts at 25
			// percent instead of the 30 percent that downClose uses.
			var effortUp = H > REF(H, 1) & L > REF(L, 1) & C > REF(C, 1) &
			  C >= (H - L) * 0.7 + L & spread > avgSpread & V > REF(V, 1);
			effortUp.Name = "effortUp";
			effortUp.SetAttrs("norender");

			// Flags an upthrust bar or follow-up condition on the bar after an effortUp bar.
			var effortUpfail = REF(effortUp, 1) & (upThrustBar | upThrustCond1 | upThrustCond2 | upThrustCond3);
			effortUpfail.Name = "effortUpfail";
			effortUpfail.SetAttrs("norender");

			var effortDown = H < REF(H, 1) & L < REF(L, 1) & C < REF(C, 1) &
			  C <= (H - L) * 0.25 + L & spread > avgSpread & V > REF(V, 1);
			effortDown.Name = "effortDown";
			effortDown.SetAttrs("norender");

			// #################################################
			// ### SHAPE GENERATION & MARKING                  ##
			// #################################################

			var _upThrustBar = DRAWSHAPE(upThrustBar, H, -1, true, 10, "TRIANGLEDN", 1, "BLACK", "RED");

			// Shapes anchored at H pass -1 and true, those at L pass 1 and false, and those at (O
			// + C) / 2 pass 0, false and 0. A new shape should follow the pattern of its anchor.
			var _topRevBar = DRAWSHAPE(topRevBar, H, -1, true, 22, "CIRCLE", .4, "BLACK", "BLUE");

			var _sellCond = DRAWSHAPE(sellCond, H, -1, true, 10, "TRIANGLEDN", 1, "BLACK", "RED");

			//BUY CONDITION

			var _buyCond = DRAWSHAPE(strengthDown | strengthDown1 | lowVolTest1, L, 1, false, 10, "SQUARE", 1, "BLACK", "LIME");
			// The line above draws the raw strengthDown, strengthDown1 and lowVolTest1 setups.
			// buyCond, one bar later, is drawn separately as _upT.
			var _lowVolTest2 = DRAWSHAPE(lowVolTest2, L, 1, false, 10, "TRIANGLEUP", 1, "BLACK", "YELLOW");
			var _stopVolume = DRAWSHAPE(stopVolume, L, 1, false, 10, "CIRCLE", 1, "Black", "WHITE");
			var _upT = DRAWSHAPE(buyCond, L, 1, false, 10, "TRIANGLEUP", 1, "BLACK", "LIME");

			var _PseudoUpThrust = DRAWSHAPE(PseudoUpThrust, H, -1, true, 10, "SQUARE", 1, "BLACK", "BLUE");
			var _PseudoUtCond = DRAWSHAPE(PseudoUtCond, H, -1, true, 10, "TRIANGLEDN", 1, "BLACK", "BLUE");
			var _trendChange = DRAWSHAPE(trendChange, H, -1, true, 10, "TRIANGLEDN", 1, "BLACK", "YELLOW");
			// Despite its name, _strengthBar draws strengthDown2, not strengthBar.
			var _strengthBar = DRAWSHAPE(strengthDown2, L, 1, false, 10, "TRIANGLEUP", 1, "BLACK", "AQUA");
			var _distributeBar = DRAWSHAPE(distributeBar, H, -1, true, 10, "SQUARE", 1, "BLACK", "BLUE");
			var _noDemandBar = DRAWSHAPE(noDemandBar, H, -1, true, 10, "SQUARE", 1, "BLACK", "MAGENTA");
			var _confirmWeak1 = DRAWSHAPE(confirmWeak1, L, 1, false, 10, "SQUARE", 1, "BLACK", "WHITE");
			var _noSupplyBar = DRAWSHAPE(noSupplyBar, L, 1, false, 10, "CIRCLE", 1, "BLACK", "LIME");
			var _effortUp = DRAWSHAPE(effortUp, ((O + C) / 2), 0, false, 0, "CIRCLE", 1, "BLACK", "TURQUOISE");
			var _effortDn = DRAWSHAPE(effortDown, ((O + C) / 2), 0, false, 0, "CIRCLE", 1, "BLACK", "YELLOW");
			var _revUpThrust = DRAWSHAPE(revUpThrust, L, 1, false, 10, "SQUARE", 1, "BLACK", "YELLOW");
			var _ownerTransfer = DRAWSHAPE(ownerTransfer, ((O + C) / 2), 0, false, 0, "CIRCLE", 1, "BLACK", "RED");
			var _lowVolTest = DRAWSHAPE(lowVolTest, L, 1, false, 10, "SQUARE", 1, "BLACK", "MAGENTA");
			// _bc draws upThrustBartrue bars that are not also sellCond bars, while _bc1 draws the
			// bc series.
			var _bc = DRAWSHAPE(upThrustBartrue & NOT(sellCond), H, -1, true, 10, "SQUARE", 1, "BLACK", "WHITE");
			var _nut = DRAWSHAPE(nut, H, -1, true, 10, "TRIANGLEDN", 1, "BLACK", "LIME");
			var _bc1 = DRAWSHAPE(bc, H, -1, true, 10, "DIAMONDVERTICAL", 1, "BLACK", "DARKRED");

			// The first group holds condition series and the second the shapes built from them. A
			// series or shape left out of this array is not part of the returned package.
			return new FormulaPackage(
			new FormulaData[]{
				trendLongTerm,
				trendMediumTerm,
				trendShortTerm,
				tls,
				upmajoron,
				upmajoroff,
				upminoron,
				upminoroff,
				dnmajoron,
				dnmajoroff,
				dnminoron,
				dnminoroff,
				upimd,
				dnimd,
				upmajor,
				upminor,
				dnminor,
				upThrustBar,
				nut,
				bc,
				upThrustBartrue,
				upThrustCond1 ,
				upThrustCond2 ,
				upThrustCond3 ,
				PseudoUpThrust ,
				PseudoUtCond ,
				trendChange ,
				sellCond1 ,
				sellCond2 ,
				sellCond ,
				strengthDown0 ,
				strengthDown ,
				strengthDown1 ,
				strengthDown2 ,
				buyCond1 ,
				buyCond ,
				stopVolume ,
				noDemandBar ,
				noSupplyBar ,
				revUpThrust ,
				ownerTransfer ,
				lowVolTest ,
				lowVolTest1 ,
				lowVolTest2 ,
				distributeBar,
				effortUp ,
				effortUpfail,
				effortDown,

				_upThrustBar ,
				_topRevBar ,
				_sellCond ,
				_buyCond ,
				_lowVolTest2 ,
				_stopVolume ,
				_upT ,
				_PseudoUpThrust ,
				_PseudoUtCond ,
				_trendChange ,
				_strengthBar ,
				_distributeBar ,
				_noDemandBar ,
				_confirmWeak1 ,
				_noSupplyBar ,
				_effortUp ,
				_effortDn ,
				_revUpThrust ,
				_ownerTransfer ,
				_lowVolTest ,
				_bc ,
				_nut ,
				_bc1
			}, "");
		}

		/// <summary>
		/// LongName and Description return constant text that does not depend on any series
		/// computed in Run.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Volume Price Analysis Overlay";
			}
		}

		public override string Description
		{
			get
			{
				return "Volume Price Analysis to be overlaid on top of the main chart. Draws colored shapes representing the various VPA signals.";
			}
		}
	}
}
