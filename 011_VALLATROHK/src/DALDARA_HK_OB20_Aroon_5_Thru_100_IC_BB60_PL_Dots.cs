/*
 * Builds a set of chart series for one run of the formula: bands around a lagged typical-price
 * mean, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills between them, two
 * short lagged averages with a fill, and candle overlays. The candle overlays are chosen by
 * DALDARA. Modes 1 to 21 use a vote of twenty Aroon readings, modes 22 and 23 compare the close
 * with price zones, and any other value draws no candles. Everything is built inside Run from the
 * provider passed in, and only the series listed in the returned package reach the chart.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
/// <summary>
/// Draws price bands, an Ichimoku cloud, two lagged typical-price averages, and bars coloured by a
/// trend rule that the DALDARA parameter selects.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_Aroon_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
{    
    /// <summary>
    /// Each field shares its name, ignoring case, with a parameter registered in the constructor,
    /// and Run reads only these fields.
    /// </summary>
    public double BBN;
    public double P1;
    public double P2;
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    public double CHIKOU_PLT;
    public double DALDARA;

    public DALDARA_HK_OB20_Aroon_5_Thru_100_IC_BB60_PL_Dots()
    {
        // The three numeric strings after each name follow a default, minimum, maximum pattern,
        // for example BBN defaults to 60 within 10 to 100.
        AddParam("BBN", "60", "10", "100", "", FormulaParamType.Number);
        AddParam("P1", "1", ".8", "3", "", FormulaParamType.Number);
        AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Number);
        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Number);
        AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Number);
        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Number);
        // DALDARA spans 0 to 23, but only 1 to 23 select a candle rule in Run.
        AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Number);
    }
    
    /// <summary>
    /// Each call rebuilds every series from the given provider, so no state carries over between
    /// runs apart from the parameter fields.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Set first because every price series below (H, L, C, CLOSE, FML) is built after this
        // assignment.
        DataProvider = DP;


		//BB STUFF

		var MID=REF(MA((H+L+C)/3,BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
		// Bands sit a multiple of the BBN-bar standard deviation of CLOSE from MID, for example
		// MID 100, deviation 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
		var HL=MID+P1*STDP(CLOSE,BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
		var LL=MID-P1*STDP(CLOSE,BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
		var HL2=MID+P2*STDP(CLOSE,BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
		var LL2=MID-P2*STDP(CLOSE,BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
		SETTEXTVISIBLE(MID,false);
		SETTEXTVISIBLE(HL,false);
		SETTEXTVISIBLE(LL,false);
		SETTEXTVISIBLE(HL2,false);
		SETTEXTVISIBLE(LL2,false);

		// IC/Cloud STUFF

		var Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
        // Like Tenkan, Kijun is the midpoint of the highest high and lowest low, here over
        // KIJUNPERIOD bars, so a 26-bar high of 110 and low of 100 give 105.
        var Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
        // With CHIKOU_PLT at 0 the series is NaN on every bar and draws nothing; otherwise it is
        // CLOSE passed to REF with a shift of minus KIJUNPERIOD.
        var Chikou=IF(CHIKOU_PLT==0,NaN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
        var MnTK=MIN(Tenkan,Kijun); MnTK.Name="MnTK";
        var MxTK=MAX(Tenkan,Kijun); MxTK.Name="MxTK";
        // Ties count as bullish because this uses >= and BRTK uses strict <, so the two flags
        // never overlap.
        var BLTK=(Tenkan>=Kijun); BLTK.Name="BLTK";
        var BRTK=(Tenkan<Kijun); BRTK.Name="BRTK";
        // The Tenkan/Kijun midpoint taken KIJUNPERIOD bars earlier.
        var SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
        // Uses a window twice KIJUNPERIOD, 52 bars at the default 26, and then takes its value
        // KIJUNPERIOD bars earlier like SenkouA.
        var SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
        var MnSAB=MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
        var MxSAB=MAX(SenkouA,SenkouB);    MxSAB.Name="MxSAB";
        var BLSAB=(SenkouA>=SenkouB);      BLSAB.Name="BLSAB";
        var BRSAB=(SenkouA<SenkouB);       BRSAB.Name="BRSAB";
        // S1 shades only when both Tenkan and Kijun are above the whole Senkou span, for example
        // Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98 fill from 100 to 103; S2 is the mirror
        // case below the span.
        var S1=FILLRGN((MnTK>MxSAB),MnTK,MxSAB);           S1.SetAttrs("Brush#307FFF00");
        var S2=FILLRGN((MxTK<MnSAB),MxTK,MnSAB);           S2.SetAttrs("Brush#30F4A460");
        // S3 and S4 fill the same SenkouA–SenkouB gap in blue or red depending on which line is
        // higher, and neither fills when the two are equal.
        var S3=FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB); S3.SetAttrs("Brush#300000FF");
        var S4=FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB); S4.SetAttrs("Brush#30FF0000");
        // S5 and S6 colour the Tenkan–Kijun gap cyan or magenta by which line leads, leaving equal
        // values unfilled.
        var S5=FILLRGN((Tenkan>Kijun),Tenkan,Kijun);       S5.SetAttrs("Brush#3500FFFF");
        var S6=FILLRGN((Kijun>Tenkan),Tenkan,Kijun);       S6.SetAttrs("Brush#30FF00FF");
        SETTEXTVISIBLE(Tenkan,false);
        SETTEXTVISIBLE(Kijun,false);
        SETTEXTVISIBLE(Chikou,false);
        SETTEXTVISIBLE(SenkouA,false);
        SETTEXTVISIBLE(SenkouB,false);

		// OB20 STUFF


        var DD=REF(MA((H+L+C)/3,3),1);    DD.Name="DD";     DD.SetAttrs("Width2,ColorDarkGreen");
        // DD1 is DD one bar further back, so the DD/DD1 pair shows whether the 3-bar lagged mean
        // rose or fell on the last step.
        var DD1=REF(DD,1);                DD1.Name="DD1";   DD1.SetAttrs("Width2,ColorDarkGreen");
        var WD=REF(MA((H+L+C)/3,15),1);   WD.Name="WD";     WD.SetAttrs("Width3,ColorRed");
        // PLmx and PLmn order DD and DD1 so that mode 22 can test zones without knowing which one
        // is higher.
        var PLmx=MAX(DD,DD1);              PLmx.Name="PLmx";

        var PLmn=MIN(DD,DD1);              PLmn.Name="PLmn"; 

        SETTEXTVISIBLE(DD,false);
        SETTEXTVISIBLE(DD1,false);
        SETTEXTVISIBLE(WD,false);
        // Light green fills when DD rose above DD1 and darker green when it fell, and nothing is
        // filled when they are equal.
        var PL1=FILLRGN((DD>DD1),DD,DD1); PL1.SetAttrs("Brush#5000FF00");
        var PL2=FILLRGN((DD<DD1),DD,DD1); PL2.SetAttrs("Brush#80008000");

		// AROON STUFF ************************************
		

		var A1 = IF((FML("Aroon(5)[UP]")-FML("Aroon(5)[DOWN]")>= 0),1,0); A1.Name="A1";
		// Each flag is 1 when Aroon UP minus DOWN is zero or more, so ties vote up, and the twenty
		// flags cover periods 5 to 100 in steps of 5.
		var A2 = IF((FML("Aroon(10)[UP]")-FML("Aroon(10)[DOWN]")>= 0),1,0);  A2.Name="A2";
		var A3 = IF((FML("Aroon(15)[UP]")-FML("Aroon(15)[DOWN]")>= 0),1,0); A3.Name="A3";
		var A4 = IF((FML("Aroon(20)[UP]")-FML("Aroon(20)[DOWN]")>= 0),1,0); A4.Name="A4";
		var A5 = IF((FML("Aroon(25)[UP]")-FML("Aroon(25)[DOWN]")>= 0),1,0); A5.Name="A5";
		var A6 = IF((FML("Aroon(30)[UP]")-FML("Aroon(30)[DOWN]")>= 0),1,0); A6.Name="A6";
		var A7 = IF((FML("Aroon(35)[UP]")-FML("Aroon(35)[DOWN]")>= 0),1,0); A7.Name="A7";
		var A8 = IF((FML("Aroon(40)[UP]")-FML("Aroon(40)[DOWN]")>= 0),1,0); A8.Name="A8";
		var A9 = IF((FML("Aroon(45)[UP]")-FML("Aroon(45)[DOWN]")>= 0),1,0); A9.Name="A9";
		var A10 = IF((FML("Aroon(50)[UP]")-FML("Aroon(50)[DOWN]")>= 0),1,0); A10.Name="A10";
		var A11 = IF((FML("Aroon(55)[UP]")-FML("Aroon(55)[DOWN]")>= 0),1,0); A11.Name="A11";
		var A12 = IF((FML("Aroon(60)[UP]")-FML("Aroon(60)[DOWN]")>= 0),1,0);  A12.Name="A12";
		var A13 = IF((FML("Aroon(65)[UP]")-FML("Aroon(65)[DOWN]")>= 0),1,0);  A13.Name="A13";
		var A14 = IF((FML("Aroon(70)[UP]")-FML("Aroon(70)[DOWN]")>= 0),1,0);  A14.Name="A14";
		var A15 = IF((FML("Aroon(75)[UP]")-FML("Aroon(75)[DOWN]")>= 0),1,0);  A15.Name="A15";
		var A16 = IF((FML("Aroon(80)[UP]")-FML("Aroon(80)[DOWN]")>= 0),1,0);  A16.Name="A16";
		var A17 = IF((FML("Aroon(85)[UP]")-FML("Aroon(85)[DOWN]")>= 0),1,0); A17.Name="A17";
		var A18 = IF((FML("Aroon(90)[UP]")-FML("Aroon(90)[DOWN]")>= 0),1,0);  A18.Name="A18";
		var A19 = IF((FML("Aroon(95)[UP]")-FML("Aroon(95)[DOWN]")>= 0),1,0);  A19.Name="A19";
		var A20 = IF((FML("Aroon(100)[UP]")-FML("Aroon(100)[DOWN]")>= 0),1,0); A20.Name="A20";
		// Twenty 0/1 flags times 5 put Total in 0 to 100, for example 13 up votes give 65.
		var Total= (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*5; Total.Name="Total";
        Total.SetAttrs("Width2,ColorBlack");
		// TotalA is the 5-bar mean of Total, for example totals 60, 65, 70, 65 and 60 give 64.
		var TotalA =(MA(Total,5)); TotalA.Name="TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
		// BSL is +1, −1 or 0 by the direction of Total, for example 65 after 60 gives 1.
		var BSL=IF(Total>REF(Total,1),1,IF(Total<REF(Total,1),-1,0)); BSL.Name="BSL";

		// An unchanged close counts as up because Closeup uses >= while CloseDn uses strict <.
		var Closeup=CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
		var CloseDn=CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";

		// DALDARA picks one rule for the whole chart. With DALDARA 1 the trend counts as down when Total
		// fell from the prior bar. With DALDARA 2..21 the reading used is A(DALDARA-1), so DALDARA 2 reads
		// Aroon(5) and DALDARA 21 reads Aroon(100). Values 0, 22 and 23 match no branch here, so the
		// result is NaN and no bar is drawn.
		var AA1=IF(DALDARA==1&Total<REF(Total,1)&Closeup,STOCK,
					IF(DALDARA==2&A1==0&Closeup,STOCK,
					IF(DALDARA==3&A2==0&Closeup,STOCK,
					IF(DALDARA==4&A3==0&Closeup,STOCK,
					IF(DALDARA==5&A4==0&Closeup,STOCK,
					IF(DALDARA==6&A5==0&Closeup,STOCK,

					IF(DALDARA==7&A6==0&Closeup,STOCK,
					IF(DALDARA==8&A7==0&Closeup,STOCK,
					IF(DALDARA==9&A8==0&Closeup,STOCK,
					IF(DALDARA==10&A9==0&Closeup,STOCK,
					IF(DALDARA==11&A10==0&Closeup,STOCK,
					IF(DALDARA==12&A11==0&Closeup,STOCK,
					IF(DALDARA==13&A12==0&Closeup,STOCK,
					IF(DALDARA==14&A13==0&Closeup,STOCK,
					IF(DALDARA==15&A14==0&Closeup,STOCK,
					IF(DALDARA==16&A15==0&Closeup,STOCK,
					IF(DALDARA==17&A16==0&Closeup,STOCK,
					IF(DALDARA==18&A17==0&Closeup,STOCK,
					IF(DALDARA==19&A18==0&Closeup,STOCK,
					IF(DALDARA==20&A19==0&Closeup,STOCK,
					IF(DALDARA==21&A20==0&Closeup,STOCK,NaN)))))))))))))))))))));

		 // White brush with a dark red outline marks an up close while the selected trend reads
		 // down, and AA2 fills the same case for down closes.
		 AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");



		var AA2=IF(DALDARA==1&Total<REF(Total,1)&CloseDn,STOCK,
					IF(DALDARA==2&A1==0&CloseDn,STOCK,
					IF(DALDARA==3&A2==0&CloseDn,STOCK,
					IF(DALDARA==4&A3==0&CloseDn,STOCK,
					IF(DALDARA==5&A4==0&CloseDn,STOCK,
					IF(DALDARA==6&A5==0&CloseDn,STOCK,

					IF(DALDARA==7&A6==0&CloseDn,STOCK,
					IF(DALDARA==8&A7==0&CloseDn,STOCK,
					IF(DALDARA==9&A8==0&CloseDn,STOCK,
					IF(DALDARA==10&A9==0&CloseDn,STOCK,
					IF(DALDARA==11&A10==0&CloseDn,STOCK,
					IF(DALDARA==12&A11==0&CloseDn,STOCK,
					IF(DALDARA==13&A12==0&CloseDn,STOCK,
					IF(DALDARA==14&A13==0&CloseDn,STOCK,
					IF(DALDARA==15&A14==0&CloseDn,STOCK,
					IF(DALDARA==16&A15==0&CloseDn,STOCK,
					IF(DALDARA==17&A16==0&CloseDn,STOCK,
					IF(DALDARA==18&A17==0&CloseDn,STOCK,
					IF(DALDARA==19&A18==0&CloseDn,STOCK,
					IF(DALDARA==20&A19==0&CloseDn,STOCK,
					IF(DALDARA==21&A20==0&CloseDn,STOCK,NaN)))))))))))))))))))));

					 AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



		// Mode 1 treats an unchanged Total as up (>=), matching the strict < used in AA1 and AA2,
		// so each bar falls into one trend side.
		var AA3=IF(DALDARA==1&Total>=REF(Total,1)&Closeup,STOCK,
			IF(DALDARA==2&A1==1&Closeup,STOCK,
			IF(DALDARA==3&A2==1&Closeup,STOCK,
			IF(DALDARA==4&A3==1&Closeup,STOCK,
			IF(DALDARA==5&A4==1&Closeup,STOCK,
			IF(DALDARA==6&A5==1&Closeup,STOCK,

			IF(DALDARA==7&A6==1&Closeup,STOCK,
			IF(DALDARA==8&A7==1&Closeup,STOCK,
			IF(DALDARA==9&A8==1&Closeup,STOCK,
			IF(DALDARA==10&A9==1&Closeup,STOCK,
			IF(DALDARA==11&A10==1&Closeup,STOCK,
			IF(DALDARA==12&A11==1&Closeup,STOCK,
			IF(DALDARA==13&A12==1&Closeup,STOCK,
			IF(DALDARA==14&A13==1&Closeup,STOCK,
			IF(DALDARA==15&A14==1&Closeup,STOCK,
			IF(DALDARA==16&A15==1&Closeup,STOCK,
			IF(DALDARA==17&A16==1&Closeup,STOCK,
			IF(DALDARA==18&A17==1&Closeup,STOCK,
			IF(DALDARA==19&A18==1&Closeup,STOCK,
			IF(DALDARA==20&A19==1&Closeup,STOCK,
			IF(DALDARA==21&A20==1&Closeup,STOCK,NaN)))))))))))))))))))));

			 // Blue outline with white brush marks up closes in an up trend, and AA4 fills blue
			 // for down closes in the same trend.
			 AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");




		var AA4=IF(DALDARA==1&Total>=REF(Total,1)&CloseDn,STOCK,
			IF(DALDARA==2&A1==1&CloseDn,STOCK,
			IF(DALDARA==3&A2==1&CloseDn,STOCK,
			IF(DALDARA==4&A3==1&CloseDn,STOCK,
			IF(DALDARA==5&A4==1&CloseDn,STOCK,
			IF(DALDARA==6&A5==1&CloseDn,STOCK,

			IF(DALDARA==7&A6==1&CloseDn,STOCK,
			IF(DALDARA==8&A7==1&CloseDn,STOCK,
			IF(DALDARA==9&A8==1&CloseDn,STOCK,
			IF(DALDARA==10&A9==1&CloseDn,STOCK,
			IF(DALDARA==11&A10==1&CloseDn,STOCK,
			IF(DALDARA==12&A11==1&CloseDn,STOCK,
			IF(DALDARA==13&A12==1&CloseDn,STOCK,
			IF(DALDARA==14&A13==1&CloseDn,STOCK,
			IF(DALDARA==15&A14==1&CloseDn,STOCK,
			IF(DALDARA==16&A15==1&CloseDn,STOCK,
			IF(DALDARA==17&A16==1&CloseDn,STOCK,
			IF(DALDARA==18&A17==1&CloseDn,STOCK,
			IF(DALDARA==19&A18==1&CloseDn,STOCK,
			IF(DALDARA==20&A19==1&CloseDn,STOCK,
			IF(DALDARA==21&A20==1&CloseDn,STOCK,NaN)))))))))))))))))))));

			 AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



		// In mode 22 the close is compared with the min and max of DD and DD1. A close exactly
		// on PLmn, below PLmx, is gold.
		var AA5=IF(DALDARA==22&CLOSE<PLmn&Closeup,STOCK,NaN); AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

		var AA6=IF(DALDARA==22&CLOSE<PLmn&CloseDn,STOCK,NaN); AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var AA7=IF(DALDARA==22&CLOSE>=PLmx&Closeup,STOCK,NaN); AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		var AA8=IF(DALDARA==22&CLOSE>=PLmx&CloseDn,STOCK,NaN); AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// For example DD 101 and DD1 99 give PLmn 99 and PLmx 101, so a close of 98 is red, 101 is
		// blue and 100 is gold, each hollow on an up close and filled on a down close.
		var AA9=IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&Closeup,STOCK,NaN); AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA10=IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&CloseDn,STOCK,NaN); AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


		// Mode 23 applies the same three-zone rule as mode 22, using the Tenkan/Kijun min and max
		// instead of DD/DD1. A close exactly on MnTK, below MxTK, is gold.
		var AA11=IF(DALDARA==23&CLOSE<MnTK&Closeup,STOCK,NaN); AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

		var AA12=IF(DALDARA==23&CLOSE<MnTK&CloseDn,STOCK,NaN); AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

		var AA13=IF(DALDARA==23&CLOSE>=MxTK&Closeup,STOCK,NaN); AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		var AA14=IF(DALDARA==23&CLOSE>=MxTK&CloseDn,STOCK,NaN); AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// For example Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105, so a close of 104 is
		// gold and 102 is red.
		var AA15=IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&Closeup,STOCK,NaN); AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		var AA16=IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&CloseDn,STOCK,NaN); AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		// Labels are hidden for every candle series, and all of them share the DALDARA gate, so at
		// most one mode's set draws on a chart.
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


        
        // The order of this array is the order of the returned series; intermediate values such as
        // MnSAB, Total and the A flags are computed but not returned.
        return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,S1,S2,S3,S4,S5,S6,
            DD,DD1,WD,PL1,PL2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
          }, "");
    }

    /// <summary>
    /// The name returned for this formula is "Clouds" rather than the class name.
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
