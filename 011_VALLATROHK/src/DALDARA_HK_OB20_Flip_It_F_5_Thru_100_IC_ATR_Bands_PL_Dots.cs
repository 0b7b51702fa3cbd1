/*
 * Builds a price-chart overlay from bar data. It draws a centre line made from smoothed typical
 * prices, with four ATR-scaled bands above and below it, plus Ichimoku-style tenkan, kijun, chikou
 * and senkou lines with shaded fills between them, and short pivot lines made from 3-bar
 * typical-price averages. It also scores each close against twenty high/low midpoints, taken over
 * windows of 5 to 100 bars in steps of 5. The DALDARA parameter picks one colouring rule, and
 * sixteen candle series pass the bar through only where their rule and the close's direction both
 * hold. Run stores the provider, builds every series in one pass and returns them together as a
 * package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_Flip_It_F_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Length of the typical-price average behind MID, and through it behind Base, Cen and all
		/// eight bands.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Bar count for the tenkan high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Bar count for kijun. It also sets the senkou shift and the chikou offset, and half the
		/// senkou B range: 26 gives a 52-bar range.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes every chikou value NaN, so the line is hidden. Any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Picks the single colouring rule that the sixteen candle series in Run apply. The branch
		/// comments in Run give the mapping.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers each tunable value as strings. Run reads the public fields with matching
		/// names, case aside.
		/// </summary>
		public DALDARA_HK_OB20_Flip_It_F_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{

			// Default 60, kept within 10 to 100, in the same argument order that the DALDARA range
			// comment relies on.
			AddParam ("BBN", "60", "10", "100", "");
			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			// Only 0 and 1 are in range, so this works as an on/off switch for the chikou line.
			AddParam ("Chikou_Plt", "0", "0", "1", "");
			// The range 0 to 23 covers every DALDARA value that the bar-colouring branches test.
			AddParam ("DALDARA", "2", "0", "23", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any formula call below, since every series is built after this
			// assignment.
			this.DataProvider = DP;
			// Typical price is (H+L+C)/3, so H 12, L 8 and C 10 give 10. That value is averaged
			// over BBN bars and shifted back one bar. MID feeds Base but is not in the returned
			// package.
			FormulaData jy=REF(MA((H+L+C)/3, BBN),1);
			jy.Name="MID";
			jy.SetAttrs("Width3,ColorBlue");
			// Base smooths MID again over a fixed 60 bars, not a parameter. Every band is an
			// offset from this series.
			FormulaData Output0=MA(jy,60);
			Output0.Name="Base";
			// Multiplying by 1 leaves the 10-bar ATR unchanged. V then averages it over 60 bars to
			// give the band unit.
			FormulaData T=((1)*(ATR(10)));
			T.Name="A";
			FormulaData V=MA(T,60);
			V.Name="TR";
			// Each band is Base plus or minus a multiple of V. With Base 100 and V 2, UB1 to UB4
			// are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764, 94.764,
			// 91.5 and 86.3.
			FormulaData Output1=Output0+6.85*V;
			Output1.Name="UB4";
			Output1.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(Output1, false);
			FormulaData Output2=Output0+(4.25)*V;
			Output2.Name="UB3";
			Output2.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(Output2, false);
			FormulaData Output3=(Output0+((2.618)*V));
			Output3.Name="UB2";
			Output3.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(Output3, false);
			FormulaData Output4=(Output0+((1.618)*V));
			Output4.Name="UB1";
			Output4.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(Output4, false);
			// Cen draws Base's values as a separate series, under its own name and style.
			FormulaData Output5=Output0.Clone();
			Output5.Name="Cen";
			Output5.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Output5, false);
			FormulaData Output6=(Output0-((1.618)*V));
			Output6.Name="LB1";
			Output6.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(Output6, false);
			FormulaData Output7=(Output0-((2.618)*V));
			Output7.Name="LB2";
			Output7.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(Output7, false);
			FormulaData Output8=(Output0-((4.25)*V));
			Output8.Name="LB3";
			Output8.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(Output8, false);
			FormulaData Output9=Output0-6.85*V;
			Output9.Name="LB4";
			Output9.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(Output9, false);
			// Midpoint of the highest high and lowest low over the period. With a 9-bar high of
			// 110 and low of 100, tenkan is 105.
			FormulaData DA=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			DA.Name="Tenkan";
			DA.SetAttrs("ColorCyan");
			FormulaData DB=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			DB.Name="Kijun";
			DB.SetAttrs("ColorMagenta");
			// The offset is the negated kijun period, the opposite sign to the shifts used
			// elsewhere in this method.
			FormulaData DC=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
			DC.Name="Chikou";
			DC.SetAttrs("ColorBlack");
			// The lower and upper of tenkan and kijun, used by the fills and by the DALDARA 23
			// rule.
			FormulaData DD=MIN(new FormulaData[] {DA, DB});
			DD.Name="MnTK";
			FormulaData DE=MAX(new FormulaData[] {DA, DB});
			DE.Name="MxTK";
			FormulaData DF = null;
			DF=((DA)>=(DB));
			DF.Name="BLTK";
			FormulaData DG = null;
			DG=((DA)<(DB));
			DG.Name="BRTK";
			// Average of tenkan and kijun, shifted by KIJUNPERIOD bars.
			FormulaData DH=REF(((DA)+(DB))/2,KIJUNPERIOD);
			DH.Name="SenkouA";
			DH.SetAttrs("colorBlue");
			// Uses a range twice the kijun period before the same shift. With the default 26, that
			// is the 52-bar high/low midpoint shifted 26 bars.
			FormulaData DI=REF(((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2),KIJUNPERIOD);
			DI.Name="SenkouB";
			DI.SetAttrs("Colorred");
			// The lower and upper senkou lines. They are used only to test whether the
			// tenkan/kijun pair lies wholly above or below the cloud.
			FormulaData DJ=MIN(new FormulaData[] {DH, DI});
			DJ.Name="MnSAB";
			FormulaData DK=MAX(new FormulaData[] {DH, DI});
			DK.Name="MxSAB";
			FormulaData DL = null;
			DL=((DH)>=(DI));
			DL.Name="BLSAB";
			FormulaData DM = null;
			DM=((DH)<(DI));
			DM.Name="BRSAB";
			// Shades between MnTK and MxSAB only where both tenkan and kijun sit above both senkou
			// lines.
			FormulaData DN=FILLRGN(((DD)>(DK)),DD,DK);
			DN.SetAttrs("Brush#307FFF00");
			// Shades between MxTK and MnSAB only where both tenkan and kijun sit below both senkou
			// lines.
			FormulaData DO=FILLRGN(((DE)<(DJ)),DE,DJ);
			DO.SetAttrs("Brush#30F4A460");
			// The two senkou fills use strict tests, so on bars where SenkouA equals SenkouB
			// neither one shades.
			FormulaData DPF=FILLRGN(((DH)>(DI)),DH,DI);
			DPF.SetAttrs("Brush#300000FF");
			FormulaData DQ=FILLRGN(((DI)>(DH)),DH,DI);
			DQ.SetAttrs("Brush#30FF0000");
			// The tenkan/kijun fills are also strict, so equal tenkan and kijun leave that bar
			// unshaded.
			FormulaData DR=FILLRGN(((DA)>(DB)),DA,DB);
			DR.SetAttrs("Brush#3500FFFF");
			FormulaData DS=FILLRGN(((DB)>(DA)),DA,DB);
			DS.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(DA, false);
			SETTEXTVISIBLE(DB, false);
			SETTEXTVISIBLE(DC, false);
			SETTEXTVISIBLE(DH, false);
			SETTEXTVISIBLE(DI, false);
			// A 3-bar typical-price average shifted back one bar. DD1 is the same series shifted
			// one more bar.
			FormulaData DT=REF(MA((H+L+C)/3,3),1);
			DT.Name="DD";
			DT.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DU=REF(DT,1);
			DU.Name="DD1";
			DU.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar typical-price average shifted back one bar. It is drawn only as a line and
			// feeds no test.
			FormulaData DV=REF(MA((H+L+C)/3,15),1);
			DV.Name="WD";
			DV.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the two pivot lines. Only the DALDARA 22 rule uses them.
			FormulaData DW=MAX(new FormulaData[] {DT, DU});
			DW.Name="PLmx";
			FormulaData DX=MIN(new FormulaData[] {DT, DU});
			DX.Name="PLmn";
			SETTEXTVISIBLE(DT, false);
			SETTEXTVISIBLE(DU, false);
			SETTEXTVISIBLE(DV, false);
			// Shades between DD and DD1, one brush where DD is higher and the other where it is
			// lower. Equal values shade neither.
			FormulaData DY=FILLRGN(((DT)>(DU)),DT,DU);
			DY.SetAttrs("Brush#5000FF00");
			FormulaData DZ=FILLRGN(((DT)<(DU)),DT,DU);
			DZ.SetAttrs("Brush#80008000");
			// Each window n from 5 to 100 in steps of 5 gives an average high D, an average low E
			// and their midpoint F. With a 5-bar high sum of 550 and low sum of 500, D1 is 110, E1
			// is 100 and F1 is 105.
			FormulaData Output10=SUM(HIGH,5)/5;
			Output10.Name="D1";
			FormulaData Output11=SUM(LOW,5)/5;
			Output11.Name="E1";
			FormulaData Output12=(Output10+Output11)/2;
			Output12.Name="F1";
			FormulaData Output13=SUM(HIGH,10)/10;
			Output13.Name="D2";
			FormulaData Output14=SUM(LOW,10)/10;
			Output14.Name="E2";
			FormulaData Output15=(Output13+Output14)/2;
			Output15.Name="F2";
			FormulaData Output16=SUM(HIGH,15)/15;
			Output16.Name="D3";
			FormulaData Output17=SUM(LOW,15)/15;
			Output17.Name="E3";
			FormulaData Output18=(Output16+Output17)/2;
			Output18.Name="F3";
			FormulaData Output19=SUM(HIGH,20)/20;
			Output19.Name="D4";
			FormulaData Output20=SUM(LOW,20)/20;
			Output20.Name="E4";
			FormulaData Output21=(Output19+Output20)/2;
			Output21.Name="F4";
			FormulaData Output22=SUM(HIGH,25)/25;
			Output22.Name="D5";
			FormulaData Output23=SUM(LOW,25)/25;
			Output23.Name="E5";
			FormulaData Output24=(Output22+Output23)/2;
			Output24.Name="F5";
			FormulaData Output25=SUM(HIGH,30)/30;
			Output25.Name="D6";
			FormulaData Output26=SUM(LOW,30)/30;
			Output26.Name="E6";
			FormulaData Output27=(Output25+Output26)/2;
			Output27.Name="F6";
			FormulaData Output28=SUM(HIGH,35)/35;
			Output28.Name="D7";
			FormulaData Output29=SUM(LOW,35)/35;
			Output29.Name="E7";
			FormulaData Output30=(Output28+Output29)/2;
			Output30.Name="F7";
			FormulaData Output31=SUM(HIGH,40)/40;
			Output31.Name="D8";
			FormulaData Output32=SUM(LOW,40)/40;
			Output32.Name="E8";
			FormulaData Output33=(Output31+Output32)/2;
			Output33.Name="F8";
			FormulaData Output34=SUM(HIGH,45)/45;
			Output34.Name="D9";
			FormulaData Output35=SUM(LOW,45)/45;
			Output35.Name="E9";
			FormulaData Output36=(Output34+Output35)/2;
			Output36.Name="F9";
			FormulaData Output37=SUM(HIGH,50)/50;
			Output37.Name="D10";
			FormulaData Output38=SUM(LOW,50)/50;
			Output38.Name="E10";
			FormulaData Output39=(Output37+Output38)/2;
			Output39.Name="F10";
			FormulaData Output40=SUM(HIGH,55)/55;
			Output40.Name="D11";
			FormulaData Output41=SUM(LOW,55)/55;
			Output41.Name="E11";
			FormulaData Output42=(Output40+Output41)/2;
			Output42.Name="F11";
			FormulaData Output43=SUM(HIGH,60)/60;
			Output43.Name="D12";
			FormulaData Output44=SUM(LOW,60)/60;
			Output44.Name="E12";
			FormulaData Output45=(Output43+Output44)/2;
			Output45.Name="F12";
			FormulaData Output46=SUM(HIGH,65)/65;
			Output46.Name="D13";
			FormulaData Output47=SUM(LOW,65)/65;
			Output47.Name="E13";
			FormulaData Output48=(Output46+Output47)/2;
			Output48.Name="F13";
			FormulaData Output49=SUM(HIGH,70)/70;
			Output49.Name="D14";
			FormulaData Output50=SUM(LOW,70)/70;
			Output50.Name="E14";
			FormulaData Output51=(Output49+Output50)/2;
			Output51.Name="F14";
			FormulaData Output52=SUM(HIGH,75)/75;
			Output52.Name="D15";
			FormulaData Output53=SUM(LOW,75)/75;
			Output53.Name="E15";
			FormulaData Output54=(Output52+Output53)/2;
			Output54.Name="F15";
			FormulaData Output55=SUM(HIGH,80)/80;
			Output55.Name="D16";
			FormulaData Output56=SUM(LOW,80)/80;
			Output56.Name="E16";
			FormulaData Output57=(Output55+Output56)/2;
			Output57.Name="F16";
			FormulaData Output58=SUM(HIGH,85)/85;
			Output58.Name="D17";
			FormulaData Output59=SUM(LOW,85)/85;
			Output59.Name="E17";
			FormulaData Output60=(Output58+Output59)/2;
			Output60.Name="F17";
			FormulaData Output61=SUM(HIGH,90)/90;
			Output61.Name="D18";
			FormulaData Output62=SUM(LOW,90)/90;
			Output62.Name="E18";
			FormulaData Output63=(Output61+Output62)/2;
			Output63.Name="F18";
			FormulaData Output64=SUM(HIGH,95)/95;
			Output64.Name="D19";
			FormulaData Output65=SUM(LOW,95)/95;
			Output65.Name="E19";
			FormulaData Output66=(Output64+Output65)/2;
			Output66.Name="F19";
			FormulaData Output67=SUM(HIGH,100)/100;
			Output67.Name="D20";
			FormulaData Output68=SUM(LOW,100)/100;
			Output68.Name="E20";
			FormulaData Output69=(Output67+Output68)/2;
			Output69.Name="F20";
			// Each flag is 1 when the close is strictly above that window's F midpoint, otherwise
			// 0. A close equal to F gives 0.
			FormulaData Output70=IF((Output12 < CLOSE),1,0);
			Output70.Name="A1";
			FormulaData Output71=IF((Output15 < CLOSE),1,0);
			Output71.Name="A2";
			FormulaData Output72=IF((Output18 < CLOSE),1,0);
			Output72.Name="A3";
			FormulaData Output73=IF((Output21 < CLOSE),1,0);
			Output73.Name="A4";
			FormulaData Output74=IF((Output24 < CLOSE),1,0);
			Output74.Name="A5";
			FormulaData Output75=IF((Output27 < CLOSE),1,0);
			Output75.Name="A6";
			FormulaData Output76=IF((Output30 < CLOSE),1,0);
			Output76.Name="A7";
			FormulaData Output77=IF((Output33 < CLOSE),1,0);
			Output77.Name="A8";
			FormulaData Output78=IF((Output36 < CLOSE),1,0);
			Output78.Name="A9";
			FormulaData Output79=IF((Output39 < CLOSE),1,0);
			Output79.Name="A10";
			FormulaData Output80=IF((Output42 < CLOSE),1,0);
			Output80.Name="A11";
			FormulaData Output81=IF((Output45 < CLOSE),1,0);
			Output81.Name="A12";
			FormulaData Output82=IF((Output48 < CLOSE),1,0);
			Output82.Name="A13";
			FormulaData Output83=IF((Output51 < CLOSE),1,0);
			Output83.Name="A14";
			FormulaData Output84=IF((Output54 < CLOSE),1,0);
			Output84.Name="A15";
			FormulaData Output85=IF((Output57 < CLOSE),1,0);
			Output85.Name="A16";
			FormulaData Output86=IF((Output60 < CLOSE),1,0);
			Output86.Name="A17";
			FormulaData Output87=IF((Output63 < CLOSE),1,0);
			Output87.Name="A18";
			FormulaData Output88=IF((Output66 < CLOSE),1,0);
			Output88.Name="A19";
			FormulaData Output89=IF((Output69 < CLOSE),1,0);
			Output89.Name="A20";
			// Counts the windows whose midpoint the close exceeds, giving 0 to 20. A close above
			// only F1, F2 and F3 gives 3.
			FormulaData Output90=Output70+Output71+Output72+Output73+Output74+Output75+Output76+Output77+Output78+Output79+Output80+Output81+Output82+Output83+Output84+Output85+Output86+Output87+Output88+Output89;
			Output90.Name="Total";
			Output90.SetAttrs("Width3,ColorBlack");
			// TotalA is computed here but not placed in the returned package.
			FormulaData Output91=MA(Output90,5);
			Output91.Name="TotalA";
			Output91.SetAttrs("Width3,ColorRed");
			// These two tests are complements, so a bar whose close comparison is defined falls in
			// exactly one of them.
			FormulaData DAA=((CLOSE)>=(REF(CLOSE,1)));
			DAA.Name="Closeup";
			FormulaData DAB=((CLOSE)<(REF(CLOSE,1)));
			DAB.Name="CloseDn";
			// DALDARA selects the trend test. 1 compares Total with the previous bar; 2 through 21 use
			// A1 through A20, so DALDARA k reads the flag for window k-1. With DALDARA 0, or any value
			// these branches do not name, the bar is NaN and is not drawn by this series.
			FormulaData DAC=IF(((DALDARA)==(1)) & (Output90<REF(Output90,1))& (DAA),STOCK,(IF(((DALDARA)==(2))  & (Output70==0 ) & (DAA),STOCK,(IF(((DALDARA)==(3)) & (Output71==0 ) & (DAA),STOCK,(IF(((DALDARA)==(4)) & (Output72==0) & (DAA),STOCK,(IF(((DALDARA)==(5)) & (Output73==0 ) & (DAA),STOCK,(IF(((DALDARA)==(6)) & (Output74==0 ) & (DAA),STOCK,(IF(((DALDARA)==(7)) & (Output75==0 ) & (DAA),STOCK,(IF(((DALDARA)==(8)) &(Output76==0 ) & (DAA),STOCK,(IF(((DALDARA)==(9)) & (Output77==0 ) & (DAA),STOCK,(IF(((DALDARA)==(10)) & (Output78==0 ) & (DAA),STOCK,(IF(((DALDARA)==(11)) & (Output79==0 ) & (DAA),STOCK,(IF(((DALDARA)==(12))& (Output80==0 ) & (DAA),STOCK,(IF(((DALDARA)==(13)) & (Output81==0 ) & (DAA),STOCK,(IF(((DALDARA)==(14)) & (Output82==0 ) & (DAA),STOCK,(IF(((DALDARA)==(15)) & (Output83==0 ) & (DAA),STOCK,(IF(((DALDARA)==(16))& (Output84==0 ) & (DAA),STOCK,(IF(((DALDARA)==(17))  & (Output85==0 ) & (DAA),STOCK,(IF(((DALDARA)==(18))  & (Output86==0 ) & (DAA),STOCK,(IF(((DALDARA)==(19))  & (Output87==0 ) & (DAA),STOCK,(IF(((DALDARA)==(20))  & (Output88==0 ) & (DAA),STOCK,(IF(((DALDARA)==(21)) & (Output89==0 ) & (DAA),STOCK,double.NaN)))))))))))))))))))))))))))))))))))))))));
			DAC.Name="AA1";
			// Up closes use a white brush and down closes a brush in the line colour, so the
			// series pairs split on close direction.
			DAC.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA1 and AA2 take the bearish case: a flag of 0, or a Total lower than the last
			// bar's. AA3 and AA4 take the bullish case. The flags are only ever 0 or 1, so for
			// DALDARA 1 to 21 a bar with a defined test meets exactly one of the four series.
			FormulaData DAD=IF(((DALDARA)==(1)) & (Output90<REF(Output90,1))& (DAB),STOCK,(IF(((DALDARA)==(2))  & (Output70==0 ) & (DAB),STOCK,(IF(((DALDARA)==(3)) & (Output71==0 ) & (DAB),STOCK,(IF(((DALDARA)==(4)) & (Output72==0) & (DAB),STOCK,(IF(((DALDARA)==(5)) & (Output73==0 ) & (DAB),STOCK,(IF(((DALDARA)==(6)) & (Output74==0 ) & (DAB),STOCK,(IF(((DALDARA)==(7)) & (Output75==0 ) & (DAB),STOCK,(IF(((DALDARA)==(8)) &(Output76==0 ) & (DAB),STOCK,(IF(((DALDARA)==(9)) & (Output77==0 ) & (DAB),STOCK,(IF(((DALDARA)==(10)) & (Output78==0 ) & (DAB),STOCK,(IF(((DALDARA)==(11)) & (Output79==0 ) & (DAB),STOCK,(IF(((DALDARA)==(12))& (Output80==0 ) & (DAB),STOCK,(IF(((DALDARA)==(13)) & (Output81==0 ) & (DAB),STOCK,(IF(((DALDARA)==(14)) & (Output82==0 ) & (DAB),STOCK,(IF(((DALDARA)==(15)) & (Output83==0 ) & (DAB),STOCK,(IF(((DALDARA)==(16))& (Output84==0 ) & (DAB),STOCK,(IF(((DALDARA)==(17))  & (Output85==0 ) & (DAB),STOCK,(IF(((DALDARA)==(18))  & (Output86==0 ) & (DAB),STOCK,(IF(((DALDARA)==(19))  & (Output87==0 ) & (DAB),STOCK,(IF(((DALDARA)==(20))  & (Output88==0 ) & (DAB),STOCK,(IF(((DALDARA)==(21)) & (Output89==0 ) & (DAB),STOCK,double.NaN)))))))))))))))))))))))))))))))))))))))));
			DAD.Name="AA2";
			DAD.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// With DALDARA 1, a Total equal to the previous bar falls on this rising side, because the
			// test uses >=.
			FormulaData DAE=IF(((DALDARA)==(1)) & (Output90>=REF(Output90,1)) & (DAA),STOCK,(IF(((DALDARA)==(2)) & (Output70==1) & (DAA),STOCK,(IF(((DALDARA)==(3)) & (Output71==1) & (DAA),STOCK,(IF(((DALDARA)==(4))  & (Output72==1) & (DAA),STOCK,(IF(((DALDARA)==(5)) & (Output73==1)  & (DAA),STOCK,(IF(((DALDARA)==(6)) & (Output74==1) & (DAA),STOCK,(IF(((DALDARA)==(7)) & (Output75==1)& (DAA),STOCK,(IF(((DALDARA)==(8)) & (Output76==1)  & (DAA),STOCK,(IF(((DALDARA)==(9)) & (Output77==1)  & (DAA),STOCK,(IF(((DALDARA)==(10))  & (Output78==1)  & (DAA),STOCK,(IF(((DALDARA)==(11)) & (Output79==1) & (DAA),STOCK,(IF(((DALDARA)==(12)) & (Output80==1) & (DAA),STOCK,(IF(((DALDARA)==(13)) & (Output81==1) & (DAA),STOCK,(IF(((DALDARA)==(14)) & (Output82==1) & (DAA),STOCK,(IF(((DALDARA)==(15)) & (Output83==1) & (DAA),STOCK,(IF(((DALDARA)==(16)) & (Output84==1) & (DAA),STOCK,(IF(((DALDARA)==(17)) & (Output85==1) & (DAA),STOCK,(IF(((DALDARA)==(18)) & (Output86==1) & (DAA),STOCK,(IF(((DALDARA)==(19)) & (Output87==1) & (DAA),STOCK,(IF(((DALDARA)==(20)) & (Output88==1) & (DAA),STOCK,(IF(((DALDARA)==(21)) & (Output89==1) & (DAA),STOCK,double.NaN)))))))))))))))))))))))))))))))))))))))));
			// DALDARA 5 reads A4, the 20-bar window. A close above F4 on a bar that closes up is
			// drawn only here.
			DAE.Name="AA3";
			DAE.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData DAF=IF(((DALDARA)==(1)) & (Output90>=REF(Output90,1)) & (DAB),STOCK,(IF(((DALDARA)==(2)) & (Output70==1) & (DAB),STOCK,(IF(((DALDARA)==(3)) & (Output71==1) & (DAB),STOCK,(IF(((DALDARA)==(4))  & (Output72==1) & (DAB),STOCK,(IF(((DALDARA)==(5)) & (Output73==1)  & (DAB),STOCK,(IF(((DALDARA)==(6)) & (Output74==1) & (DAB),STOCK,(IF(((DALDARA)==(7)) & (Output75==1)& (DAB),STOCK,(IF(((DALDARA)==(8)) & (Output76==1)  & (DAB),STOCK,(IF(((DALDARA)==(9)) & (Output77==1)  & (DAB),STOCK,(IF(((DALDARA)==(10))  & (Output78==1)  & (DAB),STOCK,(IF(((DALDARA)==(11)) & (Output79==1) & (DAB),STOCK,(IF(((DALDARA)==(12)) & (Output80==1) & (DAB),STOCK,(IF(((DALDARA)==(13)) & (Output81==1) & (DAB),STOCK,(IF(((DALDARA)==(14)) & (Output82==1) & (DAB),STOCK,(IF(((DALDARA)==(15)) & (Output83==1) & (DAB),STOCK,(IF(((DALDARA)==(16)) & (Output84==1) & (DAB),STOCK,(IF(((DALDARA)==(17)) & (Output85==1) & (DAB),STOCK,(IF(((DALDARA)==(18)) & (Output86==1) & (DAB),STOCK,(IF(((DALDARA)==(19)) & (Output87==1) & (DAB),STOCK,(IF(((DALDARA)==(20)) & (Output88==1) & (DAB),STOCK,(IF(((DALDARA)==(21)) & (Output89==1) & (DAB),STOCK,double.NaN)))))))))))))))))))))))))))))))))))))))));
			DAF.Name="AA4";
			DAF.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 tests the close against the pivot lines. Below PLmn is red, at or above PLmx
			// is blue, and between (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is
			// gold.
			FormulaData DAG=IF(((DALDARA)==(22)) & (CLOSE< DX) & (DAA),STOCK,double.NaN);
			DAG.Name="AA5";
			DAG.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData DAH=IF(((DALDARA)==(22)) & (CLOSE< DX) & (DAB),STOCK,double.NaN);
			DAH.Name="AA6";
			DAH.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData DAI=IF(((DALDARA)==(22)) & (CLOSE>= DW) & (DAA),STOCK,double.NaN);
			DAI.Name="AA7";
			DAI.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData DAJ=IF(((DALDARA)==(22)) & (CLOSE>= DW) & (DAB),STOCK,double.NaN);
			DAJ.Name="AA8";
			DAJ.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When DD equals DD1, PLmn equals PLmx and this gold range is empty, so every such bar
			// is red or blue.
			FormulaData DAK=IF(((DALDARA)==(22)) & (CLOSE>=DX) & (CLOSE<DW) & (DAA),STOCK,double.NaN);
			DAK.Name="AA9";
			DAK.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData DAL=IF(((DALDARA)==(22)) & (CLOSE>=DX) & (CLOSE<DW) & (DAB),STOCK,double.NaN);
			DAL.Name="AA10";
			DAL.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same red, blue and gold split against the lower and upper of
			// tenkan and kijun. A close exactly on MnTK, below MxTK, is gold.
			FormulaData DAM=IF(((DALDARA)==(23)) & (CLOSE< DD) & (DAA),STOCK,double.NaN);
			DAM.Name="AA11";
			DAM.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData DAN=IF(((DALDARA)==(23)) & (CLOSE< DD) & (DAB),STOCK,double.NaN);
			DAN.Name="AA12";
			DAN.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData DAO=IF(((DALDARA)==(23)) & (CLOSE>= DE) & (DAA),STOCK,double.NaN);
			DAO.Name="AA13";
			DAO.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData DAP=IF(((DALDARA)==(23)) & (CLOSE>= DE) & (DAB),STOCK,double.NaN);
			DAP.Name="AA14";
			DAP.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When tenkan equals kijun, MnTK equals MxTK and this gold range is empty, so the bar
			// is red or blue.
			FormulaData DAQ=IF(((DALDARA)==(23)) & (CLOSE>=DD) & (CLOSE<DE) & (DAA),STOCK,double.NaN);
			DAQ.Name="AA15";
			DAQ.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData DAR=IF(((DALDARA)==(23)) & (CLOSE>=DD) & (CLOSE<DE) & (DAB),STOCK,double.NaN);
			DAR.Name="AA16";
			DAR.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE(DAC, false);
			SETTEXTVISIBLE(DAD, false);
			SETTEXTVISIBLE(DAE, false);
			SETTEXTVISIBLE(DAF, false);
			SETTEXTVISIBLE(DAG, false);
			SETTEXTVISIBLE(DAH, false);
			SETTEXTVISIBLE(DAI, false);
			SETTEXTVISIBLE(DAJ, false);
			SETTEXTVISIBLE(DAK, false);
			SETTEXTVISIBLE(DAL, false);
			SETTEXTVISIBLE(DAM, false);
			SETTEXTVISIBLE(DAN, false);
			SETTEXTVISIBLE(DAO, false);
			SETTEXTVISIBLE(DAP, false);
			SETTEXTVISIBLE(DAQ, false);
			SETTEXTVISIBLE(DAR, false);
			// The package holds the bands, the Ichimoku lines and fills, the pivot lines and
			// fills, and the sixteen candle series. MID, Base, the window averages, the flags and
			// Total only feed these series and are left out.
			return new FormulaPackage(new FormulaData[] {Output1,Output2,Output3,Output4,Output5,Output6,Output7,Output8,Output9,DA,DB,DC,DH,DI,DN,DO,DPF,DQ,DR,DS,DT,DU,DV,DY,DZ,DAC,DAD,DAE,DAF,DAG,DAH,DAI,DAJ,DAK,DAL,DAM,DAN,DAO,DAP,DAQ,DAR}, "");
		}

		/// <summary>
		/// Display name shown for this formula.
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
