/*
 * Builds a price-chart overlay from one bar data provider and returns every plotted series in a
 * single FormulaPackage. Run first derives ATR bands around a twice-smoothed typical-price
 * average. It then builds Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills,
 * and a short lagged pivot pair, DD and DD1. Last, it scores where the close sits in twenty
 * look-back ranges of 4 to 80 bars and repaints the price bars by the rule that the DALDARA
 * parameter selects. Every painted-bar series is NaN except where its own rule holds, so only the
 * family chosen by DALDARA appears. The constructor declares the parameters, and Run reads them
 * through the matching fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
	public class DALDARA_HK_OB20_Pct_M_Midpoint_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
			{
				/// <summary>
				/// Length of the typical-price average that starts the centre-line chain. AddParam
				/// limits it to 10..100.
				/// </summary>
				public  double BBN;
				public  double P1;
				public  double P2;
				/// <summary>
				/// Window for the Tenkan midpoint of highest high and lowest low.
				/// </summary>
				public  double TENKANPERIOD;
				/// <summary>
				/// Drives several series at once: the Kijun window, the Chikou shift, the lag of
				/// both Senkou spans and, doubled, the SenkouB window. That window is 52 bars at
				/// the default 26.
				/// </summary>
				public  double KIJUNPERIOD;
				/// <summary>
				/// Only 0 is tested. At 0 the whole Chikou series is NaN, and any other value plots
				/// it.
				/// </summary>
				public  double CHIKOU_PLT;
				/// <summary>
				/// Selects which of the painted-bar series AA1..AA16 can hold values. See the IF
				/// chains in Run.
				/// </summary>
				public  double DALDARA;
		
				public DALDARA_HK_OB20_Pct_M_Midpoint_4_Thru_80_IC_ATR_Bands_PL_Dots ()
					{
						// Each parameter is given as name, default, minimum and maximum. DALDARA
						// allows 0..23, where 0 paints no bars and 22 and 23 select the pivot and
						// Tenkan/Kijun modes.
						AddParam("BBN","60","10","100","",FormulaParamType.Default);
						AddParam("P1","1",".8","3","",FormulaParamType.Default);
						AddParam("P2","2","1.8","4","",FormulaParamType.Default);
						AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Default);
						AddParam("KijunPeriod","26","0","100","",FormulaParamType.Default);
						// Default 0 keeps Chikou hidden until the user sets it to 1.
						AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Default);
						AddParam("DALDARA","2","0","23","",FormulaParamType.Default);

					}
		
				public override FormulaPackage Run (IDataProvider DP)
					{
						// Set before any series is built, because H, L, C and the averaging calls
						// below have no other source of bars in this class.
						DataProvider = DP;

				
				
         				// Base starts as the BBN-bar average of the typical price (H+L+C)/3. MID
         				// lags that by one bar, and the next line reuses the name Base for a
         				// 60-bar average of MID. Every band is therefore centred on a value
         				// smoothed twice and lagged one bar.
         				FormulaData MID,Base = MA ((H+L+C)/3,BBN);
				          MID = REF (Base, 1); MID.Name = "MID"; MID.SetAttrs ("Width3,ColorBlue");
				          Base = MA (MID, 60); Base.Name = "Base";
				          FormulaData A,Cen,UB4,UB3,UB2,UB1,LB1,LB2,LB3,LB4;
				          // A is the 10-bar ATR, and TR averages it over 60 bars, so the band
				          // width follows a long average of volatility rather than the latest ATR.
				          A = 1*ATR (10); A.Name = "A";
				          FormulaData TR = MA (A, 60); TR.Name = "TR";
				          // Bands sit at fixed multiples of TR around Base (1.618, 2.618, 4.25 and
				          // 6.85), mirrored below. With Base 100 and TR 2, UB1..UB4 are 103.236,
				          // 105.236, 108.5 and 113.7, and LB1..LB4 are 96.764, 94.764, 91.5 and
				          // 86.3.
				          UB4 = Base+ 6.85*TR; UB4.Name = "UB4"; UB4.SetAttrs ("width2,colorGray"); SETTEXTVISIBLE (UB4, false);
				          UB3 = Base+ 4.25*TR; UB3.Name = "UB3"; UB3.SetAttrs ("width2,ColorOrange"); SETTEXTVISIBLE (UB3, false);
				          UB2 = Base+ 2.618*TR; UB2.Name = "UB2"; UB2.SetAttrs ("width2,ColorGray"); SETTEXTVISIBLE (UB2, false);
				          UB1 = Base+ 1.618*TR; UB1.Name = "UB1"; UB1.SetAttrs ("width2,ColorOrange"); SETTEXTVISIBLE (UB1, false);
				          // Cen is the series returned for the centre line, because Base itself is
				          // not placed in the package.
				          Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs ("Width3,ColorBlue"); SETTEXTVISIBLE (Cen, false);
				          LB1 = Base- 1.618*TR; LB1.Name = "LB1"; LB1.SetAttrs ("width2,ColorOrange"); SETTEXTVISIBLE (LB1, false);
				          LB2 = Base- 2.618*TR; LB2.Name = "LB2"; LB2.SetAttrs ("width2,ColorGray"); SETTEXTVISIBLE (LB2, false);
				          LB3 = Base- 4.25*TR; LB3.Name = "LB3"; LB3.SetAttrs ("width2,ColorOrange"); SETTEXTVISIBLE (LB3, false);
				          LB4 = Base- 6.85*TR; LB4.Name = "LB4"; LB4.SetAttrs ("width2,ColorGray"); SETTEXTVISIBLE (LB4, false);
				
				          FormulaData Tenkan, Kijun, Chikou, MnTK, MxTK,SenkouA, SenkouB, MnSAB, MxSAB;
				          // Midpoint of the highest high and the lowest low over the window. With
				          // a 9-bar high of 110 and a low of 100, Tenkan is 105. Kijun applies the
				          // same rule over KIJUNPERIOD.
				          Tenkan = (HHV (H, TENKANPERIOD) + LLV (L, TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs ("ColorCyan");
				          Kijun = (HHV (H, KIJUNPERIOD) + LLV (L, KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs ("ColorMagenta");
				          // The test reads the parameter, not a bar value, so the whole series is
				          // either NaN or the shifted close. The negative offset runs REF the
				          // opposite way to the one-bar-back REF calls used elsewhere.
				          Chikou = IF (CHIKOU_PLT == 0, double.NaN, REF (C, - KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs ("ColorBlack"); 
				          // MnTK and MxTK are the lower and the upper of Tenkan and Kijun on each
				          // bar. They bound the GreenUp and RedDn fills and the DALDARA 23 zones.
				          MnTK = MIN (new FormulaData[]{Tenkan, Kijun}); MnTK.Name = "MnTK";
				          MxTK = MAX (new FormulaData[]{Tenkan, Kijun}); MxTK.Name = "MxTK";
				          FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
				          FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
				          // SenkouA is the Tenkan/Kijun average taken from KIJUNPERIOD bars
				          // earlier. Tenkan 105 and Kijun 101 give 103, which shows 26 bars later
				          // at the default. SenkouB does the same with the midpoint over twice
				          // KIJUNPERIOD.
				          SenkouA = REF ((Tenkan+Kijun)/2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs ("colorBlue");
				          SenkouB = REF ((HHV (H, 2*KIJUNPERIOD) + LLV (L, 2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs ("Colorred");
				          // MnSAB and MxSAB are the bottom and top of the two spans on each bar,
				          // and only the GreenUp and RedDn fills use them.
				          MnSAB = MIN (new FormulaData[]{SenkouA, SenkouB}); MnSAB.Name = "MnSAB";
				          MxSAB = MAX (new FormulaData[]{SenkouA, SenkouB}); MxSAB.Name = "MxSAB";
				          FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
				          FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
				          
				          // GreenUp shades where even the lower of Tenkan and Kijun is above the
				          // top of the spans. RedDn shades where even the upper one is below their
				          // bottom. Bars where the lines sit inside or cross the spans get
				          // neither.
				          FormulaData GreenUp = FILLRGN (MnTK > MxSAB, MnTK, MxSAB); GreenUp.SetAttrs ("Brush#307FFF00");
				          FormulaData RedDn = FILLRGN (MxTK < MnSAB, MxTK, MnSAB); RedDn.SetAttrs ("Brush#30F4A460");
				          // The span fills and the Tenkan/Kijun fills each split on which line is
				          // higher. Both tests are strict, so on a bar where the two lines are
				          // equal neither fill of that pair applies.
				          FormulaData BLSABFill = FILLRGN (SenkouA > SenkouB, SenkouA, SenkouB); BLSABFill.SetAttrs ("Brush#300000FF");
				          FormulaData BRSABFill = FILLRGN (SenkouB > SenkouA, SenkouA, SenkouB); BRSABFill.SetAttrs ("Brush#30FF0000");
				          FormulaData BLTKFill = FILLRGN (Tenkan > Kijun, Tenkan, Kijun); BLTKFill.SetAttrs ("Brush#3500FFFF");
				          FormulaData BRTKFill = FILLRGN (Kijun > Tenkan, Tenkan, Kijun); BRTKFill.SetAttrs ("Brush#30FF00FF");
				          SETTEXTVISIBLE (Tenkan, false); SETTEXTVISIBLE (Kijun, false); SETTEXTVISIBLE (Chikou, false); 
				          SETTEXTVISIBLE (SenkouA, false); SETTEXTVISIBLE (SenkouB, false);
				
			              FormulaData DD, DD1, WD,PLmx,PLmn;
				          // DD is the 3-bar typical-price average taken from the previous bar, and
				          // DD1 is DD one bar earlier. PLmx and PLmn bound the band between them
				          // that DALDARA 22 tests against.
				          DD = REF (MA ((H+L+C)/3, 3), 1); DD.Name = "DD"; DD.SetAttrs ("Width2,ColorDarkGreen");
				          DD1 = REF (DD, 1); DD1.Name = "DD1"; DD1.SetAttrs ("Width2,ColorDarkGreen");
				          // WD is the 15-bar counterpart of DD and is also lagged one bar. It is
				          // plotted, but no painting rule reads it.
				          WD = REF (MA ((H+L+C)/3, 15), 1); WD.Name = "WD"; WD.SetAttrs ("Width3,ColorRed");
				          PLmx = MAX (new FormulaData[]{DD, DD1});PLmx.Name = "PLmx";
				          PLmn = MIN (new FormulaData[]{DD, DD1});PLmn.Name = "PLmn";
  					      SETTEXTVISIBLE (DD, false); SETTEXTVISIBLE (DD1, false); SETTEXTVISIBLE (WD, false);
				          // PL_UP shades between DD and DD1 while DD is rising, and PL_DN shades
				          // while it is falling. An unchanged DD gets neither.
				          FormulaData PL_UP = FILLRGN (DD > DD1, DD, DD1); PL_UP.SetAttrs ("Brush#5000FF00");
				          FormulaData PL_DN = FILLRGN (DD < DD1, DD, DD1); PL_DN.SetAttrs ("Brush#80008000");
				          // Each B places the close inside the high-low range of its window on a
				          // -100..+100 scale: +100 at the highest high, -100 at the lowest low and
				          // 0 at the midpoint. With a 4-bar high of 110, a low of 100 and a close
				          // of 107, B1 is 100*(214-210)/10 = 40. The windows grow by 4 bars, from
				          // 4 in B1 to 80 in B20.
				          FormulaData B1 = 100 * (2*C- HHV (H,4) - LLV (L, 4))/ (HHV (H,4) - LLV (L,4)); B1.Name = "B1"; B1.SetAttrs ("ColorGreen"); 
				          FormulaData B2 = 100 * (2*C- HHV (H,8) - LLV (L, 8))/ (HHV (H,8) - LLV (L,8)); B2.Name = "B2"; B2.SetAttrs ("ColorGreen"); 
				          FormulaData B3 = 100 * (2*C- HHV (H,12) - LLV (L, 12))/ (HHV (H,12) - LLV (L,12)); B3.Name = "B3"; B3.SetAttrs ("ColorGreen"); 
				          FormulaData B4 = 100 * (2*C- HHV (H,16) - LLV (L, 16))/ (HHV (H,16) - LLV (L,16)); B4.Name = "B4"; B4.SetAttrs ("ColorGreen"); 
				          FormulaData B5 = 100 * (2*C- HHV (H,20) - LLV (L, 20))/ (HHV (H,20) - LLV (L,20)); B5.Name = "B5"; B5.SetAttrs ("ColorGreen"); 
				          FormulaData B6 = 100 * (2*C- HHV (H,24) - LLV (L, 24))/ (HHV (H,24) - LLV (L,24)); B6.Name = "B6"; B6.SetAttrs ("ColorGreen"); 
				          FormulaData B7 = 100 * (2*C- HHV (H,28) - LLV (L, 28))/ (HHV (H,28) - LLV (L,28)); B7.Name = "B7"; B7.SetAttrs ("ColorGreen"); 
				          FormulaData B8 = 100 * (2*C- HHV (H,32) - LLV (L, 32))/ (HHV (H,32) - LLV (L,32)); B8.Name = "B8"; B8.SetAttrs ("ColorGreen"); 
				          FormulaData B9 = 100 * (2*C- HHV (H,36) - LLV (L, 36))/ (HHV (H,36) - LLV (L,36)); B9.Name = "B9"; B9.SetAttrs ("ColorGreen"); 
				          FormulaData B10 = 100 * (2*C- HHV (H,40) - LLV (L, 40))/ (HHV (H,40) - LLV (L,40)); B10.Name = "B10"; B10.SetAttrs ("ColorGreen"); 
				          FormulaData B11 = 100 * (2*C- HHV (H,44) - LLV (L, 44))/ (HHV (H,44) - LLV (L,44)); B11.Name = "B11"; B11.SetAttrs ("ColorGreen"); 
				          FormulaData B12 = 100 * (2*C- HHV (H,48) - LLV (L, 48))/ (HHV (H,48) - LLV (L,48)); B12.Name = "B12"; B12.SetAttrs ("ColorGreen");
				          FormulaData B13 = 100 * (2*C- HHV (H,52) - LLV (L, 52))/ (HHV (H,52) - LLV (L,52)); B13.Name = "B13"; B13.SetAttrs ("ColorGreen"); 
				          FormulaData B14 = 100 * (2*C- HHV (H,56) - LLV (L, 56))/ (HHV (H,56) - LLV (L,56)); B14.Name = "B14"; B14.SetAttrs ("ColorGreen"); 
				          FormulaData B15 = 100 * (2*C- HHV (H,60) - LLV (L, 60))/ (HHV (H,60) - LLV (L,60)); B15.Name = "B15"; B15.SetAttrs ("ColorGreen"); 
				          FormulaData B16 = 100 * (2*C- HHV (H,64) - LLV (L, 64))/ (HHV (H,64) - LLV (L,64)); B16.Name = "B16"; B16.SetAttrs ("ColorGreen"); 
				          FormulaData B17 = 100 * (2*C- HHV (H,68) - LLV (L, 68))/ (HHV (H,68) - LLV (L,68)); B17.Name = "B17"; B17.SetAttrs ("ColorGreen"); 
				          FormulaData B18 = 100 * (2*C- HHV (H,72) - LLV (L, 72))/ (HHV (H,72) - LLV (L,72)); B18.Name = "B18"; B18.SetAttrs ("ColorGreen"); 
				          FormulaData B19 = 100 * (2*C- HHV (H,76) - LLV (L, 76))/ (HHV (H,76) - LLV (L,76)); B19.Name = "B19"; B19.SetAttrs ("ColorGreen"); 
				          FormulaData B20 = 100 * (2*C- HHV (H,80) - LLV (L, 80))/ (HHV (H,80) - LLV (L,80)); B20.Name = "B20"; B20.SetAttrs ("ColorGreen"); 
				          // Each A is 1 only when the close is strictly above its window's
				          // midpoint. A close exactly on the midpoint gives 0, which the painting
				          // rules treat as the bearish case.
				          FormulaData A1 = IF (B1 > 0, 1, 0); A1.Name = "A1";
				          FormulaData A2 = IF (B2 > 0, 1, 0); A2.Name = "A2";
				          FormulaData A3 = IF (B3 > 0, 1, 0); A3.Name = "A3";
				          FormulaData A4 = IF (B4 > 0, 1, 0); A4.Name = "A4";
				          FormulaData A5 = IF (B5 > 0, 1, 0); A5.Name = "A5";
				          FormulaData A6 = IF (B6 > 0, 1, 0); A6.Name = "A6";
				          FormulaData A7 = IF (B7 > 0, 1, 0); A7.Name = "A7";
				          FormulaData A8 = IF (B8 > 0, 1, 0); A8.Name = "A8";
				          FormulaData A9 = IF (B9 > 0, 1, 0); A9.Name = "A9";
				          FormulaData A10 = IF (B10 > 0, 1, 0); A10.Name = "A10";
				          FormulaData A11 = IF (B11 > 0, 1, 0); A11.Name = "A11";
				          FormulaData A12 = IF (B12 > 0, 1, 0); A12.Name = "A12";
				          FormulaData A13 = IF (B13 > 0, 1, 0); A13.Name = "A13";
				          FormulaData A14 = IF (B14 > 0, 1, 0); A14.Name = "A14";
				          FormulaData A15 = IF (B15 > 0, 1, 0); A15.Name = "A15";
				          FormulaData A16 = IF (B16 > 0, 1, 0); A16.Name = "A16";
				          FormulaData A17 = IF (B17 > 0, 1, 0); A17.Name = "A17";
				          FormulaData A18 = IF (B18 > 0, 1, 0); A18.Name = "A18";
				          FormulaData A19 = IF (B19 > 0, 1, 0); A19.Name = "A19"; 
				          FormulaData A20 = IF (B20 > 0, 1, 0); A20.Name = "A20";
				          // Total counts the windows, from 0 to 20, whose midpoint the close is
				          // above. A close above the midpoints of the 4- to 40-bar windows but
				          // below the rest scores 10. DALDARA 1 compares Total with the previous
				          // bar's Total.
				          FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7+ A8+ A9 + A10 + A11 + A12 + A13 + A14  + A15 + A16 +  A17 +  A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs ("Width3,ColorBlack");
				          FormulaData TotalA = MA (Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs ("Width3,ColorRed");
				         // An unchanged close counts as up, so a bar with a previous close falls
				         // into exactly one of Closeup and CloseDn. Each painting pair uses this
				         // split to give the same condition two brushes.
				         FormulaData Closeup = (CLOSE >= REF (CLOSE, 1)); Closeup.Name = "Closeup";
				         FormulaData CloseDn = (CLOSE < REF (CLOSE, 1)); CloseDn.Name = "CloseDn"; 
				         // DALDARA picks the bar-colouring rule. 1 compares Total with the previous
				         // bar, and 2 through 21 test A1 through A20, so DALDARA n reads A(n-1). AA1
				         // marks bars where the close is at or above the previous close and the
				         // condition is bearish: Total fell, or the chosen window is not above its
				         // midpoint. Any DALDARA outside 1..21, including 0, yields NaN here and
				         // leaves the bar unpainted by this series.
				         FormulaData AA1 = IF (DALDARA == 1 & Total < REF (Total, 1) & Closeup, STOCK, IF (DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF (DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF (DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF (DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF (DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF (DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF (DALDARA == 8 & A7== 0 & Closeup, STOCK, IF (DALDARA == 9 & A8== 0 & Closeup, STOCK, IF (DALDARA == 10 & A9== 0 & Closeup, STOCK, IF (DALDARA == 11 & A10== 0 & Closeup, STOCK, IF (DALDARA == 12 & A11== 0 & Closeup, STOCK, IF (DALDARA == 13 & A12== 0 & Closeup, STOCK, IF (DALDARA == 14 & A13== 0 & Closeup, STOCK, IF (DALDARA == 15 & A14== 0 & Closeup, STOCK, IF (DALDARA == 16 & A15== 0 & Closeup, STOCK, IF (DALDARA == 17 & A16== 0 & Closeup, STOCK, IF (DALDARA == 18 & A17== 0 & Closeup, STOCK, IF (DALDARA == 19 & A18== 0 & Closeup, STOCK, IF (DALDARA == 20 & A19== 0 & Closeup, STOCK, IF (DALDARA == 21 & A20== 0 & Closeup, STOCK, (double.NaN)))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				         // AA2 repeats AA1's condition for closes below the previous close and
				         // differs from AA1 only in its brush. For example, DALDARA 5 reads A4,
				         // the 16-bar window, so a down bar whose close is not above that window's
				         // midpoint lands here.
				         FormulaData AA2 = IF (DALDARA == 1 & Total < REF (Total, 1) & CloseDn, STOCK, IF (DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF (DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF (DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF (DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF (DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF (DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF (DALDARA == 8 & A7== 0 & CloseDn, STOCK, IF (DALDARA == 9 & A8== 0 & CloseDn, STOCK, IF (DALDARA == 10 & A9== 0 & CloseDn, STOCK, IF (DALDARA == 11 & A10== 0 & CloseDn, STOCK, IF (DALDARA == 12 & A11== 0 & CloseDn, STOCK, IF (DALDARA == 13 & A12== 0 & CloseDn, STOCK, IF (DALDARA == 14 & A13== 0 & CloseDn, STOCK, IF (DALDARA == 15 & A14== 0 & CloseDn, STOCK, IF (DALDARA == 16 & A15== 0 & CloseDn, STOCK, IF (DALDARA == 17 & A16== 0 & CloseDn, STOCK, IF (DALDARA == 18 & A17== 0 & CloseDn, STOCK, IF (DALDARA == 19 & A18== 0 & CloseDn, STOCK, IF (DALDARA == 20 & A19== 0 & CloseDn, STOCK, IF (DALDARA == 21 & A20== 0 & CloseDn, STOCK, (double.NaN)))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs ("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
				         // Bullish counterpart of AA1. Total did not fall (>=) or the chosen A is
				         // 1. For DALDARA 1..21, AA1 to AA4 together cover every bar whose inputs are
				         // defined, with no overlap.
				         FormulaData AA3 = IF (DALDARA == 1 & Total >= REF (Total, 1) & Closeup, STOCK, IF (DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF (DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF (DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF (DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF (DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF (DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF (DALDARA == 8 & A7== 1 & Closeup, STOCK, IF (DALDARA == 9 & A8== 1 & Closeup, STOCK, IF (DALDARA == 10 & A9== 1 & Closeup, STOCK, IF (DALDARA == 11 & A10== 1 & Closeup, STOCK, IF (DALDARA == 12 & A11== 1 & Closeup, STOCK, IF (DALDARA == 13 & A12== 1 & Closeup, STOCK, IF (DALDARA == 14 & A13== 1 & Closeup, STOCK, IF (DALDARA == 15 & A14== 1 & Closeup, STOCK, IF (DALDARA == 16 & A15== 1 & Closeup, STOCK, IF (DALDARA == 17 & A16== 1 & Closeup, STOCK, IF (DALDARA == 18 & A17== 1 & Closeup, STOCK, IF (DALDARA == 19 & A18== 1 & Closeup, STOCK, IF (DALDARA == 20 & A19== 1 & Closeup, STOCK, IF (DALDARA == 21 & A20== 1 & Closeup, STOCK, (double.NaN)))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				         // AA4 is AA3 for down closes, and again differs from it only in the
				         // brush.
				         FormulaData AA4 = IF (DALDARA == 1 & Total >= REF (Total, 1) & CloseDn, STOCK, IF (DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF (DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF (DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF (DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF (DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF (DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF (DALDARA == 8 & A7== 1 & CloseDn, STOCK, IF (DALDARA == 9 & A8== 1 & CloseDn, STOCK, IF (DALDARA == 10 & A9== 1 & CloseDn, STOCK, IF (DALDARA == 11 & A10== 1 & CloseDn, STOCK, IF (DALDARA == 12 & A11== 1 & CloseDn, STOCK, IF (DALDARA == 13 & A12== 1 & CloseDn, STOCK, IF (DALDARA == 14 & A13== 1 & CloseDn, STOCK, IF (DALDARA == 15 & A14== 1 & CloseDn, STOCK, IF (DALDARA == 16 & A15== 1 & CloseDn, STOCK, IF (DALDARA == 17 & A16== 1 & CloseDn, STOCK, IF (DALDARA == 18 & A17== 1 & CloseDn, STOCK, IF (DALDARA == 19 & A18== 1 & CloseDn, STOCK, IF (DALDARA == 20 & A19== 1 & CloseDn, STOCK, IF (DALDARA == 21 & A20== 1 & CloseDn, STOCK, (double.NaN)))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
				         // DALDARA 22 colours by position against the pivot envelope PLmn..PLmx. A
				         // close exactly on PLmn, below PLmx, is gold. In that case ">= PLmx"
				         // catches it.
				         FormulaData AA5 = IF (DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, (double.NaN)); AA5.Name = "AA5"; AA5.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
				         FormulaData AA6 = IF (DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, (double.NaN)); AA6.Name = "AA6"; AA6.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
				         FormulaData AA7 = IF (DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, (double.NaN)); AA7.Name = "AA7"; AA7.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				         FormulaData AA8 = IF (DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, (double.NaN)); AA8.Name = "AA8"; AA8.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				         FormulaData AA9 = IF (DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (double.NaN)); AA9.Name = "AA9"; AA9.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				         FormulaData AA10 = IF (DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (double.NaN)); AA10.Name = "AA10"; AA10.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");
				         // DALDARA 23 applies the same three-zone test against the Tenkan/Kijun
				         // envelope MnTK..MxTK. It has the same rule at a close exactly equal
				         // to MnTK.
				         FormulaData AA11 = IF (DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, (double.NaN)); AA11.Name = "AA11"; AA11.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
				         FormulaData AA12 = IF (DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, (double.NaN)); AA12.Name = "AA12"; AA12.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
				         FormulaData AA13 = IF (DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, (double.NaN)); AA13.Name = "AA13"; AA13.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				         FormulaData AA14 = IF (DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, (double.NaN)); AA14.Name = "AA14"; AA14.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
				         FormulaData AA15 = IF (DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, (double.NaN)); AA15.Name = "AA15"; AA15.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
				         FormulaData AA16 = IF (DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, (double.NaN)); AA16.Name = "AA16"; AA16.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");
				         
				        // Text is turned off for each painted-bar series, as it was for the bands
				        // and the cloud lines above.
				        SETTEXTVISIBLE (AA1, false); SETTEXTVISIBLE (AA2, false); SETTEXTVISIBLE (AA3, false); SETTEXTVISIBLE (AA4, false); SETTEXTVISIBLE (AA5, false); 
				        SETTEXTVISIBLE (AA6, false); SETTEXTVISIBLE (AA7, false); SETTEXTVISIBLE (AA8, false);
				        SETTEXTVISIBLE (AA9, false); SETTEXTVISIBLE (AA10, false); SETTEXTVISIBLE (AA11, false); SETTEXTVISIBLE (AA12, false); SETTEXTVISIBLE (AA13, false); 
				        SETTEXTVISIBLE (AA14, false); SETTEXTVISIBLE (AA15, false); SETTEXTVISIBLE (AA16, false);
				
				
						// Only the series listed here are output. Base, A, TR, the B and A scores,
						// Total and the envelope bounds serve only as inputs to them. The painted
						// bars AA1..AA16 come last in the list.
						return new FormulaPackage (new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, GreenUp, RedDn, BLSABFill, BRSABFill, BLTKFill, BRTKFill,
					              DD, DD1, WD, PL_UP, PL_DN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
					}
		
				/// <summary>
				/// The display name is independent of the class name.
				/// </summary>
				public override string LongName {
					get {
						return "Clouds"; 
					}
				}
		
				public override string Description {
					get {
						return ""; 
					}
				}
			}
}
