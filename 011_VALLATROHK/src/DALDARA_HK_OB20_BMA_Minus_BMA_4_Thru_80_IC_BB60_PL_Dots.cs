/*
 * Builds a chart overlay from bar data. It draws bands around a lagged average of the typical
 * price, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them,
 * and a pair of short lagged averages. It also colours price bars. The constructor registers seven
 * parameters that end up in the public fields, and Run reads those fields while it composes every
 * series out of FormulaData expressions, so the field values at call time shape all of the output.
 * The DALDARA field picks the colouring rule: modes 1–21 use a vote over Butterworth filter pairs,
 * mode 22 uses the short averages and mode 23 uses the Tenkan/Kijun span.
 */
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
 /// <summary>
 /// Groups the formula under the HK category.
 /// </summary>
 [JalveVel.Edge.UserCategoryAttribute("HK")]
 public class DALDARA_HK_OB20_BMA_Minus_BMA_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
 {
  /// <summary>
  /// Window length for the MID average and for the STDP band width: default 60, range 10 to 100.
  /// </summary>
  public double BBN;
  /// <summary>
  /// Multiplier for the inner bands HL and LL: default 1, range 0.8 to 3.
  /// </summary>
  public double P1;
  /// <summary>
  /// Multiplier for the outer bands HL2 and LL2: default 2, range 1.8 to 4.
  /// </summary>
  public double P2;
  /// <summary>
  /// Lookback for the Tenkan high-low midpoint, with a default of 9.
  /// </summary>
  public double TENKANPERIOD;
  /// <summary>
  /// Serves as the Kijun lookback, as the shift applied to both Senkou lines and to Chikou, and as
  /// half the SenkouB lookback. With the default 26, SenkouB spans 52 bars.
  /// </summary>
  public double KIJUNPERIOD;
  /// <summary>
  /// Chikou is drawn only when this is nonzero; at 0 every Chikou value is NaN.
  /// </summary>
  public double CHIKOU_PLT;
  /// <summary>
  /// Read only by the AA colouring conditions in Run.
  /// </summary>
  public double DALDARA;
  public DALDARA_HK_OB20_BMA_Minus_BMA_4_Thru_80_IC_BB60_PL_Dots() : base() {
  	// Parameters are read back into the public fields with the same names, ignoring case. Each one
  	// is a default, then a minimum, then a maximum. The DALDARA range 0–23 selects the bar-colouring
  	// mode, and 0 disables colouring.
  	AddParam("BBN","60","10","100","",0);
  	AddParam("P1","1",".8","3","",0);
  	AddParam("P2","2","1.8","4","",0);
  	AddParam("TenkanPeriod","9","0","100","",0);
  	AddParam("KijunPeriod","26","0","100","",0);
  	AddParam("Chikou_Plt","0","0","1","",0);
  	AddParam("DALDARA","2","0","23","",0);
}
  /// <summary>
  /// The provider is stored before any series expression is built, since the price series used
  /// below come from its bars.
  /// </summary>
  public override FormulaPackage Run(IDataProvider DP) {
    DataProvider = DP;
  	// The BBN-bar average of the typical price (H+L+C)/3 is taken one bar back, so a bar's own
  	// prices never enter its MID value.
  	FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
  	MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
  	// Band width uses STDP of the close, not of the typical price, and unlike MID it is not
  	// shifted back a bar. With the defaults, HL and LL sit one STDP from MID, and HL2 and LL2 sit
  	// two.
  	FormulaData HL = MID+P1*STDP(CLOSE,BBN);
  	HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
  	FormulaData LL = MID-P1*STDP(CLOSE,BBN);
  	LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
  	FormulaData HL2 = MID+P2*STDP(CLOSE,BBN);
  	HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
  	FormulaData LL2 = MID-P2*STDP(CLOSE,BBN);
  	LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
  	// Only the value text is hidden; these series still go into the returned package.
  	SETTEXTVISIBLE(MID,false);
  	SETTEXTVISIBLE(HL,false);
  	SETTEXTVISIBLE(LL,false);
  	SETTEXTVISIBLE(HL2,false);
  	SETTEXTVISIBLE(LL2,false);
  	// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. For
  	// example, a 9-bar high of 110 and low of 100 give 105.
  	FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
  	Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
  	FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
  	Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
  	// REF with a negative offset reads the close KIJUNPERIOD bars later than the current bar, so
  	// Chikou shows future closes against past bars.
  	FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
  	Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
  	// MnTK and MxTK bound the Tenkan/Kijun span whichever line is higher. They feed the yellow and
  	// red fills and the mode 23 tests.
  	FormulaData MnTK = MIN(Tenkan,Kijun);
  	MnTK.Name = "MnTK";
  	FormulaData MxTK = MAX(Tenkan,Kijun);
  	MxTK.Name = "MxTK";
  	FormulaData BLTK = Tenkan>=Kijun;
  	BLTK.Name = "BLTK";
  	FormulaData BRTK = Tenkan<Kijun;
  	BRTK.Name = "BRTK";
  	// The value on a bar is the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier, so the cloud
  	// appears shifted forward by that many bars.
  	FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
  	SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
  	// SenkouB uses a high-low window of 2*KIJUNPERIOD bars (52 by default) and the same
  	// KIJUNPERIOD shift.
  	FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
  	SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
  	FormulaData MnSAB = MIN(SenkouA,SenkouB);
  	MnSAB.Name = "MnSAB";
  	FormulaData MxSAB = MAX(SenkouA,SenkouB);
  	MxSAB.Name = "MxSAB";
  	FormulaData BLSAB = SenkouA>=SenkouB;
  	BLSAB.Name = "BLSAB";
  	FormulaData BRSAB = SenkouA<SenkouB;
  	BRSAB.Name = "BRSAB";
  	// FLYELL holds only when the lower of Tenkan and Kijun is above the higher Senkou line, that
  	// is, when both lines clear the whole cloud. FLRED is the mirror case below the cloud.
  	FormulaData FLYELL = FILLRGN(MnTK>MxSAB,MnTK,MxSAB); FLYELL.SetAttrs("Brush#307FFF00");
  	FormulaData FLRED = FILLRGN(MxTK<MnSAB,MxTK,MnSAB); FLRED.SetAttrs("Brush#30F4A460");
  	// The cloud fills split on which Senkou line is higher, so on bars where the two are equal
  	// neither fill applies.
  	FormulaData FLBLU = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); FLBLU.SetAttrs("Brush#300000FF");
  	FormulaData FLRED2 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); FLRED2.SetAttrs("Brush#30FF0000");
  	// Same split for the Tenkan/Kijun span; equal values shade nothing.
  	FormulaData FLCYN = FILLRGN(Tenkan>Kijun,Tenkan,Kijun); FLCYN.SetAttrs("Brush#3500FFFF");
  	FormulaData FLMGT = FILLRGN(Kijun>Tenkan,Tenkan,Kijun); FLMGT.SetAttrs("Brush#30FF00FF");
  	SETTEXTVISIBLE(Tenkan,false);
  	SETTEXTVISIBLE(Kijun,false);
  	SETTEXTVISIBLE(Chikou,false);
  	SETTEXTVISIBLE(SenkouA,false);
  	SETTEXTVISIBLE(SenkouB,false);
  	// DD is the 3-bar typical-price average lagged one bar, and DD1 is the same value one bar
  	// further back. For example, DD 101 over DD1 99 is a rise, so PLup shades between them.
  	FormulaData DD = REF(MA((H+L+C)/3,3),1);
  	DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
  	FormulaData DD1 = REF(DD,1);
  	DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
  	// The 15-bar counterpart of DD, with the same one-bar lag.
  	FormulaData WD = REF(MA((H+L+C)/3,15),1);
  	WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
  	// PLmx and PLmn order DD and DD1, so the mode 22 tests hold whichever of the two is higher.
  	FormulaData PLmx = MAX(DD,DD1);
  	PLmx.Name = "PLmx";
  	FormulaData PLmn = MIN(DD,DD1);
  	PLmn.Name = "PLmn";
  	SETTEXTVISIBLE(DD,false);
  	SETTEXTVISIBLE(DD1,false);
  	SETTEXTVISIBLE(WD,false);
  	FormulaData PLup = FILLRGN(DD>DD1,DD,DD1); PLup.SetAttrs("Brush#5000FF00");
  	FormulaData PLdn = FILLRGN(DD<DD1,DD,DD1); PLdn.SetAttrs("Brush#80008000");
  	// The filters run on the bar midpoint (OPEN+CLOSE)/2. B1 to B20 use periods 4 to 80 in steps
  	// of 4; from B21 the step grows to 8, reaching 160 at B30.
  	FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4);
  	B1.Name = "B1";
  	FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
  	B2.Name = "B2";
  	FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
  	B3.Name = "B3";
  	FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16);
  	B4.Name = "B4";
  	FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
  	B5.Name = "B5";
  	FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
  	B6.Name = "B6";
  	FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28);
  	B7.Name = "B7";
  	FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32);
  	B8.Name = "B8";
  	FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
  	B9.Name = "B9";
  	FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
  	B10.Name = "B10";
  	FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44);
  	B11.Name = "B11";
  	FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
  	B12.Name = "B12";
  	FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52);
  	B13.Name = "B13";
  	FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56);
  	B14.Name = "B14";
  	FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
  	B15.Name = "B15";
  	FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64);
  	B16.Name = "B16";
  	FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68);
  	B17.Name = "B17";
  	FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);
  	B18.Name = "B18";
  	FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76);
  	B19.Name = "B19";
  	FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
  	B20.Name = "B20";
  	FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,88);
  	B21.Name = "B21";
  	FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,96);
  	B22.Name = "B22";
  	FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,104);
  	B23.Name = "B23";
  	FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,112);
  	B24.Name = "B24";
  	FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);
  	B25.Name = "B25";
  	FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,128);
  	B26.Name = "B26";
  	FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,136);
  	B27.Name = "B27";
  	FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,144);
  	B28.Name = "B28";
  	FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,152);
  	B29.Name = "B29";
  	FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160);
  	B30.Name = "B30";
  	// Each A is 1 when a filter is strictly above the one with twice its period, and 0 on a tie or
  	// below. For A1 to A10 the partner of Bk is B(2k); for example, A3 tests period 12 against 24.
  	FormulaData A1 = IF(B1-B2>0,1,0);
  	A1.Name = "A1";
  	FormulaData A2 = IF(B2-B4>0,1,0);
  	A2.Name = "A2";
  	FormulaData A3 = IF(B3-B6>0,1,0);
  	A3.Name = "A3";
  	FormulaData A4 = IF(B4-B8>0,1,0);
  	A4.Name = "A4";
  	FormulaData A5 = IF(B5-B10>0,1,0);
  	A5.Name = "A5";
  	FormulaData A6 = IF(B6-B12>0,1,0);
  	A6.Name = "A6";
  	FormulaData A7 = IF(B7-B14>0,1,0);
  	A7.Name = "A7";
  	FormulaData A8 = IF(B8-B16>0,1,0);
  	A8.Name = "A8";
  	FormulaData A9 = IF(B9-B18>0,1,0);
  	A9.Name = "A9";
  	FormulaData A10 = IF(B10-B20>0,1,0);
  	A10.Name = "A10";
  	// From A11 the partner is B(k+10), because B21 to B30 step by 8, so period 8k lands there. For
  	// example, A15 tests 60 against 120, and A20 tests 80 against 160.
  	FormulaData A11 = IF(B11-B21>0,1,0);
  	A11.Name = "A11";
  	FormulaData A12 = IF(B12-B22>0,1,0);
  	A12.Name = "A12";
  	FormulaData A13 = IF(B13-B23>0,1,0);
  	A13.Name = "A13";
  	FormulaData A14 = IF(B14-B24>0,1,0);
  	A14.Name = "A14";
  	FormulaData A15 = IF(B15-B25>0,1,0);
  	A15.Name = "A15";
  	FormulaData A16 = IF(B16-B26>0,1,0);
  	A16.Name = "A16";
  	FormulaData A17 = IF(B17-B27>0,1,0);
  	A17.Name = "A17";
  	FormulaData A18 = IF(B18-B28>0,1,0);
  	A18.Name = "A18";
  	FormulaData A19 = IF(B19-B29>0,1,0);
  	A19.Name = "A19";
  	FormulaData A20 = IF(B20-B30>0,1,0);
  	A20.Name = "A20";
  	// Counts how many of the twenty pairs have the faster filter on top, giving a value from 0 to
  	// 20. Mode 1 compares it with the previous bar, so a drop from 13 to 12 counts as bearish.
  	FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
  	Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
  	// A close equal to the previous close counts as up, so Closeup and CloseDn never both hold on
  	// one bar. Each AA pair relies on this to give a bar only one colour.
  	FormulaData Closeup = CLOSE>=REF(CLOSE,1);
  	Closeup.Name = "Closeup";
  	FormulaData CloseDn = CLOSE<REF(CLOSE,1);
  	CloseDn.Name = "CloseDn";
  	// Bar-colouring rule for modes 1–21: a bar is drawn in AA1 when the chosen trend test is
  	// bearish and the close rose. In mode 1, bearish means Total fell from the previous bar. In
  	// mode k from 2 to 21, it means A(k-1) is 0. For example, DALDARA 5 tests A4 (B4 vs B8). DALDARA
  	// values outside 1–23 colour no bar in AA1–AA16, because every branch ends in NaN.
  	FormulaData AA1 = IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
  	// Same chain as AA1 but for down closes, so AA1 and AA2 never both hold a value on one bar.
  	// Each of the four chains must keep the same DALDARA-to-A mapping, or a mode would colour some
  	// bars twice and others not at all.
  	FormulaData AA2 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
  	// AA3 and AA4 are the bullish halves: the same mode mapping with A==1, and in mode 1 with
  	// Total holding or rising. Since each A is only 0 or 1, any bar with defined inputs falls into
  	// exactly one of AA1–AA4 in modes 1–21.
  	FormulaData AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
  	// Down closes get a filled body and up closes a white brush with a coloured outline. The same
  	// split runs through every AA pair.
  	FormulaData AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
  	// Mode 22 compares the close with the band between the lagged 3-bar pivot averages DD and DD1.
  	// AA9/AA10 test >= PLmn and < PLmx, and the blue rows use >= PLmx. A close exactly on PLmn,
  	// below PLmx, is gold.
  	FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
  	FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
  	FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
  	FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
  	// Worked case: DD 101 and DD1 99 give PLmn 99 and PLmx 101. A close of 100 lands in AA9 or
  	// AA10, 98 in AA5 or AA6, and both 102 and exactly 101 in AA7 or AA8.
  	FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
  	FormulaData AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
  	// Mode 23 applies the same three-way split against the Tenkan/Kijun span. A close exactly
  	// on MnTK, below MxTK, is gold in mode 22.
  	FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
  	// Worked case: Tenkan 50 and Kijun 52 give MnTK 50 and MxTK 52. A close of 49 is red, 51 is
  	// gold, and 52 is blue.
  	FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
  	FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
  	FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
  	FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
  	FormulaData AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
  	// Outside its own mode, each AA series is NaN on every bar, so returning all sixteen paints
  	// only the active mode's bars.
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
    // The package holds 37 series in this order. The filters, the A flags, Total, the
    // close-direction flags and the min/max helpers are used only to build these series and are
    // not included.
    return new FormulaPackage(new FormulaData[]{MID ,HL ,LL ,HL2 ,LL2 ,Tenkan ,Kijun ,Chikou ,SenkouA ,SenkouB ,FLYELL ,FLRED ,FLBLU ,FLRED2 ,FLCYN ,FLMGT ,DD ,DD1 ,WD ,PLup ,PLdn ,AA1 ,AA2 ,AA3 ,AA4 ,AA5 ,AA6 ,AA7 ,AA8 ,AA9 ,AA10 ,AA11 ,AA12 ,AA13 ,AA14 ,AA15 ,AA16},"");
  }
  /// <summary>
  /// Display name for the formula. The description below is empty.
  /// </summary>
  public override string LongName { get { return "Clouds"; } }
  public override string Description { get { return ""; } }
 }
}
