/*
 * Builds a chart overlay from price and volume series in one Run call. It draws ATR bands around a
 * twice-smoothed typical price, Tenkan/Kijun/Senkou lines with shaded regions between them, and a
 * narrow band from a lagged 3-bar typical-price average. It also colours each bar by one of
 * several tests chosen by DALDARA. Most of those tests use twenty volume-weighted direction
 * averages with periods 4 to 80. The constructor registers the parameters, and Run assigns
 * DataProvider before building any series. Run then builds each series after the ones it reads and
 * returns the drawn ones in a FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Each Run call rebuilds every series from the provider it is given; the public fields are the
    /// only other state it reads.
    /// </summary>
    [UserCategoryAttribute("HK")]
  public  class DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase

	{
        /// <summary>
        /// Each field has a parameter of the same name, ignoring case, registered in the
        /// constructor, and Run reads the fields directly inside its formulas.
        /// </summary>
        public
        double BBN , P1 , P2 , TENKANPERIOD , KIJUNPERIOD , CHIKOU_PLT , DALDARA ;
        
        /// <summary>
        /// Registers the seven parameters; the four values after each name are the default, lower
        /// bound, upper bound and an empty string.
        /// </summary>
        public DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_4_Thru_80_IC_ATR_Bands_PL_Dots ()
		{
        // BBN is the length of the typical-price average behind MID, and so behind Base, Cen and
        // all eight ATR bands.
        AddParam("BBN","60","10","100","",FormulaParamType.FPT_TEXT);
        AddParam("P1","1",".8","3","",FormulaParamType.FPT_TEXT);
        AddParam("P2","2","1.8","4","",FormulaParamType.FPT_TEXT);
        AddParam("TenkanPeriod","9","0","100","",FormulaParamType.FPT_TEXT);
        AddParam("KijunPeriod","26","0","100","",FormulaParamType.FPT_TEXT);
        // Chikou_Plt 0 makes Run return an all-NaN Chikou series, so the line draws nothing; any
        // other value plots the shifted close.
        AddParam("Chikou_Plt","0","0","1","",FormulaParamType.FPT_TEXT);
        // DALDARA selects the bar-colour mode. 1 to 21 are the volume modes, 22 uses the DD band and
        // 23 uses the Tenkan/Kijun band. Any other value, such as 0, leaves every AA series at
        // NaN.
        AddParam("DALDARA","2","0","23","",FormulaParamType.FPT_TEXT);
        
        }
        
        /// <summary>
        /// DataProvider is assigned first so that H, L, C, V and the series functions below draw
        /// their data from DP.
        /// </summary>
        public override FormulaPackage Run (JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {DataProvider = DP;
      
        // The REF of 1 means MID at a bar is the previous bar's average, so the current bar's
        // high, low and close never move it.
        FormulaData MID = REF(	MA(	(H+L+C)/3	,BBN)	,1);MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
FormulaData Base = MA(MID,60);Base.Name = "Base";
// TR is the 60-bar average of the 10-bar ATR. Bands are Base plus or minus a multiple of TR, so
// with Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the LB lines
// mirror them downward.
FormulaData A= 1*ATR(10);A.Name = "A";FormulaData TR=MA(A,60);TR.Name = "TR";
FormulaData UB4=Base+6.85*TR;UB4.Name = "UB4";UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);
FormulaData UB3=Base+4.25*TR;UB3.Name = "UB3";UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
FormulaData UB2=Base+2.618*TR;UB2.Name = "UB2";UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
FormulaData UB1=Base+1.618*TR;UB1.Name = "UB1";UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
FormulaData Cen=Base.Clone();Cen.Name = "Cen";Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,false);
FormulaData LB1=Base-1.618*TR;LB1.Name = "LB1";LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
FormulaData LB2=Base-2.618*TR;LB2.Name = "LB2";LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
FormulaData LB3=Base-4.25*TR;LB3.Name = "LB3";LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
FormulaData LB4=Base-6.85*TR;LB4.Name = "LB4";LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);
//============== CLouds ==================================
FormulaData Tenkan=(	HHV(	H	,TENKANPERIOD)+LLV(L,TENKANPERIOD)	)/2;Tenkan.Name = "Tenkan";Tenkan.SetAttrs("ColorCyan");
// Both lines are midpoints of the highest high and lowest low over their window; with the defaults
// Tenkan spans 9 bars and Kijun 26.
FormulaData Kijun=(	HHV(	H	,KIJUNPERIOD)+LLV(L,KIJUNPERIOD)	)/2;Kijun.Name = "Kijun";Kijun.SetAttrs("ColorMagenta");
// The close is shifted by the negated Kijun period, the opposite direction to the positive shift
// used for the Senkou lines.
FormulaData Chikou=IF(	CHIKOU_PLT==0	,double.NaN	,REF(C	,-KIJUNPERIOD));Chikou.Name = "Chikou";Chikou.SetAttrs("ColorBlack");
// MnTK and MxTK order the Tenkan/Kijun pair per bar, for the fills below and for the DALDARA 23
// zones.
FormulaData MnTK=	MIN(	Tenkan	,Kijun)	;MnTK.Name = "MnTK";
FormulaData MxTK=	MAX(	Tenkan	,Kijun)	;MxTK.Name = "MxTK";
FormulaData BLTK=	Tenkan>=Kijun	;BLTK.Name = "BLTK";
FormulaData BRTK=	Tenkan<Kijun	;BRTK.Name = "BRTK";
// SenkouA at a bar is the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier; with the default 26
// it is the value 26 bars back.
FormulaData SenkouA = REF(	(	Tenkan+Kijun)/2	,KIJUNPERIOD);SenkouA.Name = "SenkouA";SenkouA.SetAttrs("colorBlue");
// SenkouB uses a window twice the Kijun period (52 bars by default) and is also taken KIJUNPERIOD
// bars back.
FormulaData SenkouB = REF(	(	HHV(	H	,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2	,KIJUNPERIOD);SenkouB.Name = "SenkouB";SenkouB.SetAttrs("Colorred");
FormulaData MnSAB=	MIN(	SenkouA	,SenkouB)	;MnSAB.Name = "MnSAB";
FormulaData MxSAB=	MAX(	SenkouA	,SenkouB)	;MxSAB.Name = "MxSAB";
FormulaData BLSAB=	SenkouA>=SenkouB	;BLSAB.Name = "BLSAB";
FormulaData BRSAB=	SenkouA<SenkouB	;BRSAB.Name = "BRSAB";
// BTUP shades only where both Tenkan and Kijun lie above both Senkou lines, and BTDN only where
// both lie below both; a partial overlap gets neither.
FormulaData BTUP = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);BTUP.SetAttrs("Brush#307FFF00");
FormulaData BTDN= FILLRGN(MxTK<MnSAB,MxTK,MnSAB);BTDN.SetAttrs("Brush#30F4A460");
// Strict comparisons mean bars where SenkouA equals SenkouB, or Tenkan equals Kijun, get no
// shading from either fill of that pair.
FormulaData SAUP= FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);SAUP.SetAttrs("Brush#300000FF");
FormulaData SADN = FILLRGN(SenkouA<SenkouB,SenkouA,SenkouB);SADN.SetAttrs("Brush#30FF0000");
FormulaData ChUP = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);ChUP.SetAttrs("Brush#3500FFFF");
FormulaData ChDN= FILLRGN(Tenkan<Kijun,Tenkan,Kijun);ChDN.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(Tenkan,false);SETTEXTVISIBLE(Kijun,false);SETTEXTVISIBLE(Chikou,false);SETTEXTVISIBLE(SenkouA,false);SETTEXTVISIBLE(SenkouB,false);
//================== PL Dots & PL Line ===================
FormulaData DD= REF(	MA(	(H+L+C)/3	, 3)	,1);DD.Name = "DD";DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1=	REF(	DD	,1)	;DD1.Name = "DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
// WD follows the same lagged pattern as DD but averages over 15 bars.
FormulaData WD = REF(	MA(	(H+L+C)/3	, 15)	,1);WD.Name = "WD";WD.SetAttrs("Width3,ColorRed");
FormulaData PLmx=	MAX(	DD	,DD1)	;PLmx.Name = "PLmx";
FormulaData PLmn=	MIN(	DD	,DD1)	;PLmn.Name = "PLmn";
SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
// PLUP shades between DD and DD1 while DD is rising and PLDN while it is falling; equal values get
// neither.
FormulaData PLUP= FILLRGN(DD>DD1,DD,DD1);PLUP.SetAttrs("Brush#5000FF00");
FormulaData PLDN= FILLRGN(DD<DD1,DD,DD1);PLDN.SetAttrs("Brush#80008000");
//================== Relative Volume Index 4 Thru 80 =======================
FormulaData B1 = MA(IF(	C>REF(	C	,4)	,1	, (-1)	)	* (V/MA(	V	,4)	)	, 4);B1.Name = "B1";
FormulaData B2 = MA(IF(	C>REF(	C	,8)	,1	, (-1)	)	* (V/MA(	V	,8)	)	, 8);B2.Name = "B2";
FormulaData B3 = MA(IF(	C>REF(	C	,12)	,1	, (-1)	)	* (V/MA(	V	,12)	)	, 12);B3.Name = "B3";
FormulaData B4 = MA(IF(	C>REF(	C	,16)	,1	, (-1)	)	* (V/MA(	V	,16)	)	, 16);B4.Name = "B4";
FormulaData B5 = MA(IF(	C>REF(	C	,20)	,1	, (-1)	)	* (V/MA(	V	,20)	)	, 20);B5.Name = "B5";
FormulaData B6 = MA(IF(	C>REF(	C	,24)	,1	, (-1)	)	* (V/MA(	V	,24)	)	, 24);B6.Name = "B6";
FormulaData B7 = MA(IF(	C>REF(	C	,28)	,1	, (-1)	)	* (V/MA(	V	,28)	)	, 28);B7.Name = "B7";
FormulaData B8 = MA(IF(	C>REF(	C	,32)	,1	, (-1)	)	* (V/MA(	V	,32)	)	, 32);B8.Name = "B8";
FormulaData B9 = MA(IF(	C>REF(	C	,36)	,1	, (-1)	)	* (V/MA(	V	,36)	)	, 36);B9.Name = "B9";
FormulaData B10 = MA(IF(	C>REF(	C	,40)	,1	, (-1)	)	* (V/MA(	V	,40)	)	, 40);B10.Name = "B10";
FormulaData B11 = MA(IF(	C>REF(	C	,44)	,1	, (-1)	)	* (V/MA(	V	,44)	)	, 44);B11.Name = "B11";
FormulaData B12 = MA(IF(	C>REF(	C	,48)	,1	, (-1)	)	* (V/MA(	V	,48)	)	, 48);B12.Name = "B12";
FormulaData B13 = MA(IF(	C>REF(	C	,52)	,1	, (-1)	)	* (V/MA(	V	,52)	)	, 52);B13.Name = "B13";
FormulaData B14 =MA(  IF(	C>REF(	C	,56)	,1	, (-1)	)	* (V/MA(	V	,56)	)	, 56);B14.Name = "B14";
FormulaData B15 = MA(IF(	C>REF(	C	,60)	,1	, (-1)	)	* (V/MA(	V	,60)	)	, 60);B15.Name = "B15";
FormulaData B16 =MA(  IF(	C>REF(	C	,64)	,1	, (-1)	)	* (V/MA(	V	,64)	)	, 64);B16.Name = "B16";
FormulaData B17 =MA(  IF(	C>REF(	C	,68)	,1	, (-1)	)	* (V/MA(	V	,68)	)	, 68);B17.Name = "B17";
FormulaData B18 = MA(IF(	C>REF(	C	,72)	,1	, (-1)	)	* (V/MA(	V	,72)	)	, 72);B18.Name = "B18";
FormulaData B19 = MA(IF(	C>REF(	C	,76)	,1	, (-1)	)	* (V/MA(	V	,76)	)	, 76);B19.Name = "B19";
FormulaData B20 =MA(  IF(	C>REF(	C	,80)	,1	, (-1)	)	* (V/MA(	V	,80)	)	, 80);B20.Name = "B20";
// A zero average counts as non-negative, so A1 is 1 when B1 is exactly 0.
FormulaData A1 = IF((B1>= 0),1,0);A1.Name = "A1";
FormulaData A2 = IF((B2>= 0),1,0);A2.Name = "A2";
FormulaData A3 = IF((B3>= 0),1,0);A3.Name = "A3";
FormulaData A4 = IF((B4>= 0),1,0);A4.Name = "A4";
FormulaData A5 =IF((B5>= 0),1,0);A5.Name = "A5";
FormulaData A6 =IF((B6>= 0),1,0);A6.Name = "A6";
FormulaData A7 =IF((B7>= 0),1,0);A7.Name = "A7";
FormulaData A8 =IF((B8>= 0),1,0);A8.Name = "A8";
FormulaData A9 =IF((B9>= 0),1,0);A9.Name = "A9";
FormulaData A10 =IF((B10>= 0),1,0);A10.Name = "A10";
FormulaData A11 =IF((B11>= 0),1,0);A11.Name = "A11";
FormulaData A12 =IF((B12>= 0),1,0);A12.Name = "A12";
FormulaData A13 =IF((B13>= 0),1,0);A13.Name = "A13";
FormulaData A14 =IF((B14>= 0),1,0);A14.Name = "A14";
FormulaData A15 =IF((B15>= 0),1,0);A15.Name = "A15";
FormulaData A16 =IF((B16>= 0),1,0);A16.Name = "A16";
FormulaData A17 =IF((B17>= 0),1,0);A17.Name = "A17";
FormulaData A18 =IF((B18>= 0),1,0);A18.Name = "A18";
FormulaData A19 =IF((B19>= 0),1,0);A19.Name = "A19";
FormulaData A20 =IF((B20>= 0),1,0);A20.Name = "A20";
// Total counts the non-negative series, from 0 to 20; with twelve of the twenty B values at or
// above zero it is 12.
FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
FormulaData TotalA = MA(Total,5);TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
//-------------------------------------------
FormulaData Closeup = CLOSE>=	REF	(	CLOSE	,1	);Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE<	REF	(	CLOSE	,1	);CloseDn.Name = "CloseDn";
// Bar-colour modes are matched by nested IFs. DALDARA 1 compares Total with the previous bar. DALDARA 2 to
// 21 test A1 to A20, one number higher than the series index, so DALDARA 2 means the 4-bar series and
// DALDARA 21 the 80-bar series. Any DALDARA outside 1 to 21 leaves AA1 to AA4 at NaN.
FormulaData AA1=	IF((DALDARA == 1)&	Total<	REF	(	Total	,1	)&	Closeup	, STOCK	,	IF((DALDARA == 2)&	A1	==0&	Closeup	, STOCK	,	IF((DALDARA == 3)&	A2	==0&	Closeup	, STOCK	,	IF((DALDARA == 4)&	A3	==0&	Closeup	, STOCK	,	IF((DALDARA == 5)&	A4	==0&	Closeup	, STOCK	,	IF((DALDARA == 6)&	A5	==0&	Closeup	, STOCK	,	IF((DALDARA == 7)&	A6	==0&	Closeup	, STOCK	,	IF((DALDARA == 8)&	A7	==0&	Closeup	, STOCK	,	IF((DALDARA == 9)&	A8	==0&	Closeup	, STOCK	,	IF((DALDARA == 10)&	A9	==0&	Closeup	, STOCK	,	IF((DALDARA == 11)&	A10	==0&	Closeup	, STOCK	,	IF((DALDARA == 12)&	A11	==0&	Closeup	, STOCK	,	IF((DALDARA == 13)&	A12	==0&	Closeup	, STOCK	,	IF((DALDARA == 14)&	A13	==0&	Closeup	, STOCK	,	IF((DALDARA == 15)&	A14	==0&	Closeup	, STOCK	,	IF((DALDARA == 16)&	A15	==0&	Closeup	, STOCK	,	IF((DALDARA == 17)&	A16	==0&	Closeup	, STOCK	,	IF((DALDARA == 18)&	A17	==0&	Closeup	, STOCK	,	IF((DALDARA == 19)&	A18	==0&	Closeup	, STOCK	,	IF((DALDARA == 20)&	A19	==0&	Closeup	, STOCK	,	IF((DALDARA == 21)&	A20	==0&	Closeup	, STOCK	,double.NaN)))))))))))))))))))));
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// AA2 applies the same tests as AA1 to bars whose close fell below the previous close.
FormulaData AA2=	IF((DALDARA == 1)&	Total<	REF	(	Total	,1	)&	CloseDn	, STOCK	,	IF((DALDARA == 2)&	A1	==0&	CloseDn	, STOCK	,	IF((DALDARA == 3)&	A2	==0&	CloseDn	, STOCK	,	IF((DALDARA == 4)&	A3	==0&	CloseDn	, STOCK	,	IF((DALDARA == 5)&	A4	==0&	CloseDn	, STOCK	,	IF((DALDARA == 6)&	A5	==0&	CloseDn	, STOCK	,	IF((DALDARA == 7)&	A6	==0&	CloseDn	, STOCK	,	IF((DALDARA == 8)&	A7	==0&	CloseDn	, STOCK	,	IF((DALDARA == 9)&	A8	==0&	CloseDn	, STOCK	,	IF((DALDARA == 10)&	A9	==0&	CloseDn	, STOCK	,	IF((DALDARA == 11)&	A10	==0&	CloseDn	, STOCK	,	IF((DALDARA == 12)&	A11	==0&	CloseDn	, STOCK	,	IF((DALDARA == 13)&	A12	==0&	CloseDn	, STOCK	,	IF((DALDARA == 14)&	A13	==0&	CloseDn	, STOCK	,	IF((DALDARA == 15)&	A14	==0&	CloseDn	, STOCK	,	IF((DALDARA == 16)&	A15	==0&	CloseDn	, STOCK	,	IF((DALDARA == 17)&	A16	==0&	CloseDn	, STOCK	,	IF((DALDARA == 18)&	A17	==0&	CloseDn	, STOCK	,	IF((DALDARA == 19)&	A18	==0&	CloseDn	, STOCK	,	IF((DALDARA == 20)&	A19	==0&	CloseDn	, STOCK	,	IF((DALDARA == 21)&	A20	==0&	CloseDn	, STOCK	,double.NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// AA3 and AA4 use the opposite tests of AA1 and AA2 (>= against <, ==1 against ==0). For DALDARA 1 to
// 21 every bar with a previous close therefore gets exactly one of AA1 to AA4.
FormulaData AA3=	IF((DALDARA == 1)&	Total>=	REF	(	Total	,1	)&	Closeup	, STOCK	,	IF((DALDARA == 2)&	A1	==1&	Closeup	, STOCK	,	IF((DALDARA == 3)&	A2	==1&	Closeup	, STOCK	,	IF((DALDARA == 4)&	A3	==1&	Closeup	, STOCK	,	IF((DALDARA == 5)&	A4	==1&	Closeup	, STOCK	,	IF((DALDARA == 6)&	A5	==1&	Closeup	, STOCK	,	IF((DALDARA == 7)&	A6	==1&	Closeup	, STOCK	,	IF((DALDARA == 8)&	A7	==1&	Closeup	, STOCK	,	IF((DALDARA == 9)&	A8	==1&	Closeup	, STOCK	,	IF((DALDARA == 10)&	A9	==1&	Closeup	, STOCK	,	IF((DALDARA == 11)&	A10	==1&	Closeup	, STOCK	,	IF((DALDARA == 12)&	A11	==1&	Closeup	, STOCK	,	IF((DALDARA == 13)&	A12	==1&	Closeup	, STOCK	,	IF((DALDARA == 14)&	A13	==1&	Closeup	, STOCK	,	IF((DALDARA == 15)&	A14	==1&	Closeup	, STOCK	,	IF((DALDARA == 16)&	A15	==1&	Closeup	, STOCK	,	IF((DALDARA == 17)&	A16	==1&	Closeup	, STOCK	,	IF((DALDARA == 18)&	A17	==1&	Closeup	, STOCK	,	IF((DALDARA == 19)&	A18	==1&	Closeup	, STOCK	,	IF((DALDARA == 20)&	A19	==1&	Closeup	, STOCK	,	IF((DALDARA == 21)&	A20	==1&	Closeup	, STOCK	,double.NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA4=	IF((DALDARA == 1)&	Total>=	REF	(	Total	,1	)&	CloseDn	, STOCK	,	IF((DALDARA == 2)&	A1	==1&	CloseDn	, STOCK	,	IF((DALDARA == 3)&	A2	==1&	CloseDn	, STOCK	,	IF((DALDARA == 4)&	A3	==1&	CloseDn	, STOCK	,	IF((DALDARA == 5)&	A4	==1&	CloseDn	, STOCK	,	IF((DALDARA == 6)&	A5	==1&	CloseDn	, STOCK	,	IF((DALDARA == 7)&	A6	==1&	CloseDn	, STOCK	,	IF((DALDARA == 8)&	A7	==1&	CloseDn	, STOCK	,	IF((DALDARA == 9)&	A8	==1&	CloseDn	, STOCK	,	IF((DALDARA == 10)&	A9	==1&	CloseDn	, STOCK	,	IF((DALDARA == 11)&	A10	==1&	CloseDn	, STOCK	,	IF((DALDARA == 12)&	A11	==1&	CloseDn	, STOCK	,	IF((DALDARA == 13)&	A12	==1&	CloseDn	, STOCK	,	IF((DALDARA == 14)&	A13	==1&	CloseDn	, STOCK	,	IF((DALDARA == 15)&	A14	==1&	CloseDn	, STOCK	,	IF((DALDARA == 16)&	A15	==1&	CloseDn	, STOCK	,	IF((DALDARA == 17)&	A16	==1&	CloseDn	, STOCK	,	IF((DALDARA == 18)&	A17	==1&	CloseDn	, STOCK	,	IF((DALDARA == 19)&	A18	==1&	CloseDn	, STOCK	,	IF((DALDARA == 20)&	A19	==1&	CloseDn	, STOCK	,	IF((DALDARA == 21)&	A20	==1&	CloseDn	, STOCK	,double.NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// DALDARA 22 colours bars against the band between DD and DD1. A close exactly on PLmn, below
// PLmx, is gold. When DD equals DD1 the band has zero width, and a close on it goes to AA7 or AA8
// because of the >=.
FormulaData AA5=	IF(	(DALDARA == 22)&	CLOSE <	PLmn	&	Closeup	, STOCK	,	double.NaN	);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6=	IF(	(DALDARA == 22)&	CLOSE <	PLmn	&	CloseDn	, STOCK	,	double.NaN	);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA7=	IF(	(DALDARA == 22)&	CLOSE >=	PLmx	&	Closeup	, STOCK	,	double.NaN	);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8=	IF(	(DALDARA == 22)&	CLOSE >=	PLmx	&	CloseDn	, STOCK	,	double.NaN	);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Continuing that example, a close of 10.1 that rose from the previous bar lands in AA9 and is
// drawn gold with a white brush.
FormulaData AA9=	IF(	(DALDARA == 22)&	CLOSE >=	PLmn	&	CLOSE <	PLmx	&	Closeup	, STOCK	,	double.NaN	);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10=	IF(	(DALDARA == 22)&	CLOSE >=	PLmn	&	CLOSE <	PLmx	&	CloseDn	, STOCK	,	double.NaN	);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 follows the same three-zone rule as DALDARA 22, but against the Tenkan/Kijun band. A close
// exactly on MnTK, below MxTK, is gold.
FormulaData AA11=	IF(	(DALDARA == 23)&	CLOSE <	MnTK	&	Closeup	, STOCK	,	double.NaN	);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12=	IF(	(DALDARA == 23)&	CLOSE <	MnTK	&	CloseDn	, STOCK	,	double.NaN	);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13=	IF(	(DALDARA == 23)&	CLOSE >=	MxTK	&	Closeup	, STOCK	,	double.NaN	);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14=	IF(	(DALDARA == 23)&	CLOSE >=	MxTK	&	CloseDn	, STOCK	,	double.NaN	);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// With Tenkan 50 and Kijun 52, a close from 50 up to but not including 52 is gold, AA15 for an
// up-close and AA16 for a down-close.
FormulaData AA15=	IF(	(DALDARA == 23)&	CLOSE >=	MnTK	&	CLOSE <	MxTK	&	Closeup	, STOCK	,	double.NaN	);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16=	IF(	(DALDARA == 23)&	CLOSE >=	MnTK	&	CLOSE <	MxTK	&	CloseDn	, STOCK	,	double.NaN	);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");





// The AA series are hidden from the value text but still colour the bars as they are returned.
SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);
SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);
SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);
        // The array lists what is drawn. Series built but not listed, such as Base, TR, Total,
        // PLmx, MnTK and the B and A series, only feed the listed ones.
        return new FormulaPackage(new FormulaData[] { 
        //==== Running Clouds  ====
UB4
,UB3 
,UB2
,UB1
,Cen 
,LB1
,LB2
,LB3
,LB4
,Tenkan 
,Kijun
,Chikou
,SenkouA
,SenkouB
,BTUP
,BTDN
,SAUP
,SADN
,ChUP
,ChDN
//===== PL Line=====
,DD
,DD1
,WD
,PLUP
,PLDN
//===== Colored Bars =====
,AA1
,AA2
,AA3
,AA4 
,AA5
,AA6 
,AA7 
,AA8 
,AA9
,AA10 
,AA11 
,AA12 
,AA13
,AA14
,AA15
,AA16
        }, "");
    }
        /// <summary>
        /// The indicator reports "Clouds" as its long name and an empty description.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
