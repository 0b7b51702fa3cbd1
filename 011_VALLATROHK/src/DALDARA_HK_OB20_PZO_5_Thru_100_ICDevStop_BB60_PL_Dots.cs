/*
 * Builds every chart series in one pass of Run, reading the parameter fields the constructor
 * registers. Prices feed, in order, a band around a lagged typical-price average, then the
 * Tenkan/Kijun/Senkou lines. Those lines are ranked into a score, Total, which picks the side of
 * seven volatility stop levels. A short-average ribbon follows, then twenty oscillators whose
 * signs drive the bar colouring. Total is reassigned partway through, so the stop levels and the
 * colour rules read different values under the same name. The order of the steps inside Run
 * therefore matters.
 */
using VALLATRO.HK;
using JalveVel.Edge.Scripting;
using System;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
/// <summary>
/// Chart formula that plots a deviation band around the previous bar's typical-price average. It
/// also plots volatility stop zones whose side follows a cloud-ranking score, shades a
/// short-average ribbon, and colours price bars by the rule chosen in DALDARA.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("HK")]
public class DALDARA_HK_OB20_PZO_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
{
  /// <summary>
  /// Averaging window for MID and the window of the deviation behind all four band lines.
  /// </summary>
  public  double BBN = 0;
  /// <summary>
  /// Deviation multiplier for the inner band pair HL and LL.
  /// </summary>
  public  double PZ1 = 0;
  /// <summary>
  /// Deviation multiplier for the outer band pair HL2 and LL2.
  /// </summary>
  public  double PZ2 = 0;
  /// <summary>
  /// Window for the high/low midpoint that gives Tenkan.
  /// </summary>
  public  double TENKANPERIOD = 0;
  /// <summary>
  /// Window for Kijun; Run also uses it as the lag of both Senkou lines and, doubled, as the window
  /// of SenkouB.
  /// </summary>
  public  double KIJUNPERIOD = 0;
  public  double CHIKOU_PLT = 0;
  /// <summary>
  /// Compared with == in every colour rule, so only a whole value from 1 to 23 colours any bars. A
  /// fractional value such as 2.5 matches no branch and leaves every colour series NaN.
  /// </summary>
  public  double DALDARA = 0;
  /// <summary>
  /// Parameters give name, default, minimum and maximum. DALDARA 0 turns off bar colouring, 1..21 use
  /// the oscillators, 22 uses the short averages and 23 uses Tenkan/Kijun.
  /// </summary>
  public DALDARA_HK_OB20_PZO_5_Thru_100_ICDevStop_BB60_PL_Dots()
    :base()
  {
  // BBN defaults to 60 bars and can range from 10 to 100.
  AddParam("BBN","60","10","100","",FormulaParamType.Double);
  // The ranges of Pz1 (0.8 to 3) and Pz2 (1.8 to 4) overlap. With Pz1 = 3 and Pz2 = 2, HL lies
  // outside HL2 and the inner and outer pairs swap places.
  AddParam("Pz1","1",".8","3","",FormulaParamType.Double);
  AddParam("Pz2","2","1.8","4","",FormulaParamType.Double);
  // Both Ichimoku windows accept 0 as a minimum.
  AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Double);
  AddParam("KijunPeriod","26","0","100","",FormulaParamType.Double);
  AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double);
  // The default of 2 colours bars by A1, the sign of the 5-period oscillator.
  AddParam("DALDARA","2","0","23","",FormulaParamType.Double);
  }
  /// <summary>
  /// Runs once per calculation and returns the plotted series; every series below is a
  /// whole-history array combined element by element.
  /// </summary>
  public override FormulaPackage Run(IDataProvider DP)
  {
    // Stores the provider on the base class before any price series such as H, L, C or STOCK is
    // read.
    DataProvider = DP;
// REF(...,1) shifts the average back one bar, so MID on a bar uses only earlier bars' typical
// prices. Example: previous typical-price average 100 gives MID 100 on the current bar.
FormulaData MID=REF(MA(((H+L+C))/3,BBN),1);
    MID.Name="MID";
    MID.SetAttrs("Width3,ColorBlue");
// The deviation here is of CLOSE over BBN bars without the one-bar lag MID has. Example: MID 100,
// deviation 2, PZ1 1 gives HL 102 and LL 98.
FormulaData HL=((MID+((PZ1*STDP(CLOSE,BBN)))));
    HL.Name="HL";
    HL.SetAttrs("Width2,ColorBlack");
FormulaData LL=((MID-((PZ1*STDP(CLOSE,BBN)))));
    LL.Name="LL";
    LL.SetAttrs("Width2,ColorBlack");
// Same construction with PZ2. With PZ2 = 2, the example above gives HL2 104 and LL2 96.
FormulaData HL2=((MID+((PZ2*STDP(CLOSE,BBN)))));
    HL2.Name="HL2";
    HL2.SetAttrs("Width2,ColorBlack");
FormulaData LL2=((MID-((PZ2*STDP(CLOSE,BBN)))));
    LL2.Name="LL2";
    LL2.SetAttrs("Width2,ColorBlack");
// Turns off text display for the five band lines; their styles were set just above.
SETTEXTVISIBLE( MID,false);
SETTEXTVISIBLE( HL,false);
SETTEXTVISIBLE( LL,false);
SETTEXTVISIBLE( HL2,false);
SETTEXTVISIBLE( LL2,false);
// Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: high 110 and low 90
// in the window give 100.
FormulaData Tenkan=((HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2);
    Tenkan.Name="Tenkan";
    Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun=((HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2);
    Kijun.Name="Kijun";
    Kijun.SetAttrs("ColorMagenta");
FormulaData Chikou=(FormulaBase.IF((CHIKOU_PLT==0),(double.NaN),
                    (REF(C,-KIJUNPERIOD))));
    Chikou.Name="Chikou";
    Chikou.SetAttrs("ColorBlack");
// The average of Tenkan and Kijun, taken from KIJUNPERIOD bars earlier. With the default of 26,
// each bar reads the value from 26 bars back.
FormulaData SenkouA=REF(((Tenkan+Kijun)/2),KIJUNPERIOD);
    SenkouA.Name="SenkouA";
    SenkouA.SetAttrs("colorBlue");
// Midpoint over twice the Kijun window, so 52 bars by default, lagged by KIJUNPERIOD like SenkouA.
FormulaData SenkouB=REF(((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2),KIJUNPERIOD);
    SenkouB.Name="SenkouB";
    SenkouB.SetAttrs("Colorred");
// Lower and upper of Tenkan and Kijun, the levels DALDARA 23 colours bars against.
FormulaData MnTK=MIN(Tenkan,Kijun);
    MnTK.Name="MnTK";
FormulaData MxTK=MAX(Tenkan,Kijun);
    MxTK.Name="MxTK";
FormulaData BLTK=(Tenkan>=Kijun);
    BLTK.Name="BLTK";
FormulaData BRTK=(Tenkan<Kijun);
    BRTK.Name="BRTK";
// The five series the ranking compares: close, Tenkan, Kijun, SenkouA and SenkouB, in that order.
FormulaData SMA1=CLOSE;
    SMA1.Name="SMA1";
FormulaData SMA2=Tenkan.Clone();
    SMA2.Name="SMA2";
FormulaData SMA3=Kijun.Clone();
    SMA3.Name="SMA3";
FormulaData SMA4=SenkouA.Clone();
    SMA4.Name="SMA4";
FormulaData SMA5=SenkouB.Clone();
    SMA5.Name="SMA5";
// Each condition requires one strict ordering of the five series and yields its score or 0. P10
// scores 10 for SMA1 > SMA2 > SMA3 > SMA4 > SMA5. Example: close 105, Tenkan 103, Kijun 101,
// SenkouA 99, SenkouB 97 gives 10.
FormulaData P10=IF((SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5),10,0);
    P10.Name="P10";
// Each 9-point ordering keeps the series nearly in full descending order, with one adjacent pair
// swapped: here SMA4 and SMA5.
FormulaData Con9A=IF((SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4),9,0);
    Con9A.Name="Con9A";
FormulaData Con9B=IF((SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5),9,0);
    Con9B.Name="Con9B";
FormulaData Con9C=IF((SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5),9,0);
    Con9C.Name="Con9C";
FormulaData Con9D=IF((SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5),9,0);
    Con9D.Name="Con9D";
// The group's conditions test different orderings, and only one strict ordering can hold on a bar,
// so the sum is 9 or 0.
FormulaData P9=Con9A+Con9B+Con9C+Con9D;
    P9.Name="P9";
FormulaData Con8A=IF((SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4),8,0);
    Con8A.Name="Con8A";
FormulaData Con8B=IF((SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4),8,0);
    Con8B.Name="Con8B";
FormulaData Con8C=IF((SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5),8,0);
    Con8C.Name="Con8C";
FormulaData P8=Con8A+Con8B+Con8C;
    P8.Name="P8";
FormulaData Con7A=IF((SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4),7,0);
    Con7A.Name="Con7A";
FormulaData Con7B=IF((SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5),7,0);
    Con7B.Name="Con7B";
FormulaData Con7C=IF((SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5),7,0);
    Con7C.Name="Con7C";
FormulaData Con7D=IF((SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3),7,0);
    Con7D.Name="Con7D";
FormulaData Con7E=IF((SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5),7,0);
    Con7E.Name="Con7E";
FormulaData Con7F=IF((SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5),7,0);
    Con7F.Name="Con7F";
FormulaData P7=Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
    P7.Name="P7";
FormulaData Con6A=IF((SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4),6,0);
    Con6A.Name="Con6A";
FormulaData Con6B=IF((SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4),6,0);
    Con6B.Name="Con6B";
FormulaData Con6C=IF((SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4),6,0);
    Con6C.Name="Con6C";
FormulaData Con6D=IF((SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5),6,0);
    Con6D.Name="Con6D";
FormulaData Con6E=IF((SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3),6,0);
    Con6E.Name="Con6E";
FormulaData Con6F=IF((SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5),6,0);
    Con6F.Name="Con6F";
FormulaData Con6G=IF((SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3),6,0);
    Con6G.Name="Con6G";
FormulaData P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;
    P6.Name="P6";
FormulaData Con5A=IF((SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4),5,0);
    Con5A.Name="Con5A";
FormulaData Con5B=IF((SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4),5,0);
    Con5B.Name="Con5B";
FormulaData Con5C=IF((SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3),5,0);
    Con5C.Name="Con5C";
FormulaData Con5D=IF((SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5),5,0);
    Con5D.Name="Con5D";
FormulaData Con5E=IF((SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3),5,0);
    Con5E.Name="Con5E";
FormulaData Con5F=IF((SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5),5,0);
    Con5F.Name="Con5F";
FormulaData P5=Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;
    P5.Name="P5";
FormulaData Con4A=IF((SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4),4,0);
    Con4A.Name="Con4A";
FormulaData Con4B=IF((SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2),4,0);
    Con4B.Name="Con4B";
FormulaData Con4C=IF((SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5),4,0);
    Con4C.Name="Con4C";
FormulaData Con4D=IF((SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5),4,0);
    Con4D.Name="Con4D";
FormulaData P4=Con4A+Con4B+Con4C+Con4D;
    P4.Name="P4";
FormulaData Con3A=IF((SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4),3,0);
    Con3A.Name="Con3A";
FormulaData Con3B=IF((SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4),3,0);
    Con3B.Name="Con3B";
FormulaData Con3C=IF((SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3),3,0);
    Con3C.Name="Con3C";
FormulaData Con3D=IF((SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2),3,0);
    Con3D.Name="Con3D";
FormulaData Con3E=IF((SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5),3,0);
    Con3E.Name="Con3E";
FormulaData Con3F=IF((SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2),3,0);
    Con3F.Name="Con3F";
FormulaData Con3G=IF((SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3),3,0);
    Con3G.Name="Con3G";
FormulaData Con3H=IF((SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5),3,0);
    Con3H.Name="Con3H";
FormulaData Con3I=IF((SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5),3,0);
    Con3I.Name="Con3I";
FormulaData Con3J=IF((SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5),3,0);
    Con3J.Name="Con3J";
FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;
    P3.Name="P3";
FormulaData Con2A=IF((SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4),2,0);
    Con2A.Name="Con2A";
FormulaData Con2B=IF((SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4),2,0);
    Con2B.Name="Con2B";
FormulaData Con2C=IF((SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2),2,0);
    Con2C.Name="Con2C";
FormulaData Con2D=IF((SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3),2,0);
    Con2D.Name="Con2D";
FormulaData Con2E=IF((SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5),2,0);
    Con2E.Name="Con2E";
FormulaData Con2F=IF((SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3),2,0);
    Con2F.Name="Con2F";
FormulaData P2=Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;
    P2.Name="P2";
FormulaData Con1A=IF((SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4),1,0);
    Con1A.Name="Con1A";
FormulaData Con1B=IF((SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2),1,0);
    Con1B.Name="Con1B";
FormulaData Con1C=IF((SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3),1,0);
    Con1C.Name="Con1C";
FormulaData Con1D=IF((SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2),1,0);
    Con1D.Name="Con1D";
FormulaData Con1E=IF((SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3),1,0);
    Con1E.Name="Con1E";
FormulaData Con1F=IF((SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2),1,0);
    Con1F.Name="Con1F";
FormulaData Con1G=IF((SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5),1,0);
    Con1G.Name="Con1G";
FormulaData Con1H=IF((SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3),1,0);
    Con1H.Name="Con1H";
FormulaData Con1I=IF((SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5),1,0);
    Con1I.Name="Con1I";
FormulaData Con1J=IF((SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5),1,0);
    Con1J.Name="Con1J";
FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;
    P1.Name="P1";
// The negative scores mirror the positive side. For instance, ConM9D's ordering 4>5>3>2>1 is the
// reverse of Con9A's ordering and scores -9.
FormulaData ConM1A=IF((SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4),-1,0);
    ConM1A.Name="ConM1A";
FormulaData ConM1B=IF((SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4),-1,0);
    ConM1B.Name="ConM1B";
FormulaData ConM1C=IF((SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4),-1,0);
    ConM1C.Name="ConM1C";
FormulaData ConM1D=IF((SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3),-1,0);
    ConM1D.Name="ConM1D";
FormulaData ConM1E=IF((SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1),-1,0);
    ConM1E.Name="ConM1E";
FormulaData ConM1F=IF((SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1),-1,0);
    ConM1F.Name="ConM1F";
FormulaData ConM1G=IF((SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3),-1,0);
    ConM1G.Name="ConM1G";
FormulaData ConM1H=IF((SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1),-1,0);
    ConM1H.Name="ConM1H";
FormulaData ConM1I=IF((SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2),-1,0);
    ConM1I.Name="ConM1I";
FormulaData ConM1J=IF((SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3),-1,0);
    ConM1J.Name="ConM1J";
FormulaData M1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
    M1.Name="M1";
FormulaData ConM2A=IF((SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3),-2,0);
    ConM2A.Name="ConM2A";
FormulaData ConM2B=IF((SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4),-2,0);
    ConM2B.Name="ConM2B";
FormulaData ConM2C=IF((SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1),-2,0);
    ConM2C.Name="ConM2C";
FormulaData ConM2D=IF((SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3),-2,0);
    ConM2D.Name="ConM2D";
FormulaData ConM2E=IF((SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2),-2,0);
    ConM2E.Name="ConM2E";
FormulaData ConM2F=IF((SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2),-2,0);
    ConM2F.Name="ConM2F";
FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
    M2.Name="M2";
FormulaData ConM3A=IF((SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4),-3,0);
    ConM3A.Name="ConM3A";
FormulaData ConM3B=IF((SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4),-3,0);
    ConM3B.Name="ConM3B";
FormulaData ConM3C=IF((SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2),-3,0);
    ConM3C.Name="ConM3C";
FormulaData ConM3D=IF((SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1),-3,0);
    ConM3D.Name="ConM3D";
FormulaData ConM3E=IF((SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2),-3,0);
    ConM3E.Name="ConM3E";
FormulaData ConM3F=IF((SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3),-3,0);
    ConM3F.Name="ConM3F";
FormulaData ConM3G=IF((SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1),-3,0);
    ConM3G.Name="ConM3G";
FormulaData ConM3H=IF((SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1),-3,0);
    ConM3H.Name="ConM3H";
FormulaData ConM3I=IF((SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3),-3,0);
    ConM3I.Name="ConM3I";
FormulaData ConM3J=IF((SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1),-3,0);
    ConM3J.Name="ConM3J";
FormulaData M3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;
    M3.Name="M3";
FormulaData ConM4A=IF((SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4),-4,0);
    ConM4A.Name="ConM4A";
FormulaData ConM4B=IF((SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2),-4,0);
    ConM4B.Name="ConM4B";
FormulaData ConM4C=IF((SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1),-4,0);
    ConM4C.Name="ConM4C";
FormulaData ConM4D=IF((SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1),-4,0);
    ConM4D.Name="ConM4D";
FormulaData M4=ConM4A+ConM4B+ConM4C+ConM4D;
    M4.Name="M4";
FormulaData ConM5A=IF((SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2),-5,0);
    ConM5A.Name="ConM5A";
FormulaData ConM5B=IF((SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1),-5,0);
    ConM5B.Name="ConM5B";
FormulaData ConM5C=IF((SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3),-5,0);
    ConM5C.Name="ConM5C";
FormulaData ConM5D=IF((SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2),-5,0);
    ConM5D.Name="ConM5D";
FormulaData ConM5E=IF((SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3),-5,0);
    ConM5E.Name="ConM5E";
FormulaData ConM5F=IF((SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1),-5,0);
    ConM5F.Name="ConM5F";
FormulaData M5=ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;
    M5.Name="M5";
FormulaData ConM6A=IF((SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1),-6,0);
    ConM6A.Name="ConM6A";
FormulaData ConM6B=IF((SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2),-6,0);
    ConM6B.Name="ConM6B";
FormulaData ConM6C=IF((SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1),-6,0);
    ConM6C.Name="ConM6C";
FormulaData ConM6D=IF((SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3),-6,0);
    ConM6D.Name="ConM6D";
FormulaData ConM6E=IF((SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2),-6,0);
    ConM6E.Name="ConM6E";
FormulaData ConM6F=IF((SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2),-6,0);
    ConM6F.Name="ConM6F";
FormulaData ConM6G=IF((SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3),-6,0);
    ConM6G.Name="ConM6G";
FormulaData M6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;
    M6.Name="M6";
FormulaData ConM7A=IF((SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1),-7,0);
    ConM7A.Name="ConM7A";
FormulaData ConM7B=IF((SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1),-7,0);
    ConM7B.Name="ConM7B";
FormulaData ConM7C=IF((SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1),-7,0);
    ConM7C.Name="ConM7C";
FormulaData ConM7D=IF((SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2),-7,0);
    ConM7D.Name="ConM7D";
FormulaData ConM7E=IF((SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3),-7,0);
    ConM7E.Name="ConM7E";
FormulaData ConM7F=IF((SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1),-7,0);
    ConM7F.Name="ConM7F";
FormulaData M7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
    M7.Name="M7";
FormulaData ConM8A=IF((SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2),-8,0);
    ConM8A.Name="ConM8A";
FormulaData ConM8B=IF((SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1),-8,0);
    ConM8B.Name="ConM8B";
FormulaData ConM8C=IF((SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2),-8,0);
    ConM8C.Name="ConM8C";
FormulaData M8=ConM8A+ConM8B+ConM8C;
    M8.Name="M8";
FormulaData ConM9A=IF((SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1),-9,0);
    ConM9A.Name="ConM9A";
FormulaData ConM9B=IF((SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1),-9,0);
    ConM9B.Name="ConM9B";
FormulaData ConM9C=IF((SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2),-9,0);
    ConM9C.Name="ConM9C";
FormulaData ConM9D=IF((SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1),-9,0);
    ConM9D.Name="ConM9D";
FormulaData M9=ConM9A+ConM9B+ConM9C+ConM9D;
    M9.Name="M9";
// The fully ascending ordering, SenkouB highest and close lowest, scores -10, the opposite of P10.
FormulaData M10=IF((SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1),-10,0);
    M10.Name="M10";
// No two conditions share an ordering, so at most one term is non-zero and Total lies in -10..10.
// It is 0 when any two of the five series are equal, since every test is strict. It is also 0 on
// the six orderings that have no condition.
FormulaData Total=P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
    Total.Name="Total";
    Total.SetAttrs("Width2,ColorBlack");
FormulaData RT=REF(Total,1);
    RT.Name="RT";
    RT.SetAttrs("width2,ColorBlue");
// Average over 20 bars of the two-bar range, the highest high minus the lowest low across the
// current and previous bar. Example: ranges averaging 4 give AVTR 4.
FormulaData AVTR=MA(HHV(H,2)-LLV(L,2),20);
    AVTR.Name="AVTR";
// Deviation of the same two-bar range over 20 bars; it spaces the seven stop levels.
FormulaData SD=STD(HHV(H,2)-LLV(L,2),20);
    SD.Name="SD";
// Long-side levels take the highest, over 20 bars, of the high minus AVTR with an offset. The
// offset runs from -3·SD for BLV7 to +3·SD for BLV1, so BLV7 is the lowest and BLV1 the highest.
// Example: H 110, AVTR 4, SD 1 gives 103 for this bar's term.
FormulaData BLV7=HHV(H-AVTR-3*SD,20);
    BLV7.Name="BLV7";
// Short-side levels mirror the long ones: the lowest, over 20 bars, of the low plus AVTR and the
// offset. BrV7 has the largest offset, so it sits highest; BrV1 sits lowest. Example: L 90, AVTR
// 4, SD 1 gives 97.
FormulaData BrV7=LLV(L+AVTR+3*SD,20);
    BrV7.Name="BrV7";
FormulaData BLV6=HHV(H-AVTR-2*SD,20);
    BLV6.Name="BLV6";
FormulaData BrV6=LLV(L+AVTR+2*SD,20);
    BrV6.Name="BrV6";
FormulaData BLV5=HHV(H-AVTR-SD,20);
    BLV5.Name="BLV5";
FormulaData BrV5=LLV(L+AVTR+SD,20);
    BrV5.Name="BrV5";
// The zero-offset level, the middle of the seven on each side.
FormulaData BLV4=HHV(H-AVTR,20);
    BLV4.Name="BLV4";
FormulaData BrV4=LLV(L+AVTR,20);
    BrV4.Name="BrV4";
FormulaData BLV3=HHV(H-AVTR+SD,20);
    BLV3.Name="BLV3";
FormulaData BrV3=LLV(L+AVTR-SD,20);
    BrV3.Name="BrV3";
FormulaData BLV2=HHV(H-AVTR+2*SD,20);
    BLV2.Name="BLV2";
FormulaData BrV2=LLV(L+AVTR-2*SD,20);
    BrV2.Name="BrV2";
// The level nearest to price on the long side, raised by 3·SD instead of lowered.
FormulaData BLV1=HHV(H-AVTR+3*SD,20);
    BLV1.Name="BLV1";
FormulaData BrV1=LLV(L+AVTR-3*SD,20);
    BrV1.Name="BrV1";
// Total here is still the ranking score, so a score of 0 picks the long levels. Each Val switches
// between its long and short level on the bar where the score's sign changes, which moves the
// whole ladder from below price to above it.
FormulaData Val7=IF((Total>=0),BLV7,BrV7);
    Val7.Name="Val7";
    Val7.SetAttrs("ColorBlack");
FormulaData Val6=IF((Total>=0),BLV6,BrV6);
    Val6.Name="Val6";
    Val6.SetAttrs("ColorBlue");
FormulaData Val5=IF((Total>=0),BLV5,BrV5);
    Val5.Name="Val5";
    Val5.SetAttrs("ColorCyan");
FormulaData Val4=IF((Total>=0),BLV4,BrV4);
    Val4.Name="Val4";
    Val4.SetAttrs("ColorRed");
FormulaData Val3=IF((Total>=0),BLV3,BrV3);
    Val3.Name="Val3";
    Val3.SetAttrs("ColorGreen");
FormulaData Val2=IF((Total>=0),BLV2,BrV2);
    Val2.Name="Val2";
    Val2.SetAttrs("ColorLime");
// Val1 is the level nearest price on either side, and Val7 the farthest.
FormulaData Val1=IF((Total>=0),BLV1,BrV1);
    Val1.Name="Val1";
    Val1.SetAttrs("ColorGold");
// A condition of 1 shades on every bar. The six fills cover the gaps between adjacent levels, Val1
// to Val7, each with its own brush.
FormulaData FILL7=FILLRGN(1,Val1,Val2);
              FILL7.SetAttrs("Brush#45FFD700");
FormulaData FILL6=FILLRGN(1,Val2,Val3);
              FILL6.SetAttrs("Brush#55ADFF2F");
FormulaData FILL5=FILLRGN(1,Val3,Val4);
              FILL5.SetAttrs("Brush#35008000");
FormulaData FILL4=FILLRGN(1,Val4,Val5);
              FILL4.SetAttrs("Brush#30FF0000");
FormulaData FILL3=FILLRGN(1,Val5,Val6);
              FILL3.SetAttrs("Brush#2000FFFF");
// The outermost band, between Val6 and Val7.
FormulaData FILL2=FILLRGN(1,Val6,Val7);
              FILL2.SetAttrs("Brush#30D3D3D3");
// Turns off text display for the seven stop levels; the fills above already reference them.
SETTEXTVISIBLE( Val7,false);
SETTEXTVISIBLE( Val6,false);
SETTEXTVISIBLE( Val5,false);
SETTEXTVISIBLE( Val4,false);
SETTEXTVISIBLE( Val3,false);
SETTEXTVISIBLE( Val2,false);
SETTEXTVISIBLE( Val1,false);
// A three-bar typical-price average lagged one bar, built like MID but much shorter.
FormulaData DD=REF(MA(((H+L+C))/3,3),1);
    DD.Name="DD";
    DD.SetAttrs("Width2,ColorDarkGreen");
// DD from one bar earlier, so DD and DD1 are the last two values of the short average.
FormulaData DD1=REF(DD,1);
    DD1.Name="DD1";
    DD1.SetAttrs("Width2,ColorDarkGreen");
// A fifteen-bar version of the same lagged average, drawn wider than DD and DD1.
FormulaData WD=REF(MA(((H+L+C))/3,15),1);
    WD.Name="WD";
    WD.SetAttrs("Width3,ColorRed");
// Envelope of the last two short-average values, used by DALDARA 22.
FormulaData PLmx=MAX(DD,DD1);
    PLmx.Name="PLmx";
FormulaData PLmn=MIN(DD,DD1);
    PLmn.Name="PLmn";
// Turns off text display for the three short averages.
SETTEXTVISIBLE( DD,false);
SETTEXTVISIBLE( DD1,false);
SETTEXTVISIBLE( WD,false);
// The two fills split the ribbon between DD and DD1 by its direction: one brush while the short
// average rises, the other while it falls. A bar where DD equals DD1 gets neither.
FormulaData FILL8=FILLRGN((DD>DD1),DD,DD1);
              FILL8.SetAttrs("Brush#5000FF00");
FormulaData FILL9=FILLRGN((DD<DD1),DD,DD1);
              FILL9.SetAttrs("Brush#80008000");
// The close carries a sign: positive on a bar that closed above the previous close, negative
// otherwise, including an unchanged close. Example: close 50 after 49 gives 50; close 50 after 50
// gives -50.
FormulaData R=IF((CLOSE>REF(CLOSE,1)),CLOSE,-CLOSE);
    R.Name="R";
// The ratio of the signed EMA to the plain EMA, times 100. With a positive close every R has the
// close's size, so the value stays within -100..100. Example: five straight up closes drive it
// toward 100.
FormulaData PZO1=100*(EMA(R,5)/EMA(CLOSE,5));
    PZO1.Name="PZO1";
FormulaData PZO2=100*(EMA(R,10)/EMA(CLOSE,10));
    PZO2.Name="PZO2";
FormulaData PZO3=100*(EMA(R,15)/EMA(CLOSE,15));
    PZO3.Name="PZO3";
FormulaData PZO4=100*(EMA(R,20)/EMA(CLOSE,20));
    PZO4.Name="PZO4";
FormulaData PZO5=100*(EMA(R,25)/EMA(CLOSE,25));
    PZO5.Name="PZO5";
FormulaData PZO6=100*(EMA(R,30)/EMA(CLOSE,30));
    PZO6.Name="PZO6";
FormulaData PZO7=100*(EMA(R,35)/EMA(CLOSE,35));
    PZO7.Name="PZO7";
FormulaData PZO8=100*(EMA(R,40)/EMA(CLOSE,40));
    PZO8.Name="PZO8";
FormulaData PZO9=100*(EMA(R,45)/EMA(CLOSE,45));
    PZO9.Name="PZO9";
FormulaData PZO10=100*(EMA(R,50)/EMA(CLOSE,50));
    PZO10.Name="PZO10";
FormulaData PZO11=100*(EMA(R,55)/EMA(CLOSE,55));
    PZO11.Name="PZO11";
FormulaData PZO12=100*(EMA(R,60)/EMA(CLOSE,60));
    PZO12.Name="PZO12";
FormulaData PZO13=100*(EMA(R,65)/EMA(CLOSE,65));
    PZO13.Name="PZO13";
FormulaData PZO14=100*(EMA(R,70)/EMA(CLOSE,70));
    PZO14.Name="PZO14";
FormulaData PZO15=100*(EMA(R,75)/EMA(CLOSE,75));
    PZO15.Name="PZO15";
FormulaData PZO16=100*(EMA(R,80)/EMA(CLOSE,80));
    PZO16.Name="PZO16";
FormulaData PZO17=100*(EMA(R,85)/EMA(CLOSE,85));
    PZO17.Name="PZO17";
FormulaData PZO18=100*(EMA(R,90)/EMA(CLOSE,90));
    PZO18.Name="PZO18";
FormulaData PZO19=100*(EMA(R,95)/EMA(CLOSE,95));
    PZO19.Name="PZO19";
// The twenty oscillators differ only in period, stepping by 5 from 5 to 100 bars.
FormulaData PZO20=100*(EMA(R,100)/EMA(CLOSE,100));
    PZO20.Name="PZO20";
// Each A flag is 1 when its oscillator is at or above zero and 0 when it is below. A reading of
// exactly 0 counts as 1.
FormulaData A1=(FormulaBase.IF((PZO1>=0),(1),(0)));
    A1.Name="A1";
FormulaData A2=(FormulaBase.IF((PZO2>=0),(1),(0)));
    A2.Name="A2";
FormulaData A3=(FormulaBase.IF((PZO3>=0),(1),(0)));
    A3.Name="A3";
FormulaData A4=(FormulaBase.IF((PZO4>=0),(1),(0)));
    A4.Name="A4";
FormulaData A5=(FormulaBase.IF((PZO5>=0),(1),(0)));
    A5.Name="A5";
FormulaData A6=(FormulaBase.IF((PZO6>=0),(1),(0)));
    A6.Name="A6";
FormulaData A7=(FormulaBase.IF((PZO7>=0),(1),(0)));
    A7.Name="A7";
FormulaData A8=(FormulaBase.IF((PZO8>=0),(1),(0)));
    A8.Name="A8";
FormulaData A9=(FormulaBase.IF((PZO9>=0),(1),(0)));
    A9.Name="A9";
FormulaData A10=(FormulaBase.IF((PZO10>=0),(1),(0)));
    A10.Name="A10";
FormulaData A11=(FormulaBase.IF((PZO11>=0),(1),(0)));
    A11.Name="A11";
FormulaData A12=(FormulaBase.IF((PZO12>=0),(1),(0)));
    A12.Name="A12";
FormulaData A13=(FormulaBase.IF((PZO13>=0),(1),(0)));
    A13.Name="A13";
FormulaData A14=(FormulaBase.IF((PZO14>=0),(1),(0)));
    A14.Name="A14";
FormulaData A15=(FormulaBase.IF((PZO15>=0),(1),(0)));
    A15.Name="A15";
FormulaData A16=(FormulaBase.IF((PZO16>=0),(1),(0)));
    A16.Name="A16";
FormulaData A17=(FormulaBase.IF((PZO17>=0),(1),(0)));
    A17.Name="A17";
FormulaData A18=(FormulaBase.IF((PZO18>=0),(1),(0)));
    A18.Name="A18";
FormulaData A19=(FormulaBase.IF((PZO19>=0),(1),(0)));
    A19.Name="A19";
FormulaData A20=(FormulaBase.IF((PZO20>=0),(1),(0)));
    A20.Name="A20";
// Total is reassigned here. Val7 through Val1 were built from the ranking score above, but AA1 to
// AA4 with DALDARA 1 read this new value, a count from 0 to 20 of oscillators at or above zero. Moving
// the stop zones below this line would switch them to the count.
Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);
    Total.Name="Total";
    Total.SetAttrs("Width3,ColorBlack");
// The same count of twenty flags, smoothed over 5 bars.
FormulaData TotalA=MA(((A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)),5);
    TotalA.Name="TotalA";
    TotalA.SetAttrs("Width3,ColorRed");
// An unchanged close counts as up, so Closeup and CloseDn split every bar between them.
FormulaData Closeup=(CLOSE>=REF(CLOSE,1));
    Closeup.Name="Closeup";
FormulaData CloseDn=(CLOSE<REF(CLOSE,1));
    CloseDn.Name="CloseDn";
// The nested IF checks DALDARA against each value in turn; the first branch whose whole condition
// holds returns STOCK, otherwise NaN. For DALDARA n in 2..21 the flag tested is A(n-1), so 5 tests
// A4, the 20-period oscillator. DALDARA 1 instead compares the count with its value one bar back.
// This series takes up bars whose flag is 0, or whose count fell.
FormulaData AA1=FormulaBase.IF((DALDARA==1 & Total<REF(Total,1) & Closeup),STOCK,
FormulaBase.IF((DALDARA==2 & A1==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==3 & A2==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==4 & A3==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==5 & A4==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==6 & A5==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==7 & A6==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==8 & A7==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==9 & A8==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==10 & A9==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==11 & A10==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==12 & A11==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==13 & A12==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==14 & A13==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==15 & A14==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==16 & A15==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==17 & A16==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==18 & A17==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==19 & A18==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==20 & A19==0 & Closeup),STOCK,
FormulaBase.IF((DALDARA==21 & A20==0 & Closeup),STOCK,(double.NaN)
)))))))))))))))))))));
    AA1.Name="AA1";
    AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Same selection for down bars whose flag is 0, or whose count fell.
FormulaData AA2=FormulaBase.IF((DALDARA==1 & Total<REF(Total,1) & CloseDn),STOCK,
FormulaBase.IF((DALDARA==2 & A1==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==3 & A2==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==4 & A3==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==5 & A4==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==6 & A5==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==7 & A6==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==8 & A7==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==9 & A8==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==10 & A9==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==11 & A10==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==12 & A11==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==13 & A12==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==14 & A13==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==15 & A14==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==16 & A15==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==17 & A16==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==18 & A17==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==19 & A18==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==20 & A19==0 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==21 & A20==0 & CloseDn),STOCK,(double.NaN)
)))))))))))))))))))));
    AA2.Name="AA2";
    AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Up bars whose flag is 1, or whose count held or rose.
FormulaData AA3=FormulaBase.IF((DALDARA==1 & Total>=REF(Total,1) & Closeup),STOCK,
FormulaBase.IF((DALDARA==2 & A1==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==3 & A2==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==4 & A3==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==5 & A4==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==6 & A5==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==7 & A6==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==8 & A7==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==9 & A8==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==10 & A9==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==11 & A10==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==12 & A11==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==13 & A12==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==14 & A13==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==15 & A14==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==16 & A15==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==17 & A16==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==18 & A17==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==19 & A18==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==20 & A19==1 & Closeup),STOCK,
FormulaBase.IF((DALDARA==21 & A20==1 & Closeup),STOCK,(double.NaN)
)))))))))))))))))))));
    AA3.Name="AA3";
    AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Down bars whose flag is 1, or whose count held or rose. For any whole DALDARA from 1 to 21,
// every bar lands in exactly one of AA1 to AA4 once its inputs are defined.
FormulaData AA4=FormulaBase.IF((DALDARA==1 & Total>=REF(Total,1) & CloseDn),STOCK,
FormulaBase.IF((DALDARA==2 & A1==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==3 & A2==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==4 & A3==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==5 & A4==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==6 & A5==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==7 & A6==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==8 & A7==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==9 & A8==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==10 & A9==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==11 & A10==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==12 & A11==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==13 & A12==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==14 & A13==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==15 & A14==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==16 & A15==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==17 & A16==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==18 & A17==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==19 & A18==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==20 & A19==1 & CloseDn),STOCK,
FormulaBase.IF((DALDARA==21 & A20==1 & CloseDn),STOCK,(double.NaN)
)))))))))))))))))))));
    AA4.Name="AA4";
    AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// DALDARA 22: a close below both short-average values is red, a close at or above both is blue, and a
// close inside (or on PLmn) is gold. White brush marks up bars.
FormulaData AA5=FormulaBase.IF((DALDARA==22 & CLOSE<PLmn & Closeup),STOCK,(double.NaN));
    AA5.Name="AA5";
    AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// The filled brush marks down bars in the same price zone as AA5.
FormulaData AA6=FormulaBase.IF((DALDARA==22 & CLOSE<PLmn & CloseDn),STOCK,(double.NaN));
    AA6.Name="AA6";
    AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// A close equal to PLmx already counts as above both values.
FormulaData AA7=FormulaBase.IF((DALDARA==22 & CLOSE>=PLmx & Closeup),STOCK,(double.NaN));
    AA7.Name="AA7";
    AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8=FormulaBase.IF((DALDARA==22 & CLOSE>=PLmx & CloseDn),STOCK,(double.NaN));
    AA8.Name="AA8";
    AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// A close exactly on PLmn, below PLmx, is gold.
FormulaData AA9=FormulaBase.IF((DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup),STOCK,(double.NaN));
    AA9.Name="AA9";
    AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10=FormulaBase.IF((DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn),STOCK,(double.NaN));
    AA10.Name="AA10";
    AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 applies the same three-way split against MnTK and MxTK instead of PLmn and PLmx. A close
// exactly on MnTK, below MxTK, is gold.
FormulaData AA11=FormulaBase.IF((DALDARA==23 & CLOSE<MnTK & Closeup),STOCK,(double.NaN));
    AA11.Name="AA11";
    AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12=FormulaBase.IF((DALDARA==23 & CLOSE<MnTK & CloseDn),STOCK,(double.NaN));
    AA12.Name="AA12";
    AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// A close at or above the higher line is blue, matching the DALDARA 22 split.
FormulaData AA13=FormulaBase.IF((DALDARA==23 & CLOSE>=MxTK & Closeup),STOCK,(double.NaN));
    AA13.Name="AA13";
    AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14=FormulaBase.IF((DALDARA==23 & CLOSE>=MxTK & CloseDn),STOCK,(double.NaN));
    AA14.Name="AA14";
    AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA15=FormulaBase.IF((DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup),STOCK,(double.NaN));
    AA15.Name="AA15";
    AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16=FormulaBase.IF((DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn),STOCK,(double.NaN));
    AA16.Name="AA16";
    AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Turns off text display for all sixteen colour series, which exist only to restyle bars.
SETTEXTVISIBLE( AA1,false);
SETTEXTVISIBLE( AA2,false);
SETTEXTVISIBLE( AA3,false);
SETTEXTVISIBLE( AA4,false);
SETTEXTVISIBLE( AA5,false);
SETTEXTVISIBLE( AA6,false);
SETTEXTVISIBLE( AA7,false);
SETTEXTVISIBLE( AA8,false);
SETTEXTVISIBLE( AA9,false);
SETTEXTVISIBLE( AA10,false);
SETTEXTVISIBLE( AA11,false);
SETTEXTVISIBLE( AA12,false);
SETTEXTVISIBLE( AA13,false);
SETTEXTVISIBLE( AA14,false);
SETTEXTVISIBLE( AA15,false);
SETTEXTVISIBLE( AA16,false);
// The returned series are the band lines, the stop levels and their fills, the short averages with
// their ribbon fills, and the sixteen bar-colour series. The scores, oscillators and Ichimoku
// lines only feed these.
return new FormulaPackage( new FormulaData[]{MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,FILL7,FILL6,FILL5,FILL4,FILL3,FILL2,DD,DD1,WD,FILL8,FILL9,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}
 , "");
}
/// <summary>
/// Chart name for this formula; the class name is not used for display here.
/// </summary>
public override string LongName {get {return "Clouds";} }
public override string Description {get {return "";} }
}
}
