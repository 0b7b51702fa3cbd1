/*
 * Builds twelve price-position gauges for the charting formula engine from the midpoint of each
 * bar's open and close. For each of the twelve period parameters, it subtracts a two-pole
 * Butterworth-smoothed midpoint from the raw midpoint and scales the gap by the standard deviation
 * over the same period. It then maps that z-score through a closed-form error-function
 * approximation to a normal cumulative probability between 0 and 1. Each probability is reduced to
 * a 0/1 flag at the 0.5 line, the flag is shifted back one and two bars, and a +1/−1/0 crossing
 * signal is taken. All sixty series are returned together in one package from Run.
 */
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_CDF_Approximation_Guppy_Binary_Template : FormulaBase {
		/// <summary>
		/// Twelve periods, each feeding both the filter and the standard deviation of one letter:
		/// N1 pairs with A and N12 with L.
		/// </summary>
		public double N1;
		public double N10;
		public double N11;
		public double N12;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		/// <summary>
		/// Registration order is N1, N10, N11, N12, then N2 through N9, so it follows the name text
		/// rather than the number. Defaults rise from 3 to 60, and the fourth argument widens to
		/// 400, 500 and 600 for N9 through N12 while N1 to N8 stay at 300.
		/// </summary>
		public HK_CDF_Approximation_Guppy_Binary_Template() {
			base.AddParam("N1", "3", "0", "300", "", FormulaParamType.Normal);
			base.AddParam("N10", "45", "0", "400", "", FormulaParamType.Normal);
			base.AddParam("N11", "50", "0", "500", "", FormulaParamType.Normal);
			base.AddParam("N12", "60", "0", "600", "", FormulaParamType.Normal);
			base.AddParam("N2", "5", "0", "300", "", FormulaParamType.Normal);
			base.AddParam("N3", "8", "0", "300", "", FormulaParamType.Normal);
			base.AddParam("N4", "10", "0", "300", "", FormulaParamType.Normal);
			base.AddParam("N5", "12", "0", "300", "", FormulaParamType.Normal);
			base.AddParam("N6", "15", "0", "300", "", FormulaParamType.Normal);
			base.AddParam("N7", "30", "0", "300", "", FormulaParamType.Normal);
			base.AddParam("N8", "35", "0", "300", "", FormulaParamType.Normal);
			base.AddParam("N9", "40", "0", "400", "", FormulaParamType.Normal);
		}

		/// <summary>
		/// Every series is built as a whole-column expression, so the steps must follow their data
		/// dependencies: midpoint, filter and deviation, z, the erf pieces, the probability, then
		/// the flags and signals. DataProvider is set before OPEN and CLOSE are read.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			// Midpoint of open and close, not of high and low; for example, open 100 and close 104
			// give 102.
			FormulaData price = (OPEN + CLOSE) / 2;
			price.Name = "Price";

			// Each filter uses the same period as the deviation of its letter below, so the
			// z-score compares like windows.
			FormulaData butterA = BUTTERWORTHFILTER_2POLE(price,   N1);
			butterA.Name = "ButterA";
			FormulaData butterB = BUTTERWORTHFILTER_2POLE(price,   N2);
			butterB.Name = "ButterB";
			FormulaData butterC = BUTTERWORTHFILTER_2POLE(price,   N3);
			butterC.Name = "ButterC";
			FormulaData butterD = BUTTERWORTHFILTER_2POLE(price,   N4);
			butterD.Name = "ButterD";
			FormulaData butterE = BUTTERWORTHFILTER_2POLE(price,   N5);
			butterE.Name = "ButterE";
			FormulaData butterF = BUTTERWORTHFILTER_2POLE(price,   N6);
			butterF.Name = "ButterF";
			FormulaData butterG = BUTTERWORTHFILTER_2POLE(price,   N7);
			butterG.Name = "ButterG";
			FormulaData butterH = BUTTERWORTHFILTER_2POLE(price,   N8);
			butterH.Name = "ButterH";
			FormulaData butterI = BUTTERWORTHFILTER_2POLE(price,   N9);
			butterI.Name = "ButterI";
			FormulaData butterJ = BUTTERWORTHFILTER_2POLE(price,   N10);
			butterJ.Name = "ButterJ";
			FormulaData butterK = BUTTERWORTHFILTER_2POLE(price,   N11);
			butterK.Name = "ButterK";
			FormulaData butterL = BUTTERWORTHFILTER_2POLE(price,   N12);
			butterL.Name = "ButterL";

			// Standard deviation of the midpoint over the same window, used as the scale for z.
			FormulaData SigmaA = STD(price,   N1);
			SigmaA.Name = "SigmaA";
			FormulaData SigmaB = STD(price,   N2);
			SigmaB.Name = "SigmaB";
			FormulaData SigmaC = STD(price,   N3);
			SigmaC.Name = "SigmaC";
			FormulaData SigmaD = STD(price,   N4);
			SigmaD.Name = "SigmaD";
			FormulaData SigmaE = STD(price,   N5);
			SigmaE.Name = "SigmaE";
			FormulaData SigmaF = STD(price,   N6);
			SigmaF.Name = "SigmaF";
			FormulaData SigmaG = STD(price,   N7);
			SigmaG.Name = "SigmaG";
			FormulaData SigmaH = STD(price,   N8);
			SigmaH.Name = "SigmaH";
			FormulaData SigmaI = STD(price,   N9);
			SigmaI.Name = "SigmaI";
			FormulaData SigmaJ = STD(price,   N10);
			SigmaJ.Name = "SigmaJ";
			FormulaData SigmaK = STD(price,   N11);
			SigmaK.Name = "SigmaK";
			FormulaData SigmaL = STD(price,   N12);
			SigmaL.Name = "SigmaL";

			// Distance of the midpoint from its smoothed value, in units of deviation; for
			// example, price 102, filter 100 and deviation 2 give z = 1. A zero deviation, as over
			// a run of equal midpoints, puts zero in the divisor.
			FormulaData zA = (price - butterA) / SigmaA;
			zA.Name = "zA";
			FormulaData zB = (price - butterB) / SigmaB;
			zB.Name = "zB";
			FormulaData zC = (price - butterC) / SigmaC;
			zC.Name = "zC";
			FormulaData zD = (price - butterD) / SigmaD;
			zD.Name = "zD";
			FormulaData zE = (price - butterE) / SigmaE;
			zE.Name = "zE";
			FormulaData zF = (price - butterF) / SigmaF;
			zF.Name = "zF";
			FormulaData zG = (price - butterG) / SigmaG;
			zG.Name = "zG";
			FormulaData zH = (price - butterH) / SigmaH;
			zH.Name = "zH";
			FormulaData zI = (price - butterI) / SigmaI;
			zI.Name = "zI";
			FormulaData zJ = (price - butterJ) / SigmaJ;
			zJ.Name = "zJ";
			FormulaData zK = (price - butterK) / SigmaK;
			zK.Name = "zK";
			FormulaData zL = (price - butterL) / SigmaL;
			zL.Name = "Zl";

			// Fixed coefficients of the error-function approximation, held as FormulaData so they
			// combine with series in the arithmetic below. The sum of a1 through a5 is
			// 0.999999999, which makes erf come out at about 0 when x is 0.
			FormulaData p = 0.3275911;
			p.Name = "p";
			FormulaData a1 = 0.254829592;
			a1.Name = "a1";
			FormulaData a2 = -0.284496736;
			a2.Name = "a2";
			FormulaData a3 = 1.421413741;
			a3.Name = "a3";
			FormulaData a4 = -1.453152027;
			a4.Name = "a4";
			FormulaData a5 = 1.061405429;
			a5.Name = "a5";

			// The approximation works on |z| only, so the sign is kept apart and restored in the
			// CDF step; a z of exactly 0 gets +1.
			FormulaData signA = IF(zA < 0, -1, 1);
			signA.Name = "signA";
			FormulaData signB = IF(zB < 0, -1, 1);
			signB.Name = "signB";
			FormulaData signC = IF(zC < 0, -1, 1);
			signC.Name = "signC";
			FormulaData signD = IF(zD < 0, -1, 1);
			signD.Name = "signD";
			FormulaData signE = IF(zE < 0, -1, 1);
			signE.Name = "signE";
			FormulaData signF = IF(zF < 0, -1, 1);
			signF.Name = "signF";
			FormulaData signG = IF(zG < 0, -1, 1);
			signG.Name = "signG";
			FormulaData signH = IF(zH < 0, -1, 1);
			signH.Name = "signH";
			FormulaData signI = IF(zI < 0, -1, 1);
			signI.Name = "signI";
			FormulaData signJ = IF(zJ < 0, -1, 1);
			signJ.Name = "signJ";
			FormulaData signK = IF(zK < 0, -1, 1);
			signK.Name = "signK";
			FormulaData signL = IF(zL < 0, -1, 1);
			signL.Name = "signL";

			// Dividing by √2 turns a standard-normal z into the error-function argument, since
			// Φ(z) = (1 + erf(z/√2))/2.
			FormulaData xA = ABS(zA) / SQRT(2);
			xA.Name = "xA";
			FormulaData xB = ABS(zB) / SQRT(2);
			xB.Name = "xB";
			FormulaData xC = ABS(zC) / SQRT(2);
			xC.Name = "xC";
			FormulaData xD = ABS(zD) / SQRT(2);
			xD.Name = "xD";
			FormulaData xE = ABS(zE) / SQRT(2);
			xE.Name = "xE";
			FormulaData xF = ABS(zF) / SQRT(2);
			xF.Name = "xF";
			FormulaData xG = ABS(zG) / SQRT(2);
			xG.Name = "xG";
			FormulaData xH = ABS(zH) / SQRT(2);
			xH.Name = "xH";
			FormulaData xI = ABS(zI) / SQRT(2);
			xI.Name = "xI";
			FormulaData xJ = ABS(zJ) / SQRT(2);
			xJ.Name = "xJ";
			FormulaData xK = ABS(zK) / SQRT(2);
			xK.Name = "xK";
			FormulaData xL = ABS(zL) / SQRT(2);
			xL.Name = "xL";

			// t lies in (0, 1]: it is 1 at x = 0 and falls toward 0 as x grows. For z = 1, x ≈
			// 0.7071 and t ≈ 1/1.2316 ≈ 0.8119.
			FormulaData tA = 1.0 / (1.0 + p * xA);
			tA.Name = "tA";
			FormulaData tB = 1.0 / (1.0 + p * xB);
			tB.Name = "tB";
			FormulaData tC = 1.0 / (1.0 + p * xC);
			tC.Name = "tC";
			FormulaData tD = 1.0 / (1.0 + p * xD);
			tD.Name = "tD";
			FormulaData tE = 1.0 / (1.0 + p * xE);
			tE.Name = "tE";
			FormulaData tF = 1.0 / (1.0 + p * xF);
			tF.Name = "tF";
			FormulaData tG = 1.0 / (1.0 + p * xG);
			tG.Name = "tG";
			FormulaData tH = 1.0 / (1.0 + p * xH);
			tH.Name = "tH";
			FormulaData tI = 1.0 / (1.0 + p * xI);
			tI.Name = "tI";
			FormulaData tJ = 1.0 / (1.0 + p * xJ);
			tJ.Name = "tJ";
			FormulaData tK = 1.0 / (1.0 + p * xK);
			tK.Name = "tK";
			FormulaData tL = 1.0 / (1.0 + p * xL);
			tL.Name = "tL";

			// Horner form of t·(a1 + a2·t + a3·t² + a4·t³ + a5·t⁴)·e^(−x²), subtracted from 1.
			// Tracing z = 1: the nested sum is about 0.6444, times t gives 0.5232, and times
			// e^(−0.5) ≈ 0.6065 gives 0.3173, so erf ≈ 0.6827.
			FormulaData erfA = 1.0 - (((((a5 * tA + a4) * tA) + a3) * tA + a2) * tA + a1) * tA * EXP(-xA * xA);
			erfA.Name = "erfA";
			FormulaData erfB = 1.0 - (((((a5 * tB + a4) * tB) + a3) * tB + a2) * tB + a1) * tB * EXP(-xB * xB);
			erfB.Name = "erfB";
			FormulaData erfC = 1.0 - (((((a5 * tC + a4) * tC) + a3) * tC + a2) * tC + a1) * tC * EXP(-xC * xC);
			erfC.Name = "erfC";
			FormulaData erfD = 1.0 - (((((a5 * tD + a4) * tD) + a3) * tD + a2) * tD + a1) * tD * EXP(-xD * xD);
			erfD.Name = "erfD";
			FormulaData erfE = 1.0 - (((((a5 * tE + a4) * tE) + a3) * tE + a2) * tE + a1) * tE * EXP(-xE * xE);
			erfE.Name = "erfE";
			FormulaData erfF = 1.0 - (((((a5 * tF + a4) * tF) + a3) * tF + a2) * tF + a1) * tF * EXP(-xF * xF);
			erfF.Name = "erfF";
			FormulaData erfG = 1.0 - (((((a5 * tG + a4) * tG) + a3) * tG + a2) * tG + a1) * tG * EXP(-xG * xG);
			erfG.Name = "erfG";
			FormulaData erfH = 1.0 - (((((a5 * tH + a4) * tH) + a3) * tH + a2) * tH + a1) * tH * EXP(-xH * xH);
			erfH.Name = "erfH";
			FormulaData erfI = 1.0 - (((((a5 * tI + a4) * tI) + a3) * tI + a2) * tI + a1) * tI * EXP(-xI * xI);
			erfI.Name = "erfI";
			FormulaData erfJ = 1.0 - (((((a5 * tJ + a4) * tJ) + a3) * tJ + a2) * tJ + a1) * tJ * EXP(-xJ * xJ);
			erfJ.Name = "erfJ";
			FormulaData erfK = 1.0 - (((((a5 * tK + a4) * tK) + a3) * tK + a2) * tK + a1) * tK * EXP(-xK * xK);
			erfK.Name = "erfK";
			FormulaData erfL = 1.0 - (((((a5 * tL + a4) * tL) + a3) * tL + a2) * tL + a1) * tL * EXP(-xL * xL);
			erfL.Name = "erfL";

			// Restores the sign: positive z gives 0.5 plus half of erf, and negative z gives 0.5
			// minus it. Continuing z = 1, the CDF is about 0.5 × 1.6827 ≈ 0.8413, while z = −1
			// gives about 0.1587.
			FormulaData CDFA = 0.5 * (1.0 + signA * erfA);
			CDFA.Name = "CDFA";
			FormulaData CDFB = 0.5 * (1.0 + signB * erfB);
			CDFB.Name = "CDFB";
			FormulaData CDFC = 0.5 * (1.0 + signC * erfC);
			CDFC.Name = "CDFC";
			FormulaData CDFD = 0.5 * (1.0 + signD * erfD);
			CDFD.Name = "CDFD";
			FormulaData CDFE = 0.5 * (1.0 + signE * erfE);
			CDFE.Name = "CDFE";
			FormulaData CDFF = 0.5 * (1.0 + signF * erfF);
			CDFF.Name = "CDFF";
			FormulaData CDFG = 0.5 * (1.0 + signG * erfG);
			CDFG.Name = "CDFG";
			FormulaData CDFH = 0.5 * (1.0 + signH * erfH);
			CDFH.Name = "CDFH";
			FormulaData CDFI = 0.5 * (1.0 + signI * erfI);
			CDFI.Name = "CDFI";
			FormulaData CDFJ = 0.5 * (1.0 + signJ * erfJ);
			CDFJ.Name = "CDFJ";
			FormulaData CDFK = 0.5 * (1.0 + signK * erfK);
			CDFK.Name = "CDFK";
			FormulaData CDFL = 0.5 * (1.0 + signL * erfL);
			CDFL.Name = "CDFL";

			// The sign alone decides which side of 0.5 the CDF falls on. This flag is therefore in
			// effect 1 when the midpoint is at or above its filter and 0 when it is below,
			// whatever the size of the CDF.
			FormulaData CDFAsig = IF(CDFA >= 0.5, 1, 0);
			CDFAsig.Name = "CDFASig";
			FormulaData CDFBsig = IF(CDFB >= 0.5, 1, 0);
			CDFBsig.Name = "CDFBSig";
			FormulaData CDFCsig = IF(CDFC >= 0.5, 1, 0);
			CDFCsig.Name = "CDFCSig";
			FormulaData CDFDsig = IF(CDFD >= 0.5, 1, 0);
			CDFDsig.Name = "CDFDSig";
			FormulaData CDFEsig = IF(CDFE >= 0.5, 1, 0);
			CDFEsig.Name = "CDFESig";
			FormulaData CDFFsig = IF(CDFF >= 0.5, 1, 0);
			CDFFsig.Name = "CDFFSig";
			FormulaData CDFGsig = IF(CDFG >= 0.5, 1, 0);
			CDFGsig.Name = "CDFGSig";
			FormulaData CDFHsig = IF(CDFH >= 0.5, 1, 0);
			CDFHsig.Name = "CDFHSig";
			FormulaData CDFIsig = IF(CDFI >= 0.5, 1, 0);
			CDFIsig.Name = "CDFISig";
			FormulaData CDFJsig = IF(CDFJ >= 0.5, 1, 0);
			CDFJsig.Name = "CDFJSig";
			FormulaData CDFKsig = IF(CDFK >= 0.5, 1, 0);
			CDFKsig.Name = "CDFKSig";
			FormulaData CDFLsig = IF(CDFL >= 0.5, 1, 0);
			CDFLsig.Name = "CDFLSig";

			// Each flag is also output shifted back one and two bars, so whatever reads the
			// package can compare the current flag with its two previous values without a lookback
			// of its own.
			FormulaData R1CDFAsig = REF(CDFAsig, 1);
			R1CDFAsig.Name = "R1CDFASig";
			FormulaData R2CDFAsig = REF(CDFAsig, 2);
			R2CDFAsig.Name = "R2CDFASig";
			FormulaData R1CDFBsig = REF(CDFBsig, 1);
			R1CDFBsig.Name = "R1CDFBSig";
			FormulaData R2CDFBsig = REF(CDFBsig, 2);
			R2CDFBsig.Name = "R2CDFBSig";
			FormulaData R1CDFCsig = REF(CDFCsig, 1);
			R1CDFCsig.Name = "R1CDFCSig";
			FormulaData R2CDFCsig = REF(CDFCsig, 2);
			R2CDFCsig.Name = "R2CDFCSig";
			FormulaData R1CDFDsig = REF(CDFDsig, 1);
			R1CDFDsig.Name = "R1CDFDSig";
			FormulaData R2CDFDsig = REF(CDFDsig, 2);
			R2CDFDsig.Name = "R2CDFDSig";
			FormulaData R1CDFEsig = REF(CDFEsig, 1);
			R1CDFEsig.Name = "R1CDFESig";
			FormulaData R2CDFEsig = REF(CDFEsig, 2);
			R2CDFEsig.Name = "R2CDFESig";
			FormulaData R1CDFFsig = REF(CDFFsig, 1);
			R1CDFFsig.Name = "R1CDFFSig";
			FormulaData R2CDFFsig = REF(CDFFsig, 2);
			R2CDFFsig.Name = "R2CDFFSig";
			FormulaData R1CDFGsig = REF(CDFGsig, 1);
			R1CDFGsig.Name = "R1CDFGSig";
			FormulaData R2CDFGsig = REF(CDFGsig, 2);
			R2CDFGsig.Name = "R2CDFGSig";
			FormulaData R1CDFHsig = REF(CDFHsig, 1);
			R1CDFHsig.Name = "R1CDFHSig";
			FormulaData R2CDFHsig = REF(CDFHsig, 2);
			R2CDFHsig.Name = "R2CDFHSig";
			FormulaData R1CDFIsig = REF(CDFIsig, 1);
			R1CDFIsig.Name = "R1CDFISig";
			FormulaData R2CDFIsig = REF(CDFIsig, 2);
			R2CDFIsig.Name = "R2CDFISig";
			FormulaData R1CDFJsig = REF(CDFJsig, 1);
			R1CDFJsig.Name = "R1CDFJSig";
			FormulaData R2CDFJsig = REF(CDFJsig, 2);
			R2CDFJsig.Name = "R2CDFJSig";
			FormulaData R1CDFKsig = REF(CDFKsig, 1);
			R1CDFKsig.Name = "R1CDFKSig";
			FormulaData R2CDFKsig = REF(CDFKsig, 2);
			R2CDFKsig.Name = "R2CDFKSig";
			FormulaData R1CDFLsig = REF(CDFLsig, 1);
			R1CDFLsig.Name = "R1CDFLSig";
			FormulaData R2CDFLsig = REF(CDFLsig, 2);
			R2CDFLsig.Name = "R2CDFLSig";

			// Gives +1 on the bar where the CDF moves from below 0.5 to 0.5 or above, −1 on the
			// move the other way, and 0 otherwise. It compares the raw CDF with its previous value
			// instead of using the flags, yet marks the same bars where the 0/1 flag changes. For
			// example, 0.48 then 0.53 gives +1, while 0.53 then 0.60 gives 0.
			FormulaData CDFAsignal = IF(CDFA >= 0.5 & REF(CDFA, 1) < 0.5, 1, IF(CDFA < 0.5 & REF(CDFA, 1) >= 0.5, -1, 0));
			CDFAsignal.Name = "CDFASignal";
			FormulaData CDFBsignal = IF(CDFB >= 0.5 & REF(CDFB, 1) < 0.5, 1, IF(CDFB < 0.5 & REF(CDFB, 1) >= 0.5, -1, 0));
			CDFBsignal.Name = "CDFBSignal";
			FormulaData CDFCsignal = IF(CDFC >= 0.5 & REF(CDFC, 1) < 0.5, 1, IF(CDFC < 0.5 & REF(CDFC, 1) >= 0.5, -1, 0));
			CDFCsignal.Name = "CDFCSignal";
			FormulaData CDFDsignal = IF(CDFD >= 0.5 & REF(CDFD, 1) < 0.5, 1, IF(CDFD < 0.5 & REF(CDFD, 1) >= 0.5, -1, 0));
			CDFDsignal.Name = "CDFDSignal";
			FormulaData CDFEsignal = IF(CDFE >= 0.5 & REF(CDFE, 1) < 0.5, 1, IF(CDFE < 0.5 & REF(CDFE, 1) >= 0.5, -1, 0));
			CDFEsignal.Name = "CDFESignal";
			FormulaData CDFFsignal = IF(CDFF >= 0.5 & REF(CDFF, 1) < 0.5, 1, IF(CDFF < 0.5 & REF(CDFF, 1) >= 0.5, -1, 0));
			CDFFsignal.Name = "CDFFSignal";
			FormulaData CDFGsignal = IF(CDFG >= 0.5 & REF(CDFG, 1) < 0.5, 1, IF(CDFG < 0.5 & REF(CDFG, 1) >= 0.5, -1, 0));
			CDFGsignal.Name = "CDFGSignal";
			FormulaData CDFHsignal = IF(CDFH >= 0.5 & REF(CDFH, 1) < 0.5, 1, IF(CDFH < 0.5 & REF(CDFH, 1) >= 0.5, -1, 0));
			CDFHsignal.Name = "CDFHSignal";
			FormulaData CDFIsignal = IF(CDFI >= 0.5 & REF(CDFI, 1) < 0.5, 1, IF(CDFI < 0.5 & REF(CDFI, 1) >= 0.5, -1, 0));
			CDFIsignal.Name = "CDFISignal";
			FormulaData CDFJsignal = IF(CDFJ >= 0.5 & REF(CDFJ, 1) < 0.5, 1, IF(CDFJ < 0.5 & REF(CDFJ, 1) >= 0.5, -1, 0));
			CDFJsignal.Name = "CDFJSignal";
			FormulaData CDFKsignal = IF(CDFK >= 0.5 & REF(CDFK, 1) < 0.5, 1, IF(CDFK < 0.5 & REF(CDFK, 1) >= 0.5, -1, 0));
			CDFKsignal.Name = "CDFKSignal";
			FormulaData CDFLsignal = IF(CDFL >= 0.5 & REF(CDFL, 1) < 0.5, 1, IF(CDFL < 0.5 & REF(CDFL, 1) >= 0.5, -1, 0));
			CDFLsignal.Name = "CDFLSignal";
			// Output order is fixed in five groups of twelve: probabilities, flags, the one- and
			// two-bar shifted flags interleaved per letter, then crossing signals. Anything that
			// reads the outputs by position depends on this order.
			return new FormulaPackage(
				new FormulaData[]{
					CDFA, CDFB, CDFC, CDFD, 
					CDFE, CDFF, CDFG, CDFH, 
					CDFI, CDFJ, CDFK, CDFL, 
					CDFAsig, CDFBsig, CDFCsig, CDFDsig, 
					CDFEsig, CDFFsig, CDFGsig, CDFHsig, 
					CDFIsig, CDFJsig, CDFKsig, CDFLsig, 
					R1CDFAsig, R2CDFAsig, R1CDFBsig, R2CDFBsig, 
					R1CDFCsig, R2CDFCsig, R1CDFDsig, R2CDFDsig, 
					R1CDFEsig, R2CDFEsig, R1CDFFsig, R2CDFFsig, 
					R1CDFGsig, R2CDFGsig, R1CDFHsig, R2CDFHsig, 
					R1CDFIsig, R2CDFIsig, R1CDFJsig, R2CDFJsig, 
					R1CDFKsig, R2CDFKsig, R1CDFLsig, R2CDFLsig, 
					CDFAsignal, CDFBsignal, CDFCsignal, CDFDsignal, 
					CDFEsignal, CDFFsignal, CDFGsignal, CDFHsignal, 
					CDFIsignal, CDFJsignal, CDFKsignal, CDFLsignal
				}, "");
		}

		/// <summary>
		/// Display name returned to the platform; it is a fixed string unrelated to the class name.
		/// </summary>
		public override string LongName {
			get {
				return "Template";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
