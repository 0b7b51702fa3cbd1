/*
 * Builds a chart overlay of lagged typical-price bands, Ichimoku-style Tenkan/Kijun/Senkou lines
 * with filled clouds, a short pivot band, and recoloured price bars, all returned as one
 * FormulaPackage from Run. The constructor registers seven parameters, and Run reads their values
 * from the public fields. Run then builds its series in order: bands, cloud lines and fills, pivot
 * lines and fills, thirty Butterworth filters reduced to twenty 0/1 comparisons, and finally
 * sixteen bar masks. The DALDARA value decides which masks can paint: 1 to 21 use the filter
 * comparisons, 22 uses the pivot band and 23 uses the Tenkan/Kijun band.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator class. The constructor declares the parameters, and Run turns the provider's bars
	/// into the returned series.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length for both the middle line's moving average and the standard deviation
		/// behind the four band lines.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Band multipliers. With MID1 at 100 and STDP at 2, P1 = 1 gives HL/LL of 102/98, and P2 =
		/// 2 gives HL2/LL2 of 104/96.
		/// </summary>
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou is drawn only when this is non-zero; at 0 the Chikou series is all NaN.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects which bar masks can paint: 1 to 21 use the filter comparisons, 22 the pivot
		/// band, 23 the Tenkan/Kijun band.
		/// </summary>
		public double DALDARA;
		
		public DALDARA_HK_OB20_BMA_Divide_BMA_4_Thru_80_IC_BB60_PL_Dots()
		{
			// Min and max bounds are given to the host's parameter UI; DALDARA 0 is accepted there and
			// paints no bars.
			AddParam("BBN","60","10","100","", FormulaParamType.REGULAR);
			// Defaults and ranges keep P2 above P1 (1 against 2), so HL2/LL2 normally sit outside
			// HL/LL, but nothing here enforces that.
			AddParam("P1","1",".8","3","", FormulaParamType.REGULAR);
			AddParam("P2","2","1.8","4","", FormulaParamType.REGULAR);
			AddParam("TenkanPeriod","9","0","100","", FormulaParamType.REGULAR);
			AddParam("KijunPeriod","26","0","100","", FormulaParamType.REGULAR);
			// Used as an on/off switch: Run only tests it against 0.
			AddParam("Chikou_Plt","0","0","1","", FormulaParamType.REGULAR);
			AddParam("DALDARA","2","0","23","", FormulaParamType.REGULAR);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, ahead of every series expression that follows in Run.
			DataProvider = DP;
			
			
			
			// Typical price (H+L+C)/3 averaged over BBN bars, then REF 1 takes the previous bar's
			// average. The deviation terms added below come from the current bar's window, not the
			// lagged one.
			FormulaData MID1 =
				REF(MA((H + L + C) / 3, BBN), 1); MID1.Name = "MID";
			MID1.SetAttrs("Width3,ColorBlue");
			FormulaData HL =
				MID1 + P1 * STDP(CLOSE ,BBN); HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL =
				MID1 - P1 * STDP(CLOSE,BBN); LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 =
				MID1 + P2 * STDP(CLOSE,BBN); HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 =
				MID1 - P2 * STDP(CLOSE,BBN); LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			
			
			// Hides the value text for the band lines; the lines themselves are still returned and
			// drawn.
			SETTEXTVISIBLE(MID1,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);	
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);		
			
			
			
			//################### Cloud ##########
			
			FormulaData Tenkan =
				(HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun =
				(HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			FormulaData Chikou =
				IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun. These feed the green/red cloud fills and
			// the mode-23 bands. For example, Tenkan 105 and Kijun 103 give MinTK 103 and MaxTK
			// 105.
			FormulaData MinTK =
				MIN(Tenkan,Kijun); MinTK.Name="MnTK";
			FormulaData MaxTK =
				MAX(Tenkan,Kijun); MaxTK.Name="MxTK";
			(Tenkan >= Kijun).Name="BLTK";
			(Tenkan < Kijun).Name="BRTK";
			
			
			// Average of Tenkan and Kijun, taken as it stood KIJUNPERIOD bars earlier.
			FormulaData SenkouA =
				REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB =
				REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MinSAB =
				MIN(SenkouA,SenkouB); MinSAB.Name="MnSAB";
			FormulaData MaxSAB =
				MAX(SenkouA,SenkouB); MaxSAB.Name="MxSAB";
			(SenkouA >= SenkouB).Name="BLSAB";
			(SenkouA < SenkouB).Name="BRSAB";	
		
				
			// Fills only where the whole Tenkan/Kijun pair lies above both Senkou lines. RedCloud
			// below is the mirror case, for the pair lying wholly below. Overlapping pairs get
			// neither fill.
			FormulaData GreenCloud =
				FILLRGN(MinTK > MaxSAB,MinTK, MaxSAB); GreenCloud.SetAttrs("Brush#307FFF00");
			FormulaData RedCloud =
				FILLRGN(MaxTK < MinSAB,MaxTK, MinSAB); RedCloud.SetAttrs("Brush#30F4A460");
			// Fills between the Senkou lines by which one is higher. Both tests are strict, so
			// bars where SenkouA equals SenkouB get neither colour. The Tenkan/Kijun fills that
			// follow work the same way.
			FormulaData BlueCloud =
				FILLRGN(SenkouA > SenkouB,SenkouA, SenkouB); BlueCloud.SetAttrs("Brush#300000FF");
			FormulaData RedCloud2 =
				FILLRGN(SenkouB > SenkouA,SenkouA, SenkouB); RedCloud2.SetAttrs("Brush#30FF0000");		
			FormulaData CTCloud =
				FILLRGN(Tenkan > Kijun,Tenkan, Kijun); CTCloud.SetAttrs("Brush#3500FFFF");
			FormulaData CKCloud =
				FILLRGN(Kijun > Tenkan,Tenkan, Kijun); CKCloud.SetAttrs("Brush#30FF00FF");
						
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);	
			SETTEXTVISIBLE(Chikou,false);	
			SETTEXTVISIBLE(SenkouA,false);	
			SETTEXTVISIBLE(SenkouB,false);		
						
			
			//########## Pivot Line		
			FormulaData DD11 =
				REF(MA((H+L+C)/3,3),1); DD11.Name="DD";
			DD11.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD12 =
				REF(DD11,1); DD12.Name="DD1";
			DD12.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar typical-price average from the previous bar, drawn as a line only; no mask
			// or fill uses it.
			FormulaData WD =
				REF(MA((H+L+C)/3,15),1); WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// Upper and lower edges of the DD/DD1 pair, used only by the mode-22 masks. For
			// example, DD 101 and DD1 100 give PLmx 101 and PLmn 100.
			FormulaData PLmx =
				MAX(DD11,DD12); PLmx.Name="PLmx";
			FormulaData PLmn =
				MIN(DD11,DD12); PLmn.Name="PLmn";
			
			
			
			SETTEXTVISIBLE(DD11,false);
			SETTEXTVISIBLE(DD12,false);
			SETTEXTVISIBLE(WD,false);		
			
			FormulaData PLTLine =
				FILLRGN(DD11 > DD12 ,DD11 ,DD12); PLTLine.SetAttrs("Brush#5000FF00");
			FormulaData PLTLine2 =
				FILLRGN(DD11 < DD12 ,DD11 ,DD12); PLTLine2.SetAttrs("Brush#80008000");
			
			// Each filter smooths the open/close midpoint. B1 to B20 step the length by 4 from 4
			// to 80, and B21 to B30 step by 8 from 88 to 160.
			FormulaData B1= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4); B1.Name="B1";
			FormulaData B2= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); B2.Name="B2";
			FormulaData B3= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); B3.Name="B3";
			FormulaData B4= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16); B4.Name="B4";
			FormulaData B5= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); B5.Name="B5";
			FormulaData B6= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); B6.Name="B6";
			FormulaData B7= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28); B7.Name="B7";
			FormulaData B8= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32); B8.Name="B8";
			FormulaData B9= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); B9.Name="B9";
			FormulaData B10= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); B10.Name="B10";
			FormulaData B11= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44); B11.Name="B11";
			FormulaData B12= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); B12.Name="B12";
			FormulaData B13= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52); B13.Name="B13";
			FormulaData B14= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56); B14.Name="B14";
			FormulaData B15= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B15.Name="B15";
			FormulaData B16= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64); B16.Name="B16";
			FormulaData B17= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68); B17.Name="B17";
			FormulaData B18= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72); B18.Name="B18";
			FormulaData B19= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76); B19.Name="B19";
			FormulaData B20= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80); B20.Name="B20";
			FormulaData B21= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 88); B21.Name="B21";
			FormulaData B22= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96); B22.Name="B22";
			FormulaData B23= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 104); B23.Name="B23";
			FormulaData B24= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 112); B24.Name="B24";
			FormulaData B25= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120); B25.Name="B25";
			FormulaData B26= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 128); B26.Name="B26";
			FormulaData B27= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 136); B27.Name="B27";
			FormulaData B28= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144); B28.Name="B28";
			FormulaData B29= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 152); B29.Name="B29";
			FormulaData B30= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160); B30.Name="B30";
						
			// Each A(n) compares B(n) with B(2n), a filter of twice the length. A1 compares 4 with
			// 8, A10 compares 40 with 80, and A20 compares 80 with 160. A ratio exactly equal to 1
			// gives 0.
			FormulaData A1= IF(B1 / B2 > 1, 1, 0); A1.Name="A1";
			FormulaData A2= IF(B2 / B4 > 1, 1, 0); A2.Name="A2";
			FormulaData A3= IF(B3 / B6 > 1, 1, 0); A3.Name="A3";
			FormulaData A4= IF(B4 / B8 > 1, 1, 0); A4.Name="A4";
			FormulaData A5= IF(B5 / B10 > 1, 1, 0); A5.Name="A5";
			FormulaData A6= IF(B6 / B12 > 1, 1, 0); A6.Name="A6";
			FormulaData A7= IF(B7 / B14 > 1, 1, 0); A7.Name="A7";
			FormulaData A8= IF(B8 / B16 > 1, 1, 0); A8.Name="A8";
			FormulaData A9= IF(B9 / B18 > 1, 1, 0); A9.Name="A9";
			FormulaData A10= IF(B10 / B20 > 1, 1, 0); A10.Name="A10";
			FormulaData A11= IF(B11 / B21 > 1, 1, 0); A11.Name="A11";
			FormulaData A12= IF(B12 / B22 > 1, 1, 0); A12.Name="A12";
			FormulaData A13= IF(B13 / B23 > 1, 1, 0); A13.Name="A13";
			FormulaData A14= IF(B14 / B24 > 1, 1, 0); A14.Name="A14";
			FormulaData A15= IF(B15 / B25 > 1, 1, 0); A15.Name="A15";
			FormulaData A16= IF(B16 / B26 > 1, 1, 0); A16.Name="A16";
			FormulaData A17= IF(B17 / B27 > 1, 1, 0); A17.Name="A17";
			FormulaData A18= IF(B18 / B28 > 1, 1, 0); A18.Name="A18";
			FormulaData A19= IF(B19 / B29 > 1, 1, 0); A19.Name="A19";
			FormulaData A20= IF(B20 / B30 > 1, 1, 0); A20.Name="A20";
			
			// Counts the rising pairs, 0 to 20; DALDARA 1 colours by whether this count fell from the
			// previous bar.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total";
			
			// Total is styled here but is not in the returned package; it only feeds the DALDARA 1
			// test.
			Total.SetAttrs("Width3,ColorBlack");
			
			
			
			//### DALDARA
			FormulaData Closeup =
				CLOSE >= REF(CLOSE,1); Closeup.Name="Closeup";
			FormulaData CloseDn =
				CLOSE < REF(CLOSE,1); CloseDn.Name="CloseDn";
			
			// Modes 1 to 21 only: the first matching branch wins and every other DALDARA value yields
			// NaN, so this series paints nothing. DALDARA 1 compares Total with the previous bar; DALDARA
			// n from 2 to 21 tests A(n-1), e.g. DALDARA 2 uses A1 (B1 over B2). Closeup and CloseDn
			// are complementary, so with AA2 each bar gets exactly one of the two.
			FormulaData SMASK_11 =
				IF(DALDARA == 1 & Total < REF(Total,1) & Closeup , STOCK , IF(DALDARA == 2 & A1 == 0 & Closeup , STOCK , IF(DALDARA == 3 & A2 == 0 & Closeup , STOCK , IF(DALDARA == 4 & A3 == 0 & Closeup , STOCK , IF(DALDARA == 5 & A4 == 0 & Closeup , STOCK , IF(DALDARA == 6 & A5 == 0 & Closeup , STOCK , IF(DALDARA == 7 & A6 == 0 & Closeup , STOCK , IF(DALDARA == 8 & A7 == 0 & Closeup , STOCK , IF(DALDARA == 9 & A8 == 0 & Closeup , STOCK , IF(DALDARA == 10 & A9 == 0 & Closeup , STOCK , IF(DALDARA == 11 & A10 == 0 & Closeup , STOCK , IF(DALDARA == 12 & A11 == 0 & Closeup , STOCK , IF(DALDARA == 13 & A12 == 0 & Closeup , STOCK , IF(DALDARA == 14 & A13 == 0 & Closeup , STOCK , IF(DALDARA == 15 & A14 == 0 & Closeup , STOCK , IF(DALDARA == 16 & A15 == 0 & Closeup , STOCK , IF(DALDARA == 17 & A16 == 0 & Closeup , STOCK , IF(DALDARA == 18 & A17 == 0 & Closeup , STOCK , IF(DALDARA == 19 & A18 == 0 & Closeup , STOCK , IF(DALDARA == 20 & A19 == 0 & Closeup , STOCK , IF(DALDARA == 21 & A20 == 0 & Closeup , STOCK , NaN))))))))))))))))))))); SMASK_11.Name="AA1";
			// AA1 and AA2 paint when the chosen test fails (A = 0, or Total fell). AA3 and AA4
			// paint when it holds. The white brush marks up-closes and the coloured brush marks
			// down-closes.
			SMASK_11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData SMASK_12 =
				IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn , STOCK , IF(DALDARA == 2 & A1 == 0 & CloseDn , STOCK , IF(DALDARA == 3 & A2 == 0 & CloseDn , STOCK , IF(DALDARA == 4 & A3 == 0 & CloseDn , STOCK , IF(DALDARA == 5 & A4 == 0 & CloseDn , STOCK , IF(DALDARA == 6 & A5 == 0 & CloseDn , STOCK , IF(DALDARA == 7 & A6 == 0 & CloseDn , STOCK , IF(DALDARA == 8 & A7 == 0 & CloseDn , STOCK , IF(DALDARA == 9 & A8 == 0 & CloseDn , STOCK , IF(DALDARA == 10 & A9 == 0 & CloseDn , STOCK , IF(DALDARA == 11 & A10 == 0 & CloseDn , STOCK , IF(DALDARA == 12 & A11 == 0 & CloseDn , STOCK , IF(DALDARA == 13 & A12 == 0 & CloseDn , STOCK , IF(DALDARA == 14 & A13 == 0 & CloseDn , STOCK , IF(DALDARA == 15 & A14 == 0 & CloseDn , STOCK , IF(DALDARA == 16 & A15 == 0 & CloseDn , STOCK , IF(DALDARA == 17 & A16 == 0 & CloseDn , STOCK , IF(DALDARA == 18 & A17 == 0 & CloseDn , STOCK , IF(DALDARA == 19 & A18 == 0 & CloseDn , STOCK , IF(DALDARA == 20 & A19 == 0 & CloseDn , STOCK , IF(DALDARA == 21 & A20 == 0 & CloseDn , STOCK , NaN))))))))))))))))))))); SMASK_12.Name="AA2";
			SMASK_12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData SMASK_13 =
				IF(DALDARA == 1 &  Total >= REF(Total,1) & Closeup , STOCK , IF(DALDARA == 2 & A1 == 1 & Closeup , STOCK , IF(DALDARA == 3 & A2 == 1 & Closeup , STOCK , IF(DALDARA == 4 & A3 == 1 & Closeup , STOCK , IF(DALDARA == 5 & A4 == 1 & Closeup , STOCK , IF(DALDARA == 6 & A5 == 1 & Closeup , STOCK , IF(DALDARA == 7 & A6 == 1 & Closeup , STOCK , IF(DALDARA == 8 & A7 == 1 & Closeup , STOCK , IF(DALDARA == 9 & A8 == 1 & Closeup , STOCK , IF(DALDARA == 10 & A9 == 1 & Closeup , STOCK , IF(DALDARA == 11 & A10 == 1 & Closeup , STOCK , IF(DALDARA == 12 & A11 == 1 & Closeup , STOCK , IF(DALDARA == 13 & A12 == 1 & Closeup , STOCK , IF(DALDARA == 14 & A13 == 1 & Closeup , STOCK , IF(DALDARA == 15 & A14 == 1 & Closeup , STOCK , IF(DALDARA == 16 & A15 == 1 & Closeup , STOCK , IF(DALDARA == 17 & A16 == 1 & Closeup , STOCK , IF(DALDARA == 18 & A17 == 1 & Closeup , STOCK , IF(DALDARA == 19 & A18 == 1 & Closeup , STOCK , IF(DALDARA == 20 & A19 == 1 & Closeup , STOCK , IF(DALDARA == 21 & A20 == 1 & Closeup , STOCK , NaN))))))))))))))))))))); SMASK_13.Name="AA3";
			SMASK_13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData SMASK_14 =
				IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn , STOCK , IF(DALDARA == 2 & A1 == 1 & CloseDn , STOCK , IF(DALDARA == 3 & A2 == 1 & CloseDn , STOCK , IF(DALDARA == 4 & A3 == 1 & CloseDn , STOCK , IF(DALDARA == 5 & A4 == 1 & CloseDn , STOCK , IF(DALDARA == 6 & A5 == 1 & CloseDn , STOCK , IF(DALDARA == 7 & A6 == 1 & CloseDn , STOCK , IF(DALDARA == 8 & A7 == 1 & CloseDn , STOCK , IF(DALDARA == 9 & A8 == 1 & CloseDn , STOCK , IF(DALDARA == 10 & A9 == 1 & CloseDn , STOCK , IF(DALDARA == 11 & A10 == 1 & CloseDn , STOCK , IF(DALDARA == 12 & A11 == 1 & CloseDn , STOCK , IF(DALDARA == 13 & A12 == 1 & CloseDn , STOCK , IF(DALDARA == 14 & A13 == 1 & CloseDn , STOCK , IF(DALDARA == 15 & A14 == 1 & CloseDn , STOCK , IF(DALDARA == 16 & A15 == 1 & CloseDn , STOCK , IF(DALDARA == 17 & A16 == 1 & CloseDn , STOCK , IF(DALDARA == 18 & A17 == 1 & CloseDn , STOCK , IF(DALDARA == 19 & A18 == 1 & CloseDn , STOCK , IF(DALDARA == 20 & A19 == 1 & CloseDn , STOCK , IF(DALDARA == 21 & A20 == 1 & CloseDn , STOCK , NaN))))))))))))))))))))); SMASK_14.Name="AA4";
			SMASK_14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData SMASK_15 =
				IF(DALDARA == 22 & CLOSE < PLmn & Closeup , STOCK , NaN); SMASK_15.Name="AA5";
			SMASK_15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData SMASK_16 =
				IF(DALDARA == 22 & CLOSE < PLmn & CloseDn , STOCK , NaN); SMASK_16.Name="AA6";
			SMASK_16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData SMASK_17 =
				IF(DALDARA == 22 & CLOSE >= PLmx & Closeup , STOCK , NaN); SMASK_17.Name="AA7";
			SMASK_17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData SMASK_18 =
				IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn , STOCK , NaN); SMASK_18.Name="AA8";
			SMASK_18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// ; when DD equals DD1, PLmn equals PLmx and this band is empty.
			FormulaData SMASK_19 =
				IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK , NaN); SMASK_19.Name="AA9";
			SMASK_19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData SMASK_20 =
				IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK , NaN); SMASK_20.Name="AA10";
			SMASK_20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData SMASK_21 =
				IF(DALDARA == 23 & CLOSE < MinTK & Closeup , STOCK , NaN); SMASK_21.Name="AA11";
			SMASK_21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData SMASK_22 =
				IF(DALDARA == 23 & CLOSE < MinTK & CloseDn, STOCK , NaN); SMASK_22.Name="AA12";
			SMASK_22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData SMASK_23 =
				IF(DALDARA == 23 & CLOSE >= MaxTK & Closeup , STOCK , NaN); SMASK_23.Name="AA13";
			SMASK_23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData SMASK_24 =
				IF(DALDARA == 23 & CLOSE >= MaxTK & CloseDn, STOCK , NaN); SMASK_24.Name="AA14";
			SMASK_24.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData SMASK_25 =
				IF(DALDARA == 23 & CLOSE >= MinTK & CLOSE < MaxTK & Closeup , STOCK , NaN); SMASK_25.Name="AA15";
			SMASK_25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData SMASK_26 =
				IF(DALDARA == 23 & CLOSE >= MinTK & CLOSE < MaxTK & CloseDn, STOCK , NaN); SMASK_26.Name="AA16";
			SMASK_26.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Only the value text of the masks is hidden; the bars they select still paint.
			SETTEXTVISIBLE(SMASK_11,false);
			SETTEXTVISIBLE(SMASK_12,false);
			SETTEXTVISIBLE(SMASK_13,false);
			SETTEXTVISIBLE(SMASK_14,false);
			SETTEXTVISIBLE(SMASK_15,false);
			SETTEXTVISIBLE(SMASK_16,false);
			SETTEXTVISIBLE(SMASK_17,false);
			SETTEXTVISIBLE(SMASK_18,false);
			SETTEXTVISIBLE(SMASK_19,false);
			SETTEXTVISIBLE(SMASK_20,false);
			SETTEXTVISIBLE(SMASK_21,false);
			SETTEXTVISIBLE(SMASK_22,false);
			SETTEXTVISIBLE(SMASK_23,false);
			SETTEXTVISIBLE(SMASK_24,false);
			SETTEXTVISIBLE(SMASK_25,false);
			SETTEXTVISIBLE(SMASK_26,false);
			
			
			// The B and A series, Total, Closeup/CloseDn and the Min/Max helpers feed the fills
			// and masks but are not in this package.
			return new FormulaPackage(new FormulaData[] { MID1, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, GreenCloud, RedCloud, BlueCloud, RedCloud2, CTCloud, CKCloud, DD11, DD12, WD, PLTLine, PLTLine2, SMASK_11, SMASK_12, SMASK_13, SMASK_14, SMASK_15, SMASK_16, SMASK_17, SMASK_18, SMASK_19, SMASK_20, SMASK_21, SMASK_22, SMASK_23, SMASK_24, SMASK_25, SMASK_26 }, "");
		}

		public override string LongName {
			// Display name reported to the host for this indicator.
			get { return "Clouds";}
		}
		public override string Description {
			// The description is an empty string.
			get { return "";}
		}
		
	}
    
}
