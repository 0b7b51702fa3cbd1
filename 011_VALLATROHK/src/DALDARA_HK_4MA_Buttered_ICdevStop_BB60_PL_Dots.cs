/*
 * Draws a price-chart overlay: bands around a one-bar-lagged average of the typical price, seven
 * stepped stop levels whose side follows a ranking score of the close and the Ichimoku lines,
 * short typical-price averages with fills, and price bars coloured by the rule that DALDARA
 * selects. The constructor registers the parameters, and Run does all the work in one pass,
 * building each series from series defined above it. Bar colours come from ten groups of
 * Butterworth-filtered midpoints. Each group scores the order of four fast and four slow filters,
 * and the scores become 0/1 flags that the AA series test together with the close's direction.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
  [JalveVel.Edge.UserCategory("HK")]
  public class DALDARA_HK_4MA_Buttered_ICdevStop_BB60_PL_Dots : FormulaBase { 
    /// <summary>
    /// Run reads these fields as window lengths, band multipliers, a plot switch and the
    /// colour-rule selector. No code in this class assigns them, so their values are set from
    /// outside the class.
    /// </summary>
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    public double CHIKOU_PLT;
    /// <summary>
    /// Window, in bars, for both the typical-price average and the population standard deviation of
    /// the close that build the Bollinger bands.
    /// </summary>
    public double BBN;
    /// <summary>
    /// PZ1 scales the standard deviation for the inner band pair (HL, LL), and PZ2 scales it for
    /// the outer pair (HL2, LL2).
    /// </summary>
    public double PZ1;
    public double PZ2;
    /// <summary>
    /// Run compares this with the exact whole numbers 1 to 14 by double equality, so only those
    /// values select a colouring rule.
    /// </summary>
    public double DALDARA;
  	/// <summary>
  	/// Registers the seven parameters. Each name matches one of the fields above apart from letter
  	/// case. The numeric strings read as a default followed by a lower and an upper limit, and the
  	/// default lies between the two limits in every call.
  	/// </summary>
  	public DALDARA_HK_4MA_Buttered_ICdevStop_BB60_PL_Dots() {
      // The Kijun value does more than set a window: it also sets the shift applied to both Senkou
      // lines, and doubled, it sets the Senkou B window.
      AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
      
     
      AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Double);
      
      
      // Works as an on/off switch. At 0 the Chikou series is NaN on every bar, and any other value
      // lets it take the shifted close.
      AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
     
      // With its limits kept, the band statistics span 20 to 100 bars.
      AddParam("BBN","60","20","100","",FormulaParamType.Double);
      // The ranges for Pz1 (0.8 to 2) and Pz2 (1.8 to 3) overlap, so Pz1 can exceed Pz2. The inner
      // pair then lies outside the outer pair, and nothing below reorders them.
      AddParam("Pz1","1",".8","2","", FormulaParamType.Double);
      AddParam("Pz2","2","1.8","3","", FormulaParamType.Double);
      // DALDARA runs from 1 to 14, and each whole value selects one colouring rule in the AA series.
      AddParam("DALDARA","3","1","14","", FormulaParamType.Double);
      
    
    }
    /// <summary>
    /// Builds and returns every plotted series for the current data. Steps run in dependency order:
    /// bands, Ichimoku lines, ranking score, stop levels, short averages, Butterworth scores, and
    /// then bar colours.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      
      // Stored before any series is formed, since every later expression is built from inherited
      // price members such as H, L, C, OPEN and CLOSE.
      DataProvider = DP; 
	
      //-------------------------------------------Bollinger-----------------------------------------------------------------------------------------------------------------
      FormulaData Fiv = REF(MA((H + L + C) / 3d, BBN), 1d); Fiv.Name="MID"; Fiv.SetAttrs("Width3,ColorBlue");
	  // Fiv (named MID) is the BBN-bar average of (H + L + C) / 3 taken from the previous bar,
	  // while STDP uses the current bar's window of closes. With MID at 100, STDP at 2 and PZ1 at
	  // 1, HL is 102 and LL is 98.
	  FormulaData HL = Fiv + PZ1 * STDP(CLOSE, BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
	  FormulaData LL = Fiv - PZ1 * STDP(CLOSE, BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
	  // The outer pair uses the same construction with PZ2. With the figures above and PZ2 at 2,
	  // HL2 is 104 and LL2 is 96.
	  FormulaData HL2 = Fiv + PZ2 * STDP(CLOSE, BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
	  FormulaData LL2 = Fiv - PZ2 * STDP(CLOSE, BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
      // The five band series are plotted with their value text turned off. The same call is made
      // further down for the stop levels, the short averages and every coloured-bar series.
      SETTEXTVISIBLE(Fiv, false); 
      SETTEXTVISIBLE(HL, false);       
      SETTEXTVISIBLE(LL, false);  
      SETTEXTVISIBLE(HL2, false); 
      SETTEXTVISIBLE(LL2, false);  

      // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD bars. A
      // high of 110 and a low of 90 in the window give 100.
      FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs(@"ColorCyan");
      
      // Kijun uses the same midpoint rule over the longer KIJUNPERIOD window, which is 26 by
      // default.
      FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d; Kijun.Name = "Kijun"; Kijun.SetAttrs(@"ColorMagenta");
      // CHIKOU_PLT is a plain double, so the test is decided once for all bars. When it is
      // non-zero, the series is the close under REF with a negative count of KIJUNPERIOD, the
      // opposite direction to the positive shifts used everywhere else in this method.
      FormulaData Chikou = IF(CHIKOU_PLT == 0d, double.NaN, REF(C, -1d * KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs(@"ColorBlack");
      // SenkouA is the average of Tenkan and Kijun, moved by KIJUNPERIOD bars with REF. With
      // Tenkan at 100 and Kijun at 96, the value is 98 before the shift.
      FormulaData SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs(@"colorBlue");
      // SenkouB is the midpoint of the highest high and the lowest low over twice KIJUNPERIOD (52
      // bars by default), moved by the same KIJUNPERIOD shift as SenkouA.
      FormulaData SenkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs(@"Colorred");
      // MnTK and MxTK bound the Tenkan/Kijun zone that DALDARA 14 compares the close against.
      FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun }); MnTK.Name = "MnTK";
      FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun }); MxTK.Name = "MxTK";
      // The two flags complement each other, and equal Tenkan and Kijun count as BLTK. On a bar
      // where both values are numbers, exactly one flag of the pair is true.
      FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
      FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
      
      // These are the five lines to be ranked: SMA1 is the close, SMA2 is Tenkan, SMA3 is Kijun,
      // SMA4 is SenkouA and SMA5 is SenkouB. Every condition below refers to the lines by these
      // aliases, so changing which line an alias holds changes the meaning of every ranking at
      // once.
      FormulaData SMA1 = CLOSE; SMA1.Name = "SMA1";
      FormulaData SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
      FormulaData SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
      FormulaData SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
      FormulaData SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";

      // Each condition describes one strict order of all five lines, highest first. Relational
      // operators bind tighter than &, so the line reads as four chained comparisons joined
      // together. P10 scores close > Tenkan > Kijun > SenkouA > SenkouB. Any tie fails the strict
      // comparisons, so equal values score 0 in every condition.
      FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10d, 0d); P10.Name = "P10";
      
      // Each Con series names a different full order of the five lines and yields its score only
      // when that exact order holds. Con9A differs from P10 only by swapping the last two lines,
      // SenkouA and SenkouB.
      FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9d, 0d); Con9A.Name="Con9A";
      FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9d, 0d); Con9B.Name="Con9B";
      FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9d, 0d); Con9C.Name="Con9C";
      FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9d, 0d); Con9D.Name="Con9D";
      
      // The four orders in this group all differ, and two different full orders can't hold on the
      // same bar, so P9 is either 0 or 9. The same is true of every P and M group below, because
      // each group lists distinct orders.
      FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";
      
      FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8d, 0d); Con8A.Name="Con8A";
      FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8d, 0d); Con8B.Name="Con8B";
      FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8d, 0d); Con8C.Name="Con8C";
      
      FormulaData P8 = Con8A + Con8B + Con8C; P8.Name = "P8";
      
      FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7d, 0d); Con7A.Name="Con7A";
      FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7d, 0d); Con7B.Name="Con7B";
      // Con7C puts Kijun above the close and still scores 7. The score therefore depends on the
      // whole order, not only on where the close stands.
      FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7d, 0d); Con7C.Name="Con7C";
      FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7d, 0d); Con7D.Name="Con7D";
      FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7d, 0d); Con7E.Name="Con7E";
      FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7d, 0d); Con7F.Name="Con7F";
      
      FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";
      
      FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6d, 0d); Con6A.Name="Con6A";
      FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6d, 0d); Con6B.Name="Con6B";
      FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6d, 0d); Con6C.Name="Con6C";
      FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6d, 0d); Con6D.Name="Con6D";
      FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6d, 0d); Con6E.Name="Con6E";
      FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6d, 0d); Con6F.Name="Con6F";
      FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6d, 0d); Con6G.Name="Con6G";
      
      FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";
                                                                         
      FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5d, 0d); Con5A.Name="Con5A";
      FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5d, 0d); Con5B.Name="Con5B";
      FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5d, 0d); Con5C.Name="Con5C";
      FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5d, 0d); Con5D.Name="Con5D";
      FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5d, 0d); Con5E.Name="Con5E";
      FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5d, 0d); Con5F.Name="Con5F"; 
      
      FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";
                                                                                           
      FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4d, 0d); Con4A.Name="Con4A";
      FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4d, 0d); Con4B.Name="Con4B";
      FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4d, 0d); Con4C.Name="Con4C";
      FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4d, 0d); Con4D.Name="Con4D";
      
      FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";

      FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3d, 0d); Con3A.Name="Con3A";
      FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3d, 0d); Con3B.Name="Con3B";
      FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3d, 0d); Con3C.Name="Con3C";
      FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3d, 0d); Con3D.Name="Con3D";
      FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3d, 0d); Con3E.Name="Con3E";
      FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3d, 0d); Con3F.Name="Con3F";
      FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3d, 0d); Con3G.Name="Con3G";  
      FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3d, 0d); Con3H.Name="Con3H";
      FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3d, 0d); Con3I.Name="Con3I";
      FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3d, 0d); Con3J.Name="Con3J"; 
      
      // P3 is one of the two largest positive groups, with ten orders. Like the others, its score
      // depends only on how the five lines rank against each other, not on how far apart they are.
      FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
      
      FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2d, 0d); Con2A.Name="Con2A";
      FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2d, 0d); Con2B.Name="Con2B";
      FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2d, 0d); Con2C.Name="Con2C";
      FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2d, 0d); Con2D.Name="Con2D";
      FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2d, 0d); Con2E.Name="Con2E";
      FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2d, 0d); Con2F.Name="Con2F";
      
      FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";
      
      // Every order with the close on top appears in exactly one positive group, and no negative
      // condition starts with the close. The one exception is close > SenkouB > SenkouA > Kijun >
      // Tenkan, which appears in no group and scores 0.
      FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1d, 0d); Con1A.Name="Con1A";
      FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1d, 0d); Con1B.Name="Con1B";
      FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1d, 0d); Con1C.Name="Con1C";
      FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1d, 0d); Con1D.Name="Con1D";
      FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1d, 0d); Con1E.Name="Con1E";
      FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1d, 0d); Con1F.Name="Con1F";
      FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1d, 0d); Con1G.Name="Con1G";
      FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1d, 0d); Con1H.Name="Con1H";
      FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1d, 0d); Con1I.Name="Con1I";
      FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1d, 0d); Con1J.Name="Con1J";
      
      
      FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
      
      // The M groups score orders with negative values. ConM10A is the exact reverse of P10, and
      // ConM9D (SenkouA > SenkouB > Kijun > Tenkan > close) is the reverse of Con9A, so reversing
      // an order flips the sign of its score.
      FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1d, 0d); ConM1A.Name="ConM1A";
      FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1d, 0d); ConM1B.Name="ConM1B";
      FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1d, 0d); ConM1C.Name="ConM1C";
      FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1d, 0d); ConM1D.Name="ConM1D";
      FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1d, 0d); ConM1E.Name="ConM1E";
      FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1d, 0d); ConM1F.Name="ConM1F";
      FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1d, 0d); ConM1G.Name="ConM1G";
      FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1d, 0d); ConM1H.Name="ConM1H";
      FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1d, 0d); ConM1I.Name="ConM1I";
      FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1d, 0d); ConM1J.Name="ConM1J";
      
      FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
      
      FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2d, 0d); ConM2A.Name="ConM2A";
      FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2d, 0d); ConM2B.Name="ConM2B";
      FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2d, 0d); ConM2C.Name="ConM2C";
      FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2d, 0d); ConM2D.Name="ConM2D";
      FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2d, 0d); ConM2E.Name="ConM2E";
      FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2d, 0d); ConM2F.Name="ConM2F";
      
      FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";
      
      FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3d, 0d); ConM3A.Name="ConM3A";
      FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3d, 0d); ConM3B.Name="ConM3B";
      FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3d, 0d); ConM3C.Name="ConM3C";
      FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3d, 0d); ConM3D.Name="ConM3D";
      FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3d, 0d); ConM3E.Name="ConM3E";
      FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3d, 0d); ConM3F.Name="ConM3F";
      FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3d, 0d); ConM3G.Name="ConM3G";
      FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3d, 0d); ConM3H.Name="ConM3H";
      FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3d, 0d); ConM3I.Name="ConM3I";
      FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3d, 0d); ConM3J.Name="ConM3J";
      
      FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
      
      FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4d, 0d); ConM4A.Name="ConM4A";
      FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4d, 0d); ConM4B.Name="ConM4B";
      FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4d, 0d); ConM4C.Name="ConM4C";
      FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4d, 0d); ConM4D.Name="ConM4D";
      
      FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
      
      FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5d, 0d); ConM5A.Name="ConM5A";
      FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5d, 0d); ConM5B.Name="ConM5B";
      FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5d, 0d); ConM5C.Name="ConM5C";
      FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5d, 0d); ConM5D.Name="ConM5D";
      FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5d, 0d); ConM5E.Name="ConM5E";
      FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5d, 0d); ConM5F.Name="ConM5F";
     
      FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
      
      FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6d, 0d); ConM6A.Name="ConM6A";
      FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6d, 0d); ConM6B.Name="ConM6B";
      FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6d, 0d); ConM6C.Name="ConM6C";
      FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6d, 0d); ConM6D.Name="ConM6D";
      FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6d, 0d); ConM6E.Name="ConM6E";
      FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6d, 0d); ConM6F.Name="ConM6F";
      FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6d, 0d); ConM6G.Name="ConM6G";
      
      FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
      
      FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7d, 0d); ConM7A.Name="ConM7A";
      FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7d, 0d); ConM7B.Name="ConM7B";
      FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7d, 0d); ConM7C.Name="ConM7C";
      FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7d, 0d); ConM7D.Name="ConM7D";
      FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7d, 0d); ConM7E.Name="ConM7E";
      FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7d, 0d); ConM7F.Name="ConM7F";
      
      FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
      
      // M8 holds the reverses of the three P8 orders: ConM8A reverses Con8C, ConM8B reverses
      // Con8B, and ConM8C reverses Con8A.
      FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8d, 0d); ConM8A.Name="ConM8A";
      FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8d, 0d); ConM8B.Name="ConM8B";
      FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8d, 0d); ConM8C.Name="ConM8C";
      
      FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
      
      // The four M9 orders are the reverses of the four P9 orders: ConM9A of Con9D, ConM9B of
      // Con9B, ConM9C of Con9C and ConM9D of Con9A.
      FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9d, 0d); ConM9A.Name="ConM9A";
      FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9d, 0d); ConM9B.Name="ConM9B";
      FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9d, 0d); ConM9C.Name="ConM9C";
      FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9d, 0d); ConM9D.Name="ConM9D";
      
      FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
      
      FormulaData ConM10A = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10d, 0d);
      
      // M10 holds the single condition ConM10A. Total below adds ConM10A itself in its place.
      FormulaData M10 = ConM10A; M10.Name = "M10";
      
      // Total sums every P and M group. On a bar where the five lines stand in the P10 order, only
      // P10 is non-zero and Total is 10. If any two lines are equal, every condition fails and
      // Total is 0, which the stop levels treat as the long side.
      FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + ConM10A + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
      Total.SetAttrs("Width2,ColorBlack");
      // RT is Total as it stood on the previous bar.
      FormulaData RT = REF(Total, 1d); RT.Name = "RT";
	  RT.SetAttrs("width2,ColorBlue");
      
      // AVTR is the 20-bar average of the two-bar range: the higher of the last two highs minus
      // the lower of the last two lows. If every two-bar range in the window is 4, AVTR is 4.
      FormulaData AVTR = MA(HHV(H, 2d) - LLV(L, 2d), 20d); AVTR.Name = "AVTR";
      // SD is the 20-bar standard deviation of the same two-bar range. It is never negative, which
      // keeps the seven levels below in a fixed order on every bar.
      FormulaData SD = STD(HHV(H, 2d) - LLV(L, 2d), 20d); SD.Name = "SD";
      
      // Long-side levels are the 20-bar highest of the high less AVTR and a multiple of SD, from 3
      // SD below (BLV7) to 3 SD above (BLV1). In a window where H is 105, AVTR is 4 and SD is 1
      // throughout, BLV7 is 98, BLV4 is 101 and BLV1 is 104.
      FormulaData BLV7 = HHV(H - AVTR - 3d * SD, 20d); BLV7.Name = "BLV7";
      // Short-side levels mirror the long side: the 20-bar lowest of the low plus AVTR and a
      // multiple of SD. With L at 95, AVTR at 4 and SD at 1 throughout, BrV7 is 102, BrV4 is 99
      // and BrV1 is 96, so BrV7 is the highest and BrV1 the lowest.
      FormulaData BrV7 = LLV(L + AVTR + 3d * SD, 20d); BrV7.Name = "BrV7";
      FormulaData BLV6 = HHV(H - AVTR - 2d * SD, 20d); BLV6.Name = "BLV6";
      FormulaData BrV6 = LLV(L + AVTR + 2d * SD, 20d); BrV6.Name = "BrV6";
      FormulaData BLV5 = HHV(H - AVTR - SD, 20d); BLV5.Name = "BLV5";
      FormulaData BrV5 = LLV(L + AVTR + SD, 20d); BrV5.Name = "BrV5";
      FormulaData BLV4 = HHV(H - AVTR, 20d); BLV4.Name = "BLV4";
      FormulaData BrV4 = LLV(L + AVTR, 20d); BrV4.Name = "BrV4";
      FormulaData BLV3 = HHV(H - AVTR + SD, 20d); BLV3.Name = "BLV3";
      FormulaData BrV3 = LLV(L + AVTR - SD, 20d); BrV3.Name = "BrV3";
      FormulaData BLV2 = HHV(H - AVTR + 2d * SD, 20d); BLV2.Name = "BLV2";
      FormulaData BrV2 = LLV(L + AVTR - 2d * SD, 20d); BrV2.Name = "BrV2";
      FormulaData BLV1 = HHV(H - AVTR + 3d * SD, 20d); BLV1.Name = "BLV1";
      FormulaData BrV1 = LLV(L + AVTR - 3d * SD, 20d); BrV1.Name = "BrV1";

      // A Total of 0 or more picks the long-side level, and a negative Total picks the short side.
      // All seven lines therefore switch sides together on the bar where Total changes sign. In
      // the examples above, Val7 moves from 98 to 102 when Total falls from 3 to -1.
      FormulaData Val7 = IF(Total >= 0d, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
      FormulaData Val6 = IF(Total >= 0d, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
      FormulaData Val5 = IF(Total >= 0d, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
      FormulaData Val4 = IF(Total >= 0d, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
      FormulaData Val3 = IF(Total >= 0d, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
      FormulaData Val2 = IF(Total >= 0d, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
      FormulaData Val1 = IF(Total >= 0d, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
      
      // The six fills shade each gap between neighbouring levels, from Val1/Val2 out to Val6/Val7.
      // The first argument is the constant 1, so the shading is drawn on every bar rather than
      // under a condition as it is for F1 and F2.
      FormulaData F1G = FILLRGN(1d, Val1, Val2); F1G.SetAttrs("Brush#45FFD700");
      FormulaData F2G = FILLRGN(1d, Val2, Val3); F2G.SetAttrs("Brush#55ADFF2F");
      FormulaData F3G = FILLRGN(1d, Val3, Val4); F3G.SetAttrs("Brush#35008000");
      FormulaData F4G = FILLRGN(1d, Val4, Val5); F4G.SetAttrs("Brush#30FF0000");
      FormulaData F5G = FILLRGN(1d, Val5, Val6); F5G.SetAttrs("Brush#2000FFFF");
      FormulaData F6G = FILLRGN(1d, Val6, Val7); F6G.SetAttrs("Brush#30D3D3D3");
      
      // The seven levels stay in the returned package so their fills have edges, but they show no
      // value text.
      SETTEXTVISIBLE(Val7, false); 
      SETTEXTVISIBLE(Val6, false);       
      SETTEXTVISIBLE(Val5, false);  
      SETTEXTVISIBLE(Val4, false); 
      SETTEXTVISIBLE(Val3, false);  
      SETTEXTVISIBLE(Val2, false); 
      SETTEXTVISIBLE(Val1, false);  
      
      // DD is the 3-bar average of the typical price taken from the previous bar, so the current
      // bar is not used. With typical prices of 99, 100 and 101 on the three bars before the
      // current one, DD is 100.
      FormulaData DD = REF(MA((H + L + C)/3D, 3D), 1D); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
      // DD1R is DD one bar further back, so the pair compares the last two completed 3-bar
      // averages.
      FormulaData DD1R = REF(DD, 1D); DD1R.Name="DD1R"; DD1R.SetAttrs("Width2,ColorDarkGreen");
      // WD is the previous bar's 15-bar average of the typical price, a slower line than DD that
      // is plotted alongside it.
      FormulaData WD = REF(MA((H + L + C)/3D, 15D), 1D); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
      
      // PLmx and PLmn are the higher and lower of DD and DD1R, and they give the band that DALDARA 13
      // tests.
      FormulaData PLmx = MAX(new FormulaData[] { DD, DD1R}); PLmx.Name="PLmx"; 
      FormulaData PLmn = MIN(new FormulaData[] { DD, DD1R}); PLmn.Name="PLmn"; 
      
      SETTEXTVISIBLE(DD, false);       
      SETTEXTVISIBLE(DD1R, false);       
      SETTEXTVISIBLE (WD, false);  
      
      // F1 shades between DD and DD1R while DD is above DD1R, and F2 shades while DD is below. On
      // a bar where the two are equal, neither condition holds and nothing is shaded.
      FormulaData F1 = FILLRGN(DD > DD1R, DD, DD1R); F1.SetAttrs("Brush#5000FF00");
      FormulaData F2 = FILLRGN(DD < DD1R, DD, DD1R); F2.SetAttrs("Brush#80008000");
      
      // A bank of 22 two-pole Butterworth filters runs over the bar midpoint (OPEN + CLOSE) / 2,
      // with periods from 3 to 250. Butt1 has the shortest period and Butt22 the longest. The ten
      // scoring groups below draw all their inputs from this list.
      FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 3d); Butt1.Name = "Butt1";
      FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 5d); Butt2.Name = "Butt2";
      FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 8d); Butt3.Name = "Butt3";
      FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 10d); Butt4.Name = "Butt4";
      FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 12d); Butt5.Name = "Butt5";
      FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 15d); Butt6.Name = "Butt6";
      FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 20d); Butt7.Name = "Butt7";
      FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 25d); Butt8.Name = "Butt8";
      FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 30d); Butt9.Name = "Butt9";
      FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 35d); Butt10.Name = "Butt10";
      FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 40d); Butt11.Name = "Butt11";
      FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 45d); Butt12.Name = "Butt12";
      FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 50d); Butt13.Name = "Butt13";
      FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 60d); Butt14.Name = "Butt14";
      FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 75d); Butt15.Name = "Butt15";
      FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 100d); Butt16.Name = "Butt16";
      FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 125d); Butt17.Name = "Butt17";
      FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 150d); Butt18.Name = "Butt18";
      FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 175d); Butt19.Name = "Butt19";
      FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 200d); Butt20.Name = "Butt20";
      FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 225d); Butt21.Name = "Butt21";
      FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2D, 250d); Butt22.Name = "Butt22";
      
      
      // In the first group, D1 to D4 take periods 3, 5, 8 and 10, and W1 to W4 take 15, 25, 40 and
      // 50. Each later group, B to J, starts one step further along the bank: the fast set steps
      // through Butt1 to Butt13, and the slow set steps through Butt6, Butt8, Butt11, Butt13 and
      // then Butt14 to Butt22.
      FormulaData D1 = Butt1.Clone(); D1.Name="D1";
      FormulaData W1 = Butt6.Clone(); W1.Name="W1";
      FormulaData D2 = Butt2.Clone(); D2.Name="D2";
      FormulaData W2 = Butt8.Clone(); W2.Name="W2";
      FormulaData D3 = Butt3.Clone(); D3.Name="D3";
      FormulaData W3 = Butt11.Clone(); W3.Name="W3";
      FormulaData D4 = Butt4.Clone(); D4.Name="D4";
      FormulaData W4 = Butt13.Clone(); W4.Name="W4";
      // Group B uses fast periods 5, 8, 10 and 12 and slow periods 25, 40, 50 and 60.
      FormulaData BD1 = Butt2.Clone(); BD1.Name="BD1";
      FormulaData BW1 = Butt8.Clone(); BW1.Name="BW1";
      FormulaData BD2 = Butt3.Clone(); BD2.Name="BD2";
      FormulaData BW2 = Butt11.Clone(); BW2.Name="BW2";
      FormulaData BD3 = Butt4.Clone(); BD3.Name="BD3";
      FormulaData BW3 = Butt13.Clone(); BW3.Name="BW3";
      FormulaData BD4 = Butt5.Clone(); BD4.Name="BD4";
      FormulaData BW4 = Butt14.Clone(); BW4.Name="BW4";
      // Group C uses fast periods 8, 10, 12 and 15 and slow periods 40, 50, 60 and 75.
      FormulaData CD1 = Butt3.Clone(); CD1.Name="CD1";
      FormulaData CW1 = Butt11.Clone(); CW1.Name="CW1";
      FormulaData CD2 = Butt4.Clone(); CD2.Name="CD2";
      FormulaData CW2 = Butt13.Clone(); CW2.Name="CW2";
      FormulaData CD3 = Butt5.Clone(); CD3.Name="CD3";
      FormulaData CW3 = Butt14.Clone(); CW3.Name="CW3";
      FormulaData CD4 = Butt6.Clone(); CD4.Name="CD4";
      FormulaData CW4 = Butt15.Clone(); CW4.Name="CW4";
      // DD1 to DD4 and DW1 to DW4 form the fourth Butterworth group, with fast periods 10, 12, 15
      // and 20 and slow periods 50, 60, 75 and 100. They are separate series from DD and DD1R
      // above, despite the similar names.
      FormulaData DD1 = Butt4.Clone(); DD1.Name="DD1";
      FormulaData DW1 = Butt13.Clone(); DW1.Name="DW1";
      FormulaData DD2 = Butt5.Clone(); DD2.Name="DD2";
      FormulaData DW2 = Butt14.Clone(); DW2.Name="DW2";
      FormulaData DD3 = Butt6.Clone(); DD3.Name="DD3";
      FormulaData DW3 = Butt15.Clone(); DW3.Name="DW3";
      FormulaData DD4 = Butt7.Clone(); DD4.Name="DD4";
      FormulaData DW4 = Butt16.Clone(); DW4.Name="DW4";
      FormulaData ED1 = Butt5.Clone(); ED1.Name="ED1";
      FormulaData EW1 = Butt14.Clone(); EW1.Name="EW1";
      FormulaData ED2 = Butt6.Clone(); ED2.Name="ED2";
      FormulaData EW2 = Butt15.Clone(); EW2.Name="EW2";
      FormulaData ED3 = Butt7.Clone(); ED3.Name="ED3";
      FormulaData EW3 = Butt16.Clone(); EW3.Name="EW3";
      FormulaData ED4 = Butt8.Clone(); ED4.Name="ED4";
      FormulaData EW4 = Butt17.Clone(); EW4.Name="EW4";
      FormulaData FD1 = Butt6.Clone(); FD1.Name="FD1";
      FormulaData FW1 = Butt15.Clone(); FW1.Name="FW1";
      FormulaData FD2 = Butt7.Clone(); FD2.Name="FD2";
      FormulaData FW2 = Butt16.Clone(); FW2.Name="FW2";
      FormulaData FD3 = Butt8.Clone(); FD3.Name="FD3";
      FormulaData FW3 = Butt17.Clone(); FW3.Name="FW3";
      FormulaData FD4 = Butt9.Clone(); FD4.Name="FD4";
      FormulaData FW4 = Butt18.Clone(); FW4.Name="FW4";
      FormulaData GD1 = Butt7.Clone(); GD1.Name="GD1";
      FormulaData GW1 = Butt16.Clone(); GW1.Name="GW1";
      FormulaData GD2 = Butt8.Clone(); GD2.Name="GD2";
      FormulaData GW2 = Butt17.Clone(); GW2.Name="GW2";
      FormulaData GD3 = Butt9.Clone(); GD3.Name="GD3";
      FormulaData GW3 = Butt18.Clone(); GW3.Name="GW3";
      FormulaData GD4 = Butt10.Clone(); GD4.Name="GD4";
      FormulaData GW4 = Butt19.Clone(); GW4.Name="GW4";
      FormulaData HD1 = Butt8.Clone(); HD1.Name="HD1";
      FormulaData HW1 = Butt17.Clone(); HW1.Name="HW1";
      FormulaData HD2 = Butt9.Clone(); HD2.Name="HD2";
      FormulaData HW2 = Butt18.Clone(); HW2.Name="HW2";
      FormulaData HD3 = Butt10.Clone(); HD3.Name="HD3";
      FormulaData HW3 = Butt19.Clone(); HW3.Name="HW3";
      FormulaData HD4 = Butt11.Clone(); HD4.Name="HD4";
      FormulaData HW4 = Butt20.Clone(); HW4.Name="HW4";
      FormulaData ID1 = Butt9.Clone(); ID1.Name="ID1";
      FormulaData IW1 = Butt18.Clone(); IW1.Name="IW1";
      FormulaData ID2 = Butt10.Clone(); ID2.Name="ID2";
      FormulaData IW2 = Butt19.Clone(); IW2.Name="IW2";
      FormulaData ID3 = Butt11.Clone(); ID3.Name="ID3";
      FormulaData IW3 = Butt20.Clone(); IW3.Name="IW3";
      FormulaData ID4 = Butt12.Clone(); ID4.Name="ID4";
      FormulaData IW4 = Butt21.Clone(); IW4.Name="IW4";
      // The last group, J, uses fast periods 35, 40, 45 and 50 and slow periods 175, 200, 225 and
      // 250, so it reaches the end of the bank.
      FormulaData JD1 = Butt10.Clone(); JD1.Name="JD1";
      FormulaData JW1 = Butt19.Clone(); JW1.Name="JW1";
      FormulaData JD2 = Butt11.Clone(); JD2.Name="JD2";
      FormulaData JW2 = Butt20.Clone(); JW2.Name="JW2";
      FormulaData JD3 = Butt12.Clone(); JD3.Name="JD3";
      FormulaData JW3 = Butt21.Clone(); JW3.Name="JW3";
      FormulaData JD4 = Butt13.Clone(); JD4.Name="JD4";
      FormulaData JW4 = Butt22.Clone(); JW4.Name="JW4";
      
      // Scores the order of the four fast series: 5 for D1 > D2 > D3 > D4, then 4, 3, 2 or 1 for
      // the listed near-orders. Because & binds tighter than |, each clause between | signs is one
      // full order. A bar where D2 > D1 > D3 > D4 scores 4, while a tie or an unlisted order
      // scores 0.
      FormulaData DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5d, IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4d, IF(D2 > D1 & D1 > D4 & D4 > D3, 3d, IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2d, IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1d, 0d)))));      DCondition1.Name="DCondition1";
      // The negative twin lists exactly the reversed orders of DCondition1 with negated scores, so
      // D4 > D3 > D2 > D1 gives -5. The two tables share no order, so at most one of them is
      // non-zero. The orders D2 > D4 > D1 > D3 and D3 > D1 > D4 > D2 appear in neither table and
      // score 0 in both.
      FormulaData DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5d, IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4d, IF(D3 > D4 & D4 > D1 & D1 > D2, -3d, IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2d, IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1d,0d)))));  DCondition2.Name="DCondition2";
      
      // The slow series use the same table with every score multiplied by ten: 50 down to 10 here,
      // and -10 to -50 in WCondition2. When the two parts are added, the slow part stays in the
      // tens and the fast part stays in the units.
      FormulaData WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50d, IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40d, IF(W2 > W1 & W1 > W4 & W4 > W3, 30d, IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20d, IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10d, 0d)))));        WCondition1.Name="WCondition1";  
      FormulaData WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50d, IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40d, IF(W3 > W4 & W4 > W1 & W1 > W2, -30d, IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20d, IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10d, 0d)))));        WCondition2.Name="WCondition2";
      
      // Groups B to J repeat the same two tables on their own series, so any change to the scoring
      // rule has to be made in all twenty pairs of lines.
      FormulaData BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5d, IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4d, IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3d, IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2d, IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1d, 0d)))));      BDCondition1.Name="BDCondition1";
      FormulaData BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5d, IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4d, IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3d, IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2d, IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1d,0d)))));  BDCondition2.Name="BDCondition2";
      
      FormulaData BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50d, IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40d, IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30d, IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20d, IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10d, 0d)))));        BWCondition1.Name="BWCondition1";  
      FormulaData BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50d, IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40d, IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30d, IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20d, IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10d, 0d)))));        BWCondition2.Name="BWCondition2";
      
      FormulaData CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5d, IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4d, IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3d, IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2d, IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1d, 0d)))));      CDCondition1.Name="CDCondition1";
      FormulaData CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5d, IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4d, IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3d, IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2d, IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1d,0d)))));  CDCondition2.Name="CDCondition2";
      
      FormulaData CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50d, IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40d, IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30d, IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20d, IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10d, 0d)))));        CWCondition1.Name="CWCondition1";  
      FormulaData CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50d, IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40d, IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30d, IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20d, IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10d, 0d)))));        CWCondition2.Name="CWCondition2";
      
      FormulaData DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5d, IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4d, IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3d, IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2d, IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1d, 0d)))));      DDCondition1.Name="DDCondition1";
      FormulaData DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5d, IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4d, IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3d, IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2d, IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1d,0d)))));  DDCondition2.Name="DDCondition2";
      
      FormulaData DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50d, IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40d, IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30d, IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20d, IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10d, 0d)))));        DWCondition1.Name="DWCondition1";  
      FormulaData DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50d, IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40d, IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30d, IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20d, IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10d, 0d)))));        DWCondition2.Name="DWCondition2";
      
      FormulaData EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5d, IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4d, IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3d, IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2d, IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1d, 0d)))));      EDCondition1.Name="EDCondition1";
      FormulaData EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5d, IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4d, IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3d, IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2d, IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1d,0d)))));  EDCondition2.Name="EDCondition2";
      
      FormulaData EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50d, IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40d, IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30d, IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20d, IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10d, 0d)))));        EWCondition1.Name="EWCondition1";  
      FormulaData EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50d, IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40d, IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30d, IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20d, IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10d, 0d)))));        EWCondition2.Name="EWCondition2";
      
      FormulaData FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5d, IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4d, IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3d, IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2d, IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1d, 0d)))));      FDCondition1.Name="FDCondition1";
      FormulaData FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5d, IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4d, IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3d, IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2d, IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1d,0d)))));  FDCondition2.Name="FDCondition2";
      
      FormulaData FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50d, IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40d, IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30d, IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20d, IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10d, 0d)))));        FWCondition1.Name="FWCondition1";  
      FormulaData FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50d, IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40d, IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30d, IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20d, IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10d, 0d)))));        FWCondition2.Name="FWCondition2";
      
      FormulaData GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5d, IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4d, IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3d, IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2d, IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1d, 0d)))));      GDCondition1.Name="GDCondition1";
      FormulaData GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5d, IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4d, IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3d, IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2d, IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1d,0d)))));  GDCondition2.Name="GDCondition2";
      
      FormulaData GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50d, IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40d, IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30d, IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20d, IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10d, 0d)))));        GWCondition1.Name="GWCondition1";  
      FormulaData GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50d, IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40d, IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30d, IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20d, IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10d, 0d)))));        GWCondition2.Name="GWCondition2";
      
      FormulaData HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5d, IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4d, IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3d, IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2d, IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1d, 0d)))));      HDCondition1.Name="HDCondition1";
      FormulaData HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5d, IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4d, IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3d, IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2d, IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1d,0d)))));  HDCondition2.Name="HDCondition2";
      
      FormulaData HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50d, IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40d, IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30d, IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20d, IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10d, 0d)))));        HWCondition1.Name="HWCondition1";  
      FormulaData HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50d, IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40d, IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30d, IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20d, IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10d, 0d)))));        HWCondition2.Name="HWCondition2";
      
      FormulaData IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5d, IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4d, IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3d, IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2d, IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1d, 0d)))));      IDCondition1.Name="IDCondition1";
      FormulaData IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5d, IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4d, IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3d, IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2d, IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1d,0d)))));  IDCondition2.Name="IDCondition2";
      
      FormulaData IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50d, IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40d, IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30d, IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20d, IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10d, 0d)))));        IWCondition1.Name="IWCondition1";  
      FormulaData IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50d, IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40d, IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30d, IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20d, IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10d, 0d)))));        IWCondition2.Name="IWCondition2";
      
      FormulaData JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5d, IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4d, IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3d, IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2d, IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1d, 0d)))));      JDCondition1.Name="JDCondition1";
      FormulaData JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5d, IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4d, IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3d, IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2d, IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1d,0d)))));  JDCondition2.Name="JDCondition2";
      
      FormulaData JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50d, IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40d, IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30d, IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20d, IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10d, 0d)))));        JWCondition1.Name="JWCondition1";  
      FormulaData JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50d, IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40d, IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30d, IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20d, IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10d, 0d)))));        JWCondition2.Name="JWCondition2";
      
      // WT is the slow-part score of the first group alone, ranging from -50 to 50.
      FormulaData WT = WCondition1 + WCondition2; WT.Name = "WT";
      // TT adds the fast part to WT. A slow order of W1 > W2 > W3 > W4 (50) with a fast order of
      // D2 > D1 > D3 > D4 (4) gives WT 50 and TT 54.
      FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2; TT.Name = "TT";
      FormulaData BWT = BWCondition1 + BWCondition2; BWT.Name = "BWT";
      FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2; BTT.Name = "BTT";
      FormulaData CWT = CWCondition1 + CWCondition2; CWT.Name = "CWT";
      FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2; CTT.Name = "CTT";
      FormulaData DWT = DWCondition1 + DWCondition2; DWT.Name = "DWT";
      FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2; DTT.Name = "DTT";
      FormulaData EWT = EWCondition1 + EWCondition2; EWT.Name = "EWT";
      FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2; ETT.Name = "ETT";
      FormulaData FWT = FWCondition1 + FWCondition2; FWT.Name = "FWT";
      FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2; FTT.Name = "FTT";
      FormulaData GWT = GWCondition1 + GWCondition2; GWT.Name = "GWT";
      FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2; GTT.Name = "GTT";
      FormulaData HWT = HWCondition1 + HWCondition2; HWT.Name = "HWT";
      FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2; HTT.Name = "HTT";
      FormulaData IWT = IWCondition1 + IWCondition2; IWT.Name = "IWT";
      FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2; ITT.Name = "ITT";
      FormulaData JWT = JWCondition1 + JWCondition2; JWT.Name = "JWT";
      FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2; JTT.Name = "JTT";
      
      // These are the plain means of the ten groups' combined scores and slow-only scores.
      FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT)/10d; TTTotal.Name = "TTTotal";
      FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT)/10d; WTTotal.Name = "WTTotal";
      
      // These are weighted means with weights 1 to 10, which sum to 55, so the later groups, with
      // longer periods, count more. If every group has a TT of 54, the result is 54.
      FormulaData TTTotalW = (TT + 2d*BTT + 3d*CTT + 4d*DTT + 5d*ETT + 6d*FTT + 7d*GTT + 8d*HTT + 9d*ITT + 10d*JTT)/55d; TTTotalW.Name = "TTTotalW";
      FormulaData WTTotalW = (WT + 2d*BWT + 3d*CWT + 4d*DWT + 5d*EWT + 6d*FWT + 7d*GWT + 8d*HWT + 9d*IWT + 10d*JWT)/55d; WTTotalW.Name = "WTTotalW";
      
      // TT minus WT is exactly DCondition1 + DCondition2, so A1 is 1 when the first group's
      // fast-part score is 0 or more. In the example above, 54 ≥ 50 gives 1. A2 to A10 apply the
      // same test to groups B to J.
      FormulaData A1 = IF(TT >= WT, 1d, 0d); A1.Name = "A1";
      FormulaData A2 = IF(BTT >= BWT, 1d, 0d); A2.Name = "A2";
      FormulaData A3 = IF(CTT >= CWT, 1d, 0d); A3.Name = "A3";
      FormulaData A4 = IF(DTT >= DWT, 1d, 0d); A4.Name = "A4";
      FormulaData A5 = IF(ETT >= EWT, 1d, 0d); A5.Name = "A5";
      FormulaData A6 = IF(FTT >= FWT, 1d, 0d); A6.Name = "A6";
      FormulaData A7 = IF(GTT >= GWT, 1d, 0d); A7.Name = "A7";
      FormulaData A8 = IF(HTT >= HWT, 1d, 0d); A8.Name = "A8";
      FormulaData A9 = IF(ITT >= IWT, 1d, 0d); A9.Name = "A9";
      FormulaData A10 = IF(JTT >= JWT, 1d, 0d); A10.Name = "A10";
      // The mean slow parts cancel in the same way, so A11 is 1 when the ten fast-part scores sum
      // to 0 or more. Dividing both sides by 10 keeps the comparison.
      FormulaData A11 = IF(TTTotal >= WTTotal, 1d, 0d); A11.Name = "A11";
      // A12 applies the same test to the weighted means: it is 1 when the fast-part scores,
      // weighted 1 to 10 by group, sum to 0 or more.
      FormulaData A12 = IF(TTTotalW >= WTTotalW, 1d, 0d); A12.Name = "A12";
      
      // An unchanged close counts as up. When both closes are numbers, exactly one of Closeup and
      // CloseDn holds.
      FormulaData Closeup = CLOSE >= REF(CLOSE, 1d); Closeup.Name="Closeup";
      FormulaData CloseDn = CLOSE < REF(CLOSE, 1d); CloseDn.Name="CloseDn";
      
      // DALDARA picks exactly one colouring rule. 1 uses A12, 2 uses A11, 3–7 use A1–A5, 8–12 use
      // A6–A10, 13 compares the close with the DD band, and 14 compares it with Tenkan/Kijun. A
      // value that matches no branch (for example a fractional DALDARA) leaves every AA series NaN,
      // and no coloured bars are drawn.
      FormulaData AA1 = IF((DALDARA == 1d) & A12 == 0d & Closeup, STOCK, IF((DALDARA == 2d) & A11 == 0d & Closeup, STOCK, double.NaN)); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      // Each AA series is STOCK on bars that meet its condition and NaN elsewhere. == binds
      // tighter than &, so each test reads as the mode check, the flag check and the close
      // direction joined together. AA1 and AA2 share the dark red colour and differ only in fill:
      // white for a rising close and dark red for a falling one.
      FormulaData AA2 = IF((DALDARA == 1d) & A12 == 0d & CloseDn, STOCK, IF((DALDARA == 2d) & A11 == 0d & CloseDn, STOCK, double.NaN)); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      // DALDARA 1 and 2 use green for a non-negative fast score. The other score modes use blue for
      // the same case.
      FormulaData AA3 = IF((DALDARA == 1d) & A12 == 1d & Closeup, STOCK, IF((DALDARA == 2d) & A11 == 1d & Closeup, STOCK, double.NaN)); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
      // With DALDARA at 2 and A11 at 1, a falling close lands in AA4 and a rising one in AA3. In
      // each mode a bar with a numeric close and previous close meets exactly one of the four
      // series for that mode.
      FormulaData AA4 = IF((DALDARA == 1d) & A12 == 1d & CloseDn, STOCK, IF((DALDARA == 2d) & A11 == 1d & CloseDn, STOCK, double.NaN)); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
      
      // For modes 3 to 7, the nested IF tries the modes in turn, and since DALDARA equals at most
      // one of them, only the matching branch can yield STOCK. With DALDARA at 5, for example, a
      // rising bar with A3 at 0 is drawn through this series.
      FormulaData AA5 = IF((DALDARA == 3d) & A1 == 0d & Closeup, STOCK, IF((DALDARA == 4d) & A2 == 0d & Closeup, STOCK, IF((DALDARA == 5d) & A3 == 0d & Closeup, STOCK, IF((DALDARA == 6d) & A4 == 0d & Closeup, STOCK, IF((DALDARA == 7d) & A5 == 0d & Closeup, STOCK, double.NaN))))); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      FormulaData AA6 = IF((DALDARA == 3d) & A1 == 0d & CloseDn, STOCK, IF((DALDARA == 4d) & A2 == 0d & CloseDn, STOCK, IF((DALDARA == 5d) & A3 == 0d & CloseDn, STOCK, IF((DALDARA == 6d) & A4 == 0d & CloseDn, STOCK, IF((DALDARA == 7d) & A5 == 0d & CloseDn, STOCK, double.NaN))))); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      // AA7 and AA8 cover A1 to A5 at 1. With DALDARA at 3 and the first group's fast-part score
      // at 0 or more, a falling close is drawn filled in AA8.
      FormulaData AA7 = IF((DALDARA == 3d) & A1 == 1d & Closeup, STOCK, IF((DALDARA == 4d) & A2 == 1d & Closeup, STOCK, IF((DALDARA == 5d) & A3 == 1d & Closeup, STOCK, IF((DALDARA == 6d) & A4 == 1d & Closeup, STOCK, IF((DALDARA == 7d) & A5 == 1d & Closeup, STOCK, double.NaN))))); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA8 = IF((DALDARA == 3d) & A1 == 1d & CloseDn, STOCK, IF((DALDARA == 4d) & A2 == 1d & CloseDn, STOCK, IF((DALDARA == 5d) & A3 == 1d & CloseDn, STOCK, IF((DALDARA == 6d) & A4 == 1d & CloseDn, STOCK, IF((DALDARA == 7d) & A5 == 1d & CloseDn, STOCK, double.NaN))))); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      
      // Modes 8 to 12 follow the same pattern with A6 to A10, which test Butterworth groups F to
      // J.
      FormulaData AA9 = IF((DALDARA == 8d) & A6 == 0d & Closeup, STOCK, IF((DALDARA == 9d) & A7 == 0d & Closeup, STOCK, IF((DALDARA == 10d) & A8 == 0d & Closeup, STOCK, IF((DALDARA == 11d) & A9 == 0d & Closeup, STOCK, IF((DALDARA == 12d) & A10 == 0d & Closeup, STOCK, double.NaN))))); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      FormulaData AA10 = IF((DALDARA == 8d) & A6 == 0d & CloseDn, STOCK, IF((DALDARA == 9d) & A7 == 0d & CloseDn, STOCK, IF((DALDARA == 10d) & A8 == 0d & CloseDn, STOCK, IF((DALDARA == 11d) & A9 == 0d & CloseDn, STOCK, IF((DALDARA == 12d) & A10 == 0d & CloseDn, STOCK, double.NaN))))); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      FormulaData AA11 = IF((DALDARA == 8d) & A6 == 1d & Closeup, STOCK, IF((DALDARA == 9d) & A7 == 1d & Closeup, STOCK, IF((DALDARA == 10d) & A8 == 1d & Closeup, STOCK, IF((DALDARA == 11d) & A9 == 1d & Closeup, STOCK, IF((DALDARA == 12d) & A10 == 1d & Closeup, STOCK, double.NaN))))); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA12 = IF((DALDARA == 8d) & A6 == 1d & CloseDn, STOCK, IF((DALDARA == 9d) & A7 == 1d & CloseDn, STOCK, IF((DALDARA == 10d) & A8 == 1d & CloseDn, STOCK, IF((DALDARA == 11d) & A9 == 1d & CloseDn, STOCK, IF((DALDARA == 12d) & A10 == 1d & CloseDn, STOCK, double.NaN))))); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      
      // In DALDARA 13, a close below the lower of DD and DD1R is red, a close at or above the higher
      // one is blue, and a close between them (or on PLmn) is gold. A close exactly on PLmn, below
      // PLmx, is gold.
      FormulaData AA13 = IF((DALDARA == 13d) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      // With DD at 100 and DD1R at 102, PLmn is 100 and PLmx is 102. A close of 99 goes to AA13 or
      // AA14, a close of 102 or more goes to AA15 or AA16, and a close from 100 up to just under
      // 102 goes to AA17 or AA18.
      FormulaData AA14 = IF((DALDARA == 13d) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      FormulaData AA15 = IF((DALDARA == 13d) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA16 = IF((DALDARA == 13d) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // The middle band is empty when DD equals DD1R, since no close can be at or above PLmn and
      // below PLmx at once. Every close then falls in the red or blue series.
      FormulaData AA17 = IF((DALDARA == 13d) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA17.Name="AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA18 = IF((DALDARA == 13d) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA18.Name="AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      
      // DALDARA 14 uses the same three-way split against the lower and higher of Tenkan and Kijun. A
      // close exactly on MnTK, below MxTK, is gold.
      FormulaData AA19 = IF((DALDARA == 14d) & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA19.Name="AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      // With Tenkan at 96 and Kijun at 100, a close of 95 is red, a close of 100 or more is blue,
      // and a close from 96 to just under 100 is gold.
      FormulaData AA20 = IF((DALDARA == 14d) & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA20.Name="AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      FormulaData AA21 = IF((DALDARA == 14d) & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA21.Name="AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA22 = IF((DALDARA == 14d) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA22.Name="AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // As in mode 13, equal Tenkan and Kijun leave no room for the gold pair, so every bar is red
      // or blue.
      FormulaData AA23 = IF((DALDARA == 14d) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA23.Name="AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA24 = IF((DALDARA == 14d) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA24.Name="AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      
      // All 24 coloured-bar series hide their value text.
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
      SETTEXTVISIBLE(AA21, false);     
      SETTEXTVISIBLE(AA22, false);     
      SETTEXTVISIBLE(AA23, false);     
      SETTEXTVISIBLE(AA24, false);     
         
      // The package holds, in this order, the band lines, the seven stop levels and their six
      // fills, DD, DD1R and WD with their two fills, and the 24 coloured-bar series. The empty
      // string is the constructor's second argument.
      return new FormulaPackage(new FormulaData[] { Fiv, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, F1G, F2G, F3G, F4G, F5G, F6G, DD, DD1R, WD, F1, F2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24}, "");
    }
    /// <summary>
    /// Display name reported for the indicator.
    /// </summary>
    public override string LongName { get { return "Clouds"; } }
    /// <summary>
    /// Returns fixed descriptive text about the Ichimoku method. No calculation in Run reads it.
    /// </summary>
    public override string Description { get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; } }
  }
}
