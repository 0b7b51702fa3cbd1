/*
 * Draws a price overlay and colors price bars by one of three selectable rules. Run builds bands
 * around a shifted BBN-bar typical-price average, a Tenkan/Kijun/Senkou cloud with shaded fills,
 * and a fast DD/DD1 pair with a slower WD line, then derives a weighted momentum value KST from
 * CLOSE. DALDARA picks the bar rule: 1 uses KST sign and direction, 2 the close against DD/DD1, 3
 * the close against Tenkan/Kijun. In every rule, the close versus the prior close picks a hollow
 * or filled bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [JalveVel.Edge.UserCategory("HK")]
  public class DALDARA_HK_Pring_KST_3_6_9_12_15_w_IC_BB60_PL_Dots : FormulaBase
  {
    /// <summary>
    /// The fields carry the constructor's parameter names in upper case; Run reads BBN, PZ1, PZ2,
    /// TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double TYPE1;
    public double BBN;
    public double PZ1;
    public double PZ2;
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    public double CHIKOU_PLT;
    public double DALDARA;
    
    public DALDARA_HK_Pring_KST_3_6_9_12_15_w_IC_BB60_PL_Dots()
      : base()
    {
      // In each AddParam call the three numbers follow the order default, low, high; for example,
      // BBN defaults to 60 within 10 to 100.
      AddParam("N1", "5", "2", "200", "", FormulaParamType.DEFAULT);
      AddParam("N2", "17", "3", "400", "", FormulaParamType.DEFAULT);
      AddParam("N3", "5", "2", "200", "", FormulaParamType.DEFAULT);
      AddParam("Type1", "5", "1", "8", "", FormulaParamType.DEFAULT);
      AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
      AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
      AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
      AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
      AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
      AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
      // DALDARA selects the bar-coloring rule; any value other than 1, 2 or 3, such as 0, leaves
      // every AA series NaN, so no bars are painted.
      AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.DEFAULT);
    }
    
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Set ahead of every series expression below, from the provider passed into Run.
      DataProvider = DP;
      // Typical price (H+L+C)/3 averaged over BBN bars and taken from the previous bar, so the
      // current bar does not move the center.
      var MID = REF(MA(((H + L + C) / 3), BBN), 1);
      MID.Name = "MID";
      MID.SetAttrs("Width3,ColorBlue");
      // With PZ1=1 and PZ2=2, MID=100 and a deviation of 2 give HL=102, LL=98, HL2=104 and LL2=96;
      // the center is shifted by one bar while STDP covers the current BBN closes.
      var HL = MID + PZ1 * STDP(CLOSE, BBN);
      HL.Name = "HL";
      HL.SetAttrs("Width2,ColorBlack");
      var LL = MID - PZ1 * STDP(CLOSE, BBN);
      LL.Name = "LL";
      LL.SetAttrs("Width2,ColorBlack");
      var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
      HL2.Name = "HL2";
      HL2.SetAttrs("Width2,ColorBlack");
      var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
      LL2.Name = "LL2";
      LL2.SetAttrs("Width2,ColorBlack");
      SETTEXTVISIBLE(MID, false);
      SETTEXTVISIBLE(HL, false);
      SETTEXTVISIBLE(LL, false);
      SETTEXTVISIBLE(HL2, false);
      SETTEXTVISIBLE(LL2, false);
      // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar high of 110
      // and low of 100 give 105. Kijun applies the same rule over KIJUNPERIOD.
      var Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
      Tenkan.Name = "Tenkan";
      Tenkan.SetAttrs("ColorCyan");
      var Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
      Kijun.Name = "Kijun";
      Kijun.SetAttrs("ColorMagenta");
      // CHIKOU_PLT is a scalar, so the whole Chikou series is either NaN (the default 0, nothing
      // drawn) or the close shifted by KIJUNPERIOD in the opposite direction to the other REF
      // calls.
      var Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, - KIJUNPERIOD));
      Chikou.Name = "Chikou";
      Chikou.SetAttrs("ColorBlack");
      var MnTK = MIN(Tenkan, Kijun);
      MnTK.Name = "MnTK";
      var MxTK = MAX(Tenkan, Kijun);
      MxTK.Name = "MxTK";
      var BLTK = (Tenkan >= Kijun);
      BLTK.Name = "BLTK";
      var BRTK = (Tenkan < Kijun);
      BRTK.Name = "BRTK";
      // SenkouA is the Tenkan/Kijun midpoint as it stood KIJUNPERIOD bars earlier, so with the
      // defaults each bar shows the value from 26 bars back.
      var SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
      SenkouA.Name = "SenkouA";
      SenkouA.SetAttrs("colorBlue");
      // SenkouB uses twice the Kijun lookback, 52 bars by default, before the same KIJUNPERIOD
      // shift.
      var SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
      SenkouB.Name = "SenkouB";
      SenkouB.SetAttrs("Colorred");
      var MnSAB = MIN(SenkouA, SenkouB);
      MnSAB.Name = "MnSAB";
      var MxSAB = MAX(SenkouA, SenkouB);
      MxSAB.Name = "MxSAB";
      var BLSAB = (SenkouA >= SenkouB);
      BLSAB.Name = "BLSAB";
      var BRSAB = (SenkouA < SenkouB);
      BRSAB.Name = "BRSAB";
      // APlot1 shades only where both Tenkan and Kijun sit above the whole cloud, from the lower
      // of the pair down to the cloud top; APlot2 is the mirror case below the cloud's bottom.
      var APlot1 = FILLRGN((MnTK > MxSAB), 
        MnTK, 
        MxSAB);
      APlot1.SetAttrs("Brush#307FFF00");
      var APlot2 = FILLRGN((MxTK < MnSAB), 
        MxTK, 
        MnSAB);
      APlot2.SetAttrs("Brush#30F4A460");
      // APlot3 and APlot4 color the cloud by which span is higher, and APlot5 and APlot6 do the
      // same between Tenkan and Kijun; on bars where the two lines are equal, neither fill of the
      // pair applies.
      var APlot3 = FILLRGN((SenkouA > SenkouB), 
        SenkouA, 
        SenkouB);
      APlot3.SetAttrs("Brush#300000FF");
      var APlot4 = FILLRGN((SenkouB > SenkouA), 
        SenkouA, 
        SenkouB);
      APlot4.SetAttrs("Brush#30FF0000");
      var APlot5 = FILLRGN((Tenkan > Kijun), 
        Tenkan, 
        Kijun);
      APlot5.SetAttrs("Brush#3500FFFF");
      var APlot6 = FILLRGN((Kijun > Tenkan), 
        Tenkan, 
        Kijun);
      APlot6.SetAttrs("Brush#30FF00FF");
      SETTEXTVISIBLE(Tenkan, false);
      SETTEXTVISIBLE(Kijun, false);
      SETTEXTVISIBLE(Chikou, false);
      SETTEXTVISIBLE(SenkouA, false);
      SETTEXTVISIBLE(SenkouB, false);
      // DD is the previous bar's 3-bar typical-price average and DD1 is DD one bar earlier, so the
      // pair compares averages ending one and two bars back; WD uses 15 bars with the same one-bar
      // shift.
      var DD = REF(MA(((H + L + C) / 3), 3), 1);
      DD.Name = "DD";
      DD.SetAttrs("Width2,ColorDarkGreen");
      var DD1 = REF(DD, 1);
      DD1.Name = "DD1";
      DD1.SetAttrs("Width2,ColorDarkGreen");
      var WD = REF(MA(((H + L + C) / 3), 15), 1);
      WD.Name = "WD";
      WD.SetAttrs("Width3,ColorRed");
      // PLmn never exceeds PLmx, so mode 2's three zones together cover every close; when DD
      // equals DD1 the middle zone is empty.
      var PLmx = MAX(DD, DD1);
      PLmx.Name = "PLmx";
      var PLmn = MIN(DD, DD1);
      PLmn.Name = "PLmn";
      SETTEXTVISIBLE(DD, false);
      SETTEXTVISIBLE(DD1, false);
      SETTEXTVISIBLE(WD, false);
      // Two shades separate rising (DD above DD1) from falling stretches of the pair; equal values
      // get no fill.
      var APlot7 = FILLRGN((DD > DD1), 
        DD, 
        DD1);
      APlot7.SetAttrs("Brush#5000FF00");
      var APlot8 = FILLRGN((DD < DD1), 
        DD, 
        DD1);
      APlot8.SetAttrs("Brush#80008000");
      // Each EMA period matches its ROR lookback, and the weights 1 to 5 sum to 15, so the
      // division gives a weighted mean; if all five smoothed terms were 2, KST = (2+4+6+8+10)/15 =
      // 2.
      var KST = ((((EMA(ROR(CLOSE, 3), 3) * 1) + (EMA(ROR(CLOSE, 6), 6) * 2)) + (EMA(ROR(CLOSE, 9), 9) * 3)) 
                 + ((EMA(ROR(CLOSE, 12), 12) * 4) + (EMA(ROR(CLOSE, 15), 15) * 5))) / 15;
      KST.Name = "KST";
      // Con1 and Con2 split on sign, and Con3 and Con4 on direction against the previous bar. When
      // KST is unchanged, neither Con3 nor Con4 holds, so none of the four Bull/Bear flags is set
      // and no DALDARA=1 bar is drawn.
      var Con1 = (KST >= 0);
      Con1.Name = "Con1";
      var Con2 = (KST < 0);
      Con2.Name = "Con2";
      var Con3 = (KST > REF(KST, 1));
      Con3.Name = "Con3";
      var Con4 = (KST < REF(KST, 1));
      Con4.Name = "Con4";
      // Each flag is a 1/0 series. Con1/Con2 and Con3/Con4 are mutually exclusive pairs, so at
      // most one of the four flags is 1 on any bar.
      var BullRISE = IF((Con1 & Con3), 1, 0);
      BullRISE.Name = "BullRise";
      BullRISE.SetAttrs(" Width2,ColorLime");
      var BullFALL = IF((Con1 & Con4), 1, 0);
      BullFALL.Name = "BullFall";
      BullFALL.SetAttrs(" Width2,ColorGreen");
      var BearFALL = IF((Con2 & Con4), 1, 0);
      BearFALL.Name = "BearFall";
      BearFALL.SetAttrs(" Width2,ColorRed");
      var BearRISE = IF((Con2 & Con3), 1, 0);
      BearRISE.Name = "BearRise";
      BearRISE.SetAttrs(" Width2,ColorDarkRed");
      // Because of >=, an unchanged close counts toward Closeup. Throughout the AA pairs, the
      // Closeup variant uses a white brush and the CloseDN variant is filled with the line color.
      var Closeup = (CLOSE >= REF(CLOSE, 1));
      Closeup.Name = "Closeup";
      var CloseDN = (CLOSE < REF(CLOSE, 1));
      CloseDN.Name = "CloseDn";
      // IF yields STOCK where the condition holds and NaN elsewhere, so each AA series shows only
      // its own bars. Mode 1 maps BullFall to dark green, BullRise to lime, BearFall to dark red
      // and BearRise to red.
      var AA1 = IF((((DALDARA == 1) & (BullFALL == 1)) & Closeup), STOCK, double.NaN);
      AA1.Name = "AA1";
      AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
      var AA2 = IF((((DALDARA == 1) & (BullFALL == 1)) & CloseDN), STOCK, double.NaN);
      AA2.Name = "AA2";
      AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
      var AA3 = IF((((DALDARA == 1) & (BullRISE == 1)) & Closeup), STOCK, double.NaN);
      AA3.Name = "AA3";
      AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
      var AA4 = IF((((DALDARA == 1) & (BullRISE == 1)) & CloseDN), STOCK, double.NaN);
      AA4.Name = "AA4";
      AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
      var AA5 = IF((((DALDARA == 1) & (BearFALL == 1)) & Closeup), STOCK, double.NaN);
      AA5.Name = "AA5";
      AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      var AA6 = IF((((DALDARA == 1) & (BearFALL == 1)) & CloseDN), STOCK, double.NaN);
      AA6.Name = "AA6";
      AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      var AA7 = IF((((DALDARA == 1) & (BearRISE == 1)) & Closeup), STOCK, double.NaN);
      AA7.Name = "AA7";
      AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA8 = IF((((DALDARA == 1) & (BearRISE == 1)) & CloseDN), STOCK, double.NaN);
      AA8.Name = "AA8";
      AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      // Mode 2 places the close against the DD/DD1 pair. A close exactly on PLmn, below PLmx, is
      // gold.
      var AA9 = IF(((DALDARA == 2) & (CLOSE < PLmn) & Closeup), STOCK, double.NaN);
      AA9.Name = "AA9";
      AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA10 = IF(((DALDARA == 2) & (CLOSE < PLmn) & CloseDN), STOCK, double.NaN);
      AA10.Name = "AA10";
      AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA11 = IF(((DALDARA == 2) & (CLOSE >= PLmx) & Closeup), STOCK, double.NaN);
      AA11.Name = "AA11";
      AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA12 = IF(((DALDARA == 2) & (CLOSE >= PLmx) & CloseDN), STOCK, double.NaN);
      AA12.Name = "AA12";
      AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // The middle zone includes a close equal to the lower line and excludes one equal to
      // the upper line.
      var AA13 = IF((((DALDARA == 2) & ((CLOSE >= PLmn) & (CLOSE < PLmx))) & Closeup), STOCK, double.NaN);
      AA13.Name = "AA13";
      AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA14 = IF((((DALDARA == 2) & ((CLOSE >= PLmn) & (CLOSE < PLmx))) & CloseDN), STOCK, double.NaN);
      AA14.Name = "AA14";
      AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // Mode 3 repeats mode 2 against MnTK and MxTK: red below the lower of Tenkan and Kijun, blue
      // at or above the higher, gold between; when Tenkan equals Kijun no close lands in gold.
      var AA15 = IF(((DALDARA == 3) & (CLOSE < MnTK) & Closeup), STOCK, double.NaN);
      AA15.Name = "AA15";
      AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA16 = IF(((DALDARA == 3) & (CLOSE < MnTK) & CloseDN), STOCK, double.NaN);
      AA16.Name = "AA16";
      AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA17 = IF(((DALDARA == 3) & (CLOSE >= MxTK) & Closeup), STOCK, double.NaN);
      AA17.Name = "AA17";
      AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA18 = IF(((DALDARA == 3) & (CLOSE >= MxTK) & CloseDN), STOCK, double.NaN);
      AA18.Name = "AA18";
      AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      var AA19 = IF((((DALDARA == 3) & ((CLOSE >= MnTK) & (CLOSE < MxTK))) & Closeup), STOCK, double.NaN);
      AA19.Name = "AA19";
      AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA20 = IF((((DALDARA == 3) & ((CLOSE >= MnTK) & (CLOSE < MxTK))) & CloseDN), STOCK, double.NaN);
      AA20.Name = "AA20";
      AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
      SETTEXTVISIBLE(AA19, false);
      SETTEXTVISIBLE(AA20, false);
      // Only the series in this array are returned; helpers such as MnTK, PLmx, KST, the Con flags
      // and the Bull/Bear flags feed the conditions but are not part of the package.
      return new FormulaPackage(new[] {MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, APlot1, APlot2, APlot3, APlot4, APlot5, APlot6, DD, DD1, WD, APlot7, APlot8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");
    }
    
    public override string LongName
    {
      get
      {
        // Short display name for the formula.
        return "Bands";
      }
    }
    
    public override string Description
    {
      get
      {
        // Static text; it gives a Price formula keyed on Type1 values 1 to 8 and lists sample
        // three-number combinations.
        return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Op" +
          "en+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Cl" +
          "ose)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25" +
          "/175/25";
      }
    }
  }
}
