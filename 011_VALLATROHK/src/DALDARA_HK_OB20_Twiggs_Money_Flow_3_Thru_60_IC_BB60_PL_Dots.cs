/*
 * Draws a price-chart overlay and colours each bar according to a selectable rule. Run builds
 * every series in one pass from the high, low, close and volume data. It makes a midline of
 * typical price with two pairs of standard-deviation bands, Ichimoku-style Tenkan, Kijun and span
 * lines with shaded regions between them, and shading between two short lagged averages. It also
 * computes a volume-weighted money-flow ratio at twenty lengths and turns each ratio into 0/1
 * flags. The DALDARA and AB fields then choose which flag, count or price test decides each bar's
 * colour. Only the drawn series go into the returned package, and nothing is kept between calls
 * apart from the parameter fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
	/// <summary>
	/// Derives from FormulaBase: the constructor declares the parameters, and Run reads the
	/// matching fields below to build the plotted series.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Twiggs_Money_Flow_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these parameter fields and the class never assigns them. BBN is the bar count
		/// for both the midline average and the population standard deviation of the close behind
		/// all four bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of the standard deviation for the inner band pair HL/LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier of the standard deviation for the outer band pair HL2/LL2.
		/// </summary>
		public double P2;
		/// <summary>
		/// Window for the Tenkan high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for the Kijun midpoint. It is also the shift applied to both spans and to Chikou,
		/// and doubled it becomes the SenkouB window (26 gives 52).
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou all NaN, so nothing is drawn for it; any other value plots the shifted
		/// close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Modes 22 and 23 test only DALDARA and ignore AB. Mode 0 matches no branch, so every
		/// colour series stays NaN.
		/// </summary>
		public double DALDARA;
		public double AB;
		/// <summary>
		/// Shortest money-flow length; the k-th ratio (k from 0 to 19) uses BL + k·INC bars.
		/// </summary>
		public double BL;
		/// <summary>
		/// Step between the twenty money-flow lengths, so the longest is BL + 19·INC; defaults 3
		/// and 3 give 3, 6, …, 60.
		/// </summary>
		public double INC;
		/// <summary>
		/// EMA length used to smooth each money-flow ratio for the AB = 2 tests.
		/// </summary>
		public double AVGPERIOD;
		
		/// <summary>
		/// Each AddParam gives name, default, minimum and maximum. DALDARA picks the bar-colouring mode
		/// (1 to 21 money flow, 22 short averages, 23 Tenkan/Kijun). AB picks which money-flow test
		/// those modes use (1 for sign, 2 for versus own average).
		/// </summary>
		public DALDARA_HK_OB20_Twiggs_Money_Flow_3_Thru_60_IC_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Value);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Value);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Value);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Value);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Value);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Value);
			// With the range 0 to 23, only 1 to 23 select a colouring mode.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Value);
			AddParam("AB", "2", "1", "2", "", FormulaParamType.Value);
			// BL and Inc share a minimum of 2, so the shortest set of lengths is 2, 4, …, 40. At
			// the maximums of 100 and 100 the longest is 100 + 19·100 = 2000 bars.
			AddParam("BL", "3", "2", "100", "", FormulaParamType.Value);
			AddParam("Inc", "3", "2", "100", "", FormulaParamType.Value);
			AddParam("AvgPeriod", "2", "0", "100", "", FormulaParamType.Value);
		}

		/// <summary>
		/// Builds, in order: the bands, the cloud and its fills, the short-average fill, then true
		/// range, money flow, 0/1 flags, and counts. Last come the colour series, each equal to
		/// STOCK on bars where its test holds and NaN elsewhere. Later steps use earlier series, so
		/// this order has to stay.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{	
			// Set before any price series below is touched, since everything from H, L, C onward
			// is built after this assignment.
			DataProvider = DP;
			
			// Typical price (H+L+C)/3 averaged over BBN bars and taken from one bar earlier, so
			// the midline on a bar does not include that bar's own prices.
			FormulaData MID = (REF(MA((H + L + C) / 3, BBN), 1));
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The standard deviation is not shifted, only MID is. With MID 100, deviation 2, P1 1
			// and P2 2 the bands are HL 102, LL 98, HL2 104, LL2 96.
			FormulaData HL = (MID + P1 * STDP(CLOSE, BBN));
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = (MID - P1 * STDP(CLOSE, BBN));
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = (MID + P2 * STDP(CLOSE, BBN));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = (MID - P2 * STDP(CLOSE, BBN));
		    LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Text display is switched off for the five band lines; they are still returned for
			// drawing.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars: a 9-bar high of
			// 110 and low of 100 give 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// CHIKOU_PLT is a scalar, so the test picks the same branch on every bar. The close is
			// shifted by −KIJUNPERIOD, the opposite direction to the +1 shifts used for MID and
			// DD.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Lower and upper of the two lines, used for the fills that require the whole
			// Tenkan/Kijun pair to sit on one side of the spans, and by mode 23.
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
		    BRTK.Name = "BRTK";
			// Average of Tenkan and Kijun, taken KIJUNPERIOD bars earlier with the same positive
			// REF offset as MID.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// High/low midpoint over twice KIJUNPERIOD bars, shifted by KIJUNPERIOD like SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Lower and upper of the two spans, bounding the cloud for the two fills that compare
			// it with the Tenkan/Kijun pair.
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
		    BRSAB.Name = "BRSAB";
			// Filled only where even the lower of Tenkan/Kijun is above the higher span. If either
			// line is inside the cloud, neither this fill nor the next applies.
			FormulaData BLYEL = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
		    BLYEL.SetAttrs("Brush#307FFF00");
			// Mirror of the fill above: only where the higher of Tenkan/Kijun is below the lower
			// span.
			FormulaData BRYEL = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
		    BRYEL.SetAttrs("Brush#30F4A460");
			// The two span fills use strict comparisons, so on bars where SenkouA equals SenkouB
			// neither is drawn. The Tenkan/Kijun fills below behave the same way.
			FormulaData BLBLU = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
		    BLBLU.SetAttrs("Brush#300000FF");
			FormulaData BRRED = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
		    BRRED.SetAttrs("Brush#30FF0000");
			FormulaData BLCYA = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
		    BLCYA.SetAttrs("Brush#3500FFFF");
			FormulaData BRMGT = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
		    BRMGT.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			
			// Three-bar typical-price average from one bar earlier; DD1 shifts it back one more
			// bar, so the pair compares consecutive values of the same average.
			FormulaData DD = (REF(MA((H + L + C) / 3, 3), 1));
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = (REF(DD, 1));
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
		   	// Fifteen-bar typical-price average, lagged one bar like DD. It is only drawn and
		   	// takes part in no test.
		   	FormulaData WD = (REF(MA((H + L + C) / 3, 15), 1));
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// Higher and lower of DD and DD1, the band that mode 22 compares the close against.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
		    SETTEXTVISIBLE(WD, false);
			// Filled where DD rose from the previous bar; the next fill covers where it fell. Bars
			// with DD equal to DD1 get neither.
			FormulaData PLGRN = FILLRGN(DD > DD1, DD, DD1);
			PLGRN.SetAttrs("Brush#5000FF00");
			FormulaData PLOLV = FILLRGN(DD < DD1, DD, DD1);
			PLOLV.SetAttrs("Brush#80008000");
			
			// True-range bounds: a gap is included by taking the previous close when it lies
			// outside this bar's high–low. With H 11, L 9.5 and a previous close of 9, TRH is 11,
			// TRL is 9 and TR is 2.
			FormulaData TRH = MAX(HIGH, REF(CLOSE, 1));
			TRH.Name = "TRH";
			FormulaData TRL = MIN(LOW, REF(CLOSE, 1));
			TRL.Name = "TRL";
			FormulaData TR = (TRH - TRL);
			TR.Name = "TR";
			// The numerator is the close's position in the true range, from −TR at TRL to +TR at
			// TRH. With TRH 11, TRL 9 and close 10.5 it is 1.5 − 0.5 = 1. A zero range swaps in
			// 999999 to avoid dividing by zero. The numerator is then 0 as well, so ADV is 0.
			FormulaData ADV = (CLOSE - TRL - (TRH - CLOSE) )/(IF((TR == 0), 999999 , TR)) * VOLUME;
			ADV.Name = "ADV";
			
			// Weighted average of ADV over weighted average of volume on the same length, so the
			// weights cancel in the ratio. Each bar's ADV/VOLUME lies between −1 and +1, so with
			// non-negative volume the ratio stays in that range too. Zero weighted volume gives 0
			// instead of a division.
			FormulaData TMFa = (IF((WMA(VOLUME, BL) == 0), 0, WMA(ADV, BL) / WMA(VOLUME, BL)));
			TMFa.Name = "TMFa";
			// EMA of the ratio over AVGPERIOD bars. It only feeds the B tests, so it affects
			// nothing unless AB is 2.
			FormulaData TMFAa = EMA(TMFa,AVGPERIOD);
			TMFAa.Name = "TMFAa";
			// Same formula as TMFa with length BL + INC. Each following pair adds one more INC, up
			// to TMFt at BL + 19·INC. The letter and the multiplier must move together when
			// editing.
			FormulaData TMFb = (IF((WMA(VOLUME, BL + INC*1) == 0), 0, WMA(ADV, BL + INC*1) / WMA(VOLUME, BL + INC*1)));
			TMFb.Name = "TMFb";
			FormulaData TMFAb = EMA(TMFb,AVGPERIOD);
			TMFAb.Name = "TMFAb";
			FormulaData TMFc = (IF((WMA(VOLUME, BL + INC*2) == 0), 0, WMA(ADV, BL + INC*2) / WMA(VOLUME, BL + INC*2)));
			TMFc.Name = "TMFc";
			FormulaData TMFAc = EMA(TMFc,AVGPERIOD);
			TMFAc.Name = "TMFAc";
			FormulaData TMFd = (IF((WMA(VOLUME, BL + INC*3) == 0), 0, WMA(ADV, BL + INC*3) / WMA(VOLUME, BL + INC*3)));
			TMFd.Name = "TMFd";
			FormulaData TMFAd = EMA(TMFd,AVGPERIOD);
			TMFAd.Name = "TMFAd";
			FormulaData TMFe = (IF((WMA(VOLUME, BL + INC*4) == 0), 0, WMA(ADV, BL + INC*4) / WMA(VOLUME, BL + INC*4)));
			TMFe.Name = "TMFe";
			FormulaData TMFAe = EMA(TMFe,AVGPERIOD);
			TMFAe.Name = "TMFAe";
			FormulaData TMFf = (IF((WMA(VOLUME, BL + INC*5) == 0), 0, WMA(ADV, BL + INC*5) / WMA(VOLUME, BL + INC*5)));
			TMFf.Name = "TMFf";
			FormulaData TMFAf = EMA(TMFf,AVGPERIOD);
			TMFAf.Name = "TMFAf";
			FormulaData TMFg = (IF((WMA(VOLUME, BL + INC*6) == 0), 0, WMA(ADV, BL + INC*6) / WMA(VOLUME, BL + INC*6)));
			TMFg.Name = "TMFg";
			FormulaData TMFAg = EMA(TMFg,AVGPERIOD);
			TMFAg.Name = "TMFAg";
			FormulaData TMFh = (IF((WMA(VOLUME, BL + INC*7) == 0), 0, WMA(ADV, BL + INC*7) / WMA(VOLUME, BL + INC*7)));
			TMFh.Name = "TMFh";
			FormulaData TMFAh = EMA(TMFh,AVGPERIOD);
			TMFAh.Name = "TMFAh";
			FormulaData TMFi = (IF((WMA(VOLUME, BL + INC*8) == 0), 0, WMA(ADV, BL + INC*8) / WMA(VOLUME, BL + INC*8)));
			TMFi.Name = "TMFi";
			FormulaData TMFAi = EMA(TMFi,AVGPERIOD);
			TMFAi.Name = "TMFAi";
			FormulaData TMFj = (IF((WMA(VOLUME, BL + INC*9) == 0), 0, WMA(ADV, BL + INC*9) / WMA(VOLUME, BL + INC*9)));
			TMFj.Name = "TMFj";
			FormulaData TMFAj = EMA(TMFj,AVGPERIOD);
			TMFAj.Name = "TMFAj";
			FormulaData TMFk = (IF((WMA(VOLUME, BL + INC*10) == 0), 0, WMA(ADV, BL + INC*10) / WMA(VOLUME, BL + INC*10)));
			TMFk.Name = "TMFk";
			FormulaData TMFAk = EMA(TMFk,AVGPERIOD);
			TMFAk.Name = "TMFAk";
			FormulaData TMFl = (IF((WMA(VOLUME, BL + INC*11) == 0), 0, WMA(ADV, BL + INC*11) / WMA(VOLUME, BL + INC*11)));
			TMFl.Name = "TMFl";
			FormulaData TMFAl = EMA(TMFl,AVGPERIOD);
			TMFAl.Name = "TMFAl";
			FormulaData TMFm = (IF((WMA(VOLUME, BL + INC*12) == 0), 0, WMA(ADV, BL + INC*12) / WMA(VOLUME, BL + INC*12)));
			TMFm.Name = "TMFm";
			FormulaData TMFAm = EMA(TMFm,AVGPERIOD);
			TMFAm.Name = "TMFAm";
			FormulaData TMFn = (IF((WMA(VOLUME, BL + INC*13) == 0), 0, WMA(ADV, BL + INC*13) / WMA(VOLUME, BL + INC*13)));
			TMFn.Name = "TMFn";
			FormulaData TMFAn = EMA(TMFn,AVGPERIOD);
			TMFAn.Name = "TMFAn";
			FormulaData TMFo = (IF((WMA(VOLUME, BL + INC*14) == 0), 0, WMA(ADV, BL + INC*14) / WMA(VOLUME, BL + INC*14)));
			TMFo.Name = "TMFo";
			FormulaData TMFAo = EMA(TMFo,AVGPERIOD);
			TMFAo.Name = "TMFAo";
			FormulaData TMFp = (IF((WMA(VOLUME, BL + INC*15) == 0), 0, WMA(ADV, BL + INC*15) / WMA(VOLUME, BL + INC*15)));
			TMFp.Name = "TMFp";
			FormulaData TMFAp = EMA(TMFp,AVGPERIOD);
			TMFAp.Name = "TMFAp";
			FormulaData TMFq = (IF((WMA(VOLUME, BL + INC*16) == 0), 0, WMA(ADV, BL + INC*16) / WMA(VOLUME, BL + INC*16)));
			TMFq.Name = "TMFq";
			FormulaData TMFAq = EMA(TMFq,AVGPERIOD);
			TMFAq.Name = "TMFAq";
			FormulaData TMFr = (IF((WMA(VOLUME, BL + INC*17) == 0), 0, WMA(ADV, BL + INC*17) / WMA(VOLUME, BL + INC*17)));
			TMFr.Name = "TMFr";
			FormulaData TMFAr = EMA(TMFr,AVGPERIOD);
			TMFAr.Name = "TMFAr";
			FormulaData TMFs = (IF((WMA(VOLUME, BL + INC*18) == 0), 0, WMA(ADV, BL + INC*18) / WMA(VOLUME, BL + INC*18)));
			TMFs.Name = "TMFs";
			FormulaData TMFAs = EMA(TMFs,AVGPERIOD);
			TMFAs.Name = "TMFAs";
			FormulaData TMFt = (IF((WMA(VOLUME, BL + INC*19) == 0), 0, WMA(ADV, BL + INC*19) / WMA(VOLUME, BL + INC*19)));
			TMFt.Name = "TMFt";
			FormulaData TMFAt = EMA(TMFt,AVGPERIOD);
			TMFAt.Name = "TMFAt";

			// A flags are 1 where a ratio is zero or positive, and B flags are 1 where a ratio is
			// at or above its own EMA. Flag number n belongs to the (n−1)-th step: A1 and B1 test
			// TMFa, A20 and B20 test TMFt.
			FormulaData A1 = IF(TMFa >= 0, 1, 0);
			A1.Name = "A1";
			FormulaData B1 = IF(TMFa >= TMFAa, 1, 0);
			B1.Name = "B1";
			FormulaData A2 = IF(TMFb >= 0, 1, 0);
			A2.Name = "A2";
			FormulaData B2 = IF(TMFb >= TMFAb, 1, 0);
			B2.Name = "B2";
			FormulaData A3 = IF(TMFc >= 0, 1, 0);
			A3.Name = "A3";
			FormulaData B3 = IF(TMFc >= TMFAc, 1, 0);
			B3.Name = "B3";
			FormulaData A4 = IF(TMFd >= 0, 1, 0);
			A4.Name = "A4";
		    FormulaData B4 = IF(TMFd >= TMFAd, 1, 0);
			B4.Name = "B4";
			FormulaData A5 = IF(TMFe >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData B5 = IF(TMFe >= TMFAe, 1, 0);
			B5.Name = "B5";
			FormulaData A6 = IF(TMFf >= 0, 1, 0);
			A6.Name = "A6";
			FormulaData B6 = IF(TMFf >= TMFAf, 1, 0);
			B6.Name = "B6";
			FormulaData A7 = IF(TMFg >= 0, 1, 0);
			A7.Name = "A7";
			FormulaData B7 = IF(TMFg >= TMFAg, 1, 0);
			B7.Name = "B7";
			FormulaData A8 = IF(TMFh >= 0, 1, 0);
			A8.Name = "A8";
			FormulaData B8 = IF(TMFh >= TMFAh, 1, 0);
			B8.Name = "B8";
			FormulaData A9 = IF(TMFi >= 0, 1, 0);
			A9.Name = "A9";
			FormulaData B9 = IF(TMFi >= TMFAi, 1, 0);
			B9.Name = "B9";
			FormulaData A10 = IF(TMFj >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData B10 = IF(TMFj >= TMFAj, 1, 0);
			B10.Name = "B10";
			FormulaData A11 = IF(TMFk >= 0, 1, 0);
			A11.Name = "A11";
			FormulaData B11 = IF(TMFk >= TMFAk, 1, 0);
			B11.Name = "B11";
			FormulaData A12 = IF(TMFl >= 0, 1, 0);
			A12.Name = "A12";
			FormulaData B12 = IF(TMFl >= TMFAl, 1, 0);
			B12.Name = "B12";
			FormulaData A13 = IF(TMFm >= 0, 1, 0);
			A13.Name = "A13";
			FormulaData B13 = IF(TMFm >= TMFAm, 1, 0);
			B13.Name = "B13";
			FormulaData A14 = IF(TMFn >= 0, 1, 0);
			A14.Name = "A14";
			FormulaData B14 = IF(TMFn >= TMFAn, 1, 0);
			B14.Name = "B14";			
		    FormulaData A15 = IF(TMFo >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData B15 = IF(TMFo >= TMFAo, 1, 0);
			B15.Name = "B15";
			FormulaData A16 = IF(TMFp >= 0, 1, 0);
			A16.Name = "A16";
			FormulaData B16 = IF(TMFp >= TMFAp, 1, 0);
			B16.Name = "B16";
			FormulaData A17 = IF(TMFq >= 0, 1, 0);
			A17.Name = "A17";
			FormulaData B17 = IF(TMFq >= TMFAq, 1, 0);
			B17.Name = "B17";
			FormulaData A18 = IF(TMFr >= 0, 1, 0);
			A18.Name = "A18";
			FormulaData B18 = IF(TMFr >= TMFAr, 1, 0);
			B18.Name = "B18";
			FormulaData A19 = IF(TMFs >= 0, 1, 0);
			A19.Name = "A19";
			FormulaData B19 = IF(TMFs >= TMFAs, 1, 0);
			B19.Name = "B19";
			FormulaData A20 = IF(TMFt >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData B20 = IF(TMFt >= TMFAt, 1, 0);
			B20.Name = "B20";
			
			// Counts the non-negative ratios and scales by 5, so with twenty flags the total runs
			// from 0 to 100 in steps of 5. Thirteen flags set gives 65. Mode 1 compares this with
			// its value on the previous bar.
			FormulaData TotalA = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorBlack");
			// Same scaling for the B flags, used by mode 1 when AB is 2.
			FormulaData TotalB = (B1 + B2 + B3 + B4 + B5 + B6 + B7 + B8 + B9 + B10 + B11 + B12 + B13 + B14 + B15 + B16 + B17 + B18 + B19 + B20) * 5;
			TotalB.Name = "TotalB";
			TotalB.SetAttrs("Width2,ColorBlack");
			// Complementary tests on the same two closes: where both closes are defined exactly
			// one of Closeup and CloseDn is true. This picks the hollow or the filled style of
			// each colour pair.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
		     CloseDn.Name = "CloseDn";

			// In mode 1 the bar is dark red when TotalA fell from the previous bar. In modes 2 to
			// 21 the mode picks one length: mode n tests A(n−1), so mode 2 uses length BL and mode
			// 21 uses length BL + 19·Inc. Any other DALDARA or AB leaves the series all NaN, so
			// nothing is drawn from it.
			FormulaData AA1 = IF((DALDARA == 1 & AB == 1) & TotalA < REF(TotalA, 1) & Closeup ,STOCK, IF((DALDARA == 2 & AB == 1) & A1 == 0 & Closeup ,STOCK, IF((DALDARA == 3 & AB == 1) & A2 == 0 & Closeup ,STOCK, IF((DALDARA == 4 & AB == 1) & A3 == 0 & Closeup ,STOCK, IF((DALDARA == 5 & AB == 1) & A4 == 0 & Closeup ,STOCK, IF((DALDARA == 6 & AB == 1) & A5 == 0 & Closeup ,STOCK, IF((DALDARA == 7 & AB == 1) & A6 == 0 & Closeup ,STOCK, IF((DALDARA == 8 & AB == 1) & A7 == 0 & Closeup ,STOCK, IF((DALDARA == 9 & AB == 1) & A8 == 0 & Closeup ,STOCK, IF((DALDARA == 10 & AB == 1) & A9 == 0 & Closeup ,STOCK, IF((DALDARA == 11 & AB == 1) & A10 == 0 & Closeup ,STOCK, IF((DALDARA == 12 & AB == 1) & A11 == 0 & Closeup ,STOCK, IF((DALDARA == 13 & AB == 1) & A12 == 0 & Closeup ,STOCK, IF((DALDARA == 14 & AB == 1) & A13 == 0 & Closeup ,STOCK, IF((DALDARA == 15 & AB == 1) & A14 == 0 & Closeup ,STOCK, IF((DALDARA == 16 & AB == 1) & A15 == 0 & Closeup ,STOCK, IF((DALDARA == 17 & AB == 1) & A16 == 0 & Closeup ,STOCK, IF((DALDARA == 18 & AB == 1) & A17 == 0 & Closeup ,STOCK, IF((DALDARA == 19 & AB == 1) & A18 == 0 & Closeup ,STOCK, IF((DALDARA == 20 & AB == 1) & A19 == 0 & Closeup ,STOCK, IF((DALDARA == 21 & AB == 1) & A20 == 0 & Closeup ,STOCK, NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same chain as AA1 with CloseDn. The flag or mode-1 test picks red versus blue, and
			// the close direction picks hollow versus filled. So for AB 1 with DALDARA 1 to 21, a
			// bar with defined inputs lands in exactly one of AA1 to AA4.
			FormulaData AA2 = IF((DALDARA == 1 & AB == 1) & TotalA < REF(TotalA, 1) & CloseDn ,STOCK, IF((DALDARA == 2 & AB == 1) & A1 == 0 & CloseDn ,STOCK, IF((DALDARA == 3 & AB == 1) & A2 == 0 & CloseDn ,STOCK, IF((DALDARA == 4 & AB == 1) & A3 == 0 & CloseDn ,STOCK, IF((DALDARA == 5 & AB == 1) & A4 == 0 & CloseDn ,STOCK, IF((DALDARA == 6 & AB == 1) & A5 == 0 & CloseDn ,STOCK, IF((DALDARA == 7 & AB == 1) & A6 == 0 & CloseDn ,STOCK, IF((DALDARA == 8 & AB == 1) & A7 == 0 & CloseDn ,STOCK, IF((DALDARA == 9 & AB == 1) & A8 == 0 & CloseDn ,STOCK, IF((DALDARA == 10 & AB == 1) & A9 == 0 & CloseDn ,STOCK, IF((DALDARA == 11 & AB == 1) & A10 == 0 & CloseDn ,STOCK, IF((DALDARA == 12 & AB == 1) & A11 == 0 & CloseDn ,STOCK, IF((DALDARA == 13 & AB == 1) & A12 == 0 & CloseDn ,STOCK, IF((DALDARA == 14 & AB == 1) & A13 == 0 & CloseDn ,STOCK, IF((DALDARA == 15 & AB == 1) & A14 == 0 & CloseDn ,STOCK, IF((DALDARA == 16 & AB == 1) & A15 == 0 & CloseDn ,STOCK, IF((DALDARA == 17 & AB == 1) & A16 == 0 & CloseDn ,STOCK, IF((DALDARA == 18 & AB == 1) & A17 == 0 & CloseDn ,STOCK, IF((DALDARA == 19 & AB == 1) & A18 == 0 & CloseDn ,STOCK, IF((DALDARA == 20 & AB == 1) & A19 == 0 & CloseDn ,STOCK, IF((DALDARA == 21 & AB == 1) & A20 == 0 & CloseDn ,STOCK, NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mirror of AA1 for flag value 1 (or TotalA not falling). With DALDARA 5 and AB 1 it
			// tests A4, whose length with defaults is 3 + 3·3 = 12. A ratio of 0.2 there sets A4
			// to 1, so an up close lands here.
			FormulaData AA3 = IF((DALDARA == 1 & AB == 1) & TotalA >= REF(TotalA, 1) & Closeup ,STOCK, IF((DALDARA == 2 & AB == 1) & A1 == 1 & Closeup ,STOCK, IF((DALDARA == 3 & AB == 1) & A2 == 1 & Closeup ,STOCK, IF((DALDARA == 4 & AB == 1) & A3 == 1 & Closeup ,STOCK, IF((DALDARA == 5 & AB == 1) & A4 == 1 & Closeup ,STOCK, IF((DALDARA == 6 & AB == 1) & A5 == 1 & Closeup ,STOCK, IF((DALDARA == 7 & AB == 1) & A6 == 1 & Closeup ,STOCK, IF((DALDARA == 8 & AB == 1) & A7 == 1 & Closeup ,STOCK, IF((DALDARA == 9 & AB == 1) & A8 == 1 & Closeup ,STOCK, IF((DALDARA == 10 & AB == 1) & A9 == 1 & Closeup ,STOCK, IF((DALDARA == 11 & AB == 1) & A10 == 1 & Closeup ,STOCK, IF((DALDARA == 12 & AB == 1) & A11 == 1 & Closeup ,STOCK, IF((DALDARA == 13 & AB == 1) & A12 == 1 & Closeup ,STOCK, IF((DALDARA == 14 & AB == 1) & A13 == 1 & Closeup ,STOCK, IF((DALDARA == 15 & AB == 1) & A14 == 1 & Closeup ,STOCK, IF((DALDARA == 16 & AB == 1) & A15 == 1 & Closeup ,STOCK, IF((DALDARA == 17 & AB == 1) & A16 == 1 & Closeup ,STOCK, IF((DALDARA == 18 & AB == 1) & A17 == 1 & Closeup ,STOCK, IF((DALDARA == 19 & AB == 1) & A18 == 1 & Closeup ,STOCK, IF((DALDARA == 20 & AB == 1) & A19 == 1 & Closeup ,STOCK, IF((DALDARA == 21 & AB == 1) & A20 == 1 & Closeup ,STOCK, NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF((DALDARA == 1 & AB == 1) & TotalA >= REF(TotalA, 1) & CloseDn ,STOCK, IF((DALDARA == 2 & AB == 1) & A1 == 1 & CloseDn ,STOCK, IF((DALDARA == 3 & AB == 1) & A2 == 1 & CloseDn ,STOCK, IF((DALDARA == 4 & AB == 1) & A3 == 1 & CloseDn ,STOCK, IF((DALDARA == 5 & AB == 1) & A4 == 1 & CloseDn ,STOCK, IF((DALDARA == 6 & AB == 1) & A5 == 1 & CloseDn ,STOCK, IF((DALDARA == 7 & AB == 1) & A6 == 1 & CloseDn ,STOCK, IF((DALDARA == 8 & AB == 1) & A7 == 1 & CloseDn ,STOCK, IF((DALDARA == 9 & AB == 1) & A8 == 1 & CloseDn ,STOCK, IF((DALDARA == 10 & AB == 1) & A9 == 1 & CloseDn ,STOCK, IF((DALDARA == 11 & AB == 1) & A10 == 1 & CloseDn ,STOCK, IF((DALDARA == 12 & AB == 1) & A11 == 1 & CloseDn ,STOCK, IF((DALDARA == 13 & AB == 1) & A12 == 1 & CloseDn ,STOCK, IF((DALDARA == 14 & AB == 1) & A13 == 1 & CloseDn ,STOCK, IF((DALDARA == 15 & AB == 1) & A14 == 1 & CloseDn ,STOCK, IF((DALDARA == 16 & AB == 1) & A15 == 1 & CloseDn ,STOCK, IF((DALDARA == 17 & AB == 1) & A16 == 1 & CloseDn ,STOCK, IF((DALDARA == 18 & AB == 1) & A17 == 1 & CloseDn ,STOCK, IF((DALDARA == 19 & AB == 1) & A18 == 1 & CloseDn ,STOCK, IF((DALDARA == 20 & AB == 1) & A19 == 1 & CloseDn ,STOCK, IF((DALDARA == 21 & AB == 1) & A20 == 1 & CloseDn ,STOCK, NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			
			// Copy of the AA1 to AA4 chains for AB 2, testing the B flags and TotalB instead. The
			// default DALDARA 2 with AB 2 colours each bar by whether TMFa is at or above its
			// AVGPERIOD EMA.
			FormulaData AA5 = IF((DALDARA == 1 & AB == 2) & TotalB < REF(TotalB, 1) & Closeup ,STOCK, IF((DALDARA == 2 & AB == 2) & B1 == 0 & Closeup ,STOCK, IF((DALDARA == 3 & AB == 2) & B2 == 0 & Closeup ,STOCK, IF((DALDARA == 4 & AB == 2) & B3 == 0 & Closeup ,STOCK, IF((DALDARA == 5 & AB == 2) & B4 == 0 & Closeup ,STOCK, IF((DALDARA == 6 & AB == 2) & B5 == 0 & Closeup ,STOCK, IF((DALDARA == 7 & AB == 2) & B6 == 0 & Closeup ,STOCK, IF((DALDARA == 8 & AB == 2) & B7 == 0 & Closeup ,STOCK, IF((DALDARA == 9 & AB == 2) & B8 == 0 & Closeup ,STOCK, IF((DALDARA == 10 & AB == 2) & B9 == 0 & Closeup ,STOCK, IF((DALDARA == 11 & AB == 2) & B10 == 0 & Closeup ,STOCK, IF((DALDARA == 12 & AB == 2) & B11 == 0 & Closeup ,STOCK, IF((DALDARA == 13 & AB == 2) & B12 == 0 & Closeup ,STOCK, IF((DALDARA == 14 & AB == 2) & B13 == 0 & Closeup ,STOCK, IF((DALDARA == 15 & AB == 2) & B14 == 0 & Closeup ,STOCK, IF((DALDARA == 16 & AB == 2) & B15 == 0 & Closeup ,STOCK, IF((DALDARA == 17 & AB == 2) & B16 == 0 & Closeup ,STOCK, IF((DALDARA == 18 & AB == 2) & B17 == 0 & Closeup ,STOCK, IF((DALDARA == 19 & AB == 2) & B18 == 0 & Closeup ,STOCK, IF((DALDARA == 20 & AB == 2) & B19 == 0 & Closeup ,STOCK, IF((DALDARA == 21 & AB == 2) & B20 == 0 & Closeup ,STOCK, NaN)))))))))))))))))))));
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA6 = IF((DALDARA == 1 & AB == 2) & TotalB < REF(TotalB, 1) & CloseDn ,STOCK, IF((DALDARA == 2 & AB == 2) & B1 == 0 & CloseDn ,STOCK, IF((DALDARA == 3 & AB == 2) & B2 == 0 & CloseDn ,STOCK, IF((DALDARA == 4 & AB == 2) & B3 == 0 & CloseDn ,STOCK, IF((DALDARA == 5 & AB == 2) & B4 == 0 & CloseDn ,STOCK, IF((DALDARA == 6 & AB == 2) & B5 == 0 & CloseDn ,STOCK, IF((DALDARA == 7 & AB == 2) & B6 == 0 & CloseDn ,STOCK, IF((DALDARA == 8 & AB == 2) & B7 == 0 & CloseDn ,STOCK, IF((DALDARA == 9 & AB == 2) & B8 == 0 & CloseDn ,STOCK, IF((DALDARA == 10 & AB == 2) & B9 == 0 & CloseDn ,STOCK, IF((DALDARA == 11 & AB == 2) & B10 == 0 & CloseDn ,STOCK, IF((DALDARA == 12 & AB == 2) & B11 == 0 & CloseDn ,STOCK, IF((DALDARA == 13 & AB == 2) & B12 == 0 & CloseDn ,STOCK, IF((DALDARA == 14 & AB == 2) & B13 == 0 & CloseDn ,STOCK, IF((DALDARA == 15 & AB == 2) & B14 == 0 & CloseDn ,STOCK, IF((DALDARA == 16 & AB == 2) & B15 == 0 & CloseDn ,STOCK, IF((DALDARA == 17 & AB == 2) & B16 == 0 & CloseDn ,STOCK, IF((DALDARA == 18 & AB == 2) & B17 == 0 & CloseDn ,STOCK, IF((DALDARA == 19 & AB == 2) & B18 == 0 & CloseDn ,STOCK, IF((DALDARA == 20 & AB == 2) & B19 == 0 & CloseDn ,STOCK, IF((DALDARA == 21 & AB == 2) & B20 == 0 & CloseDn ,STOCK, NaN)))))))))))))))))))));
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA7 = IF((DALDARA == 1 & AB == 2) & TotalB >= REF(TotalB, 1) & Closeup ,STOCK, IF((DALDARA == 2 & AB == 2) & B1 == 1 & Closeup ,STOCK, IF((DALDARA == 3 & AB == 2) & B2 == 1 & Closeup ,STOCK, IF((DALDARA == 4 & AB == 2) & B3 == 1 & Closeup ,STOCK, IF((DALDARA == 5 & AB == 2) & B4 == 1 & Closeup ,STOCK, IF((DALDARA == 6 & AB == 2) & B5 == 1 & Closeup ,STOCK, IF((DALDARA == 7 & AB == 2) & B6 == 1 & Closeup ,STOCK, IF((DALDARA == 8 & AB == 2) & B7 == 1 & Closeup ,STOCK, IF((DALDARA == 9 & AB == 2) & B8 == 1 & Closeup ,STOCK, IF((DALDARA == 10 & AB == 2) & B9 == 1 & Closeup ,STOCK, IF((DALDARA == 11 & AB == 2) & B10 == 1 & Closeup ,STOCK, IF((DALDARA == 12 & AB == 2) & B11 == 1 & Closeup ,STOCK, IF((DALDARA == 13 & AB == 2) & B12 == 1 & Closeup ,STOCK, IF((DALDARA == 14 & AB == 2) & B13 == 1 & Closeup ,STOCK, IF((DALDARA == 15 & AB == 2) & B14 == 1 & Closeup ,STOCK, IF((DALDARA == 16 & AB == 2) & B15 == 1 & Closeup ,STOCK, IF((DALDARA == 17 & AB == 2) & B16 == 1 & Closeup ,STOCK, IF((DALDARA == 18 & AB == 2) & B17 == 1 & Closeup ,STOCK, IF((DALDARA == 19 & AB == 2) & B18 == 1 & Closeup ,STOCK, IF((DALDARA == 20 & AB == 2) & B19 == 1 & Closeup ,STOCK, IF((DALDARA == 21 & AB == 2) & B20 == 1 & Closeup ,STOCK, NaN)))))))))))))))))))));
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA8 = IF((DALDARA == 1 & AB == 2) & TotalB >= REF(TotalB, 1) & CloseDn ,STOCK, IF((DALDARA == 2 & AB == 2) & B1 == 1 & CloseDn ,STOCK, IF((DALDARA == 3 & AB == 2) & B2 == 1 & CloseDn ,STOCK, IF((DALDARA == 4 & AB == 2) & B3 == 1 & CloseDn ,STOCK, IF((DALDARA == 5 & AB == 2) & B4 == 1 & CloseDn ,STOCK, IF((DALDARA == 6 & AB == 2) & B5 == 1 & CloseDn ,STOCK, IF((DALDARA == 7 & AB == 2) & B6 == 1 & CloseDn ,STOCK, IF((DALDARA == 8 & AB == 2) & B7 == 1 & CloseDn ,STOCK, IF((DALDARA == 9 & AB == 2) & B8 == 1 & CloseDn ,STOCK, IF((DALDARA == 10 & AB == 2) & B9 == 1 & CloseDn ,STOCK, IF((DALDARA == 11 & AB == 2) & B10 == 1 & CloseDn ,STOCK, IF((DALDARA == 12 & AB == 2) & B11 == 1 & CloseDn ,STOCK, IF((DALDARA == 13 & AB == 2) & B12 == 1 & CloseDn ,STOCK, IF((DALDARA == 14 & AB == 2) & B13 == 1 & CloseDn ,STOCK, IF((DALDARA == 15 & AB == 2) & B14 == 1 & CloseDn ,STOCK, IF((DALDARA == 16 & AB == 2) & B15 == 1 & CloseDn ,STOCK, IF((DALDARA == 17 & AB == 2) & B16 == 1 & CloseDn ,STOCK, IF((DALDARA == 18 & AB == 2) & B17 == 1 & CloseDn ,STOCK, IF((DALDARA == 19 & AB == 2) & B18 == 1 & CloseDn ,STOCK, IF((DALDARA == 20 & AB == 2) & B19 == 1 & CloseDn ,STOCK, IF((DALDARA == 21 & AB == 2) & B20 == 1 & CloseDn ,STOCK, NaN)))))))))))))))))))));
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			// Mode 22 splits bars into three zones around the DD/DD1 pair: below PLmn is red, at
			// or above PLmx is blue, strictly between is gold. A close exactly equal to PLmn while
			// PLmn is below PLmx matches no zone and is left uncoloured. When DD equals DD1 a
			// close at that value counts as blue.
			FormulaData AA5P = IF((DALDARA == 22) & CLOSE < PLmn & Closeup ,STOCK, NaN);
			AA5P.Name = "AA5P";
			AA5P.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			FormulaData AA6P = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn ,STOCK, NaN);
			AA6P.Name = "AA6P";
			AA6P.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			FormulaData AA7P = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup ,STOCK, NaN);
			AA7P.Name = "AA7P";
			AA7P.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA8P = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn ,STOCK, NaN);
			AA8P.Name = "AA8P";
			AA8P.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			FormulaData AA9 = IF((DALDARA == 22) & CLOSE > PLmn & CLOSE < PLmx & Closeup ,STOCK, NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			FormulaData AA10 = IF((DALDARA == 22) & CLOSE > PLmn & CLOSE < PLmx & CloseDn ,STOCK, NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			// Mode 23 uses the same three zones with MnTK and MxTK in place of the short averages.
			// A close exactly on MnTK, with Tenkan and Kijun apart, again matches no zone.
			FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup ,STOCK, NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn ,STOCK, NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup ,STOCK, NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn ,STOCK, NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			FormulaData AA15 = IF((DALDARA == 23) & CLOSE > MnTK & CLOSE < MxTK & Closeup ,STOCK, NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			FormulaData AA16 = IF((DALDARA == 23) & CLOSE > MnTK & CLOSE < MxTK & CloseDn ,STOCK, NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
		    SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA5P, false);
			SETTEXTVISIBLE(AA6P, false);
			SETTEXTVISIBLE(AA7P, false);
			SETTEXTVISIBLE(AA8P, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);			
			// Only these series are returned for drawing. The true range, money-flow ratios, flags
			// and counts feed the colour series but are not in the package themselves.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BLYEL, BRYEL, BLBLU, BRRED, BLCYA, BRMGT, DD, DD1, WD, PLGRN, PLOLV, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA5P, AA6P, AA7P, AA8P, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}	

		

		#region Control

		
		/// <summary>
		/// Fixed long name, the same for every parameter setting.
		/// </summary>
		public override string LongName
		{
			get
			{
			return "Clouds";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

		#endregion
	}
}
