/*
 * Plots Bollinger-style bands, Ichimoku lines with cloud fills and two short typical-price
 * averages, and colours candles by a trend score from the close against its 20-bar and 50-bar
 * averages. Run builds everything in one pass from the data provider. The score series is not
 * returned itself, but it decides which of the four candle layers shows on each bar.
 */
using System;
using JalveVel.Edge; 
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider; 

namespace VALLATRO.HK
{
 [UserCategory("HK")]
 public class Color_HK_Ichimoku_Clouds_w_Trend_Advisor_Diamond_Phase_V2_20_50_SMA:FormulaBase
 {
  public double TENKANPERIOD;
  public double KIJUNPERIOD;
  public double CHIKOU_PLT;
  public double BBN;
  public double P1;
  public double P2;

  
  public override string LongName
  {
   get
   {
    return "Clouds";
   }
  }

  public override string Description
  {
   get
   {
    return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
   }
  }

  /// <summary>
  /// Registers defaults and bounds: Tenkan 9 (0–100), Kijun 26 (0–200), Chikou switch 0 (0–1), band
  /// length 60 (20–100), inner multiplier 1 (0.8–2), outer multiplier 2 (1.8–3).
  /// </summary>
  public Color_HK_Ichimoku_Clouds_w_Trend_Advisor_Diamond_Phase_V2_20_50_SMA()
  {

   AddParam("TenkanPeriod", "9", "0", "100","",FormulaParamType.Double);
   AddParam("KijunPeriod", "26", "0", "200", "",FormulaParamType.Double);
   AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double);
   AddParam("BBN","60","20","100","",FormulaParamType.Double);
   AddParam("P1","1",".8","2","",FormulaParamType.Double);
   AddParam("P2","2","1.8","3","",FormulaParamType.Double);

  }

  public override FormulaPackage Run(IDataProvider DP)
  { DataProvider = DP;
//Start Bollinger bands
   FormulaData amid=REF(MA((H+L+C)/3,BBN),1);amid.Name="MID";amid.SetAttrs("Width3,ColorBlue");
   // The inner and outer bands are P1 and P2 population standard deviations of the close from the
   // lagged BBN-bar typical-price mean; a mid of 100 with a deviation of 2 gives 102/98 and 104/96
   // at the defaults.
   FormulaData hl=amid+P1*STDP(CLOSE,BBN);hl.Name="HL";hl.SetAttrs("Width2,ColorBlack");
   FormulaData ll=amid-P1*STDP(CLOSE,BBN);ll.Name="LL";ll.SetAttrs("Width2,ColorBlack");
   FormulaData hl2=amid+P2*STDP(CLOSE,BBN);hl2.Name="HL2";hl2.SetAttrs("Width2,ColorBlack");
   FormulaData ll2=amid-P2*STDP(CLOSE,BBN);ll2.Name="LL2";ll2.SetAttrs("Width2,ColorBlack");
   SETTEXTVISIBLE(amid,false);
   SETTEXTVISIBLE(hl,false);
   SETTEXTVISIBLE(ll,false);
   SETTEXTVISIBLE(hl2,false);
   SETTEXTVISIBLE(ll2,false);
   //Stop Bollinger Band

   //Start 1 TAM10 MA SIGNAL
   FormulaData ss = MA(CLOSE, 20); ss.Name = "ML1";
   FormulaData ss1 = MA(CLOSE, 50); ss1.Name = "ML2";
   // Each of the six signals is nonzero in just one arrangement of the close and the 20-bar and
   // 50-bar averages, and these arrangements exclude each other, so at most one fires per bar.
   FormulaData recp=IF((ss<ss1)&(CLOSE<ss1)&(CLOSE >ss),1,0);recp.Name="RecP";recp.SetAttrs("ColorLightGreen");
   FormulaData warn=IF((ss>ss1)&(CLOSE >ss1)&(CLOSE<ss),-1,0);warn.Name="WarnP";warn.SetAttrs("ColorOrange");
   FormulaData acump=IF((ss<ss1)&(CLOSE >ss1)&(CLOSE>ss),2,0);acump.Name="AcumP";acump.SetAttrs("ColorGreen");
   FormulaData disp=IF((ss>ss1)&(CLOSE <ss1)&(CLOSE<ss),-2,0);disp.Name="DispP";disp.SetAttrs("ColorRed");
   FormulaData bullp=IF((ss>ss1)&(CLOSE >ss1)&(CLOSE >ss),3,0);bullp.Name="BullP";bullp.SetAttrs("ColorDarkGreen");
   FormulaData bearp=IF((ss<ss1)&(CLOSE <ss1)&(CLOSE <ss),-3,0);bearp.Name="BearP";bearp.SetAttrs("ColorDarkRed");
   // Total is therefore one of -3 to 3. With the 20-bar average at 10, the 50-bar at 12 and a
   // close of 11, only RecP fires and total is 1. Any tie among the close and the two averages
   // leaves all six signals at 0, so total is 0.
   FormulaData total=recp+warn+acump+disp+bullp+bearp;total.Name="Total";total.SetAttrs("Width2,ColorBlack");

   
   //Stop 1 TAM10 MA SIGNAL

   //Start Ichimoku 
   FormulaData tenkan = (HHV(H,this.TENKANPERIOD) + LLV(L,this.TENKANPERIOD))/2;tenkan.Name="Tenkan"; tenkan.SetAttrs("ColorCyan");
   FormulaData kijun = (HHV(H,this.KIJUNPERIOD) + LLV(L,this.KIJUNPERIOD))/2; kijun.Name="Kijun"; kijun.SetAttrs("ColorMagenta");
   // While the switch is 0 this is NaN everywhere and draws nothing; otherwise it is the close
   // shifted by minus the Kijun period.
   FormulaData Chikou=IF(CHIKOU_PLT==0,Double.NaN,REF( C,(-1*this.KIJUNPERIOD) )) ; Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");;


   FormulaData mntk = MIN(tenkan,kijun); mntk.Name="MnTK";
   FormulaData mxtk = MAX(tenkan,kijun); mxtk.Name="MxTK";
   FormulaData bltk = (tenkan>=kijun); bltk.Name="BLTK";
   FormulaData brtk = (tenkan<kijun); brtk.Name="BRTK";
   // Average of Tenkan and Kijun, taken Kijun bars back (26 by default).
   FormulaData SenkouA = (REF((tenkan+kijun)/2, this.KIJUNPERIOD)); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
   
   // Midpoint of the range over twice the Kijun period, taken Kijun bars back like span A.
   FormulaData SenkouB = (REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD)); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
   FormulaData mnsab = MIN(SenkouA,SenkouB); mnsab.Name="MnSAB";
   FormulaData mxsab = MAX(SenkouA,SenkouB); mxsab.Name="MxSAB";
   FormulaData blsab = (SenkouA >= SenkouB); blsab.Name="BLSAB";
   FormulaData brsab = (SenkouA < SenkouB); brsab.Name="BRSAB";
 
   // This fill shades where the lower of Tenkan and Kijun is above the top of the cloud; the next
   // fill shades the case where the upper one is below the cloud's bottom.
   FormulaData fill_mt = FILLRGN((mntk > mxsab), mntk, mxsab); fill_mt.SetAttrs("Brush#307FFF00");
   FormulaData fill_xt = FILLRGN((mxtk < mnsab), mxtk, mnsab); fill_xt.SetAttrs("Brush#30F4A460");
   FormulaData fill_gr = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); fill_gr.SetAttrs("Brush#300000FF");
   FormulaData fill_rd = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); fill_rd.SetAttrs("Brush#30FF0000");
   FormulaData fill_bltk = FILLRGN((tenkan > kijun), tenkan, kijun); fill_bltk.SetAttrs("Brush#3500FFFF");
   FormulaData fill_brtk = FILLRGN((kijun > tenkan), tenkan, kijun); fill_brtk.SetAttrs("Brush#30FF00FF");
    SETTEXTVISIBLE(tenkan, false);
   SETTEXTVISIBLE(kijun, false);
   SETTEXTVISIBLE(Chikou, false);
   SETTEXTVISIBLE(SenkouA, false);
   SETTEXTVISIBLE(SenkouB, false);
   //Stop Ichimoku


   //Start SMA3,SMA15 
   FormulaData DD = REF(MA((H+L+C)/3,3),1);DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
   // DD1 is the previous value of DD; the two fills below shade bars where DD rose against it and
   // bars where it fell.
   FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
   FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
   
   SETTEXTVISIBLE(DD,false);
   SETTEXTVISIBLE(DD1,false);
   SETTEXTVISIBLE(WD,false);
   //Stop SMA3,SMA15


   FormulaData fill_md = FILLRGN((DD > DD1), DD, DD1); fill_md.SetAttrs("Brush#5000FF00");
   FormulaData fill_dt = FILLRGN((DD < DD1), DD, DD1); fill_dt.SetAttrs("Brush#80008000");

   FormulaData closeup = (CLOSE>=REF(CLOSE,1)); closeup.Name="Closeup";
   FormulaData closedn = (CLOSE<REF(CLOSE,1)); closedn.Name="CloseDn";
   // A negative total gives red candles and a positive total gives blue, with a white fill on
   // up-or-flat closes and a solid fill on down ones; a zero total matches none of the four, so no
   // candle is drawn on that bar.
   FormulaData aa1 = IF( (total<0)&closeup , STOCK,Double.NaN);   aa1.Name="AA1";  aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

   FormulaData aa2 = IF( (total<0)&closedn , STOCK,Double.NaN);   aa2.Name="AA2";  aa2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

   FormulaData aa3 = IF( (total>0)&closeup , STOCK,Double.NaN);   aa3.Name="AA3";  aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

   FormulaData aa4 = IF( (total>0)&closedn , STOCK,Double.NaN);   aa4.Name="AA4";  aa4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");


   SETTEXTVISIBLE(aa1,false);
   SETTEXTVISIBLE(aa2,false);
   SETTEXTVISIBLE(aa3,false);
   SETTEXTVISIBLE(aa4,false);

  // Only the series in this array reach the chart; the signal series and the min/max helpers feed
  // the candles and fills instead.
  return new FormulaPackage(new FormulaData[]{amid,hl, ll, hl2, ll2, tenkan, kijun, Chikou,SenkouA, SenkouB, fill_mt, fill_xt, fill_gr, fill_rd, fill_bltk, fill_brtk, DD, DD1, WD, fill_md, fill_dt,  aa1, aa2, aa3, aa4}, "");
  }
 }
}
