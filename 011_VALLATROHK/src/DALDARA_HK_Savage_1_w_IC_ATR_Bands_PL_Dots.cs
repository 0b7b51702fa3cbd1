/*
 * Computes one chart overlay from the bars behind the incoming data provider. It draws ATR-scaled
 * bands around a doubly smoothed typical price, Ichimoku-style lines with shaded regions, short
 * pivot lines, and candle-recolouring series. Run builds every series in one pass, reading the
 * public fields whose names match the parameters registered in the constructor. The DALDARA value
 * picks which of three tests decides the candle colours.
 */
using System;
using JalveVel.Edge; // use all Framework Edge classes
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using UserCategoryAttribute = JalveVel.Edge.UserCategoryAttribute;

namespace VALLATRO.HK
{
  ////////////////////////////////////////////////////////////////////
  // 
  //  Define new FormulaClass inherited from FormulaBase
  //   
  ////////////////////////////////////////////////////////////////////
  [UserCategory("HK")]
  public class DALDARA_HK_Savage_1_w_IC_ATR_Bands_PL_Dots : FormulaBase {
  /// <summary>
  /// BBN is the window of the typical-price average behind MID; the constructor gives it a default
  /// of 60 and a range of 10 to 100.
  /// </summary>
  public double BBN;
  public double TENKANPERIOD;
  public double KIJUNPERIOD;
  /// <summary>
  /// Zero hides the Chikou line by making it NaN; any other value plots it.
  /// </summary>
  public double CHIKOU_PLT;
  public double P1;
  public double P2;
  public double DALDARA;
    
    /// <summary>
    /// Each AddParam call registers a name, a default, a minimum and a maximum, all as strings.
    /// </summary>
    public DALDARA_HK_Savage_1_w_IC_ATR_Bands_PL_Dots() {
      AddParam("BBN", "60", "10", "100", ""); 
      AddParam("TenkanPeriod", "9", "0", "100", ""); 
      AddParam("KijunPeriod", "26", "0", "100", ""); 
      AddParam("Chikou_Plt", "0", "0", "100", ""); 
      AddParam("P1", "1", ".8", "3", ""); 
      AddParam("P2", "2", "1.8", "4", ""); 
      AddParam("DALDARA", "1", "0", "3", ""); 
    }

    public override FormulaPackage Run( IDataProvider DP ) {

// record incoming Data Provider for future references
      DataProvider = DP;

      // MID averages (H+L+C)/3 over BBN bars and is shifted back one bar, so the current bar never
      // moves it. It only feeds Base and is not in the returned package.
      FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
      MID.Name = "MID";
      MID.SetAttrs("Width3,ColorBlue");

      // Base smooths MID again over a fixed 60 bars whatever BBN is, and every band is centred on
      // Base rather than on MID.
      FormulaData Base = MA(MID,60);
      Base.Name = "Base";

      // A is a 10-bar ATR. TR averages it over 60 bars, so band width follows a slow, smoothed
      // volatility.
      FormulaData A = 1*ATR(10);
      A.Name = "A";
      
      FormulaData TR = MA(A,60);
      TR.Name = "TR";
     
      // Band offsets scale TR by 1.618, 2.618, 4.25 and 6.85. With Base 100 and TR 2, UB1 to UB4
      // sit at 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them below.
      FormulaData UB4 = Base + 6.85*TR;
      UB4.Name = "UB4";
      UB4.SetAttrs("width2,colorGray");
      SETTEXTVISIBLE(UB4,false);

      FormulaData UB3 = Base + 4.25*TR;
      UB3.Name = "UB3";
      UB3.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(UB3,false);

      FormulaData UB2 = Base + 2.618*TR;
      UB2.Name = "UB2";
      UB2.SetAttrs("width2,ColorGray");
      SETTEXTVISIBLE(UB2,false);

      FormulaData UB1 = Base + 1.618*TR;
      UB1.Name = "UB1";
      UB1.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(UB1,false);

      // Cen plots the same values as Base. Base itself gets no drawing attributes and is not
      // returned.
      FormulaData Cen = Base.Clone();
      Cen.Name = "Cen";
      Cen.SetAttrs("Width3,ColorBlue");
      SETTEXTVISIBLE(Cen,false);

      FormulaData LB1 = Base - 1.618*TR;
      LB1.Name = "LB1";
      LB1.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(LB1,false);

      FormulaData LB2 = Base - 2.618*TR;
      LB2.Name = "LB2";
      LB2.SetAttrs("width2,ColorGray");
      SETTEXTVISIBLE(LB2,false);

      FormulaData LB3 = Base - 4.25*TR;
      LB3.Name = "LB3";
      LB3.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(LB3,false);

      FormulaData LB4 =  Base - 6.85*TR;
      LB4.Name = "LB4";
      LB4.SetAttrs("width2,ColorGray");
      SETTEXTVISIBLE(LB4,false);

      // Tenkan and Kijun are midpoints of the highest high and lowest low over their periods. A
      // 9-bar high of 110 and low of 100 gives 105.
      FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
      Tenkan.Name = "Tenkan";
      Tenkan.SetAttrs("ColorCyan");

      FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
      Kijun.Name = "Kijun";
      Kijun.SetAttrs("ColorMagenta");

      // A negative REF offset reads the close KIJUNPERIOD bars ahead, where positive offsets look
      // back as they do for MID.
      FormulaData Chikou=IF(CHIKOU_PLT==0,Double.NaN,REF(C,-(KIJUNPERIOD)));
      Chikou.Name = "Chikou";
      Chikou.SetAttrs("ColorBlack");

      FormulaData MnTK = MIN(Tenkan,Kijun);
      MnTK.Name = "MnTK";

      FormulaData MxTK = MAX(Tenkan,Kijun);
      MxTK.Name = "MxTK";

      FormulaData BLTK = Tenkan >= Kijun;
      BLTK.Name = "BLTK";

      FormulaData BRTK = Tenkan < Kijun;
      BRTK.Name = "BRTK";
      
      // Both spans are shifted back KIJUNPERIOD bars. SenkouB takes its midpoint over twice that
      // window, which is 52 bars at the default of 26.
      FormulaData SenkouA = REF((Tenkan + Kijun)/2,KIJUNPERIOD);
      SenkouA.Name = "SenkouA";
      SenkouA.SetAttrs("colorBlue");

      FormulaData SenkouB = REF((HHV(H,2*(KIJUNPERIOD)) + LLV(L,2*(KIJUNPERIOD)))/2,KIJUNPERIOD);
      SenkouB.Name = "SenkouB";
      SenkouB.SetAttrs("Colorred");

      FormulaData MnSAB = MIN(SenkouA,SenkouB);
      MnSAB.Name = "MnSAB";

      FormulaData MxSAB= MAX(SenkouA,SenkouB);
      MxSAB.Name = "MxSAB";

      FormulaData BLSAB = SenkouA >= SenkouB;
      BLSAB.Name = "BLSAB";

      FormulaData BRSAB = SenkouA < SenkouB;
      BRSAB.Name = "BRSAB";
 
      // Cloud1 shades when both Tenkan and Kijun lie above the higher span, and Cloud2 when both
      // lie below the lower span.
      FormulaData Cloud1 = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
      Cloud1.SetAttrs("Brush#307FFF00");

      FormulaData Cloud2 = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);
      Cloud2.SetAttrs("Brush#30F4A460");

      // Cloud3 and Cloud4 get the same pair of spans. Only the condition decides which colour
      // fills, and equal spans get no fill.
      FormulaData Cloud3 = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);
      Cloud3.SetAttrs("Brush#300000FF");

      FormulaData Cloud4 = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);
      Cloud4.SetAttrs("Brush#30FF0000");

      FormulaData Cloud5 = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);
      Cloud5.SetAttrs("Brush#3500FFFF");

      FormulaData Cloud6 = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);
      Cloud6.SetAttrs("Brush#30FF00FF");

      SETTEXTVISIBLE(Tenkan,false);
      SETTEXTVISIBLE(Kijun,false);
      SETTEXTVISIBLE(Chikou,false);
      SETTEXTVISIBLE(SenkouA,false);
      SETTEXTVISIBLE(SenkouB,false);

      // DD is a three-bar typical-price average that leaves out the current bar. DD1 is the same
      // value one bar further back, and together they bound the pivot zone used by DALDARA 2.
      FormulaData DD = REF(MA((H+L+C)/3,3),1);
      DD.Name = "DD";
      DD.SetAttrs("Width2,ColorDarkGreen");
 
      FormulaData DD1 = REF(DD,1);
      DD1.Name = "DD1";
      DD1.SetAttrs("Width2,ColorDarkGreen");

      // WD is a 15-bar typical-price average that also leaves out the current bar. It is drawn but
      // takes part in no colouring test.
      FormulaData WD = REF(MA((H+L+C)/3,15),1);
      WD.Name = "WD";
      WD.SetAttrs("Width3,ColorRed");

      FormulaData PLmx = MAX(DD,DD1);
      PLmx.Name = "PLmx";

      FormulaData PLmn = MIN(DD,DD1);
      PLmn.Name = "PLmn";

      SETTEXTVISIBLE(DD,false);
      SETTEXTVISIBLE(DD1,false);
      SETTEXTVISIBLE(WD,false);

      // UpU shades bars where DD rose against DD1 and DnD shades bars where it fell. Bars with
      // equal values get neither fill.
      FormulaData UpU = FILLRGN(DD > DD1, DD, DD1);
      UpU.SetAttrs("Brush#5000FF00");

      FormulaData DnD = FILLRGN(DD < DD1, DD, DD1);
      DnD.SetAttrs("Brush#80008000");
      
      // K1 places the close within the 8-bar range on a 0 to 100 scale. A low of 90, a high of 110
      // and a close of 105 give 75.
      FormulaData K1 = (C - LLV(L,8))/(HHV(H,8)-LLV(L,8))*100;
      K1.Name = "K1";
     
      // D1 and D2 smooth the 8-bar and 17-bar readings over 5 bars.
      FormulaData D1 = MA(K1,5);
      D1.Name = "D1";
      D1.SetAttrs("Width2,ColorBlack");

      FormulaData K2 = (C - LLV(L,17))/(HHV(H,17)-LLV(L,17))*100;
      K2.Name = "K2";

      FormulaData D2 = MA(K2,5);
      D2.Name = "D2";
      D2.SetAttrs("Width2,ColorBlack");

      // R1 is not computed here. FML fetches the RSI output of a 2-period RSI formula by its name
      // string.
      FormulaData R1 = FML(DP,"RSI(2)[RSI]");
      R1.Name = "R1";

      // Each score is clamped to -100..100 and then centred on 50. An input of 100 maps to
      // 50/50.01, about 0.9998, and 0 maps to about -0.9998.
      FormulaData S1 = (MAX((-100),MIN(100,D1)) - 50)/50.01;
      S1.Name = "S1";

      FormulaData S2 = (MAX((-100),MIN(100,D2)) - 50)/50.01;
      S2.Name = "S2";

      FormulaData S3 = (MAX((-100),MIN(100,R1)) - 50)/50.01;
      S3.Name = "S3";
      
      // Bull is ten times the mean of the three scores. Scores of 0.5, 0.3 and 0.1 average 0.3,
      // which gives a Bull of 3.
      FormulaData Bull = EMA((S1 + S2 + S3)/3,1) * 10;
      Bull.Name = "Bull";
      Bull.SetAttrs("Width2,ColorGreen");

      // The slower 20-bar WMA applies while Bull is below 1.5, and the 10-bar WMA applies
      // otherwise.
      FormulaData SpdChng = IF(Bull < 1.5,WMA(Bull,20)- 1.5,WMA(Bull,10) - 1.5);
      SpdChng.Name = "SpdChng";
    
      // Because Bear = SpdChng - Bull, Bull<Bear holds exactly when Bull is below SpdChng/2. With
      // Bull 3 and a 10-bar WMA of 5, SpdChng is 3.5 and Bear is 0.5, so the bar tests as
      // Bull>=Bear.
      FormulaData Bear = SpdChng - Bull;
      Bear.Name = "Bear";
      Bear.SetAttrs("Width2,ColorRed");

      // An unchanged close counts as up, so Closeup and CloseDn never both hold.
      FormulaData Closeup = CLOSE >= REF(CLOSE,1);
      Closeup.Name = "Closeup";
      
      FormulaData CloseDn = CLOSE < REF(CLOSE,1);
      CloseDn.Name = "CloseDn";

      // DALDARA selects the colouring test. A value of 1 compares Bull with Bear, 2 uses the DD pivot
      // zone and 3 uses Tenkan and Kijun. Any other value, including the default minimum of 0,
      // leaves every AA series NaN, so no bars are recoloured.
      FormulaData AA1 = IF(DALDARA == 1 & Bull<Bear & Closeup, STOCK, Double.NaN);
      AA1.Name = "AA1";
      // In every colour pair, the up-close series uses a white brush and the down-close series a
      // filled brush of the same colour.
      AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

      FormulaData AA2 = IF(DALDARA == 1 & Bull<Bear & CloseDn, STOCK, Double.NaN);
      AA2.Name = "AA2";
      AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      
      // Bull<Bear and Bull>=Bear are complementary, so under DALDARA 1 every bar with a prior close
      // falls into one of AA1 to AA4.
      FormulaData AA3 = IF(DALDARA == 1 & Bull>=Bear & Closeup, STOCK, Double.NaN);
      AA3.Name = "AA3";
      AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

      FormulaData AA4 = IF(DALDARA == 1 & Bull>=Bear & CloseDn, STOCK, Double.NaN);
      AA4.Name = "AA4";
      AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

      // Under DALDARA 2, a close below PLmn is red, a close at or above PLmx is blue, and a close
      // in between is gold. When DD equals DD1, PLmn equals PLmx and no close can be gold.
      FormulaData AA5 = IF(DALDARA == 2 & CLOSE<PLmn & Closeup, STOCK, Double.NaN);
      AA5.Name = "AA5";
      AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

      FormulaData AA6 = IF(DALDARA == 2 & CLOSE<PLmn & CloseDn, STOCK, Double.NaN);
      AA6.Name = "AA6";
      AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      
      FormulaData AA7 = IF(DALDARA == 2 & CLOSE>=PLmx & Closeup, STOCK, Double.NaN);
      AA7.Name = "AA7";
      AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

      FormulaData AA8 = IF(DALDARA == 2 & CLOSE>=PLmx & CloseDn, STOCK, Double.NaN);
      AA8.Name = "AA8";
      AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

      // A close exactly on PLmn, below PLmx, is gold.
      FormulaData AA9 = IF(DALDARA == 2 & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, Double.NaN);
      AA9.Name = "AA9";
      AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

      FormulaData AA10 = IF(DALDARA == 2 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, Double.NaN);
      AA10.Name = "AA10";
      AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

      // DALDARA 3 repeats the red, blue and gold split against MnTK and MxTK. Equal Tenkan and
      // Kijun likewise leave the gold range empty.
      FormulaData AA11 = IF(DALDARA == 3 & CLOSE<MnTK & Closeup, STOCK, Double.NaN);
      AA11.Name = "AA11";
      AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

      FormulaData AA12 = IF(DALDARA == 3  & CLOSE<MnTK & CloseDn, STOCK, Double.NaN);
      AA12.Name = "AA12";
      AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      
      FormulaData AA13 = IF(DALDARA == 3 & CLOSE>=MxTK & Closeup, STOCK, Double.NaN);
      AA13.Name = "AA13";
      AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

      FormulaData AA14 = IF(DALDARA == 3 & CLOSE>=MxTK & CloseDn, STOCK, Double.NaN);
      AA14.Name = "AA14";
      AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

      FormulaData AA15 = IF(DALDARA == 3 & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, Double.NaN);
      AA15.Name = "AA15";
      AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

      FormulaData AA16 = IF(DALDARA == 3 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, Double.NaN);
      AA16.Name = "AA16";
      AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


      // The AA series have their text turned off, like the lines above.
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
// Finish by returning a new FormulaPackage object containing the named arrays of output data
      return new 
        FormulaPackage( new FormulaData[] { 
          UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Cloud1,Cloud2,Cloud3,Cloud4,Cloud5,Cloud6,DD,DD1,WD,UpU,DnD,
          AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
        }, "" );
    }

    /// <summary>
    /// LongName gives the formula the display name "Bands", and its description is empty.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    public override string Description { get { return ""; } }
  }

}
