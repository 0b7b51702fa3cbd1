/*
 * Draws a stack of 33 horizontal strips, one for each configurable symbol, and gives each strip
 * one of five fills per bar, chosen by where that symbol's "C" series sits between two bands.
 * Those bands are the MA of the series over N bars, plus or minus P times its STDP. Run first
 * builds each symbol's bands and its position value PB. It then lays out 34 fixed levels two units
 * apart, from 64 down to -2, pairs adjacent levels into two tracks per strip, and attaches five
 * mutually exclusive fills keyed on PB. The public fields P, N and SYM1 to SYM33 hold the settings
 * that the constructor registers as parameters of the same names.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class is registered under the "HK" user category and derives from FormulaBase. It
    /// supplies a parameter list from its constructor, the whole computation in Run, and two text
    /// properties. The 33 symbol pipelines are written out by hand with no loop or array. Changing
    /// a rule (a tier threshold, the band formula, the strip height) therefore means editing all 33
    /// copies the same way. Adding a symbol needs a field, an AddParam call, a computation block, a
    /// track pair, five fills, two SETTEXTVISIBLE calls and seven array entries.
    /// </summary>
    [UserCategory("HK")]
    public class HK_ETF_World_View_Pct_B : FormulaBase
    {
        
        /// <summary>
        /// Band multiplier: the upper and lower series sit P times the STDP value above and below
        /// the middle series. With the registered default of 2, the band spans four STDP units in
        /// total. Raising P widens the band and pulls every PB toward 0.5, because PB equals 0.5 +
        /// (C - middle)/(2·P·STDP). That moves more bars into the middle colour tier.
        /// </summary>
        public double P;
        /// <summary>
        /// Window length handed to both MA and STDP for every symbol, so the middle series and the
        /// spread are always measured over the same N bars. One value governs all 33 symbols, and
        /// the registered default is 20.
        /// </summary>
        public double N;
        /// <summary>
        /// Each of SYM1 to SYM33 names the symbol whose "C" series feeds one strip, and its number
        /// fixes the row. SYMk is drawn between level band(34-k) and level band(35-k), so SYM1
        /// lands in the bottom strip between band33 (0) and band34 (-2). The field initializers are
        /// empty strings. The constructor registers a parameter with exactly this name and a
        /// default symbol string for each.
        /// </summary>
        public string SYM1 = "";
        /// <summary>
        /// SYM2 feeds the strip between band32 (2) and band33 (0), directly above SYM1's strip; the
        /// two strips share the level band33.
        /// </summary>
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
        public string SYM5 = "";
        public string SYM6 = "";
        public string SYM7 = "";
        public string SYM8 = "";
        public string SYM9 = "";
        public string SYM10 = "";
        public string SYM11 = "";
        public string SYM12 = "";
        public string SYM13 = "";
        public string SYM14 = "";
        public string SYM15 = "";
        public string SYM16 = "";
        /// <summary>
        /// SYM17 sits between band17 (32) and band18 (30). The 16 strips for SYM18 to SYM33 lie
        /// above it and the 16 for SYM1 to SYM16 lie below it.
        /// </summary>
        public string SYM17 = "";
        public string SYM18 = "";
        public string SYM19 = "";
        public string SYM20 = "";
        public string SYM21 = "";
        public string SYM22 = "";
        public string SYM23 = "";
        public string SYM24 = "";
        public string SYM25 = "";
        public string SYM26 = "";
        public string SYM27 = "";
        public string SYM28 = "";
        public string SYM29 = "";
        public string SYM30 = "";
        public string SYM31 = "";
        /// <summary>
        /// SYM32 feeds the second strip from the top, between band2 (62) and band3 (60).
        /// </summary>
        public string SYM32 = "";
        /// <summary>
        /// SYM33 feeds the top strip, between band1 (64) and band2 (62). It is also the first strip
        /// in the array that Run returns.
        /// </summary>
        public string SYM33 = "";
        /// <summary>
        /// Registers the two numeric settings and the 33 symbol settings with the base class, in
        /// the same order as the field declarations. Each name string matches a public field
        /// exactly. A field renamed without its AddParam string, or the reverse, no longer has a
        /// matching entry.
        /// </summary>
        public HK_ETF_World_View_Pct_B()
        {
            // P is registered with default "2", and the next two strings, "1.8" and "3", lie on
            // either side of that default. All values are passed as strings, and this entry uses
            // FormulaParamType.General rather than the Symbol type used below.
            AddParam("P","2","1.8","3","",FormulaParamType.General);
            // N defaults to "20", with "10" and "100" as the accompanying strings. Whatever value
            // it takes changes the window for all 33 symbols at once, because every MA and STDP
            // call reads this one N.
            AddParam("N","20","10","100","",FormulaParamType.General);
            // Symbol parameters use FormulaParamType.Symbol and leave the three trailing strings
            // empty. Only the default symbol string differs from SYM1 to SYM33. The order of
            // registration matches the order in which Run builds the blocks, bottom strip first.
            AddParam("SYM1","DIA","","","",FormulaParamType.Symbol);
            AddParam("SYM2","EEM","","","",FormulaParamType.Symbol);
            AddParam("SYM3","EPP","","","",FormulaParamType.Symbol);
            AddParam("SYM4","EWA","","","",FormulaParamType.Symbol);
            AddParam("SYM5","EWC","","","",FormulaParamType.Symbol);
            AddParam("SYM6","EWD","","","",FormulaParamType.Symbol);
            AddParam("SYM7","EWG","","","",FormulaParamType.Symbol);
            AddParam("SYM8","EWH","","","",FormulaParamType.Symbol);
            AddParam("SYM9","EWJ","","","",FormulaParamType.Symbol);
            AddParam("SYM10","EWL","","","",FormulaParamType.Symbol);
            AddParam("SYM11","EWM","","","",FormulaParamType.Symbol);
            AddParam("SYM12","EWP","","","",FormulaParamType.Symbol);
            AddParam("SYM13","EWQ","","","",FormulaParamType.Symbol);
            AddParam("SYM14","EWS","","","",FormulaParamType.Symbol);
            AddParam("SYM15","EWT","","","",FormulaParamType.Symbol);
            AddParam("SYM16","EWU","","","",FormulaParamType.Symbol);
            AddParam("SYM17","EWW","","","",FormulaParamType.Symbol);
            AddParam("SYM18","EWY","","","",FormulaParamType.Symbol);
            AddParam("SYM19","EWZ","","","",FormulaParamType.Symbol);
            AddParam("SYM20","EZA","","","",FormulaParamType.Symbol);
            AddParam("SYM21","FXI","","","",FormulaParamType.Symbol);
            AddParam("SYM22","GLD","","","",FormulaParamType.Symbol);
            AddParam("SYM23","IFN","","","",FormulaParamType.Symbol);
            AddParam("SYM24","IJJ","","","",FormulaParamType.Symbol);
            AddParam("SYM25","IJS","","","",FormulaParamType.Symbol);
            AddParam("SYM26","ILF","","","",FormulaParamType.Symbol);
            AddParam("SYM27","IWC","","","",FormulaParamType.Symbol);
            AddParam("SYM28","IWM","","","",FormulaParamType.Symbol);
            AddParam("SYM29","QQQ","","","",FormulaParamType.Symbol);
            AddParam("SYM30","RWR","","","",FormulaParamType.Symbol);
            AddParam("SYM31","SLV","","","",FormulaParamType.Symbol);
            AddParam("SYM32","SLVP","","","",FormulaParamType.Symbol);
            // SYM33 is the last registration. Through Run's level layout, it becomes the topmost
            // strip.
            AddParam("SYM33","SPY","","","",FormulaParamType.Symbol);
        }
        
        /// <summary>
        /// Produces everything in one pass: it stores the provider, builds each symbol's series,
        /// builds the constant level ladder, pairs levels into tracks, attaches fills, turns off
        /// track text and returns the package. All arithmetic is on FormulaData values, so each
        /// operator and function call yields a whole series, and there are no explicit bar loops.
        /// Each strip's tracks and fills read only that strip's own C series and PB series, so the
        /// 33 strips are independent of one another.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before the first FML call, so that every
            // series lookup in this method happens with it in place. Moving any FML call above
            // this line would put a lookup ahead of it.
            DataProvider=DP;
            // First of 33 blocks with the same shape. FML fetches the "C" series of the symbol
            // held in SYM1, and everything derived for this symbol comes from that one series.
            // Each intermediate series gets a Name equal to its variable name.
            FormulaData DIAC=FML(SYM1,"C");
            DIAC.Name="DIAC";
            // Middle series: MA of the C series over N bars. It is the centre of the band, with
            // the upper and lower series placed symmetrically around it.
            FormulaData MIDDIA=MA(DIAC,N);
            MIDDIA.Name="MIDDIA";
            // Upper band: middle plus P times STDP over the same N bars. The lower band repeats
            // the identical STDP call with the sign flipped. The two bands are therefore always
            // symmetric about the middle, and their distance apart is 2·P·STDP.
            FormulaData UPPERDIA=MIDDIA+P*STDP(DIAC,N);
            UPPERDIA.Name="UPPERDIA";
            // Lower band. For example, with P = 2, a middle of 100 and a STDP of 5, this gives 90,
            // while the upper band gives 110.
            FormulaData LOWERDIA=MIDDIA-P*STDP(DIAC,N);
            LOWERDIA.Name="LOWERDIA";
            // Position of C inside the band, where 0 is the lower band and 1 is the upper band.
            // With lower 90 and upper 110, C = 105 gives (105-90)/20 = 0.75, C = 115 gives 1.25
            // and C = 85 gives -0.25, so PB is not confined to 0..1. PB is exactly 0.5 when C
            // equals the middle series. The divisor is zero whenever STDP is zero, which happens
            // when the N values in the window are all equal. PB is the only per-symbol value the
            // strip fills test.
            FormulaData PBDIA=(DIAC-LOWERDIA)/(UPPERDIA-LOWERDIA);
            PBDIA.Name="PBDIA";
            FormulaData BWDIA=(UPPERDIA-LOWERDIA)/MIDDIA;
            BWDIA.Name="BWDIA";
            FormulaData PCBWDIA=ROUND(PBDIA*BWDIA*100d,2);
            PCBWDIA.Name="PCBWDIA";
            // Block for SYM2, whose PB later selects fills for the strip between band32 and
            // band33. Every block reads only its own symbol's C series. The blocks could be
            // reordered without changing any result, as long as each stays above the strip code
            // that refers to its PB.
            FormulaData EEMC=FML(SYM2,"C");
            EEMC.Name="EEMC";
            FormulaData MIDEEM=MA(EEMC,N);
            MIDEEM.Name="MIDEEM";
            FormulaData UPPEREEM=MIDEEM+P*STDP(EEMC,N);
            UPPEREEM.Name="UPPEREEM";
            FormulaData LOWEREEM=MIDEEM-P*STDP(EEMC,N);
            LOWEREEM.Name="LOWEREEM";
            FormulaData PBEEM=(EEMC-LOWEREEM)/(UPPEREEM-LOWEREEM);
            PBEEM.Name="PBEEM";
            FormulaData BWEEM=(UPPEREEM-LOWEREEM)/MIDEEM;
            BWEEM.Name="BWEEM";
            FormulaData PCBWEEM=ROUND(PBEEM*BWEEM*100d,2);
            PCBWEEM.Name="PCBWEEM";
            // Block for SYM3, feeding the strip between band31 (4) and band32 (2). Like every
            // block, it calls STDP twice with the same arguments, once for each band. Both bands
            // therefore shift together when N or P changes.
            FormulaData EPPC=FML(SYM3,"C");
            EPPC.Name="EPPC";
            FormulaData MIDEPP=MA(EPPC,N);
            MIDEPP.Name="MIDEPP";
            FormulaData UPPEREPP=MIDEPP+P*STDP(EPPC,N);
            UPPEREPP.Name="UPPEREPP";
            FormulaData LOWEREPP=MIDEPP-P*STDP(EPPC,N);
            LOWEREPP.Name="LOWEREPP";
            FormulaData PBEPP=(EPPC-LOWEREPP)/(UPPEREPP-LOWEREPP);
            PBEPP.Name="PBEPP";
            FormulaData BWEPP=(UPPEREPP-LOWEREPP)/MIDEPP;
            BWEPP.Name="BWEPP";
            FormulaData PCBWEPP=ROUND(PBEPP*BWEPP*100d,2);
            PCBWEPP.Name="PCBWEPP";
            // Block for SYM4, whose strip runs from band30 (6) to band31 (4). A C series that hugs
            // its own middle series keeps PB near 0.5, which selects the middle tier's fill for
            // that strip.
            FormulaData EWAC=FML(SYM4,"C");
            EWAC.Name="EWAC";
            FormulaData MIDEWA=MA(EWAC,N);
            MIDEWA.Name="MIDEWA";
            FormulaData UPPEREWA=MIDEWA+P*STDP(EWAC,N);
            UPPEREWA.Name="UPPEREWA";
            FormulaData LOWEREWA=MIDEWA-P*STDP(EWAC,N);
            LOWEREWA.Name="LOWEREWA";
            FormulaData PBEWA=(EWAC-LOWEREWA)/(UPPEREWA-LOWEREWA);
            PBEWA.Name="PBEWA";
            FormulaData BWEWA=(UPPEREWA-LOWEREWA)/MIDEWA;
            BWEWA.Name="BWEWA";
            FormulaData PCBWEWA=ROUND(PBEWA*BWEWA*100d,2);
            PCBWEWA.Name="PCBWEWA";
            FormulaData EWCC=FML(SYM5,"C");
            EWCC.Name="EWCC";
            FormulaData MIDEWC=MA(EWCC,N);
            MIDEWC.Name="MIDEWC";
            FormulaData UPPEREWC=MIDEWC+P*STDP(EWCC,N);
            UPPEREWC.Name="UPPEREWC";
            FormulaData LOWEREWC=MIDEWC-P*STDP(EWCC,N);
            LOWEREWC.Name="LOWEREWC";
            FormulaData PBEWC=(EWCC-LOWEREWC)/(UPPEREWC-LOWEREWC);
            PBEWC.Name="PBEWC";
            FormulaData BWEWC=(UPPEREWC-LOWEREWC)/MIDEWC;
            BWEWC.Name="BWEWC";
            FormulaData PCBWEWC=ROUND(PBEWC*BWEWC*100d,2);
            PCBWEWC.Name="PCBWEWC";
            FormulaData EWDC=FML(SYM6,"C");
            EWDC.Name="EWDC";
            FormulaData MIDEWD=MA(EWDC,N);
            MIDEWD.Name="MIDEWD";
            FormulaData UPPEREWD=MIDEWD+P*STDP(EWDC,N);
            UPPEREWD.Name="UPPEREWD";
            FormulaData LOWEREWD=MIDEWD-P*STDP(EWDC,N);
            LOWEREWD.Name="LOWEREWD";
            FormulaData PBEWD=(EWDC-LOWEREWD)/(UPPEREWD-LOWEREWD);
            PBEWD.Name="PBEWD";
            FormulaData BWEWD=(UPPEREWD-LOWEREWD)/MIDEWD;
            BWEWD.Name="BWEWD";
            FormulaData PCBWEWD=ROUND(PBEWD*BWEWD*100d,2);
            PCBWEWD.Name="PCBWEWD";
            FormulaData EWGC=FML(SYM7,"C");
            EWGC.Name="EWGC";
            FormulaData MIDEWG=MA(EWGC,N);
            MIDEWG.Name="MIDEWG";
            FormulaData UPPEREWG=MIDEWG+P*STDP(EWGC,N);
            UPPEREWG.Name="UPPEREWG";
            FormulaData LOWEREWG=MIDEWG-P*STDP(EWGC,N);
            LOWEREWG.Name="LOWEREWG";
            FormulaData PBEWG=(EWGC-LOWEREWG)/(UPPEREWG-LOWEREWG);
            PBEWG.Name="PBEWG";
            FormulaData BWEWG=(UPPEREWG-LOWEREWG)/MIDEWG;
            BWEWG.Name="BWEWG";
            FormulaData PCBWEWG=ROUND(PBEWG*BWEWG*100d,2);
            PCBWEWG.Name="PCBWEWG";
            FormulaData EWHC=FML(SYM8,"C");
            EWHC.Name="EWHC";
            FormulaData MIDEWH=MA(EWHC,N);
            MIDEWH.Name="MIDEWH";
            FormulaData UPPEREWH=MIDEWH+P*STDP(EWHC,N);
            UPPEREWH.Name="UPPEREWH";
            FormulaData LOWEREWH=MIDEWH-P*STDP(EWHC,N);
            LOWEREWH.Name="LOWEREWH";
            FormulaData PBEWH=(EWHC-LOWEREWH)/(UPPEREWH-LOWEREWH);
            PBEWH.Name="PBEWH";
            FormulaData BWEWH=(UPPEREWH-LOWEREWH)/MIDEWH;
            BWEWH.Name="BWEWH";
            FormulaData PCBWEWH=ROUND(PBEWH*BWEWH*100d,2);
            PCBWEWH.Name="PCBWEWH";
            // Block for SYM9, whose strip runs from band25 (16) to band26 (14). Scale does not
            // matter to PB: a symbol trading near 10 and one trading near 1000 both get PB 1
            // exactly when C touches their own upper band.
            FormulaData EWJC=FML(SYM9,"C");
            EWJC.Name="EWJC";
            FormulaData MIDEWJ=MA(EWJC,N);
            MIDEWJ.Name="MIDEWJ";
            FormulaData UPPEREWJ=MIDEWJ+P*STDP(EWJC,N);
            UPPEREWJ.Name="UPPEREWJ";
            FormulaData LOWEREWJ=MIDEWJ-P*STDP(EWJC,N);
            LOWEREWJ.Name="LOWEREWJ";
            FormulaData PBEWJ=(EWJC-LOWEREWJ)/(UPPEREWJ-LOWEREWJ);
            PBEWJ.Name="PBEWJ";
            FormulaData BWEWJ=(UPPEREWJ-LOWEREWJ)/MIDEWJ;
            BWEWJ.Name="BWEWJ";
            FormulaData PCBWEWJ=ROUND(PBEWJ*BWEWJ*100d,2);
            PCBWEWJ.Name="PCBWEWJ";
            FormulaData EWLC=FML(SYM10,"C");
            EWLC.Name="EWLC";
            FormulaData MIDEWL=MA(EWLC,N);
            MIDEWL.Name="MIDEWL";
            FormulaData UPPEREWL=MIDEWL+P*STDP(EWLC,N);
            UPPEREWL.Name="UPPEREWL";
            FormulaData LOWEREWL=MIDEWL-P*STDP(EWLC,N);
            LOWEREWL.Name="LOWEREWL";
            FormulaData PBEWL=(EWLC-LOWEREWL)/(UPPEREWL-LOWEREWL);
            PBEWL.Name="PBEWL";
            FormulaData BWEWL=(UPPEREWL-LOWEREWL)/MIDEWL;
            BWEWL.Name="BWEWL";
            FormulaData PCBWEWL=ROUND(PBEWL*BWEWL*100d,2);
            PCBWEWL.Name="PCBWEWL";
            // Block for SYM11, whose strip lies between band23 (20) and band24 (18). Its middle,
            // upper and lower series are used by this block's PB and BW lines.
            FormulaData EWMC=FML(SYM11,"C");
            EWMC.Name="EWMC";
            FormulaData MIDEWM=MA(EWMC,N);
            MIDEWM.Name="MIDEWM";
            FormulaData UPPEREWM=MIDEWM+P*STDP(EWMC,N);
            UPPEREWM.Name="UPPEREWM";
            FormulaData LOWEREWM=MIDEWM-P*STDP(EWMC,N);
            LOWEREWM.Name="LOWEREWM";
            FormulaData PBEWM=(EWMC-LOWEREWM)/(UPPEREWM-LOWEREWM);
            PBEWM.Name="PBEWM";
            FormulaData BWEWM=(UPPEREWM-LOWEREWM)/MIDEWM;
            BWEWM.Name="BWEWM";
            FormulaData PCBWEWM=ROUND(PBEWM*BWEWM*100d,2);
            PCBWEWM.Name="PCBWEWM";
            FormulaData EWPC=FML(SYM12,"C");
            EWPC.Name="EWPC";
            FormulaData MIDEWP=MA(EWPC,N);
            MIDEWP.Name="MIDEWP";
            FormulaData UPPEREWP=MIDEWP+P*STDP(EWPC,N);
            UPPEREWP.Name="UPPEREWP";
            FormulaData LOWEREWP=MIDEWP-P*STDP(EWPC,N);
            LOWEREWP.Name="LOWEREWP";
            FormulaData PBEWP=(EWPC-LOWEREWP)/(UPPEREWP-LOWEREWP);
            PBEWP.Name="PBEWP";
            FormulaData BWEWP=(UPPEREWP-LOWEREWP)/MIDEWP;
            BWEWP.Name="BWEWP";
            FormulaData PCBWEWP=ROUND(PBEWP*BWEWP*100d,2);
            PCBWEWP.Name="PCBWEWP";
            FormulaData EWQC=FML(SYM13,"C");
            EWQC.Name="EWQC";
            FormulaData MIDEWQ=MA(EWQC,N);
            MIDEWQ.Name="MIDEWQ";
            FormulaData UPPEREWQ=MIDEWQ+P*STDP(EWQC,N);
            UPPEREWQ.Name="UPPEREWQ";
            FormulaData LOWEREWQ=MIDEWQ-P*STDP(EWQC,N);
            LOWEREWQ.Name="LOWEREWQ";
            FormulaData PBEWQ=(EWQC-LOWEREWQ)/(UPPEREWQ-LOWEREWQ);
            PBEWQ.Name="PBEWQ";
            FormulaData BWEWQ=(UPPEREWQ-LOWEREWQ)/MIDEWQ;
            BWEWQ.Name="BWEWQ";
            FormulaData PCBWEWQ=ROUND(PBEWQ*BWEWQ*100d,2);
            PCBWEWQ.Name="PCBWEWQ";
            FormulaData EWSC=FML(SYM14,"C");
            EWSC.Name="EWSC";
            FormulaData MIDEWS=MA(EWSC,N);
            MIDEWS.Name="MIDEWS";
            FormulaData UPPEREWS=MIDEWS+P*STDP(EWSC,N);
            UPPEREWS.Name="UPPEREWS";
            FormulaData LOWEREWS=MIDEWS-P*STDP(EWSC,N);
            LOWEREWS.Name="LOWEREWS";
            FormulaData PBEWS=(EWSC-LOWEREWS)/(UPPEREWS-LOWEREWS);
            PBEWS.Name="PBEWS";
            FormulaData BWEWS=(UPPEREWS-LOWEREWS)/MIDEWS;
            BWEWS.Name="BWEWS";
            FormulaData PCBWEWS=ROUND(PBEWS*BWEWS*100d,2);
            PCBWEWS.Name="PCBWEWS";
            FormulaData EWTC=FML(SYM15,"C");
            EWTC.Name="EWTC";
            FormulaData MIDEWT=MA(EWTC,N);
            MIDEWT.Name="MIDEWT";
            FormulaData UPPEREWT=MIDEWT+P*STDP(EWTC,N);
            UPPEREWT.Name="UPPEREWT";
            FormulaData LOWEREWT=MIDEWT-P*STDP(EWTC,N);
            LOWEREWT.Name="LOWEREWT";
            FormulaData PBEWT=(EWTC-LOWEREWT)/(UPPEREWT-LOWEREWT);
            PBEWT.Name="PBEWT";
            FormulaData BWEWT=(UPPEREWT-LOWEREWT)/MIDEWT;
            BWEWT.Name="BWEWT";
            FormulaData PCBWEWT=ROUND(PBEWT*BWEWT*100d,2);
            PCBWEWT.Name="PCBWEWT";
            // Block for SYM16 (strip band18 = 30 to band19 = 28). With P = 2, a middle of 50 and a
            // STDP of 2.5, the bands are 45 and 55. A C of 44 then gives PB = (44-45)/10 = -0.1,
            // which lands in the bottom tier.
            FormulaData EWUC=FML(SYM16,"C");
            EWUC.Name="EWUC";
            FormulaData MIDEWU=MA(EWUC,N);
            MIDEWU.Name="MIDEWU";
            FormulaData UPPEREWU=MIDEWU+P*STDP(EWUC,N);
            UPPEREWU.Name="UPPEREWU";
            FormulaData LOWEREWU=MIDEWU-P*STDP(EWUC,N);
            LOWEREWU.Name="LOWEREWU";
            FormulaData PBEWU=(EWUC-LOWEREWU)/(UPPEREWU-LOWEREWU);
            PBEWU.Name="PBEWU";
            FormulaData BWEWU=(UPPEREWU-LOWEREWU)/MIDEWU;
            BWEWU.Name="BWEWU";
            FormulaData PCBWEWU=ROUND(PBEWU*BWEWU*100d,2);
            PCBWEWU.Name="PCBWEWU";
            FormulaData EWWC=FML(SYM17,"C");
            EWWC.Name="EWWC";
            FormulaData MIDEWW=MA(EWWC,N);
            MIDEWW.Name="MIDEWW";
            FormulaData UPPEREWW=MIDEWW+P*STDP(EWWC,N);
            UPPEREWW.Name="UPPEREWW";
            FormulaData LOWEREWW=MIDEWW-P*STDP(EWWC,N);
            LOWEREWW.Name="LOWEREWW";
            FormulaData PBEWW=(EWWC-LOWEREWW)/(UPPEREWW-LOWEREWW);
            PBEWW.Name="PBEWW";
            FormulaData BWEWW=(UPPEREWW-LOWEREWW)/MIDEWW;
            BWEWW.Name="BWEWW";
            FormulaData PCBWEWW=ROUND(PBEWW*BWEWW*100d,2);
            PCBWEWW.Name="PCBWEWW";
            FormulaData EWYC=FML(SYM18,"C");
            EWYC.Name="EWYC";
            FormulaData MIDEWY=MA(EWYC,N);
            MIDEWY.Name="MIDEWY";
            FormulaData UPPEREWY=MIDEWY+P*STDP(EWYC,N);
            UPPEREWY.Name="UPPEREWY";
            FormulaData LOWEREWY=MIDEWY-P*STDP(EWYC,N);
            LOWEREWY.Name="LOWEREWY";
            FormulaData PBEWY=(EWYC-LOWEREWY)/(UPPEREWY-LOWEREWY);
            PBEWY.Name="PBEWY";
            FormulaData BWEWY=(UPPEREWY-LOWEREWY)/MIDEWY;
            BWEWY.Name="BWEWY";
            FormulaData PCBWEWY=ROUND(PBEWY*BWEWY*100d,2);
            PCBWEWY.Name="PCBWEWY";
            // Block for SYM19 (strip band15 = 36 to band16 = 34). With P = 2, a middle of 20 and a
            // STDP of 1, the bands are 18 and 22. A C of 21.6 gives PB = 3.6/4 = 0.9, which is the
            // second tier.
            FormulaData EWZC=FML(SYM19,"C");
            EWZC.Name="EWZC";
            FormulaData MIDEWZ=MA(EWZC,N);
            MIDEWZ.Name="MIDEWZ";
            FormulaData UPPEREWZ=MIDEWZ+P*STDP(EWZC,N);
            UPPEREWZ.Name="UPPEREWZ";
            FormulaData LOWEREWZ=MIDEWZ-P*STDP(EWZC,N);
            LOWEREWZ.Name="LOWEREWZ";
            FormulaData PBEWZ=(EWZC-LOWEREWZ)/(UPPEREWZ-LOWEREWZ);
            PBEWZ.Name="PBEWZ";
            FormulaData BWEWZ=(UPPEREWZ-LOWEREWZ)/MIDEWZ;
            BWEWZ.Name="BWEWZ";
            FormulaData PCBWEWZ=ROUND(PBEWZ*BWEWZ*100d,2);
            PCBWEWZ.Name="PCBWEWZ";
            FormulaData EZAC=FML(SYM20,"C");
            EZAC.Name="EZAC";
            FormulaData MIDEZA=MA(EZAC,N);
            MIDEZA.Name="MIDEZA";
            FormulaData UPPEREZA=MIDEZA+P*STDP(EZAC,N);
            UPPEREZA.Name="UPPEREZA";
            FormulaData LOWEREZA=MIDEZA-P*STDP(EZAC,N);
            LOWEREZA.Name="LOWEREZA";
            FormulaData PBEZA=(EZAC-LOWEREZA)/(UPPEREZA-LOWEREZA);
            PBEZA.Name="PBEZA";
            FormulaData BWEZA=(UPPEREZA-LOWEREZA)/MIDEZA;
            BWEZA.Name="BWEZA";
            FormulaData PCBWEZA=ROUND(PBEZA*BWEZA*100d,2);
            PCBWEZA.Name="PCBWEZA";
            FormulaData FXIC=FML(SYM21,"C");
            FXIC.Name="FXIC";
            FormulaData MIDFXI=MA(FXIC,N);
            MIDFXI.Name="MIDFXI";
            FormulaData UPPERFXI=MIDFXI+P*STDP(FXIC,N);
            UPPERFXI.Name="UPPERFXI";
            FormulaData LOWERFXI=MIDFXI-P*STDP(FXIC,N);
            LOWERFXI.Name="LOWERFXI";
            FormulaData PBFXI=(FXIC-LOWERFXI)/(UPPERFXI-LOWERFXI);
            PBFXI.Name="PBFXI";
            FormulaData BWFXI=(UPPERFXI-LOWERFXI)/MIDFXI;
            BWFXI.Name="BWFXI";
            FormulaData PCBWFXI=ROUND(PBFXI*BWFXI*100d,2);
            PCBWFXI.Name="PCBWFXI";
            // Block for SYM22 (strip band12 = 42 to band13 = 40). Shortening N, for example to its
            // lower bound string of 10, makes MA and STDP here react to fewer bars. Larger swings
            // of PB then follow from the same moves in C.
            FormulaData GLDC=FML(SYM22,"C");
            GLDC.Name="GLDC";
            FormulaData MIDGLD=MA(GLDC,N);
            MIDGLD.Name="MIDGLD";
            FormulaData UPPERGLD=MIDGLD+P*STDP(GLDC,N);
            UPPERGLD.Name="UPPERGLD";
            FormulaData LOWERGLD=MIDGLD-P*STDP(GLDC,N);
            LOWERGLD.Name="LOWERGLD";
            FormulaData PBGLD=(GLDC-LOWERGLD)/(UPPERGLD-LOWERGLD);
            PBGLD.Name="PBGLD";
            FormulaData BWGLD=(UPPERGLD-LOWERGLD)/MIDGLD;
            BWGLD.Name="BWGLD";
            FormulaData PCBWGLD=ROUND(PBGLD*BWGLD*100d,2);
            PCBWGLD.Name="PCBWGLD";
            FormulaData IFNC=FML(SYM23,"C");
            IFNC.Name="IFNC";
            FormulaData MIDIFN=MA(IFNC,N);
            MIDIFN.Name="MIDIFN";
            FormulaData UPPERIFN=MIDIFN+P*STDP(IFNC,N);
            UPPERIFN.Name="UPPERIFN";
            FormulaData LOWERIFN=MIDIFN-P*STDP(IFNC,N);
            LOWERIFN.Name="LOWERIFN";
            FormulaData PBIFN=(IFNC-LOWERIFN)/(UPPERIFN-LOWERIFN);
            PBIFN.Name="PBIFN";
            FormulaData BWIFN=(UPPERIFN-LOWERIFN)/MIDIFN;
            BWIFN.Name="BWIFN";
            FormulaData PCBWIFN=ROUND(PBIFN*BWIFN*100d,2);
            PCBWIFN.Name="PCBWIFN";
            FormulaData IJJC=FML(SYM24,"C");
            IJJC.Name="IJJC";
            FormulaData MIDIJJ=MA(IJJC,N);
            MIDIJJ.Name="MIDIJJ";
            FormulaData UPPERIJJ=MIDIJJ+P*STDP(IJJC,N);
            UPPERIJJ.Name="UPPERIJJ";
            FormulaData LOWERIJJ=MIDIJJ-P*STDP(IJJC,N);
            LOWERIJJ.Name="LOWERIJJ";
            FormulaData PBIJJ=(IJJC-LOWERIJJ)/(UPPERIJJ-LOWERIJJ);
            PBIJJ.Name="PBIJJ";
            FormulaData BWIJJ=(UPPERIJJ-LOWERIJJ)/MIDIJJ;
            BWIJJ.Name="BWIJJ";
            FormulaData PCBWIJJ=ROUND(PBIJJ*BWIJJ*100d,2);
            PCBWIJJ.Name="PCBWIJJ";
            FormulaData IJSC=FML(SYM25,"C");
            IJSC.Name="IJSC";
            FormulaData MIDIJS=MA(IJSC,N);
            MIDIJS.Name="MIDIJS";
            FormulaData UPPERIJS=MIDIJS+P*STDP(IJSC,N);
            UPPERIJS.Name="UPPERIJS";
            FormulaData LOWERIJS=MIDIJS-P*STDP(IJSC,N);
            LOWERIJS.Name="LOWERIJS";
            FormulaData PBIJS=(IJSC-LOWERIJS)/(UPPERIJS-LOWERIJS);
            PBIJS.Name="PBIJS";
            FormulaData BWIJS=(UPPERIJS-LOWERIJS)/MIDIJS;
            BWIJS.Name="BWIJS";
            FormulaData PCBWIJS=ROUND(PBIJS*BWIJS*100d,2);
            PCBWIJS.Name="PCBWIJS";
            // Block for SYM26 (strip band8 = 50 to band9 = 48). At P = 3 with a middle of 10 and a
            // STDP of 1, the bands are 7 and 13. C = 12 gives PB = 5/6, about 0.83, which is the
            // second tier.
            FormulaData ILFC=FML(SYM26,"C");
            ILFC.Name="ILFC";
            FormulaData MIDILF=MA(ILFC,N);
            MIDILF.Name="MIDILF";
            FormulaData UPPERILF=MIDILF+P*STDP(ILFC,N);
            UPPERILF.Name="UPPERILF";
            FormulaData LOWERILF=MIDILF-P*STDP(ILFC,N);
            LOWERILF.Name="LOWERILF";
            FormulaData PBILF=(ILFC-LOWERILF)/(UPPERILF-LOWERILF);
            PBILF.Name="PBILF";
            FormulaData BWILF=(UPPERILF-LOWERILF)/MIDILF;
            BWILF.Name="BWILF";
            FormulaData PCBWILF=ROUND(PBILF*BWILF*100d,2);
            PCBWILF.Name="PCBWILF";
            FormulaData IWCC=FML(SYM27,"C");
            IWCC.Name="IWCC";
            FormulaData MIDIWC=MA(IWCC,N);
            MIDIWC.Name="MIDIWC";
            FormulaData UPPERIWC=MIDIWC+P*STDP(IWCC,N);
            UPPERIWC.Name="UPPERIWC";
            FormulaData LOWERIWC=MIDIWC-P*STDP(IWCC,N);
            LOWERIWC.Name="LOWERIWC";
            FormulaData PBIWC=(IWCC-LOWERIWC)/(UPPERIWC-LOWERIWC);
            PBIWC.Name="PBIWC";
            FormulaData BWIWC=(UPPERIWC-LOWERIWC)/MIDIWC;
            BWIWC.Name="BWIWC";
            FormulaData PCBWIWC=ROUND(PBIWC*BWIWC*100d,2);
            PCBWIWC.Name="PCBWIWC";
            FormulaData IWMC=FML(SYM28,"C");
            IWMC.Name="IWMC";
            FormulaData MIDIWM=MA(IWMC,N);
            MIDIWM.Name="MIDIWM";
            FormulaData UPPERIWM=MIDIWM+P*STDP(IWMC,N);
            UPPERIWM.Name="UPPERIWM";
            FormulaData LOWERIWM=MIDIWM-P*STDP(IWMC,N);
            LOWERIWM.Name="LOWERIWM";
            FormulaData PBIWM=(IWMC-LOWERIWM)/(UPPERIWM-LOWERIWM);
            PBIWM.Name="PBIWM";
            FormulaData BWIWM=(UPPERIWM-LOWERIWM)/MIDIWM;
            BWIWM.Name="BWIWM";
            FormulaData PCBWIWM=ROUND(PBIWM*BWIWM*100d,2);
            PCBWIWM.Name="PCBWIWM";
            // Block for SYM29, whose strip runs from band5 (56) to band6 (54). Its PB series is
            // tested by the five fills declared with the PBQQQ_CLR prefix.
            FormulaData QQQC=FML(SYM29,"C");
            QQQC.Name="QQQC";
            FormulaData MIDQQQ=MA(QQQC,N);
            MIDQQQ.Name="MIDQQQ";
            FormulaData UPPERQQQ=MIDQQQ+P*STDP(QQQC,N);
            UPPERQQQ.Name="UPPERQQQ";
            FormulaData LOWERQQQ=MIDQQQ-P*STDP(QQQC,N);
            LOWERQQQ.Name="LOWERQQQ";
            FormulaData PBQQQ=(QQQC-LOWERQQQ)/(UPPERQQQ-LOWERQQQ);
            PBQQQ.Name="PBQQQ";
            FormulaData BWQQQ=(UPPERQQQ-LOWERQQQ)/MIDQQQ;
            BWQQQ.Name="BWQQQ";
            FormulaData PCBWQQQ=ROUND(PBQQQ*BWQQQ*100d,2);
            PCBWQQQ.Name="PCBWQQQ";
            FormulaData RWRC=FML(SYM30,"C");
            RWRC.Name="RWRC";
            FormulaData MIDRWR=MA(RWRC,N);
            MIDRWR.Name="MIDRWR";
            FormulaData UPPERRWR=MIDRWR+P*STDP(RWRC,N);
            UPPERRWR.Name="UPPERRWR";
            FormulaData LOWERRWR=MIDRWR-P*STDP(RWRC,N);
            LOWERRWR.Name="LOWERRWR";
            FormulaData PBRWR=(RWRC-LOWERRWR)/(UPPERRWR-LOWERRWR);
            PBRWR.Name="PBRWR";
            FormulaData BWRWR=(UPPERRWR-LOWERRWR)/MIDRWR;
            BWRWR.Name="BWRWR";
            FormulaData PCBWRWR=ROUND(PBRWR*BWRWR*100d,2);
            PCBWRWR.Name="PCBWRWR";
            FormulaData SLVC=FML(SYM31,"C");
            SLVC.Name="SLVC";
            FormulaData MIDSLV=MA(SLVC,N);
            MIDSLV.Name="MIDSLV";
            FormulaData UPPERSLV=MIDSLV+P*STDP(SLVC,N);
            UPPERSLV.Name="UPPERSLV";
            FormulaData LOWERSLV=MIDSLV-P*STDP(SLVC,N);
            LOWERSLV.Name="LOWERSLV";
            FormulaData PBSLV=(SLVC-LOWERSLV)/(UPPERSLV-LOWERSLV);
            PBSLV.Name="PBSLV";
            FormulaData BWSLV=(UPPERSLV-LOWERSLV)/MIDSLV;
            BWSLV.Name="BWSLV";
            FormulaData PCBWSLV=ROUND(PBSLV*BWSLV*100d,2);
            PCBWSLV.Name="PCBWSLV";
            // Block for SYM32, the second strip from the top, between band2 (62) and band3 (60).
            FormulaData SLVPC=FML(SYM32,"C");
            SLVPC.Name="SLVPC";
            FormulaData MIDSLVP=MA(SLVPC,N);
            MIDSLVP.Name="MIDSLVP";
            FormulaData UPPERSLVP=MIDSLVP+P*STDP(SLVPC,N);
            UPPERSLVP.Name="UPPERSLVP";
            FormulaData LOWERSLVP=MIDSLVP-P*STDP(SLVPC,N);
            LOWERSLVP.Name="LOWERSLVP";
            FormulaData PBSLVP=(SLVPC-LOWERSLVP)/(UPPERSLVP-LOWERSLVP);
            PBSLVP.Name="PBSLVP";
            FormulaData BWSLVP=(UPPERSLVP-LOWERSLVP)/MIDSLVP;
            BWSLVP.Name="BWSLVP";
            FormulaData PCBWSLVP=ROUND(PBSLVP*BWSLVP*100d,2);
            PCBWSLVP.Name="PCBWSLVP";
            // Block for SYM33, the last one. After it, all 33 PB series exist, which the strip
            // code below needs because it refers to every one of them.
            FormulaData SPYC=FML(SYM33,"C");
            SPYC.Name="SPYC";
            FormulaData MIDSPY=MA(SPYC,N);
            MIDSPY.Name="MIDSPY";
            FormulaData UPPERSPY=MIDSPY+P*STDP(SPYC,N);
            UPPERSPY.Name="UPPERSPY";
            FormulaData LOWERSPY=MIDSPY-P*STDP(SPYC,N);
            LOWERSPY.Name="LOWERSPY";
            FormulaData PBSPY=(SPYC-LOWERSPY)/(UPPERSPY-LOWERSPY);
            PBSPY.Name="PBSPY";
            FormulaData BWSPY=(UPPERSPY-LOWERSPY)/MIDSPY;
            BWSPY.Name="BWSPY";
            FormulaData PCBWSPY=ROUND(PBSPY*BWSPY*100d,2);
            PCBWSPY.Name="PCBWSPY";
            // Layout constants for the stacked strips. width is the number of divisions, 33, one
            // per symbol, and together with lowest and highest it fixes the level spacing. All
            // three are constants, so every level derived from them is the same on every bar.
            FormulaData width=33d;
            width.Name="width";
            // Bottom of the nominal range. Only its difference from highest enters the spacing.
            FormulaData lowest=0d;
            lowest.Name="lowest";
            // Top of the nominal range. The first level is placed one spacing below it, so no
            // track is drawn at 66 itself.
            FormulaData highest=66d;
            highest.Name="highest";
            // Spacing between adjacent levels: (66 - 0) / 33 = 2, which makes every strip 2 units
            // tall. Changing width, lowest or highest rescales every strip at once, and width must
            // stay nonzero for this division.
            FormulaData BandWidth=(highest-lowest)/width;
            BandWidth.Name="BandWidth";
            // Levels are built by repeated subtraction from highest, so band k = 66 - 2k: band1 =
            // 64, band2 = 62 and so on. Each level depends on the one above it, which fixes the
            // order of these lines.
            FormulaData band1=highest-BandWidth;
            band1.Name="band1";
            FormulaData band2=band1-BandWidth;
            band2.Name="band2";
            FormulaData band3=band2-BandWidth;
            band3.Name="band3";
            FormulaData band4=band3-BandWidth;
            band4.Name="band4";
            FormulaData band5=band4-BandWidth;
            band5.Name="band5";
            FormulaData band6=band5-BandWidth;
            band6.Name="band6";
            FormulaData band7=band6-BandWidth;
            band7.Name="band7";
            FormulaData band8=band7-BandWidth;
            band8.Name="band8";
            FormulaData band9=band8-BandWidth;
            band9.Name="band9";
            FormulaData band10=band9-BandWidth;
            band10.Name="band10";
            FormulaData band11=band10-BandWidth;
            band11.Name="band11";
            FormulaData band12=band11-BandWidth;
            band12.Name="band12";
            FormulaData band13=band12-BandWidth;
            band13.Name="band13";
            FormulaData band14=band13-BandWidth;
            band14.Name="band14";
            FormulaData band15=band14-BandWidth;
            band15.Name="band15";
            FormulaData band16=band15-BandWidth;
            band16.Name="band16";
            // band17 = 66 - 34 = 32. It is the top edge of SYM17's strip and the bottom edge of
            // SYM18's strip.
            FormulaData band17=band16-BandWidth;
            band17.Name="band17";
            FormulaData band18=band17-BandWidth;
            band18.Name="band18";
            FormulaData band19=band18-BandWidth;
            band19.Name="band19";
            FormulaData band20=band19-BandWidth;
            band20.Name="band20";
            FormulaData band21=band20-BandWidth;
            band21.Name="band21";
            FormulaData band22=band21-BandWidth;
            band22.Name="band22";
            FormulaData band23=band22-BandWidth;
            band23.Name="band23";
            FormulaData band24=band23-BandWidth;
            band24.Name="band24";
            FormulaData band25=band24-BandWidth;
            band25.Name="band25";
            FormulaData band26=band25-BandWidth;
            band26.Name="band26";
            FormulaData band27=band26-BandWidth;
            band27.Name="band27";
            FormulaData band28=band27-BandWidth;
            band28.Name="band28";
            FormulaData band29=band28-BandWidth;
            band29.Name="band29";
            FormulaData band30=band29-BandWidth;
            band30.Name="band30";
            FormulaData band31=band30-BandWidth;
            band31.Name="band31";
            FormulaData band32=band31-BandWidth;
            band32.Name="band32";
            // band33 = 66 - 66 = 0, equal to lowest. Because the spacing is exactly (highest -
            // lowest)/width, the 33rd level lands on lowest.
            FormulaData band33=band32-BandWidth;
            band33.Name="band33";
            // band34 = -2, one spacing past lowest. It exists because 33 strips need 34 edges:
            // SYM1's strip runs from band33 down to band34, so the bottom strip sits below the
            // nominal range.
            FormulaData band34=band33-BandWidth;
            band34.Name="band34";
            // Top strip, for SYM33. Each strip is a pair of tracks on two adjacent levels, and the
            // ARk suffix follows SYMk, so AR33 uses band1 and band2. The IF tests the SYM33 C
            // series on each bar. When it is above zero, track1 takes 64 and track2 takes 62;
            // otherwise the two levels are swapped. Either way the pair spans the same 62..64
            // strip.
            FormulaData track1_AR33=IF((SPYC>0),band1,band2);
            track1_AR33.Name="track1_AR33";
            track1_AR33.SetAttrs("width2,ColorBlack");
            // Mirror of track1: it always holds whichever of the two levels track1 does not. On
            // every bar the two tracks therefore differ by exactly the spacing of 2.
            FormulaData track2_AR33=IF((SPYC>0),band2,band1);
            track2_AR33.Name="track2_AR33";
            track2_AR33.SetAttrs("width2,ColorBlack");
            // Top tier: fill between the two tracks where PB is 1 or more, meaning C is at or
            // above the upper band. With lower 90 and upper 110, this holds for any C of 110 or
            // higher.
            FormulaData SPY_CLR3=FILLRGN((PBSPY>=1d),track1_AR33,track2_AR33);
            // Every fill gets the same ExtendLR flag plus a brush string. The brush strings are
            // the only thing that differs between the five tiers, and the same five are reused on
            // every strip, so a given tier looks the same on all 33 strips.
            SPY_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            // Second tier: PB from 0.7 up to, but not including, 1. The earlier example of C = 105
            // with PB 0.75 falls here. The two comparisons are joined with &, so both bounds must
            // hold on the same bar.
            FormulaData SPY_CLR2=FILLRGN(PBSPY<1d&PBSPY>=0.7,track1_AR33,track2_AR33);
            SPY_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Middle tier: PB in [0.3, 0.7). A C exactly on the middle series gives PB 0.5 and
            // lands here. With lower 90 and upper 110, this tier covers C from 96 up to, but not
            // including, 104.
            FormulaData SPY_CLR1=FILLRGN(PBSPY<0.7&PBSPY>=0.3,track1_AR33,track2_AR33);
            SPY_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            // Fourth tier: PB in [0, 0.3), meaning C runs from the lower band up to just under 30%
            // of the band height. PB of exactly 0, with C on the lower band, lands here rather
            // than in the bottom tier.
            FormulaData SPY_CLR0=FILLRGN(PBSPY<0.3&PBSPY>=0d,track1_AR33,track2_AR33);
            SPY_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Bottom tier: PB below 0, meaning C is under the lower band. Each tier's inclusive
            // lower bound equals the next tier's exclusive upper bound. The five conditions
            // therefore never overlap and together cover every real PB, so on any bar where PB is
            // a number exactly one of them is true.
            FormulaData SPY_CLRU=FILLRGN((PBSPY<0d),track1_AR33,track2_AR33);
            SPY_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Second strip from the top, for SYM32, between band2 (62) and band3 (60). It shares
            // band2 with the SYM33 strip above. It reuses the same thresholds and brush strings;
            // only the C series in the IF and the PB series in the conditions change.
            FormulaData track1_AR32=IF((SLVPC>0),band2,band3);
            track1_AR32.Name="track1_AR32";
            track1_AR32.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR32=IF((SLVPC>0),band3,band2);
            track2_AR32.Name="track2_AR32";
            track2_AR32.SetAttrs("width2,ColorBlack");
            FormulaData SLVP_CLR3=FILLRGN((PBSLVP>=1d),track1_AR32,track2_AR32);
            SLVP_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData SLVP_CLR2=FILLRGN(PBSLVP<1d&PBSLVP>=0.7,track1_AR32,track2_AR32);
            SLVP_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData SLVP_CLR1=FILLRGN(PBSLVP<0.7&PBSLVP>=0.3,track1_AR32,track2_AR32);
            SLVP_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData SLVP_CLR0=FILLRGN(PBSLVP<0.3&PBSLVP>=0d,track1_AR32,track2_AR32);
            SLVP_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData SLVP_CLRU=FILLRGN((PBSLVP<0d),track1_AR32,track2_AR32);
            SLVP_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Strip for SYM31 between band3 (60) and band4 (58), built the same way: the swap is
            // keyed on its C being above zero, and the fills are keyed on its PB.
            FormulaData track1_AR31=IF((SLVC>0),band3,band4);
            track1_AR31.Name="track1_AR31";
            track1_AR31.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR31=IF((SLVC>0),band4,band3);
            track2_AR31.Name="track2_AR31";
            track2_AR31.SetAttrs("width2,ColorBlack");
            FormulaData SLV_CLR3=FILLRGN((PBSLV>=1d),track1_AR31,track2_AR31);
            SLV_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData SLV_CLR2=FILLRGN(PBSLV<1d&PBSLV>=0.7,track1_AR31,track2_AR31);
            SLV_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData SLV_CLR1=FILLRGN(PBSLV<0.7&PBSLV>=0.3,track1_AR31,track2_AR31);
            SLV_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData SLV_CLR0=FILLRGN(PBSLV<0.3&PBSLV>=0d,track1_AR31,track2_AR31);
            SLV_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData SLV_CLRU=FILLRGN((PBSLV<0d),track1_AR31,track2_AR31);
            SLV_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Strip for SYM30 between band4 (58) and band5 (56).
            FormulaData track1_AR30=IF((RWRC>0),band4,band5);
            track1_AR30.Name="track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30=IF((RWRC>0),band5,band4);
            track2_AR30.Name="track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData RWR_CLR3=FILLRGN((PBRWR>=1d),track1_AR30,track2_AR30);
            RWR_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData RWR_CLR2=FILLRGN(PBRWR<1d&PBRWR>=0.7,track1_AR30,track2_AR30);
            RWR_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData RWR_CLR1=FILLRGN(PBRWR<0.7&PBRWR>=0.3,track1_AR30,track2_AR30);
            RWR_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData RWR_CLR0=FILLRGN(PBRWR<0.3&PBRWR>=0d,track1_AR30,track2_AR30);
            RWR_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData RWR_CLRU=FILLRGN((PBRWR<0d),track1_AR30,track2_AR30);
            RWR_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Strip for SYM29 between band5 (56) and band6 (54). Its five fills are the PBQQQ_CLR
            // variables, and they appear under those names in the returned array.
            FormulaData track1_AR29=IF((QQQC>0),band5,band6);
            track1_AR29.Name="track1_AR29";
            track1_AR29.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR29=IF((QQQC>0),band6,band5);
            track2_AR29.Name="track2_AR29";
            track2_AR29.SetAttrs("width2,ColorBlack");
            FormulaData PBQQQ_CLR3=FILLRGN((PBQQQ>=1d),track1_AR29,track2_AR29);
            PBQQQ_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData PBQQQ_CLR2=FILLRGN(PBQQQ<1d&PBQQQ>=0.7,track1_AR29,track2_AR29);
            PBQQQ_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData PBQQQ_CLR1=FILLRGN(PBQQQ<0.7&PBQQQ>=0.3,track1_AR29,track2_AR29);
            PBQQQ_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData PBQQQ_CLR0=FILLRGN(PBQQQ<0.3&PBQQQ>=0d,track1_AR29,track2_AR29);
            PBQQQ_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData PBQQQ_CLRU=FILLRGN((PBQQQ<0d),track1_AR29,track2_AR29);
            PBQQQ_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Strip for SYM28 between band6 (54) and band7 (52). Its fills are the IWMC_CLR
            // variables, and their conditions test that symbol's PB series.
            FormulaData track1_AR28=IF((IWMC>0),band6,band7);
            track1_AR28.Name="track1_AR28";
            track1_AR28.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR28=IF((IWMC>0),band7,band6);
            track2_AR28.Name="track2_AR28";
            track2_AR28.SetAttrs("width2,ColorBlack");
            FormulaData IWMC_CLR3=FILLRGN((PBIWM>=1d),track1_AR28,track2_AR28);
            IWMC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData IWMC_CLR2=FILLRGN(PBIWM<1d&PBIWM>=0.7,track1_AR28,track2_AR28);
            IWMC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData IWMC_CLR1=FILLRGN(PBIWM<0.7&PBIWM>=0.3,track1_AR28,track2_AR28);
            IWMC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData IWMC_CLR0=FILLRGN(PBIWM<0.3&PBIWM>=0d,track1_AR28,track2_AR28);
            IWMC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData IWMC_CLRU=FILLRGN((PBIWM<0d),track1_AR28,track2_AR28);
            IWMC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR27=IF((IWCC>0),band7,band8);
            track1_AR27.Name="track1_AR27";
            track1_AR27.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR27=IF((IWCC>0),band8,band7);
            track2_AR27.Name="track2_AR27";
            track2_AR27.SetAttrs("width2,ColorBlack");
            FormulaData IWCC_CLR3=FILLRGN((PBIWC>=1d),track1_AR27,track2_AR27);
            IWCC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData IWCC_CLR2=FILLRGN(PBIWC<1d&PBIWC>=0.7,track1_AR27,track2_AR27);
            IWCC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData IWCC_CLR1=FILLRGN(PBIWC<0.7&PBIWC>=0.3,track1_AR27,track2_AR27);
            IWCC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData IWCC_CLR0=FILLRGN(PBIWC<0.3&PBIWC>=0d,track1_AR27,track2_AR27);
            IWCC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData IWCC_CLRU=FILLRGN((PBIWC<0d),track1_AR27,track2_AR27);
            IWCC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR26=IF((ILFC>0),band8,band9);
            track1_AR26.Name="track1_AR26";
            track1_AR26.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR26=IF((ILFC>0),band9,band8);
            track2_AR26.Name="track2_AR26";
            track2_AR26.SetAttrs("width2,ColorBlack");
            FormulaData ILFC_CLR3=FILLRGN((PBILF>=1d),track1_AR26,track2_AR26);
            ILFC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData ILFC_CLR2=FILLRGN(PBILF<1d&PBILF>=0.7,track1_AR26,track2_AR26);
            ILFC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData ILFC_CLR1=FILLRGN(PBILF<0.7&PBILF>=0.3,track1_AR26,track2_AR26);
            ILFC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData ILFC_CLR0=FILLRGN(PBILF<0.3&PBILF>=0d,track1_AR26,track2_AR26);
            ILFC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData ILFC_CLRU=FILLRGN((PBILF<0d),track1_AR26,track2_AR26);
            ILFC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR25=IF((IJSC>0),band9,band10);
            track1_AR25.Name="track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25=IF((IJSC>0),band10,band9);
            track2_AR25.Name="track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData IJSC_CLR3=FILLRGN((PBIJS>=1d),track1_AR25,track2_AR25);
            IJSC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData IJSC_CLR2=FILLRGN(PBIJS<1d&PBIJS>=0.7,track1_AR25,track2_AR25);
            IJSC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData IJSC_CLR1=FILLRGN(PBIJS<0.7&PBIJS>=0.3,track1_AR25,track2_AR25);
            IJSC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData IJSC_CLR0=FILLRGN(PBIJS<0.3&PBIJS>=0d,track1_AR25,track2_AR25);
            IJSC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData IJSC_CLRU=FILLRGN((PBIJS<0d),track1_AR25,track2_AR25);
            IJSC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR24=IF((IJJC>0),band10,band11);
            track1_AR24.Name="track1_AR24";
            track1_AR24.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR24=IF((IJJC>0),band11,band10);
            track2_AR24.Name="track2_AR24";
            track2_AR24.SetAttrs("width2,ColorBlack");
            FormulaData IJJC_CLR3=FILLRGN((PBIJJ>=1d),track1_AR24,track2_AR24);
            IJJC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData IJJC_CLR2=FILLRGN(PBIJJ<1d&PBIJJ>=0.7,track1_AR24,track2_AR24);
            IJJC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData IJJC_CLR1=FILLRGN(PBIJJ<0.7&PBIJJ>=0.3,track1_AR24,track2_AR24);
            IJJC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData IJJC_CLR0=FILLRGN(PBIJJ<0.3&PBIJJ>=0d,track1_AR24,track2_AR24);
            IJJC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData IJJC_CLRU=FILLRGN((PBIJJ<0d),track1_AR24,track2_AR24);
            IJJC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR23=IF((IFNC>0),band11,band12);
            track1_AR23.Name="track1_AR23";
            track1_AR23.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR23=IF((IFNC>0),band12,band11);
            track2_AR23.Name="track2_AR23";
            track2_AR23.SetAttrs("width2,ColorBlack");
            FormulaData IFNC_CLR3=FILLRGN((PBIFN>=1d),track1_AR23,track2_AR23);
            IFNC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData IFNC_CLR2=FILLRGN(PBIFN<1d&PBIFN>=0.7,track1_AR23,track2_AR23);
            IFNC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData IFNC_CLR1=FILLRGN(PBIFN<0.7&PBIFN>=0.3,track1_AR23,track2_AR23);
            IFNC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData IFNC_CLR0=FILLRGN(PBIFN<0.3&PBIFN>=0d,track1_AR23,track2_AR23);
            IFNC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData IFNC_CLRU=FILLRGN((PBIFN<0d),track1_AR23,track2_AR23);
            IFNC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Strip for SYM22 between band12 (42) and band13 (40). A bar where this symbol's C is
            // at or above its upper band gets the top tier's fill here, whatever the other strips
            // show.
            FormulaData track1_AR22=IF((GLDC>0),band12,band13);
            track1_AR22.Name="track1_AR22";
            track1_AR22.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR22=IF((GLDC>0),band13,band12);
            track2_AR22.Name="track2_AR22";
            track2_AR22.SetAttrs("width2,ColorBlack");
            FormulaData GLDC_CLR3=FILLRGN((PBGLD>=1d),track1_AR22,track2_AR22);
            GLDC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData GLDC_CLR2=FILLRGN(PBGLD<1d&PBGLD>=0.7,track1_AR22,track2_AR22);
            GLDC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData GLDC_CLR1=FILLRGN(PBGLD<0.7&PBGLD>=0.3,track1_AR22,track2_AR22);
            GLDC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData GLDC_CLR0=FILLRGN(PBGLD<0.3&PBGLD>=0d,track1_AR22,track2_AR22);
            GLDC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData GLDC_CLRU=FILLRGN((PBGLD<0d),track1_AR22,track2_AR22);
            GLDC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR21=IF((FXIC>0),band13,band14);
            track1_AR21.Name="track1_AR21";
            track1_AR21.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR21=IF((FXIC>0),band14,band13);
            track2_AR21.Name="track2_AR21";
            track2_AR21.SetAttrs("width2,ColorBlack");
            FormulaData FXIC_CLR3=FILLRGN((PBFXI>=1d),track1_AR21,track2_AR21);
            FXIC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData FXIC_CLR2=FILLRGN(PBFXI<1d&PBFXI>=0.7,track1_AR21,track2_AR21);
            FXIC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData FXIC_CLR1=FILLRGN(PBFXI<0.7&PBFXI>=0.3,track1_AR21,track2_AR21);
            FXIC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData FXIC_CLR0=FILLRGN(PBFXI<0.3&PBFXI>=0d,track1_AR21,track2_AR21);
            FXIC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData FXIC_CLRU=FILLRGN((PBFXI<0d),track1_AR21,track2_AR21);
            FXIC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR20=IF((EZAC>0),band14,band15);
            track1_AR20.Name="track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20=IF((EZAC>0),band15,band14);
            track2_AR20.Name="track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData EZAC_CLR3=FILLRGN((PBEZA>=1d),track1_AR20,track2_AR20);
            EZAC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EZAC_CLR2=FILLRGN(PBEZA<1d&PBEZA>=0.7,track1_AR20,track2_AR20);
            EZAC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EZAC_CLR1=FILLRGN(PBEZA<0.7&PBEZA>=0.3,track1_AR20,track2_AR20);
            EZAC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EZAC_CLR0=FILLRGN(PBEZA<0.3&PBEZA>=0d,track1_AR20,track2_AR20);
            EZAC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EZAC_CLRU=FILLRGN((PBEZA<0d),track1_AR20,track2_AR20);
            EZAC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR19=IF((EWZC>0),band15,band16);
            track1_AR19.Name="track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19=IF((EWZC>0),band16,band15);
            track2_AR19.Name="track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData EWZC_CLR3=FILLRGN((PBEWZ>=1d),track1_AR19,track2_AR19);
            EWZC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWZC_CLR2=FILLRGN(PBEWZ<1d&PBEWZ>=0.7,track1_AR19,track2_AR19);
            EWZC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWZC_CLR1=FILLRGN(PBEWZ<0.7&PBEWZ>=0.3,track1_AR19,track2_AR19);
            EWZC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWZC_CLR0=FILLRGN(PBEWZ<0.3&PBEWZ>=0d,track1_AR19,track2_AR19);
            EWZC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWZC_CLRU=FILLRGN((PBEWZ<0d),track1_AR19,track2_AR19);
            EWZC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR18=IF((EWYC>0),band16,band17);
            track1_AR18.Name="track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18=IF((EWYC>0),band17,band16);
            track2_AR18.Name="track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData EWYC_CLR3=FILLRGN((PBEWY>=1d),track1_AR18,track2_AR18);
            EWYC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWYC_CLR2=FILLRGN(PBEWY<1d&PBEWY>=0.7,track1_AR18,track2_AR18);
            EWYC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWYC_CLR1=FILLRGN(PBEWY<0.7&PBEWY>=0.3,track1_AR18,track2_AR18);
            EWYC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWYC_CLR0=FILLRGN(PBEWY<0.3&PBEWY>=0d,track1_AR18,track2_AR18);
            EWYC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWYC_CLRU=FILLRGN((PBEWY<0d),track1_AR18,track2_AR18);
            EWYC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR17=IF((EWWC>0),band17,band18);
            track1_AR17.Name="track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17=IF((EWWC>0),band18,band17);
            track2_AR17.Name="track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData EWWC_CLR3=FILLRGN((PBEWW>=1d),track1_AR17,track2_AR17);
            EWWC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWWC_CLR2=FILLRGN(PBEWW<1d&PBEWW>=0.7,track1_AR17,track2_AR17);
            EWWC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWWC_CLR1=FILLRGN(PBEWW<0.7&PBEWW>=0.3,track1_AR17,track2_AR17);
            EWWC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWWC_CLR0=FILLRGN(PBEWW<0.3&PBEWW>=0d,track1_AR17,track2_AR17);
            EWWC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWWC_CLRU=FILLRGN((PBEWW<0d),track1_AR17,track2_AR17);
            EWWC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Strip for SYM16 between band18 (30) and band19 (28), just below the middle of the
            // ladder.
            FormulaData track1_AR16=IF((EWUC>0),band18,band19);
            track1_AR16.Name="track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16=IF((EWUC>0),band19,band18);
            track2_AR16.Name="track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData EWUC_CLR3=FILLRGN((PBEWU>=1d),track1_AR16,track2_AR16);
            EWUC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWUC_CLR2=FILLRGN(PBEWU<1d&PBEWU>=0.7,track1_AR16,track2_AR16);
            EWUC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWUC_CLR1=FILLRGN(PBEWU<0.7&PBEWU>=0.3,track1_AR16,track2_AR16);
            EWUC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWUC_CLR0=FILLRGN(PBEWU<0.3&PBEWU>=0d,track1_AR16,track2_AR16);
            EWUC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWUC_CLRU=FILLRGN((PBEWU<0d),track1_AR16,track2_AR16);
            EWUC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR15=IF((EWTC>0),band19,band20);
            track1_AR15.Name="track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15=IF((EWTC>0),band20,band19);
            track2_AR15.Name="track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData EWTC_CLR3=FILLRGN((PBEWT>=1d),track1_AR15,track2_AR15);
            EWTC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWTC_CLR2=FILLRGN(PBEWT<1d&PBEWT>=0.7,track1_AR15,track2_AR15);
            EWTC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWTC_CLR1=FILLRGN(PBEWT<0.7&PBEWT>=0.3,track1_AR15,track2_AR15);
            EWTC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWTC_CLR0=FILLRGN(PBEWT<0.3&PBEWT>=0d,track1_AR15,track2_AR15);
            EWTC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWTC_CLRU=FILLRGN((PBEWT<0d),track1_AR15,track2_AR15);
            EWTC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR14=IF((EWSC>0),band20,band21);
            track1_AR14.Name="track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14=IF((EWSC>0),band21,band20);
            track2_AR14.Name="track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData EWSC_CLR3=FILLRGN((PBEWS>=1d),track1_AR14,track2_AR14);
            EWSC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWSC_CLR2=FILLRGN(PBEWS<1d&PBEWS>=0.7,track1_AR14,track2_AR14);
            EWSC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWSC_CLR1=FILLRGN(PBEWS<0.7&PBEWS>=0.3,track1_AR14,track2_AR14);
            EWSC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWSC_CLR0=FILLRGN(PBEWS<0.3&PBEWS>=0d,track1_AR14,track2_AR14);
            EWSC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWSC_CLRU=FILLRGN((PBEWS<0d),track1_AR14,track2_AR14);
            EWSC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR13=IF((EWQC>0),band21,band22);
            track1_AR13.Name="track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13=IF((EWQC>0),band22,band21);
            track2_AR13.Name="track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData EWQC_CLR3=FILLRGN((PBEWQ>=1d),track1_AR13,track2_AR13);
            EWQC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWQC_CLR2=FILLRGN(PBEWQ<1d&PBEWQ>=0.7,track1_AR13,track2_AR13);
            EWQC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWQC_CLR1=FILLRGN(PBEWQ<0.7&PBEWQ>=0.3,track1_AR13,track2_AR13);
            EWQC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWQC_CLR0=FILLRGN(PBEWQ<0.3&PBEWQ>=0d,track1_AR13,track2_AR13);
            EWQC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWQC_CLRU=FILLRGN((PBEWQ<0d),track1_AR13,track2_AR13);
            EWQC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR12=IF((EWPC>0),band22,band23);
            track1_AR12.Name="track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12=IF((EWPC>0),band23,band22);
            track2_AR12.Name="track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData EWPC_CLR3=FILLRGN((PBEWP>=1d),track1_AR12,track2_AR12);
            EWPC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWPC_CLR2=FILLRGN(PBEWP<1d&PBEWP>=0.7,track1_AR12,track2_AR12);
            EWPC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWPC_CLR1=FILLRGN(PBEWP<0.7&PBEWP>=0.3,track1_AR12,track2_AR12);
            EWPC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWPC_CLR0=FILLRGN(PBEWP<0.3&PBEWP>=0d,track1_AR12,track2_AR12);
            EWPC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWPC_CLRU=FILLRGN((PBEWP<0d),track1_AR12,track2_AR12);
            EWPC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR11=IF((EWMC>0),band23,band24);
            track1_AR11.Name="track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11=IF((EWMC>0),band24,band23);
            track2_AR11.Name="track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData EWMC_CLR3=FILLRGN((PBEWM>=1d),track1_AR11,track2_AR11);
            EWMC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWMC_CLR2=FILLRGN(PBEWM<1d&PBEWM>=0.7,track1_AR11,track2_AR11);
            EWMC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWMC_CLR1=FILLRGN(PBEWM<0.7&PBEWM>=0.3,track1_AR11,track2_AR11);
            EWMC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWMC_CLR0=FILLRGN(PBEWM<0.3&PBEWM>=0d,track1_AR11,track2_AR11);
            EWMC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWMC_CLRU=FILLRGN((PBEWM<0d),track1_AR11,track2_AR11);
            EWMC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR10=IF((EWLC>0),band24,band25);
            track1_AR10.Name="track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10=IF((EWLC>0),band25,band24);
            track2_AR10.Name="track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData EWLC_CLR3=FILLRGN((PBEWL>=1d),track1_AR10,track2_AR10);
            EWLC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWLC_CLR2=FILLRGN(PBEWL<1d&PBEWL>=0.7,track1_AR10,track2_AR10);
            EWLC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWLC_CLR1=FILLRGN(PBEWL<0.7&PBEWL>=0.3,track1_AR10,track2_AR10);
            EWLC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWLC_CLR0=FILLRGN(PBEWL<0.3&PBEWL>=0d,track1_AR10,track2_AR10);
            EWLC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWLC_CLRU=FILLRGN((PBEWL<0d),track1_AR10,track2_AR10);
            EWLC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Strip for SYM9 between band25 (16) and band26 (14).
            FormulaData track1_AR9=IF((EWJC>0),band25,band26);
            track1_AR9.Name="track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9=IF((EWJC>0),band26,band25);
            track2_AR9.Name="track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData EWJC_CLR3=FILLRGN((PBEWJ>=1d),track1_AR9,track2_AR9);
            EWJC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWJC_CLR2=FILLRGN(PBEWJ<1d&PBEWJ>=0.7,track1_AR9,track2_AR9);
            EWJC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWJC_CLR1=FILLRGN(PBEWJ<0.7&PBEWJ>=0.3,track1_AR9,track2_AR9);
            EWJC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWJC_CLR0=FILLRGN(PBEWJ<0.3&PBEWJ>=0d,track1_AR9,track2_AR9);
            EWJC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWJC_CLRU=FILLRGN((PBEWJ<0d),track1_AR9,track2_AR9);
            EWJC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR8=IF((EWHC>0),band26,band27);
            track1_AR8.Name="track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8=IF((EWHC>0),band27,band26);
            track2_AR8.Name="track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData EWHC_CLR3=FILLRGN((PBEWH>=1d),track1_AR8,track2_AR8);
            EWHC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWHC_CLR2=FILLRGN(PBEWH<1d&PBEWH>=0.7,track1_AR8,track2_AR8);
            EWHC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWHC_CLR1=FILLRGN(PBEWH<0.7&PBEWH>=0.3,track1_AR8,track2_AR8);
            EWHC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWHC_CLR0=FILLRGN(PBEWH<0.3&PBEWH>=0d,track1_AR8,track2_AR8);
            EWHC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWHC_CLRU=FILLRGN((PBEWH<0d),track1_AR8,track2_AR8);
            EWHC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR7=IF((EWGC>0),band27,band28);
            track1_AR7.Name="track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7=IF((EWGC>0),band28,band27);
            track2_AR7.Name="track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData EWGC_CLR3=FILLRGN((PBEWG>=1d),track1_AR7,track2_AR7);
            EWGC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWGC_CLR2=FILLRGN(PBEWG<1d&PBEWG>=0.7,track1_AR7,track2_AR7);
            EWGC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWGC_CLR1=FILLRGN(PBEWG<0.7&PBEWG>=0.3,track1_AR7,track2_AR7);
            EWGC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWGC_CLR0=FILLRGN(PBEWG<0.3&PBEWG>=0d,track1_AR7,track2_AR7);
            EWGC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWGC_CLRU=FILLRGN((PBEWG<0d),track1_AR7,track2_AR7);
            EWGC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR6=IF((EWDC>0),band28,band29);
            track1_AR6.Name="track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6=IF((EWDC>0),band29,band28);
            track2_AR6.Name="track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData EWDC_CLR3=FILLRGN((PBEWD>=1d),track1_AR6,track2_AR6);
            EWDC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWDC_CLR2=FILLRGN(PBEWD<1d&PBEWD>=0.7,track1_AR6,track2_AR6);
            EWDC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWDC_CLR1=FILLRGN(PBEWD<0.7&PBEWD>=0.3,track1_AR6,track2_AR6);
            EWDC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWDC_CLR0=FILLRGN(PBEWD<0.3&PBEWD>=0d,track1_AR6,track2_AR6);
            EWDC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWDC_CLRU=FILLRGN((PBEWD<0d),track1_AR6,track2_AR6);
            EWDC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR5=IF((EWCC>0),band29,band30);
            track1_AR5.Name="track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5=IF((EWCC>0),band30,band29);
            track2_AR5.Name="track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData EWCC_CLR3=FILLRGN((PBEWC>=1d),track1_AR5,track2_AR5);
            EWCC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWCC_CLR2=FILLRGN(PBEWC<1d&PBEWC>=0.7,track1_AR5,track2_AR5);
            EWCC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWCC_CLR1=FILLRGN(PBEWC<0.7&PBEWC>=0.3,track1_AR5,track2_AR5);
            EWCC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWCC_CLR0=FILLRGN(PBEWC<0.3&PBEWC>=0d,track1_AR5,track2_AR5);
            EWCC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWCC_CLRU=FILLRGN((PBEWC<0d),track1_AR5,track2_AR5);
            EWCC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR4=IF((EWAC>0),band30,band31);
            track1_AR4.Name="track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4=IF((EWAC>0),band31,band30);
            track2_AR4.Name="track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData EWAC_CLR3=FILLRGN((PBEWA>=1d),track1_AR4,track2_AR4);
            EWAC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EWAC_CLR2=FILLRGN(PBEWA<1d&PBEWA>=0.7,track1_AR4,track2_AR4);
            EWAC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EWAC_CLR1=FILLRGN(PBEWA<0.7&PBEWA>=0.3,track1_AR4,track2_AR4);
            EWAC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EWAC_CLR0=FILLRGN(PBEWA<0.3&PBEWA>=0d,track1_AR4,track2_AR4);
            EWAC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EWAC_CLRU=FILLRGN((PBEWA<0d),track1_AR4,track2_AR4);
            EWAC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            FormulaData track1_AR3=IF((EPPC>0),band31,band32);
            track1_AR3.Name="track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3=IF((EPPC>0),band32,band31);
            track2_AR3.Name="track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData EPPC_CLR3=FILLRGN((PBEPP>=1d),track1_AR3,track2_AR3);
            EPPC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EPPC_CLR2=FILLRGN(PBEPP<1d&PBEPP>=0.7,track1_AR3,track2_AR3);
            EPPC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EPPC_CLR1=FILLRGN(PBEPP<0.7&PBEPP>=0.3,track1_AR3,track2_AR3);
            EPPC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EPPC_CLR0=FILLRGN(PBEPP<0.3&PBEPP>=0d,track1_AR3,track2_AR3);
            EPPC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EPPC_CLRU=FILLRGN((PBEPP<0d),track1_AR3,track2_AR3);
            EPPC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Strip for SYM2 between band32 (2) and band33 (0). It is the lowest strip that lies
            // entirely inside the nominal 0..66 range.
            FormulaData track1_AR2=IF((EEMC>0),band32,band33);
            track1_AR2.Name="track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2=IF((EEMC>0),band33,band32);
            track2_AR2.Name="track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData EEMC_CLR3=FILLRGN((PBEEM>=1d),track1_AR2,track2_AR2);
            EEMC_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData EEMC_CLR2=FILLRGN(PBEEM<1d&PBEEM>=0.7,track1_AR2,track2_AR2);
            EEMC_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData EEMC_CLR1=FILLRGN(PBEEM<0.7&PBEEM>=0.3,track1_AR2,track2_AR2);
            EEMC_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData EEMC_CLR0=FILLRGN(PBEEM<0.3&PBEEM>=0d,track1_AR2,track2_AR2);
            EEMC_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData EEMC_CLRU=FILLRGN((PBEEM<0d),track1_AR2,track2_AR2);
            EEMC_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Bottom strip, for SYM1, between band33 (0) and band34 (-2). It is the only strip
            // lying below lowest.
            FormulaData track1_AR1=IF((DIAC>0),band33,band34);
            track1_AR1.Name="track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1=IF((DIAC>0),band34,band33);
            track2_AR1.Name="track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            // Same five-tier partition on PB for SYM1. Each threshold literal (1, 0.7, 0.3, 0)
            // appears in two conditions per strip, 66 times in all. Changing a tier boundary
            // therefore means changing it in all 66 places.
            FormulaData DIA_CLR3=FILLRGN((PBDIA>=1d),track1_AR1,track2_AR1);
            DIA_CLR3.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData DIA_CLR2=FILLRGN(PBDIA<1d&PBDIA>=0.7,track1_AR1,track2_AR1);
            DIA_CLR2.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData DIA_CLR1=FILLRGN(PBDIA<0.7&PBDIA>=0.3,track1_AR1,track2_AR1);
            DIA_CLR1.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData DIA_CLR0=FILLRGN(PBDIA<0.3&PBDIA>=0d,track1_AR1,track2_AR1);
            DIA_CLR0.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData DIA_CLRU=FILLRGN((PBDIA<0d),track1_AR1,track2_AR1);
            DIA_CLRU.SetAttrs("ExtendLR,Brush#FF8B0000");
            
            // Turns text visibility off for both tracks of every strip, 66 calls in all, listed
            // from the bottom strip to the top. Only tracks are passed here, not the fill series.
            // A strip added later needs its two tracks listed here too.
            SETTEXTVISIBLE(track1_AR1,false);
            SETTEXTVISIBLE(track2_AR1,false);
            SETTEXTVISIBLE(track1_AR2,false);
            SETTEXTVISIBLE(track2_AR2,false);
            SETTEXTVISIBLE(track1_AR3,false);
            SETTEXTVISIBLE(track2_AR3,false);
            SETTEXTVISIBLE(track1_AR4,false);
            SETTEXTVISIBLE(track2_AR4,false);
            SETTEXTVISIBLE(track1_AR5,false);
            SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR6,false);
            SETTEXTVISIBLE(track2_AR6,false);
            SETTEXTVISIBLE(track1_AR7,false);
            SETTEXTVISIBLE(track2_AR7,false);
            SETTEXTVISIBLE(track1_AR8,false);
            SETTEXTVISIBLE(track2_AR8,false);
            SETTEXTVISIBLE(track1_AR9,false);
            SETTEXTVISIBLE(track2_AR9,false);
            SETTEXTVISIBLE(track1_AR10,false);
            SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR11,false);
            SETTEXTVISIBLE(track2_AR11,false);
            SETTEXTVISIBLE(track1_AR12,false);
            SETTEXTVISIBLE(track2_AR12,false);
            SETTEXTVISIBLE(track1_AR13,false);
            SETTEXTVISIBLE(track2_AR13,false);
            SETTEXTVISIBLE(track1_AR14,false);
            SETTEXTVISIBLE(track2_AR14,false);
            SETTEXTVISIBLE(track1_AR15,false);
            SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR16,false);
            SETTEXTVISIBLE(track2_AR16,false);
            SETTEXTVISIBLE(track1_AR17,false);
            SETTEXTVISIBLE(track2_AR17,false);
            SETTEXTVISIBLE(track1_AR18,false);
            SETTEXTVISIBLE(track2_AR18,false);
            SETTEXTVISIBLE(track1_AR19,false);
            SETTEXTVISIBLE(track2_AR19,false);
            SETTEXTVISIBLE(track1_AR20,false);
            SETTEXTVISIBLE(track2_AR20,false);
            SETTEXTVISIBLE(track1_AR21,false);
            SETTEXTVISIBLE(track2_AR21,false);
            SETTEXTVISIBLE(track1_AR22,false);
            SETTEXTVISIBLE(track2_AR22,false);
            SETTEXTVISIBLE(track1_AR23,false);
            SETTEXTVISIBLE(track2_AR23,false);
            SETTEXTVISIBLE(track1_AR24,false);
            SETTEXTVISIBLE(track2_AR24,false);
            SETTEXTVISIBLE(track1_AR25,false);
            SETTEXTVISIBLE(track2_AR25,false);
            SETTEXTVISIBLE(track1_AR26,false);
            SETTEXTVISIBLE(track2_AR26,false);
            SETTEXTVISIBLE(track1_AR27,false);
            SETTEXTVISIBLE(track2_AR27,false);
            SETTEXTVISIBLE(track1_AR28,false);
            SETTEXTVISIBLE(track2_AR28,false);
            SETTEXTVISIBLE(track1_AR29,false);
            SETTEXTVISIBLE(track2_AR29,false);
            SETTEXTVISIBLE(track1_AR30,false);
            SETTEXTVISIBLE(track2_AR30,false);
            SETTEXTVISIBLE(track1_AR31,false);
            SETTEXTVISIBLE(track2_AR31,false);
            SETTEXTVISIBLE(track1_AR32,false);
            SETTEXTVISIBLE(track2_AR32,false);
            SETTEXTVISIBLE(track1_AR33,false);
            SETTEXTVISIBLE(track2_AR33,false);
            // Returns 231 series: for each of the 33 strips, from SYM33 at the top to SYM1 at the
            // bottom, its two tracks followed by its five fills from the top tier to the bottom
            // tier. The per-symbol series (C, middle, bands, PB and the rest) are not placed in
            // the array; only tracks and fills are handed back. The package's second argument is
            // an empty string.
            return new FormulaPackage(new FormulaData[]{track1_AR33,track2_AR33,SPY_CLR3,SPY_CLR2,SPY_CLR1,SPY_CLR0,SPY_CLRU,track1_AR32,track2_AR32,SLVP_CLR3,SLVP_CLR2,SLVP_CLR1,SLVP_CLR0,SLVP_CLRU,track1_AR31,track2_AR31,SLV_CLR3,SLV_CLR2,SLV_CLR1,SLV_CLR0,SLV_CLRU,track1_AR30,track2_AR30,RWR_CLR3,RWR_CLR2,RWR_CLR1,RWR_CLR0,RWR_CLRU,track1_AR29,track2_AR29,PBQQQ_CLR3,PBQQQ_CLR2,PBQQQ_CLR1,PBQQQ_CLR0,PBQQQ_CLRU,track1_AR28,track2_AR28,IWMC_CLR3,IWMC_CLR2,IWMC_CLR1,IWMC_CLR0,IWMC_CLRU,track1_AR27,track2_AR27,IWCC_CLR3,IWCC_CLR2,IWCC_CLR1,IWCC_CLR0,IWCC_CLRU,track1_AR26,track2_AR26,ILFC_CLR3,ILFC_CLR2,ILFC_CLR1,ILFC_CLR0,ILFC_CLRU,track1_AR25,track2_AR25,IJSC_CLR3,IJSC_CLR2,IJSC_CLR1,IJSC_CLR0,IJSC_CLRU,track1_AR24,track2_AR24,IJJC_CLR3,IJJC_CLR2,IJJC_CLR1,IJJC_CLR0,IJJC_CLRU,track1_AR23,track2_AR23,IFNC_CLR3,IFNC_CLR2,IFNC_CLR1,IFNC_CLR0,IFNC_CLRU,track1_AR22,track2_AR22,GLDC_CLR3,GLDC_CLR2,GLDC_CLR1,GLDC_CLR0,GLDC_CLRU,track1_AR21,track2_AR21,FXIC_CLR3,FXIC_CLR2,FXIC_CLR1,FXIC_CLR0,FXIC_CLRU,track1_AR20,track2_AR20,EZAC_CLR3,EZAC_CLR2,EZAC_CLR1,EZAC_CLR0,EZAC_CLRU,track1_AR19,track2_AR19,EWZC_CLR3,EWZC_CLR2,EWZC_CLR1,EWZC_CLR0,EWZC_CLRU,track1_AR18,track2_AR18,EWYC_CLR3,EWYC_CLR2,EWYC_CLR1,EWYC_CLR0,EWYC_CLRU,track1_AR17,track2_AR17,EWWC_CLR3,EWWC_CLR2,EWWC_CLR1,EWWC_CLR0,EWWC_CLRU,track1_AR16,track2_AR16,EWUC_CLR3,EWUC_CLR2,EWUC_CLR1,EWUC_CLR0,EWUC_CLRU,track1_AR15,track2_AR15,EWTC_CLR3,EWTC_CLR2,EWTC_CLR1,EWTC_CLR0,EWTC_CLRU,track1_AR14,track2_AR14,EWSC_CLR3,EWSC_CLR2,EWSC_CLR1,EWSC_CLR0,EWSC_CLRU,track1_AR13,track2_AR13,EWQC_CLR3,EWQC_CLR2,EWQC_CLR1,EWQC_CLR0,EWQC_CLRU,track1_AR12,track2_AR12,EWPC_CLR3,EWPC_CLR2,EWPC_CLR1,EWPC_CLR0,EWPC_CLRU,track1_AR11,track2_AR11,EWMC_CLR3,EWMC_CLR2,EWMC_CLR1,EWMC_CLR0,EWMC_CLRU,track1_AR10,track2_AR10,EWLC_CLR3,EWLC_CLR2,EWLC_CLR1,EWLC_CLR0,EWLC_CLRU,track1_AR9,track2_AR9,EWJC_CLR3,EWJC_CLR2,EWJC_CLR1,EWJC_CLR0,EWJC_CLRU,track1_AR8,track2_AR8,EWHC_CLR3,EWHC_CLR2,EWHC_CLR1,EWHC_CLR0,EWHC_CLRU,track1_AR7,track2_AR7,EWGC_CLR3,EWGC_CLR2,EWGC_CLR1,EWGC_CLR0,EWGC_CLRU,track1_AR6,track2_AR6,EWDC_CLR3,EWDC_CLR2,EWDC_CLR1,EWDC_CLR0,EWDC_CLRU,track1_AR5,track2_AR5,EWCC_CLR3,EWCC_CLR2,EWCC_CLR1,EWCC_CLR0,EWCC_CLRU,track1_AR4,track2_AR4,EWAC_CLR3,EWAC_CLR2,EWAC_CLR1,EWAC_CLR0,EWAC_CLRU,track1_AR3,track2_AR3,EPPC_CLR3,EPPC_CLR2,EPPC_CLR1,EPPC_CLR0,EPPC_CLRU,track1_AR2,track2_AR2,EEMC_CLR3,EEMC_CLR2,EEMC_CLR1,EEMC_CLR0,EEMC_CLRU,track1_AR1,track2_AR1,DIA_CLR3,DIA_CLR2,DIA_CLR1,DIA_CLR0,DIA_CLRU},"");
        }
        /// <summary>
        /// Fixed display name. It does not change with the symbol list or the parameter values.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Binary";
            }
        }
        /// <summary>
        /// Returns an empty description string, so nothing about the parameters or the strips is
        /// reported through this property.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
