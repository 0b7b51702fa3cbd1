/*
 * Builds a chart overlay from price bars in one pass through Run, with no state kept between
 * calls. It draws nine bands set around a shifted typical-price average, an Ichimoku-style set of
 * lines and clouds, and short and medium pivot averages with fills. It then colours the price bars
 * by a mode chosen with DALDARA. Mode 1 uses daily and weekly Bongo signals, mode 2 uses the pivot
 * pair and mode 3 uses the Tenkan/Kijun pair. Every result goes back to the host in a single
 * FormulaPackage.
 */
using System.Linq; 
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge; 

namespace VALLATRO.HK
{
 [UserCategory("HK")]
 public class DALDARA_HK_Bongo_D_W_ATR_Bands : FormulaBase {

  /// <summary>
  /// DALDARA picks which group of AA series can be non-NaN (1, 2 or 3); any other value, such as 0,
  /// leaves all eighteen NaN. CHIKOU_PLT switches the Chikou line on when it is non-zero.
  /// </summary>
  public double
  BBN
, P1
, P2
, TENKANPERIOD
, KIJUNPERIOD
, CHIKOU_PLT
, DALDARA;

  public DALDARA_HK_Bongo_D_W_ATR_Bands () {
   // Each call pairs a name with three numeric strings; for DALDARA these are 1, 0 and 3, matching
   // the three modes Run tests for.
   AddParam("BBN","60","10","100",""); 
   AddParam("P1","1",".8","3",""); 
   AddParam("P2","2","1.8","4",""); 
   AddParam("TenkanPeriod","9","0","100",""); 
   AddParam("KijunPeriod","26","0","100",""); 
   AddParam("Chikou_Plt","0","0","1",""); 
   AddParam("DALDARA","1","0","3",""); }

  public override FormulaPackage Run (IDataProvider DP) {
   // Kept as the first step so the provider is set before any series below is computed.
   DataProvider = DP;
   // generalized equation for bands
   // MID=MNT(MA(HLC/3,bbn))
   FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1.0);
   MID.Name = "MID";
   MID.SetAttrs("Width3,ColorBlue");
   // used for mnt horizontal bands
   FormulaData Base = MID.Clone();
   Base.Name = "Base";
   // ma of ATR
   FormulaData A = 1.0 * ATR(30.0);
   A.Name = "A";
   // Band spacing comes from this 60-bar average of the 30-bar ATR, not from the MID period, so
   // BBN changes only the centre and not the width.
   FormulaData TR = MA(A, 60.0);
   TR.Name = "TR";
   // fibonacci bands
   FormulaData UB4 = Base + 6.85 * TR;
   UB4.Name = "UB4";
   UB4.SetAttrs("width2,colorGray");
   SETTEXTVISIBLE(UB4, false);
   FormulaData UB3 = Base + 4.250 * TR;
   UB3.Name = "UB3";
   UB3.SetAttrs("width2,ColorOrange");
   SETTEXTVISIBLE(UB3, false);
   FormulaData UB2 = Base + 2.618 * TR;
   UB2.Name = "UB2";
   UB2.SetAttrs("width2,ColorGray");
   SETTEXTVISIBLE(UB2, false);
   FormulaData UB1 = Base + 1.618 * TR;
   UB1.Name = "UB1";
   UB1.SetAttrs("width2,ColorOrange");
   SETTEXTVISIBLE(UB1, false);
   // centerline
   FormulaData Cen = Base.Clone();
   Cen.Name = "Cen";
   Cen.SetAttrs("Width3,ColorBlue");
   SETTEXTVISIBLE(Cen, false);
   // fibonacci bands
   FormulaData LB1 = Base - 1.618 * TR;
   LB1.Name = "LB1";
   LB1.SetAttrs("width2,ColorOrange");
   SETTEXTVISIBLE(LB1, false);
   FormulaData LB2 = Base - 2.618 * TR;
   LB2.Name = "LB2";
   LB2.SetAttrs("width2,ColorGray");
   SETTEXTVISIBLE(LB2, false);
   FormulaData LB3 = Base - 4.250 * TR;
   LB3.Name = "LB3";
   LB3.SetAttrs("width2,ColorOrange");
   SETTEXTVISIBLE(LB3, false);
   FormulaData LB4 = Base - 6.85 * TR;
   LB4.Name = "LB4";
   LB4.SetAttrs("width2,ColorGray");
   SETTEXTVISIBLE(LB4, false);
   // ICHIMOKU SETUP
   // mid-point of the range for defined lookback period:
   //	 TENKAN_SEN:=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
   FormulaData TENKAN_SEN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
   TENKAN_SEN.Name = "Tenkan";
   TENKAN_SEN.SetAttrs("ColorCyan");
   // mid-point of the range for defined lookback period:
   //	 KIJUN_SEN:=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
   FormulaData KIJUN_SEN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
   KIJUN_SEN.Name = "Kijun";
   KIJUN_SEN.SetAttrs("ColorMagenta");
   // non-standard because TS are different by desgin
   // =IF($Chikou_Plt=0,NA(),REF(C,-KIJUNPERIOD))
   FormulaData CHIKOU_SPAN = IF(CHIKOU_PLT == 0 , double.NaN,
    REF(C, -KIJUNPERIOD));
   CHIKOU_SPAN.Name = "Chikou";
   CHIKOU_SPAN.SetAttrs("ColorBlack");
   // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They are inputs to the
   // cloud fills and to the mode 3 conditions only, and are not returned.
   FormulaData MnTK = MIN(new [] {TENKAN_SEN, KIJUN_SEN});
   MnTK.Name = "MnTK";
   FormulaData MxTK = MAX(new [] {TENKAN_SEN, KIJUN_SEN});
   MxTK.Name = "MxTK";
   // to implement a non-standard-style fill from tenkan to kijun,
   // experimental truth-conditions for crossing are required
   FormulaData BLTK = TENKAN_SEN >= KIJUN_SEN;
   BLTK.Name = "BLTK";
   FormulaData BRTK = TENKAN_SEN < KIJUN_SEN;
   BRTK.Name = "BRTK";
   // SENKOU_A midpoint between bl and kj items moved kj-periods ahead
   FormulaData SENKOU_A_PLT = REF((TENKAN_SEN + KIJUN_SEN) / 2.0, KIJUNPERIOD);
   SENKOU_A_PLT.Name = "SenkouA";
   SENKOU_A_PLT.SetAttrs("colorBlue");
   // SENKOU_B.PLT
   // 	mid-point of the range for defined lookback period:
   //	 (HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2
   // moved kj periods ahead
   FormulaData SENKOU_B_PLT = REF((HHV(H,(2.0 * KIJUNPERIOD)) +
    LLV(L, (2.0 * KIJUNPERIOD))) / 2.0, KIJUNPERIOD);
   SENKOU_B_PLT.Name = "SenkouB";
   SENKOU_B_PLT.SetAttrs("Colorred");
   // cloud style fill in ichimoku
   // =MIN(SENKOU_A_PLT,SENKOU_B_PLT)
   FormulaData MnSAB = MIN(new [] {SENKOU_A_PLT, SENKOU_B_PLT});
   MnSAB.Name = "MnSAB";
   // =MAX(SENKOU_A_PLT,SENKOU_B_PLT)
   FormulaData MxSAB = MAX(new [] {SENKOU_A_PLT, SENKOU_B_PLT});
   MxSAB.Name = "MxSAB";
   // =$SENKOU_A_PLT>=$SENKOU_B_PLT
   FormulaData BLSAB = SENKOU_A_PLT >= SENKOU_B_PLT;
   BLSAB.Name = "BLSAB";
   // =$SENKOU_A_PLT<$SENKOU_B_PLT
   FormulaData BRSAB = SENKOU_A_PLT < SENKOU_B_PLT;
   BRSAB.Name = "BRSAB";
   // cloud-style fills
   FormulaData CloudLL = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
   CloudLL.SetAttrs("Brush#307FFF00");
   FormulaData CloudSS = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
   CloudSS.SetAttrs("Brush#30F4A460");
   // SAB_GRN and SAB_RED use opposite strict comparisons, so on a bar where Senkou A equals Senkou
   // B neither fills.
   FormulaData SAB_GRN = FILLRGN(SENKOU_A_PLT > SENKOU_B_PLT, SENKOU_A_PLT,
    SENKOU_B_PLT);
   SAB_GRN.SetAttrs("Brush#300000FF");
   FormulaData SAB_RED = FILLRGN(SENKOU_B_PLT > SENKOU_A_PLT, SENKOU_A_PLT,
    SENKOU_B_PLT);
   SAB_RED.SetAttrs("Brush#30FF0000");
   // TKC and KTC pass Tenkan and Kijun in the same order and differ only in the strict condition,
   // so equal values fill neither.
   FormulaData TKC = FILLRGN(TENKAN_SEN > KIJUN_SEN, TENKAN_SEN, KIJUN_SEN);
   TKC.SetAttrs("Brush#3500FFFF");
   FormulaData KTC = FILLRGN(KIJUN_SEN > TENKAN_SEN, TENKAN_SEN, KIJUN_SEN);
   KTC.SetAttrs("Brush#30FF00FF");
   SETTEXTVISIBLE(TENKAN_SEN, false);
   SETTEXTVISIBLE(KIJUN_SEN, false);
   SETTEXTVISIBLE(CHIKOU_SPAN, false);
   SETTEXTVISIBLE(SENKOU_A_PLT, false);
   SETTEXTVISIBLE(SENKOU_B_PLT, false);
   // DAILY-WEEKLY PIVOTS
   // DD:=MNT(MA(HLC/3,3));
   FormulaData DD = REF(MA((H + L + C) / 3.0, 3), 1.0);
   DD.Name = "DD";
   DD.SetAttrs("Width2,ColorDarkGreen");
   FormulaData DD1 = REF(DD, 1.0);
   DD1.Name = "DD1";
   DD1.SetAttrs("Width2,ColorDarkGreen");
   // WD:=MNT(MA(HLC/3,15));
   FormulaData WD = REF(MA((H + L + C) / 3.0, 15), 1.0);
   WD.Name = "WD";
   WD.SetAttrs("Width3,ColorRed");
   // PLmx and PLmn bound the mode 2 zones. Because they are max and min of the same two series,
   // PLmn is never above PLmx.
   FormulaData PLmx = MAX(new [] {DD, DD1});
   PLmx.Name = "PLmx";
   FormulaData PLmn = MIN(new [] {DD, DD1});
   PLmn.Name = "PLmn";
   SETTEXTVISIBLE(DD, false);
   SETTEXTVISIBLE(DD1, false);
   SETTEXTVISIBLE(WD, false);
   // =FILLRGN(DD>DD1,DD,DD1)
   FormulaData PLFILL_GRN = FILLRGN(DD > DD1, DD, DD1);
   PLFILL_GRN.SetAttrs("Brush#5000FF00");
   // =FILLRGN(DD<DD1,DD,DD1)
   FormulaData PLFILL_GRN_LITE = FILLRGN(DD < DD1, DD, DD1);
   PLFILL_GRN_LITE.SetAttrs("Brush#80008000");
   // SYSTEM BONGO - USES TIME-SPECIFIC OB/OS SWITCHES BASED ON ROULETTE COLOR
   // DailyDn:=FMLA(DP, FMLNAME('BongoDn'), SetPredefinedPeriodicitySelection('Daily'));
   FormulaData DailyDn = FML(DP, "Bongo[BongoDn]#DAY1");
   DailyDn.Name = "DailyDn";
   // DailyUp:=FMLA(DP, FMLNAME('BongoUp'), SetPredefinedPeriodicitySelection('Daily'));
   FormulaData DailyUp = FML(DP, "Bongo[BongoUp]#DAY1");
   DailyUp.Name = "DailyUp";
   // WeeklyDn:=FMLA(DP, FMLNAME('BongoDn'), SetPredefinedPeriodicitySelection('Weekly'));
   FormulaData WeeklyDn = FML(DP, "Bongo[BongoDn]#Week1");
   WeeklyDn.Name = "WeeklyDn";
   // WeeklyUp:=FMLA(DP, FMLNAME('BongoUp'), SetPredefinedPeriodicitySelection('Weekly'));
   FormulaData WeeklyUp = FML(DP, "Bongo[BongoUp]#Week1");
   WeeklyUp.Name = "WeeklyUp";
   // Sys is 1 when both Up series equal exactly 1.0, else -1 when both Dn series do, else 0. Up is
   // tested first, so DailyUp=WeeklyUp=DailyDn=WeeklyDn=1 yields 1. Any other value, such as 0.5,
   // counts as not set.
   FormulaData Sys = IF(DailyUp == 1.0 & WeeklyUp == 1.0 , 1.0,
    IF(WeeklyDn == 1.0 & DailyDn == 1.0 , -1.0, 0.0));
   Sys.Name = "Sys";
   // $Closeup=$C>=REF($C,1)
   FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
   Closeup.Name = "Closeup";
   // $CloseDn=$C<REF($C,1)
   FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
   CloseDn.Name = "CloseDn";
   // AA1:=IF($DALDARA=1 AND $Sys=-1 AND $Closeup,OHLCPlt(),NA());
   FormulaData AA1 = IF(DALDARA == 1 & Sys == -1 & Closeup , STOCK,
    double.NaN);
   AA1.Name = "AA1";
   AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
   // AA2:=IF($DALDARA=1 AND $Sys=-1 AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA2 = IF(DALDARA == 1 & Sys == -1 & CloseDn , STOCK,
    double.NaN);
   AA2.Name = "AA2";
   AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
   // AA3:=IF($DALDARA=1 AND $Sys=1 AND $Closeup,OHLCPlt(),NA());
   FormulaData AA3 = IF(DALDARA == 1 & Sys == 1 & Closeup , STOCK,
    double.NaN);
   AA3.Name = "AA3";
   AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
   // AA4:=IF($DALDARA=1 AND $Sys=1 AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA4 = IF(DALDARA == 1 & Sys == 1 & CloseDn , STOCK,
    double.NaN);
   AA4.Name = "AA4";
   AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
   // AA5:=IF($DALDARA=1 AND $Sys=0 AND $Closeup,OHLCPlt(),NA());
   FormulaData AA5 = IF(DALDARA == 1 & Sys == 0 & Closeup , STOCK,
    double.NaN);
   AA5.Name = "AA5";
   AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
   // AA6:=IF($DALDARA=1 AND $Sys=0 AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA6 = IF(DALDARA == 1 & Sys == 0 & CloseDn , STOCK,
    double.NaN);
   AA6.Name = "AA6";
   AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
   // AA7:=IF($DALDARA=2 AND $C<$PLmn AND $Closeup,OHLCPlt(),NA());
   FormulaData AA7 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup , STOCK,
    double.NaN);
   AA7.Name = "AA7";
   AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
   // AA8:=IF($DALDARA=2 AND $C<$PLmn AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA8 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn , STOCK,
    double.NaN);
   AA8.Name = "AA8";
   AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
   // AA9:=IF($DALDARA=2 AND $C>=$PLmx AND $Closeup,OHLCPlt(),NA());
   FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup , STOCK,
    double.NaN);
   AA9.Name = "AA9";
   AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
   // AA10:=IF($DALDARA=2 AND $C>=$PLmx AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn , STOCK,
    double.NaN);
   AA10.Name = "AA10";
   AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
   // AA11:=IF($DALDARA=2 AND $C>$PLmn AND $C<$PLmx AND $Closeup,OHLCPlt(),NA());
   FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup ,
    STOCK, double.NaN);
   AA11.Name = "AA11";
   AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
   // AA12:=IF($DALDARA=2 AND $C>$PLmn AND $C<$PLmx AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn ,
    STOCK, double.NaN);
   AA12.Name = "AA12";
   AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
   // AA13:=IF($DALDARA=3 AND $C<$MnTK AND $Closeup,OHLCPlt(),NA());
   FormulaData AA13 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup , STOCK,
    double.NaN);
   AA13.Name = "AA13";
   AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
   // AA14:=IF($DALDARA=3 AND $C<$MnTK AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA14 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn , STOCK,
    double.NaN);
   AA14.Name = "AA14";
   AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
   // AA15:=IF($DALDARA=3 AND $C>=$MxTK AND $Closeup,OHLCPlt(),NA());
   FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup , STOCK,
    double.NaN);
   AA15.Name = "AA15";
   AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
   // AA16:=IF($DALDARA=3 AND $C>=$MxTK AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn , STOCK,
    double.NaN);
   AA16.Name = "AA16";
   AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
   // AA17:=IF($DALDARA=3 AND $C>$MnTK AND $C<$MxTK AND $Closeup,OHLCPlt(),NA());
   FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK &
    Closeup , STOCK, double.NaN);
   AA17.Name = "AA17";
   AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
   // AA18:=IF($DALDARA=3 AND $C>$MnTK AND $C<$MxTK AND $CloseDn,OHLCPlt(),NA());
   FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK &
    CloseDn , STOCK, double.NaN);
   AA18.Name = "AA18";
    AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
   SETTEXTVISIBLE(AA17, false);
   SETTEXTVISIBLE(AA18, false);
	 // The package holds 44 series: the nine bands, the five Ichimoku lines, the six Ichimoku
	 // fills, DD, DD1 and WD, the two pivot fills, Sys and AA1 to AA18. Helper series such as
	 // MnTK, MnSAB and PLmx feed conditions and fills but are not returned.
	 return new FormulaPackage(new FormulaData[] {UB4, UB3, UB2, UB1, Cen,
	  LB1, LB2, LB3, LB4, TENKAN_SEN,
	  KIJUN_SEN, CHIKOU_SPAN, SENKOU_A_PLT, SENKOU_B_PLT, CloudLL,
	  CloudSS, SAB_GRN, SAB_RED, TKC, KTC, DD, DD1,
	  WD, PLFILL_GRN, PLFILL_GRN_LITE, Sys, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8,
	  AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");

  }

  /// <summary>
  /// Supplies an empty string rather than a longer display name.
  /// </summary>
  public override string LongName {
   get {
     return "";
   }
  }

  // no description
  public override string Description {
   get {
    return "";
   }
  }
 }
}
