/*
 * Builds one price-overlay indicator: ATR bands around a smoothed typical-price line, an
 * Ichimoku-style Tenkan/Kijun/Senkou cloud with shaded regions, short pivot lines, and candle
 * colourings. Run computes everything in one pass over the bar data. The public fields supply the
 * periods and switches, and the constructor registers them as parameters under matching names.
 * Twenty plus/minus directional-index differences, at periods 5 to 100, each cast a 0 or 1 vote.
 * DALDARA picks which vote, or which line pair, sets each bar's colour. Only the series placed in
 * the returned package leave Run; the rest are intermediates.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
		[UserCategoryAttribute("HK")]
		public class DALDARA_HK_OB20_DI_Osc_5_Thru_100_IC_ATR_Bands_PL_Dots: FormulaBase 
		{
      			/// <summary>
      			/// Averaging window for the typical price behind the mid line. The band base always
      			/// smooths over a fixed 60 bars, whatever this is set to.
      			/// </summary>
      			public double BBN;
			public double P1;
			public double P2;
			/// <summary>
			/// The Tenkan window, while KIJUNPERIOD sets the Kijun window, the Senkou shift and
			/// half the SenkouB window.
			/// </summary>
			public double TENKANPERIOD;
			public double KIJUNPERIOD;
			/// <summary>
			/// 0 makes Chikou all NaN. Any other value shows the close shifted by KIJUNPERIOD.
			/// </summary>
			public double CHIKOU_PLT;
			/// <summary>
			/// Chooses one colouring scheme: 1 to 21 use AA1 to AA4, 22 uses AA5 to AA10, 23 uses
			/// AA11 to AA16. 0 leaves every bar uncoloured.
			/// </summary>
			public double DALDARA;

      
     
			/// <summary>
			/// Registers each parameter under a name matching a public field apart from letter
			/// case. DALDARA is listed with 0 and 23, the span of cases Run handles.
			/// </summary>
			public DALDARA_HK_OB20_DI_Osc_5_Thru_100_IC_ATR_Bands_PL_Dots()
			{
        	                AddParam("BBN","60","10","100","",FormulaParamType.Double);
				AddParam("P1","1",".8","3","",FormulaParamType.Double);
				AddParam("P2","2","1.8","4","",FormulaParamType.Double);
				AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Double);
				AddParam("KijunPeriod","26","0","100","",FormulaParamType.Double);
				AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double);
				AddParam("DALDARA","2","0","23","",FormulaParamType.Double);

		}
				public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
				{
					// Set first, before any price series below is referenced.
					DataProvider = DP;

					///////////////////////HK_MidLines \\\\\\\\\\\\\\\\\
					FormulaData mid = REF(MA((H + L + C) / 3, BBN), 1);
					// Mid is the previous bar's BBN-bar mean of (H+L+C)/3. With H 12, L 8, C 10
					// the typical price is 10. It reaches the output only through BaseLine.
					mid.Name = "MID";
			
					mid.SetAttrs("Width3,ColorBlue");
					

					////////HK_Mid_LineBase\\\\\\\\
					FormulaData BaseLine = MA(mid, 60);
					// A second, fixed 60-bar smoothing of the already lagged mid line. Every band
					// and Cen are offset from it.
					BaseLine.Name = "Base";
					////////////// HK ATRBands////////////////
					FormulaData A = (1 * ATR(10));
					A.Name = "A";
					// TR is a 60-bar mean of the 10-bar ATR, so the band widths change slowly.
					FormulaData TR = MA(A, 60);
					TR.Name = "TR";

				
					// Bands sit at BaseLine plus or minus 1.618, 2.618, 4.25 and 6.85 times TR.
					// For BaseLine 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7,
					// and LB1 to LB4 mirror these below 100.
					FormulaData UB4 = BaseLine + (6.85 * TR);
					UB4.Name = "UB4";
					UB4.SetAttrs("width2,colorGray");
					SETTEXTVISIBLE(UB4, false);
					FormulaData UB3 = BaseLine + 4.25 * TR;
					UB3.Name = "UB3";
				
					UB3.SetAttrs("width2,ColorOrange");
					SETTEXTVISIBLE(UB3, false); 
					FormulaData UB2 = BaseLine + (2.618 * TR);
					UB2.Name = "UB2";
					UB2.SetAttrs("width2,ColorGray");
					SETTEXTVISIBLE(UB2, false); 
					FormulaData UB1 = BaseLine + (1.618 * TR);
					UB1.Name = "UB1";
					UB1.SetAttrs("width2,ColorOrange");
					SETTEXTVISIBLE(UB1, false); 
					
					// Cen carries BaseLine's values under its own name and style, so BaseLine
					// itself is never renamed or restyled.
					FormulaData Cen = BaseLine.Clone();
					Cen.Name = "Cen";
					Cen.SetAttrs("Width3,ColorBlue");
					SETTEXTVISIBLE(Cen, false); 
					FormulaData LB1 = BaseLine - (1.618 * TR);
					LB1.Name = "LB1";
			
				
					LB1.SetAttrs("width2,ColorOrange");
					SETTEXTVISIBLE(LB1, false); ;
					FormulaData LB2 = BaseLine - (2.618 * TR);
					LB2.Name = "LB2";
	
				
					LB2.SetAttrs("width2,ColorGray");
					SETTEXTVISIBLE(LB2, false); ;

					FormulaData LB3 = BaseLine - 4.25 * TR;
					LB3.Name = "LB3";
				
					LB3.SetAttrs("width2,ColorOrange");
					SETTEXTVISIBLE(LB3, false); ;

					FormulaData LB4 = BaseLine - (6.85 * TR);
					LB4.Name = "LB4";
		
			
					LB4.SetAttrs("width2,ColorGray");
						SETTEXTVISIBLE(LB4, false); ;
						
                                      
					//////////HK_Mid_LineTenKan_kijun_IC\\\\\\\\\\\\\

					
					FormulaData Tenkan =
					  (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
					// Midpoint of the highest high and lowest low over the window. A 9-bar high of
					// 110 and low of 100 gives 105.
					Tenkan.Name = "Tenkan";
					Tenkan.SetAttrs("ColorCyan");

					FormulaData Kijun =
					  (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
					Kijun.Name = "Kijun";
					Kijun.SetAttrs("ColorMagenta");

					FormulaData Chikou =
					IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
					Chikou.Name = "Chikou";
					Chikou.SetAttrs("ColorBlack");

					FormulaData MnTK =
					  MIN(new FormulaData[] { Tenkan, Kijun });
					MnTK.Name = "MnTK";

					FormulaData MxTK =
					  MAX(new FormulaData[] { Tenkan, Kijun });
					MxTK.Name = "MxTK";

					(Tenkan >= Kijun).Name = "BLTK";
					(Tenkan < Kijun).Name = "BRTK";

					FormulaData SenkouA =
					  REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
					SenkouA.Name = "SenkouA";
					SenkouA.SetAttrs("colorBlue");

					FormulaData SenkouB =
					  REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
					
					SenkouB.Name = "SenkouB";
					SenkouB.SetAttrs("Colorred");

					FormulaData MnSAB =
					  MIN(new FormulaData[] { SenkouA, SenkouB });
					MnSAB.Name = "MnSAB";

					FormulaData MxSAB =
					  MAX(new FormulaData[] { SenkouA, SenkouB });
					MxSAB.Name = "MxSAB";

					(SenkouA >= SenkouB).Name = "BLSAB";
					(SenkouA < SenkouB).Name = "BRSAB";


					FormulaData RGNSGREEN =
					  FILLRGN(MnTK> MxSAB,MnTK,MxSAB );
						RGNSGREEN.SetAttrs("Brush#307FFF00");

					FormulaData RGNSTAN =
					   FILLRGN(MxTK < MnSAB,MxTK,MnSAB );
						RGNSTAN.SetAttrs("Brush#30F4A460");

					FormulaData RGNSBLUE =
					 FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
						RGNSBLUE.SetAttrs("Brush#300000FF");

					FormulaData RGNSRED =
					  FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
						RGNSRED.SetAttrs("Brush#30FF0000"); 

					FormulaData RGNCYAN =
					   FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
						RGNCYAN.SetAttrs("Brush#3500FFFF");

					FormulaData RGNPURPLE =
					  FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
					RGNPURPLE.SetAttrs("Brush#30FF00FF"); 

					SETTEXTVISIBLE(Tenkan, false);
					SETTEXTVISIBLE(Kijun, false);
					SETTEXTVISIBLE(Chikou, false);
					SETTEXTVISIBLE(SenkouA, false);
					SETTEXTVISIBLE(SenkouB, false);

					
                                       
						///// HK_MidLine_D/D \\\\\\\
					FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
						DD.Name = "DD";
					
					DD.SetAttrs("Width2,ColorDarkGreen");

					FormulaData DD1 = REF(DD, 1);
						DD1.Name = "DD1";
					
					DD1.SetAttrs("Width2,ColorDarkGreen");
					
					// Previous bar's 15-bar mean of typical price. It is drawn only and used in no
					// test.
					FormulaData WD = REF(MA((H + L + C) / 3 , 15), 1);
						WD.Name = "WD";
					
					WD.SetAttrs("Width3,ColorRed");

					// PLmx and PLmn are the higher and lower of DD and DD1. DALDARA 22 measures the
					// close against this pair.
					FormulaData PLmx =
					  MAX(new FormulaData[] { DD, DD1 });
					PLmx.Name = "PLmx";
					FormulaData PLmn =
					  MIN(new FormulaData[] { DD, DD1 });
					PLmn.Name = "PLmn"; ;

					SETTEXTVISIBLE(DD, false); 
					SETTEXTVISIBLE(DD1, false); 
					SETTEXTVISIBLE(WD, false); 





					FormulaData RGNSecBarGREEN =
					  FILLRGN(DD > DD1, DD, DD1);
						RGNSecBarGREEN.SetAttrs("Brush#5000FF00"); 
						
					FormulaData RGNSecTAN =
					  FILLRGN(DD < DD1, DD, DD1); 
						RGNSecTAN.SetAttrs("Brush#80008000"); 

					//////////  HK_.OB20.DI.Osc I \ \\\\\\\
					
					FormulaData DIOsc1 =   PDI(HIGH, LOW, CLOSE, 5) - MDI(HIGH, LOW, CLOSE, 5);
						DIOsc1.Name = "DIOsc1";

					FormulaData DIOsc2 =   PDI(HIGH, LOW, CLOSE, 10) - MDI(HIGH, LOW, CLOSE, 10);
					DIOsc2.Name = "DIOsc2";

					FormulaData DIOsc3 =   PDI(HIGH, LOW, CLOSE, 15) - MDI(HIGH, LOW, CLOSE, 15);
					DIOsc3.Name = "DIOsc3";

					FormulaData DIOsc4 =   PDI(HIGH, LOW, CLOSE, 20) - MDI(HIGH, LOW, CLOSE, 20);
					DIOsc4.Name = "DIOsc4";

					FormulaData DIOsc5 =   PDI(HIGH, LOW, CLOSE, 25) - MDI(HIGH, LOW, CLOSE, 25);
					DIOsc5.Name = "DIOsc5";

					FormulaData DIOsc6 =   PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30);
					DIOsc6.Name = "DIOsc6";

					FormulaData DIOsc7 =   PDI(HIGH, LOW, CLOSE, 35) - MDI(HIGH, LOW, CLOSE, 35);
					DIOsc7.Name = "DIOsc7";

					FormulaData DIOsc8 =   PDI(HIGH, LOW, CLOSE, 40) - MDI(HIGH, LOW, CLOSE, 40);
					DIOsc8.Name = "DIOsc8";

					FormulaData DIOsc9 =   PDI(HIGH, LOW, CLOSE, 45) - MDI(HIGH, LOW, CLOSE, 45);
					DIOsc9.Name = "DIOsc9";

FormulaData DIOsc10 =   PDI(HIGH, LOW, CLOSE, 50) - MDI(HIGH, LOW, CLOSE, 50);
					DIOsc10.Name = "DIOsc10";

					FormulaData DIOsc11 =   PDI(HIGH, LOW, CLOSE, 55) - MDI(HIGH, LOW, CLOSE, 55);
					DIOsc11.Name = "DIOsc11";

					FormulaData DIOsc12 =   PDI(HIGH, LOW, CLOSE, 60) - MDI(HIGH, LOW, CLOSE, 60);
					DIOsc12.Name = "DIOsc12";

					FormulaData DIOsc13 =   PDI(HIGH, LOW, CLOSE, 65) - MDI(HIGH, LOW, CLOSE, 65);
					DIOsc13.Name = "DIOsc13";

					FormulaData DIOsc14 =   PDI(HIGH, LOW, CLOSE, 70) - MDI(HIGH, LOW, CLOSE, 70);
					DIOsc14.Name = "DIOsc14";

					FormulaData DIOsc15 =   PDI(HIGH, LOW, CLOSE, 75) - MDI(HIGH, LOW, CLOSE, 75);
					DIOsc15.Name = "DIOsc15";

					FormulaData DIOsc16 =   PDI(HIGH, LOW, CLOSE, 80) - MDI(HIGH, LOW, CLOSE, 80);
					DIOsc16.Name = "DIOsc16";

					FormulaData DIOsc17 =   PDI(HIGH, LOW, CLOSE, 85) - MDI(HIGH, LOW, CLOSE, 85);
					DIOsc17.Name = "DIOsc17";
	
					FormulaData DIOsc18 =   PDI(HIGH, LOW, CLOSE, 90) - MDI(HIGH, LOW, CLOSE, 90);
					DIOsc18.Name = "DIOsc18";

					FormulaData DIOsc19 =   PDI(HIGH, LOW, CLOSE, 95) - MDI(HIGH, LOW, CLOSE, 95);
					DIOsc19.Name = "DIOsc19";

					FormulaData DIOsc20 =   PDI(HIGH, LOW, CLOSE, 100) - MDI(HIGH, LOW, CLOSE, 100);
					DIOsc20.Name = "DIOsc20";


					
					//////// HK_Osc-8\\\\\\\
					FormulaData A1 = IF(DIOsc1 >= 0, 1, 0);
					A1.Name = "A1";
					FormulaData A2 = IF(DIOsc2 >= 0, 1, 0);
					A2.Name = "A2";
					FormulaData A3 = IF(DIOsc3 >= 0, 1, 0);
					A3.Name = "A3";
					FormulaData A4 = IF(DIOsc4 >= 0, 1, 0);
					A4.Name = "A4";

					FormulaData A5 = IF(DIOsc5 >= 0, 1, 0);
					A5.Name = "A5";
					FormulaData A6 = IF(DIOsc6 >= 0, 1, 0);
					A6.Name = "A6";
					FormulaData A7 = IF(DIOsc7 >= 0, 1, 0);
					A7.Name = "A7";
					FormulaData A8 = IF(DIOsc8 >= 0, 1, 0);
					A8.Name = "A8";

					FormulaData A9 = IF(DIOsc9 >= 0, 1, 0);
					A9.Name = "A9";
					FormulaData A10 = IF(DIOsc10 >= 0, 1, 0);
					A10.Name = "A10";
					FormulaData A11 = IF(DIOsc11 >= 0, 1, 0);
					A11.Name = "A11";
					FormulaData A12 = IF(DIOsc12 >= 0, 1, 0);
					A12.Name = "A12";

					FormulaData A13 = IF(DIOsc13 >= 0, 1, 0);
					A13.Name = "A13";
					FormulaData A14 = IF(DIOsc14 >= 0, 1, 0);
					A14.Name = "A14";
					FormulaData A15 = IF(DIOsc15 >= 0, 1, 0);
					A15.Name = "A15";
					FormulaData A16 = IF(DIOsc16 >= 0, 1, 0);
					A16.Name = "A16";

					FormulaData A17 = IF(DIOsc17 >= 0, 1, 0);
					A17.Name = "A17";
					FormulaData A18 = IF(DIOsc18 >= 0, 1, 0);
					A18.Name = "A18";
					FormulaData A19 = IF(DIOsc19 >= 0, 1, 0);
					A19.Name = "A19";
					FormulaData A20 = IF(DIOsc20 >= 0, 1, 0);
					A20.Name = "A20";



					// Count of oscillators at or above zero, between 0 and 20. If the 5 to 65
					// periods are non-negative and the rest negative, Total is 13.
					FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
					Total.Name = "Total";
					Total.SetAttrs("Width3,ColorBlack");

					// Five-bar mean of Total. Totals of 10, 12, 14, 12 and 12 give 12.
					FormulaData TotalA = MA(Total, 5);
					TotalA.Name = "TotalA";
					TotalA.SetAttrs("Width3,ColorRed");

					// Closeup and CloseDn split every bar exclusively: a close equal to the
					// previous close counts as up.
					FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
					Closeup.Name = "Closeup";

					FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
					CloseDn.Name = "CloseDn";
					
					// DALDARA picks one colouring rule for AA1 to AA4. A value of 1 compares Total
					// with its previous bar, and a value n from 2 to 21 tests vote A(n-1), for
					// example DALDARA 7 uses A6, the 30-period vote. Values 0, 22 and 23 leave all
					// four series NaN, so these bars take no colour here.
					FormulaData AA1 =	IF(DALDARA==1 & Total < REF(Total, 1) & Closeup, STOCK,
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
						IF(DALDARA==21 & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
					AA1.Name = "AA1";
					// In every colouring pair the up-close bar gets a white brush and the
					// down-close bar a brush matching its pen colour, so fill shows direction and
					// pen shows the vote state.
					AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

					// Mirrors AA1 with CloseDn. For any one DALDARA from 1 to 21, exactly one of AA1
					// to AA4 holds the bar, because the vote test and the close test each split
					// into two exclusive cases.
					FormulaData AA2 =	IF(DALDARA==1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
						IF(DALDARA==21 & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
					AA2.Name = "AA2";
					AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
					
					// AA3 and AA4 take the complement of the AA1/AA2 vote test. Example: DALDARA
					// 7, DIOsc6 = 3.2 gives A6 = 1. A close of 50 after 49 is Closeup, so only AA3
					// shows the bar and AA1, AA2 and AA4 are NaN.
					FormulaData AA3 =	IF(DALDARA==1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
						IF(DALDARA==21 & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
					AA3.Name = "AA3";
					AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
					
					FormulaData AA4 =	IF(DALDARA==1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
						IF(DALDARA==21 & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
					AA4.Name = "AA4";
					AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

					// DALDARA 22 splits the close against the DD pivot pair as below PLmn, at or above
					// PLmx, or between (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
					FormulaData AA5 =	IF(DALDARA==22 & CLOSE < PLmn & Closeup, STOCK, NaN);
					AA5.Name = "AA5";
					AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
					
					FormulaData AA6 =	IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
					AA6.Name = "AA6";
					AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
					
					FormulaData AA7 =	IF(DALDARA==22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
					AA7.Name = "AA7";
					AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

					FormulaData AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
					AA8.Name = "AA8";
					AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

					// Example: DD 101 and DD1 99 give PLmx 101 and PLmn 99. A close of 100 lands
					// in AA9 or AA10, a close of 101 in AA7 or AA8, and 98.5 in AA5 or AA6, with
					// Closeup or CloseDn picking which of each pair.
					FormulaData AA9 =	IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
					AA9.Name = "AA9";
					AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
						
					FormulaData AA10 =	IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
					AA10.Name = "AA10";
					AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
					
					// DALDARA 23 uses the same three-way split against the Tenkan/Kijun pair. A close
					// exactly on MnTK, below MxTK, is gold.
					FormulaData AA11 =	IF(DALDARA==23 & CLOSE < MnTK & Closeup, STOCK, NaN);
					AA11.Name = "AA11";
					AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

					FormulaData AA12 =	IF(DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK, NaN);
					AA12.Name = "AA12";
					AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

					FormulaData AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup, STOCK, NaN);
					AA13.Name = "AA13";
					AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

					FormulaData AA14 =IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK, NaN);
					AA14.Name = "AA14";
					AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

					// Example: Tenkan 105 and Kijun 102 give MnTK 102 and MxTK 105. A close of 104
					// falls in this gold pair, while 105 goes to AA13 or AA14.
					FormulaData AA15 =	IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
					AA15.Name = "AA15";
					AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

					FormulaData AA16 =	IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
					AA16.Name = "AA16";
					AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


					// Every returned series except the eight fill regions gets this same false
					// text flag.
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
					
					
					
					// Only these series leave Run. Mid, BaseLine, TR, MnTK, MxTK, MnSAB, MxSAB,
					// PLmx, PLmn, the oscillators, the votes, Total and TotalA serve only as
					// inputs.
					return new FormulaPackage(new FormulaData[] {UB4, UB3, UB2, UB1, Cen,LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, RGNSGREEN, RGNSTAN,RGNSBLUE, RGNSRED, RGNCYAN, RGNPURPLE, DD, DD1, WD, RGNSecBarGREEN, RGNSecTAN,
					AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");

				}
			
			public override string LongName
			{
				// The display name is fixed as "Clouds", and Description returns an empty string.
				get { return "Clouds"; }

			}
			
			public override string Description
			{
				get { return ""; }
			}
		}
}
