/*
 * Overlays three studies on one chart: the same prior-bar lookback band as the EMA overlay, an
 * Ichimoku cloud, and a short pair of delayed typical-price averages with a longer one. Run sets
 * the data provider first. It then builds each group from price series, colours and fills it, and
 * hides its value text. All three groups go back in one package. KIJUNPERIOD drives the Kijun line
 * and also both the window and the forward shift of the cloud.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")] 
  public class HK_Ichimoku_Clouds_w_Donchain_Channel_PL_Dot : FormulaBase
  {		

    /// <summary>
    /// Tenkan and Kijun lookbacks; KIJUNPERIOD also sets the Senkou shift and the doubled SenkouB
    /// window.
    /// </summary>
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    /// <summary>
    /// Zero makes every Chikou value NaN, so the line is hidden; any other value plots it.
    /// </summary>
    public double CHIKOU_PLT;
    public double PER;

    public HK_Ichimoku_Clouds_w_Donchain_Channel_PL_Dot()
    {
      AddParam("TenkanPeriod", "9", "0", "100", "");
      AddParam("KijunPeriod", "26", "0", "200", "");
      AddParam("Chikou_Plt", "0", "0", "1", "");
      AddParam("Per", "60", "0", "100", "");
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      // REF(..., 1) excludes the current bar from the PER-bar band.
      FormulaData hh = HHV(REF(HIGH, 1), PER); hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack"); 
      FormulaData hl = HHV(REF(LOW, 1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");  
      FormulaData lh = LLV(REF(HIGH, 1), PER); lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");  
      FormulaData ll = LLV(REF(LOW, 1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack");
      FormulaData Height = hl - lh; Height.Name = "Height";
      FormulaData DCA2 = lh + Height * 0.5; DCA2.Name = "DCA2"; DCA2.SetAttrs("Width2,ColorBlue");
      FormulaData R1 = FILLRGN(1, hh, hl); R1.SetAttrs("ExtendLR,Brush#40FF0000");
      FormulaData R2 = FILLRGN(1, lh, ll);  R2.SetAttrs("ExtendLR,Brush#4098FB98");

      SETTEXTVISIBLE(hh, false); SETTEXTVISIBLE(ll, false);
      SETTEXTVISIBLE(hl, false); SETTEXTVISIBLE(lh, false); SETTEXTVISIBLE(DCA2, false);

      //Ichimoku cloud part

      FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
      // Midpoint of the highest high and lowest low over KIJUNPERIOD bars, current bar included,
      // e.g. 120 and 100 give 110.
      FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");

      // A negative REF reads the close KIJUNPERIOD bars later, so each bar shows a later close.
      FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
      // A positive REF shows, at bar t, the Tenkan-Kijun average built at bar t minus KIJUNPERIOD.
      FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
      // The window is twice KIJUNPERIOD, 52 bars when it is 26, and it is shifted like SenkouA.
      FormulaData SenkouB = REF((HHV(H, (KIJUNPERIOD * 2)) + LLV(L, (KIJUNPERIOD * 2))) / 2.0,
        KIJUNPERIOD);
      SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

      // Opposite conditions choose one fill colour per bar; equal lines get no fill. Tenkan and
      // Kijun below follow the same pattern.
      FormulaData A2 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); A2.SetAttrs("Brush#350000FF");
      FormulaData A1 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);  A1.SetAttrs("Brush#35FF0000");
      FormulaData T2 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); T2.SetAttrs("Brush#3500FFFF");
      FormulaData T1 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); T1.SetAttrs("Brush#35FF00FF");


      SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false);
      SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

      // Three-bar MA of (H+L+C)/3, delayed one bar; dd1R lags it one more bar, and wd uses 15
      // bars.
      FormulaData dd = REF(MA((H + L + C) / 3.0, 3), 1); dd.Name = "DD"; dd.SetAttrs("Width2,ColorDarkGreen");
      FormulaData dd1R = REF(dd, 1); dd1R.Name = "DD1R"; dd1R.SetAttrs("Width2,ColorDarkGreen");
      FormulaData wd = REF(MA((H + L + C) / 3.0, 15), 1); wd.Name = "WD"; wd.SetAttrs("Width3,ColorRed");
      MAX(dd, dd1R).Name = "PLmx";
      MIN(dd, dd1R).Name = "PLmn";
      SETTEXTVISIBLE(dd, false); SETTEXTVISIBLE(dd1R, false); SETTEXTVISIBLE(wd, false);

      // T3 fills where dd is above its previous value, T4 where it is below it.
      FormulaData T3 = FILLRGN((dd > dd1R), dd, dd1R); T3.SetAttrs("Brush#5000FF00");
      FormulaData T4 = FILLRGN((dd < dd1R), dd, dd1R); T4.SetAttrs("Brush#80008000");

      return new FormulaPackage(new FormulaData[]
      {
          hh, hl, lh, ll, DCA2, R1, R2,
          Tenkan, Kijun, Chikou, SenkouA, SenkouB, A2, A1, T2, T1,
          dd, dd1R, wd, T3, T4
      }, "");
    }

    public override string LongName
    {
      get { return "Clouds"; }
    }

    public override string Description
    {
      get
      {
        return
         "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
      }
    }
  }
}
