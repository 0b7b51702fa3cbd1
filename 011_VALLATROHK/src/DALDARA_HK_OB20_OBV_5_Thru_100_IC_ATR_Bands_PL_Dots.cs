/*
 * Draws a price overlay of ATR-width bands, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines
 * with shaded regions, two short typical-price averages, and price bars coloured by a selectable
 * rule. The constructor registers parameters whose names match the public fields. Run reads those
 * fields for periods and switches, derives every series from the bars of the data provider, and
 * returns the drawable ones in a single package. DALDARA picks the colouring rule. The rule
 * compares on-balance volume with twenty averages, the close with a pair of short averages, or the
 * close with the Tenkan/Kijun pair. Each rule routes a bar's STOCK value into one of sixteen bar
 * series.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_OBV_5_Thru_100_IC_ATR_Bands_PL_Dots: FormulaBase
	{
		/// <summary>
		/// Length of the typical-price average that the band centre is built from.
		/// </summary>
		public double BBN ;
		public double P1 ;
		public double P2 ;
		/// <summary>
		/// Window for the high/low midpoint of the Tenkan line.
		/// </summary>
		public double TENKANPERIOD ;
		/// <summary>
		/// Window for the Kijun midpoint. It is also the forward shift of both Senkou lines and
		/// half of the window used for SenkouB.
		/// </summary>
		public double KIJUNPERIOD ;
		/// <summary>
		/// 0 makes Chikou NaN on every bar, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT ;
		/// <summary>
		/// Colouring mode: 1 follows the OBV total, 2 to 21 follow one OBV average flag, 22 uses
		/// the DD pair, and 23 uses Tenkan/Kijun. Any other value leaves all sixteen bar series
		/// NaN.
		/// </summary>
		public double DALDARA ;
		
		/// <summary>
		/// Each parameter gets a default followed by a range, e.g. BBN defaults to 60 within 10 to
		/// 100, and DALDARA to 2 within 0 to 23.
		/// </summary>
		public DALDARA_HK_OB20_OBV_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Regular);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Regular);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Regular);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Regular);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Regular);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Regular);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Regular);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, since H, L, C, CLOSE and VOL below come from this
			// provider.
			DataProvider = DP;
			// The BBN-bar average of (H+L+C)/3 is shifted back one bar, so the current bar's own
			// price never enters the centre.
			FormulaData MI = REF(MA(((((H+L)+C)/(FormulaData)3)), BBN), 1);
			MI.Name = "MID";
			MI.SetAttrs("Width3,ColorBlue");
			// The centre is smoothed a second time over a fixed 60 bars, independent of BBN.
			FormulaData BASE = MA(MI, 60);
			BASE.Name = "Base";
			FormulaData A = (FormulaData)1*ATR(10);
			A.Name = "A";
			// The band width unit is the 60-bar average of the 10-bar ATR.
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";
			// Each band is BASE plus or minus a multiple of TR. With BASE 100 and TR 2, UB1 is
			// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB4 is 86.3.
			FormulaData UB4 = BASE+((FormulaData)6.85*TR);
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = BASE+((FormulaData)4.25*TR);
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = BASE+((FormulaData)2.618*TR);
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = BASE+((FormulaData)1.618*TR);
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			// CEN is a separate series from BASE so it can carry its own name, width and colour in
			// the output.
			FormulaData CEN = BASE.Clone();
			CEN.Name = "Cen";
			CEN.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(CEN, false);
			FormulaData LB1 = BASE-((FormulaData)1.618*TR);
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = BASE-((FormulaData)2.618*TR);
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = BASE-((FormulaData)4.25*TR);
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = BASE-((FormulaData)6.85*TR);
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. With a high of
			// 110 and a low of 90, Tenkan is 100.
			FormulaData TENKAN = ((HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/(FormulaData)2);
			TENKAN.Name = "Tenkan";
			TENKAN.SetAttrs("ColorCyan");
			FormulaData KIJUN = ((HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/(FormulaData)2);
			KIJUN.Name = "Kijun";
			KIJUN.SetAttrs("ColorMagenta");
			// The negative offset shifts the close the opposite way from the positive REF shifts
			// used for SenkouA and SenkouB.
			FormulaData CHIKOU = IF((CHIKOU_PLT==0), (FormulaData)System.Double.NaN, REF(C, (-KIJUNPERIOD)));
			CHIKOU.Name = "Chikou";
			CHIKOU.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair. They bound the cloud
			// fills and the DALDARA 23 rule.
			FormulaData MnTK = MIN(TENKAN, KIJUN);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(TENKAN, KIJUN);
			MxTK.Name = "MxTK";
			FormulaData BLTK = (TENKAN>=KIJUN);
			BLTK.Name = "BLTK";
			FormulaData BRTK = (TENKAN<KIJUN);
			BRTK.Name = "BRTK";
			// With the default 26, SenkouA on a bar is the Tenkan/Kijun mean from 26 bars earlier.
			FormulaData SenkouA = REF(((TENKAN+KIJUN)/(FormulaData)2), KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB takes the midpoint of a 2*KIJUNPERIOD range (52 bars by default), shifted by
			// KIJUNPERIOD like SenkouA.
			FormulaData SenkouB = REF(((HHV(H, ((FormulaData)2*KIJUNPERIOD))+LLV(L, ((FormulaData)2*KIJUNPERIOD)))/(FormulaData)2), KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = (SenkouA>=SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (SenkouA<SenkouB);
			BRSAB.Name = "BRSAB";
			// Shades the gap between the pair and the cloud only when both Tenkan and Kijun sit
			// above the top of the cloud. The next fill covers the case where both sit below its
			// bottom.
			FormulaData Fill_MnSAB2_MxTK = FILLRGN((MnTK>MxSAB), MnTK, MxSAB);
			Fill_MnSAB2_MxTK.SetAttrs("Brush#307FFF00");
			FormulaData Fill_MxSAB2_MnTK = FILLRGN((MxTK<MnSAB), MxTK, MnSAB);
			Fill_MxSAB2_MnTK.SetAttrs("Brush#30F4A460");
			// The two cloud fills use strict comparisons, so bars where SenkouA equals SenkouB get
			// neither shade. The Tenkan/Kijun fills below follow the same rule.
			FormulaData Fill_SenkouA_SenkouB = FILLRGN((SenkouA>SenkouB), SenkouA, SenkouB);
			Fill_SenkouA_SenkouB.SetAttrs("Brush#300000FF");
			FormulaData Fill_SenkouB_SenkouA = FILLRGN((SenkouB>SenkouA), SenkouA, SenkouB);
			Fill_SenkouB_SenkouA.SetAttrs("Brush#30FF0000");
			FormulaData Fill_TENKAN_KIJUN = FILLRGN((TENKAN>KIJUN), TENKAN, KIJUN);
			Fill_TENKAN_KIJUN.SetAttrs("Brush#3500FFFF");
			FormulaData Fill_KIJUN_TENKAN = FILLRGN((KIJUN>TENKAN), TENKAN, KIJUN);
			Fill_KIJUN_TENKAN.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(TENKAN, false);
			SETTEXTVISIBLE(KIJUN, false);
			SETTEXTVISIBLE(CHIKOU, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// DD is a 3-bar typical-price average shifted one bar, and DD1 is DD one bar further
			// back; PLmx and PLmn bound the pair for the DALDARA 22 rule.
			FormulaData DD = REF(MA(((((H+L)+C)/(FormulaData)3)), (FormulaData)3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar typical-price average shifted one bar, drawn beside DD and DD1.
			FormulaData WD = REF(MA(((((H+L)+C)/(FormulaData)3)), (FormulaData)15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Green shading marks DD above DD1, the darker fill marks DD below, and equal values
			// are left unshaded.
			FormulaData Fill_DD_DD1 = FILLRGN((DD>DD1), DD, DD1);
			Fill_DD_DD1.SetAttrs("Brush#5000FF00");
			FormulaData Fill_DD_DD1_ = FILLRGN((DD<DD1), DD, DD1);
			Fill_DD_DD1_.SetAttrs("Brush#80008000");
			// Each bar's term is +VOL on a higher close, -VOL on a lower close and 0 on an
			// unchanged close. These terms go to SUM with a length of 0 to form OBV.
			FormulaData OBV = SUM(IF((CLOSE>REF(CLOSE, 1)), VOL, IF((CLOSE<REF(CLOSE, 1)), (-VOL), (FormulaData)0)), 0);
			OBV.Name = "OBV";
			OBV.SetAttrs("Width2");
			// M1 to M20 average OBV over 5, 10, … 100 bars, so Mk uses 5*k bars.
			FormulaData M1 = MA(OBV, 5);
			M1.Name = "M1";
			FormulaData M2 = MA(OBV, 10);
			M2.Name = "M2";
			FormulaData M3 = MA(OBV, 15);
			M3.Name = "M3";
			FormulaData M4 = MA(OBV, 20);
			M4.Name = "M4";
			FormulaData M5 = MA(OBV, 25);
			M5.Name = "M5";
			FormulaData M6 = MA(OBV, 30);
			M6.Name = "M6";
			FormulaData M7 = MA(OBV, 35);
			M7.Name = "M7";
			FormulaData M8 = MA(OBV, 40);
			M8.Name = "M8";
			FormulaData M9 = MA(OBV, 45);
			M9.Name = "M9";
			FormulaData M10 = MA(OBV, 50);
			M10.Name = "M10";
			FormulaData M11 = MA(OBV, 55);
			M11.Name = "M11";
			FormulaData M12 = MA(OBV, 60);
			M12.Name = "M12";
			FormulaData M13 = MA(OBV, 65);
			M13.Name = "M13";
			FormulaData M14 = MA(OBV, 70);
			M14.Name = "M14";
			FormulaData M15 = MA(OBV, 75);
			M15.Name = "M15";
			FormulaData M16 = MA(OBV, 80);
			M16.Name = "M16";
			FormulaData M17 = MA(OBV, 85);
			M17.Name = "M17";
			FormulaData M18 = MA(OBV, 90);
			M18.Name = "M18";
			FormulaData M19 = MA(OBV, 95);
			M19.Name = "M19";
			FormulaData M20 = MA(OBV, 100);
			M20.Name = "M20";
			// Ak is 1 when OBV is at or above its 5*k-bar average and 0 otherwise. An OBV equal to
			// the average counts as 1.
			FormulaData A1 = IF((OBV>=M1), (FormulaData)1, (FormulaData)0);
			A1.Name = "A1";
			FormulaData A2 = IF((OBV>=M2), (FormulaData)1, (FormulaData)0);
			A2.Name = "A2";
			FormulaData A3 = IF((OBV>=M3), (FormulaData)1, (FormulaData)0);
			A3.Name = "A3";
			FormulaData A4 = IF((OBV>=M4), (FormulaData)1, (FormulaData)0);
			A4.Name = "A4";
			FormulaData A5 = IF((OBV>=M5), (FormulaData)1, (FormulaData)0);
			A5.Name = "A5";
			FormulaData A6 = IF((OBV>=M6), (FormulaData)1, (FormulaData)0);
			A6.Name = "A6";
			FormulaData A7 = IF((OBV>=M7), (FormulaData)1, (FormulaData)0);
			A7.Name = "A7";
			FormulaData A8 = IF((OBV>=M8), (FormulaData)1, (FormulaData)0);
			A8.Name = "A8";
			FormulaData A9 = IF((OBV>=M9), (FormulaData)1, (FormulaData)0);
			A9.Name = "A9";
			FormulaData A10 = IF((OBV>=M10), (FormulaData)1, (FormulaData)0);
			A10.Name = "A10";
			FormulaData A11 = IF((OBV>=M11), (FormulaData)1, (FormulaData)0);
			A11.Name = "A11";
			FormulaData A12 = IF((OBV>=M12), (FormulaData)1, (FormulaData)0);
			A12.Name = "A12";
			FormulaData A13 = IF((OBV>=M13), (FormulaData)1, (FormulaData)0);
			A13.Name = "A13";
			FormulaData A14 = IF((OBV>=M14), (FormulaData)1, (FormulaData)0);
			A14.Name = "A14";
			FormulaData A15 = IF((OBV>=M15), (FormulaData)1, (FormulaData)0);
			A15.Name = "A15";
			FormulaData A16 = IF((OBV>=M16), (FormulaData)1, (FormulaData)0);
			A16.Name = "A16";
			FormulaData A17 = IF((OBV>=M17), (FormulaData)1, (FormulaData)0);
			A17.Name = "A17";
			FormulaData A18 = IF((OBV>=M18), (FormulaData)1, (FormulaData)0);
			A18.Name = "A18";
			FormulaData A19 = IF((OBV>=M19), (FormulaData)1, (FormulaData)0);
			A19.Name = "A19";
			FormulaData A20 = IF((OBV>=M20), (FormulaData)1, (FormulaData)0);
			A20.Name = "A20";
			// TOTAL counts how many of the twenty averages OBV is at or above, from 0 to 20.
			// Example: above only the 5-, 10- and 15-bar averages gives 3.
			FormulaData TOTAL = (((((((((((((((((((A1+A2)+A3)+A4)+A5)+A6)+A7)+A8)+A9)+A10)+A11)+A12)+A13)+A14)+A15)+A16)+A17)+A18)+A19)+A20);
			TOTAL.Name = "Total";
			TOTAL.SetAttrs("Width3,ColorBlack");
			FormulaData TOTALA = MA(TOTAL, 5);
			TOTALA.Name = "TotalA";
			TOTALA.SetAttrs("Width3,ColorRed");
			// An unchanged close counts as up. CLOSEUP and CLOSEDN are therefore complementary,
			// and each bar lands in the hollow or the filled variant of a colour.
			FormulaData CLOSEUP = (CLOSE>=REF(CLOSE, 1));
			CLOSEUP.Name = "Closeup";
			FormulaData CLOSEDN = (CLOSE<REF(CLOSE, 1));
			CLOSEDN.Name = "CloseDn";
			// DALDARA 1 colours by the total falling against the previous bar; DALDARA 2 to 21 test A1 to
			// A20, so DALDARA n reads the flag for the average of 5*(n-1) bars, e.g. DALDARA 7 uses A6,
			// the 30-bar average. AA1 to AA4 are NaN for DALDARA 0, 22 and 23, so those values draw no
			// OBV bars.
			FormulaData AA1 = IF((DALDARA==1)&TOTAL<REF(TOTAL, 1)&CLOSEUP, STOCK, IF((DALDARA==2)&A1==0&CLOSEUP, STOCK, IF((DALDARA==3)&A2==0&CLOSEUP, STOCK, IF((DALDARA==4)&A3==0&CLOSEUP, STOCK, IF((DALDARA==5)&A4==0&CLOSEUP, STOCK, IF((DALDARA==6)&A5==0&CLOSEUP, STOCK, IF((DALDARA==7)&A6==0&CLOSEUP, STOCK, IF((DALDARA==8)&A7==0&CLOSEUP, STOCK, IF((DALDARA==9)&A8==0&CLOSEUP, STOCK, IF((DALDARA==10)&A9==0&CLOSEUP, STOCK, IF((DALDARA==11)&A10==0&CLOSEUP, STOCK, IF((DALDARA==12)&A11==0&CLOSEUP, STOCK, IF((DALDARA==13)&A12==0&CLOSEUP, STOCK, IF((DALDARA==14)&A13==0&CLOSEUP, STOCK, IF((DALDARA==15)&A14==0&CLOSEUP, STOCK, IF((DALDARA==16)&A15==0&CLOSEUP, STOCK, IF((DALDARA==17)&A16==0&CLOSEUP, STOCK, IF((DALDARA==18)&A17==0&CLOSEUP, STOCK, IF((DALDARA==19)&A18==0&CLOSEUP, STOCK, IF((DALDARA==20)&A19==0&CLOSEUP, STOCK, IF((DALDARA==21)&A20==0&CLOSEUP, STOCK, (FormulaData)System.Double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// C# binds < and == tighter than &, so each branch is a conjunction of the mode test,
			// the OBV test and the close direction.
			FormulaData AA2 = IF((DALDARA==1)&TOTAL<REF(TOTAL, 1)&CLOSEDN, STOCK, IF((DALDARA==2)&A1==0&CLOSEDN, STOCK, IF((DALDARA==3)&A2==0&CLOSEDN, STOCK, IF((DALDARA==4)&A3==0&CLOSEDN, STOCK, IF((DALDARA==5)&A4==0&CLOSEDN, STOCK, IF((DALDARA==6)&A5==0&CLOSEDN, STOCK, IF((DALDARA==7)&A6==0&CLOSEDN, STOCK, IF((DALDARA==8)&A7==0&CLOSEDN, STOCK, IF((DALDARA==9)&A8==0&CLOSEDN, STOCK, IF((DALDARA==10)&A9==0&CLOSEDN, STOCK, IF((DALDARA==11)&A10==0&CLOSEDN, STOCK, IF((DALDARA==12)&A11==0&CLOSEDN, STOCK, IF((DALDARA==13)&A12==0&CLOSEDN, STOCK, IF((DALDARA==14)&A13==0&CLOSEDN, STOCK, IF((DALDARA==15)&A14==0&CLOSEDN, STOCK, IF((DALDARA==16)&A15==0&CLOSEDN, STOCK, IF((DALDARA==17)&A16==0&CLOSEDN, STOCK, IF((DALDARA==18)&A17==0&CLOSEDN, STOCK, IF((DALDARA==19)&A18==0&CLOSEDN, STOCK, IF((DALDARA==20)&A19==0&CLOSEDN, STOCK, IF((DALDARA==21)&A20==0&CLOSEDN, STOCK, (FormulaData)System.Double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 and AA4 take the complement of the tests in AA1 and AA2: TOTAL not falling, or
			// Ak equal to 1. So in modes 1 to 21 a bar with defined values falls in exactly one of
			// AA1 to AA4.
			FormulaData AA3 = IF((DALDARA==1)&TOTAL>=REF(TOTAL, 1)&CLOSEUP, STOCK, IF((DALDARA==2)&A1==1&CLOSEUP, STOCK, IF((DALDARA==3)&A2==1&CLOSEUP, STOCK, IF((DALDARA==4)&A3==1&CLOSEUP, STOCK, IF((DALDARA==5)&A4==1&CLOSEUP, STOCK, IF((DALDARA==6)&A5==1&CLOSEUP, STOCK, IF((DALDARA==7)&A6==1&CLOSEUP, STOCK, IF((DALDARA==8)&A7==1&CLOSEUP, STOCK, IF((DALDARA==9)&A8==1&CLOSEUP, STOCK, IF((DALDARA==10)&A9==1&CLOSEUP, STOCK, IF((DALDARA==11)&A10==1&CLOSEUP, STOCK, IF((DALDARA==12)&A11==1&CLOSEUP, STOCK, IF((DALDARA==13)&A12==1&CLOSEUP, STOCK, IF((DALDARA==14)&A13==1&CLOSEUP, STOCK, IF((DALDARA==15)&A14==1&CLOSEUP, STOCK, IF((DALDARA==16)&A15==1&CLOSEUP, STOCK, IF((DALDARA==17)&A16==1&CLOSEUP, STOCK, IF((DALDARA==18)&A17==1&CLOSEUP, STOCK, IF((DALDARA==19)&A18==1&CLOSEUP, STOCK, IF((DALDARA==20)&A19==1&CLOSEUP, STOCK, IF((DALDARA==21)&A20==1&CLOSEUP, STOCK, (FormulaData)System.Double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF((DALDARA==1)&TOTAL>=REF(TOTAL, 1)&CLOSEDN, STOCK, IF((DALDARA==2)&A1==1&CLOSEDN, STOCK, IF((DALDARA==3)&A2==1&CLOSEDN, STOCK, IF((DALDARA==4)&A3==1&CLOSEDN, STOCK, IF((DALDARA==5)&A4==1&CLOSEDN, STOCK, IF((DALDARA==6)&A5==1&CLOSEDN, STOCK, IF((DALDARA==7)&A6==1&CLOSEDN, STOCK, IF((DALDARA==8)&A7==1&CLOSEDN, STOCK, IF((DALDARA==9)&A8==1&CLOSEDN, STOCK, IF((DALDARA==10)&A9==1&CLOSEDN, STOCK, IF((DALDARA==11)&A10==1&CLOSEDN, STOCK, IF((DALDARA==12)&A11==1&CLOSEDN, STOCK, IF((DALDARA==13)&A12==1&CLOSEDN, STOCK, IF((DALDARA==14)&A13==1&CLOSEDN, STOCK, IF((DALDARA==15)&A14==1&CLOSEDN, STOCK, IF((DALDARA==16)&A15==1&CLOSEDN, STOCK, IF((DALDARA==17)&A16==1&CLOSEDN, STOCK, IF((DALDARA==18)&A17==1&CLOSEDN, STOCK, IF((DALDARA==19)&A18==1&CLOSEDN, STOCK, IF((DALDARA==20)&A19==1&CLOSEDN, STOCK, IF((DALDARA==21)&A20==1&CLOSEDN, STOCK, (FormulaData)System.Double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// In mode 22 the close is red below PLmn, blue at or above PLmx, and gold in between.
			// With DD 10 and DD1 12, closes of 9.5, 11 and 12 give red, gold and blue.
			FormulaData AA5 = IF((DALDARA==22)&CLOSE<PLmn&CLOSEUP, STOCK, (FormulaData)System.Double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF((DALDARA==22)&CLOSE<PLmn&CLOSEDN, STOCK, (FormulaData)System.Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF((DALDARA==22)&CLOSE>=PLmx&CLOSEUP, STOCK, (FormulaData)System.Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF((DALDARA==22)&CLOSE>=PLmx&CLOSEDN, STOCK, (FormulaData)System.Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close equal to PLmn is gold when PLmn is below PLmx. When DD equals DD1, PLmn and
			// PLmx are the same, so a close at that value falls under AA7 or AA8 rather than
			// here.
			FormulaData AA9 = IF((DALDARA==22)&CLOSE>=PLmn&CLOSE<PLmx&CLOSEUP, STOCK, (FormulaData)System.Double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF((DALDARA==22)&CLOSE>=PLmn&CLOSE<PLmx&CLOSEDN, STOCK, (FormulaData)System.Double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats the three-way split against MnTK and MxTK. When Tenkan equals Kijun
			// the gold range is empty, so every bar is red or blue.
			FormulaData AA11 = IF((DALDARA==23)&CLOSE<MnTK&CLOSEUP, STOCK, (FormulaData)System.Double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF((DALDARA==23)&CLOSE<MnTK&CLOSEDN, STOCK, (FormulaData)System.Double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF((DALDARA==23)&CLOSE>=MxTK&CLOSEUP, STOCK, (FormulaData)System.Double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF((DALDARA==23)&CLOSE>=MxTK&CLOSEDN, STOCK, (FormulaData)System.Double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF((DALDARA==23)&CLOSE>=MnTK&CLOSE<MxTK&CLOSEUP, STOCK, (FormulaData)System.Double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF((DALDARA==23)&CLOSE>=MnTK&CLOSE<MxTK&CLOSEDN, STOCK, (FormulaData)System.Double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Value labels are hidden for all bar series, as they are for the lines and bands
			// above.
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
			// Only the series listed here are returned. MI, BASE, TR, OBV, its averages and flags,
			// and TOTAL serve as inputs to the bands and colouring rules.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,CEN,LB1,LB2,LB3,LB4,TENKAN,KIJUN,CHIKOU,SenkouA,SenkouB,Fill_MnSAB2_MxTK,Fill_MxSAB2_MnTK,Fill_SenkouA_SenkouB,Fill_SenkouB_SenkouA,Fill_TENKAN_KIJUN,Fill_KIJUN_TENKAN,DD,DD1,WD,Fill_DD_DD1,Fill_DD_DD1_,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}
		
		/// <summary>
		/// The display name returned here is "Clouds", not the class name.
		/// </summary>
		public override string LongName {
			get{
				return "Clouds";
			}
		}
		
		public override string Description {
			get{
				return "";
			}
		}
	}
}
