/*
 * Draws a price-chart overlay from one bar series. A weighted oscillator built from ten
 * Fibonacci-length stochastic cycles (3 to 233 bars) picks between a ladder of long-side and
 * short-side deviation stops. An ATR-scaled envelope around a long typical-price average, a short
 * typical-price channel and Tenkan/Kijun midlines supply reference levels. The constructor
 * registers the parameters, and Run computes every series in one top-down pass, each from series
 * defined above it. Run returns only the stop ladder with its fills, the envelope, the short
 * channel with its fills and sixteen conditional painted-bar series, whose colouring condition is
 * chosen by DALDARA.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
[UserCategory("HK")]
public class DALDARA_HK_Cycles_3_5_8_13_21_34_55_89_144_233_w_Dev_Stops_ATR_Bands_PL_Dots : FormulaBase
{
  /// <summary>
  /// Run reads BBN as the typical-price averaging length, TENKANPERIOD and KIJUNPERIOD as midline
  /// lookbacks, CHIKOU_PLT as a switch tested against 0, and DALDARA as the bar-painting mode.
  /// </summary>
  public double BBN;
  public double PZ1;
  public double PZ2;
  public double TENKANPERIOD;
  public double KIJUNPERIOD;
  public double CHIKOU_PLT;
  public double DALDARA;
  /// <summary>
  /// Registers seven Double parameters whose names match the fields above apart from case, each
  /// with three numeric strings, for example 60, 10 and 100 for BBN.
  /// </summary>
  public DALDARA_HK_Cycles_3_5_8_13_21_34_55_89_144_233_w_Dev_Stops_ATR_Bands_PL_Dots() : base() {
    AddParam("BBN","60","10","100","",FormulaParamType.Double);
    AddParam("Pz1","1",".8","3","",FormulaParamType.Double);
    AddParam("Pz2","2","1.8","4","",FormulaParamType.Double);
    AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Double);
    AddParam("KijunPeriod","26","0","100","",FormulaParamType.Double);
    AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double);
    AddParam("DALDARA","1","0","3","",FormulaParamType.Double);
  }
  /// <summary>
  /// Every statement is a whole-series expression, so statement order is dependency order: moving a
  /// line above a series it uses would read an unassigned local and fail to compile.
  /// </summary>
  public override FormulaPackage Run(IDataProvider DP) {
    FormulaData P0;
    FormulaData P1;
    FormulaData P2;
    FormulaData P3;
    FormulaData P4;
    FormulaData P5;
    FormulaData P6;
    FormulaData P7;
    FormulaData P8;
    FormulaData P9;
    FormulaData A0;
    FormulaData A1;
    FormulaData A2;
    FormulaData A3;
    FormulaData A4;
    FormulaData A5;
    FormulaData A6;
    FormulaData A7;
    FormulaData A8;
    FormulaData A9;
    FormulaData OST;
    FormulaData Signal;
    FormulaData AVTR;
    FormulaData SD;
    FormulaData BLV7;
    FormulaData BrV7;
    FormulaData BLV6;
    FormulaData BrV6;
    FormulaData BLV5;
    FormulaData BrV5;
    FormulaData BLV4;
    FormulaData BrV4;
    FormulaData BLV3;
    FormulaData BrV3;
    FormulaData BLV2;
    FormulaData BrV2;
    FormulaData BLV1;
    FormulaData BrV1;
    FormulaData Val7;
    FormulaData Val6;
    FormulaData Val5;
    FormulaData Val4;
    FormulaData Val3;
    FormulaData Val2;
    FormulaData Val1;
    FormulaData FIL1;
    FormulaData FIL2;
    FormulaData FIL3;
    FormulaData FIL4;
    FormulaData FIL5;
    FormulaData FIL6;
    FormulaData MID;
    FormulaData Base;
    FormulaData A;
    FormulaData TR;
    FormulaData UB4;
    FormulaData UB3;
    FormulaData UB2;
    FormulaData UB1;
    FormulaData Cen;
    FormulaData LB1;
    FormulaData LB2;
    FormulaData LB3;
    FormulaData LB4;
    FormulaData Tenkan;
    FormulaData Kijun;
    FormulaData Chikou;
    FormulaData MnTK;
    FormulaData MxTK;
    FormulaData BLTK;
    FormulaData BRTK;
    FormulaData DD;
    FormulaData DD1;
    FormulaData WD;
    FormulaData PLmx;
    FormulaData PLmn;
    FormulaData FL2;
    FormulaData FL3;
    FormulaData Closeup;
    FormulaData CloseDn;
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

    // Assigned before the first formula, which reads price series such as C, H and L.
    DataProvider = DP;
    // Each Pn is a stochastic-style position of the close within the high-low range of the last n
    // bars, smoothed by a 3-bar EMA, so it runs from 0 to 1. A bar whose range is flat (HHV equals
    // LLV) divides by one instead, so its value is 0 before the EMA.
    P0 = EMA((C-LLV(L,3))/IF(HHV(H,3)>LLV(L,3),HHV(H,3)-LLV(L,3),(FormulaData)1),3);
    P0.Name = "P0";
    P1 = EMA((C-LLV(L,5))/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3);
    P1.Name = "P1";
    P2 = EMA((C-LLV(L,8))/IF(HHV(H,8)>LLV(L,8),HHV(H,8)-LLV(L,8),(FormulaData)1),3);
    P2.Name = "P2";
    P3 = EMA((C-LLV(L,13))/IF(HHV(H,13)>LLV(L,13),HHV(H,13)-LLV(L,13),(FormulaData)1),3);
    P3.Name = "P3";
    P4 = EMA((C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3);
    P4.Name = "P4";
    P5 = EMA((C-LLV(L,34))/IF(HHV(H,34)>LLV(L,34),HHV(H,34)-LLV(L,34),(FormulaData)1),3);
    P5.Name = "P5";
    P6 = EMA((C-LLV(L,55))/IF(HHV(H,55)>LLV(L,55),HHV(H,55)-LLV(L,55),(FormulaData)1),3);
    P6.Name = "P6";
    P7 = EMA((C-LLV(L,89))/IF(HHV(H,89)>LLV(L,89),HHV(H,89)-LLV(L,89),(FormulaData)1),3);
    P7.Name = "P7";
    P8 = EMA((C-LLV(L,144))/IF(HHV(H,144)>LLV(L,144),HHV(H,144)-LLV(L,144),(FormulaData)1),3);
    P8.Name = "P8";
    P9 = EMA((C-LLV(L,233))/IF(HHV(H,233)>LLV(L,233),HHV(H,233)-LLV(L,233),(FormulaData)1),3);
    P9.Name = "P9";
    // Each An rescales Pn to its position between the lowest and highest Pn over the same n bars,
    // then smooths with another 3-bar EMA; a Pn at its n-bar high gives 1 before smoothing and one
    // at its low gives 0.
    A0 = EMA((P0-LLV(P0,3))/(HHV(P0,3)-LLV(P0,3)),3);
    A0.Name = "A0";
    A1 = EMA((P1-LLV(P1,5))/(HHV(P1,5)-LLV(P1,5)),3);
    A1.Name = "A1";
    A2 = EMA((P2-LLV(P2,8))/(HHV(P2,8)-LLV(P2,8)),3);
    A2.Name = "A2";
    A3 = EMA((P3-LLV(P3,13))/(HHV(P3,13)-LLV(P3,13)),3);
    A3.Name = "A3";
    A4 = EMA((P4-LLV(P4,21))/(HHV(P4,21)-LLV(P4,21)),3);
    A4.Name = "A4";
    A5 = EMA((P5-LLV(P5,34))/(HHV(P5,34)-LLV(P5,34)),3);
    A5.Name = "A5";
    A6 = EMA((P6-LLV(P6,55))/(HHV(P6,55)-LLV(P6,55)),3);
    A6.Name = "A6";
    A7 = EMA((P7-LLV(P7,89))/(HHV(P7,89)-LLV(P7,89)),3);
    A7.Name = "A7";
    A8 = EMA((P8-LLV(P8,144))/(HHV(P8,144)-LLV(P8,144)),3);
    A8.Name = "A8";
    A9 = EMA((P9-LLV(P9,233))/(HHV(P9,233)-LLV(P9,233)),3);
    A9.Name = "A9";
    // Weights 1 to 10 sum to 55, so dividing by 55 gives a weighted mean that stays in 0..1 when
    // every An does, and times 100 puts OST on a 0..100 scale. Longer cycles count more: A9
    // carries 10/55, about 18%, and A0 only 1/55. Example: A0..A4 at 1 and A5..A9 at 0 give 15/55,
    // about 27.3 before the two 2-bar averages.
    OST = MA(MA((A0+A1*(FormulaData)2+A2*(FormulaData)3+A3*(FormulaData)4+A4*(FormulaData)5+A5*(FormulaData)6+A6*(FormulaData)7+A7*(FormulaData)8+A8*(FormulaData)9+A9*(FormulaData)10)/(FormulaData)55,2),2)*(FormulaData)100;
    OST.Name = "OST";
    OST.SetAttrs("ColorBlue");
    // A 2-bar average of OST, so it trails OST by a bar or so; only painting mode 1 compares the
    // two.
    Signal = MA(OST,2);
    Signal.Name = "Signal";
    Signal.SetAttrs("width2,ColorBlue");
    // AVTR and SD are the 20-bar mean and standard deviation of the two-bar range, the highest
    // high minus the lowest low over the current and previous bar.
    AVTR = MA(HHV(H,2)-LLV(L,2),20);
    AVTR.Name = "AVTR";
    SD = STD(HHV(H,2)-LLV(L,2),20);
    SD.Name = "SD";
    // The long-side levels offset the high downward by AVTR plus 3, 2, 1 or 0 SD, then AVTR minus
    // 1, 2 or 3 SD, and take the 20-bar highest value. The short-side levels mirror this above the
    // low with a 20-bar lowest value. So level 7 sits farthest from price and level 1 nearest.
    // Example: H=100, AVTR=2, SD=0.5 give 96.5 for BLV7, 98 for BLV4 and 99.5 for BLV1 before the
    // 20-bar maximum.
    BLV7 = HHV(H-AVTR-(FormulaData)3*SD,20);
    BLV7.Name = "BLV7";
    BrV7 = LLV(L+AVTR+(FormulaData)3*SD,20);
    BrV7.Name = "BrV7";
    BLV6 = HHV(H-AVTR-(FormulaData)2*SD,20);
    BLV6.Name = "BLV6";
    BrV6 = LLV(L+AVTR+(FormulaData)2*SD,20);
    BrV6.Name = "BrV6";
    BLV5 = HHV(H-AVTR-SD,20);
    BLV5.Name = "BLV5";
    BrV5 = LLV(L+AVTR+SD,20);
    BrV5.Name = "BrV5";
    BLV4 = HHV(H-AVTR,20);
    BLV4.Name = "BLV4";
    BrV4 = LLV(L+AVTR,20);
    BrV4.Name = "BrV4";
    BLV3 = HHV(H-AVTR+SD,20);
    BLV3.Name = "BLV3";
    BrV3 = LLV(L+AVTR-SD,20);
    BrV3.Name = "BrV3";
    BLV2 = HHV(H-AVTR+(FormulaData)2*SD,20);
    BLV2.Name = "BLV2";
    BrV2 = LLV(L+AVTR-(FormulaData)2*SD,20);
    BrV2.Name = "BrV2";
    BLV1 = HHV(H-AVTR+(FormulaData)3*SD,20);
    BLV1.Name = "BLV1";
    BrV1 = LLV(L+AVTR-(FormulaData)3*SD,20);
    BrV1.Name = "BrV1";
    // An OST of exactly 50 counts as long. Each bar switches all seven ValN together, to the BLV
    // ladder below price or the BrV ladder above it, so the ladder flips sides on the bar OST
    // crosses 50.
    Val7 = IF(OST>=(FormulaData)50,BLV7,BrV7);
    Val7.Name = "Val7";
    Val7.SetAttrs("ColorBlack");
    Val6 = IF(OST>=(FormulaData)50,BLV6,BrV6);
    Val6.Name = "Val6";
    Val6.SetAttrs("ColorBlue");
    Val5 = IF(OST>=(FormulaData)50,BLV5,BrV5);
    Val5.Name = "Val5";
    Val5.SetAttrs("ColorCyan");
    Val4 = IF(OST>=(FormulaData)50,BLV4,BrV4);
    Val4.Name = "Val4";
    Val4.SetAttrs("ColorRed");
    Val3 = IF(OST>=(FormulaData)50,BLV3,BrV3);
    Val3.Name = "Val3";
    Val3.SetAttrs("ColorGreen");
    Val2 = IF(OST>=(FormulaData)50,BLV2,BrV2);
    Val2.Name = "Val2";
    Val2.SetAttrs("ColorLime");
    Val1 = IF(OST>=(FormulaData)50,BLV1,BrV1);
    Val1.Name = "Val1";
    Val1.SetAttrs("ColorGold");
    // A constant condition of 1 fills every bar, giving six shaded bands between the seven
    // adjacent ladder lines.
    FIL1 = FILLRGN((FormulaData)1, Val1,Val2);
    FIL1.SetAttrs("Brush#45FFD700");
    FIL2 = FILLRGN((FormulaData)1, Val2,Val3);
    FIL2.SetAttrs("Brush#55ADFF2F");
    FIL3 = FILLRGN((FormulaData)1, Val3,Val4);
    FIL3.SetAttrs("Brush#35008000");
    FIL4 = FILLRGN((FormulaData)1, Val4,Val5);
    FIL4.SetAttrs("Brush#30FF0000");
    FIL5 = FILLRGN((FormulaData)1, Val5,Val6);
    FIL5.SetAttrs("Brush#2000FFFF");
    FIL6 = FILLRGN((FormulaData)1, Val6,Val7);
    FIL6.SetAttrs("Brush#30D3D3D3");
    // The BBN-bar typical-price average is taken from the previous bar, so the current bar's
    // prices do not move MID, Base or the bands built on them.
    MID = REF(MA((H+L+C)/(FormulaData)3,BBN),1);
    MID.Name = "MID";
    MID.SetAttrs("Width3,ColorBlue");
    Base = MA(MID,60);
    Base.Name = "Base";
    // TR smooths the 10-bar ATR over 60 bars, just as Base smooths MID over 60, so the band width
    // reacts slowly to volatility changes.
    A = (FormulaData)1*ATR(10);
    A.Name = "A";
    TR = MA(A,60);
    TR.Name = "TR";
    // Bands sit symmetrically at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. Example:
    // Base=100 and TR=2 give UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and LB1 96.764 down
    // to LB4 86.3.
    UB4 = Base+(FormulaData)6.85*TR;
    UB4.Name = "UB4";
    UB4.SetAttrs("width2,colorGray");
    SETTEXTVISIBLE(UB4, false);
    UB3 = Base+(FormulaData)4.25*TR;
    UB3.Name = "UB3";
    UB3.SetAttrs("width2,ColorOrange");
    SETTEXTVISIBLE(UB3, false);
    UB2 = Base+(FormulaData)2.618*TR;
    UB2.Name = "UB2";
    UB2.SetAttrs("width2,ColorGray");
    SETTEXTVISIBLE(UB2, false);
    UB1 = Base+(FormulaData)1.618*TR;
    UB1.Name = "UB1";
    UB1.SetAttrs("width2,ColorOrange");
    SETTEXTVISIBLE(UB1, false);
    // Cen carries the same values as Base and is the series drawn as the envelope centre line.
    Cen = Base.Clone();
    Cen.Name = "Cen";
    Cen.SetAttrs("Width3,ColorBlue");
    SETTEXTVISIBLE(Cen, false);
    LB1 = Base-(FormulaData)1.618*TR;
    LB1.Name = "LB1";
    LB1.SetAttrs("width2,ColorOrange");
    SETTEXTVISIBLE(LB1, false);
    LB2 = Base-(FormulaData)2.618*TR;
    LB2.Name = "LB2";
    LB2.SetAttrs("width2,ColorGray");
    SETTEXTVISIBLE(LB2, false);
    LB3 = Base-(FormulaData)4.25*TR;
    LB3.Name = "LB3";
    LB3.SetAttrs("width2,ColorOrange");
    SETTEXTVISIBLE(LB3, false);
    LB4 = Base-(FormulaData)6.85*TR;
    LB4.Name = "LB4";
    LB4.SetAttrs("width2,ColorGray");
    SETTEXTVISIBLE(LB4, false);
    // Each midline is the midpoint of the highest high and lowest low over its parameter period;
    // both feed only MnTK and MxTK below.
    Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/(FormulaData)2;
    Tenkan.Name = "Tenkan";
    Tenkan.SetAttrs("ColorCyan");
    Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/(FormulaData)2;
    Kijun.Name = "Kijun";
    Kijun.SetAttrs("ColorMagenta");
    // Any nonzero CHIKOU_PLT, not only 1, takes the shifted-close branch; a value of 0 makes every
    // bar NaN.
    Chikou = IF((FormulaData)(CHIKOU_PLT == 0), (FormulaData)double.NaN, REF(C,-KIJUNPERIOD));
    Chikou.Name = "Chikou";
    Chikou.SetAttrs("ColorBlack");
    // MnTK and MxTK form the Tenkan/Kijun range used by painting mode 3 whichever line is on top.
    MnTK = MIN(Tenkan,Kijun);
    MnTK.Name = "MnTK";
    MxTK = MAX(Tenkan,Kijun);
    MxTK.Name = "MxTK";
    BLTK = Tenkan>=Kijun;
    BLTK.Name = "BLTK";
    BRTK = Tenkan<Kijun;
    BRTK.Name = "BRTK";
    // DD is the previous bar's 3-bar typical-price average and DD1 is the same value one bar
    // earlier, so the pair forms a channel that rises or falls bar to bar.
    DD = REF(MA((H+L+C)/(FormulaData)3,3),1);
    DD.Name = "DD";
    DD.SetAttrs("Width2,ColorDarkGreen");
    DD1 = REF(DD,1);
    DD1.Name = "DD1";
    DD1.SetAttrs("Width2,ColorDarkGreen");
    // The 15-bar counterpart of DD, also lagged one bar.
    WD = REF(MA((H+L+C)/(FormulaData)3,15),1);
    WD.Name = "WD";
    WD.SetAttrs("Width3,ColorRed");
    // PLmx and PLmn order the DD pair so that mode 2 can test the close against the channel
    // regardless of its direction.
    PLmx = MAX(DD,DD1);
    PLmx.Name = "PLmx";
    PLmn = MIN(DD,DD1);
    PLmn.Name = "PLmn";
    SETTEXTVISIBLE(DD, false);
    SETTEXTVISIBLE(DD1, false);
    SETTEXTVISIBLE(WD, false);
    // FL2 shades bars where DD rose and FL3 bars where it fell; a bar with DD equal to DD1 gets
    // neither fill.
    FL2 = FILLRGN((DD>DD1),DD,DD1);
    FL2.SetAttrs("Brush#5000FF00");
    FL3 = FILLRGN((DD<DD1),DD,DD1);
    FL3.SetAttrs("Brush#80008000");
    // An unchanged close counts as up, so Closeup and CloseDn never overlap and together cover
    // every bar that has a previous close.
    Closeup = CLOSE>=REF(CLOSE,1);
    Closeup.Name = "Closeup";
    CloseDn = CLOSE<REF(CLOSE,1);
    CloseDn.Name = "CloseDn";
    // DALDARA chooses one family of painted bars: 1 compares OST to Signal, 2 compares the close to
    // the DD/DD1 channel, and 3 compares it to the Tenkan/Kijun range. In any other mode, and on a
    // bar outside every condition, the bar stays NaN and is not painted. Within a family, the fill
    // brush is white on up-closes and solid on down-closes.
    AA1 = IF((FormulaData)(DALDARA == 1)&(OST<Signal)&(Closeup), STOCK, (FormulaData)double.NaN);
    AA1.Name = "AA1";
    AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
    AA2 = IF((FormulaData)(DALDARA == 1)&(OST<Signal)&(CloseDn), STOCK, (FormulaData)double.NaN);
    AA2.Name = "AA2";
    AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
    AA3 = IF((FormulaData)(DALDARA == 1)&(OST>=Signal)&(Closeup), STOCK, (FormulaData)double.NaN);
    AA3.Name = "AA3";
    AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    AA4 = IF((FormulaData)(DALDARA == 1)&(OST>=Signal)&(CloseDn), STOCK, (FormulaData)double.NaN);
    AA4.Name = "AA4";
    AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
    // A close exactly equal to PLmn meets none of the three mode-2 tests when PLmn is below PLmx,
    // so that bar stays unpainted. Example: DD=101, DD1=99 and a close of 100 fall strictly inside
    // and paint gold.
    AA5 = IF((FormulaData)(DALDARA == 2)&(CLOSE<PLmn)&(Closeup), STOCK, (FormulaData)double.NaN);
    AA5.Name = "AA5";
    AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
    AA6 = IF((FormulaData)(DALDARA == 2)&(CLOSE<PLmn)&(CloseDn), STOCK, (FormulaData)double.NaN);
    AA6.Name = "AA6";
    AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
    AA7 = IF((FormulaData)(DALDARA == 2)&(CLOSE>=PLmx)&(Closeup), STOCK, (FormulaData)double.NaN);
    AA7.Name = "AA7";
    AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    AA8 = IF((FormulaData)(DALDARA == 2)&(CLOSE>=PLmx)&(CloseDn), STOCK, (FormulaData)double.NaN);
    AA8.Name = "AA8";
    AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    // The gold case uses strict bounds on both sides, while the blue case includes equality with
    // PLmx; the same split holds for MnTK and MxTK in mode 3.
    AA9 = IF((FormulaData)(DALDARA == 2)&(CLOSE>PLmn)&(CLOSE<PLmx)&(Closeup), STOCK, (FormulaData)double.NaN);
    AA9.Name = "AA9";
    AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
    AA10 = IF((FormulaData)(DALDARA == 2)&(CLOSE>PLmn)&(CLOSE<PLmx)&(CloseDn), STOCK, (FormulaData)double.NaN);
    AA10.Name = "AA10";
    AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
    AA11 = IF((FormulaData)(DALDARA == 3)&(CLOSE<MnTK)&(Closeup), STOCK, (FormulaData)double.NaN);
    AA11.Name = "AA11";
    AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
    AA12 = IF((FormulaData)(DALDARA == 3)&(CLOSE<MnTK)&(CloseDn), STOCK, (FormulaData)double.NaN);
    AA12.Name = "AA12";
    AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
    AA13 = IF((FormulaData)(DALDARA == 3)&(CLOSE>=MxTK)&(Closeup), STOCK, (FormulaData)double.NaN);
    AA13.Name = "AA13";
    AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    AA14 = IF((FormulaData)(DALDARA == 3)&(CLOSE>=MxTK)&(CloseDn), STOCK, (FormulaData)double.NaN);
    AA14.Name = "AA14";
    AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    AA15 = IF((FormulaData)(DALDARA == 3)&(CLOSE>MnTK)&(CLOSE<MxTK)&(Closeup), STOCK, (FormulaData)double.NaN);
    AA15.Name = "AA15";
    AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
    AA16 = IF((FormulaData)(DALDARA == 3)&(CLOSE>MnTK)&(CLOSE<MxTK)&(CloseDn), STOCK, (FormulaData)double.NaN);
    AA16.Name = "AA16";
    AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
    SETTEXTVISIBLE(AA1, false);
    SETTEXTVISIBLE(AA2, false);
    SETTEXTVISIBLE(AA3, false);
    SETTEXTVISIBLE(AA4, false);
    SETTEXTVISIBLE(AA5, false);
    SETTEXTVISIBLE(AA6, false);
    SETTEXTVISIBLE(AA7, false);
    SETTEXTVISIBLE(AA8, false);
    SETTEXTVISIBLE(AA9, false);
    SETTEXTVISIBLE(AA10, false);
    SETTEXTVISIBLE(AA11, false);
    SETTEXTVISIBLE(AA12, false);
    SETTEXTVISIBLE(AA13, false);
    SETTEXTVISIBLE(AA14, false);
    SETTEXTVISIBLE(AA15, false);
    SETTEXTVISIBLE(AA16, false);
    SETTEXTVISIBLE(Val7, false);
    SETTEXTVISIBLE(Val6, false);
    SETTEXTVISIBLE(Val5, false);
    SETTEXTVISIBLE(Val4, false);
    SETTEXTVISIBLE(Val3, false);
    SETTEXTVISIBLE(Val2, false);
    SETTEXTVISIBLE(Val1, false);
    // The order here is the drawing order. The 43 series are the seven ladder lines, six ladder
    // fills, nine envelope lines, three typical-price lines, two channel fills and sixteen
    // painted-bar series. Intermediate series such as OST, Signal, Tenkan and Kijun are not in the
    // package and act only through the conditions above.
    return new FormulaPackage(new FormulaData[] {
      Val7,Val6,Val5,Val4,Val3,Val2,Val1,FIL1,FIL2,FIL3,FIL4,FIL5,FIL6,UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,DD,DD1,WD,FL2,FL3,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
    }, "");
  }
  /// <summary>
  /// The display name shown for this formula.
  /// </summary>
  public override string LongName { get { return "Plot on Price"; } }
  public override string Description { get { return ""; } }
}
}
