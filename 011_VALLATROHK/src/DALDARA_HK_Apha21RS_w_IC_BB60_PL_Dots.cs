/*
 * Builds one chart overlay from price data: a one-bar-lagged moving-average band with two
 * standard-deviation envelopes, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded
 * regions between them, a short pivot pair DD/DD1 with its own shading, and twenty candle series
 * that recolour bars. The constructor registers the parameters, and Run reads them through the
 * fields. Run derives every series from the data provider in one pass. Intermediate series such as
 * Alpha21, MnTK and PLmn are not returned; they only decide which candle series holds a value at
 * each bar.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
[UserCategory("HK")]
public class DALDARA_HK_Apha21RS_w_IC_BB60_PL_Dots : FormulaBase {
/// <summary>
/// DALDARA picks the bar-colouring mode: 1 momentum against its average, 2 momentum sign, 3 pivot
/// range, 4 Tenkan/Kijun range; any other value colours no bars.
/// </summary>
public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;


public DALDARA_HK_Apha21RS_w_IC_BB60_PL_Dots() {
// In each call the first numeric string lies between the next two, e.g. BBN 60 within 10..100;
// DALDARA spans 0..4, and 0 falls in the "any other value" case.
AddParam("BBN", "60", "10", "100", "", FormulaParamType.NormalType);
AddParam("P1", "1", ".8", "3", "", FormulaParamType.NormalType);
AddParam("P2", "2", "1.8", "4", "", FormulaParamType.NormalType);
AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.NormalType);
AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.NormalType);
AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.NormalType);
AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.NormalType);

}

public override FormulaPackage Run(IDataProvider DP) {
DataProvider = DP;

// MID averages typical price and lags it one bar, so the current bar never shifts its own midline.
// The STDP width below is not lagged and uses closes through the current bar.
var MID=REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
// Worked example: MID 100 and STDP 2 give HL 102 and LL 98 at P1=1, and HL2 104 and LL2 96 at
// P2=2.
var HL=MID+P1*STDP(CLOSE,BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
var LL=MID-P1*STDP(CLOSE,BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
var HL2=MID+P2*STDP(CLOSE,BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
var LL2=MID-P2*STDP(CLOSE,BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE(MID,false);
SETTEXTVISIBLE(HL,false);
SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HL2,false);
SETTEXTVISIBLE(LL2,false);

// Tenkan is the midpoint of the period's highest high and lowest low, e.g. a high of 12 and a low
// of 8 give 10.
var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
var Kijun = ((HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2); Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");


// With CHIKOU_PLT at 0 every value is NaN, so no Chikou line is drawn. Its offset is the negated
// Kijun period, the opposite sign of the positive lags on the Senkou lines.
var Chikou = IF(CHIKOU_PLT==0,Double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

var MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
var MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
var BLTK = (Tenkan>=Kijun); BLTK.Name="BLTK";
var BRTK = (Tenkan<Kijun); BRTK.Name="BRTK";

var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
// SenkouB takes its high/low midpoint over twice the Kijun period before the same Kijun-period lag
// as SenkouA.
var SenkouB = REF(((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2),KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
var MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
var MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
var BLSAB = (SenkouA>=SenkouB); BLSAB.Name="BLSAB";
var BRSAB = (SenkouA<SenkouB); BRSAB.Name="BRSAB";


// RED shades only where both Tenkan and Kijun sit above the higher Senkou line; GREEN shades only
// where both sit below the lower one.
var RED = FILLRGN(MnTK>MxSAB,MnTK,MxSAB); RED.SetAttrs("Brush#307FFF00");
var GREEN = FILLRGN(MxTK<MnSAB,MxTK,MnSAB); GREEN.SetAttrs("Brush#30F4A460");

var BLUE = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); BLUE.SetAttrs("Brush#300000FF");
// Both fills span SenkouA to SenkouB, and the strict comparisons leave bars with equal Senkou
// values unshaded.
var POLBLUE = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); POLBLUE.SetAttrs("Brush#30FF0000");  


var BLUE2 = FILLRGN(Tenkan>Kijun,Tenkan,Kijun); BLUE2.SetAttrs("Brush#3500FFFF");
var POLBLUE2 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun); POLBLUE2.SetAttrs("Brush#30FF00FF");

SETTEXTVISIBLE(Tenkan,false);
SETTEXTVISIBLE(Kijun,false);
SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false);
SETTEXTVISIBLE(SenkouB,false);


// DD1 is DD one bar earlier, so DD>DD1 means the lagged 3-bar typical-price average is rising,
// which selects PLBLUE over PLPOLBLUE.
var DD = REF(MA((H+L+C)/3,3),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
var DD1 = REF(DD,1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
var WD = REF(MA((H+L+C)/3,15),1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");


var PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
var PLmn = MIN(DD,DD1); PLmn.Name="PLmn";

SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);


var PLBLUE = FILLRGN(DD>DD1,DD,DD1); PLBLUE.SetAttrs("Brush#5000FF00");
var PLPOLBLUE = FILLRGN(DD<DD1,DD,DD1); PLPOLBLUE.SetAttrs("Brush#80008000");


var C5=REF(C,5); C5.Name="C5";
var C10=REF(C,10); C10.Name="C10";
var C15=REF(C,15); C15.Name="C15";
var C21=REF(C,21); C21.Name="C21";


// Each term scales the percent change by 25, e.g. close 110 against C5 100 gives (10/100)*25 =
// 2.5.
var SEG1= (C-C5)/C5*25; SEG1.Name= "SEG1";
var SEG2= (C-C10)/C10*25; SEG2.Name= "SEG2";
var SEG3= (C-C15)/C15*25; SEG3.Name= "SEG3";
var SEG4= (C-C21)/C21*25; SEG4.Name= "SEG4";
var Alpha21 = SEG1+SEG2+SEG3+SEG4; Alpha21.Name="Alpha21"; Alpha21.SetAttrs("Width2, ColorBlue");
// Mode 1 compares Alpha21 with this 10-period EMA of itself.
var Alpha21A = EMA(Alpha21,10); Alpha21A.Name="Alpha21A"; Alpha21A.SetAttrs("width2,Colorred");

// An unchanged close counts as up, so each bar with a prior close lands in exactly one of Closeup
// and CloseDn.
var Closeup = (CLOSE>=REF(CLOSE,1)); Closeup.Name="Closeup";
var CloseDn = (CLOSE<REF(CLOSE,1)); CloseDn.Name="CloseDn";

// Each candle series holds the bar only where its condition is true and NaN elsewhere. In mode 1
// the four conditions split bars by momentum against its average and by close direction: a white
// brush for up-closes, a filled brush for down-closes.
var AA1= IF(DALDARA==1 & Alpha21<Alpha21A & Closeup,STOCK,Double.NaN);
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

var AA2= IF(DALDARA==1 & Alpha21<Alpha21A & CloseDn,STOCK,Double.NaN);
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

var AA3= IF(DALDARA==1 & Alpha21>=Alpha21A & Closeup,STOCK,Double.NaN);
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var AA4= IF(DALDARA==1 & Alpha21>=Alpha21A & CloseDn,STOCK,Double.NaN);
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");



// Mode 2 tests only the sign of Alpha21, and zero falls on the blue side.
var AA5= IF(DALDARA==2 & Alpha21<0 & Closeup,STOCK,Double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

var AA6= IF(DALDARA==2 & Alpha21<0 & CloseDn,STOCK,Double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

var AA7= IF(DALDARA==2 & Alpha21>=0 & Closeup,STOCK,Double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var AA8= IF(DALDARA==2 & Alpha21>=0 & CloseDn,STOCK,Double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");



// A close exactly on PLmn, below PLmx, is gold in mode 3; mode 4 does the same at MnTK.
var AA9= IF(DALDARA==3 & CLOSE < PLmn & Closeup,STOCK,Double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

var AA10= IF(DALDARA==3 & CLOSE < PLmn & CloseDn,STOCK,Double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// Worked example: DD 101 and DD1 99 give PLmx 101 and PLmn 99. A close of 101 is blue, 100 is gold
// and 98.5 is red.
var AA11= IF(DALDARA==3 & CLOSE >= PLmx & Closeup,STOCK,Double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var AA12= IF(DALDARA==3 & CLOSE >= PLmx & CloseDn,STOCK,Double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


var AA13= IF(DALDARA==3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,Double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

var AA14= IF(DALDARA==3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,Double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Mode 4 repeats mode 3's three-way split, with MnTK and MxTK as the lower and upper bounds.
var AA15= IF(DALDARA==4 & CLOSE < MnTK & Closeup,STOCK,Double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

var AA16= IF(DALDARA==4 & CLOSE < MnTK & CloseDn,STOCK,Double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

var AA17= IF(DALDARA==4 & CLOSE >= MxTK & Closeup,STOCK,Double.NaN);
AA17.Name = "AA17";
AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var AA18= IF(DALDARA==4 & CLOSE >= MxTK & CloseDn,STOCK,Double.NaN);
AA18.Name = "AA18";
AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


var AA19= IF(DALDARA==4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,Double.NaN);
AA19.Name = "AA19";
AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

var AA20= IF(DALDARA==4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,Double.NaN);
AA20.Name = "AA20";
AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");






// Text display is switched off for all twenty candle series, the same as for the lines above.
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
SETTEXTVISIBLE(AA17,false);
SETTEXTVISIBLE(AA18,false);
SETTEXTVISIBLE(AA19,false);
SETTEXTVISIBLE(AA20,false);


// The package holds 41 series, ordered as bands, Ichimoku lines, Ichimoku fills, pivot lines,
// pivot fills and then AA1 to AA20.
return new FormulaPackage(new[] {MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, RED, GREEN, BLUE, POLBLUE, BLUE2, POLBLUE2, DD, DD1, WD, PLBLUE, PLPOLBLUE, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");
}








/// <summary>
/// Both properties return constant text that no parameter changes.
/// </summary>
public override string LongName {get {return "Bands"; } }
public override string Description {get {return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; } }




}
}
