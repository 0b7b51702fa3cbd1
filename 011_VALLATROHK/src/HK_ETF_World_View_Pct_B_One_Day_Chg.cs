/*
 * Computes, for each of 33 configurable products, a Bollinger-style %B from the "C" series over N
 * bars with bands P STDP units wide, then takes its change from one bar earlier. It paints the
 * result as 33 stacked horizontal strips, each 2 units tall, between 66 and -2. Each strip is
 * filled with one of four brushes when that change crosses ±0.24 or ±0.4. The constructor
 * registers the parameters P, N and SYM1 to SYM33, which match the public fields that Run reads.
 * Run must assign DataProvider before any FML call. Only the strip boundary lines and the fills
 * are returned; the intermediate band and %B series are not.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    /// <summary>
    /// Indicator for the LANDERA category. For 33 funds it computes the Bollinger %B and its
    /// one-day change, then shades one horizontal strip per fund according to the size and sign of
    /// that change.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_ETF_World_View_Pct_B_One_Day_Chg : FormulaBase
    {
      /// <summary>
      /// Multiplier on STDP that sets how far the upper and lower bands sit from the moving
      /// average. With P = 2 and an STDP of 2.5, each band lies 5 from the middle line. It matches
      /// the parameter registered as "P" in the constructor.
      /// </summary>
      public double P;
      /// <summary>
      /// Window length, in bars, shared by MA and STDP for every product. It is declared as a
      /// double and passed to both calls unchanged. A larger N smooths the middle line and widens
      /// the history each %B depends on.
      /// </summary>
      public double N;
      /// <summary>
      /// SYM1 to SYM33 hold the product symbols that FML fetches. The number also fixes the strip:
      /// SYMk is drawn between heights 2k-4 and 2k-2, so SYM1 is at the bottom (-2 to 0) and SYM33
      /// at the top (62 to 64). Each field starts empty and matches a parameter of the same name
      /// registered in the constructor.
      /// </summary>
      public String SYM1 = "";
      public String SYM2 = "";
      public String SYM3 = "";
      public String SYM4 = "";
      public String SYM5 = "";
      public String SYM6 = "";
      public String SYM7 = "";
      public String SYM8 = "";
      public String SYM9 = "";
      public String SYM10 = "";
      public String SYM11 = "";
      public String SYM12 = "";
      public String SYM13 = "";
      public String SYM14 = "";
      public String SYM15 = "";
      public String SYM16 = "";
      public String SYM17 = "";
      public String SYM18 = "";
      public String SYM19 = "";
      public String SYM20 = "";
      public String SYM21 = "";
      public String SYM22 = "";
      public String SYM23 = "";
      public String SYM24 = "";
      public String SYM25 = "";
      public String SYM26 = "";
      public String SYM27 = "";
      public String SYM28 = "";
      public String SYM29 = "";
      public String SYM30 = "";
      public String SYM31 = "";
      public String SYM32 = "";
      /// <summary>
      /// Last symbol field. It feeds the top strip, between band1 and band2. If a symbol is added
      /// or removed, the strip count in Run (width), the band chain, the track and fill groups, and
      /// the returned array all have to change together.
      /// </summary>
      public String SYM33 = "";

      /// <summary>
      /// Registers the two numeric parameters and the 33 product parameters, each under the same
      /// name as the field Run reads. No series are built here; all computation waits for Run.
      /// </summary>
      public HK_ETF_World_View_Pct_B_One_Day_Chg()
      {
        // Registers P with the value strings 2, 1.8 and 3. The value 2 gives the usual band offset
        // of two STDP units either side of the moving average.
        AddParam("P", "2", "1.8", "3", "",FormulaParamType.Number);
        // Registers N with the value strings 20, 10 and 100. This is the lookback for both MA and
        // STDP in every fund block.
        AddParam("N", "20", "10", "100", "",FormulaParamType.Number);
        // SYM1 is registered with DIA, which is why its series in Run are named DIAC, PBDIA,
        // RORPBDIA and so on. If a different symbol is chosen, the data changes but those names
        // stay the same. It drives the bottom strip.
        AddParam("SYM1", "DIA", "", "", "",FormulaParamType.Product);
        AddParam("SYM2", "EEM", "", "", "",FormulaParamType.Product);
        AddParam("SYM3", "EPP", "", "", "",FormulaParamType.Product);
        AddParam("SYM4", "EWA", "", "", "",FormulaParamType.Product);
        AddParam("SYM5", "EWC", "", "", "",FormulaParamType.Product);
        AddParam("SYM6", "EWD", "", "", "",FormulaParamType.Product);
        AddParam("SYM7", "EWG", "", "", "",FormulaParamType.Product);
        AddParam("SYM8", "EWH", "", "", "",FormulaParamType.Product);
        AddParam("SYM9", "EWJ", "", "", "",FormulaParamType.Product);
        AddParam("SYM10", "EWL", "", "", "",FormulaParamType.Product);
        AddParam("SYM11", "EWM", "", "", "",FormulaParamType.Product);
        AddParam("SYM12", "EWP", "", "", "",FormulaParamType.Product);
        AddParam("SYM13", "EWQ", "", "", "",FormulaParamType.Product);
        AddParam("SYM14", "EWS", "", "", "",FormulaParamType.Product);
        AddParam("SYM15", "EWT", "", "", "",FormulaParamType.Product);
        AddParam("SYM16", "EWU", "", "", "",FormulaParamType.Product);
        AddParam("SYM17", "EWW", "", "", "",FormulaParamType.Product);
        AddParam("SYM18", "EWY", "", "", "",FormulaParamType.Product);
        AddParam("SYM19", "EWZ", "", "", "",FormulaParamType.Product);
        AddParam("SYM20", "EZA", "", "", "",FormulaParamType.Product);
        AddParam("SYM21", "FXI", "", "", "",FormulaParamType.Product);
        // SYM22 is registered with GLD. Its change drives the strip between band12 and band13,
        // that is, heights 40 to 42.
        AddParam("SYM22", "GLD", "", "", "",FormulaParamType.Product);
        AddParam("SYM23", "IFN", "", "", "",FormulaParamType.Product);
        AddParam("SYM24", "IJJ", "", "", "",FormulaParamType.Product);
        AddParam("SYM25", "IJS", "", "", "",FormulaParamType.Product);
        AddParam("SYM26", "ILF", "", "", "",FormulaParamType.Product);
        AddParam("SYM27", "IWC", "", "", "",FormulaParamType.Product);
        AddParam("SYM28", "IWM", "", "", "",FormulaParamType.Product);
        AddParam("SYM29", "QQQ", "", "", "",FormulaParamType.Product);
        AddParam("SYM30", "RWR", "", "", "",FormulaParamType.Product);
        AddParam("SYM31", "SLV", "", "", "",FormulaParamType.Product);
        AddParam("SYM32", "SLVP", "", "", "",FormulaParamType.Product);
        // SYM33 is registered with SPY. Its change series drives the topmost strip, between
        // heights 62 and 64.
        AddParam("SYM33", "SPY", "", "", "",FormulaParamType.Product);
      }
      /// <summary>
      /// Builds the whole indicator in three stages. First it runs the same band and %B pipeline 33
      /// times, once per symbol. Then it derives 34 evenly spaced height levels. Finally, for each
      /// symbol, it builds a pair of boundary lines and four conditional fills between them. Every
      /// FormulaData is a per-bar series, so the comparisons and arithmetic below work bar by bar,
      /// not on single numbers.
      /// </summary>
      public override FormulaPackage Run(IDataProvider DP)
      {
        // FML reads price data through DataProvider, so this assignment has to come before the
        // first FML call below.
        DataProvider = DP;
        
        // Fetches the "C" series of the product named in SYM1. Everything in this block derives
        // from it, and the later IF(DIAC > 0, ...) uses it to choose the order of the bottom
        // strip's lines.
        FormulaData DIAC = FML(SYM1, "C");
        DIAC.Name = "DIAC";
        
        FormulaData MIDDIA = MA(DIAC, N);
        MIDDIA.Name ="MIDDIA";
        
        // Upper band: middle line plus P times the N-bar STDP. With middle 100, STDP 2.5 and P 2,
        // it is 105.
        FormulaData UPPERDIA = MIDDIA+P*STDP(DIAC, N);
        UPPERDIA.Name ="UPPERDIA";
        // Lower band: the same offset below the middle line, 95 in the same example. The gap
        // between the upper and lower bands is 2·P·STDP.
        FormulaData LOWERDIA = MIDDIA-P*STDP(DIAC, N);
        LOWERDIA.Name ="LOWERDIA";
        // %B puts the latest value on a scale where the lower band is 0 and the upper band is 1.
        // With value 103, lower 95 and upper 105, the result is (103-95)/(105-95) = 0.8. Values
        // outside the bands give results below 0 or above 1. When all N values are equal, STDP is
        // 0 and the divisor here is zero.
        FormulaData PBDIA = (DIAC-LOWERDIA)/(UPPERDIA-LOWERDIA);
        PBDIA.Name ="PBDIA";
        // Band width relative to the middle line. In the example it is (105-95)/100 = 0.1.
        FormulaData BWDIA = (UPPERDIA-LOWERDIA)/MIDDIA;
        BWDIA.Name = "BWDIA";
        // Product of %B, relative band width and 100, rounded to two decimals. In the example, 0.8
        // × 0.1 × 100 = 8.00.
        FormulaData PCBWDIA = ROUND(PBDIA*BWDIA*(FormulaData)100, 2);
        PCBWDIA.Name = "PCBWDIA";
        // One-bar change of %B: today's value minus the value one bar earlier from REF. If %B was
        // 0.5 and is now 0.8, the change is 0.3. This series is the one the fill conditions for
        // the bottom strip test.
        FormulaData RORPBDIA= PBDIA-REF(PBDIA, 1); RORPBDIA.Name="RORPBDIA";
        
        // Same pipeline for SYM2. Its change series RORPBEEM drives the strip between band32 and
        // band33 (heights 0 to 2). The names follow the default symbol EEM whatever SYM2 holds.
        FormulaData EEMC = FML(SYM2, "C");
        EEMC.Name = "EEMC";
        
        FormulaData MIDEEM = MA(EEMC, N);
        MIDEEM.Name ="MIDEEM";
        
        FormulaData UPPEREEM = MIDEEM+P*STDP(EEMC, N);
        UPPEREEM.Name ="UPPEREEM";
        FormulaData LOWEREEM = MIDEEM-P*STDP(EEMC, N);
        LOWEREEM.Name ="LOWEREEM";
        FormulaData PBEEM = (EEMC-LOWEREEM)/(UPPEREEM-LOWEREEM);
        PBEEM.Name ="PBEEM";
        FormulaData BWEEM = (UPPEREEM-LOWEREEM)/MIDEEM;
        BWEEM.Name = "BWEEM";
        FormulaData PCBWEEM = ROUND(PBEEM*BWEEM*(FormulaData)100, 2);
        PCBWEEM.Name = "PCBWEEM";
        FormulaData RORPBEEM= PBEEM-REF(PBEEM, 1); RORPBEEM.Name="RORPBEEM";
        
        // Same pipeline for SYM3. RORPBEPP drives the strip between band31 and band32 (heights 2
        // to 4).
        FormulaData EPPC = FML(SYM3, "C");
        EPPC.Name = "EPPC";
        
        FormulaData MIDEPP = MA(EPPC, N);
        MIDEPP.Name ="MIDEPP";
        
        FormulaData UPPEREPP = MIDEPP+P*STDP(EPPC, N);
        UPPEREPP.Name ="UPPEREPP";
        FormulaData LOWEREPP = MIDEPP-P*STDP(EPPC, N);
        LOWEREPP.Name ="LOWEREPP";
        FormulaData PBEPP = (EPPC-LOWEREPP)/(UPPEREPP-LOWEREPP);
        PBEPP.Name ="PBEPP";
        FormulaData BWEPP = (UPPEREPP-LOWEREPP)/MIDEPP;
        BWEPP.Name = "BWEPP";
        FormulaData PCBWEPP = ROUND(PBEPP*BWEPP*(FormulaData)100, 2);
        PCBWEPP.Name = "PCBWEPP";
        FormulaData RORPBEPP= PBEPP-REF(PBEPP, 1); RORPBEPP.Name="RORPBEPP";
        
        // Same pipeline for SYM4. RORPBEWA drives the strip between band30 and band31 (heights 4
        // to 6).
        FormulaData EWAC = FML(SYM4, "C");
        EWAC.Name = "EWAC";
        
        FormulaData MIDEWA = MA(EWAC, N);
        MIDEWA.Name ="MIDEWA";
        
        FormulaData UPPEREWA = MIDEWA+P*STDP(EWAC, N);
        UPPEREWA.Name ="UPPEREWA";
        FormulaData LOWEREWA = MIDEWA-P*STDP(EWAC, N);
        LOWEREWA.Name ="LOWEREWA";
        FormulaData PBEWA = (EWAC-LOWEREWA)/(UPPEREWA-LOWEREWA);
        PBEWA.Name ="PBEWA";
        FormulaData BWEWA = (UPPEREWA-LOWEREWA)/MIDEWA;
        BWEWA.Name = "BWEWA";
        FormulaData PCBWEWA = ROUND(PBEWA*BWEWA*(FormulaData)100, 2);
        PCBWEWA.Name = "PCBWEWA";
        FormulaData RORPBEWA= PBEWA-REF(PBEWA, 1); RORPBEWA.Name="RORPBEWA";
        
        // Same pipeline for SYM5. RORPBEWC drives the strip between band29 and band30 (heights 6
        // to 8).
        FormulaData EWCC = FML(SYM5, "C");
        EWCC.Name = "EWCC";
        
        FormulaData MIDEWC = MA(EWCC, N);
        MIDEWC.Name ="MIDEWC";
        
        FormulaData UPPEREWC = MIDEWC+P*STDP(EWCC, N);
        UPPEREWC.Name ="UPPEREWC";
        FormulaData LOWEREWC = MIDEWC-P*STDP(EWCC, N);
        LOWEREWC.Name ="LOWEREWC";
        FormulaData PBEWC = (EWCC-LOWEREWC)/(UPPEREWC-LOWEREWC);
        PBEWC.Name ="PBEWC";
        FormulaData BWEWC = (UPPEREWC-LOWEREWC)/MIDEWC;
        BWEWC.Name = "BWEWC";
        FormulaData PCBWEWC = ROUND(PBEWC*BWEWC*(FormulaData)100, 2);
        PCBWEWC.Name = "PCBWEWC";
        FormulaData RORPBEWC= PBEWC-REF(PBEWC, 1); RORPBEWC.Name="RORPBEWC";
        
        // Same pipeline for SYM6. RORPBEWD drives the strip between band28 and band29 (heights 8
        // to 10).
        FormulaData EWDC = FML(SYM6, "C");
        EWDC.Name = "EWDC";
        
        FormulaData MIDEWD = MA(EWDC, N);
        MIDEWD.Name ="MIDEWD";
        
        FormulaData UPPEREWD = MIDEWD+P*STDP(EWDC, N);
        UPPEREWD.Name ="UPPEREWD";
        FormulaData LOWEREWD = MIDEWD-P*STDP(EWDC, N);
        LOWEREWD.Name ="LOWEREWD";
        FormulaData PBEWD = (EWDC-LOWEREWD)/(UPPEREWD-LOWEREWD);
        PBEWD.Name ="PBEWD";
        FormulaData BWEWD = (UPPEREWD-LOWEREWD)/MIDEWD;
        BWEWD.Name = "BWEWD";
        FormulaData PCBWEWD = ROUND(PBEWD*BWEWD*(FormulaData)100, 2);
        PCBWEWD.Name = "PCBWEWD";
        FormulaData RORPBEWD= PBEWD-REF(PBEWD, 1); RORPBEWD.Name="RORPBEWD";
        
        // Same pipeline for SYM7. RORPBEWG drives the strip between band27 and band28 (heights 10
        // to 12).
        FormulaData EWGC = FML(SYM7, "C");
        EWGC.Name = "EWGC";
        
        FormulaData MIDEWG = MA(EWGC, N);
        MIDEWG.Name ="MIDEWG";
        
        FormulaData UPPEREWG = MIDEWG+P*STDP(EWGC, N);
        UPPEREWG.Name ="UPPEREWG";
        FormulaData LOWEREWG = MIDEWG-P*STDP(EWGC, N);
        LOWEREWG.Name ="LOWEREWG";
        FormulaData PBEWG = (EWGC-LOWEREWG)/(UPPEREWG-LOWEREWG);
        PBEWG.Name ="PBEWG";
        FormulaData BWEWG = (UPPEREWG-LOWEREWG)/MIDEWG;
        BWEWG.Name = "BWEWG";
        FormulaData PCBWEWG = ROUND(PBEWG*BWEWG*(FormulaData)100, 2);
        PCBWEWG.Name = "PCBWEWG";
        FormulaData RORPBEWG= PBEWG-REF(PBEWG, 1); RORPBEWG.Name="RORPBEWG";
        
        // Same pipeline for SYM8. RORPBEWH drives the strip between band26 and band27 (heights 12
        // to 14).
        FormulaData EWHC = FML(SYM8, "C");
        EWHC.Name = "EWHC";
        
        FormulaData MIDEWH = MA(EWHC, N);
        MIDEWH.Name ="MIDEWH";
        
        FormulaData UPPEREWH = MIDEWH+P*STDP(EWHC, N);
        UPPEREWH.Name ="UPPEREWH";
        FormulaData LOWEREWH = MIDEWH-P*STDP(EWHC, N);
        LOWEREWH.Name ="LOWEREWH";
        FormulaData PBEWH = (EWHC-LOWEREWH)/(UPPEREWH-LOWEREWH);
        PBEWH.Name ="PBEWH";
        FormulaData BWEWH = (UPPEREWH-LOWEREWH)/MIDEWH;
        BWEWH.Name = "BWEWH";
        FormulaData PCBWEWH = ROUND(PBEWH*BWEWH*(FormulaData)100, 2);
        PCBWEWH.Name = "PCBWEWH";
        FormulaData RORPBEWH= PBEWH-REF(PBEWH, 1); RORPBEWH.Name="RORPBEWH";
        
        // Same pipeline for SYM9. RORPBEWJ drives the strip between band25 and band26 (heights 14
        // to 16).
        FormulaData EWJC = FML(SYM9, "C");
        EWJC.Name = "EWJC";
        
        FormulaData MIDEWJ = MA(EWJC, N);
        MIDEWJ.Name ="MIDEWJ";
        
        FormulaData UPPEREWJ = MIDEWJ+P*STDP(EWJC, N);
        UPPEREWJ.Name ="UPPEREWJ";
        FormulaData LOWEREWJ = MIDEWJ-P*STDP(EWJC, N);
        LOWEREWJ.Name ="LOWEREWJ";
        FormulaData PBEWJ = (EWJC-LOWEREWJ)/(UPPEREWJ-LOWEREWJ);
        PBEWJ.Name ="PBEWJ";
        FormulaData BWEWJ = (UPPEREWJ-LOWEREWJ)/MIDEWJ;
        BWEWJ.Name = "BWEWJ";
        FormulaData PCBWEWJ = ROUND(PBEWJ*BWEWJ*(FormulaData)100, 2);
        PCBWEWJ.Name = "PCBWEWJ";
        FormulaData RORPBEWJ= PBEWJ-REF(PBEWJ, 1); RORPBEWJ.Name="RORPBEWJ";
        
        // Same pipeline for SYM10. RORPBEWL drives the strip between band24 and band25 (heights 16
        // to 18).
        FormulaData EWLC = FML(SYM10, "C");
        EWLC.Name = "EWLC";
        
        FormulaData MIDEWL = MA(EWLC, N);
        MIDEWL.Name ="MIDEWL";
        
        FormulaData UPPEREWL = MIDEWL+P*STDP(EWLC, N);
        UPPEREWL.Name ="UPPEREWL";
        FormulaData LOWEREWL = MIDEWL-P*STDP(EWLC, N);
        LOWEREWL.Name ="LOWEREWL";
        FormulaData PBEWL = (EWLC-LOWEREWL)/(UPPEREWL-LOWEREWL);
        PBEWL.Name ="PBEWL";
        FormulaData BWEWL = (UPPEREWL-LOWEREWL)/MIDEWL;
        BWEWL.Name = "BWEWL";
        FormulaData PCBWEWL = ROUND(PBEWL*BWEWL*(FormulaData)100, 2);
        PCBWEWL.Name = "PCBWEWL";
        FormulaData RORPBEWL= PBEWL-REF(PBEWL, 1); RORPBEWL.Name="RORPBEWL";
        
        // Same pipeline for SYM11. RORPBEWM drives the strip between band23 and band24 (heights 18
        // to 20).
        FormulaData EWMC = FML(SYM11, "C");
        EWMC.Name = "EWMC";
        
        FormulaData MIDEWM = MA(EWMC, N);
        MIDEWM.Name ="MIDEWM";
        
        FormulaData UPPEREWM = MIDEWM+P*STDP(EWMC, N);
        UPPEREWM.Name ="UPPEREWM";
        FormulaData LOWEREWM = MIDEWM-P*STDP(EWMC, N);
        LOWEREWM.Name ="LOWEREWM";
        FormulaData PBEWM = (EWMC-LOWEREWM)/(UPPEREWM-LOWEREWM);
        PBEWM.Name ="PBEWM";
        FormulaData BWEWM = (UPPEREWM-LOWEREWM)/MIDEWM;
        BWEWM.Name = "BWEWM";
        FormulaData PCBWEWM = ROUND(PBEWM*BWEWM*(FormulaData)100, 2);
        PCBWEWM.Name = "PCBWEWM";
        FormulaData RORPBEWM= PBEWM-REF(PBEWM, 1); RORPBEWM.Name="RORPBEWM";
        
        // Same pipeline for SYM12. RORPBEWP drives the strip between band22 and band23 (heights 20
        // to 22).
        FormulaData EWPC = FML(SYM12, "C");
        EWPC.Name = "EWPC";
        
        FormulaData MIDEWP = MA(EWPC, N);
        MIDEWP.Name ="MIDEWP";
        
        FormulaData UPPEREWP = MIDEWP+P*STDP(EWPC, N);
        UPPEREWP.Name ="UPPEREWP";
        FormulaData LOWEREWP = MIDEWP-P*STDP(EWPC, N);
        LOWEREWP.Name ="LOWEREWP";
        FormulaData PBEWP = (EWPC-LOWEREWP)/(UPPEREWP-LOWEREWP);
        PBEWP.Name ="PBEWP";
        FormulaData BWEWP = (UPPEREWP-LOWEREWP)/MIDEWP;
        BWEWP.Name = "BWEWP";
        FormulaData PCBWEWP = ROUND(PBEWP*BWEWP*(FormulaData)100, 2);
        PCBWEWP.Name = "PCBWEWP";
        FormulaData RORPBEWP= PBEWP-REF(PBEWP, 1); RORPBEWP.Name="RORPBEWP";
        
        // Same pipeline for SYM13. RORPBEWQ drives the strip between band21 and band22 (heights 22
        // to 24).
        FormulaData EWQC = FML(SYM13, "C");
        EWQC.Name = "EWQC";
        
        FormulaData MIDEWQ = MA(EWQC, N);
        MIDEWQ.Name ="MIDEWQ";
        
        FormulaData UPPEREWQ = MIDEWQ+P*STDP(EWQC, N);
        UPPEREWQ.Name ="UPPEREWQ";
        FormulaData LOWEREWQ = MIDEWQ-P*STDP(EWQC, N);
        LOWEREWQ.Name ="LOWEREWQ";
        FormulaData PBEWQ = (EWQC-LOWEREWQ)/(UPPEREWQ-LOWEREWQ);
        PBEWQ.Name ="PBEWQ";
        FormulaData BWEWQ = (UPPEREWQ-LOWEREWQ)/MIDEWQ;
        BWEWQ.Name = "BWEWQ";
        FormulaData PCBWEWQ = ROUND(PBEWQ*BWEWQ*(FormulaData)100, 2);
        PCBWEWQ.Name = "PCBWEWQ";
        FormulaData RORPBEWQ= PBEWQ-REF(PBEWQ, 1); RORPBEWQ.Name="RORPBEWQ";
        
        // Same pipeline for SYM14. RORPBEWS drives the strip between band20 and band21 (heights 24
        // to 26).
        FormulaData EWSC = FML(SYM14, "C");
        EWSC.Name = "EWSC";
        
        FormulaData MIDEWS = MA(EWSC, N);
        MIDEWS.Name ="MIDEWS";
        
        FormulaData UPPEREWS = MIDEWS+P*STDP(EWSC, N);
        UPPEREWS.Name ="UPPEREWS";
        FormulaData LOWEREWS = MIDEWS-P*STDP(EWSC, N);
        LOWEREWS.Name ="LOWEREWS";
        FormulaData PBEWS = (EWSC-LOWEREWS)/(UPPEREWS-LOWEREWS);
        PBEWS.Name ="PBEWS";
        FormulaData BWEWS = (UPPEREWS-LOWEREWS)/MIDEWS;
        BWEWS.Name = "BWEWS";
        FormulaData PCBWEWS = ROUND(PBEWS*BWEWS*(FormulaData)100, 2);
        PCBWEWS.Name = "PCBWEWS";
        FormulaData RORPBEWS= PBEWS-REF(PBEWS, 1); RORPBEWS.Name="RORPBEWS";
        
        // Same pipeline for SYM15. RORPBEWT drives the strip between band19 and band20 (heights 26
        // to 28).
        FormulaData EWTC = FML(SYM15, "C");
        EWTC.Name = "EWTC";
        
        FormulaData MIDEWT = MA(EWTC, N);
        MIDEWT.Name ="MIDEWT";
        
        FormulaData UPPEREWT = MIDEWT+P*STDP(EWTC, N);
        UPPEREWT.Name ="UPPEREWT";
        FormulaData LOWEREWT = MIDEWT-P*STDP(EWTC, N);
        LOWEREWT.Name ="LOWEREWT";
        FormulaData PBEWT = (EWTC-LOWEREWT)/(UPPEREWT-LOWEREWT);
        PBEWT.Name ="PBEWT";
        FormulaData BWEWT = (UPPEREWT-LOWEREWT)/MIDEWT;
        BWEWT.Name = "BWEWT";
        FormulaData PCBWEWT = ROUND(PBEWT*BWEWT*(FormulaData)100, 2);
        PCBWEWT.Name = "PCBWEWT";
        FormulaData RORPBEWT= PBEWT-REF(PBEWT, 1); RORPBEWT.Name="RORPBEWT";
        
        // Same pipeline for SYM16. RORPBEWU drives the strip between band18 and band19 (heights 28
        // to 30).
        FormulaData EWUC = FML(SYM16, "C");
        EWUC.Name = "EWUC";
        
        FormulaData MIDEWU = MA(EWUC, N);
        MIDEWU.Name ="MIDEWU";
        
        FormulaData UPPEREWU = MIDEWU+P*STDP(EWUC, N);
        UPPEREWU.Name ="UPPEREWU";
        FormulaData LOWEREWU = MIDEWU-P*STDP(EWUC, N);
        LOWEREWU.Name ="LOWEREWU";
        FormulaData PBEWU = (EWUC-LOWEREWU)/(UPPEREWU-LOWEREWU);
        PBEWU.Name ="PBEWU";
        FormulaData BWEWU = (UPPEREWU-LOWEREWU)/MIDEWU;
        BWEWU.Name = "BWEWU";
        FormulaData PCBWEWU = ROUND(PBEWU*BWEWU*(FormulaData)100, 2);
        PCBWEWU.Name = "PCBWEWU";
        FormulaData RORPBEWU= PBEWU-REF(PBEWU, 1); RORPBEWU.Name="RORPBEWU";
        
        // Same pipeline for SYM17. RORPBEWW drives the strip between band17 and band18 (heights 30
        // to 32).
        FormulaData EWWC = FML(SYM17, "C");
        EWWC.Name = "EWWC";
        
        FormulaData MIDEWW = MA(EWWC, N);
        MIDEWW.Name ="MIDEWW";
        
        FormulaData UPPEREWW = MIDEWW+P*STDP(EWWC, N);
        UPPEREWW.Name ="UPPEREWW";
        FormulaData LOWEREWW = MIDEWW-P*STDP(EWWC, N);
        LOWEREWW.Name ="LOWEREWW";
        FormulaData PBEWW = (EWWC-LOWEREWW)/(UPPEREWW-LOWEREWW);
        PBEWW.Name ="PBEWW";
        FormulaData BWEWW = (UPPEREWW-LOWEREWW)/MIDEWW;
        BWEWW.Name = "BWEWW";
        FormulaData PCBWEWW = ROUND(PBEWW*BWEWW*(FormulaData)100, 2);
        PCBWEWW.Name = "PCBWEWW";
        FormulaData RORPBEWW= PBEWW-REF(PBEWW, 1); RORPBEWW.Name="RORPBEWW";
        
        // Same pipeline for SYM18. RORPBEWY drives the strip between band16 and band17 (heights 32
        // to 34).
        FormulaData EWYC = FML(SYM18, "C");
        EWYC.Name = "EWYC";
        
        FormulaData MIDEWY = MA(EWYC, N);
        MIDEWY.Name ="MIDEWY";
        
        FormulaData UPPEREWY = MIDEWY+P*STDP(EWYC, N);
        UPPEREWY.Name ="UPPEREWY";
        FormulaData LOWEREWY = MIDEWY-P*STDP(EWYC, N);
        LOWEREWY.Name ="LOWEREWY";
        FormulaData PBEWY = (EWYC-LOWEREWY)/(UPPEREWY-LOWEREWY);
        PBEWY.Name ="PBEWY";
        FormulaData BWEWY = (UPPEREWY-LOWEREWY)/MIDEWY;
        BWEWY.Name = "BWEWY";
        FormulaData PCBWEWY = ROUND(PBEWY*BWEWY*(FormulaData)100, 2);
        PCBWEWY.Name = "PCBWEWY";
        FormulaData RORPBEWY= PBEWY-REF(PBEWY, 1); RORPBEWY.Name="RORPBEWY";
        
        // Same pipeline for SYM19. RORPBEWZ drives the strip between band15 and band16 (heights 34
        // to 36).
        FormulaData EWZC = FML(SYM19, "C");
        EWZC.Name = "EWZC";
        
        FormulaData MIDEWZ = MA(EWZC, N);
        MIDEWZ.Name ="MIDEWZ";
        
        FormulaData UPPEREWZ = MIDEWZ+P*STDP(EWZC, N);
        UPPEREWZ.Name ="UPPEREWZ";
        FormulaData LOWEREWZ = MIDEWZ-P*STDP(EWZC, N);
        LOWEREWZ.Name ="LOWEREWZ";
        FormulaData PBEWZ = (EWZC-LOWEREWZ)/(UPPEREWZ-LOWEREWZ);
        PBEWZ.Name ="PBEWZ";
        FormulaData BWEWZ = (UPPEREWZ-LOWEREWZ)/MIDEWZ;
        BWEWZ.Name = "BWEWZ";
        FormulaData PCBWEWZ = ROUND(PBEWZ*BWEWZ*(FormulaData)100, 2);
        PCBWEWZ.Name = "PCBWEWZ";
        FormulaData RORPBEWZ= PBEWZ-REF(PBEWZ, 1); RORPBEWZ.Name="RORPBEWZ";
        
        // Same pipeline for SYM20. RORPBEZA drives the strip between band14 and band15 (heights 36
        // to 38).
        FormulaData EZAC = FML(SYM20, "C");
        EZAC.Name = "EZAC";
        
        FormulaData MIDEZA = MA(EZAC, N);
        MIDEZA.Name ="MIDEZA";
        
        FormulaData UPPEREZA = MIDEZA+P*STDP(EZAC, N);
        UPPEREZA.Name ="UPPEREZA";
        FormulaData LOWEREZA = MIDEZA-P*STDP(EZAC, N);
        LOWEREZA.Name ="LOWEREZA";
        FormulaData PBEZA = (EZAC-LOWEREZA)/(UPPEREZA-LOWEREZA);
        PBEZA.Name ="PBEZA";
        FormulaData BWEZA = (UPPEREZA-LOWEREZA)/MIDEZA;
        BWEZA.Name = "BWEZA";
        FormulaData PCBWEZA = ROUND(PBEZA*BWEZA*(FormulaData)100, 2);
        PCBWEZA.Name = "PCBWEZA";
        FormulaData RORPBEZA = PBEZA-REF(PBEZA, 1); RORPBEZA.Name="RORPBEZA";
        
        // Same pipeline for SYM21. RORPBFXI drives the strip between band13 and band14 (heights 38
        // to 40).
        FormulaData FXIC = FML(SYM21, "C");
        FXIC.Name = "FXIC";
        
        FormulaData MIDFXI = MA(FXIC, N);
        MIDFXI.Name ="MIDFXI";
        
        FormulaData UPPERFXI = MIDFXI+P*STDP(FXIC, N);
        UPPERFXI.Name ="UPPERFXI";
        FormulaData LOWERFXI = MIDFXI-P*STDP(FXIC, N);
        LOWERFXI.Name ="LOWERFXI";
        FormulaData PBFXI = (FXIC-LOWERFXI)/(UPPERFXI-LOWERFXI);
        PBFXI.Name ="PBFXI";
        FormulaData BWFXI = (UPPERFXI-LOWERFXI)/MIDFXI;
        BWFXI.Name = "BWFXI";
        FormulaData PCBWFXI = ROUND(PBFXI*BWFXI*(FormulaData)100, 2);
        PCBWFXI.Name = "PCBWFXI";
        FormulaData RORPBFXI = PBFXI-REF(PBFXI, 1); RORPBFXI.Name="RORPBFXI";
        
        // Same pipeline for SYM22. RORPBGLD drives the strip between band12 and band13 (heights 40
        // to 42).
        FormulaData GLDC = FML(SYM22, "C");
        GLDC.Name = "GLDC";
        
        FormulaData MIDGLD = MA(GLDC, N);
        MIDGLD.Name ="MIDGLD";
        
        FormulaData UPPERGLD = MIDGLD+P*STDP(GLDC, N);
        UPPERGLD.Name ="UPPERGLD";
        FormulaData LOWERGLD = MIDGLD-P*STDP(GLDC, N);
        LOWERGLD.Name ="LOWERGLD";
        FormulaData PBGLD = (GLDC-LOWERGLD)/(UPPERGLD-LOWERGLD);
        PBGLD.Name ="PBGLD";
        FormulaData BWGLD = (UPPERGLD-LOWERGLD)/MIDGLD;
        BWGLD.Name = "BWGLD";
        FormulaData PCBWGLD = ROUND(PBGLD*BWGLD*(FormulaData)100, 2);
        PCBWGLD.Name = "PCBWGLD";
        FormulaData RORPBGLD = PBGLD-REF(PBGLD, 1); RORPBGLD.Name="RORPBGLD";
        
        // Same pipeline for SYM23. RORPBIFN drives the strip between band11 and band12 (heights 42
        // to 44).
        FormulaData IFNC = FML(SYM23, "C");
        IFNC.Name = "IFNC";
        
        FormulaData MIDIFN = MA(IFNC, N);
        MIDIFN.Name ="MIDIFN";
        
        FormulaData UPPERIFN = MIDIFN+P*STDP(IFNC, N);
        UPPERIFN.Name ="UPPERIFN";
        FormulaData LOWERIFN = MIDIFN-P*STDP(IFNC, N);
        LOWERIFN.Name ="LOWERIFN";
        FormulaData PBIFN = (IFNC-LOWERIFN)/(UPPERIFN-LOWERIFN);
        PBIFN.Name ="PBIFN";
        FormulaData BWIFN = (UPPERIFN-LOWERIFN)/MIDIFN;
        BWIFN.Name = "BWIFN";
        FormulaData PCBWIFN = ROUND(PBIFN*BWIFN*(FormulaData)100, 2);
        PCBWIFN.Name = "PCBWIFN";
        FormulaData RORPBIFN = PBIFN-REF(PBIFN, 1); RORPBIFN.Name="RORPBIFN";
        
        // Same pipeline for SYM24. RORPBIJJ drives the strip between band10 and band11 (heights 44
        // to 46).
        FormulaData IJJC = FML(SYM24, "C");
        IJJC.Name = "IJJC";
        
        FormulaData MIDIJJ = MA(IJJC, N);
        MIDIJJ.Name ="MIDIJJ";
        
        FormulaData UPPERIJJ = MIDIJJ+P*STDP(IJJC, N);
        UPPERIJJ.Name ="UPPERIJJ";
        FormulaData LOWERIJJ = MIDIJJ-P*STDP(IJJC, N);
        LOWERIJJ.Name ="LOWERIJJ";
        FormulaData PBIJJ = (IJJC-LOWERIJJ)/(UPPERIJJ-LOWERIJJ);
        PBIJJ.Name ="PBIJJ";
        FormulaData BWIJJ = (UPPERIJJ-LOWERIJJ)/MIDIJJ;
        BWIJJ.Name = "BWIJJ";
        FormulaData PCBWIJJ = ROUND(PBIJJ*BWIJJ*(FormulaData)100, 2);
        PCBWIJJ.Name = "PCBWIJJ";
        FormulaData RORPBIJJ = PBIJJ-REF(PBIJJ, 1); RORPBIJJ.Name="RORPBIJJ";
        
        // Same pipeline for SYM25. RORPBIJS drives the strip between band9 and band10 (heights 46
        // to 48).
        FormulaData IJSC = FML(SYM25, "C");
        IJSC.Name = "IJSC";
        
        FormulaData MIDIJS = MA(IJSC, N);
        MIDIJS.Name ="MIDIJS";
        
        FormulaData UPPERIJS = MIDIJS+P*STDP(IJSC, N);
        UPPERIJS.Name ="UPPERIJS";
        FormulaData LOWERIJS = MIDIJS-P*STDP(IJSC, N);
        LOWERIJS.Name ="LOWERIJS";
        FormulaData PBIJS = (IJSC-LOWERIJS)/(UPPERIJS-LOWERIJS);
        PBIJS.Name ="PBIJS";
        FormulaData BWIJS = (UPPERIJS-LOWERIJS)/MIDIJS;
        BWIJS.Name = "BWIJS";
        FormulaData PCBWIJS = ROUND(PBIJS*BWIJS*(FormulaData)100, 2);
        PCBWIJS.Name = "PCBWIJS";
        FormulaData RORPBIJS = PBIJS-REF(PBIJS, 1); RORPBIJS.Name="RORPBIJS";
        
        // Same pipeline for SYM26. RORPBILF drives the strip between band8 and band9 (heights 48
        // to 50).
        FormulaData ILFC = FML(SYM26, "C");
        ILFC.Name = "ILFC";
        
        FormulaData MIDILF = MA(ILFC, N);
        MIDILF.Name ="MIDILF";
        
        FormulaData UPPERILF = MIDILF+P*STDP(ILFC, N);
        UPPERILF.Name ="UPPERILF";
        FormulaData LOWERILF = MIDILF-P*STDP(ILFC, N);
        LOWERILF.Name ="LOWERILF";
        FormulaData PBILF = (ILFC-LOWERILF)/(UPPERILF-LOWERILF);
        PBILF.Name ="PBILF";
        FormulaData BWILF = (UPPERILF-LOWERILF)/MIDILF;
        BWILF.Name = "BWILF";
        FormulaData PCBWILF = ROUND(PBILF*BWILF*(FormulaData)100, 2);
        PCBWILF.Name = "PCBWILF";
        FormulaData RORPBILF = PBILF-REF(PBILF, 1); RORPBILF.Name="RORPBILF";
        
        // Same pipeline for SYM27. RORPBIWC drives the strip between band7 and band8 (heights 50
        // to 52).
        FormulaData IWCC = FML(SYM27, "C");
        IWCC.Name = "IWCC";
        
        FormulaData MIDIWC = MA(IWCC, N);
        MIDIWC.Name ="MIDIWC";
        
        FormulaData UPPERIWC = MIDIWC+P*STDP(IWCC, N);
        UPPERIWC.Name ="UPPERIWC";
        FormulaData LOWERIWC = MIDIWC-P*STDP(IWCC, N);
        LOWERIWC.Name ="LOWERIWC";
        FormulaData PBIWC = (IWCC-LOWERIWC)/(UPPERIWC-LOWERIWC);
        PBIWC.Name ="PBIWC";
        FormulaData BWIWC = (UPPERIWC-LOWERIWC)/MIDIWC;
        BWIWC.Name = "BWIWC";
        FormulaData PCBWIWC = ROUND(PBIWC*BWIWC*(FormulaData)100, 2);
        PCBWIWC.Name = "PCBWIWC";
        FormulaData RORPBIWC = PBIWC-REF(PBIWC, 1); RORPBIWC.Name="RORPBIWC";
        
        // Same pipeline for SYM28. RORPBIWM drives the strip between band6 and band7 (heights 52
        // to 54).
        FormulaData IWMC = FML(SYM28, "C");
        IWMC.Name = "IWMC";
        
        FormulaData MIDIWM = MA(IWMC, N);
        MIDIWM.Name ="MIDIWM";
        
        FormulaData UPPERIWM = MIDIWM+P*STDP(IWMC, N);
        UPPERIWM.Name ="UPPERIWM";
        FormulaData LOWERIWM = MIDIWM-P*STDP(IWMC, N);
        LOWERIWM.Name ="LOWERIWM";
        FormulaData PBIWM = (IWMC-LOWERIWM)/(UPPERIWM-LOWERIWM);
        PBIWM.Name ="PBIWM";
        FormulaData BWIWM = (UPPERIWM-LOWERIWM)/MIDIWM;
        BWIWM.Name = "BWIWM";
        FormulaData PCBWIWM = ROUND(PBIWM*BWIWM*(FormulaData)100, 2);
        PCBWIWM.Name = "PCBWIWM";
        FormulaData RORPBIWM = PBIWM-REF(PBIWM, 1); RORPBIWM.Name="RORPBIWM";
        
        // Same pipeline for SYM29. RORPBQQQ drives the strip between band5 and band6 (heights 54
        // to 56).
        FormulaData QQQC = FML(SYM29, "C");
        QQQC.Name = "QQQC";
        
        FormulaData MIDQQQ = MA(QQQC, N);
        MIDQQQ.Name ="MIDQQQ";
        
        FormulaData UPPERQQQ = MIDQQQ+P*STDP(QQQC, N);
        UPPERQQQ.Name ="UPPERQQQ";
        FormulaData LOWERQQQ = MIDQQQ-P*STDP(QQQC, N);
        LOWERQQQ.Name ="LOWERQQQ";
        FormulaData PBQQQ = (QQQC-LOWERQQQ)/(UPPERQQQ-LOWERQQQ);
        PBQQQ.Name ="PBQQQ";
        FormulaData BWQQQ = (UPPERQQQ-LOWERQQQ)/MIDQQQ;
        BWQQQ.Name = "BWQQQ";
        FormulaData PCBWQQQ = ROUND(PBQQQ*BWQQQ*(FormulaData)100, 2);
        PCBWQQQ.Name = "PCBWQQQ";
        FormulaData RORPBQQQ = PBQQQ-REF(PBQQQ, 1); RORPBQQQ.Name="RORPBQQQ";
        
        // Same pipeline for SYM30. RORPBRWR drives the strip between band4 and band5 (heights 56
        // to 58).
        FormulaData RWRC = FML(SYM30, "C");
        RWRC.Name = "RWRC";
        
        FormulaData MIDRWR = MA(RWRC, N);
        MIDRWR.Name ="MIDRWR";
        
        FormulaData UPPERRWR = MIDRWR+P*STDP(RWRC, N);
        UPPERRWR.Name ="UPPERRWR";
        FormulaData LOWERRWR = MIDRWR-P*STDP(RWRC, N);
        LOWERRWR.Name ="LOWERRWR";
        FormulaData PBRWR = (RWRC-LOWERRWR)/(UPPERRWR-LOWERRWR);
        PBRWR.Name ="PBRWR";
        FormulaData BWRWR = (UPPERRWR-LOWERRWR)/MIDRWR;
        BWRWR.Name = "BWRWR";
        FormulaData PCBWRWR = ROUND(PBRWR*BWRWR*(FormulaData)100, 2);
        PCBWRWR.Name = "PCBWRWR";
        FormulaData RORPBRWR = PBRWR-REF(PBRWR, 1); RORPBRWR.Name="RORPBRWR";
        
        // Same pipeline for SYM31. RORPBSLV drives the strip between band3 and band4 (heights 58
        // to 60).
        FormulaData SLVC = FML(SYM31, "C");
        SLVC.Name = "SLVC";
        
        FormulaData MIDSLV = MA(SLVC, N);
        MIDSLV.Name ="MIDSLV";
        
        FormulaData UPPERSLV = MIDSLV+P*STDP(SLVC, N);
        UPPERSLV.Name ="UPPERSLV";
        FormulaData LOWERSLV = MIDSLV-P*STDP(SLVC, N);
        LOWERSLV.Name ="LOWERSLV";
        FormulaData PBSLV = (SLVC-LOWERSLV)/(UPPERSLV-LOWERSLV);
        PBSLV.Name ="PBSLV";
        FormulaData BWSLV = (UPPERSLV-LOWERSLV)/MIDSLV;
        BWSLV.Name = "BWSLV";
        FormulaData PCBWSLV = ROUND(PBSLV*BWSLV*(FormulaData)100, 2);
        PCBWSLV.Name = "PCBWSLV";
        FormulaData RORPBSLV = PBSLV-REF(PBSLV, 1); RORPBSLV.Name="RORPBSLV";
        
        // Same pipeline for SYM32. RORPBSLVP drives the strip between band2 and band3 (heights 60
        // to 62).
        FormulaData SLVPC = FML(SYM32, "C");
        SLVPC.Name = "SLVPC";
        
        FormulaData MIDSLVP = MA(SLVPC, N);
        MIDSLVP.Name ="MIDSLVP";
        
        FormulaData UPPERSLVP = MIDSLVP+P*STDP(SLVPC, N);
        UPPERSLVP.Name ="UPPERSLVP";
        FormulaData LOWERSLVP = MIDSLVP-P*STDP(SLVPC, N);
        LOWERSLVP.Name ="LOWERSLVP";
        FormulaData PBSLVP = (SLVPC-LOWERSLVP)/(UPPERSLVP-LOWERSLVP);
        PBSLVP.Name ="PBSLVP";
        FormulaData BWSLVP = (UPPERSLVP-LOWERSLVP)/MIDSLVP;
        BWSLVP.Name = "BWSLVP";
        FormulaData PCBWSLVP = ROUND(PBSLVP*BWSLVP*(FormulaData)100, 2);
        PCBWSLVP.Name = "PCBWSLVP";
        FormulaData RORPBSLVP = PBSLVP-REF(PBSLVP, 1); RORPBSLVP.Name="RORPBSLVP";
        
        // Same pipeline for SYM33. RORPBSPY drives the topmost strip, between band1 and band2
        // (heights 62 to 64).
        FormulaData SPYC = FML(SYM33, "C");
        SPYC.Name = "SPYC";
        
        FormulaData MIDSPY = MA(SPYC, N);
        MIDSPY.Name ="MIDSPY";
        
        FormulaData UPPERSPY = MIDSPY+P*STDP(SPYC, N);
        UPPERSPY.Name ="UPPERSPY";
        FormulaData LOWERSPY = MIDSPY-P*STDP(SPYC, N);
        LOWERSPY.Name ="LOWERSPY";
        FormulaData PBSPY = (SPYC-LOWERSPY)/(UPPERSPY-LOWERSPY);
        PBSPY.Name ="PBSPY";
        FormulaData BWSPY = (UPPERSPY-LOWERSPY)/MIDSPY;
        BWSPY.Name = "BWSPY";
        FormulaData PCBWSPY = ROUND(PBSPY*BWSPY*(FormulaData)100, 2);
        PCBWSPY.Name = "PCBWSPY";
        FormulaData RORPBSPY = PBSPY-REF(PBSPY, 1); RORPBSPY.Name="RORPBSPY";
        
        // Number of strips, one per symbol. It is the divisor that sets each strip's height, so it
        // has to equal the number of fund blocks above.
        FormulaData width = (FormulaData)33; width.Name = "width"; 
        // Bottom of the height range the strips are spaced over.
        FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
        // Top of the height range. With lowest 0 it spans 66 units.
        FormulaData highest = (FormulaData)66; highest.Name = "highest";
        
        // Height of one strip: (66 - 0) / 33 = 2.
        FormulaData BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
        // Levels step down from highest by BandWidth each time, so bandj = 66 - 2j: band1 is 64,
        // band2 is 62, and so on. Each level is built from the one before, so the chain has to
        // stay in this order.
        FormulaData band1 = highest - BandWidth; band1.Name = "band1"; 
        FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; 
        FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; 
        FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; 
        FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; 
        FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; 
        FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; 
        FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; 
        FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; 
        FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; 
        FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; 
        FormulaData band12 = band11 - BandWidth; band12.Name = "band12"; 
        FormulaData band13 = band12 - BandWidth; band13.Name = "band13"; 
        FormulaData band14 = band13 - BandWidth; band14.Name = "band14"; 
        FormulaData band15 = band14 - BandWidth; band15.Name = "band15"; 
        FormulaData band16 = band15 - BandWidth; band16.Name = "band16"; 
        FormulaData band17 = band16 - BandWidth; band17.Name = "band17"; 
        FormulaData band18 = band17 - BandWidth; band18.Name = "band18"; 
        FormulaData band19 = band18 - BandWidth; band19.Name = "band19"; 
        FormulaData band20 = band19 - BandWidth; band20.Name = "band20"; 
        FormulaData band21 = band20 - BandWidth; band21.Name = "band21"; 
        FormulaData band22 = band21 - BandWidth; band22.Name = "band22"; 
        FormulaData band23 = band22 - BandWidth; band23.Name = "band23"; 
        FormulaData band24 = band23 - BandWidth; band24.Name = "band24"; 
        FormulaData band25 = band24 - BandWidth; band25.Name = "band25"; 
        FormulaData band26 = band25 - BandWidth; band26.Name = "band26"; 
        FormulaData band27 = band26 - BandWidth; band27.Name = "band27"; 
        FormulaData band28 = band27 - BandWidth; band28.Name = "band28"; 
        FormulaData band29 = band28 - BandWidth; band29.Name = "band29"; 
        FormulaData band30 = band29 - BandWidth; band30.Name = "band30"; 
        FormulaData band31 = band30 - BandWidth; band31.Name = "band31"; 
        FormulaData band32 = band31 - BandWidth; band32.Name = "band32"; 
        FormulaData band33 = band32 - BandWidth; band33.Name = "band33"; 
        // The last level: 66 - 2·34 = -2. Because the chain starts one step below highest, the 33
        // strips fill 64 down to -2 instead of 66 down to 0. So band33 equals lowest and band34
        // sits below it.
        FormulaData band34 = band33 - BandWidth; band34.Name = "band34"; 
        
        // Upper edge of the SPY strip. When SPYC is positive on a bar this line takes band1 (64);
        // otherwise it takes band2 (62). Either way the pair spans the same two levels; the IF
        // only decides which of the two lines sits on top.
        FormulaData track1_AR33 = IF(SPYC > 0, band1, band2); track1_AR33.Name = "track1_AR33"; track1_AR33.SetAttrs("width2,ColorBlack");
        // The partner line, with the opposite choice, so that on every bar one line is at 64 and
        // the other at 62.
        FormulaData track2_AR33 = IF(SPYC > 0, band2, band1); track2_AR33.Name = "track2_AR33"; track2_AR33.SetAttrs("width2,ColorBlack");
        
        // Strongest rise: the strip is filled on bars where the %B change is at least 0.4, for
        // example 0.5 - 0.05 = 0.45.
        FormulaData AR33 = FILLRGN(RORPBSPY >= 0.4, track1_AR33, track2_AR33);
        // Sets the brush for the strong-rise fill. The rising fills share the trailing 0000FF. The
        // stronger one uses the leading 95 and the milder one 45.
        AR33.SetAttrs("ExtendLR,Brush#950000FF");
        // Milder rise: filled when the change is strictly between 0.24 and 0.40. The & combines
        // the two per-bar conditions. A change of exactly 0.24 matches no fill, and 0.4 is already
        // taken by the condition above, so the two rising fills never overlap.
        FormulaData AR33_7 = FILLRGN(RORPBSPY > 0.24 & RORPBSPY < 0.40, track1_AR33, track2_AR33);
        AR33_7.SetAttrs("ExtendLR,Brush#450000FF");
        // Strongest fall: filled when the change is below -0.4. This bound is strict, unlike the
        // >= 0.4 used for rises.
        FormulaData AR33_6 = FILLRGN(RORPBSPY < -0.4, track1_AR33, track2_AR33);
        // The falling fills share the trailing FF0000, with 95 for the strong case and 45 for the
        // mild case.
        AR33_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR33_5 = FILLRGN(RORPBSPY > -0.4 & RORPBSPY <= -0.24, track1_AR33, track2_AR33);
        AR33_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM32 strip uses the same four conditions and brushes as the top strip. Its lines
        // sit at band2 (62) and band3 (60), chosen by whether SLVPC is positive, and the fills
        // test RORPBSLVP.
        FormulaData track1_AR32 = IF(SLVPC > 0, band2, band3); track1_AR32.Name = "track1_AR32"; track1_AR32.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR32 = IF(SLVPC > 0, band3, band2); track2_AR32.Name = "track2_AR32"; track2_AR32.SetAttrs("width2,ColorBlack");
        
        FormulaData AR32 = FILLRGN(RORPBSLVP >= 0.4, track1_AR32, track2_AR32);
        AR32.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR32_7 = FILLRGN(RORPBSLVP > 0.24 & RORPBSLVP < 0.40, track1_AR32, track2_AR32);
        AR32_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR32_6 = FILLRGN(RORPBSLVP < -0.4, track1_AR32, track2_AR32);
        AR32_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR32_5 = FILLRGN(RORPBSLVP > -0.4 & RORPBSLVP <= -0.24, track1_AR32, track2_AR32);
        AR32_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM31 strip: lines at band3 (60) and band4 (58), ordered by SLVC, with fills driven
        // by RORPBSLV.
        FormulaData track1_AR31 = IF(SLVC > 0, band3, band4); track1_AR31.Name = "track1_AR31"; track1_AR31.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR31 = IF(SLVC > 0, band4, band3); track2_AR31.Name = "track2_AR31"; track2_AR31.SetAttrs("width2,ColorBlack");
        
        FormulaData AR31 = FILLRGN(RORPBSLV >= 0.4, track1_AR31, track2_AR31);
        AR31.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR31_7 = FILLRGN(RORPBSLV > 0.24 & RORPBSLV < 0.40, track1_AR31, track2_AR31);
        AR31_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR31_6 = FILLRGN(RORPBSLV < -0.4, track1_AR31, track2_AR31);
        AR31_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR31_5 = FILLRGN(RORPBSLV > -0.4 & RORPBSLV <= -0.24, track1_AR31, track2_AR31);
        AR31_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM30 strip: lines at band4 (58) and band5 (56), ordered by RWRC, with fills driven
        // by RORPBRWR.
        FormulaData track1_AR30 = IF(RWRC > 0, band4, band5); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR30 = IF(RWRC > 0, band5, band4); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
        
        FormulaData AR30 = FILLRGN(RORPBRWR >= 0.4, track1_AR30, track2_AR30);
        AR30.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR30_7 = FILLRGN(RORPBRWR > 0.24 & RORPBRWR < 0.40, track1_AR30, track2_AR30);
        AR30_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR30_6 = FILLRGN(RORPBRWR < -0.4, track1_AR30, track2_AR30);
        AR30_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR30_5 = FILLRGN(RORPBRWR > -0.4 & RORPBRWR <= -0.24, track1_AR30, track2_AR30);
        AR30_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM29 strip: lines at band5 (56) and band6 (54), ordered by QQQC, with fills driven
        // by RORPBQQQ.
        FormulaData track1_AR29 = IF(QQQC > 0, band5, band6); track1_AR29.Name = "track1_AR29"; track1_AR29.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR29 = IF(QQQC > 0, band6, band5); track2_AR29.Name = "track2_AR29"; track2_AR29.SetAttrs("width2,ColorBlack");
        
        FormulaData AR29 = FILLRGN(RORPBQQQ >= 0.4, track1_AR29, track2_AR29);
        AR29.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR29_7 = FILLRGN(RORPBQQQ > 0.24 & RORPBQQQ < 0.40, track1_AR29, track2_AR29);
        AR29_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR29_6 = FILLRGN(RORPBQQQ < -0.4, track1_AR29, track2_AR29);
        AR29_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR29_5 = FILLRGN(RORPBQQQ > -0.4 & RORPBQQQ <= -0.24, track1_AR29, track2_AR29);
        AR29_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM28 strip: lines at band6 (54) and band7 (52), ordered by IWMC, with fills driven
        // by RORPBIWM.
        FormulaData track1_AR28 = IF(IWMC > 0, band6, band7); track1_AR28.Name = "track1_AR28"; track1_AR28.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR28 = IF(IWMC > 0, band7, band6); track2_AR28.Name = "track2_AR28"; track2_AR28.SetAttrs("width2,ColorBlack");
        
        FormulaData AR28 = FILLRGN(RORPBIWM >= 0.4, track1_AR28, track2_AR28);
        AR28.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR28_7 = FILLRGN(RORPBIWM > 0.24 & RORPBIWM < 0.40, track1_AR28, track2_AR28);
        AR28_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR28_6 = FILLRGN(RORPBIWM < -0.4, track1_AR28, track2_AR28);
        AR28_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR28_5 = FILLRGN(RORPBIWM > -0.4 & RORPBIWM <= -0.24, track1_AR28, track2_AR28);
        AR28_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM27 strip: lines at band7 (52) and band8 (50), ordered by IWCC, with fills driven
        // by RORPBIWC.
        FormulaData track1_AR27 = IF(IWCC > 0, band7, band8); track1_AR27.Name = "track1_AR27"; track1_AR27.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR27 = IF(IWCC > 0, band8, band7); track2_AR27.Name = "track2_AR27"; track2_AR27.SetAttrs("width2,ColorBlack");
        
        FormulaData AR27 = FILLRGN(RORPBIWC >= 0.4, track1_AR27, track2_AR27);
        AR27.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR27_7 = FILLRGN(RORPBIWC > 0.24 & RORPBIWC < 0.40, track1_AR27, track2_AR27);
        AR27_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR27_6 = FILLRGN(RORPBIWC < -0.4, track1_AR27, track2_AR27);
        AR27_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR27_5 = FILLRGN(RORPBIWC > -0.4 & RORPBIWC <= -0.24, track1_AR27, track2_AR27);
        AR27_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM26 strip: lines at band8 (50) and band9 (48), ordered by ILFC, with fills driven
        // by RORPBILF.
        FormulaData track1_AR26 = IF(ILFC > 0, band8, band9); track1_AR26.Name = "track1_AR26"; track1_AR26.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR26 = IF(ILFC > 0, band9, band8); track2_AR26.Name = "track2_AR26"; track2_AR26.SetAttrs("width2,ColorBlack");
        
        FormulaData AR26 = FILLRGN(RORPBILF >= 0.4, track1_AR26, track2_AR26);
        AR26.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR26_7 = FILLRGN(RORPBILF > 0.24 & RORPBILF < 0.40, track1_AR26, track2_AR26);
        AR26_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR26_6 = FILLRGN(RORPBILF < -0.4, track1_AR26, track2_AR26);
        AR26_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR26_5 = FILLRGN(RORPBILF > -0.4 & RORPBILF <= -0.24, track1_AR26, track2_AR26);
        AR26_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM25 strip: lines at band9 (48) and band10 (46), ordered by IJSC, with fills driven
        // by RORPBIJS.
        FormulaData track1_AR25 = IF(IJSC > 0, band9, band10); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR25 = IF(IJSC > 0, band10, band9); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
        
        FormulaData AR25 = FILLRGN(RORPBIJS >= 0.4, track1_AR25, track2_AR25);
        AR25.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR25_7 = FILLRGN(RORPBIJS > 0.24 & RORPBIJS < 0.40, track1_AR25, track2_AR25);
        AR25_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR25_6 = FILLRGN(RORPBIJS < -0.4, track1_AR25, track2_AR25);
        AR25_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR25_5 = FILLRGN(RORPBIJS > -0.4 & RORPBIJS <= -0.24, track1_AR25, track2_AR25);
        AR25_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM24 strip: lines at band10 (46) and band11 (44), ordered by IJJC, with fills
        // driven by RORPBIJJ.
        FormulaData track1_AR24 = IF(IJJC > 0, band10, band11); track1_AR24.Name = "track1_AR24"; track1_AR24.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR24 = IF(IJJC > 0, band11, band10); track2_AR24.Name = "track2_AR24"; track2_AR24.SetAttrs("width2,ColorBlack");
        
        FormulaData AR24 = FILLRGN(RORPBIJJ >= 0.4, track1_AR24, track2_AR24);
        AR24.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR24_7 = FILLRGN(RORPBIJJ > 0.24 & RORPBIJJ < 0.40, track1_AR24, track2_AR24);
        AR24_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR24_6 = FILLRGN(RORPBIJJ < -0.4, track1_AR24, track2_AR24);
        AR24_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR24_5 = FILLRGN(RORPBIJJ > -0.4 & RORPBIJJ <= -0.24, track1_AR24, track2_AR24);
        AR24_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM23 strip: lines at band11 (44) and band12 (42), ordered by IFNC, with fills
        // driven by RORPBIFN.
        FormulaData track1_AR23 = IF(IFNC > 0, band11, band12); track1_AR23.Name = "track1_AR23"; track1_AR23.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR23 = IF(IFNC > 0, band12, band11); track2_AR23.Name = "track2_AR23"; track2_AR23.SetAttrs("width2,ColorBlack");
        
        FormulaData AR23 = FILLRGN(RORPBIFN >= 0.4, track1_AR23, track2_AR23);
        AR23.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR23_7 = FILLRGN(RORPBIFN > 0.24 & RORPBIFN < 0.40, track1_AR23, track2_AR23);
        AR23_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR23_6 = FILLRGN(RORPBIFN < -0.4, track1_AR23, track2_AR23);
        AR23_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR23_5 = FILLRGN(RORPBIFN > -0.4 & RORPBIFN <= -0.24, track1_AR23, track2_AR23);
        AR23_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM22 strip: lines at band12 (42) and band13 (40), ordered by GLDC, with fills
        // driven by RORPBGLD.
        FormulaData track1_AR22 = IF(GLDC > 0, band12, band13); track1_AR22.Name = "track1_AR22"; track1_AR22.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR22 = IF(GLDC > 0, band13, band12); track2_AR22.Name = "track2_AR22"; track2_AR22.SetAttrs("width2,ColorBlack");
        
        FormulaData AR22 = FILLRGN(RORPBGLD >= 0.4, track1_AR22, track2_AR22);
        AR22.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR22_7 = FILLRGN(RORPBGLD > 0.24 & RORPBGLD < 0.40, track1_AR22, track2_AR22);
        AR22_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR22_6 = FILLRGN(RORPBGLD < -0.4, track1_AR22, track2_AR22);
        AR22_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR22_5 = FILLRGN(RORPBGLD > -0.4 & RORPBGLD <= -0.24, track1_AR22, track2_AR22);
        AR22_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM21 strip: lines at band13 (40) and band14 (38), ordered by FXIC, with fills
        // driven by RORPBFXI.
        FormulaData track1_AR21 = IF(FXIC > 0, band13, band14); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR21 = IF(FXIC > 0, band14, band13); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("width2,ColorBlack");
        
        FormulaData AR21 = FILLRGN(RORPBFXI >= 0.4, track1_AR21, track2_AR21);
        AR21.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR21_7 = FILLRGN(RORPBFXI > 0.24 & RORPBFXI < 0.40, track1_AR21, track2_AR21);
        AR21_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR21_6 = FILLRGN(RORPBFXI < -0.4, track1_AR21, track2_AR21);
        AR21_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR21_5 = FILLRGN(RORPBFXI > -0.4 & RORPBFXI <= -0.24, track1_AR21, track2_AR21);
        AR21_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM20 strip: lines at band14 (38) and band15 (36), ordered by EZAC, with fills
        // driven by RORPBEZA.
        FormulaData track1_AR20 = IF(EZAC > 0, band14, band15); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR20 = IF(EZAC > 0, band15, band14); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
        
        FormulaData AR20 = FILLRGN(RORPBEZA >= 0.4, track1_AR20, track2_AR20);
        AR20.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR20_7 = FILLRGN(RORPBEZA > 0.24 & RORPBEZA < 0.40, track1_AR20, track2_AR20);
        AR20_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR20_6 = FILLRGN(RORPBEZA < -0.4, track1_AR20, track2_AR20);
        AR20_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR20_5 = FILLRGN(RORPBEZA > -0.4 & RORPBEZA <= -0.24, track1_AR20, track2_AR20);
        AR20_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM19 strip: lines at band15 (36) and band16 (34), ordered by EWZC, with fills
        // driven by RORPBEWZ.
        FormulaData track1_AR19 = IF(EWZC > 0, band15, band16); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR19 = IF(EWZC > 0, band16, band15); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
        
        FormulaData AR19 = FILLRGN(RORPBEWZ >= 0.4, track1_AR19, track2_AR19);
        AR19.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR19_7 = FILLRGN(RORPBEWZ > 0.24 & RORPBEWZ < 0.40, track1_AR19, track2_AR19);
        AR19_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR19_6 = FILLRGN(RORPBEWZ < -0.4, track1_AR19, track2_AR19);
        AR19_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR19_5 = FILLRGN(RORPBEWZ > -0.4 & RORPBEWZ <= -0.24, track1_AR19, track2_AR19);
        AR19_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM18 strip: lines at band16 (34) and band17 (32), ordered by EWYC, with fills
        // driven by RORPBEWY.
        FormulaData track1_AR18 = IF(EWYC > 0, band16, band17); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR18 = IF(EWYC > 0, band17, band16); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
        
        FormulaData AR18 = FILLRGN(RORPBEWY >= 0.4, track1_AR18, track2_AR18);
        AR18.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR18_7 = FILLRGN(RORPBEWY > 0.24 & RORPBEWY < 0.40, track1_AR18, track2_AR18);
        AR18_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR18_6 = FILLRGN(RORPBEWY < -0.4, track1_AR18, track2_AR18);
        AR18_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR18_5 = FILLRGN(RORPBEWY > -0.4 & RORPBEWY <= -0.24, track1_AR18, track2_AR18);
        AR18_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM17 strip: lines at band17 (32) and band18 (30), ordered by EWWC, with fills
        // driven by RORPBEWW.
        FormulaData track1_AR17 = IF(EWWC > 0, band17, band18); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR17 = IF(EWWC > 0, band18, band17); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
        
        FormulaData AR17 = FILLRGN(RORPBEWW >= 0.4, track1_AR17, track2_AR17);
        AR17.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR17_7 = FILLRGN(RORPBEWW > 0.24 & RORPBEWW < 0.40, track1_AR17, track2_AR17);
        AR17_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR17_6 = FILLRGN(RORPBEWW < -0.4, track1_AR17, track2_AR17);
        AR17_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR17_5 = FILLRGN(RORPBEWW > -0.4 & RORPBEWW <= -0.24, track1_AR17, track2_AR17);
        AR17_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM16 strip: lines at band18 (30) and band19 (28), ordered by EWUC, with fills
        // driven by RORPBEWU.
        FormulaData track1_AR16 = IF(EWUC > 0, band18, band19); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR16 = IF(EWUC > 0, band19, band18); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
        
        FormulaData AR16 = FILLRGN(RORPBEWU >= 0.4, track1_AR16, track2_AR16);
        AR16.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR16_7 = FILLRGN(RORPBEWU > 0.24 & RORPBEWU < 0.40, track1_AR16, track2_AR16);
        AR16_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR16_6 = FILLRGN(RORPBEWU < -0.4, track1_AR16, track2_AR16);
        AR16_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR16_5 = FILLRGN(RORPBEWU > -0.4 & RORPBEWU <= -0.24, track1_AR16, track2_AR16);
        AR16_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM15 strip: lines at band19 (28) and band20 (26), ordered by EWTC, with fills
        // driven by RORPBEWT.
        FormulaData track1_AR15 = IF(EWTC > 0, band19, band20); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR15 = IF(EWTC > 0, band20, band19); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
        
        FormulaData AR15 = FILLRGN(RORPBEWT >= 0.4, track1_AR15, track2_AR15);
        AR15.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR15_7 = FILLRGN(RORPBEWT > 0.24 & RORPBEWT < 0.40, track1_AR15, track2_AR15);
        AR15_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR15_6 = FILLRGN(RORPBEWT < -0.4, track1_AR15, track2_AR15);
        AR15_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR15_5 = FILLRGN(RORPBEWT > -0.4 & RORPBEWT <= -0.24, track1_AR15, track2_AR15);
        AR15_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM14 strip: lines at band20 (26) and band21 (24), ordered by EWSC, with fills
        // driven by RORPBEWS.
        FormulaData track1_AR14 = IF(EWSC > 0, band20, band21); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR14 = IF(EWSC > 0, band21, band20); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
        
        FormulaData AR14 = FILLRGN(RORPBEWS >= 0.4, track1_AR14, track2_AR14);
        AR14.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR14_7 = FILLRGN(RORPBEWS > 0.24 & RORPBEWS < 0.40, track1_AR14, track2_AR14);
        AR14_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR14_6 = FILLRGN(RORPBEWS < -0.4, track1_AR14, track2_AR14);
        AR14_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR14_5 = FILLRGN(RORPBEWS > -0.4 & RORPBEWS <= -0.24, track1_AR14, track2_AR14);
        AR14_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM13 strip: lines at band21 (24) and band22 (22), ordered by EWQC, with fills
        // driven by RORPBEWQ.
        FormulaData track1_AR13 = IF(EWQC > 0, band21, band22); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR13 = IF(EWQC > 0, band22, band21); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
        
        FormulaData AR13 = FILLRGN(RORPBEWQ >= 0.4, track1_AR13, track2_AR13);
        AR13.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR13_7 = FILLRGN(RORPBEWQ > 0.24 & RORPBEWQ < 0.40, track1_AR13, track2_AR13);
        AR13_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR13_6 = FILLRGN(RORPBEWQ < -0.4, track1_AR13, track2_AR13);
        AR13_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR13_5 = FILLRGN(RORPBEWQ > -0.4 & RORPBEWQ <= -0.24, track1_AR13, track2_AR13);
        AR13_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM12 strip: lines at band22 (22) and band23 (20), ordered by EWPC, with fills
        // driven by RORPBEWP.
        FormulaData track1_AR12 = IF(EWPC > 0, band22, band23); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR12 = IF(EWPC > 0, band23, band22); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
        
        FormulaData AR12 = FILLRGN(RORPBEWP >= 0.4, track1_AR12, track2_AR12);
        AR12.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR12_7 = FILLRGN(RORPBEWP > 0.24 & RORPBEWP < 0.40, track1_AR12, track2_AR12);
        AR12_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR12_6 = FILLRGN(RORPBEWP < -0.4, track1_AR12, track2_AR12);
        AR12_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR12_5 = FILLRGN(RORPBEWP > -0.4 & RORPBEWP <= -0.24, track1_AR12, track2_AR12);
        AR12_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM11 strip: lines at band23 (20) and band24 (18), ordered by EWMC, with fills
        // driven by RORPBEWM.
        FormulaData track1_AR11 = IF(EWMC > 0, band23, band24); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR11 = IF(EWMC > 0, band24, band23); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
        
        FormulaData AR11 = FILLRGN(RORPBEWM >= 0.4, track1_AR11, track2_AR11);
        AR11.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR11_7 = FILLRGN(RORPBEWM > 0.24 & RORPBEWM < 0.40, track1_AR11, track2_AR11);
        AR11_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR11_6 = FILLRGN(RORPBEWM < -0.4, track1_AR11, track2_AR11);
        AR11_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR11_5 = FILLRGN(RORPBEWM > -0.4 & RORPBEWM <= -0.24, track1_AR11, track2_AR11);
        AR11_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM10 strip: lines at band24 (18) and band25 (16), ordered by EWLC, with fills
        // driven by RORPBEWL.
        FormulaData track1_AR10 = IF(EWLC > 0, band24, band25); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR10 = IF(EWLC > 0, band25, band24); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
        
        FormulaData AR10 = FILLRGN(RORPBEWL >= 0.4, track1_AR10, track2_AR10);
        AR10.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR10_7 = FILLRGN(RORPBEWL > 0.24 & RORPBEWL < 0.40, track1_AR10, track2_AR10);
        AR10_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR10_6 = FILLRGN(RORPBEWL < -0.4, track1_AR10, track2_AR10);
        AR10_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR10_5 = FILLRGN(RORPBEWL > -0.4 & RORPBEWL <= -0.24, track1_AR10, track2_AR10);
        AR10_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM9 strip: lines at band25 (16) and band26 (14), ordered by EWJC, with fills driven
        // by RORPBEWJ.
        FormulaData track1_AR9 = IF(EWJC > 0, band25, band26); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR9 = IF(EWJC > 0, band26, band25); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
        
        FormulaData AR9 = FILLRGN(RORPBEWJ >= 0.4, track1_AR9, track2_AR9);
        AR9.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR9_7 = FILLRGN(RORPBEWJ > 0.24 & RORPBEWJ < 0.40, track1_AR9, track2_AR9);
        AR9_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR9_6 = FILLRGN(RORPBEWJ < -0.4, track1_AR9, track2_AR9);
        AR9_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR9_5 = FILLRGN(RORPBEWJ > -0.4 & RORPBEWJ <= -0.24, track1_AR9, track2_AR9);
        AR9_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM8 strip: lines at band26 (14) and band27 (12), ordered by EWHC, with fills driven
        // by RORPBEWH.
        FormulaData track1_AR8 = IF(EWHC > 0, band26, band27); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR8 = IF(EWHC > 0, band27, band26); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
        
        FormulaData AR8 = FILLRGN(RORPBEWH >= 0.4, track1_AR8, track2_AR8);
        AR8.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR8_7 = FILLRGN(RORPBEWH > 0.24 & RORPBEWH < 0.40, track1_AR8, track2_AR8);
        AR8_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR8_6 = FILLRGN(RORPBEWH < -0.4, track1_AR8, track2_AR8);
        AR8_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR8_5 = FILLRGN(RORPBEWH > -0.4 & RORPBEWH <= -0.24, track1_AR8, track2_AR8);
        AR8_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM7 strip: lines at band27 (12) and band28 (10), ordered by EWGC, with fills driven
        // by RORPBEWG.
        FormulaData track1_AR7 = IF(EWGC > 0, band27, band28); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR7 = IF(EWGC > 0, band28, band27); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
        
        FormulaData AR7 = FILLRGN(RORPBEWG >= 0.4, track1_AR7, track2_AR7);
        AR7.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR7_7 = FILLRGN(RORPBEWG > 0.24 & RORPBEWG < 0.40, track1_AR7, track2_AR7);
        AR7_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR7_6 = FILLRGN(RORPBEWG < -0.4, track1_AR7, track2_AR7);
        AR7_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR7_5 = FILLRGN(RORPBEWG > -0.4 & RORPBEWG <= -0.24, track1_AR7, track2_AR7);
        AR7_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM6 strip: lines at band28 (10) and band29 (8), ordered by EWDC, with fills driven
        // by RORPBEWD.
        FormulaData track1_AR6 = IF(EWDC > 0, band28, band29); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR6 = IF(EWDC > 0, band29, band28); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
        
        FormulaData AR6 = FILLRGN(RORPBEWD >= 0.4, track1_AR6, track2_AR6);
        AR6.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR6_7 = FILLRGN(RORPBEWD > 0.24 & RORPBEWD < 0.40, track1_AR6, track2_AR6);
        AR6_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR6_6 = FILLRGN(RORPBEWD < -0.4, track1_AR6, track2_AR6);
        AR6_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR6_5 = FILLRGN(RORPBEWD > -0.4 & RORPBEWD <= -0.24, track1_AR6, track2_AR6);
        AR6_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM5 strip: lines at band29 (8) and band30 (6), ordered by EWCC, with fills driven
        // by RORPBEWC.
        FormulaData track1_AR5 = IF(EWCC > 0, band29, band30); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR5 = IF(EWCC > 0, band30, band29); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
        
        FormulaData AR5 = FILLRGN(RORPBEWC >= 0.4, track1_AR5, track2_AR5);
        AR5.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR5_7 = FILLRGN(RORPBEWC > 0.24 & RORPBEWC < 0.40, track1_AR5, track2_AR5);
        AR5_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR5_6 = FILLRGN(RORPBEWC < -0.4, track1_AR5, track2_AR5);
        AR5_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR5_5 = FILLRGN(RORPBEWC > -0.4 & RORPBEWC <= -0.24, track1_AR5, track2_AR5);
        AR5_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM4 strip: lines at band30 (6) and band31 (4), ordered by EWAC, with fills driven
        // by RORPBEWA.
        FormulaData track1_AR4 = IF(EWAC > 0, band30, band31); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR4 = IF(EWAC > 0, band31, band30); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
        
        FormulaData AR4 = FILLRGN(RORPBEWA >= 0.4, track1_AR4, track2_AR4);
        AR4.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR4_7 = FILLRGN(RORPBEWA > 0.24 & RORPBEWA < 0.40, track1_AR4, track2_AR4);
        AR4_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR4_6 = FILLRGN(RORPBEWA < -0.4, track1_AR4, track2_AR4);
        AR4_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR4_5 = FILLRGN(RORPBEWA > -0.4 & RORPBEWA <= -0.24, track1_AR4, track2_AR4);
        AR4_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM3 strip: lines at band31 (4) and band32 (2), ordered by EPPC, with fills driven
        // by RORPBEPP.
        FormulaData track1_AR3 = IF(EPPC > 0, band31, band32); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR3 = IF(EPPC > 0, band32, band31); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
        
        FormulaData AR3 = FILLRGN(RORPBEPP >= 0.4, track1_AR3, track2_AR3);
        AR3.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR3_7 = FILLRGN(RORPBEPP > 0.24 & RORPBEPP < 0.40, track1_AR3, track2_AR3);
        AR3_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR3_6 = FILLRGN(RORPBEPP < -0.4, track1_AR3, track2_AR3);
        AR3_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR3_5 = FILLRGN(RORPBEPP > -0.4 & RORPBEPP <= -0.24, track1_AR3, track2_AR3);
        AR3_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM2 strip: lines at band32 (2) and band33 (0), ordered by EEMC, with fills driven
        // by RORPBEEM.
        FormulaData track1_AR2 = IF(EEMC > 0, band32, band33); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR2 = IF(EEMC > 0, band33, band32); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
        
        FormulaData AR2 = FILLRGN(RORPBEEM >= 0.4, track1_AR2, track2_AR2);
        AR2.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR2_7 = FILLRGN(RORPBEEM > 0.24 & RORPBEEM < 0.40, track1_AR2, track2_AR2);
        AR2_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR2_6 = FILLRGN(RORPBEEM < -0.4, track1_AR2, track2_AR2);
        AR2_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR2_5 = FILLRGN(RORPBEEM > -0.4 & RORPBEEM <= -0.24, track1_AR2, track2_AR2);
        AR2_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // The SYM1 strip, the bottom one: lines at band33 (0) and band34 (-2), ordered by DIAC,
        // with fills driven by RORPBDIA. It is the only strip that reaches below lowest.
        FormulaData track1_AR1 = IF(DIAC > 0, band33, band34); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR1 = IF(DIAC > 0, band34, band33); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
        
        FormulaData AR1 = FILLRGN(RORPBDIA >= 0.4, track1_AR1, track2_AR1);
        AR1.SetAttrs("ExtendLR,Brush#950000FF");
        FormulaData AR1_7 = FILLRGN(RORPBDIA > 0.24 & RORPBDIA < 0.40, track1_AR1, track2_AR1);
        AR1_7.SetAttrs("ExtendLR,Brush#450000FF");
        FormulaData AR1_6 = FILLRGN(RORPBDIA < -0.4, track1_AR1, track2_AR1);
        AR1_6.SetAttrs("ExtendLR,Brush#95FF0000");
        FormulaData AR1_5 = FILLRGN(RORPBDIA > -0.4 & RORPBDIA <= -0.24, track1_AR1, track2_AR1);
        AR1_5.SetAttrs("ExtendLR,Brush#45FF0000");
        
        // Turns off text display for all 66 boundary series, one pair per strip, in strip order
        // from SYM1 up to SYM33. Any strip that is added or removed needs its own pair of calls
        // here.
        SETTEXTVISIBLE(track1_AR1, false);
        SETTEXTVISIBLE(track2_AR1, false);
        SETTEXTVISIBLE(track1_AR2, false);
        SETTEXTVISIBLE(track2_AR2, false);
        SETTEXTVISIBLE(track1_AR3, false);
        SETTEXTVISIBLE(track2_AR3, false);
        SETTEXTVISIBLE(track1_AR4, false);
        SETTEXTVISIBLE(track2_AR4, false);
        SETTEXTVISIBLE(track1_AR5, false);
        SETTEXTVISIBLE(track2_AR5, false);
        SETTEXTVISIBLE(track1_AR6, false);
        SETTEXTVISIBLE(track2_AR6, false);
        SETTEXTVISIBLE(track1_AR7, false);
        SETTEXTVISIBLE(track2_AR7, false);
        SETTEXTVISIBLE(track1_AR8, false);
        SETTEXTVISIBLE(track2_AR8, false);
        SETTEXTVISIBLE(track1_AR9, false);
        SETTEXTVISIBLE(track2_AR9, false);
        SETTEXTVISIBLE(track1_AR10, false);
        SETTEXTVISIBLE(track2_AR10, false);
        SETTEXTVISIBLE(track1_AR11, false);
        SETTEXTVISIBLE(track2_AR11, false);
        SETTEXTVISIBLE(track1_AR12, false);
        SETTEXTVISIBLE(track2_AR12, false);
        SETTEXTVISIBLE(track1_AR13, false);
        SETTEXTVISIBLE(track2_AR13, false);
        SETTEXTVISIBLE(track1_AR14, false);
        SETTEXTVISIBLE(track2_AR14, false);
        SETTEXTVISIBLE(track1_AR15, false);
        SETTEXTVISIBLE(track2_AR15, false);
        SETTEXTVISIBLE(track1_AR16, false);
        SETTEXTVISIBLE(track2_AR16, false);
        SETTEXTVISIBLE(track1_AR17, false);
        SETTEXTVISIBLE(track2_AR17, false);
        SETTEXTVISIBLE(track1_AR18, false);
        SETTEXTVISIBLE(track2_AR18, false);
        SETTEXTVISIBLE(track1_AR19, false);
        SETTEXTVISIBLE(track2_AR19, false);
        SETTEXTVISIBLE(track1_AR20, false);
        SETTEXTVISIBLE(track2_AR20, false);
        SETTEXTVISIBLE(track1_AR21, false);
        SETTEXTVISIBLE(track2_AR21, false);
        SETTEXTVISIBLE(track1_AR22, false);
        SETTEXTVISIBLE(track2_AR22, false);
        SETTEXTVISIBLE(track1_AR23, false);
        SETTEXTVISIBLE(track2_AR23, false);
        SETTEXTVISIBLE(track1_AR24, false);
        SETTEXTVISIBLE(track2_AR24, false);
        SETTEXTVISIBLE(track1_AR25, false);
        SETTEXTVISIBLE(track2_AR25, false);
        SETTEXTVISIBLE(track1_AR26, false);
        SETTEXTVISIBLE(track2_AR26, false);
        SETTEXTVISIBLE(track1_AR27, false);
        SETTEXTVISIBLE(track2_AR27, false);
        SETTEXTVISIBLE(track1_AR28, false);
        SETTEXTVISIBLE(track2_AR28, false);
        SETTEXTVISIBLE(track1_AR29, false);
        SETTEXTVISIBLE(track2_AR29, false);
        SETTEXTVISIBLE(track1_AR30, false);
        SETTEXTVISIBLE(track2_AR30, false);
        SETTEXTVISIBLE(track1_AR31, false);
        SETTEXTVISIBLE(track2_AR31, false);
        SETTEXTVISIBLE(track1_AR32, false);
        SETTEXTVISIBLE(track2_AR32, false);
        SETTEXTVISIBLE(track1_AR33, false);
        SETTEXTVISIBLE(track2_AR33, false);
        
        // Returns 198 series, six per symbol: the two boundary lines followed by the strong-rise,
        // mild-rise, strong-fall and mild-fall fills. The groups run from SYM33 (top) down to SYM1
        // (bottom). The band, %B and change series are used only inside Run and are not included,
        // and the package name is passed as an empty string.
        return new FormulaPackage(new FormulaData[]{track1_AR33, track2_AR33, AR33, AR33_7, AR33_6, AR33_5, track1_AR32, track2_AR32, AR32, AR32_7, AR32_6, AR32_5, track1_AR31, track2_AR31, AR31, AR31_7, AR31_6, AR31_5, track1_AR30, track2_AR30, AR30, AR30_7, AR30_6, AR30_5, track1_AR29, track2_AR29, AR29, AR29_7, AR29_6, AR29_5, track1_AR28, track2_AR28, AR28, AR28_7, AR28_6, AR28_5, track1_AR27, track2_AR27, AR27, AR27_7, AR27_6, AR27_5, track1_AR26, track2_AR26, AR26, AR26_7, AR26_6, AR26_5, track1_AR25, track2_AR25, AR25, AR25_7, AR25_6, AR25_5, track1_AR24, track2_AR24, AR24, AR24_7, AR24_6, AR24_5, track1_AR23, track2_AR23, AR23, AR23_7, AR23_6, AR23_5, track1_AR22, track2_AR22, AR22, AR22_7, AR22_6, AR22_5, track1_AR21, track2_AR21, AR21, AR21_7, AR21_6, AR21_5, track1_AR20, track2_AR20, AR20, AR20_7, AR20_6, AR20_5, track1_AR19, track2_AR19, AR19, AR19_7, AR19_6, AR19_5, track1_AR18, track2_AR18, AR18, AR18_7, AR18_6, AR18_5, track1_AR17, track2_AR17, AR17, AR17_7, AR17_6, AR17_5, track1_AR16, track2_AR16, AR16, AR16_7, AR16_6, AR16_5, track1_AR15, track2_AR15, AR15, AR15_7, AR15_6, AR15_5, track1_AR14, track2_AR14, AR14, AR14_7, AR14_6, AR14_5, track1_AR13, track2_AR13, AR13, AR13_7, AR13_6, AR13_5, track1_AR12, track2_AR12, AR12, AR12_7, AR12_6, AR12_5, track1_AR11, track2_AR11, AR11, AR11_7, AR11_6, AR11_5, track1_AR10, track2_AR10, AR10, AR10_7, AR10_6, AR10_5, track1_AR9, track2_AR9, AR9, AR9_7, AR9_6, AR9_5, track1_AR8, track2_AR8, AR8, AR8_7, AR8_6, AR8_5, track1_AR7, track2_AR7, AR7, AR7_7, AR7_6, AR7_5, track1_AR6, track2_AR6, AR6, AR6_7, AR6_6, AR6_5, track1_AR5, track2_AR5, AR5, AR5_7, AR5_6, AR5_5, track1_AR4, track2_AR4, AR4, AR4_7, AR4_6, AR4_5, track1_AR3, track2_AR3, AR3, AR3_7, AR3_6, AR3_5, track1_AR2, track2_AR2, AR2, AR2_7, AR2_6, AR2_5, track1_AR1, track2_AR1, AR1, AR1_7, AR1_6, AR1_5}, "");
    }
    
    /// <summary>
    /// Display name reported for this formula, a fixed string that does not depend on any
    /// parameter.
    /// </summary>
    public override string LongName { get { return "Binary"; } }

    /// <summary>
    /// No description text is provided; the property always returns an empty string.
    /// </summary>
    public override string Description { get { return ""; } }

  }
}
