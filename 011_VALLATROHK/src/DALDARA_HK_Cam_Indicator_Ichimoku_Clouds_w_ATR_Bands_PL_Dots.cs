/*
 * Draws a price overlay from one bar series: bands around a slow average of typical price, with
 * widths set by ATR, a Tenkan/Kijun/Senkou cloud, and a pair of lagged three-bar averages, and
 * then it can repaint each price bar. Run assigns DP to DataProvider before it builds anything, so
 * every H, L, C and indicator call after that reads the same bars. Later blocks reuse series built
 * earlier. The pivot pair drives colouring mode 2, the Tenkan/Kijun envelope drives mode 3, and
 * mode 1 uses ADX and MACD direction. All lines, fills and bar paints are returned together in one
 * FormulaPackage.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")] 
    public class DALDARA_HK_Cam_Indicator_Ichimoku_Clouds_w_ATR_Bands_PL_Dots : FormulaBase
    {

// Inputs ----------------------------------------------
      public double TENKANPERIOD;
      /// <summary>
      /// Used as the Kijun window and as the shift of both Senkou spans and of Chikou. It is also
      /// doubled to give the Senkou B window.
      /// </summary>
      public double KIJUNPERIOD;
      /// <summary>
      /// Zero hides Chikou by making every value NaN; any other value draws it.
      /// </summary>
      public double CHIKOU_PLT;
      /// <summary>
      /// Window of the typical-price average MID, which feeds the band centre. The band width uses
      /// its own fixed windows instead.
      /// </summary>
      public double BBN;
      public double P1;
      public double P2;
      /// <summary>
      /// Selects the bar colouring mode. Values other than 1, 2 or 3 match no AA condition, so no
      /// bar is repainted.
      /// </summary>
      public double DALDARA;
      // Inputs ---------------------------------------------
       public DALDARA_HK_Cam_Indicator_Ichimoku_Clouds_w_ATR_Bands_PL_Dots() 
       {

          // Each parameter is registered with its name, default, minimum and maximum as strings.
          // TenkanPeriod defaults to 9 and KijunPeriod to 26, which gives a Senkou B window of 52.
          AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INT); 
          AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.INT); 
          AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INT); 
          AddParam("BBN", "60", "20", "100", "", FormulaParamType.INT);
          AddParam("P1", "1", ".8", "2", "", FormulaParamType.INT);
          AddParam("P2", "2", "1.8", "3", "", FormulaParamType.INT);
          AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.INT);
         
       }
       /// <summary>
       /// Returns a new FormulaPackage on each call, built only from DP and the parameter fields.
       /// </summary>
       public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
       {
   
//--------------Begin Formula---------------------------

// Bollinger ATR Bands --------------------------------------------------------------------------
          DataProvider=DP;

          // Typical price (H+L+C)/3 is averaged over BBN bars and shifted one bar back, so the
          // current bar's own price never enters the band centre.
          var MID =REF(MA((H+L+C)/3,BBN),1);
          MID.Name="MID";
          MID.SetAttrs("Width3,ColorBlue");

          // The band centre smooths MID again over a fixed 60 bars, so it trails price by more
          // than BBN bars.
          var Base = MA(MID,60);
          Base.Name ="Base";

          // The band unit TR is the 10-bar ATR averaged over 60 bars.
          var A=1*ATR(10);
          A.Name="A";
          var TR=MA(A,60);
          TR.Name="TR";

          // The four upper and four lower bands sit at 1.618, 2.618, 4.25 and 6.85 units of TR
          // from Base. With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4
          // 113.7, and the lower bands mirror these below 100.
          var UB4= Base + (6.85*TR);
          UB4.Name="UB4";
          UB4.SetAttrs("width2,colorGray");
          SETTEXTVISIBLE(UB4,false);


          var UB3= Base + (4.25*TR);
          UB3.Name="UB3";
          UB3.SetAttrs("width2,ColorOrange");
          SETTEXTVISIBLE(UB3,false);

          var UB2= Base + (2.618*TR);
          UB2.Name="UB2";
          UB2.SetAttrs("width2,ColorGray");
          SETTEXTVISIBLE(UB2,false);

          var UB1= Base + (1.618*TR);
          UB1.Name="UB1";
          UB1.SetAttrs("width2,ColorOrange");
          SETTEXTVISIBLE(UB1,false);

          var Cen = Base.Clone();
          Cen.Name="Cen";
          Cen.SetAttrs("Width3,ColorBlue");
          SETTEXTVISIBLE(Cen,false);
 
          var LB1 = Base - (1.618*TR);
          LB1.Name="LB1";
          LB1.SetAttrs("width2,ColorOrange");
          SETTEXTVISIBLE(LB1,false);

          var LB2 = Base - (2.618*TR);
          LB2.Name="LB2";
          LB2.SetAttrs("width2,ColorGray");
          SETTEXTVISIBLE(LB2,false);

          var LB3 = Base - (4.25*TR);
          LB3.Name="LB3";
          LB3.SetAttrs("width2,ColorOrange");
          SETTEXTVISIBLE(LB3,false);

          var LB4 = Base - (6.85*TR);
          LB4.Name="LB4";
          LB4.SetAttrs("width2,ColorGray");
          SETTEXTVISIBLE(LB4,false);


// Tenkan  Kijun Cloud --------------------------------------------

          FormulaData Tenkan;
          FormulaData Kijun;
  
          // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD bars.
          // A 9-bar high of 110 and a low of 100 give 105.
          Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
          Tenkan.Name="Tenkan";
          Tenkan.SetAttrs("ColorCyan");
 
          // Kijun uses the same midpoint rule over the longer KIJUNPERIOD window, so it changes
          // less often than Tenkan.
          Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
          Kijun.Name="Kijun";
          Kijun.SetAttrs("ColorMagenta");
 
          // A negative offset reads the close KIJUNPERIOD bars later, so each bar shows a future
          // close.
          FormulaData Chikou= IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
          Chikou.Name="Chikou";
          Chikou.SetAttrs("ColorBlack");
 
          // MnTK and MxTK bound the band between Tenkan and Kijun. Colouring mode 3 and the first
          // two cloud fills test against them.
          FormulaData MnTK = MIN(Tenkan,Kijun);
          MnTK.Name="MnTK";
          FormulaData MxTK = MAX(Tenkan,Kijun);
          MxTK.Name="MxTK";
          (Tenkan >= Kijun).Name="BLTK";
          (Tenkan < Kijun).Name="BRTK";

          // Each bar takes the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier, which shows
          // the span that many bars to the right of the bars that produced it.
          FormulaData SenkouA = REF(((Tenkan+Kijun)/2),KIJUNPERIOD);
          SenkouA.Name = "SenkouA";
          SenkouA.SetAttrs("colorBlue");
          
          // Senkou B applies the midpoint rule over twice KIJUNPERIOD and shifts by the same
          // KIJUNPERIOD. With the default of 26 it spans 52 bars.
          FormulaData SenkouB = REF(((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2),KIJUNPERIOD);
          SenkouB.Name = "SenkouB";
          SenkouB.SetAttrs("Colorred");
    
          FormulaData MnSAB = MIN(SenkouA,SenkouB);
          MnSAB.Name="MnSAB";
          FormulaData MxSAB = MAX(SenkouA,SenkouB);
          MxSAB.Name="MxSAB";
          (SenkouA >= SenkouB).Name="BLSAB";
          (SenkouA < SenkouB).Name="BRSAB";

          // RGN fills only where the whole Tenkan/Kijun band lies above the whole cloud, from MnTK
          // down to MxSAB. RGN2 is the mirror case below the cloud, and where the band overlaps
          // the cloud neither one fills.
          FormulaData RGN=FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
          RGN.SetAttrs("Brush#307FFF00");
          FormulaData RGN2=FILLRGN(MxTK <MnSAB,MxTK,MnSAB);
          RGN2.SetAttrs("Brush#30F4A460");
          // The cloud fills and the Tenkan/Kijun fills use strict comparisons, so on a bar where
          // the two lines are equal none of RGN3 to RGN6 fills.
          FormulaData RGN3=FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);
          RGN3.SetAttrs("Brush#300000FF");
          FormulaData RGN4=FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);
          RGN4.SetAttrs("Brush#30FF0000");
          FormulaData RGN5=FILLRGN(Tenkan > Kijun,Tenkan,Kijun);
          RGN5.SetAttrs("Brush#3500FFFF");
          FormulaData RGN6=FILLRGN(Kijun > Tenkan,Tenkan,Kijun);
          RGN6.SetAttrs("Brush#30FF00FF");

          // Value labels are hidden for these lines, but the lines are still returned and drawn.
          SETTEXTVISIBLE(Tenkan,false);
          SETTEXTVISIBLE(Kijun,false);
          SETTEXTVISIBLE(Chikou,false);
          SETTEXTVISIBLE(SenkouA,false);
          SETTEXTVISIBLE(SenkouB,false);

// Plotpoint Dots ---------------------------

          var DD=REF(MA((H+L+C)/3,3),1);
          DD.Name="DD";
          DD.SetAttrs("Width2,ColorDarkGreen");

          // DD is a three-bar typical-price average lagged one bar, and DD1 is DD lagged once
          // more, so the pair holds the last two values of the short average.
          var DD1=REF(DD,1);
          DD1.Name="DD1";
          DD1.SetAttrs("Width2,ColorDarkGreen");

          // WD is the same lagged average over 15 bars. It is drawn, but no colouring rule reads
          // it.
          var WD=REF(MA((H+L+C)/3,15),1);
          WD.Name="WD";
          WD.SetAttrs("Width3,ColorRed");

          // PLmx and PLmn bound the pair for colouring mode 2. When DD equals DD1, both bounds
          // take the same value.
          var PLmx=MAX(DD,DD1);
          PLmx.Name="PLmx";
          var PLmn=MIN(DD,DD1);
          PLmn.Name="PLmn";

          SETTEXTVISIBLE(DD,false);
          SETTEXTVISIBLE(DD1,false);
          SETTEXTVISIBLE(WD,false);

          // The lighter green fill marks bars where the short average rose against the bar before,
          // and the darker fill marks a fall. Equal values fill nothing.
          var RGN8=FILLRGN(DD>DD1,DD,DD1);
          RGN8.SetAttrs("Brush#5000FF00");
          var RGN9=FILLRGN(DD<DD1,DD,DD1);
          RGN9.SetAttrs("Brush#80008000");

// Candle Potency -----------------------

          var AC=ADX(HIGH,LOW,CLOSE,10);
          AC.Name="AC";
          var B= FML(DP,"MACD(12,26,9)[MACD]");
          B.Name="B";

          // The four CAM flags are 1 or NaN, set by the direction of ADX and of MACD. Both rising
          // gives CAM_UP, both falling CAM_PB, ADX up with MACD down CAM_DN, and ADX down with
          // MACD up CAM_CT. For AC 25 after 24 and B 0.5 after 0.3, only CAM_UP is 1. The ADX
          // tests include equality, so an unchanged ADX sets both flags on the matching MACD side,
          // while an unchanged MACD sets none.
          var CAM_UP = IF(AC>= REF(AC,1) & B > REF(B,1),1,double.NaN);
          CAM_UP.Name="CAM_UP";
          CAM_UP.SetAttrs("Width2,ColorGreen");

          var CAM_PB = IF( AC <= REF(AC,1) & B < REF(B,1),1,double.NaN);
          CAM_PB.Name="CAM_PB";
          CAM_PB.SetAttrs("Width2,ColorYellow");

          var CAM_DN = IF( AC>= REF(AC,1) & B < REF(B,1),1,double.NaN);
          CAM_DN.Name="CAM_DN";
          CAM_DN.SetAttrs("Width2,ColorRed");

          var CAM_CT = IF(AC <= REF(AC,1) & B > REF(B,1),1,double.NaN);
          CAM_CT.Name="CAM_CT";
          CAM_CT.SetAttrs("Width2,ColorBlue");
          
          // Closeup and CloseDn split every bar that has a previous close, and an unchanged close
          // counts as up.
          var Closeup = CLOSE>=REF(CLOSE,1);
          Closeup.Name="Closeup";
          var CloseDn = CLOSE<REF(CLOSE,1);
          CloseDn.Name="CloseDn";

          // DALDARA chooses the colouring: 1 uses the ADX/MACD flags, 2 uses position against the
          // short pivot dots, 3 uses position against the Tenkan/Kijun band, and 0 turns bar
          // colouring off.
          var AA1 = IF(DALDARA == 1 & CAM_DN == 1 & Closeup, STOCK,double.NaN);
          AA1.Name="AA1";
          // Each paint series holds STOCK or NaN per bar. An up close gets a white brush with a
          // coloured outline, and a down close gets a solid body of the same colour.
          AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
          // The test CAM_DN == 1 is false where the flag is NaN, so a NaN flag never paints a bar.
          var AA2 = IF(DALDARA == 1 & CAM_DN == 1 & CloseDn, STOCK,double.NaN);
          AA2.Name="AA2";
          AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

          // In mode 1, a bar where two CAM flags are both 1 is painted by two AA series at once.
          var AA3 = IF( DALDARA == 1 & CAM_UP == 1 & Closeup, STOCK,double.NaN);
          AA3.Name="AA3";
          AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
          var AA4 = IF( DALDARA == 1 & CAM_UP == 1 & CloseDn, STOCK,double.NaN);
          AA4.Name="AA4";
          AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

          var AA5 = IF( DALDARA == 1 & CAM_PB == 1 & Closeup, STOCK,double.NaN);
          AA5.Name="AA5";
          AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
          var AA6 = IF( DALDARA == 1 & CAM_PB == 1 & CloseDn, STOCK,double.NaN);
          AA6.Name="AA6";
          AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

          var AA7 = IF( DALDARA == 1 & CAM_CT == 1 & Closeup, STOCK,double.NaN);
          AA7.Name="AA7";
          AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
          var AA8 = IF( DALDARA == 1 & CAM_CT == 1 & CloseDn, STOCK,double.NaN);
          AA8.Name="AA8";
          AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Trend Implications ------------------

        var AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK,double.NaN);
        // Mode 2 tests the close against the pivot bounds: below PLmn is red, at or above PLmx is
        // blue, and anything between is gold. With PLmn 50 and PLmx 52, a close of 49 is red, 52
        // is blue and 51 is gold.
        AA9.Name="AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        var AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK,double.NaN);
        AA10.Name="AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

        var AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK,double.NaN);
        AA11.Name="AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK,double.NaN);
        AA12.Name="AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // A close exactly on PLmn, below PLmx, is gold.
        var AA13 = IF(DALDARA == 2 & CLOSE >=PLmn & CLOSE <PLmx & Closeup, STOCK,double.NaN);
        // When DD equals DD1, the gold range from PLmn up to but not including PLmx is empty, so
        // every bar is red or blue.
        AA13.Name="AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA14 = IF(DALDARA == 2 & CLOSE >=PLmn & CLOSE <PLmx & CloseDn, STOCK,double.NaN);
        AA14.Name="AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// KUMO Implications ========================

        var AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK,double.NaN);
        // Mode 3 applies the same three-way split to the Tenkan/Kijun envelope instead of the
        // pivot pair.
        AA15.Name="AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        var AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK,double.NaN);
        AA16.Name="AA16";
        AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

        var AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK,double.NaN);
        AA17.Name="AA17";
        AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK,double.NaN);
        AA18.Name="AA18";
        AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // As in DALDARA 2, a close exactly on MnTK, below MxTK, is
        // gold.
        var AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE <MxTK & Closeup, STOCK,double.NaN);
        // If Tenkan equals Kijun, MnTK equals MxTK and no bar is gold in this mode.
        AA19.Name="AA19";
        AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA20 = IF(DALDARA == 3 & CLOSE >=MnTK & CLOSE <MxTK & CloseDn, STOCK,double.NaN);
        AA20.Name="AA20";
        AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

       

          // Labels are hidden for all twenty bar-paint series, whose values are only STOCK or NaN.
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

//--------------End Formula-----------------------------

          return new FormulaPackage(new FormulaData[]{
                                    UB4,                UB3,                UB2,                 
                                    UB1,                Cen,                LB1,                
                                    LB2,                LB3,                LB4,               
                                    Tenkan,             Kijun,              Chikou,               
                                    SenkouA,            SenkouB,            RGN,             
                                    RGN2,               RGN3,               RGN4,                
                                    RGN5,               RGN6,               DD,                
                                    DD1,                WD,                 RGN8,                  
                                    RGN9,               AA1,                AA2,                 
                                    AA3,                AA4,                AA5,                 
                                    AA6,                AA7,                AA8,
                                    AA9,                AA10,               AA11,                
                                    AA12,               AA13,               AA14,                
                                    AA15,               AA16,               AA17,                
                                    AA18,               AA19,               AA20}, "");
  }
 
 /// <summary>
 /// Short name shown for the indicator.
 /// </summary>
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
      // Returns fixed background text about the method; Run does not use it.
      return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
  }
 }
}
}
