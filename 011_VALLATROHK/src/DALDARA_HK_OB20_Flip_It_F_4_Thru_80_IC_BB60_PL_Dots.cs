/*
 * Builds a chart overlay from bar prices: a band around a lagged typical-price average,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a pair of short
 * lagged averages with their own fill, and recoloured price bars. The constructor registers the
 * inputs. Run computes every series from the data provider in one pass, each built from earlier
 * ones, and returns the drawable ones in a FormulaPackage. Bar colouring uses sixteen AA series,
 * each holding the bar value where its condition holds and NaN elsewhere, and the DALDARA field
 * decides which of them can be non-NaN. The twenty midpoint flags and their count TOTAL serve only
 * to drive that colouring.
 */
using JalveVel.Edge;
using JalveVel.Edge .Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Flip_It_F_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these fields as the formula's inputs, and the constructor registers a
		/// parameter with a matching name for each one.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;

		public DALDARA_HK_OB20_Flip_It_F_4_Thru_80_IC_BB60_PL_Dots()
		{
			// The three numbers after each name are its default, lowest and highest value, so BBN
			// starts at 60 within 10..100, and P1 and P2 are the inner and outer band widths in
			// standard deviations.
			AddParam("BBN","60","10","100","",FormulaParamType.TYPE_DEFAULT);
			AddParam("P1","1",".8","3","",FormulaParamType.TYPE_DEFAULT);
			AddParam("P2","2","1.8","4","",FormulaParamType.TYPE_DEFAULT);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.TYPE_DEFAULT);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.TYPE_DEFAULT);
			// Chikou_Plt works as an on/off switch: at 0 Run fills Chikou with NaN, so the line is
			// not drawn.
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.TYPE_DEFAULT);
			// DALDARA chooses the bar-colouring rule. 1 uses the change in TOTAL, 2..21 use one of
			// A1..A20, 22 uses the LS/SS band, and 23 uses the Tenkan/Kijun band. Values outside
			// 1..23 leave the bars uncoloured.
			AddParam("DALDARA","2","0","23","",FormulaParamType.TYPE_DEFAULT);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned first, before any price series such as H, L or CLOSE is
			// read below.
			DataProvider=DP;
			// Each local is assigned once further down. Only the series placed in the returned
			// array reach the chart, and the rest are helpers for later formulas.
			FormulaData MidLine;
			FormulaData Hl;
			FormulaData LL;
			FormulaData HL2;
			FormulaData LL2;
			FormulaData Tenkan;
			FormulaData Kijun;
			FormulaData Chikou;
			FormulaData MnTK;
			FormulaData MxTK;
			FormulaData BLTK;
			FormulaData BRTK;
			FormulaData SenkouA;
			FormulaData SenkouB;
			FormulaData MnSAB;
			FormulaData MxSAB;
			FormulaData BLSAB;
			FormulaData BRSAB;
			FormulaData Kumo1;
			FormulaData Kumo2;
			FormulaData FGMTK;
			FormulaData FGMSAB;
			FormulaData FGBLTK;
			FormulaData FGBRTK;
			FormulaData LS;
			FormulaData SS;
			FormulaData DD;
			FormulaData DD1;
			FormulaData WD;
			FormulaData PLMX;
			FormulaData PLMN;
			FormulaData D1;
			FormulaData E1;
			FormulaData F1;
			FormulaData D2;
			FormulaData E2;
			FormulaData F2;
			FormulaData D3;
			FormulaData E3;
			FormulaData F3;
			FormulaData D4;
			FormulaData E4;
			FormulaData F4;
			FormulaData D5;
			FormulaData E5;
			FormulaData F5;
			FormulaData D6;
			FormulaData E6;
			FormulaData F6;
			FormulaData D7;
			FormulaData E7;
			FormulaData F7;
			FormulaData D8;
			FormulaData E8;
			FormulaData F8;
			FormulaData D9;
			FormulaData E9;
			FormulaData F9;
			FormulaData D10;
			FormulaData E10;
			FormulaData F10;
			FormulaData D11;
			FormulaData E11;
			FormulaData F11;
			FormulaData D12;
			FormulaData E12;
			FormulaData F12;
			FormulaData D13;
			FormulaData E13;
			FormulaData F13;
			FormulaData D14;
			FormulaData E14;
			FormulaData F14;
			FormulaData D15;
			FormulaData E15;
			FormulaData F15;
			FormulaData D16;
			FormulaData E16;
			FormulaData F16;
			FormulaData D17;
			FormulaData E17;
			FormulaData F17;
			FormulaData D18;
			FormulaData E18;
			FormulaData F18;
			FormulaData D19;
			FormulaData E19;
			FormulaData F19;
			FormulaData D20;
			FormulaData E20;
			FormulaData F20;
			FormulaData A1;
			FormulaData A2;
			FormulaData A3;
			FormulaData A4;
			FormulaData A5;
			FormulaData A6;
			FormulaData A7;
			FormulaData A8;
			FormulaData A9;
			FormulaData A10;
			FormulaData A11;
			FormulaData A12;
			FormulaData A13;
			FormulaData A14;
			FormulaData A15;
			FormulaData A16;
			FormulaData A17;
			FormulaData A18;
			FormulaData A19;
			FormulaData A20;
			FormulaData TOTAL;
			FormulaData TOTALA;
			FormulaData CLOSEUP;
			FormulaData CLOSEDN;
			FormulaData AA1;
			FormulaData AA2;
			FormulaData AA3;
			FormulaData AA4;
			FormulaData AA5;
			FormulaData AA6;
			FormulaData AA7;
			FormulaData AA8;
			FormulaData AA9;
			FormulaData AA10;
			FormulaData AA11;
			FormulaData AA12;
			FormulaData AA13;
			FormulaData AA14;
			FormulaData AA15;
			FormulaData AA16;

			// REF(...,1) shifts the BBN-bar average of the typical price by one bar, so each bar's
			// midline comes only from earlier bars.
			MidLine=REF(MA(((H+L+C)/3),BBN),1);
			MidLine.Name="MID";
			MidLine.SetAttrs("Width3,ColorBlue");
			// The band offset uses the population standard deviation of the last BBN closes,
			// including the current bar, while the midline is lagged. For example, with MidLine
			// 100 and STDP 2, P1=1 gives 102/98 and P2=2 gives 104/96.
			Hl=MidLine+P1*STDP(CLOSE,BBN);
			Hl.Name="HL";
			Hl.SetAttrs("Width2,ColorBlack");
			LL=MidLine-P1*STDP(CLOSE,BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			HL2=MidLine+P2*STDP(CLOSE,BBN);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			LL2=MidLine-P2*STDP(CLOSE,BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MidLine,false);
			SETTEXTVISIBLE(Hl,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Tenkan and Kijun are each the midpoint between the highest high and the lowest low
			// over their own period. With the defaults these periods are 9 and 26 bars.
			Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// A negative REF period reads ahead, so a nonzero Chikou_Plt shows at each bar the
			// close KIJUNPERIOD bars later.
			Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair. They bound the Kumo
			// fills and the mode 23 test.
			MnTK=MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			MxTK=MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			BLTK=Tenkan>=Kijun;
			BLTK.Name="BLTK";
			BRTK=Tenkan<Kijun;
			BRTK.Name="BRTK";
			// SenkouA shows at each bar the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
			SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB uses a window twice KIJUNPERIOD long (52 bars at the default 26) and is
			// shifted by the same KIJUNPERIOD as SenkouA.
			SenkouB=REF((HHV(H,(2*KIJUNPERIOD))+LLV(L,(2*KIJUNPERIOD)))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			MnSAB=MIN(SenkouA,SenkouB);
			MnSAB.Name="MnSAB";
			MxSAB=MAX(SenkouA,SenkouB);
			MxSAB.Name="MxSAB";
			BLSAB=SenkouA>=SenkouB;
			BLSAB.Name="BLSAB";
			BRSAB=SenkouA<SenkouB;
			BRSAB.Name="BRSAB";
			// Kumo1 shades from MnTK down to MxSAB only where both Tenkan and Kijun sit above both
			// Senkou lines. Kumo2 mirrors this where both are below both.
			Kumo1=FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			Kumo1.SetAttrs("Brush#307FFF00");
			Kumo2=FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			Kumo2.SetAttrs("Brush#30F4A460");
			// FGMTK and FGMSAB split the Senkou gap by which line is higher, so no bar gets both
			// fills, and equal lines get neither.
			FGMTK=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			FGMTK.SetAttrs("Brush#300000FF");
			FGMSAB=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			FGMSAB.SetAttrs("Brush#30FF0000");
			// The same split shades the gap between Tenkan and Kijun.
			FGBLTK=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			FGBLTK.SetAttrs("Brush#3500FFFF");
			FGBRTK=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			FGBRTK.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			// LS is the previous bar's 3-bar typical-price average, and SS is LS one bar earlier.
			// Their output names are DD and DD1, while the variables DD and DD1 below are the
			// fills between them.
			LS=REF(MA(((H+L+C)/3),3),1);
			LS.Name="DD";
			LS.SetAttrs("Width2,ColorDarkGreen");
			SS=REF(LS,1);
			SS.Name="DD1";
			SS.SetAttrs("Width2,ColorDarkGreen");
			// WD applies the same one-bar lag to a 15-bar typical-price average.
			WD=REF(MA(((H+L+C)/3),15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLMX and PLMN order the LS/SS pair per bar, so the mode 22 test does not depend on
			// which of them is higher.
			PLMX=MAX(LS,SS);
			PLMX.Name="PLmx";
			PLMN=MIN(LS,SS);
			PLMN.Name="PLmn";
			SETTEXTVISIBLE(LS,false);
			SETTEXTVISIBLE(SS,false);
			SETTEXTVISIBLE(WD,false);
			// DD fills where LS is above SS, and DD1 where it is below. Equal values leave the gap
			// unfilled.
			DD=FILLRGN(LS>SS,LS,SS);
			DD.SetAttrs("Brush#5000FF00");
			DD1=FILLRGN(LS<SS,LS,SS);
			DD1.SetAttrs("Brush#80008000");
			// Each level k averages the last 4k highs (D) and lows (E) and takes their midpoint
			// (F). For example, highs 10,11,12,13 give D1=11.5, lows 8,9,10,11 give E1=9.5, so
			// F1=10.5. The windows grow in steps of 4 up to 80 bars.
			D1=(SUM(HIGH,4)/4);
			D1.Name="D1";
			E1=(SUM(LOW,4)/4);
			E1.Name="E1";
			F1=(D1+E1)/2;
			F1.Name="F1";
			D2=(SUM(HIGH,8)/8);
			D2.Name="D2";
			E2=(SUM(LOW,8)/8);
			E2.Name="E2";
			F2=(D2+E2)/2;
			F2.Name="F2";
			D3=(SUM(HIGH,12)/12);
			D3.Name="D3";
			E3=(SUM(LOW,12)/12);
			E3.Name="E3";
			F3=(D3+E3)/2;
			F3.Name="F3";
			D4=(SUM(HIGH,16)/16);
			D4.Name="D4";
			E4=(SUM(LOW,16)/16);
			E4.Name="E4";
			F4=(D4+E4)/2;
			F4.Name="F4";
			D5=(SUM(HIGH,20)/20);
			D5.Name="D5";
			E5=(SUM(LOW,20)/20);
			E5.Name="E5";
			F5=(D5+E5)/2;
			F5.Name="F5";
			D6=(SUM(HIGH,24)/24);
			D6.Name="D6";
			E6=(SUM(LOW,24)/24);
			E6.Name="E6";
			F6=(D6+E6)/2;
			F6.Name="F6";
			D7=(SUM(HIGH,28)/28);
			D7.Name="D7";
			E7=(SUM(LOW,28)/28);
			E7.Name="E7";
			F7=(D7+E7)/2;
			F7.Name="F7";
			D8=(SUM(HIGH,32)/32);
			D8.Name="D8";
			E8=(SUM(LOW,32)/32);
			E8.Name="E8";
			F8=(D8+E8)/2;
			F8.Name="F8";
			D9=(SUM(HIGH,36)/36);
			D9.Name="D9";
			E9=(SUM(LOW,36)/36);
			E9.Name="E9";
			F9=(D9+E9)/2;
			F9.Name="F9";
			D10=(SUM(HIGH,40)/40);
			D10.Name="D10";
			E10=(SUM(LOW,40)/40);
			E10.Name="E10";
			F10=(D10+E10)/2;
			F10.Name="F10";
			D11=(SUM(HIGH,44)/44);
			D11.Name="D11";
			E11=(SUM(LOW,44)/44);
			E11.Name="E11";
			F11=(D11+E11)/2;
			F11.Name="F11";
			D12=(SUM(HIGH,48)/48);
			D12.Name="D12";
			E12=(SUM(LOW,48)/48);
			E12.Name="E12";
			F12=(D12+E12)/2;
			F12.Name="F12";
			D13=(SUM(HIGH,52)/52);
			D13.Name="D13";
			E13=(SUM(LOW,52)/52);
			E13.Name="E13";
			F13=(D13+E13)/2;
			F13.Name="F13";
			D14=(SUM(HIGH,56)/56);
			D14.Name="D14";
			E14=(SUM(LOW,56)/56);
			E14.Name="E14";
			F14=(D14+E14)/2;
			F14.Name="F14";
			D15=(SUM(HIGH,60)/60);
			D15.Name="D15";
			E15=(SUM(LOW,60)/60);
			E15.Name="E15";
			F15=(D15+E15)/2;
			F15.Name="F15";
			D16=(SUM(HIGH,64)/64);
			D16.Name="D16";
			E16=(SUM(LOW,64)/64);
			E16.Name="E16";
			F16=(D16+E16)/2;
			F16.Name="F16";
			D17=(SUM(HIGH,68)/68);
			D17.Name="D17";
			E17=(SUM(LOW,68)/68);
			E17.Name="E17";
			F17=(D17+E17)/2;
			F17.Name="F17";
			D18=(SUM(HIGH,72)/72);
			D18.Name="D18";
			E18=(SUM(LOW,72)/72);
			E18.Name="E18";
			F18=(D18+E18)/2;
			F18.Name="F18";
			D19=(SUM(HIGH,76)/76);
			D19.Name="D19";
			E19=(SUM(LOW,76)/76);
			E19.Name="E19";
			F19=(D19+E19)/2;
			F19.Name="F19";
			D20=(SUM(HIGH,80)/80);
			D20.Name="D20";
			E20=(SUM(LOW,80)/80);
			E20.Name="E20";
			F20=(D20+E20)/2;
			F20.Name="F20";
			// A flag is 1 only when the close is strictly above its midpoint. A close equal to F
			// counts as 0.
			A1=IF(F1<CLOSE,1,0);
			A1.Name="A1";
			A2=IF(F2<CLOSE,1,0);
			A2.Name="A2";
			A3=IF(F3<CLOSE,1,0);
			A3.Name="A3";
			A4=IF(F4<CLOSE,1,0);
			A4.Name="A4";
			A5=IF(F5<CLOSE,1,0);
			A5.Name="A5";
			A6=IF(F6<CLOSE,1,0);
			A6.Name="A6";
			A7=IF(F7<CLOSE,1,0);
			A7.Name="A7";
			A8=IF(F8<CLOSE,1,0);
			A8.Name="A8";
			A9=IF(F9<CLOSE,1,0);
			A9.Name="A9";
			A10=IF(F10<CLOSE,1,0);
			A10.Name="A10";
			A11=IF(F11<CLOSE,1,0);
			A11.Name="A11";
			A12=IF(F12<CLOSE,1,0);
			A12.Name="A12";
			A13=IF(F13<CLOSE,1,0);
			A13.Name="A13";
			A14=IF(F14<CLOSE,1,0);
			A14.Name="A14";
			A15=IF(F15<CLOSE,1,0);
			A15.Name="A15";
			A16=IF(F16<CLOSE,1,0);
			A16.Name="A16";
			A17=IF(F17<CLOSE,1,0);
			A17.Name="A17";
			A18=IF(F18<CLOSE,1,0);
			A18.Name="A18";
			A19=IF(F19<CLOSE,1,0);
			A19.Name="A19";
			A20=IF(F20<CLOSE,1,0);
			A20.Name="A20";
			// TOTAL counts how many of the twenty midpoints lie below the close, from 0 to 20. For
			// example, a close above the 4- to 40-bar midpoints but below the longer ones gives
			// 10.
			TOTAL=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			TOTAL.Name="Total";
			TOTAL.SetAttrs("Width3,ColorBlack");
			TOTALA=MA(TOTAL,5);
			TOTALA.Name="TotalA";
			TOTALA.SetAttrs("Width3,ColorRed");
			// CLOSEUP includes an unchanged close, so a flat bar is grouped with the rising ones.
			// CLOSEDN is its strict complement.
			CLOSEUP=CLOSE>=REF(CLOSE,1);
			CLOSEUP.Name="Closeup";
			CLOSEDN=CLOSE<REF(CLOSE,1);
			CLOSEDN.Name="CloseDn";
			// Each of AA1..AA4 is a single bar series covering modes 1 to 21, and one IF chain per
			// series picks the test for the current DALDARA. The chain must be kept in step across all
			// four series: for a given mode, AA1 and AA2 use the "weak" side (TOTAL falling, or
			// A==0) and AA3 and AA4 use the "strong" side (TOTAL not falling, or A==1). Together
			// they cover every bar exactly once per mode, split by CLOSEUP/CLOSEDN. Mode N (2..21)
			// tests A(N-1), so DALDARA 2 uses the 4-bar midpoint and DALDARA 21 uses the 80-bar one. Any
			// other value falls through to NaN, and nothing is drawn from these series.
			AA1=IF(DALDARA==1 & TOTAL<REF(TOTAL,1) & CLOSEUP,STOCK,IF(DALDARA==2 & A1==0 & CLOSEUP,STOCK,IF(DALDARA==3 & A2==0 & CLOSEUP,STOCK,IF(DALDARA==4 & A3==0 & CLOSEUP,STOCK,IF(DALDARA==5 & A4==0 & CLOSEUP,STOCK,IF(DALDARA==6 & A5==0 & CLOSEUP,STOCK,IF(DALDARA==7 & A6==0 & CLOSEUP,STOCK,IF(DALDARA==8 & A7==0 & CLOSEUP,STOCK,IF(DALDARA==9 & A8==0 & CLOSEUP,STOCK,IF(DALDARA==10 & A9==0 & CLOSEUP,STOCK,IF(DALDARA==11 & A10==0 & CLOSEUP,STOCK,IF(DALDARA==12 & A11==0 & CLOSEUP,STOCK,IF(DALDARA==13 & A12==0 & CLOSEUP,STOCK,IF(DALDARA==14 & A13==0 & CLOSEUP,STOCK,IF(DALDARA==15 & A14==0 & CLOSEUP,STOCK,IF(DALDARA==16 & A15==0 & CLOSEUP,STOCK,IF(DALDARA==17 & A16==0 & CLOSEUP,STOCK,IF(DALDARA==18 & A17==0 & CLOSEUP,STOCK,IF(DALDARA==19 & A18==0 & CLOSEUP,STOCK,IF(DALDARA==20 & A19==0 & CLOSEUP,STOCK,IF(DALDARA==21 & A20==0 & CLOSEUP,STOCK,double.NaN)))))))))))))))))))));
			// Rising-close bars in the weak group are drawn with a white brush and a dark red
			// outline. AA2 draws falling-close bars in the same group filled dark red.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			AA1.Name="AA1";
			AA2=IF(DALDARA==1 & TOTAL<REF(TOTAL,1) & CLOSEDN,STOCK,IF(DALDARA==2 & A1==0 & CLOSEDN,STOCK,IF(DALDARA==3 & A2==0 & CLOSEDN,STOCK,IF(DALDARA==4 & A3==0 & CLOSEDN,STOCK,IF(DALDARA==5 & A4==0 & CLOSEDN,STOCK,IF(DALDARA==6 & A5==0 & CLOSEDN,STOCK,IF(DALDARA==7 & A6==0 & CLOSEDN,STOCK,IF(DALDARA==8 & A7==0 & CLOSEDN,STOCK,IF(DALDARA==9 & A8==0 & CLOSEDN,STOCK,IF(DALDARA==10 & A9==0 & CLOSEDN,STOCK,IF(DALDARA==11 & A10==0 & CLOSEDN,STOCK,IF(DALDARA==12 & A11==0 & CLOSEDN,STOCK,IF(DALDARA==13 & A12==0 & CLOSEDN,STOCK,IF(DALDARA==14 & A13==0 & CLOSEDN,STOCK,IF(DALDARA==15 & A14==0 & CLOSEDN,STOCK,IF(DALDARA==16 & A15==0 & CLOSEDN,STOCK,IF(DALDARA==17 & A16==0 & CLOSEDN,STOCK,IF(DALDARA==18 & A17==0 & CLOSEDN,STOCK,IF(DALDARA==19 & A18==0 & CLOSEDN,STOCK,IF(DALDARA==20 & A19==0 & CLOSEDN,STOCK,IF(DALDARA==21 & A20==0 & CLOSEDN,STOCK,double.NaN)))))))))))))))))))));
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			AA2.Name="AA2";
			AA3=IF(DALDARA==1 & TOTAL>=REF(TOTAL,1) & CLOSEUP,STOCK,IF(DALDARA==2 & A1==1 & CLOSEUP,STOCK,IF(DALDARA==3 & A2==1 & CLOSEUP,STOCK,IF(DALDARA==4 & A3==1 & CLOSEUP,STOCK,IF(DALDARA==5 & A4==1 & CLOSEUP,STOCK,IF(DALDARA==6 & A5==1 & CLOSEUP,STOCK,IF(DALDARA==7 & A6==1 & CLOSEUP,STOCK,IF(DALDARA==8 & A7==1 & CLOSEUP,STOCK,IF(DALDARA==9 & A8==1 & CLOSEUP,STOCK,IF(DALDARA==10 & A9==1 & CLOSEUP,STOCK,IF(DALDARA==11 & A10==1 & CLOSEUP,STOCK,IF(DALDARA==12 & A11==1 & CLOSEUP,STOCK,IF(DALDARA==13 & A12==1 & CLOSEUP,STOCK,IF(DALDARA==14 & A13==1 & CLOSEUP,STOCK,IF(DALDARA==15 & A14==1 & CLOSEUP,STOCK,IF(DALDARA==16 & A15==1 & CLOSEUP,STOCK,IF(DALDARA==17 & A16==1 & CLOSEUP,STOCK,IF(DALDARA==18 & A17==1 & CLOSEUP,STOCK,IF(DALDARA==19 & A18==1 & CLOSEUP,STOCK,IF(DALDARA==20 & A19==1 & CLOSEUP,STOCK,IF(DALDARA==21 & A20==1 & CLOSEUP,STOCK,double.NaN)))))))))))))))))))));
			// The strong group uses blue: AA3 draws rising closes hollow and AA4 draws falling
			// closes filled.
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA3.Name="AA3";
			AA4=IF(DALDARA==1 & TOTAL>=REF(TOTAL,1) & CLOSEDN,STOCK,IF(DALDARA==2 & A1==1 & CLOSEDN,STOCK,IF(DALDARA==3 & A2==1 & CLOSEDN,STOCK,IF(DALDARA==4 & A3==1 & CLOSEDN,STOCK,IF(DALDARA==5 & A4==1 & CLOSEDN,STOCK,IF(DALDARA==6 & A5==1 & CLOSEDN,STOCK,IF(DALDARA==7 & A6==1 & CLOSEDN,STOCK,IF(DALDARA==8 & A7==1 & CLOSEDN,STOCK,IF(DALDARA==9 & A8==1 & CLOSEDN,STOCK,IF(DALDARA==10 & A9==1 & CLOSEDN,STOCK,IF(DALDARA==11 & A10==1 & CLOSEDN,STOCK,IF(DALDARA==12 & A11==1 & CLOSEDN,STOCK,IF(DALDARA==13 & A12==1 & CLOSEDN,STOCK,IF(DALDARA==14 & A13==1 & CLOSEDN,STOCK,IF(DALDARA==15 & A14==1 & CLOSEDN,STOCK,IF(DALDARA==16 & A15==1 & CLOSEDN,STOCK,IF(DALDARA==17 & A16==1 & CLOSEDN,STOCK,IF(DALDARA==18 & A17==1 & CLOSEDN,STOCK,IF(DALDARA==19 & A18==1 & CLOSEDN,STOCK,IF(DALDARA==20 & A19==1 & CLOSEDN,STOCK,IF(DALDARA==21 & A20==1 & CLOSEDN,STOCK,double.NaN)))))))))))))))))))));
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA4.Name="AA4";
			// Mode 22 classifies the close against the band between the two short averages. A
			// close exactly on PLMN, below PLMX, is gold.
			AA5=IF(DALDARA==22 & CLOSE<PLMN & CLOSEUP,STOCK,double.NaN);
			// AA5 and AA6 colour closes below the lower of LS and SS red. For example, with LS=101
			// and SS=99, a close of 98 is red, 100 is gold and 101 is blue.
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA5.Name="AA5";
			AA6=IF(DALDARA==22 & CLOSE<PLMN & CLOSEDN,STOCK,double.NaN);
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA6.Name="AA6";
			// The blue test uses >=, so when LS equals SS, a close on that value is blue and the
			// gold case cannot occur.
			AA7=IF(DALDARA==22 & CLOSE>=PLMX & CLOSEUP,STOCK,double.NaN);
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA7.Name="AA7";
			AA8=IF(DALDARA==22 & CLOSE>=PLMX & CLOSEDN,STOCK,double.NaN);
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA8.Name="AA8";
			// Gold needs PLMN <= close < PLMX. Together with the red and blue tests, this puts
			// each bar with a defined close in exactly one pair under mode 22.
			AA9=IF(DALDARA==22 & CLOSE>=PLMN & CLOSE<PLMX & CLOSEUP,STOCK,double.NaN);
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA9.Name="AA9";
			AA10=IF(DALDARA==22 & CLOSE>=PLMN & CLOSE<PLMX & CLOSEDN,STOCK,double.NaN);
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA10.Name="AA10";
			// Mode 23 does the same against the Tenkan/Kijun pair. A close exactly on MnTK,
			// below MxTK, is gold.
			AA11=IF(DALDARA==23 & CLOSE<MnTK & CLOSEUP,STOCK,double.NaN);
			// Red, blue and gold keep the same meaning as in mode 22, with MnTK and MxTK in place
			// of PLMN and PLMX.
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA11.Name="AA11";
			AA12=IF(DALDARA==23 & CLOSE<MnTK & CLOSEDN,STOCK,double.NaN);
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA12.Name="AA12";
			AA13=IF(DALDARA==23 & CLOSE>=MxTK & CLOSEUP,STOCK,double.NaN);
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA13.Name="AA13";
			AA14=IF(DALDARA==23 & CLOSE>=MxTK & CLOSEDN,STOCK,double.NaN);
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA14.Name="AA14";
			// When Tenkan equals Kijun, the gold range is empty, so every bar is either red or
			// blue.
			AA15=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CLOSEUP,STOCK,double.NaN);
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA15.Name="AA15";
			AA16=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CLOSEDN,STOCK,double.NaN);
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA16.Name="AA16";
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);
			// The array order sets the order of the returned series. The D/E/F levels, the A
			// flags, TOTAL and the min/max helpers are left out, so they are computed but never
			// drawn.
			return new FormulaPackage(new FormulaData[]{MidLine,Hl,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Kumo1,Kumo2,FGMTK,FGMSAB,FGBLTK,FGBRTK,LS,SS,WD,DD,DD1,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
		}

		public override string LongName
		{
			get
			{
				// Returns a fixed display name that does not depend on any parameter.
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

	} // End Class

} // End Namespace
