/*
 * Builds one chart overlay from bar prices. It draws bands around a smoothed average of typical
 * price, spaced by multiples of an averaged ATR. It adds Ichimoku-style Tenkan, Kijun, Chikou and
 * Senkou lines with shaded regions between them, plus a short typical-price pair with its own
 * shading. Finally it colours price bars in a mode picked by DALDARA. The constructor registers
 * the tunable parameters, and Run reads the matching public fields, derives every series in
 * dependency order and returns the visible ones in a single package. DALDARA 1 to 21 colour bars
 * from a trend count over twenty regression periods, 22 from the short typical-price pair and 23
 * from the Tenkan–Kijun pair.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{

	[UserCategory("HK")]
	public class DALDARA_HK_OB20_PS_LRC_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Averaging period of the typical price behind MID; Base smooths MID again, so changing
		/// this shifts every band and Cen.
		/// </summary>
		public  double BBN;
		public  double P1;
		public  double P2;
		/// <summary>
		/// Look-back for Tenkan's midpoint of highest high and lowest low.
		/// </summary>
		public  double TENKANPERIOD;
		/// <summary>
		/// Look-back for Kijun, also the forward shift of both Senkou lines and, negated, the shift
		/// of Chikou; SenkouB uses twice this look-back.
		/// </summary>
		public  double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar; any other value plots the shifted close instead.
		/// </summary>
		public  double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring mode tested by the AA1 to AA16 series in Run.
		/// </summary>
		public  double DALDARA;

		public DALDARA_HK_OB20_PS_LRC_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			// The first value after each name is the default. DALDARA runs from 0 to 23 to cover every
			// mode tested in Run.
			base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
			base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
			base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
			base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
			base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
			
		}

		/// <summary>
		/// Builds the series in dependency order: bands first, then the Ichimoku lines and fills,
		/// the PL pair, the twenty trend flags and their Total, and last the bar-colouring series
		/// that read them.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any price series or function below is read, since H, L, C and CLOSE come
			// through the base class.
			base.DataProvider = DP;
			// Averages the typical price (H+L+C)/3 over BBN bars and lags it one bar, so the
			// current bar's prices do not enter MID.
			FormulaData MID = REF(MA((base.H + base.L + base.C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Smooths MID again over a fixed 60 bars; every band and Cen is centred on Base, not
			// on MID.
			FormulaData Base = MA(MID, 60);
			Base.Name = "Base";
			FormulaData A = ((FormulaData)1) * base.ATR(10);
			A.Name = "A";
			// TR, the 60-bar average of the 10-bar ATR, is the unit of band width.
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";
			// Bands sit symmetrically around Base at ±1.618, ±2.618, ±4.25 and ±6.85 TR. For
			// example, Base 100 and TR 2 give UB1 103.236, UB3 108.5 and LB4 86.3.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			base.SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(UB1, false);
			// A separate copy lets Cen carry its own name and style while the series named Base
			// stays as it was.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			base.SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(LB4, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars; a range of 110
			// to 100 gives 105.
			FormulaData Tenkan = (HHV(base.H, this.TENKANPERIOD) + LLV(base.L, this.TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(base.H, KIJUNPERIOD) + LLV(base.L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The parameter test is a plain bool cast to a series, so the same branch holds on
			// every bar. The negative period shifts closes the other way from the one-bar lags
			// used elsewhere.
			FormulaData Chikou = IF((FormulaData)(CHIKOU_PLT == 0), Double.NaN, REF(base.C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Lower and upper of Tenkan and Kijun on each bar. Mode 23 and the G5070 and R5070
			// fills measure against them.
			FormulaData MnTK = MIN(new FormulaData [] {Tenkan, Kijun});
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(new FormulaData [] {Tenkan, Kijun});
			MxTK.Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";
			// Midpoint of Tenkan and Kijun, shifted by KIJUNPERIOD bars.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Uses the high–low midpoint over twice KIJUNPERIOD, shifted by KIJUNPERIOD; the
			// default 26 gives a 52-bar range shifted 26 bars.
			FormulaData SenkouB = REF((HHV(base.H, 2 * KIJUNPERIOD) + LLV(base.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Lower and upper edges of the region between the two Senkou lines, used by the G5070
			// and R5070 tests.
			FormulaData MnSAB = MIN(new FormulaData [] {SenkouA, SenkouB});
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(new FormulaData [] {SenkouA, SenkouB});
			MxSAB.Name = "MxSAB";
			(SenkouA >= SenkouB).Name = "BLSAB";
			(SenkouA < SenkouB).Name = "BRSAB";
			// Fills only where the whole Tenkan–Kijun pair is above both Senkou lines, because the
			// lower of the pair must exceed the higher Senkou. R5070 is the mirror case below.
			// Bars where the pair overlaps that region get neither fill.
			FormulaData G5070 = base.FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			G5070.SetAttrs("Brush#307FFF00");
			FormulaData R5070 = base.FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			R5070.SetAttrs("Brush#30F4A460");
			// B5070 and R7050 pass the same two edges and differ only in the condition, so the
			// fill shown tells which Senkou line is higher. On equal values neither fills.
			FormulaData B5070 = base.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			B5070.SetAttrs("Brush#300000FF");
			FormulaData R7050 = base.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			R7050.SetAttrs("Brush#30FF0000");
			// Same pattern as the Senkou fills: Y8090 where Tenkan is above Kijun, P8090 where it
			// is below, and neither where they are equal.
			FormulaData Y8090 = base.FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			Y8090.SetAttrs("Brush#3500FFFF");
			FormulaData P8090 = base.FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			P8090.SetAttrs("Brush#30FF00FF");
			base.SETTEXTVISIBLE(Tenkan, false);
			base.SETTEXTVISIBLE(Kijun, false);
			base.SETTEXTVISIBLE(Chikou, false);
			base.SETTEXTVISIBLE(SenkouA, false);
			base.SETTEXTVISIBLE(SenkouB, false);
			// A 3-bar average of typical price, lagged one bar and output under the name DD. plx
			// is the same series one bar further back, so the top and bottom of the PL pair swap
			// whenever PL turns.
			FormulaData PL = REF(MA((base.H + base.L + base.C) / 3, 3), 1);
			PL.Name = "DD";
			PL.SetAttrs("Width2,ColorDarkGreen");
			FormulaData plx = REF(PL, 1);
			plx.Name = "DD1";
			plx.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar counterpart drawn as a line only; no condition below reads WD.
			FormulaData WD = REF(MA((base.H + base.L + base.C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// The PL pair's bounds, used by the mode 22 tests.
			FormulaData PLmx = MAX(new FormulaData [] {PL, plx});
			PLmx.Name= "PLmx";
			FormulaData PLmn = MIN(new FormulaData [] {PL, plx});
			PLmn.Name = "PLmn";
			base.SETTEXTVISIBLE(PL, false);
			base.SETTEXTVISIBLE(plx, false);
			base.SETTEXTVISIBLE(WD, false);
			// BUPPLA fills where PL rose against its one-bar lag and BDWPLA where it fell. Bars
			// with PL equal to plx get neither fill.
			FormulaData BUPPLA = base.FILLRGN((PL > plx), PL, plx);
			BUPPLA.SetAttrs("Brush#5000FF00");
			FormulaData BDWPLA = base.FILLRGN((PL < plx), PL, plx);
			BDWPLA.SetAttrs("Brush#80008000");
			// Compares the 5-bar regression of close with the 5-bar mean of close. D1 is true
			// where the regression is above, E1 where it is below, and both are false on a tie.
			// The same pair repeats for periods 10 to 100 in steps of 5, with Dn and En using
			// period 5n.
			FormulaData D1 = LRC((this.C), 5) > MA(this.C, 5);
			D1.Name = "D1";
			FormulaData E1 = LRC((this.C), 5) < MA(this.C, 5);
			E1.Name = "E1";
			FormulaData D2 = LRC((this.C), 10) > MA(this.C, 10);
			D2.Name = "D2";
			FormulaData E2 = LRC((this.C), 10) < MA(this.C, 10);
			E2.Name = "E2";
			FormulaData D3 = LRC((this.C), 15) > MA(this.C, 15);
			D3.Name = "D3";
			FormulaData E3 = LRC((this.C), 15) < MA(this.C, 15);
			E3.Name = "E3";
			FormulaData D4 = LRC((this.C), 20) > MA(this.C, 20);
			D4.Name = "D4";
			FormulaData E4 = LRC((this.C), 20) < MA(this.C, 20);
			E4.Name = "E4";
			FormulaData D5 = LRC((this.C), 25) > MA(this.C, 25);
			D5.Name = "D5";
			FormulaData E5 = LRC((this.C), 25) < MA(this.C, 25);
			E5.Name = "E5";
			FormulaData D6 = LRC((this.C), 30) > MA(this.C, 30);
			D6.Name = "D6";
			FormulaData E6 = LRC((this.C), 30) < MA(this.C, 30);
			E6.Name = "E6";
			FormulaData D7 = LRC((this.C), 35) > MA(this.C, 35);
			D7.Name = "D7";
			FormulaData E7 = LRC((this.C), 35) < MA(this.C, 35);
			E7.Name = "E7";
			FormulaData D8 = LRC((this.C), 40) > MA(this.C, 40);
			D8.Name = "D8";
			FormulaData E8 = LRC((this.C), 40) < MA(this.C, 40);
			E8.Name = "E8";
			FormulaData D9 = LRC((this.C), 45) > MA(this.C, 45);
			D9.Name = "D9";
			FormulaData E9 = LRC((this.C), 45) < MA(this.C, 45);
			E9.Name = "E9";
			FormulaData D10 = LRC((this.C), 50) > MA(this.C, 50);
			D10.Name = "D10";
			FormulaData E10 = LRC((this.C), 50) < MA(this.C, 50);
			E10.Name = "E10";
			FormulaData D11 = LRC((this.C), 55) > MA(this.C, 55);
			D11.Name = "D11";
			FormulaData E11 = LRC((this.C), 55) < MA(this.C, 55);
			E11.Name = "E11";
			FormulaData D12 = LRC((this.C), 60) > MA(this.C, 60);
			D12.Name = "D12";
			FormulaData E12 = LRC((this.C), 60) < MA(this.C, 60);
			E12.Name = "E12";
			FormulaData D13 = LRC((this.C), 65) > MA(this.C, 65);
			D13.Name = "D13";
			FormulaData E13 = LRC((this.C), 65) < MA(this.C, 65);
			E13.Name = "E13";
			FormulaData D14 = LRC((this.C), 70) > MA(this.C, 70);
			D14.Name = "D14";
			FormulaData E14 = LRC((this.C), 70) < MA(this.C, 70);
			E14.Name = "E14";
			FormulaData D15 = LRC((this.C), 75) > MA(this.C, 75);
			D15.Name = "D15";
			FormulaData E15 = LRC((this.C), 75) < MA(this.C, 75);
			E15.Name = "E15";
			FormulaData D16 = LRC((this.C), 80) > MA(this.C, 80);
			D16.Name = "D16";
			FormulaData E16 = LRC((this.C), 80) < MA(this.C, 80);
			E16.Name = "E16";
			FormulaData D17 = LRC((this.C), 85) > MA(this.C, 85);
			D17.Name = "D17";
			FormulaData E17 = LRC((this.C), 85) < MA(this.C, 85);
			E17.Name = "E17";
			FormulaData D18 = LRC((this.C), 90) > MA(this.C, 90);
			D18.Name = "D18";
			FormulaData E18 = LRC((this.C), 90) < MA(this.C, 90);
			E18.Name = "E18";
			FormulaData D19 = LRC((this.C), 95) > MA(this.C, 95);
			D19.Name = "D19";
			FormulaData E19 = LRC((this.C), 95) < MA(this.C, 95);
			E19.Name = "E19";
			FormulaData D20 = LRC((this.C), 100) > MA(this.C, 100);
			D20.Name = "D20";
			FormulaData E20 = LRC((this.C), 100) < MA(this.C, 100);
			E20.Name = "E20";
			// A1 is 1 when D1 was true more recently than E1, else 0, so tie bars keep the state
			// of the last strict difference. For example, D1 last true 2 bars ago and E1 last true
			// 7 bars ago gives 2 < 7, so A1 is 1.
			FormulaData A1 = IF((BARSSINCE(D1) < BARSSINCE(E1)), 1, 0); 
			A1.Name = "A1";
				FormulaData A2 = IF((BARSSINCE(D2) < BARSSINCE(E2)), 1, 0); 
				A2.Name = "A2";
			FormulaData A3 = IF((BARSSINCE(D3) < BARSSINCE(E3)), 1, 0); 
			A3.Name = "A3";
				FormulaData A4 = IF((BARSSINCE(D4) < BARSSINCE(E4)), 1, 0); 
				A4.Name = "A4";
			FormulaData A5 = IF((BARSSINCE(D5) < BARSSINCE(E5)), 1, 0); 
			A5.Name = "A5";
				FormulaData A6 = IF((BARSSINCE(D6) < BARSSINCE(E6)), 1, 0); 
				A6.Name = "A6";
			FormulaData A7 = IF((BARSSINCE(D7) < BARSSINCE(E7)), 1, 0); 
			A7.Name = "A7";
				FormulaData A8 = IF((BARSSINCE(D8) < BARSSINCE(E8)), 1, 0); 
				A8.Name = "A8";
			FormulaData A9 = IF((BARSSINCE(D9) < BARSSINCE(E9)), 1, 0); 
			A9.Name = "A9";
				FormulaData A10 = IF((BARSSINCE(D10) < BARSSINCE(E10)), 1, 0); 
				A10.Name = "A10";
			FormulaData A11 = IF((BARSSINCE(D11) < BARSSINCE(E11)), 1, 0); 
			A11.Name = "A11";
				FormulaData A12 = IF((BARSSINCE(D12) < BARSSINCE(E12)), 1, 0); 
				A12.Name = "A12";
			FormulaData A13 = IF((BARSSINCE(D13) < BARSSINCE(E13)), 1, 0); 
			A13.Name = "A13";
				FormulaData A14 = IF((BARSSINCE(D14) < BARSSINCE(E14)), 1, 0); 
				A14.Name = "A14";
			FormulaData A15 = IF((BARSSINCE(D15) < BARSSINCE(E15)), 1, 0); 
			A15.Name = "A15";
				FormulaData A16 = IF((BARSSINCE(D16) < BARSSINCE(E16)), 1, 0); 
				A16.Name = "A16";
			FormulaData A17 = IF((BARSSINCE(D17) < BARSSINCE(E17)), 1, 0); 
			A17.Name = "A17";
				FormulaData A18 = IF((BARSSINCE(D18) < BARSSINCE(E18)), 1, 0); 
				A18.Name = "A18";
			FormulaData A19 = IF((BARSSINCE(D19) < BARSSINCE(E19)), 1, 0); 
			A19.Name = "A19";
				FormulaData A20 = IF((BARSSINCE(D20) < BARSSINCE(E20)), 1, 0); 
				A20.Name = "A20";
			// Counts how many of the twenty periods currently favour the regression side, from 0
			// to 20. Mode 1 reacts to this count falling or not from the previous bar.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup uses >= and CloseDn uses <, so each bar with both closes present is in
			// exactly one of them. An unchanged close counts as up.
			FormulaData Closeup = (base.CLOSE >= REF(base.CLOSE, 1)); 
			Closeup.Name = "Closeup";
			FormulaData CloseDn = (base.CLOSE < REF(base.CLOSE, 1));
			CloseDn.Name = "CloseDn";
			// The mode chain is tested outermost first, but each branch tests a distinct DALDARA
			// value, so at most one branch can be true on a bar. DALDARA 2 to 21 select A1 to A20, a
			// regression period of 5 × (DALDARA − 1); for example DALDARA 4 uses A3, period 15. DALDARA 1
			// instead compares Total with the previous bar's Total. Any DALDARA outside 1 to 21,
			// including 0, gives NaN on every bar, so no bar is painted by AA1 to AA4.
			FormulaData AA1 = IF((FormulaData)(DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 2) & A1 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 3) & A2 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 4) & A3 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 5) & A4 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 6) & A5 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 7) & A6 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 8) & A7 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 9) & A8 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 10) & A9 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 11) & A10 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 12) & A11 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 13) & A12 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 14) & A13 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 15) & A14 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 16) & A15 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 17) & A16 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 18) & A17 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 19) & A18 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 20) & A19 == 0 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 21) & A20 == 0 & Closeup, STOCK, 
						Double.NaN
						)))))))))))))))))))));
			// AA1 and AA2 take the up-close and down-close bars where the selected flag is 0, or
			// where Total fell in mode 1. AA3 and AA4 take the bars where the flag is 1, or Total
			// did not fall. With DALDARA fixed, a bar lands in at most one of the four.
			AA1.Name = "AA1";
			// The white brush marks up closes, while AA2 uses the same outline with a solid brush
			// for down closes.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = IF((FormulaData)(DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 2) & A1 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 3) & A2 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 4) & A3 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 5) & A4 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 6) & A5 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 7) & A6 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 8) & A7 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 9) & A8 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 10) & A9 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 11) & A10 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 12) & A11 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 13) & A12 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 14) & A13 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 15) & A14 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 16) & A15 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 17) & A16 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 18) & A17 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 19) & A18 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 20) & A19 == 0 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 21) & A20 == 0 & CloseDn, STOCK, 
						Double.NaN
						)))))))))))))))))))));
			AA2.Name = "AA2";
			// A solid brush in the same colour as AA1 marks the down-close half of the same state.
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3 = IF((FormulaData)(DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 2) & A1 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 3) & A2 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 4) & A3 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 5) & A4 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 6) & A5 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 7) & A6 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 8) & A7 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 9) & A8 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 10) & A9 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 11) & A10 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 12) & A11 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 13) & A12 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 14) & A13 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 15) & A14 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 16) & A15 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 17) & A16 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 18) & A17 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 19) & A18 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 20) & A19 == 1 & Closeup, STOCK, 
						IF((FormulaData)(DALDARA == 21) & A20 == 1 & Closeup, STOCK, 
						Double.NaN
						)))))))))))))))))))));
			AA3.Name = "AA3";
			// The outline colour separates the flag-1 state from AA1 and AA2, and the white brush
			// again marks up closes.
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF((FormulaData)(DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 2) & A1 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 3) & A2 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 4) & A3 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 5) & A4 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 6) & A5 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 7) & A6 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 8) & A7 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 9) & A8 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 10) & A9 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 11) & A10 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 12) & A11 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 13) & A12 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 14) & A13 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 15) & A14 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 16) & A15 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 17) & A16 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 18) & A17 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 19) & A18 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 20) & A19 == 1 & CloseDn, STOCK, 
						IF((FormulaData)(DALDARA == 21) & A20 == 1 & CloseDn, STOCK, 
						Double.NaN
						)))))))))))))))))))));
			AA4.Name = "AA4";
			// The solid brush marks the down-close half of AA3's state.
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 paints bars against the band between PL and its one-bar lag plx. A close
			// below the band is red, a close at or above the top is blue, and a close inside
			// (or on PLmn) is gold. The white brush marks up closes and the solid brush marks
			// down closes.
			FormulaData AA5 = IF((FormulaData)(DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF((FormulaData)(DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF((FormulaData)(DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF((FormulaData)(DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The three close ranges are below PLmn, at or above PLmx, and from PLmn up to but not
			// including PLmx. When PL equals plx the middle range is empty, so such closes are
			// painted by AA7, AA8, AA5 or AA6.
			FormulaData AA9 = IF((FormulaData)(DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF((FormulaData)(DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats the mode 22 split against MnTK and MxTK. When Tenkan equals Kijun
			// the gold range is empty, and closes fall only into the red or blue series.
			FormulaData AA11 = IF((FormulaData)(DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, Double.NaN);  
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF((FormulaData)(DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);  
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);  
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); 
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value text of every bar-colouring series, as was done for the bands and
			// lines above.
			base.SETTEXTVISIBLE(AA1, false);
			base.SETTEXTVISIBLE(AA2, false);
			base.SETTEXTVISIBLE(AA3, false);
			base.SETTEXTVISIBLE(AA4, false);
			base.SETTEXTVISIBLE(AA5, false);
			base.SETTEXTVISIBLE(AA6, false);
			base.SETTEXTVISIBLE(AA7, false);
			base.SETTEXTVISIBLE(AA8, false);
			base.SETTEXTVISIBLE(AA9, false);
			base.SETTEXTVISIBLE(AA10, false);
			base.SETTEXTVISIBLE(AA11, false);
			base.SETTEXTVISIBLE(AA12, false);
			base.SETTEXTVISIBLE(AA13, false);
			base.SETTEXTVISIBLE(AA14, false);
			base.SETTEXTVISIBLE(AA15, false);
			base.SETTEXTVISIBLE(AA16, false);
			// Only these series are returned. MID, Base, A, TR, MnTK, MxTK, MnSAB, MxSAB, PLmx,
			// PLmn, the D, E and A flags and Total feed the calculations but are not output
			// themselves.
			return new FormulaPackage(new FormulaData [] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, 
				LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, G5070, R5070, B5070, R7050, Y8090, 
				P8090, PL, plx, WD, BUPPLA, BDWPLA, AA1, AA2, AA3, AA4, AA5, 
				AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}
		
		/// <summary>
		/// The display name returned to the host.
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
	}
}
