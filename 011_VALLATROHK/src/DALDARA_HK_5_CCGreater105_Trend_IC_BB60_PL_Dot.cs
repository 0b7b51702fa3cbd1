/*
 * Builds a chart study from the bar series the data provider supplies. It draws two
 * standard-deviation bands around a lagged typical-price average and Ichimoku-style lines with
 * shaded clouds. It also draws fast and slow lagged averages and eighteen candle series that
 * recolour bars. Run assigns the provider before any series function is called, then reads the
 * public fields. The DALDARA field picks which of three candle-colouring rules is active.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
  [UserCategory("HK")]
  public class DALDARA_HK_5_CCGreater105_Trend_IC_BB60_PL_Dot : FormulaBase {
    public double BBN;
    public double PZ1;
    public double PZ2;
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    public double CHIKOU_PLT;
    public double DALDARA;
    /// <summary>
    /// Each parameter is registered with a default followed by a lower and an upper value. For
    /// example, BBN defaults to 60 within 0 to 100, and Pz1 defaults to 1 within .8 to 3.
    /// </summary>
    public DALDARA_HK_5_CCGreater105_Trend_IC_BB60_PL_Dot() : base() {
      this.AddParam("BBN", "60", "0", "100", "", FormulaParamType.FPT_NUMBER);
      this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.FPT_NUMBER);
      this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.FPT_NUMBER);
      this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_NUMBER);
      this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_NUMBER);
      this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_NUMBER);
      this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.FPT_NUMBER);
    }

    public override FormulaPackage Run(IDataProvider DP) {
      // Every series call below (H, L, C, MA, REF and so on) reads this provider, so this
      // assignment must come first.
      this.DataProvider = DP;
      // The average of (H+L+C)/3 is shifted back one bar. The centre at bar t therefore uses data
      // only up to bar t-1.
      var MID = REF(MA((H + L + C) / 3, BBN), 1);
      MID.Name = "MID";
      MID.SetAttrs("Width3,ColorBlue");

      // The deviation term is not shifted, so the band width reflects the current bar's close.
      // With PZ1=1 and PZ2=2, the outer bands lie twice as far from MID as the inner ones.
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

      var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
      Tenkan.Name = "Tenkan";
      Tenkan.SetAttrs("ColorCyan");
      var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
      Kijun.Name = "Kijun";
      Kijun.SetAttrs("ColorMagenta");
      // With Chikou_Plt 0 the line is all NaN and is not drawn. Otherwise the negative offset
      // reads the close KIJUNPERIOD bars ahead, so the last KIJUNPERIOD bars have no value.
      var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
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
      // The shift runs backward. The value at bar t is the Tenkan/Kijun midpoint from KIJUNPERIOD
      // bars earlier, drawn at t rather than projected forward.
      var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
      SenkouA.Name = "SenkouA";
      SenkouA.SetAttrs("colorBlue");
      // The window is twice KIJUNPERIOD, so it is 52 bars at the default of 26.
      var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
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
      // The paired fills use opposite strict comparisons. On bars where the two lines are equal,
      // neither colour is painted.
      var CB_SA_SB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
      CB_SA_SB.SetAttrs("Brush#300000FF");
      var CR_SA_SB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
      CR_SA_SB.SetAttrs("Brush#30FF0000");
      var CB_F_Tenk_Kij = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
      CB_F_Tenk_Kij.SetAttrs("Brush#3500FFFF");
      var CR_F_Tenk_Kij = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
      CR_F_Tenk_Kij.SetAttrs("Brush#30FF00FF");

      SETTEXTVISIBLE(Tenkan, false);
      SETTEXTVISIBLE(Kijun, false);
      SETTEXTVISIBLE(Chikou, false);
      SETTEXTVISIBLE(SenkouA, false);
      SETTEXTVISIBLE(SenkouB, false);

      // DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one more bar. PLmx and
      // PLmn give the upper and lower edge of the pair.
      var DD = REF(MA((H + L + C) / 3, (3)), 1);
      DD.Name = "DD";
      DD.SetAttrs("Width2,ColorDarkGreen");
      var DD1 = REF(DD, 1);
      DD1.Name = "DD1";
      DD1.SetAttrs("Width2,ColorDarkGreen");
      var WD = REF(MA((H + L + C) / 3, (15)), 1);
      WD.Name = "WD";
      WD.SetAttrs("Width3,ColorDarkRed");
      var PLmx = MAX(DD, DD1);
      PLmx.Name = "PLmx";
      var PLmn = MIN(DD, DD1);
      PLmn.Name = "PLmn";
      SETTEXTVISIBLE(DD, false);
      SETTEXTVISIBLE(DD1, false);
      SETTEXTVISIBLE(WD, false);

      var CPGDG = FILLRGN(DD > DD1, DD, DD1);
      CPGDG.SetAttrs("Brush#5000FF00");
      var RRLP = FILLRGN(DD < DD1, DD, DD1);
      RRLP.SetAttrs("Brush#80008000");
      var Price = (H + L) / 2;
      Price.Name = "Price";
      // The rule counts, over the last 5 bars, how many closes sit below the 105-bar average of
      // Price. Since the count must be greater than 4, all 5 must qualify for -1. All 5 above
      // gives 1, and any mix gives 0. Example: closes below, below, above, below, below give a
      // count of 4, so Sys is 0.
      var Sys = IF((SUM(C < MA(Price, 105), 5) > 4), -1, IF(SUM(C > MA(Price, 105), 5) > 4, 1, 0));
      Sys.Name = "Sys";
      Sys.SetAttrs("Colorstick");
      // An unchanged close counts as up because of >=, so Closeup and CloseDn split every bar that
      // has a previous close.
      var Closeup = CLOSE >= REF(CLOSE, 1);
      Closeup.Name = "Closeup";
      var CloseDn = CLOSE < REF(CLOSE, 1);
      CloseDn.Name = "CloseDn";

      // Each group of six is gated by a single DALDARA value. For any given DALDARA setting, only that
      // group can colour a bar, and the others stay NaN. Red marks the bearish condition, blue the
      // bullish one, and gold the neutral one. A white body marks an up close, and a filled body
      // marks a down close.
      var AA1 = IF(DALDARA == 1 & Sys == -1 & Closeup, STOCK, double.NaN);
      AA1.Name = "AA1";
      AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA2 = IF(DALDARA == 1 & Sys == -1 & CloseDn, STOCK, double.NaN);
      AA2.Name = "AA2";
      AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA3 = IF(DALDARA == 1 & Sys == 1 & Closeup, STOCK, double.NaN);
      AA3.Name = "AA3";
      AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA4 = IF(DALDARA == 1 & Sys == 1 & CloseDn, STOCK, double.NaN);
      AA4.Name = "AA4";
      AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
      var AA5 = IF(DALDARA == 1 & Sys == 0 & Closeup, STOCK, double.NaN);
      AA5.Name = "AA5";
      AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA6 = IF(DALDARA == 1 & Sys == 0 & CloseDn, STOCK, double.NaN);
      AA6.Name = "AA6";
      AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // The three DALDARA 2 ranges cover every close: below PLmn, at or above PLmx, or in between.
      // If DD equals DD1, the middle range is empty. Example: with DD 10.2, DD1 10.0 and close
      // 10.1, the bar is gold.
      var AA7 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
      AA7.Name = "AA7";
      AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA8 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
      AA8.Name = "AA8";
      AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA9 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
      AA9.Name = "AA9";
      AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA10 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
      AA10.Name = "AA10";
      AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      var AA11 = IF(DALDARA == 2 & (CLOSE >= PLmn & CLOSE < PLmx) & Closeup, STOCK, double.NaN);
      AA11.Name = "AA11";
      AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA12 = IF(DALDARA == 2 & (CLOSE >= PLmn & CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
      AA12.Name = "AA12";
      AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // The three ranges here work the same way, using the smaller and larger of Tenkan and Kijun
      // instead of the DD pair.
      var AA13 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
      AA13.Name = "AA13";
      AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA14 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
      AA14.Name = "AA14";
      AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA15 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
      AA15.Name = "AA15";
      AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA16 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
      AA16.Name = "AA16";
      AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      var AA17 = IF(DALDARA == 3 & (CLOSE >= MnTK & CLOSE < MxTK) & Closeup, STOCK, double.NaN);
      AA17.Name = "AA17";
      AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA18 = IF(DALDARA == 3 & (CLOSE >= MnTK & CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
      AA18.Name = "AA18";
      AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // The value labels of every candle series are hidden, so only the coloured bars show.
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

      // Only the series in this array are returned. Sys, PLmx, PLmn, MnTK and MxTK feed the candle
      // conditions but are not in the package themselves.
      return new FormulaPackage(new [] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CB_SA_SB, CR_SA_SB, CB_F_Tenk_Kij, CR_F_Tenk_Kij, DD, DD1, WD, CPGDG, RRLP, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
    }

    /// <summary>
    /// The display name is shorter than the class name.
    /// </summary>
    public override string LongName {
      get { return "Bands"; }
    }

    public override string Description {
      get {
        return "";
      }
    }
  }
}
