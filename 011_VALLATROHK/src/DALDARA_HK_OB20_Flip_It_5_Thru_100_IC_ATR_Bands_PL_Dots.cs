/*
 * Builds a chart overlay from the supplied bars. It draws a ladder of bands around a smoothed
 * typical-price line, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions,
 * and a short DD/DD1 channel. It also adds sixteen series that repaint price bars by colour. Run
 * is the only working method: it assigns the data provider, derives each series in order from the
 * price arrays, and returns the drawable ones in a FormulaPackage. Run reads its periods and
 * switches from the public fields, and DALDARA chooses one of three colouring rules. Bars are
 * split by close direction and by one test: how many of twenty 5-to-100-bar average highs the
 * close beats, where the close sits in the DD/DD1 channel, or where it sits in the Tenkan/Kijun
 * channel.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Numerics;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula under the HK user category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Flip_It_5_Thru_100_IC_ATR_Bands_PL_Dots: FormulaBase
	{
		/// <summary>
		/// Window of the typical-price average behind MID; registered with default 60 and bounds 10
		/// to 100.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Lookback for the highest-high/lowest-low midpoint that forms Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback for Kijun, and also the lag applied to SenkouA and SenkouB and the forward
		/// shift of Chikou; SenkouB's window is twice this value.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero blanks the Chikou line on every bar; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		public double DALDARA;

		/// <summary>
		/// Registers the seven parameters, each given as name, default, lower bound and upper
		/// bound, as the values show (BBN: default 60 within 10 to 100).
		/// </summary>
		public DALDARA_HK_OB20_Flip_It_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN","60","10","100","",FormulaParamType.TypeNumer);
			AddParam("P1","1",".8","3","",FormulaParamType.TypeNumer);
			AddParam("P2","2","1.8","4","",FormulaParamType.TypeNumer);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.TypeNumer);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.TypeNumer);
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.TypeNumer);
			// DALDARA picks the bar-colouring test. 1 to 21 use the Total and A series, 22 uses the
			// DD/DD1 channel, 23 uses the Tenkan/Kijun channel. 0 matches no branch, so no bars
			// are painted.
			AddParam("DALDARA","2","0","23","",FormulaParamType.TypeNumer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first so every series built below draws on the supplied bars.
			DataProvider = DP;
			// MID averages the typical price (H+L+C)/3 over BBN bars, then REF(...,1) moves it
			// back one bar, so each bar sees the average that ended on the bar before.
			FormulaData MID=REF(MA((H+L+C)/3.0,BBN),1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Base smooths MID over 60 more bars and is the centre of the band ladder; it is
			// plotted only through Cen.
			FormulaData Base=MA(MID,60);
			Base.Name="Base";
			FormulaData A=1.0*ATR(10);
			A.Name="A";
			// TR is the 60-bar average of the 10-bar ATR and is the unit for every band offset
			// below.
			FormulaData TR=MA(A,60);
			TR.Name="TR";
			// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With Base 100
			// and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4
			// mirror them below.
			FormulaData UB4=Base+6.85*TR;
			UB4.Name="UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3=Base+4.25*TR;
			UB3.Name="UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			FormulaData UB2=Base+2.618*TR;
			UB2.Name="UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1=Base+1.618*TR;
			UB1.Name="UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			FormulaData Cen=Base.Clone();
			Cen.Name="Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			FormulaData LB1=Base-1.618*TR;
			LB1.Name="LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2=Base-2.618*TR;
			LB2.Name="LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3=Base-4.25*TR;
			LB3.Name="LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4=Base-6.85*TR;
			LB4.Name="LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// periods; a 110 high and 100 low in the window give 105.
			FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT nonzero, the negative REF shows at each bar the close KIJUNPERIOD
			// bars later, so with 26, bar t carries the close of bar t+26.
			FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair; they set the edges of Cloud1 and Cloud2
			// and the zones tested for DALDARA 23.
			FormulaData MnTK=MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			FormulaData MxTK=MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			FormulaData BLTK=Tenkan>=Kijun;
			BLTK.Name="BLTK";
			FormulaData BRTK=Tenkan<Kijun;
			BRTK.Name="BRTK";
			MnTK=MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			MxTK=MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			BLTK=Tenkan>=Kijun;
			BLTK.Name="BLTK";
			BRTK=Tenkan<Kijun;
			BRTK.Name="BRTK";
			// SenkouA is the Tenkan/Kijun average from KIJUNPERIOD bars earlier, so the value
			// shown at each bar was fixed that many bars before it.
			FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB takes the high/low midpoint over twice KIJUNPERIOD (52 bars at the default
			// 26) and lags it by KIJUNPERIOD like SenkouA.
			FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB=MIN(SenkouA,SenkouB);
			MnSAB.Name="MnSAB";
			FormulaData MxSAB=MAX(SenkouA,SenkouB);
			MxSAB.Name="MxSAB";
			FormulaData BLSAB=SenkouA>=SenkouB;
			BLSAB.Name="BLSAB";
			FormulaData BRSAB=SenkouA<SenkouB;
			BRSAB.Name="BRSAB";
			// Cloud1 shades from MnTK down to MxSAB only where both Tenkan and Kijun are above
			// both Senkou lines. Cloud2 shades the mirror case where both are below, and bars
			// where the two pairs overlap get neither.
			FormulaData Cloud1=FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			Cloud1.SetAttrs("Brush#307FFF00");
			FormulaData Cloud2=FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			Cloud2.SetAttrs("Brush#30F4A460");
			// Cloud3 to Cloud6 each use a strict comparison, so on a bar where the two lines are
			// equal neither fill of that pair applies.
			FormulaData Cloud3=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			Cloud3.SetAttrs("Brush#300000FF");
			FormulaData Cloud4=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			Cloud4.SetAttrs("Brush#30FF0000");
			FormulaData Cloud5=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			Cloud5.SetAttrs("Brush#3500FFFF");
			FormulaData Cloud6=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			Cloud6.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			// DD is the 3-bar typical-price average shifted back a bar, so it never includes the
			// current bar; DD1 is DD one bar earlier again.
			FormulaData DD=REF(MA((H+L+C)/3.0,3),1);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1=REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD applies the same shifted average over 15 bars and is only plotted, not tested.
			FormulaData WD=REF(MA((H+L+C)/3.0,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn order DD and DD1 into the upper and lower edge of the channel tested
			// for DALDARA 22.
			FormulaData PLmx=MAX(DD,DD1);
			PLmx.Name="PLmx";
			FormulaData PLmn=MIN(DD,DD1);
			PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// PLCloud1 fills the channel while DD is rising and PLCloud2 while it is falling; an
			// unchanged DD fills neither.
			FormulaData PLCloud1=FILLRGN(DD>DD1,DD,DD1);
			PLCloud1.SetAttrs("Brush#5000FF00");
			FormulaData PLCloud2=FILLRGN(DD<DD1,DD,DD1);
			PLCloud2.SetAttrs("Brush#80008000");
			// D1 to D20 are average highs over 5, 10, … 100 bars, stepping by 5; the E and F
			// series hold the matching average lows and midpoints.
			FormulaData D1=SUM(HIGH,5)/5;
			D1.Name="D1";
			FormulaData E1=SUM(LOW,5)/5;
			E1.Name="E1";
			FormulaData F1=(D1+E1)/2;
			F1.Name="F1";
			FormulaData D2=SUM(HIGH,10)/10;
			D2.Name="D2";
			FormulaData E2=SUM(LOW,10)/10;
			E2.Name="E2";
			FormulaData F2=(D2+E2)/2;
			F2.Name="F2";
			FormulaData D3=SUM(HIGH,15)/15;
			D3.Name="D3";
			FormulaData E3=SUM(LOW,15)/15;
			E3.Name="E3";
			FormulaData F3=(D3+E3)/2;
			F3.Name="F3";
			FormulaData D4=SUM(HIGH,20)/20;
			D4.Name="D4";
			FormulaData E4=SUM(LOW,20)/20;
			E4.Name="E4";
			FormulaData F4=(D4+E4)/2;
			F4.Name="F4";
			FormulaData D5=SUM(HIGH,25)/25;
			D5.Name="D5";
			FormulaData E5=SUM(LOW,25)/25;
			E5.Name="E5";
			FormulaData F5=(D5+E5)/2;
			F5.Name="F5";
			FormulaData D6=SUM(HIGH,30)/30;
			D6.Name="D6";
			FormulaData E6=SUM(LOW,30)/30;
			E6.Name="E6";
			FormulaData F6=(D6+E6)/2;
			F6.Name="F6";
			FormulaData D7=SUM(HIGH,35)/35;
			D7.Name="D7";
			FormulaData E7=SUM(LOW,35)/35;
			E7.Name="E7";
			FormulaData F7=(D7+E7)/2;
			F7.Name="F7";
			FormulaData D8=SUM(HIGH,40)/40;
			D8.Name="D8";
			FormulaData E8=SUM(LOW,40)/40;
			E8.Name="E8";
			FormulaData F8=(D8+E8)/2;
			F8.Name="F8";
			FormulaData D9=SUM(HIGH,45)/45;
			D9.Name="D9";
			FormulaData E9=SUM(LOW,45)/45;
			E9.Name="E9";
			FormulaData F9=(D9+E9)/2;
			F9.Name="F9";
			FormulaData D10=SUM(HIGH,50)/50;
			D10.Name="D10";
			FormulaData E10=SUM(LOW,50)/50;
			E10.Name="E10";
			FormulaData F10=(D10+E10)/2;
			F10.Name="F10";
			FormulaData D11=SUM(HIGH,55)/55;
			D11.Name="D11";
			FormulaData E11=SUM(LOW,55)/55;
			E11.Name="E11";
			FormulaData F11=(D11+E11)/2;
			F11.Name="F11";
			FormulaData D12=SUM(HIGH,60)/60;
			D12.Name="D12";
			FormulaData E12=SUM(LOW,60)/60;
			E12.Name="E12";
			FormulaData F12=(D12+E12)/2;
			F12.Name="F12";
			FormulaData D13=SUM(HIGH,65)/65;
			D13.Name="D13";
			FormulaData E13=SUM(LOW,65)/65;
			E13.Name="E13";
			FormulaData F13=(D13+E13)/2;
			F13.Name="F13";
			FormulaData D14=SUM(HIGH,70)/70;
			D14.Name="D14";
			FormulaData E14=SUM(LOW,70)/70;
			E14.Name="E14";
			FormulaData F14=(D14+E14)/2;
			F14.Name="F14";
			FormulaData D15=SUM(HIGH,75)/75;
			D15.Name="D15";
			FormulaData E15=SUM(LOW,75)/75;
			E15.Name="E15";
			FormulaData F15=(D15+E15)/2;
			F15.Name="F15";
			FormulaData D16=SUM(HIGH,80)/80;
			D16.Name="D16";
			FormulaData E16=SUM(LOW,80)/80;
			E16.Name="E16";
			FormulaData F16=(D16+E16)/2;
			F16.Name="F16";
			FormulaData D17=SUM(HIGH,85)/85;
			D17.Name="D17";
			FormulaData E17=SUM(LOW,85)/85;
			E17.Name="E17";
			FormulaData F17=(D17+E17)/2;
			F17.Name="F17";
			FormulaData D18=SUM(HIGH,90)/90;
			D18.Name="D18";
			FormulaData E18=SUM(LOW,90)/90;
			E18.Name="E18";
			FormulaData F18=(D18+E18)/2;
			F18.Name="F18";
			FormulaData D19=SUM(HIGH,95)/95;
			D19.Name="D19";
			FormulaData E19=SUM(LOW,95)/95;
			E19.Name="E19";
			FormulaData F19=(D19+E19)/2;
			F19.Name="F19";
			FormulaData D20=SUM(HIGH,100)/100;
			D20.Name="D20";
			FormulaData E20=SUM(LOW,100)/100;
			E20.Name="E20";
			FormulaData F20=(D20+E20)/2;
			F20.Name="F20";
			// Each A flag is 1 when the close is strictly above that window's average high and 0
			// otherwise, so a close equal to the average counts as 0.
			FormulaData A1=IF(D1<CLOSE,1,0);
			A1.Name="A1";
			FormulaData A2=IF(D2<CLOSE,1,0);
			A2.Name="A2";
			FormulaData A3=IF(D3<CLOSE,1,0);
			A3.Name="A3";
			FormulaData A4=IF(D4<CLOSE,1,0);
			A4.Name="A4";
			FormulaData A5=IF(D5<CLOSE,1,0);
			A5.Name="A5";
			FormulaData A6=IF(D6<CLOSE,1,0);
			A6.Name="A6";
			FormulaData A7=IF(D7<CLOSE,1,0);
			A7.Name="A7";
			FormulaData A8=IF(D8<CLOSE,1,0);
			A8.Name="A8";
			FormulaData A9=IF(D9<CLOSE,1,0);
			A9.Name="A9";
			FormulaData A10=IF(D10<CLOSE,1,0);
			A10.Name="A10";
			FormulaData A11=IF(D11<CLOSE,1,0);
			A11.Name="A11";
			FormulaData A12=IF(D12<CLOSE,1,0);
			A12.Name="A12";
			FormulaData A13=IF(D13<CLOSE,1,0);
			A13.Name="A13";
			FormulaData A14=IF(D14<CLOSE,1,0);
			A14.Name="A14";
			FormulaData A15=IF(D15<CLOSE,1,0);
			A15.Name="A15";
			FormulaData A16=IF(D16<CLOSE,1,0);
			A16.Name="A16";
			FormulaData A17=IF(D17<CLOSE,1,0);
			A17.Name="A17";
			FormulaData A18=IF(D18<CLOSE,1,0);
			A18.Name="A18";
			FormulaData A19=IF(D19<CLOSE,1,0);
			A19.Name="A19";
			FormulaData A20=IF(D20<CLOSE,1,0);
			A20.Name="A20";
			// Total counts how many of the twenty average highs the close beats, from 0 to 20. If
			// the close clears only the 5, 10 and 15-bar averages, A1 to A3 are 1 and Total is 3.
			FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA=MA(Total,5);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn are complementary, and a close equal to the previous close
			// counts as up. Each colouring series uses one of them to choose between its
			// white-brush and solid-brush style.
			FormulaData Closeup=CLOSE>=REF(CLOSE,1);
			Closeup.Name="Closeup";
			FormulaData CloseDn=CLOSE<REF(CLOSE,1);
			CloseDn.Name="CloseDn";
			// For DALDARA k from 2 to 21 the test reads A(k-1), so DALDARA 2 uses the 5-bar window and DALDARA
			// 21 the 100-bar window. DALDARA 1 instead compares Total with the previous bar. Only the
			// branch matching DALDARA can fire, and every other value leaves the bar NaN, so it is
			// unpainted.
			FormulaData AA1=IF(DALDARA==1&Total<REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==0&Closeup,STOCK,IF(DALDARA==3&A2==0&Closeup,STOCK,IF(DALDARA==4&A3==0&Closeup,STOCK,IF(DALDARA==5&A4==0&Closeup,STOCK,IF(DALDARA==6&A5==0&Closeup,STOCK,IF(DALDARA==7&A6==0&Closeup,STOCK,IF(DALDARA==8&A7==0&Closeup,STOCK,IF(DALDARA==9&A8==0&Closeup,STOCK,IF(DALDARA==10&A9==0&Closeup,STOCK,IF(DALDARA==11&A10==0&Closeup,STOCK,IF(DALDARA==12&A11==0&Closeup,STOCK,IF(DALDARA==13&A12==0&Closeup,STOCK,IF(DALDARA==14&A13==0&Closeup,STOCK,IF(DALDARA==15&A14==0&Closeup,STOCK,IF(DALDARA==16&A15==0&Closeup,STOCK,IF(DALDARA==17&A16==0&Closeup,STOCK,IF(DALDARA==18&A17==0&Closeup,STOCK,IF(DALDARA==19&A18==0&Closeup,STOCK,IF(DALDARA==20&A19==0&Closeup,STOCK,IF(DALDARA==21&A20==0&Closeup,STOCK,double.NaN)))))))))))))))))))));
			// The four series split each bar by the selected test and by close direction. AA1
			// takes flag 0 (or falling Total) with an up close, AA2 the same with a down close,
			// and AA3 and AA4 the passing cases. So for DALDARA 1 to 21 at most one returns STOCK
			// on a bar. With DALDARA 4, a close of 101 against a 15-bar average high of 102 gives
			// A3 0, and a rise from 100 paints through AA1.
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2=IF(DALDARA==1&Total<REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==0&CloseDn,STOCK,IF(DALDARA==3&A2==0&CloseDn,STOCK,IF(DALDARA==4&A3==0&CloseDn,STOCK,IF(DALDARA==5&A4==0&CloseDn,STOCK,IF(DALDARA==6&A5==0&CloseDn,STOCK,IF(DALDARA==7&A6==0&CloseDn,STOCK,IF(DALDARA==8&A7==0&CloseDn,STOCK,IF(DALDARA==9&A8==0&CloseDn,STOCK,IF(DALDARA==10&A9==0&CloseDn,STOCK,IF(DALDARA==11&A10==0&CloseDn,STOCK,IF(DALDARA==12&A11==0&CloseDn,STOCK,IF(DALDARA==13&A12==0&CloseDn,STOCK,IF(DALDARA==14&A13==0&CloseDn,STOCK,IF(DALDARA==15&A14==0&CloseDn,STOCK,IF(DALDARA==16&A15==0&CloseDn,STOCK,IF(DALDARA==17&A16==0&CloseDn,STOCK,IF(DALDARA==18&A17==0&CloseDn,STOCK,IF(DALDARA==19&A18==0&CloseDn,STOCK,IF(DALDARA==20&A19==0&CloseDn,STOCK,IF(DALDARA==21&A20==0&CloseDn,STOCK,double.NaN)))))))))))))))))))));
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// For DALDARA 1 the test is Total against the previous bar: Total 7 after 9 goes to
			// AA1 or AA2, while Total 9 after 9 is not falling and goes to AA3 or AA4.
			FormulaData AA3=IF(DALDARA==1&Total>=REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==1&Closeup,STOCK,IF(DALDARA==3&A2==1&Closeup,STOCK,IF(DALDARA==4&A3==1&Closeup,STOCK,IF(DALDARA==5&A4==1&Closeup,STOCK,IF(DALDARA==6&A5==1&Closeup,STOCK,IF(DALDARA==7&A6==1&Closeup,STOCK,IF(DALDARA==8&A7==1&Closeup,STOCK,IF(DALDARA==9&A8==1&Closeup,STOCK,IF(DALDARA==10&A9==1&Closeup,STOCK,IF(DALDARA==11&A10==1&Closeup,STOCK,IF(DALDARA==12&A11==1&Closeup,STOCK,IF(DALDARA==13&A12==1&Closeup,STOCK,IF(DALDARA==14&A13==1&Closeup,STOCK,IF(DALDARA==15&A14==1&Closeup,STOCK,IF(DALDARA==16&A15==1&Closeup,STOCK,IF(DALDARA==17&A16==1&Closeup,STOCK,IF(DALDARA==18&A17==1&Closeup,STOCK,IF(DALDARA==19&A18==1&Closeup,STOCK,IF(DALDARA==20&A19==1&Closeup,STOCK,IF(DALDARA==21&A20==1&Closeup,STOCK,double.NaN)))))))))))))))))))));
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4=IF(DALDARA==1&Total>=REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==1&CloseDn,STOCK,IF(DALDARA==3&A2==1&CloseDn,STOCK,IF(DALDARA==4&A3==1&CloseDn,STOCK,IF(DALDARA==5&A4==1&CloseDn,STOCK,IF(DALDARA==6&A5==1&CloseDn,STOCK,IF(DALDARA==7&A6==1&CloseDn,STOCK,IF(DALDARA==8&A7==1&CloseDn,STOCK,IF(DALDARA==9&A8==1&CloseDn,STOCK,IF(DALDARA==10&A9==1&CloseDn,STOCK,IF(DALDARA==11&A10==1&CloseDn,STOCK,IF(DALDARA==12&A11==1&CloseDn,STOCK,IF(DALDARA==13&A12==1&CloseDn,STOCK,IF(DALDARA==14&A13==1&CloseDn,STOCK,IF(DALDARA==15&A14==1&CloseDn,STOCK,IF(DALDARA==16&A15==1&CloseDn,STOCK,IF(DALDARA==17&A16==1&CloseDn,STOCK,IF(DALDARA==18&A17==1&CloseDn,STOCK,IF(DALDARA==19&A18==1&CloseDn,STOCK,IF(DALDARA==20&A19==1&CloseDn,STOCK,IF(DALDARA==21&A20==1&CloseDn,STOCK,double.NaN)))))))))))))))))))));
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// For DALDARA 22, a close below PLmn is red and a close at or above PLmx is blue. A close
			// between the two (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA5=IF(DALDARA==22&CLOSE<PLmn&Closeup,STOCK,double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6=IF(DALDARA==22&CLOSE<PLmn&CloseDn,STOCK,double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7=IF(DALDARA==22&CLOSE>=PLmx&Closeup,STOCK,double.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8=IF(DALDARA==22&CLOSE>=PLmx&CloseDn,STOCK,double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When DD equals DD1, PLmn equals PLmx and the gold zone is empty; with both at 50, a
			// close of 50 is painted blue by AA7 or AA8.
			FormulaData AA9=IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&Closeup,STOCK,double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10=IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&CloseDn,STOCK,double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three-zone rule to MnTK and MxTK. When Tenkan equals Kijun
			// the middle zone is empty, so a close at that value is blue.
			FormulaData AA11=IF(DALDARA==23&CLOSE<MnTK&Closeup,STOCK,double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12=IF(DALDARA==23&CLOSE<MnTK&CloseDn,STOCK,double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13=IF(DALDARA==23&CLOSE>=MxTK&Closeup,STOCK,double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14=IF(DALDARA==23&CLOSE>=MxTK&CloseDn,STOCK,double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15=IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&Closeup,STOCK,double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16=IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&CloseDn,STOCK,double.NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
			// Only these 41 series are returned. MID, Base, TR, PLmx, PLmn, Total, TotalA and the
			// D, E, F and A series are computed but not placed in the package.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Cloud1,Cloud2,Cloud3,Cloud4,Cloud5,Cloud6,DD,DD1,WD,PLCloud1,PLCloud2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
		}

		/// <summary>
		/// Gives the display name Clouds, which differs from the class name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return ("Clouds");
			}
		}

		public override string Description
		{
			get
			{
				return ("");
			}
		}
	}
}
