/*
 * Plots Bollinger-style bands, Ichimoku lines with cloud fills, two short typical-price averages,
 * and candles coloured by where the close sits against the shorter one. Run builds every series
 * from the data provider in one pass, with each later series reading earlier ones, and hides their
 * value text. Only the series placed in the returned array reach the chart.
 */
using System;
using JalveVel.Edge; 
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider; 

namespace VALLATRO.HK
{
 [UserCategory("HK")]
 public class Color_HK_Ichimoku_Clouds_w_PL_Dot:FormulaBase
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
  public Color_HK_Ichimoku_Clouds_w_PL_Dot()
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
   // The bands sit P1 and P2 population standard deviations of the close around the previous bar's
   // BBN-bar mean of typical price; with a mid of 100, a deviation of 2, P1 1 and P2 2 they fall
   // at 102/98 and 104/96.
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
   //Start Ichimoku 
   FormulaData tenkan = (HHV(H,this.TENKANPERIOD) + LLV(L,this.TENKANPERIOD))/2;tenkan.Name="Tenkan"; tenkan.SetAttrs("ColorCyan");
   // Midpoint of the Kijun-period high-low range, so a 26-bar high of 120 and a low of 100 give
   // 110.
   FormulaData kijun = (HHV(H,this.KIJUNPERIOD) + LLV(L,this.KIJUNPERIOD))/2; kijun.Name="Kijun"; kijun.SetAttrs("ColorMagenta");
   // While the switch is 0 this is NaN on every bar, so nothing is drawn; otherwise it is the
   // close shifted by minus the Kijun period.
   FormulaData Chikou=IF(CHIKOU_PLT==0,Double.NaN,REF( C,(-1*this.KIJUNPERIOD) )) ; Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");;


   FormulaData mntk = MIN(tenkan,kijun); mntk.Name="MnTK";
   FormulaData mxtk = MAX(tenkan,kijun); mxtk.Name="MxTK";
   FormulaData bltk = (tenkan>=kijun); bltk.Name="BLTK";
   FormulaData brtk = (tenkan<kijun); brtk.Name="BRTK";
   // Both spans are taken Kijun bars back; span B uses the range over twice that period, 52 bars
   // by default.
   FormulaData SenkouA = (REF((tenkan+kijun)/2, this.KIJUNPERIOD)); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
   
   FormulaData SenkouB = (REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD)); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
   FormulaData mnsab = MIN(SenkouA,SenkouB); mnsab.Name="MnSAB";
   FormulaData mxsab = MAX(SenkouA,SenkouB); mxsab.Name="MxSAB";
   FormulaData blsab = (SenkouA >= SenkouB); blsab.Name="BLSAB";
   FormulaData brsab = (SenkouA < SenkouB); brsab.Name="BRSAB";
 
   // This fill shades only where the lower of Tenkan and Kijun clears the top of the cloud, which
   // means both lines are above it; the next fill is the mirror case, with both lines below the
   // cloud.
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
   // DD one bar further back, so DD above DD1 means the short average rose; the two fills below
   // shade rising and falling stretches, and equal values get no fill.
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


   // Each candle series holds STOCK only where its condition holds and NaN elsewhere. A close
   // below DD gives red and one at or above gives blue, with a white fill on up-or-flat closes and
   // a solid fill on down ones. The four conditions are disjoint.
   FormulaData AA1 = IF( (CLOSE<DD)&closeup , STOCK,Double.NaN);   AA1.Name="AA1";  AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

   FormulaData AA2 = IF( (CLOSE<DD)&closedn , STOCK,Double.NaN);   AA2.Name="AA2";  AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

   FormulaData AA3 = IF( (CLOSE>=DD)&closeup , STOCK,Double.NaN);   AA3.Name="AA3";  AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

   FormulaData AA4 = IF( (CLOSE>=DD)&closedn , STOCK,Double.NaN);   AA4.Name="AA4";  AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


   SETTEXTVISIBLE(AA1,false);
   SETTEXTVISIBLE(AA2,false);
   SETTEXTVISIBLE(AA3,false);
   SETTEXTVISIBLE(AA4,false);



  return new FormulaPackage(new FormulaData[]{amid,hl, ll, hl2, ll2, tenkan, kijun, Chikou,SenkouA, SenkouB, fill_mt, fill_xt, fill_gr, fill_rd, fill_bltk, fill_brtk, DD, DD1, WD, fill_md, fill_dt, AA1, AA2, AA3 , AA4}, "");
  }
 }
}
