/*
 * Draws a chart overlay from one price provider, with each parameter declared in the constructor
 * and read as a same-named field in Run. Run builds bands around a lagged typical-price average,
 * Ichimoku-style lines with shaded fills, and a short two-bar average band. It then recolours the
 * price bars in one of three ways chosen by DALDARA: by money-flow readings over twenty lookbacks
 * from 3 to 60 bars, by the two-bar average band, or by the Tenkan/Kijun band. Each series is
 * built from series defined above it, and only the array passed to FormulaPackage is returned.
 */
#pragma warning disable CS1591

namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Money_Flow_Index_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback for the central average and the standard deviation behind the four bands; by
        /// the same argument pattern as DALDARA below, the default is 60 and the range is 10 to
        /// 100.
        /// </summary>
        public double BBN;
		/// <summary>
		/// Band widths in standard deviations: P1 sets the inner pair HL/LL and P2 sets the outer
		/// pair HL2/LL2.
		/// </summary>
		public double P1;
		public double P2;
		/// <summary>
		/// KIJUNPERIOD sets three things: the Kijun lookback, the forward shift of both Senkou
		/// spans and the Chikou offset. SenkouB uses twice this value.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou is drawn only when CHIKOU_PLT is non-zero; at 0 every Chikou value is NaN.
		/// </summary>
		public double CHIKOU_PLT;
		public double DALDARA;
		
        public DALDARA_HK_OB20_Money_Flow_Index_3_Thru_60_IC_BB60_PL_Dots():base()
        {
            // The registered names must match the fields above for Run to see the chosen values;
            // TenkanPeriod and KijunPeriod differ from their fields only in case.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Decimal);
			this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Decimal);
			this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Decimal);
			this.AddParam("TenkanPeriod",   "9", "0", "100", "", FormulaParamType.Decimal); 			
			this.AddParam("KijunPeriod",   "26", "0", "100", "", FormulaParamType.Decimal);
			this.AddParam("Chikou_Plt",   "0", "0", "1", "", FormulaParamType.Decimal);
			// DALDARA runs from 0 to 23. Values 1 to 21 select the MFI colouring, 22 the pivot
			// colouring and 23 the Tenkan/Kijun colouring.
			this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Decimal); 			
        }

        /// <summary>
        /// Builds every series for the current provider in one pass and returns the drawable ones;
        /// no state is kept between calls apart from the parameter fields.
        /// </summary>
        public override FormulaPackage Run(
			JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is assigned before any series is touched, so that H, L, C, V and the
            // functions below read this provider's bars.
            DataProvider = DP;
			// Typical price (H+L+C)/3 is averaged over BBN bars and then lagged one bar, so the
			// current bar's own price does not move its band centre.
			var MID = REF(MA((H + L + C) / 3, BBN), 1); 
			MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// The spread uses the standard deviation of CLOSE, not of typical price. Example: MID
			// 100, STDP 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
			var HL= (MID + P1 * STDP(CLOSE, BBN)); 
			HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
			var LL = (MID - P1 * STDP(CLOSE, BBN)); 
			LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
			var HL2 = (MID + P2 * STDP(CLOSE, BBN)); 
			HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = (MID - P2 * STDP(CLOSE, BBN)); 
			LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 110 high and a
			// 100 low give 105. Kijun is built the same way over KIJUNPERIOD bars.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; 
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; 
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// REF with a negative offset pairs each bar with the close KIJUNPERIOD bars after it.
			// The last KIJUNPERIOD bars therefore have no value.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); 
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			var MnTK = MIN(Tenkan, Kijun); 
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun); 
			MxTK.Name = "MxTK";
			var BLTK = Tenkan >= Kijun; 
			BLTK.Name = "BLTK";
			var BRTK = Tenkan < Kijun; 
			BRTK.Name = "BRTK";
			// The Tenkan/Kijun average is shifted KIJUNPERIOD bars forward, so each bar shows the
			// value from 26 bars earlier by default.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint of the extremes over 2*KIJUNPERIOD bars (52 by default), shifted forward
			// like SenkouA.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); 
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			var MnSAB = MIN(SenkouA, SenkouB); 
			MnSAB.Name = "MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB); 
			MxSAB.Name = "MxSAB";
			var BLSAB = SenkouA >= SenkouB; 
			BLSAB.Name = "BLSAB";
			var BRSAB = SenkouA < SenkouB; 
			BRSAB.Name = "BRSAB";
			// A1 shades bars where both Tenkan and Kijun sit above the whole span band (the lower
			// of the pair is above the higher span). A2 shades the mirror case where both sit
			// below it.
			var A1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			A1.SetAttrs("Brush#307FFF00"); // the number 30 is for transparency
			var A2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			A2.SetAttrs("Brush#30F4A460"); // the number 30 is for transparency
			// A3 and A4 fill between the two spans, one colour for each order. On bars where the
			// spans are equal neither fills, because both tests are strict. A5 and A6 do the same
			// for Tenkan and Kijun.
			var A3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			A3.SetAttrs("Brush#300000FF"); // the number 30 is for transparency
			var A4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			A4.SetAttrs("Brush#30FF0000"); // the number 30 is for transparency
			var A5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			A5.SetAttrs("Brush#3500FFFF"); // the number 35 is for transparency
			var A6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			A6.SetAttrs("Brush#30FF00FF"); // the number 30 is for transparency
			SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);
			// Three-bar typical-price average lagged one bar; DD1 lags it one more. PLmn and PLmx
			// bound these two consecutive values and form the band that mode 22 tests against.
			var DD = REF(MA((H + L + C) / 3, 3), 1); 
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1); 
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is a 15-bar typical-price average lagged one bar. It is drawn but takes no part
			// in any colouring rule.
			var WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed"); 
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn"; 
			SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);  
			// Fills between DD and DD1 in one colour while DD is rising and another while it is
			// falling; equal values fill neither.
			var AAa = FILLRGN(DD > DD1, DD, DD1);
			AAa.SetAttrs("Brush#5000FF00"); // the number 50 is for transparency
			var AAb = FILLRGN(DD < DD1, DD, DD1);
			AAb.SetAttrs("Brush#80008000"); // the number 80 is for transparency
			// Money flow is typical price times volume. A bar counts as positive flow only if its
			// typical price is above the previous bar's, so an unchanged typical price counts as
			// negative.
			var TP = (HIGH+LOW+CLOSE)/3;
			TP.Name = "TP";
			var LTP = REF(TP,1);
			LTP.Name = "LTP";
			var MF = TP*V;
			MF.Name = "MF"; 
			var PMF = IF(TP>LTP,MF,0); 
			PMF.Name = "PMF"; 
			var NMF = IF(TP<=LTP,MF,0); 
			NMF.Name = "NMF";
			// Each ratio divides the n-bar average of positive flow by the n-bar average of
			// negative flow. Both averages cover the same n bars, so this equals the ratio of the
			// sums.
			var MR1 =MA(PMF,3)/ MA(NMF,3); 
			MR1.Name = "MR1"; 
			// MFI = 100 - 100/(1+MR). Example: average positive flow 30 and negative 10 give MR 3,
			// so MFI = 100 - 25 = 75. MFI is at least 50 exactly when MR is at least 1.
			var MFI1 = 100-(100/(1+MR1));
			MFI1.Name = "MFI1";
			// The remaining nineteen ratios repeat the same formula with lookbacks rising in steps
			// of 3, from 6 up to 60 bars.
			var MR2 = MA(PMF,6)/ MA(NMF,6); 
			MR2.Name = "MR2"; 
			var MFI2 = 100-(100/(1+MR2));
			MFI2.Name = "MFI2";
			var MR3 = MA(PMF,9)/ MA(NMF,9); 
			MR3.Name = "MR3"; 
			var MFI3 = 100-(100/(1+MR3));
			MFI3.Name = "MFI3";
			var MR4 = MA(PMF,12)/ MA(NMF,12); 
			MR4.Name = "MR4"; 
			var MFI4 = 100-(100/(1+MR4));
			MFI4.Name = "MFI4";
			var MR5 = MA(PMF,15)/ MA(NMF,15); 
			MR5.Name = "MR5"; 
			var MFI5 = 100-(100/(1+MR5));
			MFI5.Name = "MFI5";
			var MR6 = MA(PMF,18)/ MA(NMF,18); 
			MR6.Name = "MR6"; 
			var MFI6 = 100-(100/(1+MR6));
			MFI6.Name = "MFI6";
			var MR7 = MA(PMF,21)/ MA(NMF,21); 
			MR7.Name = "MR7"; 
			var MFI7 = 100-(100/(1+MR7));
			MFI7.Name = "MFI7";
			var MR8 = MA(PMF,24)/ MA(NMF,24); 
			MR8.Name = "MR8"; 
			var MFI8 = 100-(100/(1+MR8));
			MFI8.Name = "MFI8";
			var MR9 = MA(PMF,27)/ MA(NMF,27); 
			MR9.Name = "MR9"; 
			var MFI9 = 100-(100/(1+MR9));
			MFI9.Name = "MFI9";
			var MR10 = MA(PMF,30)/ MA(NMF,30); 
			MR10.Name = "MR10"; 
			var MFI10 = 100-(100/(1+MR10));
			MFI10.Name = "MFI10";
			var MR11 = MA(PMF,33)/ MA(NMF,33); 
			MR11.Name = "MR11"; 
			var MFI11 = 100-(100/(1+MR11));
			MFI11.Name = "MFI11";
			var MR12 = MA(PMF,36)/ MA(NMF,36); 
			MR12.Name = "MR12"; 
			var MFI12 = 100-(100/(1+MR12));
			MFI12.Name = "MFI12";
			var MR13 = MA(PMF,39)/ MA(NMF,39); 
			MR13.Name = "MR13"; 
			var MFI13 = 100-(100/(1+MR13));
			MFI13.Name = "MFI13";
			var MR14 = MA(PMF,42)/ MA(NMF,42); 
			MR14.Name = "MR14"; 
			var MFI14 = 100-(100/(1+MR14));
			MFI14.Name = "MFI14";
			var MR15 = MA(PMF,45)/ MA(NMF,45); 
			MR15.Name = "MR15"; 
			var MFI15 = 100-(100/(1+MR15));
			MFI15.Name = "MFI15";
			var MR16 = MA(PMF,48)/ MA(NMF,48); 
			MR16.Name = "MR16"; 
			var MFI16 = 100-(100/(1+MR16));
			MFI16.Name = "MFI16";
			var MR17 = MA(PMF,51)/ MA(NMF,51); 
			MR17.Name = "MR17"; 
			var MFI17 = 100-(100/(1+MR17));
			MFI17.Name = "MFI17";
			var MR18 = MA(PMF,54)/ MA(NMF,54); 
			MR18.Name = "MR18"; 
			var MFI18 = 100-(100/(1+MR18));
			MFI18.Name = "MFI18";
			var MR19 = MA(PMF,57)/ MA(NMF,57); 
			MR19.Name = "MR19"; 
			var MFI19 = 100-(100/(1+MR19));
			MFI19.Name = "MFI19";
			var MR20 = MA(PMF,60)/ MA(NMF,60); 
			MR20.Name = "MR20"; 
			var MFI20 = 100-(100/(1+MR20));
			MFI20.Name = "MFI20";
			// Each flag is 1 when its MFI is at least 50, otherwise 0. The A1 to A20 display names
			// refer to these flags, not to the fill series A1 to A6 above.
			var A1a = IF(MFI1 >= 50, 1, 0); 
			A1a.Name = "A1";
			var A1b = IF(MFI2 >= 50, 1, 0); 
			A1b.Name = "A2";
			var A1c = IF(MFI3 >= 50, 1, 0); 
			A1c.Name = "A3";
			var A1d = IF(MFI4 >= 50, 1, 0); 
			A1d.Name = "A4";
			var A1e = IF(MFI5 >= 50, 1, 0); 
			A1e.Name = "A5";
			var A1f = IF(MFI6 >= 50, 1, 0); 
			A1f.Name = "A6";
			var A1g = IF(MFI7 >= 50, 1, 0); 
			A1g.Name = "A7";
			var A1h = IF(MFI8 >= 50, 1, 0); 
			A1h.Name = "A8";
			var A1i = IF(MFI9 >= 50, 1, 0); 
			A1i.Name = "A9";
			var A1j = IF(MFI10 >= 50, 1, 0); 
			A1j.Name = "A10";
			var A1k=IF(MFI11 >= 50, 1, 0); 
			A1k.Name = "A11";
			var A1l = IF(MFI12 >= 50, 1, 0); 
			A1l.Name = "A12";
			var A1m = IF(MFI13 >= 50, 1, 0); 
			A1m.Name = "A13";
			var A1n = IF(MFI14 >= 50, 1, 0); 
			A1n.Name = "A14";
			var A1o = IF(MFI15 >= 50, 1, 0); 
			A1o.Name = "A15";
			var A1p = IF(MFI16 >= 50, 1, 0); 
			A1p.Name = "A16";
			var A1q = IF(MFI17 >= 50, 1, 0); 
			A1q.Name = "A17";
			var A1r = IF(MFI18 >= 50, 1, 0); 
			A1r.Name = "A18";
			var A1s = IF(MFI19 >= 50, 1, 0); 
			A1s.Name = "A19";
			var A1t = IF(MFI20 >= 50, 1, 0); 
			A1t.Name = "A20";
			// Twenty 0/1 flags times 10 give a score from 0 to 200. With 13 lookbacks at 50 or
			// more, Total is 130.
			var Total = (A1a + A1b + A1c + A1d + A1e + A1f + A1g + A1h + A1i + A1j + A1k + A1l + A1m + A1n + A1o + A1p + A1q + A1r + A1s + A1t) * 10; 
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 5); 
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed"); 
			var BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); 
			BSL.Name = "BSL";
			// Closeup and CloseDn are exact opposites, so within each colour pair at most one
			// series has a value on a bar. Closeup draws with a white brush and CloseDn with a
			// filled brush.
			var Closeup = CLOSE >= REF(CLOSE, 1); 
			Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1); 
			CloseDn.Name = "CloseDn";
			// DALDARA picks the rule for this and the next three bar series. DALDARA 1 compares Total with
			// the previous bar. DALDARA 2 to 21 each read one MFI flag: DALDARA k uses the flag for the
			// 3*(k-1)-bar MFI, so DALDARA 2 uses the 3-bar reading and DALDARA 21 uses the 60-bar one. Any
			// other value, including 0, 22 and 23, leaves all four series NaN, so those bars are
			// not drawn here.
			var aaaa = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1a == 0 & Closeup , STOCK, IF(DALDARA == 3 & A1b == 0 & Closeup , STOCK, IF(DALDARA == 4 & A1c == 0 & Closeup , STOCK, IF(DALDARA == 5 & A1d == 0 & Closeup , STOCK, IF(DALDARA == 6 & A1e == 0 & Closeup , STOCK, IF(DALDARA == 7 & A1f == 0 & Closeup , STOCK, IF(DALDARA == 8 & A1g == 0 & Closeup , STOCK, IF(DALDARA == 9 & A1h == 0 & Closeup , STOCK, IF(DALDARA == 10 & A1i == 0 & Closeup , STOCK, IF(DALDARA == 11 & A1j == 0 & Closeup , STOCK, IF(DALDARA == 12 & A1k == 0 & Closeup , STOCK, IF(DALDARA == 13 & A1l == 0 & Closeup , STOCK, IF(DALDARA == 14 & A1m == 0 & Closeup , STOCK, IF(DALDARA == 15 & A1n == 0 & Closeup , STOCK, IF(DALDARA == 16 & A1o == 0 & Closeup , STOCK, IF(DALDARA == 17 & A1p == 0 & Closeup , STOCK, IF(DALDARA == 18 & A1q == 0 & Closeup , STOCK, IF(DALDARA == 19 & A1r == 0 & Closeup , STOCK, IF(DALDARA == 20 & A1s == 0 & Closeup , STOCK, IF(DALDARA == 21 & A1t == 0 & Closeup , STOCK,  double.NaN))))))))))))))))))))); 
			aaaa.Name = "AA1";
			// AA1 and AA2 mark bearish readings: Total falling in mode 1, or the selected flag at
			// 0. AA3 and AA4 below mark Total rising or unchanged, or the flag at 1.
			aaaa.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var aaaa1 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1a == 0 & CloseDn , STOCK, IF(DALDARA == 3 & A1b == 0 & CloseDn , STOCK, IF(DALDARA == 4 & A1c == 0 & CloseDn , STOCK, IF(DALDARA == 5 & A1d == 0 & CloseDn , STOCK, IF(DALDARA == 6 & A1e == 0 & CloseDn , STOCK, IF(DALDARA == 7 & A1f == 0 & CloseDn , STOCK, IF(DALDARA == 8 & A1g == 0 & CloseDn , STOCK, IF(DALDARA == 9 & A1h == 0 & CloseDn , STOCK, IF(DALDARA == 10 & A1i == 0 & CloseDn , STOCK, IF(DALDARA == 11 & A1j == 0 & CloseDn , STOCK, IF(DALDARA == 12 & A1k == 0 & CloseDn , STOCK, IF(DALDARA == 13 & A1l == 0 & CloseDn , STOCK, IF(DALDARA == 14 & A1m == 0 & CloseDn , STOCK, IF(DALDARA == 15 & A1n == 0 & CloseDn , STOCK, IF(DALDARA == 16 & A1o == 0 & CloseDn , STOCK, IF(DALDARA == 17 & A1p == 0 & CloseDn , STOCK, IF(DALDARA == 18 & A1q == 0 & CloseDn , STOCK, IF(DALDARA == 19 & A1r == 0 & CloseDn , STOCK, IF(DALDARA == 20 & A1s == 0 & CloseDn , STOCK, IF(DALDARA == 21 & A1t == 0 & CloseDn , STOCK,  double.NaN))))))))))))))))))))); 
			aaaa1.Name = "AA2";
			aaaa1.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The Total test uses >= here, against < above, so in mode 1 every bar lands in
			// exactly one of the two colour groups.
			var bbb = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1a == 1 & Closeup , STOCK, IF(DALDARA == 3 & A1b == 1 & Closeup , STOCK, IF(DALDARA == 4 & A1c == 1 & Closeup , STOCK, IF(DALDARA == 5 & A1d == 1 & Closeup , STOCK, IF(DALDARA == 6 & A1e == 1 & Closeup , STOCK, IF(DALDARA == 7 & A1f == 1 & Closeup , STOCK, IF(DALDARA == 8 & A1g == 1 & Closeup , STOCK, IF(DALDARA == 9 & A1h == 1 & Closeup , STOCK, IF(DALDARA == 10 & A1i == 1 & Closeup , STOCK, IF(DALDARA == 11 & A1j == 1 & Closeup , STOCK, IF(DALDARA == 12 & A1k == 1 & Closeup , STOCK, IF(DALDARA == 13 & A1l == 1 & Closeup , STOCK, IF(DALDARA == 14 & A1m == 1 & Closeup , STOCK, IF(DALDARA == 15 & A1n == 1 & Closeup , STOCK, IF(DALDARA == 16 & A1o == 1 & Closeup , STOCK, IF(DALDARA == 17 & A1p == 1 & Closeup , STOCK, IF(DALDARA == 18 & A1q == 1 & Closeup , STOCK, IF(DALDARA == 19 & A1r == 1 & Closeup , STOCK, IF(DALDARA == 20 & A1s == 1 & Closeup , STOCK, IF(DALDARA == 21 & A1t == 1 & Closeup , STOCK,  double.NaN))))))))))))))))))))); 
			bbb.Name = "AA3";
			bbb.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var ccc = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1a == 1 & CloseDn , STOCK, IF(DALDARA == 3 & A1b == 1 & CloseDn , STOCK, IF(DALDARA == 4 & A1c == 1 & CloseDn , STOCK, IF(DALDARA == 5 & A1d == 1 & CloseDn , STOCK, IF(DALDARA == 6 & A1e == 1 & CloseDn , STOCK, IF(DALDARA == 7 & A1f == 1 & CloseDn , STOCK, IF(DALDARA == 8 & A1g == 1 & CloseDn , STOCK, IF(DALDARA == 9 & A1h == 1 & CloseDn , STOCK, IF(DALDARA == 10 & A1i == 1 & CloseDn , STOCK, IF(DALDARA == 11 & A1j == 1 & CloseDn , STOCK, IF(DALDARA == 12 & A1k == 1 & CloseDn , STOCK, IF(DALDARA == 13 & A1l == 1 & CloseDn , STOCK, IF(DALDARA == 14 & A1m == 1 & CloseDn , STOCK, IF(DALDARA == 15 & A1n == 1 & CloseDn , STOCK, IF(DALDARA == 16 & A1o == 1 & CloseDn , STOCK, IF(DALDARA == 17 & A1p == 1 & CloseDn , STOCK, IF(DALDARA == 18 & A1q == 1 & CloseDn , STOCK, IF(DALDARA == 19 & A1r == 1 & CloseDn , STOCK, IF(DALDARA == 20 & A1s == 1 & CloseDn , STOCK, IF(DALDARA == 21 & A1t == 1 & CloseDn , STOCK,  double.NaN))))))))))))))))))))); 
			ccc.Name = "AA4";
			ccc.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 splits bars by where the close sits against the two-bar pivot band
			// PLmn..PLmx. At or above PLmx is blue, below PLmn is red, and inside the band (or
			// on PLmn) is gold.
			var aaa5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup , STOCK, double.NaN);
			aaa5.Name = "AA5";
			aaa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var aaa55 = IF(DALDARA == 22 & CLOSE < PLmn  & CloseDn , STOCK, double.NaN);
			aaa55.Name = "AA6";
			aaa55.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var aaa52= IF(DALDARA == 22 & CLOSE >= PLmx & Closeup , STOCK, double.NaN);
			aaa52.Name = "AA7";
			aaa52.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var aaa53= IF(DALDARA == 22 & CLOSE >= PLmx  & CloseDn , STOCK, double.NaN);
			aaa53.Name = "AA8";
			aaa53.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The band tests use >= PLmn and < PLmx. A close equal to PLmx is therefore blue, not
			// gold.
			var aaa54 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup  , STOCK, double.NaN);
			aaa54.Name = "AA9";
			aaa54.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var aaa56 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn  , STOCK, double.NaN);
			aaa56.Name = "AA10";
			aaa56.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats the mode 22 rules against MnTK and MxTK, the lower and higher of
			// Tenkan and Kijun. Below both is red, at or above both is blue, and between them is
			// gold.
			var aaaa12 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup , STOCK, double.NaN);
			aaaa12.Name = "AA11";
			aaaa12.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var aaaa121 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn , STOCK, double.NaN);
			aaaa121.Name = "AA12";
			aaaa121.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var bbbb0 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup , STOCK, double.NaN);
			bbbb0.Name = "AA13";
			bbbb0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var bbbb10 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			bbbb10.Name = "AA14";
			bbbb10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var cccc = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK, double.NaN);
			cccc.Name = "AA15";
			cccc.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var cccc1 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK, double.NaN);
			cccc1.Name = "AA16";
			cccc1.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Value labels are hidden for every bar-colouring series, as they were for the lines
			// above.
			SETTEXTVISIBLE(aaaa, false);
			SETTEXTVISIBLE(aaaa1, false);
			SETTEXTVISIBLE(bbb, false);
			SETTEXTVISIBLE(ccc, false);
			SETTEXTVISIBLE(aaa5, false);
			SETTEXTVISIBLE(aaa55, false);
			SETTEXTVISIBLE(aaa52, false);
			SETTEXTVISIBLE(aaa53, false);
			SETTEXTVISIBLE(aaa54, false);
			SETTEXTVISIBLE(aaa56, false);
			SETTEXTVISIBLE(aaaa12, false);
			SETTEXTVISIBLE(aaaa121, false);
			SETTEXTVISIBLE(bbbb0, false);
			SETTEXTVISIBLE(bbbb10, false);
			SETTEXTVISIBLE(cccc, false);
			SETTEXTVISIBLE(cccc1, false);

            // Only series in this array are returned, and they are drawn in this order. MFI
            // values, flags, Total and the band limits feed the conditions but are not returned.
            return
                new FormulaPackage(
					new FormulaData[] {MID, HL, LL, HL2, LL2, Tenkan,
					Kijun, Chikou, SenkouA, SenkouB, A1, A2, A3, A4, A5, A6,
                    DD, DD1, WD, AAa, AAb, aaaa, aaaa1, bbb, ccc,aaa5, aaa55,aaa52, aaa53, aaa54, aaa56, aaaa12, aaaa121, bbbb0,
					bbbb10,cccc,cccc1},
                    "");
        }
        
        /// <summary>
        /// Display title shown for this formula; Description below returns an empty string.
        /// </summary>
        public override string LongName {
            get { return "Clouds"; }
        }
        
        public override string Description {
            get { return ""; }
        }
	}
}
