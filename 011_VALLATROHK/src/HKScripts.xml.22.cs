/*
 * Builds a chart study that layers several indicators over price bars and recolours the bars
 * according to a mode number. The constructor registers seven numeric parameters. Run reads the
 * matching fields and the high, low and close series, and computes in order: an envelope around a
 * lagged typical-price average; Tenkan, Kijun and Senkou lines with shaded regions between them;
 * short and long lagged averages; and twenty paired comparisons of LRC against MA over lookbacks
 * of 4 to 80 bars. Those comparisons become 0/1 flags that are summed, and DALDARA then picks
 * which test drives sixteen coloured bar series. The drawn series go back to the caller in one
 * FormulaPackage.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
public class DALDARA_HK_OB20_PS_LRC_4_Thru_80_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
{

/// <summary>
/// Lookback for both the envelope's average and its deviation; the constructor registers it with
/// the values 60, 10 and 100.
/// </summary>
public double BBN;

/// <summary>
/// Multiplier for the inner band pair HL/LL; P2 below does the same for the outer pair HL2/LL2.
/// </summary>
public double P1;

public double P2;

public double TENKANPERIOD;

public double KIJUNPERIOD;

/// <summary>
/// Read only by Chikou: 0, the registered default, blanks that line with NaN, and any other value
/// draws it.
/// </summary>
public double CHIKOU_PLT;

/// <summary>
/// Mode number read only by the AA colouring series near the end of Run; registered with 2, 0 and
/// 23.
/// </summary>
public double DALDARA;
/// <summary>
/// Registers one parameter per public field, in the same order, each with three numeric strings and
/// the Double type.
/// </summary>
public DALDARA_HK_OB20_PS_LRC_4_Thru_80_IC_BB60_PL_Dots(){
AddParam("BBN","60","10","100","",FormulaParamType.Double);

AddParam("P1","1",".8","3","",FormulaParamType.Double);

AddParam("P2","2","1.8","4","",FormulaParamType.Double);

AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Double);

AddParam("KijunPeriod","26","0","100","",FormulaParamType.Double);

AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double);

AddParam("DALDARA","2","0","23","",FormulaParamType.Double);
}
/// <summary>
/// Stores DP before the first formula step, since every later step works on the H, L, C and CLOSE
/// price series.
/// </summary>
public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
{
this.DataProvider=DP;
// Typical price (H+L+C)/3 averaged over BBN bars, then shifted back one bar so the current bar
// does not feed its own midline. For example, H 12, L 8 and C 10 give a typical price of 10.
var MID=REF(MA((H+L+C)/3,BBN),1);
MID.Name="MID";
MID.SetAttrs(@"Width3,ColorBlue");
// The band width uses the deviation of CLOSE over the same BBN bars, without the one-bar shift.
// With MID 100, deviation 2, P1 1 and P2 2, the bands are HL 102, LL 98, HL2 104 and LL2 96.
var HL=(MID)+(P1*STDP(CLOSE,BBN));
HL.Name="HL";
HL.SetAttrs(@"Width2,ColorBlack");
var LL=(MID)-(P1*STDP(CLOSE,BBN));
LL.Name="LL";
LL.SetAttrs(@"Width2,ColorBlack");
var HL2=(MID)+(P2*STDP(CLOSE,BBN));
HL2.Name="HL2";
HL2.SetAttrs(@"Width2,ColorBlack");
var LL2=(MID)-(P2*STDP(CLOSE,BBN));
LL2.Name="LL2";
LL2.SetAttrs(@"Width2,ColorBlack");
SETTEXTVISIBLE(MID,false);
SETTEXTVISIBLE(HL,false);
SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HL2,false);
SETTEXTVISIBLE(LL2,false);
// Midpoint of the highest high and lowest low over TENKANPERIOD bars: a high of 110 and a low of
// 90 give 100. Kijun does the same over KIJUNPERIOD.
var Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
Tenkan.Name="Tenkan";
Tenkan.SetAttrs(@"ColorCyan");
var Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
Kijun.Name="Kijun";
Kijun.SetAttrs(@"ColorMagenta");
// The negative shift of KIJUNPERIOD (26 by default) moves the close the opposite way from the
// positive shifts used elsewhere.
var Chikou=IF((CHIKOU_PLT==0),Double.NaN,REF(C,(-KIJUNPERIOD)));
Chikou.Name="Chikou";
Chikou.SetAttrs(@"ColorBlack");
// The lower and upper of Tenkan and Kijun on each bar; Cloud1, Cloud2 and mode 23 test against
// these.
var MnTK=MIN(Tenkan,Kijun);
MnTK.Name="MnTK";
var MxTK=MAX(Tenkan,Kijun);
MxTK.Name="MxTK";
var BLTK=(Tenkan >= Kijun);
BLTK.Name="BLTK";
var BRTK=(Tenkan < Kijun);
BRTK.Name="BRTK";
// The average of Tenkan and Kijun taken KIJUNPERIOD bars earlier, so Tenkan 100 and Kijun 104 show
// up as 102 twenty-six bars later with the defaults.
var SenkouA=REF(((Tenkan+Kijun)/2),KIJUNPERIOD);
SenkouA.Name="SenkouA";
SenkouA.SetAttrs(@"colorBlue");
// Like Tenkan/Kijun but over twice KIJUNPERIOD (52 bars by default), then shifted by KIJUNPERIOD
// like SenkouA.
var SenkouB=REF(((HHV(H,(2*KIJUNPERIOD))+LLV(L,(2*KIJUNPERIOD)))/2),KIJUNPERIOD);
SenkouB.Name="SenkouB";
SenkouB.SetAttrs(@"Colorred");
var MnSAB=MIN(SenkouA,SenkouB);
MnSAB.Name="MnSAB";
var MxSAB=MAX(SenkouA,SenkouB);
MxSAB.Name="MxSAB";
var BLSAB=(SenkouA >= SenkouB);
BLSAB.Name="BLSAB";
var BRSAB=(SenkouA < SenkouB);
BRSAB.Name="BRSAB";
// Fills only where both Tenkan and Kijun lie above the whole Senkou span. For example, Tenkan 105,
// Kijun 103, SenkouA 100 and SenkouB 98 give MnTK 103 > MxSAB 100, so the fill runs from 103 down
// to 100. Cloud2 is the mirror case below the span, and overlapping bars get neither fill.
var Cloud1=FILLRGN((MnTK > MxSAB),MnTK,MxSAB);
Cloud1.SetAttrs(@"Brush#307FFF00");
var Cloud2=FILLRGN((MxTK < MnSAB),MxTK,MnSAB);
Cloud2.SetAttrs(@"Brush#30F4A460");
// Bull and Bear share the same two edges and differ only in which span is higher, so bars where
// the spans are equal get no fill. Tn and Kn follow the same pattern for Tenkan and Kijun.
var Bull=FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB);
Bull.SetAttrs(@"Brush#300000FF");
var Bear=FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB);
Bear.SetAttrs(@"Brush#30FF0000");
var Tn=FILLRGN((Tenkan > Kijun),Tenkan,Kijun);
Tn.SetAttrs(@"Brush#3500FFFF");
var Kn=FILLRGN((Kijun > Tenkan),Tenkan,Kijun);
Kn.SetAttrs(@"Brush#30FF00FF");
SETTEXTVISIBLE(Tenkan,false);
SETTEXTVISIBLE(Kijun,false);
SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false);
SETTEXTVISIBLE(SenkouB,false);
// DD is a 3-bar typical-price average lagged one bar, and DD1 is DD one more bar back; WD is the
// 15-bar version. PLmx and PLmn bound the band between DD and DD1 that mode 22 tests against.
var DD=REF(MA((H+L+C)/3,3),1);
DD.Name="DD";
DD.SetAttrs(@"Width2,ColorDarkGreen");
var DD1=REF(DD,1);
DD1.Name="DD1";
DD1.SetAttrs(@"Width2,ColorDarkGreen");
var WD=REF(MA((H+L+C)/3,15),1);
WD.Name="WD";
WD.SetAttrs(@"Width3,ColorRed");
var PLmx=MAX(DD,DD1);
PLmx.Name="PLmx";
var PLmn=MIN(DD,DD1);
PLmn.Name="PLmn";
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);
// DDGC shades bars where DD rose from DD1 and DDRC bars where it fell; equal values get neither.
var DDGC=FILLRGN((DD > DD1),DD,DD1);
DDGC.SetAttrs(@"Brush#5000FF00");
var DDRC=FILLRGN((DD < DD1),DD,DD1);
DDRC.SetAttrs(@"Brush#80008000");
// Each lookback from 4 to 80 in steps of 4 gets a D flag (LRC strictly above MA) and an E flag
// (strictly below); when they are equal, both are false.
var D1=(LRC(C,4) > MA(C,4));
D1.Name="D1";
var E1=(LRC(C,4) < MA(C,4));
E1.Name="E1";
var D2=(LRC(C,8) > MA(C,8));
D2.Name="D2";
var E2=(LRC(C,8) < MA(C,8));
E2.Name="E2";
var D3=(LRC(C,12) > MA(C,12));
D3.Name="D3";
var E3=(LRC(C,12) < MA(C,12));
E3.Name="E3";
var D4=(LRC(C,16) > MA(C,16));
D4.Name="D4";
var E4=(LRC(C,16) < MA(C,16));
E4.Name="E4";
var D5=(LRC(C,20) > MA(C,20));
D5.Name="D5";
var E5=(LRC(C,20) < MA(C,20));
E5.Name="E5";
var D6=(LRC(C,24) > MA(C,24));
D6.Name="D6";
var E6=(LRC(C,24) < MA(C,24));
E6.Name="E6";
var D7=(LRC(C,28) > MA(C,28));
D7.Name="D7";
var E7=(LRC(C,28) < MA(C,28));
E7.Name="E7";
var D8=(LRC(C,32) > MA(C,32));
D8.Name="D8";
var E8=(LRC(C,32) < MA(C,32));
E8.Name="E8";
var D9=(LRC(C,36) > MA(C,36));
D9.Name="D9";
var E9=(LRC(C,36) < MA(C,36));
E9.Name="E9";
var D10=(LRC(C,40) > MA(C,40));
D10.Name="D10";
var E10=(LRC(C,40) < MA(C,40));
E10.Name="E10";
var D11=(LRC(C,44) > MA(C,44));
D11.Name="D11";
var E11=(LRC(C,44) < MA(C,44));
E11.Name="E11";
var D12=(LRC(C,48) > MA(C,48));
D12.Name="D12";
var E12=(LRC(C,48) < MA(C,48));
E12.Name="E12";
var D13=(LRC(C,52) > MA(C,52));
D13.Name="D13";
var E13=(LRC(C,52) < MA(C,52));
E13.Name="E13";
var D14=(LRC(C,56) > MA(C,56));
D14.Name="D14";
var E14=(LRC(C,56) < MA(C,56));
E14.Name="E14";
var D15=(LRC(C,60) > MA(C,60));
D15.Name="D15";
var E15=(LRC(C,60) < MA(C,60));
E15.Name="E15";
var D16=(LRC(C,64) > MA(C,64));
D16.Name="D16";
var E16=(LRC(C,64) < MA(C,64));
E16.Name="E16";
var D17=(LRC(C,68) > MA(C,68));
D17.Name="D17";
var E17=(LRC(C,68) < MA(C,68));
E17.Name="E17";
var D18=(LRC(C,72) > MA(C,72));
D18.Name="D18";
var E18=(LRC(C,72) < MA(C,72));
E18.Name="E18";
var D19=(LRC(C,76) > MA(C,76));
D19.Name="D19";
var E19=(LRC(C,76) < MA(C,76));
E19.Name="E19";
var D20=(LRC(C,80) > MA(C,80));
D20.Name="D20";
var E20=(LRC(C,80) < MA(C,80));
E20.Name="E20";
// A1 is 1 when D1 held more recently than E1, so each A series keeps the side of the last strict
// difference and ignores bars where LRC equals MA. Ties in the counts give 0.
var A1=IF((BARSSINCE(D1) < BARSSINCE(E1)),1,0);
A1.Name="A1";
var A2=IF((BARSSINCE(D2) < BARSSINCE(E2)),1,0);
A2.Name="A2";
var A3=IF((BARSSINCE(D3) < BARSSINCE(E3)),1,0);
A3.Name="A3";
var A4=IF((BARSSINCE(D4) < BARSSINCE(E4)),1,0);
A4.Name="A4";
var A5=IF((BARSSINCE(D5) < BARSSINCE(E5)),1,0);
A5.Name="A5";
var A6=IF((BARSSINCE(D6) < BARSSINCE(E6)),1,0);
A6.Name="A6";
var A7=IF((BARSSINCE(D7) < BARSSINCE(E7)),1,0);
A7.Name="A7";
var A8=IF((BARSSINCE(D8) < BARSSINCE(E8)),1,0);
A8.Name="A8";
var A9=IF((BARSSINCE(D9) < BARSSINCE(E9)),1,0);
A9.Name="A9";
var A10=IF((BARSSINCE(D10) < BARSSINCE(E10)),1,0);
A10.Name="A10";
var A11=IF((BARSSINCE(D11) < BARSSINCE(E11)),1,0);
A11.Name="A11";
var A12=IF((BARSSINCE(D12) < BARSSINCE(E12)),1,0);
A12.Name="A12";
var A13=IF((BARSSINCE(D13) < BARSSINCE(E13)),1,0);
A13.Name="A13";
var A14=IF((BARSSINCE(D14) < BARSSINCE(E14)),1,0);
A14.Name="A14";
var A15=IF((BARSSINCE(D15) < BARSSINCE(E15)),1,0);
A15.Name="A15";
var A16=IF((BARSSINCE(D16) < BARSSINCE(E16)),1,0);
A16.Name="A16";
var A17=IF((BARSSINCE(D17) < BARSSINCE(E17)),1,0);
A17.Name="A17";
var A18=IF((BARSSINCE(D18) < BARSSINCE(E18)),1,0);
A18.Name="A18";
var A19=IF((BARSSINCE(D19) < BARSSINCE(E19)),1,0);
A19.Name="A19";
var A20=IF((BARSSINCE(D20) < BARSSINCE(E20)),1,0);
A20.Name="A20";
// Counts how many of the twenty lookbacks currently sit on the D side, from 0 to 20; for example,
// 13 lookbacks with A = 1 give Total 13.
var Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
Total.Name="Total";
Total.SetAttrs(@"Width3,ColorBlack");
// Five-bar simple average of Total, smoothing the 0 to 20 count.
var TotalA=MA(Total,5);
TotalA.Name="TotalA";
TotalA.SetAttrs(@"Width3,ColorRed");
// An unchanged close counts as up, because the test is >=, so Closeup and CloseDn never both hold
// on a bar.
var Closeup=(CLOSE >= REF(CLOSE,1));
Closeup.Name="Closeup";
var CloseDn=(CLOSE < REF(CLOSE,1));
CloseDn.Name="CloseDn";
// DALDARA picks the colouring mode: 1 compares Total with the previous bar, 2 to 21 read one lookback
// each (DALDARA 2 reads A1, the 4-bar lookback, and DALDARA 21 reads A20, the 80-bar lookback), 22
// compares the close with the short-average pair, 23 with the Tenkan/Kijun pair. At most one
// branch of each nested IF can match, so the order of the branches does not matter.
var AA1=IF(((DALDARA==1)&(Total < REF(Total,1))&Closeup),STOCK,IF(((DALDARA==2)&A1==0&Closeup),STOCK,IF(((DALDARA==3)&A2==0&Closeup),STOCK,IF(((DALDARA==4)&A3==0&Closeup),STOCK,IF(((DALDARA==5)&A4==0&Closeup),STOCK,IF(((DALDARA==6)&A5==0&Closeup),STOCK,IF(((DALDARA==7)&A6==0&Closeup),STOCK,IF(((DALDARA==8)&A7==0&Closeup),STOCK,IF(((DALDARA==9)&A8==0&Closeup),STOCK,IF(((DALDARA==10)&A9==0&Closeup),STOCK,IF(((DALDARA==11)&A10==0&Closeup),STOCK,IF(((DALDARA==12)&A11==0&Closeup),STOCK,IF(((DALDARA==13)&A12==0&Closeup),STOCK,IF(((DALDARA==14)&A13==0&Closeup),STOCK,IF(((DALDARA==15)&A14==0&Closeup),STOCK,IF(((DALDARA==16)&A15==0&Closeup),STOCK,IF(((DALDARA==17)&A16==0&Closeup),STOCK,IF(((DALDARA==18)&A17==0&Closeup),STOCK,IF(((DALDARA==19)&A18==0&Closeup),STOCK,IF(((DALDARA==20)&A19==0&Closeup),STOCK,IF(((DALDARA==21)&A20==0&Closeup),STOCK,Double.NaN)))))))))))))))))))));
AA1.Name="AA1";
// Up-close series use a white brush and down-close series a solid brush of their outline colour;
// AA2 to AA16 follow the same split.
AA1.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// This chain mirrors AA1 with CloseDn in place of Closeup. AA1 to AA4 together cover every bar for
// DALDARA 1 to 21, because Closeup and CloseDn are complementary and each A series is always 0 or 1.
var AA2=IF(((DALDARA==1)&(Total < REF(Total,1))&CloseDn),STOCK,IF(((DALDARA==2)&A1==0&CloseDn),STOCK,IF(((DALDARA==3)&A2==0&CloseDn),STOCK,IF(((DALDARA==4)&A3==0&CloseDn),STOCK,IF(((DALDARA==5)&A4==0&CloseDn),STOCK,IF(((DALDARA==6)&A5==0&CloseDn),STOCK,IF(((DALDARA==7)&A6==0&CloseDn),STOCK,IF(((DALDARA==8)&A7==0&CloseDn),STOCK,IF(((DALDARA==9)&A8==0&CloseDn),STOCK,IF(((DALDARA==10)&A9==0&CloseDn),STOCK,IF(((DALDARA==11)&A10==0&CloseDn),STOCK,IF(((DALDARA==12)&A11==0&CloseDn),STOCK,IF(((DALDARA==13)&A12==0&CloseDn),STOCK,IF(((DALDARA==14)&A13==0&CloseDn),STOCK,IF(((DALDARA==15)&A14==0&CloseDn),STOCK,IF(((DALDARA==16)&A15==0&CloseDn),STOCK,IF(((DALDARA==17)&A16==0&CloseDn),STOCK,IF(((DALDARA==18)&A17==0&CloseDn),STOCK,IF(((DALDARA==19)&A18==0&CloseDn),STOCK,IF(((DALDARA==20)&A19==0&CloseDn),STOCK,IF(((DALDARA==21)&A20==0&CloseDn),STOCK,Double.NaN)))))))))))))))))))));
AA2.Name="AA2";
AA2.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Uses the complements of AA1's tests (>= for Total, A = 1 for the lookbacks), so for one DALDARA
// value exactly one of AA1 to AA4 draws each bar.
var AA3=IF(((DALDARA==1)&(Total >= REF(Total,1))&Closeup),STOCK,IF(((DALDARA==2)&A1==1&Closeup),STOCK,IF(((DALDARA==3)&A2==1&Closeup),STOCK,IF(((DALDARA==4)&A3==1&Closeup),STOCK,IF(((DALDARA==5)&A4==1&Closeup),STOCK,IF(((DALDARA==6)&A5==1&Closeup),STOCK,IF(((DALDARA==7)&A6==1&Closeup),STOCK,IF(((DALDARA==8)&A7==1&Closeup),STOCK,IF(((DALDARA==9)&A8==1&Closeup),STOCK,IF(((DALDARA==10)&A9==1&Closeup),STOCK,IF(((DALDARA==11)&A10==1&Closeup),STOCK,IF(((DALDARA==12)&A11==1&Closeup),STOCK,IF(((DALDARA==13)&A12==1&Closeup),STOCK,IF(((DALDARA==14)&A13==1&Closeup),STOCK,IF(((DALDARA==15)&A14==1&Closeup),STOCK,IF(((DALDARA==16)&A15==1&Closeup),STOCK,IF(((DALDARA==17)&A16==1&Closeup),STOCK,IF(((DALDARA==18)&A17==1&Closeup),STOCK,IF(((DALDARA==19)&A18==1&Closeup),STOCK,IF(((DALDARA==20)&A19==1&Closeup),STOCK,IF(((DALDARA==21)&A20==1&Closeup),STOCK,Double.NaN)))))))))))))))))))));
AA3.Name="AA3";
AA3.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA4=IF(((DALDARA==1)&(Total >= REF(Total,1))&CloseDn),STOCK,IF(((DALDARA==2)&A1==1&CloseDn),STOCK,IF(((DALDARA==3)&A2==1&CloseDn),STOCK,IF(((DALDARA==4)&A3==1&CloseDn),STOCK,IF(((DALDARA==5)&A4==1&CloseDn),STOCK,IF(((DALDARA==6)&A5==1&CloseDn),STOCK,IF(((DALDARA==7)&A6==1&CloseDn),STOCK,IF(((DALDARA==8)&A7==1&CloseDn),STOCK,IF(((DALDARA==9)&A8==1&CloseDn),STOCK,IF(((DALDARA==10)&A9==1&CloseDn),STOCK,IF(((DALDARA==11)&A10==1&CloseDn),STOCK,IF(((DALDARA==12)&A11==1&CloseDn),STOCK,IF(((DALDARA==13)&A12==1&CloseDn),STOCK,IF(((DALDARA==14)&A13==1&CloseDn),STOCK,IF(((DALDARA==15)&A14==1&CloseDn),STOCK,IF(((DALDARA==16)&A15==1&CloseDn),STOCK,IF(((DALDARA==17)&A16==1&CloseDn),STOCK,IF(((DALDARA==18)&A17==1&CloseDn),STOCK,IF(((DALDARA==19)&A18==1&CloseDn),STOCK,IF(((DALDARA==20)&A19==1&CloseDn),STOCK,IF(((DALDARA==21)&A20==1&CloseDn),STOCK,Double.NaN)))))))))))))))))))));
AA4.Name="AA4";
AA4.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// For mode 22, a close exactly on PLmn, below PLmx, is gold. A close on PLmx goes to AA7 or AA8,
// because that test is >=.
var AA5=IF(((DALDARA==22)&(CLOSE < PLmn)&Closeup),STOCK,Double.NaN);
AA5.Name="AA5";
AA5.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
var AA6=IF(((DALDARA==22)&(CLOSE < PLmn)&CloseDn),STOCK,Double.NaN);
AA6.Name="AA6";
AA6.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
var AA7=IF(((DALDARA==22)&(CLOSE >= PLmx)&Closeup),STOCK,Double.NaN);
AA7.Name="AA7";
AA7.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA8=IF(((DALDARA==22)&(CLOSE >= PLmx)&CloseDn),STOCK,Double.NaN);
AA8.Name="AA8";
AA8.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var AA9=IF(((DALDARA==22)&(CLOSE >= PLmn)&(CLOSE < PLmx)&Closeup),STOCK,Double.NaN);
AA9.Name="AA9";
AA9.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA10=IF(((DALDARA==22)&(CLOSE >= PLmn)&(CLOSE < PLmx)&CloseDn),STOCK,Double.NaN);
AA10.Name="AA10";
AA10.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
// A close exactly on MnTK, below MxTK, is gold. An DALDARA value of 0, or any value outside 1 to 23,
// leaves every bar uncoloured.
var AA11=IF(((DALDARA==23)&(CLOSE < MnTK)&Closeup),STOCK,Double.NaN);
AA11.Name="AA11";
AA11.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
var AA12=IF(((DALDARA==23)&(CLOSE < MnTK)&CloseDn),STOCK,Double.NaN);
AA12.Name="AA12";
AA12.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
var AA13=IF(((DALDARA==23)&(CLOSE >= MxTK)&Closeup),STOCK,Double.NaN);
AA13.Name="AA13";
AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA14=IF(((DALDARA==23)&(CLOSE >= MxTK)&CloseDn),STOCK,Double.NaN);
AA14.Name="AA14";
AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
var AA15=IF(((DALDARA==23)&(CLOSE >= MnTK)&(CLOSE < MxTK)&Closeup),STOCK,Double.NaN);
AA15.Name="AA15";
AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA16=IF(((DALDARA==23)&(CLOSE >= MnTK)&(CLOSE < MxTK)&CloseDn),STOCK,Double.NaN);
AA16.Name="AA16";
AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
// Value text is switched off for all sixteen coloured bar series, as it was for the lines and
// bands above.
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
// The array sets which series the package carries. The D, E and A flags and the min/max helpers
// are inputs only and are not listed.
return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Cloud1,Cloud2,Bull,Bear,Tn,Kn,DD,DD1,WD,DDGC,DDRC,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");}
public override string LongName{
get{return "Clouds";}}
public override string Description{
get{return "";}}}}
