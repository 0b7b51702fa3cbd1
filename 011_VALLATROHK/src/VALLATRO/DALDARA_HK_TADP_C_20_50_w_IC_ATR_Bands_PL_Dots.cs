/*
 * Builds a set of chart series from the bar data in a single Run call and returns the drawable
 * ones as one package. Run first derives volatility bands from a one-bar-lagged typical-price
 * average and a smoothed ATR. It then builds Ichimoku-style lines with their cloud fills, and a
 * short pivot pair from a three-bar typical-price average. Three scores drive the bar colouring:
 * TotalIC ranks the close against four Ichimoku lines, Total places the close against 20- and
 * 50-bar close averages, and Con1 places it against the pivot pair. The DALDARA field picks which
 * score colours the price bars, and each colouring series belonging to another mode is NaN on
 * every bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
namespace LANDERA
{
/// <summary>
/// Chart indicator with volatility bands around a smoothed typical price, an Ichimoku cloud,
/// pivot-line fills, and bar colouring in one of six modes chosen by the DALDARA parameter.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_TADP_C_20_50_w_IC_ATR_Bands_PL_Dots : FormulaBase
{
/// <summary>
/// Each field shares its name, apart from case, with a parameter added in the constructor. Run
/// reads BBN as the averaging length for MID, CHIKOU_PLT as an on/off switch for Chikou, and
/// DALDARA as the colouring mode.
/// </summary>
public double BBN,PZ1,PZ2;
/// <summary>
/// TENKANPERIOD and KIJUNPERIOD set the look-back of the Tenkan and Kijun midpoints. KIJUNPERIOD
/// also sets the shift of Chikou and of both Senkou lines, and, doubled, the look-back of SenkouB.
/// </summary>
public double TENKANPERIOD,KIJUNPERIOD,CHIKOU_PLT;
public double DALDARA;
/// <summary>
/// Each parameter gives a default, a minimum and a maximum. DALDARA runs from 0 to 6, and 0 matches no
/// colouring series, so no bars are coloured.
/// </summary>
public DALDARA_HK_TADP_C_20_50_w_IC_ATR_Bands_PL_Dots()
{
    // The default of 60 is the number of bars averaged for MID, and it can range from 10 to 100.
    AddParam("BBN","60","10","100","",FormulaParamType.None);
    AddParam("Pz1","1",".8","3","",FormulaParamType.None);
    AddParam("Pz2","2","1.8","4","",FormulaParamType.None);
    AddParam("TenkanPeriod","9","0","100","",FormulaParamType.None);
    AddParam("KijunPeriod","26","0","100","",FormulaParamType.None);
    // With the default of 0, the Chikou series in Run is NaN on every bar, so it draws nothing
    // until this is set to 1.
    AddParam("Chikou_Plt","0","0","1","",FormulaParamType.None);
    AddParam("DALDARA","1","0","6","",FormulaParamType.None);
}
/// <summary>
/// Builds every series in one pass. Each expression uses only series defined above it, so the
/// statements must keep their order: moving one above something it reads would not compile.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// Assigned before any series expression is built, because those expressions take their bars from
// it.
DataProvider=DP;

// The typical price (H+L+C)/3 is averaged over BBN bars and then shifted one bar, so bar t shows
// the average that ended at bar t-1. MID is not returned; it only feeds BASE.
FormulaData MID=REF(MA((H+L+C)/(FormulaData) 3,BBN),1);
MID.Name="MID";
MID.SetAttrs("Width3,ColorBlue");
// BASE averages MID again over a fixed 60 bars, independent of BBN, so the band centre lags MID by
// a further smoothing step.
FormulaData BASE=MA(MID,60);
BASE.Name="Base";
// A is the 10-bar ATR. TR smooths it over 60 bars and is the unit width for all eight bands.
FormulaData A=1*ATR(10);
A.Name="A";
FormulaData TR=MA(A,60);
TR.Name="TR";
// The bands sit at BASE plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With BASE 100 and TR
// 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764,
// 94.764, 91.5 and 86.3.
FormulaData UB4=BASE+6.85*TR;
 UB4.Name="UB4";
 UB4.SetAttrs("width2,colorGray");
 SETTEXTVISIBLE(UB4,false);
FormulaData UB3=BASE+4.25*TR;
 UB3.Name="UB3";
 UB3.SetAttrs("width2,ColorOrange");
 SETTEXTVISIBLE(UB3,false);
FormulaData UB2=BASE+2.618*TR;
 UB2.Name="UB2";
 UB2.SetAttrs("width2,ColorGray");
 SETTEXTVISIBLE(UB2,false);
FormulaData UB1=BASE+1.618*TR;
 UB1.Name="UB1";
 UB1.SetAttrs("width2,ColorOrange");
 SETTEXTVISIBLE(UB1,false);
// CEN is the returned centre line; BASE itself is not in the package.
FormulaData CEN=BASE.Clone();
 CEN.Name="Cen";
 CEN.SetAttrs("Width3,ColorBlue");
 SETTEXTVISIBLE(CEN,false);
FormulaData LB1=BASE-1.618*TR;
 LB1.Name="LB1";
 LB1.SetAttrs("width2,ColorOrange");
 SETTEXTVISIBLE(LB1,false);
FormulaData LB2=BASE-2.618*TR;
 LB2.Name="LB2";
 LB2.SetAttrs("width2,ColorGray");
 SETTEXTVISIBLE(LB2,false);
FormulaData LB3=BASE-4.25*TR;
 LB3.Name="LB3";
 LB3.SetAttrs("width2,ColorOrange");
 SETTEXTVISIBLE(LB3,false);
FormulaData LB4=BASE-6.85*TR;
 LB4.Name="LB4";
 LB4.SetAttrs("width2,ColorGray");
 SETTEXTVISIBLE(LB4,false);
// Midpoint of the highest high and the lowest low over TENKANPERIOD bars: a high of 110 and a low
// of 100 give 105. Kijun repeats this over KIJUNPERIOD bars.
FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/(FormulaData)2;
 Tenkan.Name="Tenkan";
 Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/(FormulaData)2;
 Kijun.Name="Kijun";
 Kijun.SetAttrs("ColorMagenta");
// A negative REF shift reads forward, so when enabled, bar t shows the close of bar t plus
// KIJUNPERIOD.
FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
 Chikou.Name="Chikou";
 Chikou.SetAttrs("ColorBlack");
// MnTK and MxTK are the lower and the upper of Tenkan and Kijun on each bar. Fills 1 and 2 and
// mode 5 compare against this range rather than against either line.
FormulaData MnTK=MIN(Tenkan,Kijun);
 MnTK.Name="MnTK";
FormulaData MxTK=MAX(Tenkan,Kijun);
 MxTK.Name="MxTK";
(Tenkan >= Kijun).Name="BLTK";
(Tenkan < Kijun).Name="BRTK";
// Average of Tenkan and Kijun, shifted so that bar t shows the value from bar t minus KIJUNPERIOD.
// With the default of 26, today's cloud edge comes from 26 bars ago.
FormulaData SenkouA=
    REF((Tenkan+Kijun)/(FormulaData)2,KIJUNPERIOD);
 SenkouA.Name="SenkouA";
 SenkouA.SetAttrs("colorBlue");
// SenkouB is the high-low midpoint over twice KIJUNPERIOD, 52 bars by default, with the same shift
// as SenkouA.
FormulaData SenkouB=REF((HHV(
H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/(FormulaData)2,KIJUNPERIOD);
 SenkouB.Name="SenkouB";
 SenkouB.SetAttrs("Colorred");
// MnSAB and MxSAB are the lower and upper edges of the cloud on each bar; only the first two fills
// use them.
FormulaData MnSAB=MIN(SenkouA,SenkouB);
 MnSAB.Name="MnSAB";
FormulaData MxSAB=MAX(SenkouA,SenkouB);
 MxSAB.Name="MxSAB";
(SenkouA >= SenkouB).Name="BLSAB";
(SenkouA < SenkouB).Name="BRSAB";
// Fills between MnTK and MxSAB only where both Tenkan and Kijun lie wholly above the cloud.
// FILL_RG_2 covers the mirror case, where both lie below it. Where either line overlaps the cloud,
// neither of these two fills.
FormulaData FILL_RG_1=FILLRGN((MnTK > MxSAB),MnTK,MxSAB);
 FILL_RG_1.SetAttrs("Brush#307FFF00");
FormulaData FILL_RG_2=FILLRGN((MxTK < MnSAB),MxTK,MnSAB);
 FILL_RG_2.SetAttrs("Brush#30F4A460");
// Fills 3 and 4 shade the cloud by which span is on top, and fills 5 and 6 shade the Tenkan-Kijun
// gap the same way. Bars where the two lines are equal match neither strict test and stay
// unshaded.
FormulaData FILL_RG_3=FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB);
 FILL_RG_3.SetAttrs("Brush#300000FF");
FormulaData FILL_RG_4=FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB);
 FILL_RG_4.SetAttrs("Brush#30FF0000");
FormulaData FILL_RG_5=FILLRGN((Tenkan > Kijun),Tenkan,Kijun);
 FILL_RG_5.SetAttrs("Brush#3500FFFF");
FormulaData FILL_RG_6=FILLRGN((Kijun > Tenkan),Tenkan,Kijun);
 FILL_RG_6.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(Tenkan,false);
SETTEXTVISIBLE(Kijun,false);
SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false);
SETTEXTVISIBLE(SenkouB,false);

// SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB. Every Con test below chains all
// five with strict >, so it is true only when all five differ and stand in exactly that order.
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
// P10 scores 10 for close above Tenkan above Kijun above SenkouA above SenkouB. Lower scores list
// further orderings, the M terms carry negative scores, and M10 is the exact reverse of P10.
FormulaData P10=IF(SMA1>SMA2 & SMA2>SMA3 &SMA3>SMA4 
   &SMA4>SMA5,10,0);
 P10.Name="P10";
FormulaData Con9A=IF(SMA1> SMA2 & SMA2>SMA3 &SMA3>SMA5 
   &SMA5>SMA4,9,0);
 Con9A.Name="Con9A";
FormulaData Con9B=IF(SMA1> SMA3 & SMA3>SMA2 &SMA2>SMA4 
   &SMA4>SMA5,9,0);
 Con9B.Name="Con9B";
FormulaData Con9C=IF(SMA2> SMA1 & SMA1>SMA3 &SMA3>SMA4 
   &SMA4>SMA5,9,0);
 Con9C.Name="Con9C";
FormulaData Con9D=IF(SMA1> SMA2 & SMA2>SMA4 &SMA4>SMA3 
   &SMA3>SMA5,9,0);
 Con9D.Name="Con9D";
// Each P or M sum adds its Con terms. Two terms with different orderings cannot both be true on
// one bar, because one strict order of five values rules out any other.
FormulaData P9=Con9A+Con9B+Con9C+Con9D;
 P9.Name="P9";
FormulaData Con8A=IF(SMA1> SMA3 & SMA3 > SMA2 &SMA2>SMA5 
   &SMA5>SMA4,8,0);
 Con8A.Name="Con8A";
FormulaData Con8B=IF(SMA2> SMA1 & SMA1 > SMA3 &SMA3>SMA5 
   &SMA5>SMA4,8,0);
 Con8B.Name="Con8B";
FormulaData Con8C=IF(SMA2> SMA1 & SMA1 > SMA4 &SMA4>SMA3 
   &SMA3>SMA5,8,0);
 Con8C.Name="Con8C";
FormulaData P8=Con8A+Con8B+Con8C;
 P8.Name="P8";
FormulaData Con7A=IF(SMA1> SMA2 & SMA2 > SMA5 &SMA5>SMA3 
   &SMA3>SMA4,7,0);
 Con7A.Name="Con7A";
FormulaData Con7B=IF(SMA2> SMA3 & SMA3 > SMA1 &SMA1>SMA4 
   &SMA4>SMA5,7,0);
 Con7B.Name="Con7B";
FormulaData Con7C=IF(SMA3> SMA1 & SMA1 > SMA2 &SMA2>SMA4 
   &SMA4>SMA5,7,0);
 Con7C.Name="Con7C";
FormulaData Con7D=IF(SMA1> SMA2 & SMA2 > SMA4 &SMA4>SMA5 
   &SMA5>SMA3,7,0);
 Con7D.Name="Con7D";
FormulaData Con7E=IF(SMA1> SMA3 & SMA3 > SMA4 &SMA4>SMA2 
   &SMA2>SMA5,7,0);
 Con7E.Name="Con7E";
FormulaData Con7F=IF(SMA1> SMA4 & SMA4 > SMA2 &SMA2>SMA3 
   &SMA3>SMA5,7,0);
 Con7F.Name="Con7F";
FormulaData P7=
   Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
 P7.Name="P7";
FormulaData Con6A=IF(SMA2> SMA1 & SMA1 > SMA5 &SMA5>SMA3 
   &SMA3>SMA4,6,0);
 Con6A.Name="Con6A";
FormulaData Con6B=IF(SMA2> SMA3 & SMA3 > SMA1 &SMA1>SMA5 
   &SMA5>SMA4 ,6,0);
 Con6B.Name="Con6B";
FormulaData Con6C=IF(SMA3> SMA1 & SMA1 > SMA2 &SMA2>SMA5 
   &SMA5>SMA4,6,0);
 Con6C.Name="Con6C";
FormulaData Con6D=IF(SMA3> SMA2 & SMA2 > SMA1 &SMA1>SMA4 
   &SMA4>SMA5 ,6,0);
 Con6D.Name="Con6D";
FormulaData Con6E=IF(SMA1> SMA2 & SMA2 > SMA5 &SMA5>SMA4 
   &SMA4>SMA3,6,0);
 Con6E.Name="Con6E";
FormulaData Con6F=IF(SMA1> SMA4 & SMA4 > SMA3 &SMA3>SMA2 
   &SMA2>SMA5,6,0);
 Con6F.Name="Con6F";
FormulaData Con6G=IF(SMA2> SMA1 & SMA1 > SMA4 &SMA4>SMA5 
   &SMA5>SMA3,6,0);
 Con6G.Name="Con6G";
FormulaData P6=Con6A+Con6B+
   Con6C+Con6D+Con6E+Con6F+Con6G;
 P6.Name="P6";
FormulaData Con5A=IF(SMA1> SMA3 & SMA3 > SMA5 &SMA5>SMA2 
   &SMA2>SMA4,5,0);
 Con5A.Name="Con5A";
FormulaData Con5B=IF(SMA3> SMA2 & SMA2 > SMA1 &SMA1>SMA5 
   &SMA5>SMA4,5,0);
 Con5B.Name="Con5B";
FormulaData Con5C=IF(SMA2> SMA1 & SMA1 > SMA5 &SMA5>SMA4 
   &SMA4>SMA3,5,0);
 Con5C.Name="Con5C";
FormulaData Con5D=IF(SMA3> SMA1 & SMA1 > SMA4 &SMA4>SMA2 
   &SMA2>SMA5,5,0);
 Con5D.Name="Con5D";
FormulaData Con5E=IF(SMA1> SMA4 & SMA4 > SMA2 &SMA2>SMA5 
   &SMA5>SMA3,5,0);
 Con5E.Name="Con5E";
FormulaData Con5F=IF(SMA2> SMA4 & SMA4 > SMA1 &SMA1>SMA3 
   &SMA3>SMA5,5,0);
 Con5F.Name="Con5F";
FormulaData P5=Con5A+Con5B+
   Con5C+Con5D+Con5E+Con5F;
 P5.Name="P5";
FormulaData Con4A=IF(SMA1> SMA5 & SMA5 > SMA2 &SMA2>SMA3 
   &SMA3>SMA4,4,0);
 Con4A.Name="Con4A";
FormulaData Con4B=IF(SMA1> SMA3 & SMA3 > SMA4 &SMA4>SMA5 
   &SMA5>SMA2,4,0);
 Con4B.Name="Con4B";
FormulaData Con4C=IF(SMA2> SMA3 & SMA3 > SMA4 &SMA4>SMA1 
   &SMA1>SMA5,4,0);
 Con4C.Name="Con4C";
FormulaData Con4D=IF(SMA4> SMA1 & SMA1 > SMA2 &SMA2>SMA3 
   &SMA3>SMA5,4,0);
 Con4D.Name="Con4D";
FormulaData P4=Con4A+Con4B+Con4C+Con4D;
 P4.Name="P4";
FormulaData Con3A=IF(SMA1> SMA5 & SMA5 > SMA3 &SMA3>SMA2 
   &SMA2>SMA4,3,0);
 Con3A.Name="Con3A";
FormulaData Con3B=IF(SMA3> SMA1 & SMA1 > SMA5 &SMA5>SMA2 
   &SMA2>SMA4,3,0);
 Con3B.Name="Con3B";
FormulaData Con3C=IF(SMA1> SMA5 & SMA5 > SMA2 &SMA2>SMA4 
   &SMA4>SMA3,3,0);
 Con3C.Name="Con3C";
FormulaData Con3D=IF(SMA1> SMA3 & SMA3 > SMA5 &SMA5>SMA4 
   &SMA4>SMA2,3,0);
 Con3D.Name="Con3D";
FormulaData Con3E=IF(SMA3> SMA2 & SMA2 > SMA4 &SMA4>SMA1 
   &SMA1>SMA5,3,0);
 Con3E.Name="Con3E";
FormulaData Con3F=IF(SMA1> SMA4 & SMA4 > SMA3 &SMA3>SMA5 
   &SMA5>SMA2,3,0);
 Con3F.Name="Con3F";
FormulaData Con3G=IF(SMA2> SMA4 & SMA4 > SMA1 &SMA1>SMA5 
   &SMA5>SMA3,3,0);
 Con3G.Name="Con3G";
FormulaData Con3H=IF(SMA2> SMA4 & SMA4 > SMA3 &SMA3>SMA1 
   &SMA1>SMA5,3,0);
 Con3H.Name="Con3H";
FormulaData Con3I=IF(SMA4> SMA1 & SMA1 > SMA3 &SMA3>SMA2 
   &SMA2>SMA5,3,0);
 Con3I.Name="Con3I";
FormulaData Con3J=IF(SMA4> SMA2 & SMA2 > SMA1 &SMA1>SMA3 
   &SMA3>SMA5,3,0);
 Con3J.Name="Con3J";
FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+
   Con3F+Con3G+Con3H+Con3I+Con3J;
 P3.Name="P3";
FormulaData Con2A=IF(SMA2> SMA5 & SMA5 > SMA1 &SMA1>SMA3 
   &SMA3>SMA4,2,0);
 Con2A.Name="Con2A";
FormulaData Con2B=IF(SMA2> SMA3 & SMA3 > SMA5 &SMA5>SMA1 
   &SMA1>SMA4,2,0);
 Con2B.Name="Con2B";
FormulaData Con2C=IF(SMA3> SMA1 & SMA1 > SMA4 &SMA4>SMA5 
   &SMA5>SMA2,2,0);
 Con2C.Name="Con2C";
FormulaData Con2D=IF(SMA1> SMA4 & SMA4 > SMA5 &SMA5>SMA2 
   &SMA2>SMA3,2,0);
 Con2D.Name="Con2D";
FormulaData Con2E=IF(SMA3> SMA4 & SMA4 > SMA1 &SMA1>SMA2 
   &SMA2>SMA5,2,0);
 Con2E.Name="Con2E";
FormulaData Con2F=IF(SMA4> SMA1 & SMA1 > SMA2 &SMA2>SMA5 
   &SMA5>SMA3,2,0);
 Con2F.Name="Con2F";
FormulaData P2=Con2A+Con2B+
   Con2C+Con2D+Con2E+ Con2F;
 P2.Name="P2";
FormulaData Con1A=IF(SMA3> SMA2 & SMA2 > SMA5 &SMA5>SMA1 
   &SMA1>SMA4,1,0);
 Con1A.Name="Con1A";
FormulaData Con1B=IF(SMA1> SMA5 & SMA5 > SMA3 &SMA3>SMA4 
   &SMA4>SMA2,1,0);
 Con1B.Name="Con1B";
FormulaData Con1C=IF(SMA2> SMA5 & SMA5 > SMA1 &SMA1>SMA4 
   &SMA4>SMA3,1,0);
 Con1C.Name="Con1C";
FormulaData Con1D=IF(SMA3> SMA1 & SMA1 > SMA5 &SMA5>SMA4 
   &SMA4>SMA2,1,0);
 Con1D.Name="Con1D";
FormulaData Con1E=IF(SMA1> SMA5 & SMA5 > SMA4 &SMA4>SMA2 
   &SMA2>SMA3,1,0);
 Con1E.Name="Con1E";
FormulaData Con1F=IF(SMA1> SMA4 & SMA4 > SMA5 &SMA5>SMA3 
   &SMA3>SMA2,1,0);
 Con1F.Name="Con1F";
FormulaData Con1G=IF(SMA3> SMA4 & SMA4 > SMA2 &SMA2>SMA1 
   &SMA1>SMA5,1,0);
 Con1G.Name="Con1G";
FormulaData Con1H=IF(SMA4> SMA2 & SMA2 > SMA1 &SMA1>SMA5 
   &SMA5>SMA3,1,0);
 Con1H.Name="Con1H";
FormulaData Con1I=IF(SMA4> SMA2 & SMA2 > SMA3 &SMA3>SMA1 
   &SMA1>SMA5,1,0);
 Con1I.Name="Con1I";
FormulaData Con1J=IF(SMA4> SMA3 & SMA3 > SMA1 &SMA1>SMA2 
   &SMA2>SMA5,1,0);
 Con1J.Name="Con1J";
FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+
Con1F+Con1G+Con1H+Con1I+Con1J;
 P1.Name="P1";
FormulaData ConM1A=IF(SMA5> SMA1 & SMA1 > SMA3 &SMA3>SMA2
   &SMA2>SMA4,-1,0);
 ConM1A.Name="ConM1A";
FormulaData ConM1B=IF(SMA5> SMA2 & SMA2 > SMA1 &SMA1>SMA3
   &SMA3>SMA4,-1,0);
 ConM1B.Name="ConM1B";
FormulaData ConM1C=IF(SMA3> SMA5 & SMA5 > SMA1 &SMA1>SMA2
   &SMA2>SMA4,-1,0);
 ConM1C.Name="ConM1C";
FormulaData ConM1D=IF(SMA5> SMA1 & SMA1 > SMA2 &SMA2>SMA4
   &SMA4>SMA3,-1,0);
 ConM1D.Name="ConM1D";
FormulaData ConM1E=IF(SMA2> SMA3 & SMA3 > SMA5 &SMA5>SMA4
   &SMA4>SMA1,-1,0);
 ConM1E.Name="ConM1E";
FormulaData ConM1F=IF(SMA3> SMA2 & SMA2 > SMA4 &SMA4>SMA5
   &SMA5>SMA1,-1,0);
 ConM1F.Name="ConM1F";
FormulaData ConM1G=IF(SMA2> SMA4 & SMA4 > SMA5 &SMA5>SMA1
   &SMA1>SMA3,-1,0);
 ConM1G.Name="ConM1G";
FormulaData ConM1H=IF(SMA2> SMA4 & SMA4 > SMA3 &SMA3>SMA5
   &SMA5>SMA1,-1,0);
 ConM1H.Name="ConM1H";
FormulaData ConM1I=IF(SMA3> SMA4 & SMA4 > SMA1 &SMA1>SMA5
   &SMA5>SMA2,-1,0);
 ConM1I.Name="ConM1I";
FormulaData ConM1J=IF(SMA4> SMA1 & SMA1 > SMA5 &SMA5>SMA2
   &SMA2>SMA3,-1,0);
 ConM1J.Name="ConM1J";
FormulaData M1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+
   ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
 M1.Name="M1";
FormulaData ConM2A=IF(SMA5> SMA2 & SMA2 > SMA1 &SMA1>SMA4 
   &SMA4>SMA3,-2,0);
 ConM2A.Name="ConM2A";
FormulaData ConM2B=IF(SMA3> SMA5 & SMA5 > SMA2 &SMA2>SMA1 
   &SMA1>SMA4,-2,0);
 ConM2B.Name="ConM2B";
FormulaData ConM2C=IF(SMA3> SMA2 & SMA2 > SMA5 &SMA5>SMA4 
   &SMA4>SMA1,-2,0);
 ConM2C.Name="ConM2C";
FormulaData ConM2D=IF(SMA2> SMA5 & SMA5 > SMA4 &SMA4>SMA1 
   &SMA1>SMA3,-2,0);
 ConM2D.Name="ConM2D";
FormulaData ConM2E=IF(SMA4> SMA1 & SMA1 > SMA5 &SMA5>SMA3 
   &SMA3>SMA2,-2,0);
 ConM2E.Name="ConM2E";
FormulaData ConM2F=IF(SMA4> SMA3 & SMA3 > SMA1 &SMA1>SMA5 
   &SMA5>SMA2,-2,0);
 ConM2F.Name="ConM2F";
FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
 M2.Name="M2";
FormulaData ConM3A=IF(SMA5> SMA2 & SMA2 > SMA3 &SMA3>SMA1 
   &SMA1>SMA4,-3,0);
 ConM3A.Name="ConM3A";
FormulaData ConM3B=IF(SMA5> SMA3 & SMA3 > SMA1 &SMA1>SMA2 
   &SMA2>SMA4,-3,0);
 ConM3B.Name="ConM3B";
FormulaData ConM3C=IF(SMA5> SMA1 & SMA1 > SMA3 &SMA3>SMA4 
   &SMA4>SMA2,-3,0);
 ConM3C.Name="ConM3C";
FormulaData ConM3D=IF(SMA2> SMA5 & SMA5 > SMA3 &SMA3>SMA4 
   &SMA4>SMA1,-3,0);
 ConM3D.Name="ConM3D";
FormulaData ConM3E=IF(SMA3> SMA5 & SMA5 > SMA1 &SMA1>SMA4 
   &SMA4>SMA2,-3,0);
 ConM3E.Name="ConM3E";
FormulaData ConM3F=IF(SMA5> SMA1 & SMA1 > SMA4 &SMA4>SMA2 
   &SMA2>SMA3,-3,0);
 ConM3F.Name="ConM3F";
FormulaData ConM3G=IF(SMA2> SMA4 & SMA4 > SMA5 &SMA5>SMA3 
   &SMA3>SMA1,-3,0);
 ConM3G.Name="ConM3G";
FormulaData ConM3H=IF(SMA3> SMA4 & SMA4 > SMA2 &SMA2>SMA5 
   &SMA5>SMA1,-3,0);
 ConM3H.Name="ConM3H";
FormulaData ConM3I=IF(SMA4> SMA2 & SMA2 > SMA5 &SMA5>SMA1 
   &SMA1>SMA3,-3,0);
 ConM3I.Name="ConM3I";
FormulaData ConM3J=IF(SMA4> SMA2 & SMA2 > SMA3 &SMA3>SMA5 
   &SMA5>SMA1,-3,0);
 ConM3J.Name="ConM3J";
FormulaData M3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+
   ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;
 M3.Name="M3";
FormulaData ConM4A=IF(SMA5> SMA3 & SMA3 > SMA2 &SMA2>SMA1 
   &SMA1>SMA4,-4,0);
 ConM4A.Name="ConM4A";
FormulaData ConM4B=IF(SMA5> SMA1 & SMA1 > SMA4 &SMA4>SMA3 
   &SMA3>SMA2,-4,0);
 ConM4B.Name="ConM4B";
FormulaData ConM4C=IF(SMA2> SMA5 & SMA5 > SMA4 &SMA4>SMA3 
   &SMA3>SMA1,-4,0);
 ConM4C.Name="ConM4C";
FormulaData ConM4D=IF(SMA4> SMA3 & SMA3 > SMA2 &SMA2>SMA5 
   &SMA5>SMA1,-4,0);
 ConM4D.Name="ConM4D";
FormulaData M4=ConM4A+ConM4B+ConM4C+
   ConM4D;
 M4.Name="M4";
FormulaData ConM5A=
     IF(SMA5> SMA3 & SMA3 > SMA1 &SMA1>SMA4 &SMA4>SMA2,-5,0);
 ConM5A.Name="ConM5A";
FormulaData ConM5B=IF(SMA3> SMA5 & SMA5 > SMA2 &SMA2>SMA4 
   &SMA4>SMA1,-5,0);
 ConM5B.Name="ConM5B";
FormulaData ConM5C=IF(SMA5> SMA2 & SMA2 > SMA4 &SMA4>SMA1 
   &SMA1>SMA3,-5,0);
 ConM5C.Name="ConM5C";
FormulaData ConM5D=IF(SMA3> SMA4 & SMA4 > SMA5 &SMA5>SMA1 
   &SMA1>SMA2,-5,0);
 ConM5D.Name="ConM5D";
FormulaData ConM5E=IF(SMA4> SMA5 & SMA5 > SMA1 &SMA1>SMA2 
   &SMA2>SMA3,-5,0);
 ConM5E.Name="ConM5E";
FormulaData ConM5F=IF(SMA4> SMA2 & SMA2 > SMA5 &SMA5>SMA3 
   &SMA3>SMA1,-5,0);
 ConM5F.Name="ConM5F";
FormulaData M5=
    ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;
 M5.Name="M5";
FormulaData ConM6A=IF(SMA5> SMA2 & SMA2 > SMA3 &SMA3>SMA4
   &SMA4>SMA1,-6,0);
 ConM6A.Name="ConM6A";
FormulaData ConM6B=IF(SMA3> SMA5 & SMA5 > SMA4 &SMA4>SMA1
   &SMA1>SMA2,-6,0);
 ConM6B.Name="ConM6B";
FormulaData ConM6C=IF(SMA3> SMA4 & SMA4 > SMA5 &SMA5>SMA2
   &SMA2>SMA1,-6,0);
 ConM6C.Name="ConM6C";
FormulaData ConM6D=IF(SMA5> SMA4 & SMA4 > SMA1 &SMA1>SMA2
    &SMA2>SMA3,-6,0);
 ConM6D.Name="ConM6D";
FormulaData ConM6E=IF(SMA4> SMA5 & SMA5 > SMA1 &SMA1>SMA3
   &SMA3>SMA2,-6,0);
 ConM6E.Name="ConM6E";
FormulaData ConM6F=IF(SMA4> SMA3 & SMA3 > SMA5 &SMA5>SMA1
   &SMA1>SMA2,-6,0);
 ConM6F.Name="ConM6F";
FormulaData ConM6G=IF(SMA4> SMA5 & SMA5 > SMA2 &SMA2>SMA1
   &SMA1>SMA3,-6,0);
 ConM6G.Name="ConM6G";
FormulaData M6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+
   ConM6F+ConM6G;
 M6.Name="M6";
FormulaData ConM7A=IF(SMA5> SMA3 & SMA3 > SMA2 &SMA2>SMA4 
   &SMA4>SMA1,-7,0);
 ConM7A.Name="ConM7A";
FormulaData ConM7B=IF(SMA5> SMA2 & SMA2 > SMA4 &SMA4>SMA3 
   &SMA3>SMA1,-7,0);
 ConM7B.Name="ConM7B";
FormulaData ConM7C=IF(SMA3> SMA5 & SMA5 > SMA4 &SMA4>SMA2 
   &SMA2>SMA1,-7,0);
 ConM7C.Name="ConM7C";
FormulaData ConM7D=IF(SMA5> SMA4 & SMA4 > SMA1 &SMA1>SMA3 
   &SMA3>SMA2,-7,0);
 ConM7D.Name="ConM7D";
FormulaData ConM7E=IF(SMA5> SMA4 & SMA4 > SMA2 &SMA2>SMA1 
   &SMA1>SMA3,-7,0);
 ConM7E.Name="ConM7E";
FormulaData ConM7F=IF(SMA4> SMA3 & SMA3 > SMA5 &SMA5>SMA2 
   &SMA2>SMA1,-7,0);
 ConM7F.Name="ConM7F";
FormulaData M7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
 M7.Name="M7";
FormulaData ConM8A=IF(SMA5> SMA3 & SMA3 > SMA4 &SMA4>SMA1 
   &SMA1>SMA2,-8,0);
 ConM8A.Name="ConM8A";
FormulaData ConM8B=IF(SMA4> SMA5 & SMA5 > SMA2 &SMA2>SMA3 
   &SMA3>SMA1,-8,0);
 ConM8B.Name="ConM8B";
FormulaData ConM8C=IF(SMA4> SMA5 & SMA5 > SMA3 &SMA3>SMA1 
   &SMA1>SMA2,-8,0);
 ConM8C.Name="ConM8C";
FormulaData M8=ConM8A+ConM8B+ConM8C;
 M8.Name="M8";
FormulaData ConM9A=IF(SMA5> SMA3 & SMA3 > SMA4 &SMA4>SMA2 
   &SMA2>SMA1,-9,0);
 ConM9A.Name="ConM9A";
FormulaData ConM9B=IF(SMA5> SMA4 & SMA4 > SMA2 &SMA2>SMA3 
   &SMA3>SMA1,-9,0);
 ConM9B.Name="ConM9B";
FormulaData ConM9C=IF(SMA5> SMA4 & SMA4 > SMA3 &SMA3>SMA1 
   &SMA1>SMA2,-9,0);
 ConM9C.Name="ConM9C";
FormulaData ConM9D=IF(SMA4> SMA5 & SMA5 > SMA3 &SMA3>SMA2 
   &SMA2>SMA1,-9,0);
 ConM9D.Name="ConM9D";
FormulaData M9=ConM9A+ConM9B+ConM9C+ConM9D;
 M9.Name="M9";
FormulaData M10=IF(SMA5> SMA4 & SMA4 > SMA3 &SMA3>SMA2 
   &SMA2>SMA1,-10,0);
 M10.Name="M10";
// TotalIC adds all twenty sums. When one listed ordering holds, it equals that ordering's score:
// close above Tenkan above Kijun above SenkouB above SenkouA matches Con9A and gives 9. Any tie
// among the five, or an ordering that no term lists, gives 0.
FormulaData TotalIC=P10+P9+P8+P7+P6+P5+P4+P3+P2+P1
  +M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
 TotalIC.Name="TotalIC";
 TotalIC.SetAttrs("Width2,ColorBlack");
FormulaData Tota1=REF(TotalIC,1);
 Tota1.Name="RT";
 Tota1.SetAttrs("width2,ColorBlue");
// DD is the 3-bar typical-price average shifted one bar. DD1 is DD one bar earlier still, so the
// pair holds the averages that ended at bars t-1 and t-2.
FormulaData DD=REF(MA((H+L+C)/(FormulaData) 3,3),1);
 DD.Name="DD";
 DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1=REF(DD,1);
 DD1.Name="DD1";
 DD1.SetAttrs("Width2,ColorDarkGreen");
// WD uses the same typical price over 15 bars, with the same one-bar shift.
FormulaData WD=REF(MA((H+L+C)/(FormulaData) 3,15),1);
 WD.Name="WD";
 WD.SetAttrs("Width3,ColorRed");
// PLmx and PLmn bound the DD pair, and Con1 and mode 4 test the close against them. With DD 101
// and DD1 99, PLmx is 101 and PLmn is 99.
FormulaData PLmx=MAX(DD,DD1);
 PLmx.Name="PLmx";
FormulaData PLmn=MIN(DD,DD1);
 PLmn.Name="PLmn";
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);
// Shades the gap between DD and DD1 according to which is higher; equal values fill neither.
FormulaData FILL_RG_7=FILLRGN((DD > DD1),DD,DD1);
 FILL_RG_7.SetAttrs("Brush#5000FF00");
FormulaData FILL_RG_8=FILLRGN((DD < DD1),DD,DD1);
   FILL_RG_8.SetAttrs("Brush#80008000");
// ML1 and ML2 are 20- and 50-bar close averages; the six phase tests below compare the close with
// them.
FormulaData ML1=MA(CLOSE,20);
 ML1.Name="ML1";
FormulaData ML2=MA(CLOSE,50);
 ML2.Name="ML2";
// The six tests cover every strict arrangement of ML1, ML2 and CLOSE. With ML1 below ML2, the
// close is below both (BearP), between them (RecP) or above both (AcumP). With ML1 above ML2, it
// is below both (DispP), between them (WarnP) or above both (BullP). So exactly one test fires,
// unless two of the three values are equal, when all six are 0.
FormulaData RecP=IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1,1,0);
 RecP.Name="RecP";
 RecP.SetAttrs("ColorLightGreen");
FormulaData WarnP=IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1,-1,0);
 WarnP.Name="WarnP";
 WarnP.SetAttrs("ColorOrange");
FormulaData AcumP=IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1,2,0);
 AcumP.Name="AcumP";
 AcumP.SetAttrs("ColorGreen");
FormulaData DispP=IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1,-2,0);
 DispP.Name="DispP";
 DispP.SetAttrs("ColorRed");
FormulaData BullP=IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1,3,0);
 BullP.Name="BullP";
 BullP.SetAttrs("ColorDarkGreen");
FormulaData BearP=IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3,0);
 BearP.Name="BearP";
 BearP.SetAttrs("ColorDarkRed");
// Total is the single non-zero phase value, or 0 on a tie. ML1 98, ML2 100 and close 99 give RecP
// 1 and a Total of 1.
FormulaData Total=RecP+WarnP+AcumP+DispP+BullP+BearP;
 Total.Name="Total";
 Total.SetAttrs("Width2,ColorBlack");
// Con1 is 1 at or above PLmx, -1 below PLmn and 0 in between, including a close exactly on PLmn.
// With PLmn 99 and PLmx 101, a close of 100 gives 0.
FormulaData Con1=IF(CLOSE>=PLmx,1,IF(CLOSE<PLmn,-1,0));
 Con1.Name="Con1";
// Con2 keeps only the sign of Total, so it is 0 on a tie bar where no phase fired.
FormulaData Con2=IF(Total>0,1,IF(Total<0,-1,0));
 Con2.Name="Con2";
// The >= and < tests split bars by direction, and an unchanged close counts as up, so it draws
// hollow.
FormulaData Closeup=(CLOSE >= REF(CLOSE,1));
 Closeup.Name="Closeup";
FormulaData CloseDn=(CLOSE < REF(CLOSE,1));
 CloseDn.Name="CloseDn";

// Each AA series draws the price bar only where its condition holds and is NaN elsewhere. The
// series for one DALDARA value cover disjoint bars. Up closes use a white brush, giving hollow bars,
// and down closes are filled.
FormulaData AA1=IF(DALDARA==1 & Total>=0 & Closeup ,STOCK,double.NaN);
 AA1.Name="AA1";
 AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA2=IF(DALDARA==1 & Total>=0 & CloseDn ,STOCK,double.NaN);
 AA2.Name="AA2";
 AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA3=IF(DALDARA==1 & Total<0 & Closeup ,STOCK,double.NaN);
 AA3.Name="AA3";
 AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA4=IF(DALDARA==1 & Total<0 & CloseDn ,STOCK,double.NaN);
 AA4.Name="AA4";
 AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Mode 2 gives each phase its own colour. On a tie bar every phase is 0, so none of AA5 to AA16
// matches and no coloured bar is drawn.
FormulaData AA5=IF(DALDARA==2 & RecP==1 & Closeup ,STOCK,double.NaN);
 AA5.Name="AA5";
 AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
FormulaData AA6=IF(DALDARA==2 & RecP==1 & CloseDn ,STOCK,double.NaN);
 AA6.Name="AA6";
 AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
FormulaData AA7=IF(DALDARA==2 & WarnP==-1 & Closeup ,STOCK,double.NaN);
 AA7.Name="AA7";
 AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
FormulaData AA8=IF(DALDARA==2 & WarnP==-1 & CloseDn ,STOCK,double.NaN);
 AA8.Name="AA8";
 AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
FormulaData AA9=IF(DALDARA==2 & AcumP==2 & Closeup ,STOCK,double.NaN);
 AA9.Name="AA9";
 AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
FormulaData AA10=IF(DALDARA==2 & AcumP==2 & CloseDn ,STOCK,double.NaN);
 AA10.Name="AA10";
 AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
FormulaData AA11=IF(DALDARA==2 & DispP==-2 & Closeup ,STOCK,double.NaN);
 AA11.Name="AA11";
 AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12=IF(DALDARA==2 & DispP==-2 & CloseDn ,STOCK,double.NaN);
 AA12.Name="AA12";
 AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13=IF(DALDARA==2 & BullP==3 & Closeup ,STOCK,double.NaN);
 AA13.Name="AA13";
 AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
FormulaData AA14=IF(DALDARA==2 & BullP==3 & CloseDn ,STOCK,double.NaN);
 AA14.Name="AA14";
 AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
FormulaData AA15=IF(DALDARA==2 & BearP==-3 & Closeup ,STOCK,double.NaN);
 AA15.Name="AA15";
 AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA16=IF(DALDARA==2 & BearP==-3 & CloseDn ,STOCK,double.NaN);
 AA16.Name="AA16";
 AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Mode 3 crosses Con1 and Con2, each -1, 0 or 1, and AA17 to AA34 list all nine pairs. Con1 1 with
// Con2 -1 shares cyan with Con1 0 and Con2 1, and Con1 -1 with Con2 1 shares magenta with Con1 0
// and Con2 -1.
FormulaData AA17=IF(DALDARA==3 & Con1==-1 & Con2==-1 & Closeup,STOCK,double.NaN);
 AA17.Name="AA17";
 AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA18=IF(DALDARA==3 & Con1==-1 & Con2==-1 & CloseDn,STOCK,double.NaN);
 AA18.Name="AA18";
 AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
FormulaData AA19=IF(DALDARA==3 & Con1==1 & Con2==1 & Closeup,STOCK,double.NaN);
 AA19.Name="AA19";
 AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");
FormulaData AA20=IF(DALDARA==3 & Con1==1 & Con2==1 & CloseDn,STOCK,double.NaN);
 AA20.Name="AA20";
 AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");
FormulaData AA21=IF(DALDARA==3 & Con1==-1 & Con2==0 & Closeup,STOCK,double.NaN);
 AA21.Name="AA21";
 AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA22=IF(DALDARA==3 & Con1==-1 & Con2==0 & CloseDn,STOCK,double.NaN);
 AA22.Name="AA22";
 AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA23=IF(DALDARA==3 & Con1==0 & Con2==-1 & Closeup,STOCK,double.NaN);
 AA23.Name="AA23";
 AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
FormulaData AA24=IF(DALDARA==3 & Con1==0 & Con2==-1 & CloseDn,STOCK,double.NaN);
 AA24.Name="AA24";
 AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
FormulaData AA25=IF(DALDARA==3 & Con1==1 & Con2==0 & Closeup,STOCK,double.NaN);
 AA25.Name="AA25";
 AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA26=IF(DALDARA==3 & Con1==1 & Con2==0 & CloseDn,STOCK,double.NaN);
 AA26.Name="AA26";
 AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA27=IF(DALDARA==3 & Con1==0 & Con2==1 & Closeup,STOCK,double.NaN);
 AA27.Name="AA27";
 AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
FormulaData AA28=IF(DALDARA==3 & Con1==0 & Con2==1 & CloseDn,STOCK,double.NaN);
 AA28.Name="AA28";
 AA28.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
FormulaData AA29=IF(DALDARA==3 & Con1==1 & Con2==-1 & Closeup,STOCK,double.NaN);
 AA29.Name="AA29";
 AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
FormulaData AA30=IF(DALDARA==3 & Con1==1 & Con2==-1 & CloseDn,STOCK,double.NaN);
 AA30.Name="AA30";
 AA30.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
FormulaData AA31=IF(DALDARA==3 & Con1==0 & Con2==0 & Closeup,STOCK,double.NaN);
 AA31.Name="AA31";
 AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA32=IF(DALDARA==3 & Con1==0 & Con2==0 & CloseDn,STOCK,double.NaN);
 AA32.Name="AA32";
 AA32.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
FormulaData AA33=IF(DALDARA==3 & Con1==-1 & Con2==1 & Closeup,STOCK,double.NaN);
 AA33.Name="AA33";
 AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
FormulaData AA34=IF(DALDARA==3 & Con1==-1 & Con2==1 & CloseDn,STOCK,double.NaN);
 AA34.Name="AA34";
 AA34.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
// Mode 4 uses < PLmn, >= PLmx and >= PLmn with < PLmx between them. A close exactly on PLmn,
// below PLmx, is gold.
FormulaData AA35=IF(DALDARA==4 & CLOSE<PLmn & Closeup,STOCK,double.NaN);
 AA35.Name="AA35";
 AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA36=IF(DALDARA==4 & CLOSE<PLmn & CloseDn,STOCK,double.NaN);
 AA36.Name="AA36";
 AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// The test is >=, so a close exactly equal to PLmx is blue, not gold.
FormulaData AA37=IF(DALDARA==4 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
 AA37.Name="AA37";
 AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA38=IF(DALDARA==4 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
 AA38.Name="AA38";
 AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA39=IF(DALDARA==4 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
 AA39.Name="AA39";
 AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA40=IF(DALDARA==4 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
 AA40.Name="AA40";
 AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Mode 5 applies the same three-way test against the Tenkan/Kijun range. A close exactly on MnTK,
// below MxTK, is gold.
FormulaData AA41=IF(DALDARA==5 & CLOSE<MnTK  & Closeup,STOCK,double.NaN);
 AA41.Name="AA41";
 AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA42=IF(DALDARA==5 & CLOSE<MnTK & CloseDn,STOCK,double.NaN);
 AA42.Name="AA42";
 AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// A close equal to MxTK is blue. When Tenkan equals Kijun, MnTK equals MxTK, the gold range is
// empty, and every close is either red or blue.
FormulaData AA43=IF(DALDARA==5 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
 AA43.Name="AA43";
 AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA44=IF(DALDARA==5 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
 AA44.Name="AA44";
 AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA45=IF(DALDARA==5 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
 AA45.Name="AA45";
 AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA46=IF(DALDARA==5 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
 AA46.Name="AA46";
 AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Mode 6 colours by the sign of TotalIC: blue for 0 and above, which includes ties and unlisted
// orderings, and red below 0.
FormulaData AA47=IF(DALDARA==6 & TotalIC>=0 & Closeup,STOCK,double.NaN);
 AA47.Name="AA47";
 AA47.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA48=IF(DALDARA==6 & TotalIC>=0 & CloseDn,STOCK,double.NaN);
 AA48.Name="AA48";
 AA48.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA49=IF(DALDARA==6 & TotalIC<0 & Closeup,STOCK,double.NaN);
 AA49.Name="AA49";
 AA49.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA50=IF(DALDARA==6 & TotalIC<0 & CloseDn,STOCK,double.NaN);
 AA50.Name="AA50";
 AA50.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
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
SETTEXTVISIBLE(AA21,false);
SETTEXTVISIBLE(AA22,false);
SETTEXTVISIBLE(AA23,false);
SETTEXTVISIBLE(AA24,false);
SETTEXTVISIBLE(AA25,false);
SETTEXTVISIBLE(AA26,false);
SETTEXTVISIBLE(AA27,false);
SETTEXTVISIBLE(AA28,false);
SETTEXTVISIBLE(AA29,false);
SETTEXTVISIBLE(AA30,false);
SETTEXTVISIBLE(AA31,false);
SETTEXTVISIBLE(AA32,false);
SETTEXTVISIBLE(AA33,false);
SETTEXTVISIBLE(AA34,false);
SETTEXTVISIBLE(AA35,false);
SETTEXTVISIBLE(AA36,false);
SETTEXTVISIBLE(AA37,false);
SETTEXTVISIBLE(AA38,false);
SETTEXTVISIBLE(AA39,false);
SETTEXTVISIBLE(AA40,false);
SETTEXTVISIBLE(AA41,false);
SETTEXTVISIBLE(AA42,false);
SETTEXTVISIBLE(AA43,false);
SETTEXTVISIBLE(AA44,false);
SETTEXTVISIBLE(AA45,false);
SETTEXTVISIBLE(AA46,false);
SETTEXTVISIBLE(AA47,false);
SETTEXTVISIBLE(AA48,false);
SETTEXTVISIBLE(AA49,false);
SETTEXTVISIBLE(AA50,false);
// Only these series are returned. MID, BASE, TR, the Con terms, TotalIC, Total and the other
// intermediates only feed them.
return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1
, CEN, LB1, LB2, LB3, LB4, Tenkan, Kijun
, Chikou, SenkouA, SenkouB, FILL_RG_1, FILL_RG_2, FILL_RG_3
, FILL_RG_4, FILL_RG_5, FILL_RG_6, DD, DD1, WD, FILL_RG_7
, FILL_RG_8, AA1, AA2, AA3, AA4, AA5, AA6, AA7
, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15
, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23
, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31
, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39
, AA40, AA41, AA42, AA43, AA44, AA45, AA46, AA47
, AA48, AA49, AA50}, "");
}
public override string LongName
{
get{
return "Bands";}
}
/// <summary>
/// Help text with one mode per line, split by the \n breaks.
/// </summary>
public override string Description
{
get{
return "DALDARA = 1 : Total Bullish Bearish\nDALDARA = 2 : Phases\nDALDARA = 3 PL Dot & Total Bull Bear\nDALDARA = 4 : PL Dot\nDALDARA = 5 : Tenkan Cloud";}
}
}
}
}
