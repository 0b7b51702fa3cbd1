/*
 * Builds one chart study in a single Run call from the data provider it receives. It draws a band
 * set around a lagged MA of the mean of H, L and C, Ichimoku-style Tenkan/Kijun/Senkou lines with
 * shaded regions, and a short pair of lagged averages with fills. It also builds bar-colouring
 * series whose rule is chosen by the DALDARA parameter. The colouring stage turns twenty PZO
 * readings (periods 5 to 100 in steps of 5) into 0/1 flags and a running count. Depending on
 * DALDARA, it colours bars from that count, from one flag, from the DD pair or from Tenkan/Kijun,
 * and returns everything as one package in a fixed order.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_PZO_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length for MID and for the STDP of CLOSE that sets the width of both band pairs.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier for the inner band pair HL/LL around MID.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for the outer band pair HL2/LL2; nothing ties it to P1, so a P2 smaller than
		/// P1 puts the outer pair inside the inner one.
		/// </summary>
		public double P2;
		/// <summary>
		/// Window length for Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window length for Kijun; it is also doubled for the SenkouB window and used as the shift
		/// for SenkouA, SenkouB and Chikou.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou all NaN; any other value gives the shifted series.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared with == against the whole numbers 1 to 23 in Run, so 0 or a fractional value
		/// such as 2.5 matches no colour rule and every AA series stays NaN.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_PZO_5_Thru_100_IC_BB60_PL_Dots()
		{
			// The values after each name read as default, low and high. DALDARA ranges 0..23 and picks
			// the bar-colouring rule further down.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.GENERAL);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.GENERAL);
			// The ranges overlap: P1 may go up to 3 while P2 may go down to 1.8, which is how the
			// outer bands can end up narrower than the inner ones.
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.GENERAL);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.GENERAL);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.GENERAL);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.GENERAL);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.GENERAL);
		}

		/// <summary>
		/// Builds every series in dependency order: bands, Ichimoku lines and fills, DD/WD lines,
		/// PZO flags, and finally the AA colour series that read those flags. Only the series
		/// listed in the returned array reach the package; Total, the PZO and A series act solely
		/// as inputs to the AA series.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// MID is the BBN-bar MA of (H+L+C)/3, shifted one bar by REF, so for BBN 60 it is
			// built from the typical prices of the 60 bars before the current one.
			FormulaData _mid = REF(MA((H + L + C) / 3, BBN), 1);
			_mid.Name = "MID";
			_mid.SetAttrs("Width3,ColorBlue");

			// The band offset is P1 times the STDP of CLOSE, added here and subtracted for LL, so
			// HL and LL are symmetric about MID. Example: MID 100, STDP 2, P1 1 gives HL 102 and
			// LL 98; with P2 2 the outer pair is 104 and 96.
			FormulaData _hl = _mid + P1 * STDP(CLOSE, BBN);
			_hl.Name = "HL";
			_hl.SetAttrs("Width2,ColorBlack");

			FormulaData _ll = _mid - P1 * STDP(CLOSE, BBN);
			_ll.Name = "LL";
			_ll.SetAttrs("Width2,ColorBlack");

			FormulaData _hl2 = _mid + P2 * STDP(CLOSE, BBN);
			_hl2.Name = "HL2";
			_hl2.SetAttrs("Width2,ColorBlack");

			FormulaData _ll2 = _mid - P2 * STDP(CLOSE, BBN);
			_ll2.Name = "LL2";
			_ll2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(_mid, false);
			SETTEXTVISIBLE(_hl, false);
			SETTEXTVISIBLE(_ll, false);
			SETTEXTVISIBLE(_hl2, false);
			SETTEXTVISIBLE(_ll2, false);

			//// IC ////
			FormulaData _tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			// Tenkan is the midpoint of HHV of H and LLV of L over TENKANPERIOD bars; for a
			// highest 110 and lowest 100 it is 105.
			_tenkan.Name = "Tenkan";
			_tenkan.SetAttrs("ColorCyan");

			FormulaData _kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			_kijun.Name = "Kijun";
			_kijun.SetAttrs("ColorMagenta");

			// The shift here is -KIJUNPERIOD, the opposite sign to the +KIJUNPERIOD used for
			// SenkouA and SenkouB, so Chikou is offset in the other direction from the Senkou
			// lines.
			FormulaData _chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			_chikou.Name = "Chikou";
			_chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK are the lower and upper of Tenkan and Kijun at each bar; the cloud
			// fills and the DALDARA 23 rule compare against them.
			FormulaData _mnTk = MIN(_tenkan, _kijun);
			_mnTk.Name = "MnTK";

			FormulaData _mxTk = MAX(_tenkan, _kijun);
			_mxTk.Name = "MxTK";

			FormulaData _blTk = (_tenkan >= _kijun);
			_blTk.Name = "BLTK";

			FormulaData _brTk = (_tenkan < _kijun);
			_brTk.Name = "BRTK";

			// SenkouA averages Tenkan and Kijun and is shifted by KIJUNPERIOD; with defaults 9 and
			// 26 the value shown is the one from 26 bars earlier.
			FormulaData _senkouA = REF((_tenkan + _kijun) / 2, KIJUNPERIOD);
			_senkouA.Name = "SenkouA";
			_senkouA.SetAttrs("colorBlue");

			// SenkouB uses a window of twice KIJUNPERIOD (52 by default) and the same KIJUNPERIOD
			// shift as SenkouA.
			FormulaData _senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			_senkouB.Name = "SenkouB";
			_senkouB.SetAttrs("Colorred");

			// MnSAB and MxSAB bound the Senkou cloud from below and above for the two
			// Tenkan/Kijun-versus-cloud fills.
			FormulaData _mnSAB = MIN(_senkouA, _senkouB);
			_mnSAB.Name = "MnSAB";

			FormulaData _mxSAB = MAX(_senkouA, _senkouB);
			_mxSAB.Name = "MxSAB";

			FormulaData _blSAB = (_senkouA >= _senkouB);
			_blSAB.Name = "BLSAB";

			FormulaData _brSAB = (_senkouA < _senkouB);
			_brSAB.Name = "BRSAB";

			// Shaded only where the lower of Tenkan/Kijun lies strictly above the top of the
			// cloud, so both lines must clear both Senkou lines.
			FormulaData _fillGrnCl = FILLRGN(_mnTk > _mxSAB, _mnTk, _mxSAB);
			_fillGrnCl.SetAttrs("Brush#307FFF00");

			// The mirror case: the higher of Tenkan/Kijun lies strictly below the bottom of the
			// cloud.
			FormulaData _fillOrgCl = FILLRGN(_mxTk < _mnSAB, _mxTk, _mnSAB);
			_fillOrgCl.SetAttrs("Brush#30F4A460");

			// This fill and the next use strict comparisons, so bars where SenkouA equals SenkouB
			// get neither the blue nor the red fill.
			FormulaData _fillBluSn = FILLRGN(_senkouA > _senkouB, _senkouA, _senkouB);
			_fillBluSn.SetAttrs("Brush#300000FF");

			FormulaData _fillRedSn = FILLRGN(_senkouB > _senkouA, _senkouA, _senkouB);
			_fillRedSn.SetAttrs("Brush#30FF0000");

			// As with the Senkou fills, bars where Tenkan equals Kijun get neither the cyan nor
			// the magenta fill.
			FormulaData _fillGrnTk = FILLRGN(_tenkan > _kijun, _tenkan, _kijun);
			_fillGrnTk.SetAttrs("Brush#3500FFFF");

			FormulaData _fillRedTk = FILLRGN(_kijun > _tenkan, _tenkan, _kijun);
			_fillRedTk.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(_tenkan, false);
			SETTEXTVISIBLE(_kijun, false);
			SETTEXTVISIBLE(_chikou, false);
			SETTEXTVISIBLE(_senkouA, false);
			SETTEXTVISIBLE(_senkouB, false);

			//// PLT ////
			FormulaData _dd = REF(MA((H + L + C) / 3, 3), 1);
			// DD is a 3-bar MA of (H+L+C)/3 shifted one bar, and DD1 is DD shifted one more bar,
			// so the pair compares the last two readings of the same short average.
			_dd.Name = "DD";
			_dd.SetAttrs("Width2,ColorDarkGreen");

			FormulaData _dd1 = REF(_dd, 1);
			_dd1.Name = "DD1";
			_dd1.SetAttrs("Width2,ColorDarkGreen");

			// WD is the same construction with a 15-bar window; it is drawn but no colour rule
			// reads it.
			FormulaData _wd = REF(MA((H + L + C) / 3, 15), 1);
			_wd.Name = "WD";
			_wd.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn bound the DD/DD1 pair and act as the zone edges for the DALDARA 22
			// colour rule.
			FormulaData _plmx = MAX(_dd, _dd1);
			_plmx.Name = "PLmx";

			FormulaData _plmn = MIN(_dd, _dd1);
			_plmn.Name = "PLmn";

			SETTEXTVISIBLE(_dd, false);
			SETTEXTVISIBLE(_dd1, false);
			SETTEXTVISIBLE(_wd, false);

			// Both DD fills are strict, so a bar where DD equals DD1 gets neither colour.
			FormulaData _fillDD_UpCol = FILLRGN(_dd > _dd1, _dd, _dd1);
			_fillDD_UpCol.SetAttrs("Brush#5000FF00");

			FormulaData _fillDD_DnCol = FILLRGN(_dd < _dd1, _dd, _dd1);
			_fillDD_DnCol.SetAttrs("Brush#80008000");

			//// DALDARA ////
			FormulaData _r = IF(C > REF(C, 1), C, -C);
			// R carries CLOSE's value with a sign: positive when C is above the prior C, negative
			// otherwise, so an unchanged close counts as negative. For closes 10, 11, 11 the last
			// two bars give R = 11 and R = -11.
			_r.Name = "R";

			// Each PZO divides the EMA of the signed closes by the EMA of the raw closes over the
			// same window and scales by 100; PZOk uses a window of 5k bars, from 5 for PZO1 up to
			// 100 for PZO20.
			FormulaData _pzo1 = 100 * (EMA(_r, 5) / EMA(C, 5));
			_pzo1.Name = "PZO1";

			FormulaData _pzo2 = 100 * (EMA(_r, 10) / EMA(C, 10));
			_pzo2.Name = "PZO2";

			FormulaData _pzo3 = 100 * (EMA(_r, 15) / EMA(C, 15));
			_pzo3.Name = "PZO3";

			FormulaData _pzo4 = 100 * (EMA(_r, 20) / EMA(C, 20));
			_pzo4.Name = "PZO4";

			FormulaData _pzo5 = 100 * (EMA(_r, 25) / EMA(C, 25));
			_pzo5.Name = "PZO5";

			FormulaData _pzo6 = 100 * (EMA(_r, 30) / EMA(C, 30));
			_pzo6.Name = "PZO6";

			FormulaData _pzo7 = 100 * (EMA(_r, 35) / EMA(C, 35));
			_pzo7.Name = "PZO7";

			FormulaData _pzo8 = 100 * (EMA(_r, 40) / EMA(C, 40));
			_pzo8.Name = "PZO8";

			FormulaData _pzo9 = 100 * (EMA(_r, 45) / EMA(C, 45));
			_pzo9.Name = "PZO9";

			FormulaData _pzo10 = 100 * (EMA(_r, 50) / EMA(C, 50));
			_pzo10.Name = "PZO10";

			FormulaData _pzo11 = 100 * (EMA(_r, 55) / EMA(C, 55));
			_pzo11.Name = "PZO11";

			FormulaData _pzo12 = 100 * (EMA(_r, 60) / EMA(C, 60));
			_pzo12.Name = "PZO12";

			FormulaData _pzo13 = 100 * (EMA(_r, 65) / EMA(C, 65));
			_pzo13.Name = "PZO13";

			FormulaData _pzo14 = 100 * (EMA(_r, 70) / EMA(C, 70));
			_pzo14.Name = "PZO14";

			FormulaData _pzo15 = 100 * (EMA(_r, 75) / EMA(C, 75));
			_pzo15.Name = "PZO15";

			FormulaData _pzo16 = 100 * (EMA(_r, 80) / EMA(C, 80));
			_pzo16.Name = "PZO16";

			FormulaData _pzo17 = 100 * (EMA(_r, 85) / EMA(C, 85));
			_pzo17.Name = "PZO17";

			FormulaData _pzo18 = 100 * (EMA(_r, 90) / EMA(C, 90));
			_pzo18.Name = "PZO18";

			FormulaData _pzo19 = 100 * (EMA(_r, 95) / EMA(C, 95));
			_pzo19.Name = "PZO19";

			FormulaData _pzo20 = 100 * (EMA(_r, 100) / EMA(C, 100));
			_pzo20.Name = "PZO20";

			// The >= 0 test puts a PZO reading of exactly zero on the same side as positive
			// readings when setting the flags A1 to A20.
			FormulaData _a1 = IF(_pzo1 >= 0, 1, 0);
			_a1.Name = "A1";

			FormulaData _a2 = IF(_pzo2 >= 0, 1, 0);
			_a2.Name = "A2";

			FormulaData _a3 = IF(_pzo3 >= 0, 1, 0);
			_a3.Name = "A3";

			FormulaData _a4 = IF(_pzo4 >= 0, 1, 0);
			_a4.Name = "A4";

			FormulaData _a5 = IF(_pzo5 >= 0, 1, 0);
			_a5.Name = "A5";

			FormulaData _a6 = IF(_pzo6 >= 0, 1, 0);
			_a6.Name = "A6";

			FormulaData _a7 = IF(_pzo7 >= 0, 1, 0);
			_a7.Name = "A7";

			FormulaData _a8 = IF(_pzo8 >= 0, 1, 0);
			_a8.Name = "A8";

			FormulaData _a9 = IF(_pzo9 >= 0, 1, 0);
			_a9.Name = "A9";

			FormulaData _a10 = IF(_pzo10 >= 0, 1, 0);
			_a10.Name = "A10";

			FormulaData _a11 = IF(_pzo11 >= 0, 1, 0);
			_a11.Name = "A11";

			FormulaData _a12 = IF(_pzo12 >= 0, 1, 0);
			_a12.Name = "A12";

			FormulaData _a13 = IF(_pzo13 >= 0, 1, 0);
			_a13.Name = "A13";

			FormulaData _a14 = IF(_pzo14 >= 0, 1, 0);
			_a14.Name = "A14";

			FormulaData _a15 = IF(_pzo15 >= 0, 1, 0);
			_a15.Name = "A15";

			FormulaData _a16 = IF(_pzo16 >= 0, 1, 0);
			_a16.Name = "A16";

			FormulaData _a17 = IF(_pzo17 >= 0, 1, 0);
			_a17.Name = "A17";

			FormulaData _a18 = IF(_pzo18 >= 0, 1, 0);
			_a18.Name = "A18";

			FormulaData _a19 = IF(_pzo19 >= 0, 1, 0);
			_a19.Name = "A19";

			FormulaData _a20 = IF(_pzo20 >= 0, 1, 0);
			_a20.Name = "A20";

			FormulaData _total = _a1 + _a2 + _a3 + _a4 + _a5 + _a6 + _a7 + _a8 + _a9 + _a10
			                     + _a11 + _a12 + _a13 + _a14 + _a15 + _a16 + _a17 + _a18 + _a19 + _a20;
			// Total adds the twenty flags, so it counts how many of the PZO windows currently read
			// zero or above; DALDARA 1 reads its change from the prior bar.
			_total.Name = "Total";
			_total.SetAttrs("Width3,ColorBlack");

			FormulaData _totalA = MA(_total, 5);
			_totalA.Name = "TotalA";
			_totalA.SetAttrs("Width3,ColorRed");

			// Closeup uses >= while R uses >, so a bar with an unchanged close is coloured as an
			// up bar even though its R is negative; CloseDn is the exact opposite comparison.
			FormulaData _closeup = CLOSE >= REF(CLOSE, 1);
			_closeup.Name = "Closeup";

			FormulaData _closeDn = CLOSE < REF(CLOSE, 1);
			_closeDn.Name = "CloseDn";

			// DALDARA 1 tests whether Total fell from the prior bar. DALDARA 2..21 test flag A(DALDARA−1),
			// which is the PZO of period 5×(DALDARA−1); for example, DALDARA 6 uses A5 and the 25-period
			// PZO. A bar whose rule does not match gets NaN and is left to the other colour
			// series. DALDARA 0 matches nothing here or below.
			FormulaData _aa1 = IF((DALDARA == 1) & _total < REF(_total, 1) & _closeup, STOCK,
				IF((DALDARA == 2) & _a1 == 0 & _closeup, STOCK,
					IF((DALDARA == 3) & _a2 == 0 & _closeup, STOCK,
						IF((DALDARA == 4) & _a3 == 0 & _closeup, STOCK,
							IF((DALDARA == 5) & _a4 == 0 & _closeup, STOCK,
								IF((DALDARA == 6) & _a5 == 0 & _closeup, STOCK,
									IF((DALDARA == 7) & _a6 == 0 & _closeup, STOCK,
										IF((DALDARA == 8) & _a7 == 0 & _closeup, STOCK,
											IF((DALDARA == 9) & _a8 == 0 & _closeup, STOCK,
												IF((DALDARA == 10) & _a9 == 0 & _closeup, STOCK,
													IF((DALDARA == 11) & _a10 == 0 & _closeup, STOCK,
														IF((DALDARA == 12) & _a11 == 0 & _closeup, STOCK,
															IF((DALDARA == 13) & _a12 == 0 & _closeup, STOCK,
																IF((DALDARA == 14) & _a13 == 0 & _closeup, STOCK,
																	IF((DALDARA == 15) & _a14 == 0 & _closeup, STOCK,
																		IF((DALDARA == 16) & _a15 == 0 & _closeup, STOCK,
																			IF((DALDARA == 17) & _a16 == 0 & _closeup, STOCK,
																				IF((DALDARA == 18) & _a17 == 0 & _closeup, STOCK,
																					IF((DALDARA == 19) & _a18 == 0 & _closeup, STOCK,
																						IF((DALDARA == 20) & _a19 == 0 & _closeup, STOCK,
																							IF((DALDARA == 21) & _a20 == 0 & _closeup, STOCK, double.NaN
																							))))))))))))))))))))
			);
			_aa1.Name = "AA1";
			_aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// AA2 repeats AA1's branch tests with CloseDn in place of Closeup; since those two are
			// opposite comparisons of the same values, a bar can match AA1 or AA2 but never both.
			FormulaData _aa2 = IF((DALDARA == 1) & _total < REF(_total, 1) & _closeDn, STOCK,
				IF((DALDARA == 2) & _a1 == 0 & _closeDn, STOCK,
					IF((DALDARA == 3) & _a2 == 0 & _closeDn, STOCK,
						IF((DALDARA == 4) & _a3 == 0 & _closeDn, STOCK,
							IF((DALDARA == 5) & _a4 == 0 & _closeDn, STOCK,
								IF((DALDARA == 6) & _a5 == 0 & _closeDn, STOCK,
									IF((DALDARA == 7) & _a6 == 0 & _closeDn, STOCK,
										IF((DALDARA == 8) & _a7 == 0 & _closeDn, STOCK,
											IF((DALDARA == 9) & _a8 == 0 & _closeDn, STOCK,
												IF((DALDARA == 10) & _a9 == 0 & _closeDn, STOCK,
													IF((DALDARA == 11) & _a10 == 0 & _closeDn, STOCK,
														IF((DALDARA == 12) & _a11 == 0 & _closeDn, STOCK,
															IF((DALDARA == 13) & _a12 == 0 & _closeDn, STOCK,
																IF((DALDARA == 14) & _a13 == 0 & _closeDn, STOCK,
																	IF((DALDARA == 15) & _a14 == 0 & _closeDn, STOCK,
																		IF((DALDARA == 16) & _a15 == 0 & _closeDn, STOCK,
																			IF((DALDARA == 17) & _a16 == 0 & _closeDn, STOCK,
																				IF((DALDARA == 18) & _a17 == 0 & _closeDn, STOCK,
																					IF((DALDARA == 19) & _a18 == 0 & _closeDn, STOCK,
																						IF((DALDARA == 20) & _a19 == 0 & _closeDn, STOCK,
																							IF((DALDARA == 21) & _a20 == 0 & _closeDn, STOCK, double.NaN
																							))))))))))))))))))))
			);
			_aa2.Name = "AA2";
			_aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 take the opposite side of each test: Total not lower than the prior bar,
			// or the chosen flag equal to 1. Example with DALDARA 1: Total going from 12 to 11 on
			// an up close lands in AA1, while 11 to 11 on an up close lands in AA3.
			FormulaData _aa3 = IF((DALDARA == 1) & _total >= REF(_total, 1) & _closeup, STOCK,
				IF((DALDARA == 2) & _a1 == 1 & _closeup, STOCK,
					IF((DALDARA == 3) & _a2 == 1 & _closeup, STOCK,
						IF((DALDARA == 4) & _a3 == 1 & _closeup, STOCK,
							IF((DALDARA == 5) & _a4 == 1 & _closeup, STOCK,
								IF((DALDARA == 6) & _a5 == 1 & _closeup, STOCK,
									IF((DALDARA == 7) & _a6 == 1 & _closeup, STOCK,
										IF((DALDARA == 8) & _a7 == 1 & _closeup, STOCK,
											IF((DALDARA == 9) & _a8 == 1 & _closeup, STOCK,
												IF((DALDARA == 10) & _a9 == 1 & _closeup, STOCK,
													IF((DALDARA == 11) & _a10 == 1 & _closeup, STOCK,
														IF((DALDARA == 12) & _a11 == 1 & _closeup, STOCK,
															IF((DALDARA == 13) & _a12 == 1 & _closeup, STOCK,
																IF((DALDARA == 14) & _a13 == 1 & _closeup, STOCK,
																	IF((DALDARA == 15) & _a14 == 1 & _closeup, STOCK,
																		IF((DALDARA == 16) & _a15 == 1 & _closeup, STOCK,
																			IF((DALDARA == 17) & _a16 == 1 & _closeup, STOCK,
																				IF((DALDARA == 18) & _a17 == 1 & _closeup, STOCK,
																					IF((DALDARA == 19) & _a18 == 1 & _closeup, STOCK,
																						IF((DALDARA == 20) & _a19 == 1 & _closeup, STOCK,
																							IF((DALDARA == 21) & _a20 == 1 & _closeup, STOCK, double.NaN
																							))))))))))))))))))))
			);
			_aa3.Name = "AA3";
			_aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Down-close counterpart of AA3, kept apart from it by the same Closeup/CloseDn split
			// as AA1 and AA2.
			FormulaData _aa4 = IF((DALDARA == 1) & _total >= REF(_total, 1) & _closeDn, STOCK,
				IF((DALDARA == 2) & _a1 == 1 & _closeDn, STOCK,
					IF((DALDARA == 3) & _a2 == 1 & _closeDn, STOCK,
						IF((DALDARA == 4) & _a3 == 1 & _closeDn, STOCK,
							IF((DALDARA == 5) & _a4 == 1 & _closeDn, STOCK,
								IF((DALDARA == 6) & _a5 == 1 & _closeDn, STOCK,
									IF((DALDARA == 7) & _a6 == 1 & _closeDn, STOCK,
										IF((DALDARA == 8) & _a7 == 1 & _closeDn, STOCK,
											IF((DALDARA == 9) & _a8 == 1 & _closeDn, STOCK,
												IF((DALDARA == 10) & _a9 == 1 & _closeDn, STOCK,
													IF((DALDARA == 11) & _a10 == 1 & _closeDn, STOCK,
														IF((DALDARA == 12) & _a11 == 1 & _closeDn, STOCK,
															IF((DALDARA == 13) & _a12 == 1 & _closeDn, STOCK,
																IF((DALDARA == 14) & _a13 == 1 & _closeDn, STOCK,
																	IF((DALDARA == 15) & _a14 == 1 & _closeDn, STOCK,
																		IF((DALDARA == 16) & _a15 == 1 & _closeDn, STOCK,
																			IF((DALDARA == 17) & _a16 == 1 & _closeDn, STOCK,
																				IF((DALDARA == 18) & _a17 == 1 & _closeDn, STOCK,
																					IF((DALDARA == 19) & _a18 == 1 & _closeDn, STOCK,
																						IF((DALDARA == 20) & _a19 == 1 & _closeDn, STOCK,
																							IF((DALDARA == 21) & _a20 == 1 & _closeDn, STOCK, double.NaN
																							))))))))))))))))))))
			);
			_aa4.Name = "AA4";
			_aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 colours by where the close sits against the two DD readings: below both is
			// red, at or above the higher is blue, and between (or on the lower line) is gold.
			FormulaData _aa5 = IF((DALDARA == 22) & CLOSE < _plmn & _closeup, STOCK, double.NaN);
			_aa5.Name = "AA5";
			_aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData _aa6 = IF((DALDARA == 22) & CLOSE < _plmn & _closeDn, STOCK, double.NaN);
			_aa6.Name = "AA6";
			_aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData _aa7 = IF((DALDARA == 22) & CLOSE >= _plmx & _closeup, STOCK, double.NaN);
			_aa7.Name = "AA7";
			_aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData _aa8 = IF((DALDARA == 22) & CLOSE >= _plmx & _closeDn, STOCK, double.NaN);
			_aa8.Name = "AA8";
			_aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// When DD equals DD1, PLmn equals PLmx and this gold zone is empty, so every bar falls
			// in the red or the blue pair.
			FormulaData _aa9 = IF((DALDARA == 22) & CLOSE >= _plmn & CLOSE < _plmx & _closeup, STOCK, double.NaN);
			_aa9.Name = "AA9";
			_aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData _aa10 = IF((DALDARA == 22) & CLOSE >= _plmn & CLOSE < _plmx & _closeDn, STOCK, double.NaN);
			_aa10.Name = "AA10";
			_aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 applies the same three-zone rule using Tenkan/Kijun in place of the DD pair.
			FormulaData _aa11 = IF((DALDARA == 23) & CLOSE < _mnTk & _closeup, STOCK, double.NaN);
			// The same empty-middle case applies here: when Tenkan equals Kijun no bar can reach
			// AA15 or AA16.
			_aa11.Name = "AA11";
			_aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData _aa12 = IF((DALDARA == 23) & CLOSE < _mnTk & _closeDn, STOCK, double.NaN);
			_aa12.Name = "AA12";
			_aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData _aa13 = IF((DALDARA == 23) & CLOSE >= _mxTk & _closeup, STOCK, double.NaN);
			_aa13.Name = "AA13";
			_aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData _aa14 = IF((DALDARA == 23) & CLOSE >= _mxTk & _closeDn, STOCK, double.NaN);
			_aa14.Name = "AA14";
			_aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData _aa15 = IF((DALDARA == 23) & CLOSE >= _mnTk & CLOSE < _mxTk & _closeup, STOCK, double.NaN);
			_aa15.Name = "AA15";
			_aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData _aa16 = IF((DALDARA == 23) & CLOSE >= _mnTk & CLOSE < _mxTk & _closeDn, STOCK, double.NaN);
			_aa16.Name = "AA16";
			_aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			//make them not visible
			SETTEXTVISIBLE(_aa1, false);
			SETTEXTVISIBLE(_aa2, false);
			SETTEXTVISIBLE(_aa3, false);
			SETTEXTVISIBLE(_aa4, false);
			SETTEXTVISIBLE(_aa5, false);
			SETTEXTVISIBLE(_aa6, false);
			SETTEXTVISIBLE(_aa7, false);
			SETTEXTVISIBLE(_aa8, false);
			SETTEXTVISIBLE(_aa9, false);
			SETTEXTVISIBLE(_aa10, false);
			SETTEXTVISIBLE(_aa11, false);
			SETTEXTVISIBLE(_aa12, false);
			SETTEXTVISIBLE(_aa13, false);
			SETTEXTVISIBLE(_aa14, false);
			SETTEXTVISIBLE(_aa15, false);
			SETTEXTVISIBLE(_aa16, false);

			// The host receives the series in this fixed order; the numbered comments give each
			// position, so inserting or removing an entry shifts every later index.
			return new FormulaPackage(new FormulaData[] {
				_mid,			//1
				_hl,			//2
				_ll,			//3
				_hl2,			//4
				_ll2,			//5
				_tenkan,		//6
				_kijun,			//7
				_chikou,		//8
				_senkouA,		//9
				_senkouB,		//10
				_fillGrnCl,		//11
				_fillOrgCl,		//12
				_fillBluSn,		//13
				_fillRedSn,		//14
				_fillGrnTk,		//15
				_fillRedTk,		//16
				_dd,			//17
				_dd1,			//18
				_wd,			//19
				_fillDD_UpCol,	//20
				_fillDD_DnCol,	//21
				_aa1,			//22
				_aa2,			//23
				_aa3,			//24
				_aa4,			//25
				_aa5,			//26
				_aa6,			//27
				_aa7,			//28
				_aa8,			//29
				_aa9,			//30
				_aa10,			//31
				_aa11,			//32
				_aa12,			//33
				_aa13,			//34
				_aa14,			//35
				_aa15,			//36
				_aa16 			//37
			}, "");
		}

		/// <summary>
		/// The display name is "Clouds" and the description is empty; neither matches the class
		/// name.
		/// </summary>
		public override String LongName => "Clouds";

		public override String Description => "";
	}
}
