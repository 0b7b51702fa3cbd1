/*
 * Four chart formulas in the HK category, each building indicator series from one bar data
 * provider. Every Run assigns base.DataProvider before reading OPEN, HIGH, LOW or CLOSE, derives
 * series from them and returns the chosen ones in a FormulaPackage. Names and SetAttrs strings
 * label and style the outputs. Three classes share one pair of Bollinger-style bands, over N1/N2
 * or BB1/BB2 bars with width P, and add either a smoothed-price ribbon, crossing signals, or two
 * Butterworth-filtered speed lines. The fourth class turns two smoothed Aroon oscillators into
 * long and short state series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Dual bands plus a weighted price line and two triple-smoothed curves built from it, with
    /// shaded areas between them.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Dual_Area_BB_Fibma_T3_T8 : FormulaBase
	{
		public double N1;
		public double N2;
		public double P;
		public double TYPE1;

		/// <summary>
		/// Registers four parameters; the strings appear to give name, default, lower and upper
		/// limit, so Type1 may range from 0 to 7.
		/// </summary>
		public HK_Dual_Area_BB_Fibma_T3_T8()
		{
			AddParam("N1", "20", "0", "100", "", FormulaParamType.@default);
			AddParam("N2", "60", "0", "100", "", FormulaParamType.@default);
			AddParam("P", "2", "0", "100", "", FormulaParamType.@default);
			AddParam("Type1", "4", "0", "7", "", FormulaParamType.@default);
		}

		/// <summary>
		/// Builds every series from the price choice, then styles it; the order matters because
		/// later series are built from earlier ones.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// Picks the price source from TYPE1: 1 to 4 choose a single price, 5 to 7 average two
			// or three prices. Any other value, including 0, falls through to the four-price
			// average. For example, TYPE1 = 6 with HIGH 12 and LOW 10 gives 11.
			FormulaData data = IF((FormulaData)(TYPE1 == 1.0), base.OPEN,
				IF((FormulaData)(TYPE1 == 2.0), base.HIGH,
				IF((FormulaData)(TYPE1 == 3.0), base.LOW,
				IF((FormulaData)(TYPE1 == 4.0), base.CLOSE,
				IF((FormulaData)(TYPE1 == 5.0), (base.OPEN + base.CLOSE) / 2.0,
				IF((FormulaData)(TYPE1 == 6.0), (base.HIGH + base.LOW) / 2.0,
				IF((FormulaData)(TYPE1 == 7.0), (base.HIGH + base.LOW + base.CLOSE) / 3.0,
				(base.OPEN + base.HIGH + base.LOW + base.CLOSE) / 4.0)))))));
			data.Name = "Data";
			// Weights the current bar and the seven before it. The divisor 3.61414 equals the sum
			// of the eight weights, so a flat input of 100 gives exactly 100. The first seven bars
			// lack full history.
			FormulaData fibma = (data * (FormulaData)0.85394
				+ REF(data, 1.0) * (FormulaData)0.78612
				+ REF(data, 2.0) * (FormulaData)0.61904
				+ REF(data, 3.0) * (FormulaData)0.5
				+ REF(data, 4.0) * (FormulaData)0.38235
				+ REF(data, 5.0) * (FormulaData)0.23636
				+ REF(data, 6.0) * (FormulaData)0.14606
				+ REF(data, 7.0) * (FormulaData)0.09027) / (FormulaData)3.61414;
			fibma.Name = "A1";
			fibma.SetAttrs(" Width2,ColorBlue");
			// Six chained 3-bar EMAs; only e3 to e6 feed T3 below.
			FormulaData e1 = EMA(fibma, 3.0);
			e1.Name = "e1";
			FormulaData e2 = EMA(e1, 3.0);
			e2.Name = "e2";
			FormulaData e3 = EMA(e2, 3.0);
			e3.Name = "e3";
			FormulaData e4 = EMA(e3, 3.0);
			e4.Name = "e4";
			FormulaData e5 = EMA(e4, 3.0);
			e5.Name = "e5";
			FormulaData e6 = EMA(e5, 3.0);
			e6.Name = "e6";
			// The same six-stage chain with an 8-bar EMA, feeding T8.
			FormulaData e1a = EMA(fibma, 8.0);
			e1a.Name = "e1a";
			FormulaData e2a = EMA(e1a, 8.0);
			e2a.Name = "e2a";
			FormulaData e3a = EMA(e2a, 8.0);
			e3a.Name = "e3a";
			FormulaData e4a = EMA(e3a, 8.0);
			e4a.Name = "e4a";
			FormulaData e5a = EMA(e4a, 8.0);
			e5a.Name = "e5a";
			FormulaData e6a = EMA(e5a, 8.0);
			e6a.Name = "e6a";
			// The four coefficients sum to exactly 1.0 (-0.236029032 + 1.853859096 - 4.853631096 +
			// 4.235801032), so a constant input passes through T3 and T8 unchanged.
			FormulaData c1 = (FormulaData)(-0.236029032);
			c1.Name = "c1";
			FormulaData c2 = (FormulaData)1.8538590959999999;
			c2.Name = "c2";
			FormulaData c3 = (FormulaData)(-4.853631096);
			c3.Name = "c3";
			FormulaData c4 = (FormulaData)4.2358010319999995;
			c4.Name = "c4";
			FormulaData t8 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
			t8.Name = "T8";
			t8.SetAttrs("Width2,ColorBlue");
			FormulaData t3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
			t3.Name = "T3";
			t3.SetAttrs("width2,ColorBlue");
			// Two conditions per pair, one for each ordering, so exactly one fill shows wherever
			// the lines differ and neither where they are equal.
			FormulaData fFibUp = FILLRGN(fibma > t3, fibma, t3);
			fFibUp.SetAttrs("Brush#3500FFFF");
			FormulaData fFibDn = FILLRGN(t3 > fibma, t3, fibma);
			fFibDn.SetAttrs("Brush#35FF00FF");
			FormulaData fT3Up = FILLRGN(t3 > t8, t3, t8);
			fT3Up.SetAttrs("Brush#6500FFFF");
			FormulaData fT3Dn = FILLRGN(t3 < t8, t8, t3);
			fT3Dn.SetAttrs("Brush#65FF00FF");
			// First band set: N1-bar mean of CLOSE, plus and minus P times STDP over the same N1
			// bars.
			FormulaData mID = MA(base.CLOSE, N1);
			mID.Name = "MID1";
			mID.SetAttrs("width3,ColorGreen");
			FormulaData uPPER = mID + (FormulaData)P * STDP(base.CLOSE, N1);
			uPPER.Name = "UPPER1";
			uPPER.SetAttrs("Width3,ColorYellow");
			FormulaData lOWER = mID - (FormulaData)P * STDP(base.CLOSE, N1);
			lOWER.Name = "LOWER1";
			lOWER.SetAttrs("Width3,ColorYellow");
			// REF with -1 shifts the opposite way from the positive offsets above. Each band edge
			// is then compared with its own shifted copy.
			FormulaData rU = REF(uPPER, -1.0);
			rU.Name = "RU1";
			rU.SetAttrs("Width3,ColorYellow");
			FormulaData rL = REF(lOWER, -1.0);
			rL.Name = "RL1";
			rL.SetAttrs("Width3,ColorYellow");
			// Colours the strip between each edge and its shifted copy, one brush where the edge
			// is above the copy and another where it is below.
			FormulaData fUP = FILLRGN(uPPER > rU, uPPER, rU);
			fUP.SetAttrs("Brush#80880000");
			FormulaData fLP = FILLRGN(lOWER > rL, lOWER, rL);
			fLP.SetAttrs("Brush#80880000");
			FormulaData fU1 = FILLRGN(uPPER < rU, uPPER, rU);
			fU1.SetAttrs("Brush#50FFFF00");
			FormulaData fL1 = FILLRGN(lOWER < rL, lOWER, rL);
			fL1.SetAttrs("Brush#50FFFF00");
			MAX(uPPER, rU).Name = "BBUMx";
			// BBUMn is the lower of the upper edge and its copy, and BBLMx the higher of the lower
			// edge and its copy. Filling between them shades the band interior without covering
			// the strips.
			FormulaData bBUMn = MIN(uPPER, rU);
			bBUMn.Name = "BBUMn";
			FormulaData bBLMx = MAX(lOWER, rL);
			bBLMx.Name = "BBLMx";
			MIN(lOWER, rL).Name = "BBLMn";
			// A condition of 1.0 fills on every bar.
			FormulaData fBU = FILLRGN(1.0, bBLMx, bBUMn);
			fBU.SetAttrs("Brush#50C0C0C0");
			FormulaData fD = MA(base.CLOSE, N2);
			fD.Name = "MID2";
			fD.SetAttrs("Width2,ColorRed");
			FormulaData fR = fD + (FormulaData)P * STDP(base.CLOSE, N2);
			fR.Name = "UPPER2";
			fR.SetAttrs("ColorBlue");
			FormulaData fS = fD - (FormulaData)P * STDP(base.CLOSE, N2);
			fS.Name = "LOWER2";
			fS.SetAttrs("ColorBlue");
			FormulaData fBM = FILLRGN(1.0, fS, fR);
			fBM.SetAttrs("Brush#10D3D3D3");
			// Shades only where the N1 band pokes outside the N2 band, bounded by the inner edge
			// values so the strips stay uncovered.
			FormulaData fU2 = FILLRGN(uPPER > fR, bBUMn, fR);
			fU2.SetAttrs("Brush#95A9A9A9");
			FormulaData fL2 = FILLRGN(lOWER < fS, bBLMx, fS);
			fL2.SetAttrs("Brush#95A9A9A9");
			// Output order fixes the order the series are drawn in. The fills carry no names, only
			// brushes.
			return new FormulaPackage(new FormulaData[23]
			{
				fibma, t8, t3, fFibUp, fFibDn, fT3Up, fT3Dn, mID, uPPER, lOWER,
				rU, rL, fUP, fLP, fU1, fL1, fBU, fD, fR, fS,
				fBM, fU2, fL2
			}, "");
		}

		/// <summary>
		/// Display title; Description is left empty.
		/// </summary>
		public override string LongName
		{
			get { return "Dual Bollinger Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
    /// <summary>
    /// Signal version of the dual bands: outputs crossing flags and band relations rather than
    /// shaded areas.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Dual_Area_BB_Template : FormulaBase
	{
		public double DISPLACE;
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double P;

		public HK_Dual_Area_BB_Template()
		{
			// Displace shifts both filtered lines; N3 and N4 are their filter periods.
			AddParam("Displace", "1", "0", "100", "", FormulaParamType.@default);
			AddParam("N1", "20", "0", "100", "", FormulaParamType.@default);
			AddParam("N2", "60", "0", "100", "", FormulaParamType.@default);
			AddParam("N3", "3", "0", "100", "", FormulaParamType.@default);
			AddParam("N4", "5", "0", "100", "", FormulaParamType.@default);
			AddParam("P", "2", "0", "10", "", FormulaParamType.@default);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData mID = MA(base.CLOSE, N1);
			mID.Name = "MID1";
			mID.SetAttrs("width3,ColorGreen");
			FormulaData uPPER = mID + (FormulaData)P * STDP(base.CLOSE, N1);
			uPPER.Name = "UPPER1";
			uPPER.SetAttrs("Width3,ColorBlack");
			FormulaData lOWER = mID - (FormulaData)P * STDP(base.CLOSE, N1);
			lOWER.Name = "LOWER1";
			lOWER.SetAttrs("Width3,ColorBlack");
			FormulaData fD = MA(base.CLOSE, N2);
			fD.Name = "MID2";
			fD.SetAttrs("Width2,ColorRed");
			FormulaData fR = fD + (FormulaData)P * STDP(base.CLOSE, N2);
			fR.Name = "UPPER2";
			fR.SetAttrs("ColorBlue");
			FormulaData fS = fD - (FormulaData)P * STDP(base.CLOSE, N2);
			fS.Name = "LOWER2";
			fS.SetAttrs("ColorBlue");
			// One flag per crossing: CLOSE crossing above or below each of the six band lines, for
			// example XAL1 when CLOSE crosses up through LOWER1.
			FormulaData xAL1 = CROSSABOVE(base.CLOSE, lOWER);
			xAL1.Name = "XAL1";
			FormulaData xAL2 = CROSSABOVE(base.CLOSE, fS);
			xAL2.Name = "XAL2";
			FormulaData xAM1 = CROSSABOVE(base.CLOSE, mID);
			xAM1.Name = "XAM1";
			FormulaData xAM2 = CROSSABOVE(base.CLOSE, fD);
			xAM2.Name = "XAM2";
			FormulaData xAU1 = CROSSABOVE(base.CLOSE, uPPER);
			xAU1.Name = "XAU1";
			FormulaData xAU2 = CROSSABOVE(base.CLOSE, fR);
			xAU2.Name = "XAU2";
			FormulaData xBL1 = CROSSBELOW(base.CLOSE, lOWER);
			xBL1.Name = "XBL1";
			FormulaData xBL2 = CROSSBELOW(base.CLOSE, fS);
			xBL2.Name = "XBL2";
			FormulaData xBM1 = CROSSBELOW(base.CLOSE, mID);
			xBM1.Name = "XBM1";
			FormulaData xBM2 = CROSSBELOW(base.CLOSE, fD);
			xBM2.Name = "XBM2";
			FormulaData xBU1 = CROSSBELOW(base.CLOSE, uPPER);
			xBU1.Name = "XBU1";
			FormulaData xBU2 = CROSSBELOW(base.CLOSE, fR);
			xBU2.Name = "XBU2";
			// True where the N1 upper edge lies above the N2 upper edge, likewise below for the
			// lower edges.
			FormulaData extUB = uPPER > fR;
			extUB.Name = "ExtUB";
			FormulaData extLB = lOWER < fS;
			extLB.Name = "ExtLB";
			// Typical price (H+L+C)/3 passed through a 2-pole Butterworth filter of N3 bars, then
			// shifted by DISPLACE bars with REF.
			FormulaData a1 = REF(BUTTERWORTHFILTER_2POLE(((base.HIGH + base.LOW + base.CLOSE) / 3.0), N3), DISPLACE);
			a1.Name = "A1";
			a1.SetAttrs("width3,ColorCyan");
			FormulaData a2 = REF(BUTTERWORTHFILTER_2POLE(((base.HIGH + base.LOW + base.CLOSE) / 3.0), N4), DISPLACE);
			a2.Name = "A2";
			a2.SetAttrs("width3,ColorMagenta");
			// SLMx and SLMn bound the pair of filtered lines whichever one is on top.
			FormulaData sLMx = MAX(a1, a2);
			sLMx.Name = "SLMx";
			FormulaData sLMn = MIN(a1, a2);
			sLMn.Name = "SLMn";
			// LE/LX mark CLOSE crossing up and down through the higher line, SE/SX down and up
			// through the lower one.
			FormulaData lE = CROSSABOVE(base.CLOSE, sLMx);
			lE.Name = "LE";
			FormulaData lX = CROSSBELOW(base.CLOSE, sLMx);
			lX.Name = "LX";
			FormulaData sE = CROSSBELOW(base.CLOSE, sLMn);
			sE.Name = "SE";
			FormulaData sX = CROSSABOVE(base.CLOSE, sLMn);
			sX.Name = "SX";
			// Band lines, the twelve crossing flags, the two relation flags, the filtered lines
			// and the four signals; the MAX/MIN bounds are not output.
			return new FormulaPackage(new FormulaData[26]
			{
				mID, uPPER, lOWER, fD, fR, fS, xAL1, xAL2, xAM1, xAM2,
				xAU1, xAU2, xBL1, xBL2, xBM1, xBM2, xBU1, xBU2, extUB, extLB,
				a1, a2, lE, lX, sE, sX
			}, "");
		}

		public override string LongName
		{
			get { return "Template Dual Bollinger Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
    /// <summary>
    /// Band shading identical to the first class, with periods BB1/BB2, plus two filtered speed
    /// lines shaded against each other and against MID1.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Dual_Area_BB_w_SpeedLines : FormulaBase
	{
		public double BB1;
		public double BB2;
		public double DISPLACE;
		public double N1;
		public double N2;
		public double P;

		public HK_Dual_Area_BB_w_SpeedLines()
		{
			AddParam("BB1", "20", "0", "100", "", FormulaParamType.@default);
			AddParam("BB2", "60", "0", "100", "", FormulaParamType.@default);
			AddParam("Displace", "2", "0", "10", "", FormulaParamType.@default);
			AddParam("N1", "3", "0", "100", "", FormulaParamType.@default);
			AddParam("N2", "5", "0", "100", "", FormulaParamType.@default);
			AddParam("P", "2", "0", "10", "", FormulaParamType.@default);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData mID = MA(base.CLOSE, BB1);
			mID.Name = "MID1";
			mID.SetAttrs("width3,ColorGreen");
			FormulaData uPPER = mID + (FormulaData)P * STDP(base.CLOSE, BB1);
			uPPER.Name = "UPPER1";
			uPPER.SetAttrs("Width3,ColorYellow");
			FormulaData lOWER = mID - (FormulaData)P * STDP(base.CLOSE, BB1);
			lOWER.Name = "LOWER1";
			lOWER.SetAttrs("Width3,ColorYellow");
			// Same shifted-edge strips and inner fills as in the first class.
			FormulaData rU = REF(uPPER, -1.0);
			rU.Name = "RU1";
			rU.SetAttrs("Width3,ColorYellow");
			FormulaData rL = REF(lOWER, -1.0);
			rL.Name = "RL1";
			rL.SetAttrs("Width3,ColorYellow");
			FormulaData fUP = FILLRGN(uPPER > rU, uPPER, rU);
			fUP.SetAttrs("Brush#80880000");
			FormulaData fLP = FILLRGN(lOWER > rL, lOWER, rL);
			fLP.SetAttrs("Brush#80880000");
			FormulaData fU1 = FILLRGN(uPPER < rU, uPPER, rU);
			fU1.SetAttrs("Brush#50FFFF00");
			FormulaData fL1 = FILLRGN(lOWER < rL, lOWER, rL);
			fL1.SetAttrs("Brush#50FFFF00");
			MAX(uPPER, rU).Name = "BBUMx";
			FormulaData bBUMn = MIN(uPPER, rU);
			bBUMn.Name = "BBUMn";
			FormulaData bBLMx = MAX(lOWER, rL);
			bBLMx.Name = "BBLMx";
			MIN(lOWER, rL).Name = "BBLMn";
			FormulaData fBU = FILLRGN(1.0, bBLMx, bBUMn);
			fBU.SetAttrs("Brush#50C0C0C0");
			FormulaData fD = MA(base.CLOSE, BB2);
			fD.Name = "MID2";
			fD.SetAttrs("Width2,ColorRed");
			FormulaData fR = fD + (FormulaData)P * STDP(base.CLOSE, BB2);
			fR.Name = "UPPER2";
			fR.SetAttrs("ColorBlue");
			FormulaData fS = fD - (FormulaData)P * STDP(base.CLOSE, BB2);
			fS.Name = "LOWER2";
			fS.SetAttrs("ColorBlue");
			FormulaData fBM = FILLRGN(1.0, fS, fR);
			fBM.SetAttrs("Brush#10D3D3D3");
			FormulaData fU2 = FILLRGN(uPPER > fR, bBUMn, fR);
			fU2.SetAttrs("Brush#95A9A9A9");
			FormulaData fL2 = FILLRGN(lOWER < fS, bBLMx, fS);
			fL2.SetAttrs("Brush#95A9A9A9");
			// Identical construction to the template's A1/A2, with periods N1 and N2 and a default
			// shift of 2.
			FormulaData a1 = REF(BUTTERWORTHFILTER_2POLE(((base.HIGH + base.LOW + base.CLOSE) / 3.0), N1), DISPLACE);
			a1.Name = "A1";
			a1.SetAttrs("width3,ColorCyan");
			FormulaData a2 = REF(BUTTERWORTHFILTER_2POLE(((base.HIGH + base.LOW + base.CLOSE) / 3.0), N2), DISPLACE);
			a2.Name = "A2";
			a2.SetAttrs("width3,ColorMagenta");
			// Two opposite conditions over the same pair of lines, so each bar gets at most one of
			// the two brushes.
			FormulaData fSpdUp = FILLRGN(a1 > a2, a1, a2);
			fSpdUp.SetAttrs("Brush#FF0000FF");
			FormulaData fSpdDn = FILLRGN(a2 > a1, a1, a2);
			fSpdDn.SetAttrs("Brush#FFFF0000");
			FormulaData sLMx = MAX(a1, a2);
			sLMx.Name = "SLMx";
			FormulaData sLMn = MIN(a1, a2);
			sLMn.Name = "SLMn";
			// Green-style fill where both speed lines sit above MID1, the other where both sit
			// below; bars where MID1 lies between them get neither.
			FormulaData fL = FILLRGN(sLMn > mID, sLMn, mID);
			fL.SetAttrs("Brush#2000FF00");
			FormulaData fS2 = FILLRGN(sLMx < mID, mID, sLMx);
			fS2.SetAttrs("Brush#20FF0000");
			return new FormulaPackage(new FormulaData[22]
			{
				mID, uPPER, lOWER, rU, rL, fUP, fLP, fU1, fL1, fBU,
				fD, fR, fS, fBM, fU2, fL2, a1, a2, fSpdUp, fSpdDn,
				fL, fS2
			}, "");
		}

		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
    /// <summary>
    /// State system from two smoothed Aroon oscillators; it takes no parameters.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Dual_Aroon_Osc_System : FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// FML evaluates another formula by its text name and takes its Oscillator output;
			// three nested 2-bar moving averages smooth it.
			FormulaData a1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2.0), 2.0), 2.0);
			a1.Name = "A1";
			FormulaData a2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2.0), 2.0), 2.0);
			a2.Name = "A2";
			// Up and Down can never both be true on one bar, since A1 cannot be both above and
			// below A2.
			FormulaData mygUp = ((a1 > a2) & (a1 > 0.0));
			mygUp.Name = "Up";
			FormulaData mygDown = ((a1 < a2) & (a1 < 0.0));
			mygDown.Name = "Down";
			// Long holds while the latest Up is more recent than the latest Down. For example, Up
			// 2 bars ago and Down 7 bars ago gives Long true and Short false.
			FormulaData mygLong = BARSSINCE(mygUp) < BARSSINCE(mygDown);
			mygLong.Name = "Long";
			FormulaData mygShort = BARSSINCE(mygDown) < BARSSINCE(mygUp);
			mygShort.Name = "Short";
			// Fills from zero up to the state value, so a block shows only on bars where the state
			// is true.
			FormulaData fLong = FILLRGN(mygLong > 0.0, 0, mygLong);
			fLong.SetAttrs("Brush#50008000");
			FormulaData fShort = FILLRGN(mygShort > 0.0, 0, mygShort);
			fShort.SetAttrs("Brush#50800000");
			return new FormulaPackage(new FormulaData[4]
			{
				mygLong, mygShort, fLong, fShort
			}, "");
		}

		public override string LongName
		{
			get { return "System"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
