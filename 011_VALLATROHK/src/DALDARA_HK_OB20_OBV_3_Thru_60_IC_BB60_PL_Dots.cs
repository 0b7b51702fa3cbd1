/*
 * Builds a chart overlay from one data provider's price bars. It draws volatility bands around a
 * lagged typical-price average, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with filled
 * regions, and a pair of short lagged averages with their own fill. It also colours the price bars
 * in one of several ways. Run computes every series in one pass of formula calls and returns the
 * drawn ones in a single FormulaPackage. The OBV averages, flags and counts are never returned and
 * serve only to pick bar colours. The constructor declares seven numeric parameters that Run reads
 * back through the public fields, and DALDARA selects which colouring family, if any, appears.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{ 
	/// <summary>
	/// Run reads the settings only through these public fields, never from the strings passed to
	/// AddParam.
	/// </summary>
	[UserCategory("HK")] 
	public class DALDARA_HK_OB20_OBV_3_Thru_60_IC_BB60_PL_Dots : FormulaBase 
	{ 
		/// <summary>
		/// Lookback for MID and for the close's population standard deviation. AddParam allows 10
		/// to 100, default 60.
		/// </summary>
		public double BBN; 
		/// <summary>
		/// Multiplier for the inner band. With the default of 1, HL and LL sit one standard
		/// deviation from MID.
		/// </summary>
		public double P1; 
		/// <summary>
		/// Multiplier for the outer band, default 2, used for HL2 and LL2.
		/// </summary>
		public double P2; 
		public double TENKANPERIOD; 
		/// <summary>
		/// Besides the Kijun window, this sets the shift of both Senkou lines, half of SenkouB's
		/// window and the Chikou offset.
		/// </summary>
		public double KIJUNPERIOD; 
		/// <summary>
		/// A value of 0 blanks the Chikou line, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT; 
		/// <summary>
		/// Compared by exact equality in every colouring test, so a fractional value such as 2.5
		/// matches no branch and no bar colouring is drawn.
		/// </summary>
		public double DALDARA; 
		public DALDARA_HK_OB20_OBV_3_Thru_60_IC_BB60_PL_Dots() 
		{ 
			// Parameter arguments are name, default, minimum and maximum. DALDARA allows 0 to 23, but
			// only 1 to 23 select a bar colouring.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double); 
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double); 
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double); 
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Stores the provider, then builds each series from price data and earlier series, so a
		/// series must be defined before any line that uses it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{ 
			DataProvider = DP; 

			// Average of (H+L+C)/3 over BBN bars, taken from the previous bar by REF(...,1). With
			// BBN 60, the window is the 60 bars ending one bar back.
			var MID = REF(MA((H + L + C) / 3, BBN), 1);                        
            MID.Name = "MID"; 
			MID.SetAttrs("Width3,ColorBlue");

			// The deviation is not passed through REF, so its window ends at the current bar while
			// MID's window ends one bar earlier.
			var HL = MID + P1*STDP(CLOSE, BBN);                        
            HL.Name = "HL"; 
			HL.SetAttrs("Width2,ColorBlack");

			var LL = MID - P1*STDP(CLOSE, BBN);                        
            LL.Name = "LL"; 
			LL.SetAttrs("Width2,ColorBlack");

			var HL2 = MID + P2*STDP(CLOSE, BBN);                        
            HL2.Name = "HL2"; 
			HL2.SetAttrs("Width2,ColorBlack");

			var LL2 = MID - P2*STDP(CLOSE, BBN);                        
            LL2.Name = "LL2"; 
			LL2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
			// high of 110 and a low of 100 give 105.
			var tk = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;            
            tk.Name = "Tenkan"; 
			tk.SetAttrs("ColorCyan");

			var kj = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;            
            kj.Name = "Kijun";
		    kj.SetAttrs("ColorMagenta");

			// The result is NaN throughout when CHIKOU_PLT is 0. Otherwise it is the close read
			// with REF offset −KIJUNPERIOD, the opposite sign to the Senkou shifts.
			var chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));            
            chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK are the lower and upper edges of the Tenkan–Kijun band, used by FG1,
			// FG2 and DALDARA 23.
			var MnTK = MIN(tk, kj);            
            MnTK.Name = "MnTK";

			var MxTK = MAX(tk, kj);            
            MxTK.Name = "MxTK";

			var BLTK = (tk >= kj);            
            BLTK.Name = "BLTK";

			var BRTK = (tk < kj);            
            BRTK.Name = "BRTK";

			// Midpoint of Tenkan and Kijun, moved by KIJUNPERIOD bars through REF.
			var SenkouA = REF((tk + kj) / 2, KIJUNPERIOD);            
            SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// With the default KIJUNPERIOD of 26, this is the midpoint of the 52-bar highest high
			// and lowest low, shifted 26 bars.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);            
            SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			// Cloud edges, compared against the Tenkan–Kijun band in FG1 and FG2.
			var MnSAB = MIN(SenkouA, SenkouB);            
            MnSAB.Name = "MnSAB";

			var MxSAB = MAX(SenkouA, SenkouB);            
            MxSAB.Name = "MxSAB";

			var BLSAB = (SenkouA >= SenkouB);            
            BLSAB.Name = "BLSAB";

			var BRSAB = (SenkouA < SenkouB);            
            BRSAB.Name = "BRSAB";

			// Fills only where the whole Tenkan–Kijun band lies above the cloud top. FG2 covers
			// the case entirely below, and a band overlapping the cloud gets neither fill.
			var FG1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);            
            FG1.SetAttrs("Brush#307FFF00");

			var FG2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);            
            FG2.SetAttrs("Brush#30F4A460");

			// FG3 and FG4 pass the same two lines and differ only in the condition and brush.
			// Where SenkouA equals SenkouB, neither fills.
			var FG3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);            
            FG3.SetAttrs("Brush#300000FF");

			var FG4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);            
            FG4.SetAttrs("Brush#30FF0000");
			
			// Same pattern for Tenkan against Kijun, so equal values leave no fill.
			var FG5 = FILLRGN(tk > kj, tk, kj);            
            FG5.SetAttrs("Brush#3500FFFF");

			var FG6 = FILLRGN(kj > tk, tk, kj);            
            FG6.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(tk, false);
			SETTEXTVISIBLE(kj, false);
			SETTEXTVISIBLE(chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// Average of (H+L+C)/3 over 3 bars, lagged one bar. DD1 lags one more bar, so DD > DD1
			// means this lagged average rose.
			var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");

			var DD1 = REF(DD, 1);
            DD1.Name = "DD1"; 
			DD1.SetAttrs("Width2,ColorDarkGreen");			

			// Same typical-price average over 15 bars with a one-bar lag. It is drawn but not
			// tested anywhere below.
			var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD"; 
			WD.SetAttrs("Width3,ColorRed");

            // Edges of the DD/DD1 band used by DALDARA 22. They coincide whenever DD equals DD1.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);			
			
			// Col1 fills when DD rises and Col2 when it falls. A flat DD gets neither.
			var Col1 = FILLRGN(DD>DD1,DD,DD1); Col1.SetAttrs("Brush#5000FF00");
			var Col2 = FILLRGN(DD<DD1,DD,DD1); Col2.SetAttrs("Brush#80008000");

			// Each bar contributes +VOL when the close rose, −VOL when it fell and 0 when
			// unchanged, and these contributions are passed to SUM with period 0.
			var obv = SUM(IF(CLOSE > REF(CLOSE,1), VOL,IF(CLOSE < REF(CLOSE,1),-VOL,0)), 0); obv.Name="OBV"; obv.SetAttrs("Width2");

			// Twenty OBV averages with periods 3 to 60 in steps of 3, so M(k) spans 3×k bars.
			var M1 = MA(obv, 3); M1.Name = "M1";
			var M2 = MA(obv, 6); M2.Name = "M2";
			var M3 = MA(obv, 9); M3.Name = "M3";
			var M4 = MA(obv, 12); M4.Name = "M4";
			var M5 = MA(obv, 15); M5.Name = "M5";
			var M6 = MA(obv, 18); M6.Name = "M6";
			var M7 = MA(obv, 21); M7.Name = "M7";
			var M8 = MA(obv, 24); M8.Name = "M8";
			var M9 = MA(obv, 27); M9.Name = "M9";
			var M10 = MA(obv, 30); M10.Name = "M10";
			var M11 = MA(obv, 33); M11.Name = "M11";
			var M12 = MA(obv, 36); M12.Name = "M12";
			var M13 = MA(obv, 39); M13.Name = "M13";
			var M14 = MA(obv, 42); M14.Name = "M14";
			var M15 = MA(obv, 45); M15.Name = "M15";
			var M16 = MA(obv, 48); M16.Name = "M16";
			var M17 = MA(obv, 51); M17.Name = "M17";
			var M18 = MA(obv, 54); M18.Name = "M18";
			var M19 = MA(obv, 57); M19.Name = "M19";
			var M20 = MA(obv, 60); M20.Name = "M20";

			// Each flag is 1 when OBV is at or above its average, so a tie counts as 1.
			var A1 = IF(obv >= M1,1,0); A1.Name = "A1";
			var A2 = IF(obv >= M2,1,0); A2.Name = "A2";
			var A3 = IF(obv >= M3,1,0); A3.Name = "A3";
			var A4 = IF(obv >= M4,1,0); A4.Name = "A4";
			var A5 = IF(obv >= M5,1,0); A5.Name = "A5";
			var A6 = IF(obv >= M6,1,0); A6.Name = "A6";
			var A7 = IF(obv >= M7,1,0); A7.Name = "A7";
			var A8 = IF(obv >= M8,1,0); A8.Name = "A8";
			var A9 = IF(obv >= M9,1,0); A9.Name = "A9";
			var A10 = IF(obv >= M10,1,0); A10.Name = "A10";
			var A11 = IF(obv >= M11,1,0); A11.Name = "A11";
			var A12 = IF(obv >= M12,1,0); A12.Name = "A12";
			var A13 = IF(obv >= M13,1,0); A13.Name = "A13";
			var A14 = IF(obv >= M14,1,0); A14.Name = "A14";
			var A15 = IF(obv >= M15,1,0); A15.Name = "A15";
			var A16 = IF(obv >= M16,1,0); A16.Name = "A16";
			var A17 = IF(obv >= M17,1,0); A17.Name = "A17";
			var A18 = IF(obv >= M18,1,0); A18.Name = "A18";
			var A19 = IF(obv >= M19,1,0); A19.Name = "A19";
			var A20 = IF(obv >= M20,1,0); A20.Name = "A20";

			// Counts how many of the twenty averages OBV is at or above, from 0 to 20. For
			// example, OBV above the 3- to 36-bar averages and below the rest gives 12.
			var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

			// The two conditions are complementary, so an unchanged close is treated as up.
			var Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";

			// Mode switch for bar colouring: DALDARA 1 compares Total with the previous bar, and DALDARA 2
			// to 21 test a single flag, A(DALDARA−1). For example, DALDARA 5 reads A4, the
			// OBV-above-12-bar-average flag. AA1 to AA4 split each mode by whether OBV is weak
			// (AA1, AA2) or strong (AA3, AA4) and by whether the close rose or fell. For DALDARA 22,
			// 23 or 0, every branch yields NaN, so these four series draw nothing.
			var AA1 = IF(DALDARA==1 & Total < REF(Total,1) & Closeup, STOCK,
				IF(DALDARA==2 & A1 == 0 & Closeup, STOCK,
				IF(DALDARA==3 & A2 == 0 & Closeup, STOCK,
				IF(DALDARA==4 & A3 == 0 & Closeup, STOCK,
				IF(DALDARA==5 & A4 == 0 & Closeup, STOCK,
				IF(DALDARA==6 & A5 == 0 & Closeup, STOCK,
				IF(DALDARA==7 & A6 == 0 & Closeup, STOCK,
				IF(DALDARA==8 & A7 == 0 & Closeup, STOCK,
				IF(DALDARA==9 & A8 == 0 & Closeup, STOCK,
				IF(DALDARA==10 & A9 == 0 & Closeup, STOCK,
				IF(DALDARA==11 & A10 == 0 & Closeup, STOCK,
				IF(DALDARA==12 & A11 == 0 & Closeup, STOCK,
				IF(DALDARA==13 & A12 == 0 & Closeup, STOCK,
				IF(DALDARA==14 & A13 == 0 & Closeup, STOCK,
				IF(DALDARA==15 & A14 == 0 & Closeup, STOCK,
				IF(DALDARA==16 & A15 == 0 & Closeup, STOCK,
				IF(DALDARA==17 & A16 == 0 & Closeup, STOCK,
				IF(DALDARA==18 & A17 == 0 & Closeup, STOCK,
				IF(DALDARA==19 & A18 == 0 & Closeup, STOCK,
				IF(DALDARA==20 & A19 == 0 & Closeup, STOCK,
				IF(DALDARA==21 & A20 == 0 & Closeup, STOCK,
				double.NaN)	
				)))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Identical to AA1 except it requires a down close.
			var AA2 = IF(DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK,
				IF(DALDARA==2 & A1 == 0 & CloseDn, STOCK,
				IF(DALDARA==3 & A2 == 0 & CloseDn, STOCK,
				IF(DALDARA==4 & A3 == 0 & CloseDn, STOCK,
				IF(DALDARA==5 & A4 == 0 & CloseDn, STOCK,
				IF(DALDARA==6 & A5 == 0 & CloseDn, STOCK,
				IF(DALDARA==7 & A6 == 0 & CloseDn, STOCK,
				IF(DALDARA==8 & A7 == 0 & CloseDn, STOCK,
				IF(DALDARA==9 & A8 == 0 & CloseDn, STOCK,
				IF(DALDARA==10 & A9 == 0 & CloseDn, STOCK,
				IF(DALDARA==11 & A10 == 0 & CloseDn, STOCK,
				IF(DALDARA==12 & A11 == 0 & CloseDn, STOCK,
				IF(DALDARA==13 & A12 == 0 & CloseDn, STOCK,
				IF(DALDARA==14 & A13 == 0 & CloseDn, STOCK,
				IF(DALDARA==15 & A14 == 0 & CloseDn, STOCK,
				IF(DALDARA==16 & A15 == 0 & CloseDn, STOCK,
				IF(DALDARA==17 & A16 == 0 & CloseDn, STOCK,
				IF(DALDARA==18 & A17 == 0 & CloseDn, STOCK,
				IF(DALDARA==19 & A18 == 0 & CloseDn, STOCK,
				IF(DALDARA==20 & A19 == 0 & CloseDn, STOCK,
				IF(DALDARA==21 & A20 == 0 & CloseDn, STOCK,
				double.NaN)	
				)))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// The strong case: for DALDARA 1, Total held or rose, and for 2 to 21, the chosen flag
			// is 1. With defined inputs, AA1 to AA4 together mark each bar exactly once.
			var AA3 = IF(DALDARA==1 & Total >= REF(Total,1) & Closeup, STOCK,
				IF(DALDARA==2 & A1 == 1 & Closeup, STOCK,
				IF(DALDARA==3 & A2 == 1 & Closeup, STOCK,
				IF(DALDARA==4 & A3 == 1 & Closeup, STOCK,
				IF(DALDARA==5 & A4 == 1 & Closeup, STOCK,
				IF(DALDARA==6 & A5 == 1 & Closeup, STOCK,
				IF(DALDARA==7 & A6 == 1 & Closeup, STOCK,
				IF(DALDARA==8 & A7 == 1 & Closeup, STOCK,
				IF(DALDARA==9 & A8 == 1 & Closeup, STOCK,
				IF(DALDARA==10 & A9 == 1 & Closeup, STOCK,
				IF(DALDARA==11 & A10 == 1 & Closeup, STOCK,
				IF(DALDARA==12 & A11 == 1 & Closeup, STOCK,
				IF(DALDARA==13 & A12 == 1 & Closeup, STOCK,
				IF(DALDARA==14 & A13 == 1 & Closeup, STOCK,
				IF(DALDARA==15 & A14 == 1 & Closeup, STOCK,
				IF(DALDARA==16 & A15 == 1 & Closeup, STOCK,
				IF(DALDARA==17 & A16 == 1 & Closeup, STOCK,
				IF(DALDARA==18 & A17 == 1 & Closeup, STOCK,
				IF(DALDARA==19 & A18 == 1 & Closeup, STOCK,
				IF(DALDARA==20 & A19 == 1 & Closeup, STOCK,
				IF(DALDARA==21 & A20 == 1 & Closeup, STOCK,
				double.NaN)	
				)))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Up-close series use a white brush and down-close series a brush of their line
			// colour, here blue.
			var AA4 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn, STOCK,
				IF(DALDARA==2 & A1 == 1 & CloseDn, STOCK,
				IF(DALDARA==3 & A2 == 1 & CloseDn, STOCK,
				IF(DALDARA==4 & A3 == 1 & CloseDn, STOCK,
				IF(DALDARA==5 & A4 == 1 & CloseDn, STOCK,
				IF(DALDARA==6 & A5 == 1 & CloseDn, STOCK,
				IF(DALDARA==7 & A6 == 1 & CloseDn, STOCK,
				IF(DALDARA==8 & A7 == 1 & CloseDn, STOCK,
				IF(DALDARA==9 & A8 == 1 & CloseDn, STOCK,
				IF(DALDARA==10 & A9 == 1 & CloseDn, STOCK,
				IF(DALDARA==11 & A10 == 1 & CloseDn, STOCK,
				IF(DALDARA==12 & A11 == 1 & CloseDn, STOCK,
				IF(DALDARA==13 & A12 == 1 & CloseDn, STOCK,
				IF(DALDARA==14 & A13 == 1 & CloseDn, STOCK,
				IF(DALDARA==15 & A14 == 1 & CloseDn, STOCK,
				IF(DALDARA==16 & A15 == 1 & CloseDn, STOCK,
				IF(DALDARA==17 & A16 == 1 & CloseDn, STOCK,
				IF(DALDARA==18 & A17 == 1 & CloseDn, STOCK,
				IF(DALDARA==19 & A18 == 1 & CloseDn, STOCK,
				IF(DALDARA==20 & A19 == 1 & CloseDn, STOCK,
				IF(DALDARA==21 & A20 == 1 & CloseDn, STOCK,
				double.NaN)	
				)))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 colours bars against the band between DD and DD1. A close exactly on PLmn,
			// below PLmx, is gold.
			var AA5 = IF(DALDARA==22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Example: DD 10.2 and DD1 10.0 give PLmn 10.0 and PLmx 10.2. A close of 9.9 is red,
			// 10.1 is gold and 10.2 is blue. When DD equals DD1, the gold test can never hold.
			var AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7 = IF(DALDARA==22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 applies the same three-zone split to the Tenkan/Kijun band. A close exactly
			// on MnTK, below MxTK, is gold.
			var AA11 = IF(DALDARA==23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// When Tenkan equals Kijun, MnTK equals MxTK, so the gold zone is empty and every
			// close is red or blue.
			var AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text is switched off for all sixteen colouring series, matching the earlier band and
			// Ichimoku lines.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);

			// Returns 37 series in this order: bands, Ichimoku lines, fills, short averages and
			// their fills, then AA1 to AA16. Series left out, such as OBV, its averages, the flags
			// and Total, feed only the calculation.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, tk, kj, chikou, SenkouA, SenkouB, FG1, FG2, FG3, FG4, FG5, FG6, DD, DD1, WD, Col1, Col2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");} 
		
		/// <summary>
		/// Fixed display strings. The long name is "Clouds" and the description is empty.
		/// </summary>
		public override string LongName
        {
            get { return "Clouds"; }
        }
        
        public override string Description
        {
            get { return ""; }
        }
	} 
}
