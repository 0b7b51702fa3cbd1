/*
 * Builds one chart overlay from the data provider: a MID line with two pairs of lines set P1 and
 * P2 times STDP(CLOSE, BBN) away from it, Tenkan, Kijun, Chikou and two Senkou lines with shaded
 * fills, a short DD/DD1 pair with WD, and sets of coloured bars. Run builds everything in one
 * method, and each later group reuses earlier series. The fills reuse Tenkan, Kijun and the Senkou
 * lines. The bar colouring reuses MnTK, MxTK, PLmn and PLmx, and a score Total built from
 * thirty-five BUTTERWORTHFILTER_2POLE series. The DALDARA setting chooses which colouring rule can
 * produce bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{        
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_X4_BMA_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
		/// <summary>
		/// Run reads these seven fields as its settings, and the constructor's AddParam calls give
		/// each its default and range, for example BBN 60 within 10 to 100.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Only 0 versus any other value matters here, because Run only compares it with 0 to
		/// decide whether Chikou gets values.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run compares this with the whole numbers 1 to 23, so a fractional value matches none of
		/// them and no coloured bars are drawn.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_BMA_Minus_X4_BMA_4_Thru_80_IC_BB60_PL_Dots()
		{
			// Each AddParam gives the name, default, minimum and maximum; DALDARA's range of 0 to 23
			// covers all the modes, and 0 draws no coloured bars.
			AddParam("BBN","60","10","100","",FormulaParamType.UNDEFINED);
			// P1 and P2 scale the same STDP(CLOSE, BBN) term, so at the defaults 1 and 2, HL2 and
			// LL2 sit twice as far from MID as HL and LL. The two ranges overlap from 1.8 to 3, so
			// P2 can be set below P1.
			AddParam("P1","1",".8","3","",FormulaParamType.UNDEFINED);
			AddParam("P2","2","1.8","4","",FormulaParamType.UNDEFINED);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.UNDEFINED);
			// KijunPeriod also sets the REF offset of both Senkou lines and the Chikou offset, and
			// twice its value is the SenkouB window, which is 52 bars at the default 26.
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.UNDEFINED);
			// Chikou_Plt acts as a 0 or 1 switch: at the default 0, every bar of Chikou is NaN.
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.UNDEFINED);
			AddParam("DALDARA","2","0","23","",FormulaParamType.UNDEFINED);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// MID passes (H+L+C)/3 through MA with BBN and then through REF with 1. DD and WD
			// below use the same chain with 3 and 15 in place of BBN.
			FormulaData MID = REF(MA(((H+L+C)/3), BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// All four band lines share the term STDP(CLOSE, BBN), which is taken on CLOSE rather
			// than on the (H+L+C)/3 used for MID. With MID at 100, the term at 2 and the defaults,
			// HL is 102, LL is 98, HL2 is 104 and LL2 is 96.
			FormulaData HL = MID + P1 * (STDP(CLOSE, BBN));
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - P1 * (STDP(CLOSE, BBN));
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + P2 * (STDP(CLOSE, BBN));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - P2 * (STDP(CLOSE, BBN));
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Tenkan and Kijun each take the midpoint of HHV of H and LLV of L over their own
			// period, which is 9 and 26 bars by default.
			FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2);
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2);
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT at 0, every bar is NaN. Otherwise the series is REF of C with the
			// negative offset -KIJUNPERIOD, which is -26 by default and opposite in sign to the
			// Senkou offsets.
			FormulaData Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C, - KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK hold the lower and the upper of Tenkan and Kijun on each bar, so the
			// pair forms a band used by fills AA1 and AA2 and by mode 23. For Tenkan 105 and Kijun
			// 102, MnTK is 102 and MxTK is 105.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = Tenkan >= Kijun ;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";

			// SenkouA averages Tenkan and Kijun before the KIJUNPERIOD offset. SenkouB takes its
			// own HHV/LLV midpoint over twice that window, then applies the same offset.
			FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD); 
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2,  KIJUNPERIOD); 
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			// MnSAB and MxSAB order the two Senkou lines per bar, in the same way as MnTK and
			// MxTK, for the AA1 and AA2 tests.
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";

		  // The AA1 condition holds only where even the lower of Tenkan and Kijun is above the
		  // higher Senkou line, and AA2 is the mirror case. Bars where the Tenkan/Kijun pair
		  // overlaps the Senkou pair meet neither condition.
		  FormulaData AA1 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
		  AA1.SetAttrs("Brush#307FFF00");
		  FormulaData AA2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
		  AA2.SetAttrs("Brush#30F4A460");
		  // AA3 and AA4 pass their bounds in the same order and differ only in their condition, so
		  // where SenkouA equals SenkouB neither holds. AA5 and AA6 split Tenkan and Kijun the
		  // same way.
		  FormulaData AA3 = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
		  AA3.SetAttrs("Brush#300000FF");
		  FormulaData AA4 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
		  AA4.SetAttrs("Brush#30FF0000");
		  FormulaData AA5 = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
		  AA5.SetAttrs("Brush#3500FFFF");
		  FormulaData AA6 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
		  AA6.SetAttrs("Brush#30FF00FF");	 

			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);

			// DD uses the same MA and REF chain as MID, with 3 in place of BBN. WD uses the same
			// chain with 15.
			FormulaData DD = REF(MA(((H+L+C)/3),3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA(((H+L+C)/3),15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn order DD and DD1 per bar, giving mode 22 a band as MnTK and MxTK give
			// mode 23. When DD equals DD1, the band has zero width.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// The two conditions use strict comparisons, so bars where DD equals DD1 satisfy
			// neither AA7 nor AA8.
			FormulaData AA7 = FILLRGN(DD>DD1,DD,DD1);
			AA7.SetAttrs("Brush#5000FF00");
			FormulaData AA8 = FILLRGN(DD<DD1,DD,DD1);
			AA8.SetAttrs("Brush#80008000");

		  // All thirty-five filters run on (OPEN+CLOSE)/2. The second argument rises by 4 from 4
		  // to 80 for B1 to B20, then by 16 from 96 to 320 for B21 to B35.
		  FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 4);
		  B1.Name = "B1";
		  FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 8);
		  B2.Name = "B2";
		  FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 12);
		  B3.Name = "B3";
		  FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 16);
		  B4.Name = "B4";
		  FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 20);
		  B5.Name = "B5";
		  FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 24);
		  B6.Name = "B6";
		  FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 28);
		  B7.Name = "B7";
		  FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 32);
		  B8.Name = "B8";
		  FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 36);
		  B9.Name = "B9";
		  FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 40);
		  B10.Name = "B10";
		  FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 44);
		  B11.Name = "B11";
		  FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 48);
		  B12.Name = "B12";
		  FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 52);
		  B13.Name = "B13";
		  FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 56);
		  B14.Name = "B14";
		  FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 60);
		  B15.Name = "B15";
		  FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 64);
		  B16.Name = "B16";
		  FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 68);
		  B17.Name = "B17";
		  FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 72);
		  B18.Name = "B18";
		  FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 76);
		  B19.Name = "B19";
		  FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 80);
		  B20.Name = "B20";
		  FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 96);
		  B21.Name = "B21";
		  FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 112);
		  B22.Name = "B22";
		  FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 128);
		  B23.Name = "B23";
		  FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 144);
		  B24.Name = "B24";
		  FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 160);
		  B25.Name = "B25";
		  FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 176);
		  B26.Name = "B26";
		  FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 192);
		  B27.Name = "B27";
		  FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 208);
		  B28.Name = "B28";
		  FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 224);
		  B29.Name = "B29";
		  FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 240);
		  B30.Name = "B30";
		  FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 256);
		  B31.Name = "B31";
		  FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 272);
		  B32.Name = "B32";
		  FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 288);
		  B33.Name = "B33";
		  FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 304);
		  B34.Name = "B34";
		  FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 320);
		  B35.Name = "B35";
		  // Each A compares one filter with a filter whose argument is four times larger. A1 to A5
		  // pair B1 to B5 with B4, B8, B12, B16 and B20, for example 4 with 16 and 20 with 80. A6
		  // to A20 pair Bn with B(n+15), for example 24 with 96 and 80 with 320. An A is 1 only
		  // when the shorter one is strictly higher, so equal values score 0.
		  FormulaData A1 = IF(B1 - B4 > 0, 1, 0);
		  A1.Name = "A1";
		  FormulaData A2 = IF(B2 - B8 > 0, 1, 0);
		  A2.Name = "A2";
		  FormulaData A3 = IF(B3 - B12 > 0, 1, 0);
		  A3.Name = "A3";
		  FormulaData A4 = IF(B4 - B16 > 0, 1, 0);
		  A4.Name = "A4";
		  FormulaData A5 = IF(B5 - B20 > 0, 1, 0);
		  A5.Name = "A5";
		  FormulaData A6 = IF(B6 - B21 > 0, 1, 0);
		  A6.Name = "A6";
		  FormulaData A7 = IF(B7 - B22 > 0, 1, 0);
		  A7.Name = "A7";
		  FormulaData A8 = IF(B8 - B23 > 0, 1, 0);
		  A8.Name = "A8";
		  FormulaData A9 = IF(B9 - B24 > 0, 1, 0);
		  A9.Name = "A9";
		  FormulaData A10 = IF(B10 - B25 > 0, 1, 0);
		  A10.Name = "A10";
		  FormulaData A11 = IF(B11 - B26 > 0, 1, 0);
		  A11.Name = "A11";
		  FormulaData A12 = IF(B12 - B27 > 0, 1, 0);
		  A12.Name = "A12";
		  FormulaData A13 = IF(B13 - B28 > 0, 1, 0);
		  A13.Name = "A13";
		  FormulaData A14 = IF(B14 - B29 > 0, 1, 0);
		  A14.Name = "A14";
		  FormulaData A15 = IF(B15 - B30 > 0, 1, 0);
		  A15.Name = "A15";
		  FormulaData A16 = IF(B16 - B31 > 0, 1, 0);
		  A16.Name = "A16";
		  FormulaData A17 = IF(B17 - B32 > 0, 1, 0);
		  A17.Name = "A17";
		  FormulaData A18 = IF(B18 - B33 > 0, 1, 0);
		  A18.Name = "A18";
		  FormulaData A19 = IF(B19 - B34 > 0, 1, 0);
		  A19.Name = "A19";
		  FormulaData A20 = IF(B20 - B35 > 0, 1, 0);
		  A20.Name = "A20";
		  // Total counts how many of the twenty A values are 1, so it runs from 0 to 20. For
		  // example, with A1 to A13 at 1 and the rest at 0, Total is 13.
		  FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
		  Total.Name = "Total";
		  Total.SetAttrs("Width3,ColorBlack");

			// Closeup uses >=, so an unchanged close counts as up, and CloseDn is the opposite
			// test. Every colour rule below is split into an up series and a down series by these
			// two.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
		  // DALDARA picks one colouring mode: 1 compares Total with its previous bar, 2 to 21 read A1
		  // to A20 (mode n reads A(n-1)), 22 uses the DD pivot band and 23 the Tenkan/Kijun band.
		  // Only the branch whose DALDARA test matches can yield STOCK, so other modes leave this
		  // series NaN and draw nothing here.
		  FormulaData AA11 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
		  // The display names run from AA1 to AA16 and do not match the local variable names AA11
		  // to AA26, while the fill series AA1 to AA6 above get no Name at all.
		  AA11.Name = "AA1";
		  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		  FormulaData AA12 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
		  AA12.Name = "AA2";
		  AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		  // AA13 and AA14 repeat the chains of AA11 and AA12 with the opposite tests, Total >=
		  // REF(Total, 1) and A equal to 1. For modes 1 to 21, each bar therefore meets the
		  // condition of at most one of these four series.
		  FormulaData AA13 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
		  AA13.Name = "AA3";
		  AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		  FormulaData AA14 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
		  AA14.Name = "AA4";
		  AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		  // Mode 22 splits CLOSE into three zones against PLmn and PLmx: below PLmn, at or above
		  // PLmx, and in between. With PLmn 100 and PLmx 102, a close of 101 falls in the
		  // AA19/AA20 pair and a close of 102 in AA17/AA18. When PLmn equals PLmx, the middle zone
		  // is empty.
		  FormulaData AA15 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
		  AA15.Name = "AA5";
		  AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		  FormulaData AA16 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
		  AA16.Name = "AA6";
		  AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		  FormulaData AA17 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
		  AA17.Name = "AA7";
		  AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		  FormulaData AA18 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
		  AA18.Name = "AA8";
		  AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		  FormulaData AA19 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
		  AA19.Name = "AA9";
		  AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		  FormulaData AA20 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
		  AA20.Name = "AA10";
		  AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		  // Mode 23 uses the same three zones with MnTK and MxTK in place of PLmn and PLmx, and
		  // gives each zone the same colour attributes as mode 22.
		  FormulaData AA21 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
		  AA21.Name = "AA11";
		  AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		  FormulaData AA22 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
		  AA22.Name = "AA12";
		  AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		  FormulaData AA23 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
		  AA23.Name = "AA13";
		  AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		  FormulaData AA24 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
		  AA24.Name = "AA14";
		  AA24.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		  FormulaData AA25 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
		  AA25.Name = "AA15";
		  AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		  FormulaData AA26 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
		  AA26.Name = "AA16";
		  AA26.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		  SETTEXTVISIBLE(AA11, false);
		  SETTEXTVISIBLE(AA12, false);
		  SETTEXTVISIBLE(AA13, false);
		  SETTEXTVISIBLE(AA14, false);
		  SETTEXTVISIBLE(AA15, false);
		  SETTEXTVISIBLE(AA16, false);
		  SETTEXTVISIBLE(AA17, false);
		  SETTEXTVISIBLE(AA18, false);
		  SETTEXTVISIBLE(AA19, false);
		  SETTEXTVISIBLE(AA20, false);
		  SETTEXTVISIBLE(AA21, false);
		  SETTEXTVISIBLE(AA22, false);
		  SETTEXTVISIBLE(AA23, false);
		  SETTEXTVISIBLE(AA24, false);
		  SETTEXTVISIBLE(AA25, false);
		  SETTEXTVISIBLE(AA26, false);

			// Only the series listed in this package are returned. Helper series such as MnTK,
			// MxTK, PLmn, PLmx, the B and A series and Total are computed but left out of it.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, AA1, AA2, AA3, AA4, AA5, AA6, DD, DD1, WD, AA7, AA8, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26 }, "");
		}

		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
    }
}
