/*
 * Builds a chart indicator from bar prices: twenty-four RSI series of the open-close midpoint are
 * paired into fourteen ratios. Each ratio is turned into coloured fill regions on a fixed vertical
 * scale running from 41 down to -1. The constructor registers the twenty-four period parameters,
 * and Run does all the work in one straight pass after storing the data provider it is given.
 * Inside Run, data flows from Price to the RSI series, then to the Diff ratios, then to their
 * envelopes and conditions, and finally into paired track lines and the FILLRGN regions drawn
 * between them. The returned package lists the strips from the top down, each strip's two tracks
 * followed by the fills that share them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator for the "LANDERA" category. Each of fourteen RSI ratios is drawn as three stacked
	/// strips. The statistical-zone strip sits on top, the slope strip in the middle and the
	/// above-or-below-one strip at the bottom. Diff14 takes the top rows and Diff1 the bottom rows.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Two_RSI_Diff_Guppy_Binary : FormulaBase
	{
    /// <summary>
    /// Lookback periods for the twenty-four RSI series, read only in Run: N1 feeds RSIA, N2 feeds
    /// RSIB, and so on up to N24 feeding RSIX. The fields are declared in string order (N1, N10 to
    /// N19, N2, N20 to N24, N3 to N9). So the number in the name, not the position in this list,
    /// tells which RSI a field drives.
    /// </summary>
    public double N1;
    public double N10;
    public double N11;
    public double N12;
    public double N13;
    public double N14;
    public double N15;
    public double N16;
    public double N17;
    public double N18;
    public double N19;
    public double N2;
    public double N20;
    public double N21;
    public double N22;
    public double N23;
    public double N24;
    public double N3;
    public double N4;
    public double N5;
    public double N6;
    public double N7;
    public double N8;
    public double N9;

    /// <summary>
    /// Registers one parameter per period field. The first string of each call matches a field name
    /// exactly, and the second string runs from 3 for N1 up to 240 for N24; the worked examples in
    /// Run use those values as the periods. The third and fourth strings are 0 and 700 in every
    /// call. Renaming a field without changing its string here breaks the one-to-one match between
    /// the two.
    /// </summary>
    public HK_Two_RSI_Diff_Guppy_Binary()
    {
      // Add parameters
      AddParam("N1", "3", "0", "700", "", FormulaParamType.Normal);
      // The calls follow the same string order as the field declarations, so N10 through N19 come
      // before N2. Which RSI a value reaches is fixed in Run by field name, not by the position of
      // the call here.
      AddParam("N10", "32", "0", "700", "", FormulaParamType.Normal);
      AddParam("N11", "35", "0", "700", "", FormulaParamType.Normal);
      AddParam("N12", "40", "0", "700", "", FormulaParamType.Normal);
      AddParam("N13", "45", "0", "700", "", FormulaParamType.Normal);
      AddParam("N14", "48", "0", "700", "", FormulaParamType.Normal);
      AddParam("N15", "50", "0", "700", "", FormulaParamType.Normal);
      AddParam("N16", "60", "0", "700", "", FormulaParamType.Normal);
      AddParam("N17", "80", "0", "700", "", FormulaParamType.Normal);
      AddParam("N18", "100", "0", "700", "", FormulaParamType.Normal);
      AddParam("N19", "120", "0", "700", "", FormulaParamType.Normal);
      AddParam("N2", "5", "0", "700", "", FormulaParamType.Normal);
      AddParam("N20", "140", "0", "700", "", FormulaParamType.Normal);
      AddParam("N21", "160", "0", "700", "", FormulaParamType.Normal);
      AddParam("N22", "180", "0", "700", "", FormulaParamType.Normal);
      AddParam("N23", "200", "0", "700", "", FormulaParamType.Normal);
      AddParam("N24", "240", "0", "700", "", FormulaParamType.Normal);
      AddParam("N3", "8", "0", "700", "", FormulaParamType.Normal);
      AddParam("N4", "10", "0", "700", "", FormulaParamType.Normal);
      AddParam("N5", "12", "0", "700", "", FormulaParamType.Normal);
      AddParam("N6", "15", "0", "700", "", FormulaParamType.Normal);
      AddParam("N7", "20", "0", "700", "", FormulaParamType.Normal);
      AddParam("N8", "25", "0", "700", "", FormulaParamType.Normal);
      AddParam("N9", "30", "0", "700", "", FormulaParamType.Normal);
    }

    /// <summary>
    /// Builds every output series in one pass with no loops or branches; per-bar choices happen
    /// inside the series operators and the IF and FILLRGN calls. Each step uses only series built
    /// earlier, in this order: Price, RSI, Diff, envelope, conditions, band levels, tracks, fills.
    /// Moving a block above the series it reads will not compile, because the local it names is not
    /// yet declared.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // This assignment comes before every use of OPEN and CLOSE. Those two are the only bar data
      // the method reads, and every later series derives from them.
      DataProvider = DP;
      // Formula body
      
    FormulaData Price=(OPEN+CLOSE)/(2);
    // Price is the midpoint of each bar's open and close; for example, an open of 10 and a close
    // of 12 give 11. Every RSI below is computed from this series rather than from CLOSE alone.
    Price.Name="Price";
    
    // Each RSI is taken over Price with its own period field. The letter follows the field number,
    // so RSIA uses N1 (3 by the values in the constructor) and RSIX uses N24 (240). All
    // twenty-four series feed at least one ratio below, and RSIE, RSIG, RSIL and RSIP each feed
    // two.
    FormulaData RSIA=RSI(Price,N1);
    RSIA.Name= "RSIA";
    
    FormulaData RSIB=RSI(Price,N2);
    RSIB.Name= "RSIB";
    
    FormulaData RSIC=RSI(Price,N3);
    RSIC.Name= "RSIC";
    
    FormulaData RSID=RSI(Price,N4);
    RSID.Name= "RSID";
    
    FormulaData RSIE=RSI(Price,N5);
    RSIE.Name= "RSIE";
    
    FormulaData RSIF=RSI(Price,N6);
    RSIF.Name= "RSIF";
    
    FormulaData RSIG=RSI(Price,N7);
    RSIG.Name= "RSIG";
    
    FormulaData RSIH=RSI(Price,N8);
    RSIH.Name= "RSIH";
    
    FormulaData RSII=RSI(Price,N9);
    RSII.Name= "RSII";
    
    FormulaData RSIJ=RSI(Price,N10);
    RSIJ.Name= "RSIJ";
    
    FormulaData RSIK=RSI(Price,N11);
    RSIK.Name= "RSIK";
    
    FormulaData RSIL=RSI(Price,N12);
    RSIL.Name= "RSIL";
    
    FormulaData RSIM=RSI(Price,N13);
    RSIM.Name= "RSIM";
    
    FormulaData RSIN=RSI(Price,N14);
    RSIN.Name= "RSIN";
    
    // RSIO (N15, 50) and RSIP (N16, 60) are the numerators of the two top ratios, Diff13 and
    // Diff14. RSIP also serves as the denominator of Diff6, so N16 moves both rows.
    FormulaData RSIO=RSI(Price,N15);
    RSIO.Name= "RSIO";
    
    FormulaData RSIP=RSI(Price,N16);
    RSIP.Name= "RSIP";
    
    FormulaData RSIQ=RSI(Price,N17);
    RSIQ.Name= "RSIQ";
    
    FormulaData RSIR=RSI(Price,N18);
    RSIR.Name= "RSIR";
    
    FormulaData RSIS=RSI(Price,N19);
    RSIS.Name= "RSIS";
    
    FormulaData RSIT=RSI(Price,N20);
    RSIT.Name= "RSIT";
    
    FormulaData RSIU=RSI(Price,N21);
    RSIU.Name= "RSIU";
    
    FormulaData RSIV=RSI(Price,N22);
    RSIV.Name= "RSIV";
    
    FormulaData RSIW=RSI(Price,N23);
    RSIW.Name= "RSIW";
    
    FormulaData RSIX=RSI(Price,N24);
    RSIX.Name= "RSIX";
    
    // Each Diff divides a shorter-period RSI by a longer-period one. With the constructor's values
    // every pair is in a 1 to 4 ratio: Diff1 is RSI(3)/RSI(12), Diff2 is RSI(5)/RSI(20), and so on
    // up to Diff14, which is RSI(60)/RSI(240). A value above 1 means the faster RSI reads higher
    // than the slower one; for example, RSIA 60 over RSIE 50 gives Diff1 = 1.2.
    FormulaData Diff1=RSIA/RSIE;
    Diff1.Name= "Diff1";
    
    FormulaData Diff2=RSIB/RSIG;
    Diff2.Name= "Diff2";
    
    FormulaData Diff3=RSIC/RSIJ;
    Diff3.Name= "Diff3";
    
    FormulaData Diff4=RSID/RSIL;
    Diff4.Name= "Diff4";
    
    // RSIE comes back here as a numerator after serving as Diff1's denominator. RSIG (Diff2, then
    // Diff7), RSIL (Diff4, then Diff11) and RSIP (Diff6, then Diff14) are reused the same way.
    // Changing N5, N7, N12 or N16 therefore moves two ratios, and so two groups of strips, at
    // once.
    FormulaData Diff5=RSIE/RSIN;
    Diff5.Name= "Diff5";
    
    FormulaData Diff6=RSIF/RSIP;
    Diff6.Name= "Diff6";
    
    FormulaData Diff7=RSIG/RSIQ;
    Diff7.Name= "Diff7";
    
    FormulaData Diff8=RSIH/RSIR;
    Diff8.Name= "Diff8";
    
    FormulaData Diff9=RSII/RSIS;
    Diff9.Name= "Diff9";
    
    // Diff10 starts from RSIK, not RSIJ, because RSIJ (N10) is only the denominator of Diff3. With
    // the constructor's values this gives RSI(35)/RSI(140). Up to Diff9 the numerator's RSI letter
    // matches the letter used for that ratio in the UZ, LZ and Con names; from here on the two
    // letters differ.
    FormulaData Diff10=RSIK/RSIT;
    Diff10.Name= "Diff10";
    
    FormulaData Diff11=RSIL/RSIU;
    Diff11.Name= "Diff11";
    
    FormulaData Diff12=RSIM/RSIV;
    Diff12.Name= "Diff12";
    
    // Diff13 passes over RSIN, which serves only as Diff5's denominator, and takes RSIO over RSIW,
    // that is RSI(50)/RSI(200) with the constructor's values.
    FormulaData Diff13=RSIO/RSIW;
    Diff13.Name= "Diff13";
    
    // Diff14 drives the three topmost strips, BR1 to BR3.
    FormulaData Diff14=RSIP/RSIX;
    Diff14.Name= "Diff14";
    
    // UZ and LZ bracket each ratio at MA plus or minus 1.3185 times STD, both computed over a
    // fixed 34 bars that is not a parameter. For example, a 34-bar MA of 1.05 with an STD of 0.02
    // gives UZA = 1.05 + 0.02637 = 1.07637 and LZA = 1.02363. The suffix letter matches the Diff
    // number (A for Diff1 through N for Diff14), not the RSI letters, so UZJ belongs to Diff10.
    FormulaData UZA=MA(Diff1,34)+1.3185*STD(Diff1,34);
    UZA.Name= "UZA";
    
    // LZ and UZ always differ by 2 × 1.3185 × STD = 2.637 × STD. With the numbers above they sit
    // 0.05274 apart, and when STD is 0 they coincide at the MA.
    FormulaData LZA=MA(Diff1,34)-1.3185*STD(Diff1,34);
    LZA.Name= "LZA";
    
    FormulaData UZB=MA(Diff2,34)+1.3185*STD(Diff2,34);
    UZB.Name= "UZB";
    
    FormulaData LZB=MA(Diff2,34)-1.3185*STD(Diff2,34);
    LZB.Name= "LZB";
    
    FormulaData UZC=MA(Diff3,34)+1.3185*STD(Diff3,34);
    UZC.Name= "UZC";
    
    FormulaData LZC=MA(Diff3,34)-1.3185*STD(Diff3,34);
    LZC.Name= "LZC";
    
    FormulaData UZD=MA(Diff4,34)+1.3185*STD(Diff4,34);
    UZD.Name= "UZD";
    
    FormulaData LZD=MA(Diff4,34)-1.3185*STD(Diff4,34);
    LZD.Name= "LZD";
    
    FormulaData UZE=MA(Diff5,34)+1.3185*STD(Diff5,34);
    UZE.Name= "UZE";
    
    FormulaData LZE=MA(Diff5,34)-1.3185*STD(Diff5,34);
    LZE.Name= "LZE";
    
    FormulaData UZF=MA(Diff6,34)+1.3185*STD(Diff6,34);
    UZF.Name= "UZF";
    
    FormulaData LZF=MA(Diff6,34)-1.3185*STD(Diff6,34);
    LZF.Name= "LZF";
    
    FormulaData UZG=MA(Diff7,34)+1.3185*STD(Diff7,34);
    UZG.Name= "UZG";
    
    FormulaData LZG=MA(Diff7,34)-1.3185*STD(Diff7,34);
    LZG.Name= "LZG";
    
    FormulaData UZH=MA(Diff8,34)+1.3185*STD(Diff8,34);
    UZH.Name= "UZH";
    
    FormulaData LZH=MA(Diff8,34)-1.3185*STD(Diff8,34);
    LZH.Name= "LZH";
    
    FormulaData UZI=MA(Diff9,34)+1.3185*STD(Diff9,34);
    UZI.Name= "UZI";
    
    FormulaData LZI=MA(Diff9,34)-1.3185*STD(Diff9,34);
    LZI.Name= "LZI";
    
    FormulaData UZJ=MA(Diff10,34)+1.3185*STD(Diff10,34);
    UZJ.Name= "UZJ";
    
    FormulaData LZJ=MA(Diff10,34)-1.3185*STD(Diff10,34);
    LZJ.Name= "LZJ";
    
    FormulaData UZK=MA(Diff11,34)+1.3185*STD(Diff11,34);
    UZK.Name= "UZK";
    
    FormulaData LZK=MA(Diff11,34)-1.3185*STD(Diff11,34);
    LZK.Name= "LZK";
    
    FormulaData UZL=MA(Diff12,34)+1.3185*STD(Diff12,34);
    UZL.Name= "UZL";
    
    FormulaData LZL=MA(Diff12,34)-1.3185*STD(Diff12,34);
    LZL.Name= "LZL";
    
    FormulaData UZM=MA(Diff13,34)+1.3185*STD(Diff13,34);
    UZM.Name= "UZM";
    
    FormulaData LZM=MA(Diff13,34)-1.3185*STD(Diff13,34);
    LZM.Name= "LZM";
    
    // UZN and LZN feed the very top strip, BR1, which is the first zone strip drawn.
    FormulaData UZN=MA(Diff14,34)+1.3185*STD(Diff14,34);
    UZN.Name= "UZN";
    
    FormulaData LZN=MA(Diff14,34)-1.3185*STD(Diff14,34);
    LZN.Name= "LZN";
    
    // Con1 and Con2 split each ratio at exactly 1 using strict comparisons, so a ratio equal to 1
    // sets neither. The bottom strip later uses >= 1 and so counts that same bar as above 1, while
    // its slope strip gets no fill. Con names carry the same suffix letter as UZ and LZ.
    FormulaData Con1A=Diff1>1;
    Con1A.Name= "Con1A";
    
    FormulaData Con2A=Diff1<1;
    Con2A.Name= "Con2A";
    
    // Con3 and Con4 compare the ratio with REF(Diff1,1), its value one step back. A ratio that has
    // not changed sets neither, so on that bar the slope strip matches none of its four fills.
    FormulaData Con3A=Diff1>REF(Diff1,1);
    Con3A.Name= "Con3A";
    
    FormulaData Con4A=Diff1<REF(Diff1,1);
    Con4A.Name= "Con4A";
    
    FormulaData Con1B=Diff2>1;
    Con1B.Name= "Con1B";
    
    FormulaData Con2B=Diff2<1;
    Con2B.Name= "Con2B";
    
    FormulaData Con3B=Diff2>REF(Diff2,1);
    Con3B.Name= "Con3B";
    
    FormulaData Con4B=Diff2<REF(Diff2,1);
    Con4B.Name= "Con4B";
    
    FormulaData Con1C=Diff3>1;
    Con1C.Name= "Con1C";
    
    FormulaData Con2C=Diff3<1;
    Con2C.Name= "Con2C";
    
    FormulaData Con3C=Diff3>REF(Diff3,1);
    Con3C.Name= "Con3C";
    
    FormulaData Con4C=Diff3<REF(Diff3,1);
    Con4C.Name= "Con4C";
    
    FormulaData Con1D=Diff4>1;
    Con1D.Name= "Con1D";
    
    FormulaData Con2D=Diff4<1;
    Con2D.Name= "Con2D";
    
    FormulaData Con3D=Diff4>REF(Diff4,1);
    Con3D.Name= "Con3D";
    
    FormulaData Con4D=Diff4<REF(Diff4,1);
    Con4D.Name= "Con4D";
    
    FormulaData Con1E=Diff5>1;
    Con1E.Name= "Con1E";
    
    FormulaData Con2E=Diff5<1;
    Con2E.Name= "Con2E";
    
    FormulaData Con3E=Diff5>REF(Diff5,1);
    Con3E.Name= "Con3E";
    
    FormulaData Con4E=Diff5<REF(Diff5,1);
    Con4E.Name= "Con4E";
    
    FormulaData Con1F=Diff6>1;
    Con1F.Name= "Con1F";
    
    FormulaData Con2F=Diff6<1;
    Con2F.Name= "Con2F";
    
    FormulaData Con3F=Diff6>REF(Diff6,1);
    Con3F.Name= "Con3F";
    
    FormulaData Con4F=Diff6<REF(Diff6,1);
    Con4F.Name= "Con4F";
    
    FormulaData Con1G=Diff7>1;
    Con1G.Name= "Con1G";
    
    FormulaData Con2G=Diff7<1;
    Con2G.Name= "Con2G";
    
    FormulaData Con3G=Diff7>REF(Diff7,1);
    Con3G.Name= "Con3G";
    
    FormulaData Con4G=Diff7<REF(Diff7,1);
    Con4G.Name= "Con4G";
    
    FormulaData Con1H=Diff8>1;
    Con1H.Name= "Con1H";
    
    FormulaData Con2H=Diff8<1;
    Con2H.Name= "Con2H";
    
    FormulaData Con3H=Diff8>REF(Diff8,1);
    Con3H.Name= "Con3H";
    
    FormulaData Con4H=Diff8<REF(Diff8,1);
    Con4H.Name= "Con4H";
    
    FormulaData Con1I=Diff9>1;
    Con1I.Name= "Con1I";
    
    FormulaData Con2I=Diff9<1;
    Con2I.Name= "Con2I";
    
    FormulaData Con3I=Diff9>REF(Diff9,1);
    Con3I.Name= "Con3I";
    
    FormulaData Con4I=Diff9<REF(Diff9,1);
    Con4I.Name= "Con4I";
    
    FormulaData Con1J=Diff10>1;
    Con1J.Name= "Con1J";
    
    FormulaData Con2J=Diff10<1;
    Con2J.Name= "Con2J";
    
    FormulaData Con3J=Diff10>REF(Diff10,1);
    Con3J.Name= "Con3J";
    
    FormulaData Con4J=Diff10<REF(Diff10,1);
    Con4J.Name= "Con4J";
    
    FormulaData Con1K=Diff11>1;
    Con1K.Name= "Con1K";
    
    FormulaData Con2K=Diff11<1;
    Con2K.Name= "Con2K";
    
    FormulaData Con3K=Diff11>REF(Diff11,1);
    Con3K.Name= "Con3K";
    
    FormulaData Con4K=Diff11<REF(Diff11,1);
    Con4K.Name= "Con4K";
    
    FormulaData Con1L=Diff12>1;
    Con1L.Name= "Con1L";
    
    FormulaData Con2L=Diff12<1;
    Con2L.Name= "Con2L";
    
    FormulaData Con3L=Diff12>REF(Diff12,1);
    Con3L.Name= "Con3L";
    
    FormulaData Con4L=Diff12<REF(Diff12,1);
    Con4L.Name= "Con4L";
    
    FormulaData Con1M=Diff13>1;
    Con1M.Name= "Con1M";
    
    FormulaData Con2M=Diff13<1;
    Con2M.Name= "Con2M";
    
    FormulaData Con3M=Diff13>REF(Diff13,1);
    Con3M.Name= "Con3M";
    
    FormulaData Con4M=Diff13<REF(Diff13,1);
    Con4M.Name= "Con4M";
    
    // Con1N to Con4N drive the slope strip of Diff14, BR2, the second row from the top.
    FormulaData Con1N=Diff14>1;
    Con1N.Name= "Con1N";
    
    FormulaData Con2N=Diff14<1;
    Con2N.Name= "Con2N";
    
    FormulaData Con3N=Diff14>REF(Diff14,1);
    Con3N.Name= "Con3N";
    
    FormulaData Con4N=Diff14<REF(Diff14,1);
    Con4N.Name= "Con4N";
    
    // width, lowest and highest are constants, not data, and together they fix the vertical scale:
    // BandWidth = (42 - 0) / 42 = 1, so each strip is one unit tall. Changing width without
    // changing highest changes BandWidth; for example, width 84 gives 0.5, and all 43 levels then
    // pack toward 42.
    FormulaData width=42;
    width.Name = "width";
  
    FormulaData lowest=0;
    lowest.Name = "lowest";
  
    FormulaData highest=42;
    highest.Name = "highest";
  
    FormulaData BandWidth=(highest-lowest)/width;
    BandWidth.Name = "BandWidth";
  
    // Each band sits one BandWidth below the one before, so bandk = 42 - k: band1 = 41, band2 =
    // 40, and so on down to band42 = 0 and band43 = -1. The levels serve as the edges that the
    // track series choose between.
    FormulaData band1=highest-BandWidth;
    band1.Name = "band1";
    band1.SetAttrs("Width2,ColorBlack");
  
    FormulaData band2=band1-BandWidth;
    band2.Name = "band2";
    band2.SetAttrs("Width2,ColorBlack");
  
    FormulaData band3=band2-BandWidth;
    band3.Name = "band3";
    band3.SetAttrs("Width2,ColorBlack");
  
    FormulaData band4=band3-BandWidth;
    band4.Name = "band4";
    band4.SetAttrs("Width2,ColorBlack");
  
    FormulaData band5=band4-BandWidth;
    band5.Name = "band5";
    band5.SetAttrs("Width2,ColorBlack");
  
    FormulaData band6=band5-BandWidth;
    band6.Name = "band6";
    band6.SetAttrs("Width2,ColorBlack");
  
    FormulaData band7=band6-BandWidth;
    band7.Name = "band7";
    band7.SetAttrs("Width2,ColorBlack");
  
    FormulaData band8=band7-BandWidth;
    band8.Name = "band8";
    band8.SetAttrs("Width2,ColorBlack");
  
    FormulaData band9=band8-BandWidth;
    band9.Name = "band9";
    band9.SetAttrs("Width2,ColorBlack");
  
    FormulaData band10=band9-BandWidth;
    band10.Name = "band10";
    band10.SetAttrs("Width2,ColorBlack");
  
    FormulaData band11=band10-BandWidth;
    band11.Name = "band11";
    band11.SetAttrs("Width2,ColorBlack");
  
    FormulaData band12=band11-BandWidth;
    band12.Name = "band12";
    band12.SetAttrs("Width2,ColorBlack");
  
    FormulaData band13=band12-BandWidth;
    band13.Name = "band13";
    band13.SetAttrs("Width2,ColorBlack");
  
    FormulaData band14=band13-BandWidth;
    band14.Name = "band14";
    band14.SetAttrs("Width2,ColorBlack");
  
    FormulaData band15=band14-BandWidth;
    band15.Name = "band15";
    band15.SetAttrs("Width2,ColorBlack");
  
    FormulaData band16=band15-BandWidth;
    band16.Name = "band16";
    band16.SetAttrs("Width2,ColorBlack");
  
    FormulaData band17=band16-BandWidth;
    band17.Name = "band17";
    band17.SetAttrs("Width2,ColorBlack");
  
    FormulaData band18=band17-BandWidth;
    band18.Name = "band18";
    band18.SetAttrs("Width2,ColorBlack");
  
    FormulaData band19=band18-BandWidth;
    band19.Name = "band19";
    band19.SetAttrs("Width2,ColorBlack");
  
    FormulaData band20=band19-BandWidth;
    band20.Name = "band20";
    band20.SetAttrs("Width2,ColorBlack");
  
    FormulaData band21=band20-BandWidth;
    band21.Name = "band21";
    band21.SetAttrs("Width2,ColorBlack");
  
    FormulaData band22=band21-BandWidth;
    band22.Name = "band22";
    band22.SetAttrs("Width2,ColorBlack");
  
    FormulaData band23=band22-BandWidth;
    band23.Name = "band23";
    band23.SetAttrs("Width2,ColorBlack");
  
    FormulaData band24=band23-BandWidth;
    band24.Name = "band24";
    band24.SetAttrs("Width2,ColorBlack");
  
    FormulaData band25=band24-BandWidth;
    band25.Name = "band25";
    band25.SetAttrs("Width2,ColorBlack");
  
    FormulaData band26=band25-BandWidth;
    band26.Name = "band26";
    band26.SetAttrs("Width2,ColorBlack");
  
    FormulaData band27=band26-BandWidth;
    band27.Name = "band27";
    band27.SetAttrs("Width2,ColorBlack");
  
    FormulaData band28=band27-BandWidth;
    band28.Name = "band28";
    band28.SetAttrs("Width2,ColorBlack");
  
    FormulaData band29=band28-BandWidth;
    band29.Name = "band29";
    band29.SetAttrs("Width2,ColorBlack");
  
    FormulaData band30=band29-BandWidth;
    band30.Name = "band30";
    band30.SetAttrs("Width2,ColorBlack");
  
    FormulaData band31=band30-BandWidth;
    band31.Name = "band31";
    band31.SetAttrs("Width2,ColorBlack");
  
    FormulaData band32=band31-BandWidth;
    band32.Name = "band32";
    band32.SetAttrs("Width2,ColorBlack");
  
    FormulaData band33=band32-BandWidth;
    band33.Name = "band33";
    band33.SetAttrs("Width2,ColorBlack");
  
    FormulaData band34=band33-BandWidth;
    band34.Name = "band34";
    band34.SetAttrs("Width2,ColorBlack");
  
    FormulaData band35=band34-BandWidth;
    band35.Name = "band35";
    band35.SetAttrs("Width2,ColorBlack");
  
    FormulaData band36=band35-BandWidth;
    band36.Name = "band36";
    band36.SetAttrs("Width2,ColorBlack");
  
    FormulaData band37=band36-BandWidth;
    band37.Name = "band37";
    band37.SetAttrs("Width2,ColorBlack");
  
    FormulaData band38=band37-BandWidth;
    band38.Name = "band38";
    band38.SetAttrs("Width2,ColorBlack");
  
    FormulaData band39=band38-BandWidth;
    band39.Name = "band39";
    band39.SetAttrs("Width2,ColorBlack");
  
    FormulaData band40=band39-BandWidth;
    band40.Name = "band40";
    band40.SetAttrs("Width2,ColorBlack");
  
    FormulaData band41=band40-BandWidth;
    band41.Name = "band41";
    band41.SetAttrs("Width2,ColorBlack");
  
    FormulaData band42=band41-BandWidth;
    band42.Name = "band42";
    band42.SetAttrs("Width2,ColorBlack");
  
    // Forty-three levels give forty-two gaps, one for each strip. band43 = -1 is the lower edge of
    // the last strip, BR42, which spans 0 to -1, so the lowest strip ends one unit below lowest.
    FormulaData band43=band42-BandWidth;
    band43.Name = "band43";
    band43.SetAttrs("Width2,ColorBlack");
  
    // Each strip is drawn between a track1 and track2 pair built from two adjacent bands. When
    // Diff14 >= 1, track1_BR1 is band1 (41) and track2_BR1 is band2 (40); otherwise the two swap,
    // giving 40 and 41. Either way the pair spans the same strip from 41 to 40, so only which edge
    // is track1 depends on the ratio. Every strip below repeats this with its own Diff and its own
    // pair of bands.
    FormulaData track1_BR1=IF(Diff14>=1,band1,band2);
    track1_BR1.Name = "track1_BR1";
    track1_BR1.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR1=IF(Diff14>=1,band2,band1);
    track2_BR1.Name = "track2_BR1";
    track2_BR1.SetAttrs("width1,ColorBlack");
    // The top strip of each ratio has three fills over the same tracks: ratio at or above UZ,
    // ratio below LZ, and ratio strictly between the two. With UZN 1.07637 and LZN 1.02363, a
    // Diff14 of 1.09 takes BR1, 1.00 takes BR1a, and 1.05 takes BR1bABC. A ratio exactly equal to
    // LZN meets none of the three conditions, so that bar has no fill in this strip.
    FormulaData BR1=FILLRGN(Diff14>=UZN,track1_BR1,track2_BR1);
    BR1.SetAttrs("Brush#FFFFFF00");
    // Each brush string holds eight hex digits after the #. Across the file the three zone fills
    // use FFFFFF00, FFFF8C00 and 60A9A9A9, and the between-bands fill is the only one of the three
    // whose first two digits are not FF.
    FormulaData BR1a=FILLRGN(Diff14<LZN,track1_BR1,track2_BR1);
    BR1a.SetAttrs("Brush#FFFF8C00");
    
    // In C#, relational operators bind tighter than &, so this reads as (Diff14 < UZN) & (Diff14 >
    // LZN) without extra parentheses. The same holds for every Con1 & Con3 style condition below.
    FormulaData BR1bABC=FILLRGN(Diff14<UZN&Diff14>LZN,track1_BR1,track2_BR1);
    BR1bABC.SetAttrs("Brush#60A9A9A9");
    // The slope strip sits one unit lower, from band2 (40) to band3 (39), and swaps its edges on
    // Diff14 >= 1 in the same way.
    FormulaData track1_BR2=IF(Diff14>=1,band2,band3);
    track1_BR2.Name = "track1_BR2";
    track1_BR2.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR2=IF(Diff14>=1,band3,band2);
    track2_BR2.Name = "track2_BR2";
    track2_BR2.SetAttrs("width1,ColorBlack");
    // Four fills cross above or below 1 (Con1N, Con2N) with rising or falling (Con3N, Con4N). For
    // example, a Diff14 of 1.10 after 1.05 sets Con1N and Con3N and takes BR2a, while 0.90 after
    // 0.95 sets Con2N and Con4N and takes BR2d. Con1 and Con2 exclude each other, as do Con3 and
    // Con4, so at most one of the four fills applies to a bar.
    FormulaData BR2a=FILLRGN(Con1N&Con3N,track1_BR2,track2_BR2);
    BR2a.SetAttrs("Brush#50008000");
    
    // BR2b uses the same last six digits as BR2a and differs only in the leading pair, 90 against
    // 50. The pair BR2c and BR2d follow the same pattern with their own shared digits.
    FormulaData BR2b=FILLRGN(Con1N&Con4N,track1_BR2,track2_BR2);
    BR2b.SetAttrs("Brush#90008000");
    FormulaData BR2c=FILLRGN(Con2N&Con3N,track1_BR2,track2_BR2);
    BR2c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR2d=FILLRGN(Con2N&Con4N,track1_BR2,track2_BR2);
    BR2d.SetAttrs("Brush#90FF0000");
    // The bottom strip of each ratio, here band3 (39) to band4 (38), has two fills split at Diff14
    // >= 1 and Diff14 < 1. Unlike the two strips above it, these conditions are complementary for
    // any ordinary number, so each such value lands in exactly one of them, and 1.0 goes to BR3.
    FormulaData track1_BR3=IF(Diff14>=1,band3,band4);
    track1_BR3.Name = "track1_BR3";
    track1_BR3.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR3=IF(Diff14>=1,band4,band3);
    track2_BR3.Name = "track2_BR3";
    track2_BR3.SetAttrs("width1,ColorBlack");
    FormulaData BR3=FILLRGN(Diff14>=1,track1_BR3,track2_BR3);
    BR3.SetAttrs("Brush#FF0000FF");
    FormulaData BR3a=FILLRGN(Diff14<1,track1_BR3,track2_BR3);
    BR3a.SetAttrs("Brush#FFFF0000");
    // Diff13's three strips follow directly, covering band4 to band7 (38 down to 35) and using
    // UZM, LZM and Con1M to Con4M. band4 is both the lower edge of BR3 and the upper edge of BR4,
    // so adjacent strips touch with no gap between them.
    FormulaData track1_BR4=IF(Diff13>=1,band4,band5);
    track1_BR4.Name = "track1_BR4";
    track1_BR4.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR4=IF(Diff13>=1,band5,band4);
    track2_BR4.Name = "track2_BR4";
    track2_BR4.SetAttrs("width1,ColorBlack");
    FormulaData BR4=FILLRGN(Diff13>=UZM,track1_BR4,track2_BR4);
    BR4.SetAttrs("Brush#FFFFFF00");
    FormulaData BR4a=FILLRGN(Diff13<LZM,track1_BR4,track2_BR4);
    BR4a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR4bABC=FILLRGN(Diff13<UZM&Diff13>LZM,track1_BR4,track2_BR4);
    BR4bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR5=IF(Diff13>=1,band5,band6);
    track1_BR5.Name = "track1_BR5";
    track1_BR5.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR5=IF(Diff13>=1,band6,band5);
    track2_BR5.Name = "track2_BR5";
    track2_BR5.SetAttrs("width1,ColorBlack");
    // This is the same four-way slope split as BR2a to BR2d, now on Diff13 over the strip from 37
    // to 36.
    FormulaData BR5a=FILLRGN(Con1M&Con3M,track1_BR5,track2_BR5);
    BR5a.SetAttrs("Brush#50008000");
    
    FormulaData BR5b=FILLRGN(Con1M&Con4M,track1_BR5,track2_BR5);
    BR5b.SetAttrs("Brush#90008000");
    FormulaData BR5c=FILLRGN(Con2M&Con3M,track1_BR5,track2_BR5);
    BR5c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR5d=FILLRGN(Con2M&Con4M,track1_BR5,track2_BR5);
    BR5d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR6=IF(Diff13>=1,band6,band7);
    track1_BR6.Name = "track1_BR6";
    track1_BR6.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR6=IF(Diff13>=1,band7,band6);
    track2_BR6.Name = "track2_BR6";
    track2_BR6.SetAttrs("width1,ColorBlack");
    FormulaData BR6=FILLRGN(Diff13>=1,track1_BR6,track2_BR6);
    BR6.SetAttrs("Brush#FF0000FF");
    FormulaData BR6a=FILLRGN(Diff13<1,track1_BR6,track2_BR6);
    BR6a.SetAttrs("Brush#FFFF0000");
    // Diff12 uses suffix L (UZL, LZL, Con1L to Con4L). Its strips BR7 to BR9 span band7 to band10,
    // 35 down to 32.
    FormulaData track1_BR7=IF(Diff12>=1,band7,band8);
    track1_BR7.Name = "track1_BR7";
    track1_BR7.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR7=IF(Diff12>=1,band8,band7);
    track2_BR7.Name = "track2_BR7";
    track2_BR7.SetAttrs("width1,ColorBlack");
    FormulaData BR7=FILLRGN(Diff12>=UZL,track1_BR7,track2_BR7);
    BR7.SetAttrs("Brush#FFFFFF00");
    FormulaData BR7a=FILLRGN(Diff12<LZL,track1_BR7,track2_BR7);
    BR7a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR7bABC=FILLRGN(Diff12<UZL&Diff12>LZL,track1_BR7,track2_BR7);
    BR7bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR8=IF(Diff12>=1,band8,band9);
    track1_BR8.Name = "track1_BR8";
    track1_BR8.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR8=IF(Diff12>=1,band9,band8);
    track2_BR8.Name = "track2_BR8";
    track2_BR8.SetAttrs("width1,ColorBlack");
    FormulaData BR8a=FILLRGN(Con1L&Con3L,track1_BR8,track2_BR8);
    BR8a.SetAttrs("Brush#50008000");
    
    FormulaData BR8b=FILLRGN(Con1L&Con4L,track1_BR8,track2_BR8);
    BR8b.SetAttrs("Brush#90008000");
    FormulaData BR8c=FILLRGN(Con2L&Con3L,track1_BR8,track2_BR8);
    BR8c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR8d=FILLRGN(Con2L&Con4L,track1_BR8,track2_BR8);
    BR8d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR9=IF(Diff12>=1,band9,band10);
    track1_BR9.Name = "track1_BR9";
    track1_BR9.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR9=IF(Diff12>=1,band10,band9);
    track2_BR9.Name = "track2_BR9";
    track2_BR9.SetAttrs("width1,ColorBlack");
    FormulaData BR9=FILLRGN(Diff12>=1,track1_BR9,track2_BR9);
    BR9.SetAttrs("Brush#FF0000FF");
    FormulaData BR9a=FILLRGN(Diff12<1,track1_BR9,track2_BR9);
    BR9a.SetAttrs("Brush#FFFF0000");
    // Diff11 uses suffix K. Its strips BR10 to BR12 span band10 to band13, 32 down to 29.
    FormulaData track1_BR10=IF(Diff11>=1,band10,band11);
    track1_BR10.Name = "track1_BR10";
    track1_BR10.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR10=IF(Diff11>=1,band11,band10);
    track2_BR10.Name = "track2_BR10";
    track2_BR10.SetAttrs("width1,ColorBlack");
    FormulaData BR10=FILLRGN(Diff11>=UZK,track1_BR10,track2_BR10);
    BR10.SetAttrs("Brush#FFFFFF00");
    FormulaData BR10a=FILLRGN(Diff11<LZK,track1_BR10,track2_BR10);
    BR10a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR10bABC=FILLRGN(Diff11<UZK&Diff11>LZK,track1_BR10,track2_BR10);
    BR10bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR11=IF(Diff11>=1,band11,band12);
    track1_BR11.Name = "track1_BR11";
    track1_BR11.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR11=IF(Diff11>=1,band12,band11);
    track2_BR11.Name = "track2_BR11";
    track2_BR11.SetAttrs("width1,ColorBlack");
    FormulaData BR11a=FILLRGN(Con1K&Con3K,track1_BR11,track2_BR11);
    BR11a.SetAttrs("Brush#50008000");
    
    FormulaData BR11b=FILLRGN(Con1K&Con4K,track1_BR11,track2_BR11);
    BR11b.SetAttrs("Brush#90008000");
    FormulaData BR11c=FILLRGN(Con2K&Con3K,track1_BR11,track2_BR11);
    BR11c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR11d=FILLRGN(Con2K&Con4K,track1_BR11,track2_BR11);
    BR11d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR12=IF(Diff11>=1,band12,band13);
    track1_BR12.Name = "track1_BR12";
    track1_BR12.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR12=IF(Diff11>=1,band13,band12);
    track2_BR12.Name = "track2_BR12";
    track2_BR12.SetAttrs("width1,ColorBlack");
    FormulaData BR12=FILLRGN(Diff11>=1,track1_BR12,track2_BR12);
    BR12.SetAttrs("Brush#FF0000FF");
    FormulaData BR12a=FILLRGN(Diff11<1,track1_BR12,track2_BR12);
    BR12a.SetAttrs("Brush#FFFF0000");
    // Diff10 uses suffix J even though RSIJ plays no part in Diff10. Its strips BR13 to BR15 span
    // band13 to band16, 29 down to 26.
    FormulaData track1_BR13=IF(Diff10>=1,band13,band14);
    track1_BR13.Name = "track1_BR13";
    track1_BR13.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR13=IF(Diff10>=1,band14,band13);
    track2_BR13.Name = "track2_BR13";
    track2_BR13.SetAttrs("width1,ColorBlack");
    FormulaData BR13=FILLRGN(Diff10>=UZJ,track1_BR13,track2_BR13);
    BR13.SetAttrs("Brush#FFFFFF00");
    FormulaData BR13a=FILLRGN(Diff10<LZJ,track1_BR13,track2_BR13);
    BR13a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR13bABC=FILLRGN(Diff10<UZJ&Diff10>LZJ,track1_BR13,track2_BR13);
    BR13bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR14=IF(Diff10>=1,band14,band15);
    track1_BR14.Name = "track1_BR14";
    track1_BR14.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR14=IF(Diff10>=1,band15,band14);
    track2_BR14.Name = "track2_BR14";
    track2_BR14.SetAttrs("width1,ColorBlack");
    FormulaData BR14a=FILLRGN(Con1J&Con3J,track1_BR14,track2_BR14);
    BR14a.SetAttrs("Brush#50008000");
    
    FormulaData BR14b=FILLRGN(Con1J&Con4J,track1_BR14,track2_BR14);
    BR14b.SetAttrs("Brush#90008000");
    FormulaData BR14c=FILLRGN(Con2J&Con3J,track1_BR14,track2_BR14);
    BR14c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR14d=FILLRGN(Con2J&Con4J,track1_BR14,track2_BR14);
    BR14d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR15=IF(Diff10>=1,band15,band16);
    track1_BR15.Name = "track1_BR15";
    track1_BR15.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR15=IF(Diff10>=1,band16,band15);
    track2_BR15.Name = "track2_BR15";
    track2_BR15.SetAttrs("width1,ColorBlack");
    FormulaData BR15=FILLRGN(Diff10>=1,track1_BR15,track2_BR15);
    BR15.SetAttrs("Brush#FF0000FF");
    FormulaData BR15a=FILLRGN(Diff10<1,track1_BR15,track2_BR15);
    BR15a.SetAttrs("Brush#FFFF0000");
    // Diff9 uses suffix I, and its numerator RSII still shares that letter. Its strips BR16 to
    // BR18 span band16 to band19, 26 down to 23.
    FormulaData track1_BR16=IF(Diff9>=1,band16,band17);
    track1_BR16.Name = "track1_BR16";
    track1_BR16.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR16=IF(Diff9>=1,band17,band16);
    track2_BR16.Name = "track2_BR16";
    track2_BR16.SetAttrs("width1,ColorBlack");
    FormulaData BR16=FILLRGN(Diff9>=UZI,track1_BR16,track2_BR16);
    BR16.SetAttrs("Brush#FFFFFF00");
    FormulaData BR16a=FILLRGN(Diff9<LZI,track1_BR16,track2_BR16);
    BR16a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR16bABC=FILLRGN(Diff9<UZI&Diff9>LZI,track1_BR16,track2_BR16);
    BR16bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR17=IF(Diff9>=1,band17,band18);
    track1_BR17.Name = "track1_BR17";
    track1_BR17.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR17=IF(Diff9>=1,band18,band17);
    track2_BR17.Name = "track2_BR17";
    track2_BR17.SetAttrs("width1,ColorBlack");
    FormulaData BR17a=FILLRGN(Con1I&Con3I,track1_BR17,track2_BR17);
    BR17a.SetAttrs("Brush#50008000");
    
    FormulaData BR17b=FILLRGN(Con1I&Con4I,track1_BR17,track2_BR17);
    BR17b.SetAttrs("Brush#90008000");
    FormulaData BR17c=FILLRGN(Con2I&Con3I,track1_BR17,track2_BR17);
    BR17c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR17d=FILLRGN(Con2I&Con4I,track1_BR17,track2_BR17);
    BR17d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR18=IF(Diff9>=1,band18,band19);
    track1_BR18.Name = "track1_BR18";
    track1_BR18.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR18=IF(Diff9>=1,band19,band18);
    track2_BR18.Name = "track2_BR18";
    track2_BR18.SetAttrs("width1,ColorBlack");
    FormulaData BR18=FILLRGN(Diff9>=1,track1_BR18,track2_BR18);
    BR18.SetAttrs("Brush#FF0000FF");
    FormulaData BR18a=FILLRGN(Diff9<1,track1_BR18,track2_BR18);
    BR18a.SetAttrs("Brush#FFFF0000");
    // Diff8 uses suffix H. Its strips BR19 to BR21 span band19 to band22, 23 down to 20.
    FormulaData track1_BR19=IF(Diff8>=1,band19,band20);
    track1_BR19.Name = "track1_BR19";
    track1_BR19.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR19=IF(Diff8>=1,band20,band19);
    track2_BR19.Name = "track2_BR19";
    track2_BR19.SetAttrs("width1,ColorBlack");
    FormulaData BR19=FILLRGN(Diff8>=UZH,track1_BR19,track2_BR19);
    BR19.SetAttrs("Brush#FFFFFF00");
    FormulaData BR19a=FILLRGN(Diff8<LZH,track1_BR19,track2_BR19);
    BR19a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR19bABC=FILLRGN(Diff8<UZH&Diff8>LZH,track1_BR19,track2_BR19);
    BR19bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR20=IF(Diff8>=1,band20,band21);
    track1_BR20.Name = "track1_BR20";
    track1_BR20.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR20=IF(Diff8>=1,band21,band20);
    track2_BR20.Name = "track2_BR20";
    track2_BR20.SetAttrs("width1,ColorBlack");
    FormulaData BR20a=FILLRGN(Con1H&Con3H,track1_BR20,track2_BR20);
    BR20a.SetAttrs("Brush#50008000");
    
    FormulaData BR20b=FILLRGN(Con1H&Con4H,track1_BR20,track2_BR20);
    BR20b.SetAttrs("Brush#90008000");
    FormulaData BR20c=FILLRGN(Con2H&Con3H,track1_BR20,track2_BR20);
    BR20c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR20d=FILLRGN(Con2H&Con4H,track1_BR20,track2_BR20);
    BR20d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR21=IF(Diff8>=1,band21,band22);
    track1_BR21.Name = "track1_BR21";
    track1_BR21.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR21=IF(Diff8>=1,band22,band21);
    track2_BR21.Name = "track2_BR21";
    track2_BR21.SetAttrs("width1,ColorBlack");
    // Each block reads only its own Diff, UZ, LZ and Con series and its own four bands. Editing
    // one ratio's block therefore changes only its three rows, as long as the band numbers stay in
    // sequence.
    FormulaData BR21=FILLRGN(Diff8>=1,track1_BR21,track2_BR21);
    BR21.SetAttrs("Brush#FF0000FF");
    FormulaData BR21a=FILLRGN(Diff8<1,track1_BR21,track2_BR21);
    BR21a.SetAttrs("Brush#FFFF0000");
    // Diff7 uses suffix G; its numerator RSIG also sits as Diff2's denominator. Its strips BR22 to
    // BR24 span band22 to band25, 20 down to 17.
    FormulaData track1_BR22=IF(Diff7>=1,band22,band23);
    track1_BR22.Name = "track1_BR22";
    track1_BR22.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR22=IF(Diff7>=1,band23,band22);
    track2_BR22.Name = "track2_BR22";
    track2_BR22.SetAttrs("width1,ColorBlack");
    FormulaData BR22=FILLRGN(Diff7>=UZG,track1_BR22,track2_BR22);
    BR22.SetAttrs("Brush#FFFFFF00");
    FormulaData BR22a=FILLRGN(Diff7<LZG,track1_BR22,track2_BR22);
    BR22a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR22bABC=FILLRGN(Diff7<UZG&Diff7>LZG,track1_BR22,track2_BR22);
    BR22bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR23=IF(Diff7>=1,band23,band24);
    track1_BR23.Name = "track1_BR23";
    track1_BR23.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR23=IF(Diff7>=1,band24,band23);
    track2_BR23.Name = "track2_BR23";
    track2_BR23.SetAttrs("width1,ColorBlack");
    FormulaData BR23a=FILLRGN(Con1G&Con3G,track1_BR23,track2_BR23);
    BR23a.SetAttrs("Brush#50008000");
    
    FormulaData BR23b=FILLRGN(Con1G&Con4G,track1_BR23,track2_BR23);
    BR23b.SetAttrs("Brush#90008000");
    FormulaData BR23c=FILLRGN(Con2G&Con3G,track1_BR23,track2_BR23);
    BR23c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR23d=FILLRGN(Con2G&Con4G,track1_BR23,track2_BR23);
    BR23d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR24=IF(Diff7>=1,band24,band25);
    track1_BR24.Name = "track1_BR24";
    track1_BR24.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR24=IF(Diff7>=1,band25,band24);
    track2_BR24.Name = "track2_BR24";
    track2_BR24.SetAttrs("width1,ColorBlack");
    FormulaData BR24=FILLRGN(Diff7>=1,track1_BR24,track2_BR24);
    BR24.SetAttrs("Brush#FF0000FF");
    FormulaData BR24a=FILLRGN(Diff7<1,track1_BR24,track2_BR24);
    BR24a.SetAttrs("Brush#FFFF0000");
    // Diff6 uses suffix F. Its strips BR25 to BR27 span band25 to band28, 17 down to 14.
    FormulaData track1_BR25=IF(Diff6>=1,band25,band26);
    track1_BR25.Name = "track1_BR25";
    track1_BR25.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR25=IF(Diff6>=1,band26,band25);
    track2_BR25.Name = "track2_BR25";
    track2_BR25.SetAttrs("width1,ColorBlack");
    FormulaData BR25=FILLRGN(Diff6>=UZF,track1_BR25,track2_BR25);
    BR25.SetAttrs("Brush#FFFFFF00");
    FormulaData BR25a=FILLRGN(Diff6<LZF,track1_BR25,track2_BR25);
    BR25a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR25bABC=FILLRGN(Diff6<UZF&Diff6>LZF,track1_BR25,track2_BR25);
    BR25bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR26=IF(Diff6>=1,band26,band27);
    track1_BR26.Name = "track1_BR26";
    track1_BR26.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR26=IF(Diff6>=1,band27,band26);
    track2_BR26.Name = "track2_BR26";
    track2_BR26.SetAttrs("width1,ColorBlack");
    FormulaData BR26a=FILLRGN(Con1F&Con3F,track1_BR26,track2_BR26);
    BR26a.SetAttrs("Brush#50008000");
    
    FormulaData BR26b=FILLRGN(Con1F&Con4F,track1_BR26,track2_BR26);
    BR26b.SetAttrs("Brush#90008000");
    FormulaData BR26c=FILLRGN(Con2F&Con3F,track1_BR26,track2_BR26);
    BR26c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR26d=FILLRGN(Con2F&Con4F,track1_BR26,track2_BR26);
    BR26d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR27=IF(Diff6>=1,band27,band28);
    track1_BR27.Name = "track1_BR27";
    track1_BR27.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR27=IF(Diff6>=1,band28,band27);
    track2_BR27.Name = "track2_BR27";
    track2_BR27.SetAttrs("width1,ColorBlack");
    FormulaData BR27=FILLRGN(Diff6>=1,track1_BR27,track2_BR27);
    BR27.SetAttrs("Brush#FF0000FF");
    FormulaData BR27a=FILLRGN(Diff6<1,track1_BR27,track2_BR27);
    BR27a.SetAttrs("Brush#FFFF0000");
    // Diff5 uses suffix E; its numerator RSIE is also Diff1's denominator. Its strips BR28 to BR30
    // span band28 to band31, 14 down to 11.
    FormulaData track1_BR28=IF(Diff5>=1,band28,band29);
    track1_BR28.Name = "track1_BR28";
    track1_BR28.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR28=IF(Diff5>=1,band29,band28);
    track2_BR28.Name = "track2_BR28";
    track2_BR28.SetAttrs("width1,ColorBlack");
    FormulaData BR28=FILLRGN(Diff5>=UZE,track1_BR28,track2_BR28);
    BR28.SetAttrs("Brush#FFFFFF00");
    FormulaData BR28a=FILLRGN(Diff5<LZE,track1_BR28,track2_BR28);
    BR28a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR28bABC=FILLRGN(Diff5<UZE&Diff5>LZE,track1_BR28,track2_BR28);
    BR28bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR29=IF(Diff5>=1,band29,band30);
    track1_BR29.Name = "track1_BR29";
    track1_BR29.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR29=IF(Diff5>=1,band30,band29);
    track2_BR29.Name = "track2_BR29";
    track2_BR29.SetAttrs("width1,ColorBlack");
    FormulaData BR29a=FILLRGN(Con1E&Con3E,track1_BR29,track2_BR29);
    BR29a.SetAttrs("Brush#50008000");
    
    FormulaData BR29b=FILLRGN(Con1E&Con4E,track1_BR29,track2_BR29);
    BR29b.SetAttrs("Brush#90008000");
    FormulaData BR29c=FILLRGN(Con2E&Con3E,track1_BR29,track2_BR29);
    BR29c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR29d=FILLRGN(Con2E&Con4E,track1_BR29,track2_BR29);
    BR29d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR30=IF(Diff5>=1,band30,band31);
    track1_BR30.Name = "track1_BR30";
    track1_BR30.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR30=IF(Diff5>=1,band31,band30);
    track2_BR30.Name = "track2_BR30";
    track2_BR30.SetAttrs("width1,ColorBlack");
    FormulaData BR30=FILLRGN(Diff5>=1,track1_BR30,track2_BR30);
    BR30.SetAttrs("Brush#FF0000FF");
    FormulaData BR30a=FILLRGN(Diff5<1,track1_BR30,track2_BR30);
    BR30a.SetAttrs("Brush#FFFF0000");
    // Diff4 uses suffix D. Its strips BR31 to BR33 span band31 to band34, 11 down to 8.
    FormulaData track1_BR31=IF(Diff4>=1,band31,band32);
    track1_BR31.Name = "track1_BR31";
    track1_BR31.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR31=IF(Diff4>=1,band32,band31);
    track2_BR31.Name = "track2_BR31";
    track2_BR31.SetAttrs("width1,ColorBlack");
    FormulaData BR31=FILLRGN(Diff4>=UZD,track1_BR31,track2_BR31);
    BR31.SetAttrs("Brush#FFFFFF00");
    FormulaData BR31a=FILLRGN(Diff4<LZD,track1_BR31,track2_BR31);
    BR31a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR31bABC=FILLRGN(Diff4<UZD&Diff4>LZD,track1_BR31,track2_BR31);
    BR31bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR32=IF(Diff4>=1,band32,band33);
    track1_BR32.Name = "track1_BR32";
    track1_BR32.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR32=IF(Diff4>=1,band33,band32);
    track2_BR32.Name = "track2_BR32";
    track2_BR32.SetAttrs("width1,ColorBlack");
    FormulaData BR32a=FILLRGN(Con1D&Con3D,track1_BR32,track2_BR32);
    BR32a.SetAttrs("Brush#50008000");
    
    FormulaData BR32b=FILLRGN(Con1D&Con4D,track1_BR32,track2_BR32);
    BR32b.SetAttrs("Brush#90008000");
    FormulaData BR32c=FILLRGN(Con2D&Con3D,track1_BR32,track2_BR32);
    BR32c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR32d=FILLRGN(Con2D&Con4D,track1_BR32,track2_BR32);
    BR32d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR33=IF(Diff4>=1,band33,band34);
    track1_BR33.Name = "track1_BR33";
    track1_BR33.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR33=IF(Diff4>=1,band34,band33);
    track2_BR33.Name = "track2_BR33";
    track2_BR33.SetAttrs("width1,ColorBlack");
    FormulaData BR33=FILLRGN(Diff4>=1,track1_BR33,track2_BR33);
    BR33.SetAttrs("Brush#FF0000FF");
    FormulaData BR33a=FILLRGN(Diff4<1,track1_BR33,track2_BR33);
    BR33a.SetAttrs("Brush#FFFF0000");
    // Diff3 uses suffix C. Its strips BR34 to BR36 span band34 to band37, 8 down to 5.
    FormulaData track1_BR34=IF(Diff3>=1,band34,band35);
    track1_BR34.Name = "track1_BR34";
    track1_BR34.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR34=IF(Diff3>=1,band35,band34);
    track2_BR34.Name = "track2_BR34";
    track2_BR34.SetAttrs("width1,ColorBlack");
    FormulaData BR34=FILLRGN(Diff3>=UZC,track1_BR34,track2_BR34);
    BR34.SetAttrs("Brush#FFFFFF00");
    FormulaData BR34a=FILLRGN(Diff3<LZC,track1_BR34,track2_BR34);
    BR34a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR34bABC=FILLRGN(Diff3<UZC&Diff3>LZC,track1_BR34,track2_BR34);
    BR34bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR35=IF(Diff3>=1,band35,band36);
    track1_BR35.Name = "track1_BR35";
    track1_BR35.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR35=IF(Diff3>=1,band36,band35);
    track2_BR35.Name = "track2_BR35";
    track2_BR35.SetAttrs("width1,ColorBlack");
    FormulaData BR35a=FILLRGN(Con1C&Con3C,track1_BR35,track2_BR35);
    BR35a.SetAttrs("Brush#50008000");
    
    FormulaData BR35b=FILLRGN(Con1C&Con4C,track1_BR35,track2_BR35);
    BR35b.SetAttrs("Brush#90008000");
    FormulaData BR35c=FILLRGN(Con2C&Con3C,track1_BR35,track2_BR35);
    BR35c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR35d=FILLRGN(Con2C&Con4C,track1_BR35,track2_BR35);
    BR35d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR36=IF(Diff3>=1,band36,band37);
    track1_BR36.Name = "track1_BR36";
    track1_BR36.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR36=IF(Diff3>=1,band37,band36);
    track2_BR36.Name = "track2_BR36";
    track2_BR36.SetAttrs("width1,ColorBlack");
    FormulaData BR36=FILLRGN(Diff3>=1,track1_BR36,track2_BR36);
    BR36.SetAttrs("Brush#FF0000FF");
    FormulaData BR36a=FILLRGN(Diff3<1,track1_BR36,track2_BR36);
    BR36a.SetAttrs("Brush#FFFF0000");
    // Diff2 uses suffix B. Its strips BR37 to BR39 span band37 to band40, 5 down to 2.
    FormulaData track1_BR37=IF(Diff2>=1,band37,band38);
    track1_BR37.Name = "track1_BR37";
    track1_BR37.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR37=IF(Diff2>=1,band38,band37);
    track2_BR37.Name = "track2_BR37";
    track2_BR37.SetAttrs("width1,ColorBlack");
    FormulaData BR37=FILLRGN(Diff2>=UZB,track1_BR37,track2_BR37);
    BR37.SetAttrs("Brush#FFFFFF00");
    FormulaData BR37a=FILLRGN(Diff2<LZB,track1_BR37,track2_BR37);
    BR37a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR37bABC=FILLRGN(Diff2<UZB&Diff2>LZB,track1_BR37,track2_BR37);
    BR37bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR38=IF(Diff2>=1,band38,band39);
    track1_BR38.Name = "track1_BR38";
    track1_BR38.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR38=IF(Diff2>=1,band39,band38);
    track2_BR38.Name = "track2_BR38";
    track2_BR38.SetAttrs("width1,ColorBlack");
    FormulaData BR38a=FILLRGN(Con1B&Con3B,track1_BR38,track2_BR38);
    BR38a.SetAttrs("Brush#50008000");
    
    FormulaData BR38b=FILLRGN(Con1B&Con4B,track1_BR38,track2_BR38);
    BR38b.SetAttrs("Brush#90008000");
    FormulaData BR38c=FILLRGN(Con2B&Con3B,track1_BR38,track2_BR38);
    BR38c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR38d=FILLRGN(Con2B&Con4B,track1_BR38,track2_BR38);
    BR38d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR39=IF(Diff2>=1,band39,band40);
    track1_BR39.Name = "track1_BR39";
    track1_BR39.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR39=IF(Diff2>=1,band40,band39);
    track2_BR39.Name = "track2_BR39";
    track2_BR39.SetAttrs("width1,ColorBlack");
    FormulaData BR39=FILLRGN(Diff2>=1,track1_BR39,track2_BR39);
    BR39.SetAttrs("Brush#FF0000FF");
    FormulaData BR39a=FILLRGN(Diff2<1,track1_BR39,track2_BR39);
    BR39a.SetAttrs("Brush#FFFF0000");
    // Diff1, the fastest pair (RSI(3)/RSI(12) with the constructor's values), uses suffix A and
    // fills the last three strips, BR40 to BR42, which span band40 to band43, 2 down to -1.
    FormulaData track1_BR40=IF(Diff1>=1,band40,band41);
    track1_BR40.Name = "track1_BR40";
    track1_BR40.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR40=IF(Diff1>=1,band41,band40);
    track2_BR40.Name = "track2_BR40";
    track2_BR40.SetAttrs("width1,ColorBlack");
    // As with BR1, a Diff1 of 1.09 against UZA 1.07637 and LZA 1.02363 fills this strip from 2 to
    // 1 with the at-or-above-UZ brush.
    FormulaData BR40=FILLRGN(Diff1>=UZA,track1_BR40,track2_BR40);
    BR40.SetAttrs("Brush#FFFFFF00");
    FormulaData BR40a=FILLRGN(Diff1<LZA,track1_BR40,track2_BR40);
    BR40a.SetAttrs("Brush#FFFF8C00");
    
    FormulaData BR40bABC=FILLRGN(Diff1<UZA&Diff1>LZA,track1_BR40,track2_BR40);
    BR40bABC.SetAttrs("Brush#60A9A9A9");
    FormulaData track1_BR41=IF(Diff1>=1,band41,band42);
    track1_BR41.Name = "track1_BR41";
    track1_BR41.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR41=IF(Diff1>=1,band42,band41);
    track2_BR41.Name = "track2_BR41";
    track2_BR41.SetAttrs("width1,ColorBlack");
    // Diff1's slope strip runs from 1 to 0. A Diff1 of 0.8 after 0.7 sets Con2A and Con3A and
    // takes BR41c.
    FormulaData BR41a=FILLRGN(Con1A&Con3A,track1_BR41,track2_BR41);
    BR41a.SetAttrs("Brush#50008000");
    
    FormulaData BR41b=FILLRGN(Con1A&Con4A,track1_BR41,track2_BR41);
    BR41b.SetAttrs("Brush#90008000");
    FormulaData BR41c=FILLRGN(Con2A&Con3A,track1_BR41,track2_BR41);
    BR41c.SetAttrs("Brush#50FF0000");
    
    FormulaData BR41d=FILLRGN(Con2A&Con4A,track1_BR41,track2_BR41);
    BR41d.SetAttrs("Brush#90FF0000");
    FormulaData track1_BR42=IF(Diff1>=1,band42,band43);
    track1_BR42.Name = "track1_BR42";
    track1_BR42.SetAttrs("width1,ColorBlack");
    FormulaData track2_BR42=IF(Diff1>=1,band43,band42);
    track2_BR42.Name = "track2_BR42";
    track2_BR42.SetAttrs("width1,ColorBlack");
    // BR42 spans band42 (0) to band43 (-1) and is the only strip that reaches below lowest.
    FormulaData BR42=FILLRGN(Diff1>=1,track1_BR42,track2_BR42);
    BR42.SetAttrs("Brush#FF0000FF");
    FormulaData BR42a=FILLRGN(Diff1<1,track1_BR42,track2_BR42);
    BR42a.SetAttrs("Brush#FFFF0000");
    
    // SETTEXTVISIBLE is called with false on all eighty-four track series, two per strip; no fill
    // is passed to it. A new strip needs its two tracks added here as well as to the returned
    // array.
    SETTEXTVISIBLE(track1_BR1,false);
    SETTEXTVISIBLE(track2_BR1,false);
    SETTEXTVISIBLE(track1_BR2,false);
    SETTEXTVISIBLE(track2_BR2,false);
    SETTEXTVISIBLE(track1_BR3,false);
    SETTEXTVISIBLE(track2_BR3,false);
    SETTEXTVISIBLE(track1_BR4,false);
    SETTEXTVISIBLE(track2_BR4,false);
    SETTEXTVISIBLE(track1_BR5,false);
    SETTEXTVISIBLE(track2_BR5,false);
    SETTEXTVISIBLE(track1_BR6,false);
    SETTEXTVISIBLE(track2_BR6,false);
    SETTEXTVISIBLE(track1_BR7,false);
    SETTEXTVISIBLE(track2_BR7,false);
    SETTEXTVISIBLE(track1_BR8,false);
    SETTEXTVISIBLE(track2_BR8,false);
    SETTEXTVISIBLE(track1_BR9,false);
    SETTEXTVISIBLE(track2_BR9,false);
    SETTEXTVISIBLE(track1_BR10,false);
    SETTEXTVISIBLE(track2_BR10,false);
    SETTEXTVISIBLE(track1_BR11,false);
    SETTEXTVISIBLE(track2_BR11,false);
    SETTEXTVISIBLE(track1_BR12,false);
    SETTEXTVISIBLE(track2_BR12,false);
    SETTEXTVISIBLE(track1_BR13,false);
    SETTEXTVISIBLE(track2_BR13,false);
    SETTEXTVISIBLE(track1_BR14,false);
    SETTEXTVISIBLE(track2_BR14,false);
    SETTEXTVISIBLE(track1_BR15,false);
    SETTEXTVISIBLE(track2_BR15,false);
    SETTEXTVISIBLE(track1_BR16,false);
    SETTEXTVISIBLE(track2_BR16,false);
    SETTEXTVISIBLE(track1_BR17,false);
    SETTEXTVISIBLE(track2_BR17,false);
    SETTEXTVISIBLE(track1_BR18,false);
    SETTEXTVISIBLE(track2_BR18,false);
    SETTEXTVISIBLE(track1_BR19,false);
    SETTEXTVISIBLE(track2_BR19,false);
    SETTEXTVISIBLE(track1_BR20,false);
    SETTEXTVISIBLE(track2_BR20,false);
    SETTEXTVISIBLE(track1_BR21,false);
    SETTEXTVISIBLE(track2_BR21,false);
    SETTEXTVISIBLE(track1_BR22,false);
    SETTEXTVISIBLE(track2_BR22,false);
    SETTEXTVISIBLE(track1_BR23,false);
    SETTEXTVISIBLE(track2_BR23,false);
    SETTEXTVISIBLE(track1_BR24,false);
    SETTEXTVISIBLE(track2_BR24,false);
    SETTEXTVISIBLE(track1_BR25,false);
    SETTEXTVISIBLE(track2_BR25,false);
    SETTEXTVISIBLE(track1_BR26,false);
    SETTEXTVISIBLE(track2_BR26,false);
    SETTEXTVISIBLE(track1_BR27,false);
    SETTEXTVISIBLE(track2_BR27,false);
    SETTEXTVISIBLE(track1_BR28,false);
    SETTEXTVISIBLE(track2_BR28,false);
    SETTEXTVISIBLE(track1_BR29,false);
    SETTEXTVISIBLE(track2_BR29,false);
    SETTEXTVISIBLE(track1_BR30,false);
    SETTEXTVISIBLE(track2_BR30,false);
    SETTEXTVISIBLE(track1_BR31,false);
    SETTEXTVISIBLE(track2_BR31,false);
    SETTEXTVISIBLE(track1_BR32,false);
    SETTEXTVISIBLE(track2_BR32,false);
    SETTEXTVISIBLE(track1_BR33,false);
    SETTEXTVISIBLE(track2_BR33,false);
    SETTEXTVISIBLE(track1_BR34,false);
    SETTEXTVISIBLE(track2_BR34,false);
    SETTEXTVISIBLE(track1_BR35,false);
    SETTEXTVISIBLE(track2_BR35,false);
    SETTEXTVISIBLE(track1_BR36,false);
    SETTEXTVISIBLE(track2_BR36,false);
    SETTEXTVISIBLE(track1_BR37,false);
    SETTEXTVISIBLE(track2_BR37,false);
    SETTEXTVISIBLE(track1_BR38,false);
    SETTEXTVISIBLE(track2_BR38,false);
    SETTEXTVISIBLE(track1_BR39,false);
    SETTEXTVISIBLE(track2_BR39,false);
    SETTEXTVISIBLE(track1_BR40,false);
    SETTEXTVISIBLE(track2_BR40,false);
    SETTEXTVISIBLE(track1_BR41,false);
    SETTEXTVISIBLE(track2_BR41,false);
    SETTEXTVISIBLE(track1_BR42,false);
    SETTEXTVISIBLE(track2_BR42,false);
    // For each strip from BR1 to BR42, the package lists its track1 and track2, followed by that
    // strip's fills: three for a zone strip, four for a slope strip and two for a bottom strip.
    // That gives 84 tracks and 14×3 + 14×4 + 14×2 = 126 fills, 210 series in all. The Diff,
    // envelope, condition and band series reach the caller only through the tracks and fills built
    // from them.
    return new FormulaPackage(new FormulaData[]{track1_BR1,track2_BR1,BR1,BR1a,BR1bABC,track1_BR2,track2_BR2,BR2a,BR2b,BR2c,BR2d,track1_BR3,track2_BR3,BR3,BR3a,track1_BR4,track2_BR4,BR4,BR4a,BR4bABC,track1_BR5,track2_BR5,BR5a,BR5b,BR5c,BR5d,track1_BR6,track2_BR6,BR6,BR6a,track1_BR7,track2_BR7,BR7,BR7a,BR7bABC,track1_BR8,track2_BR8,BR8a,BR8b,BR8c,BR8d,track1_BR9,track2_BR9,BR9,BR9a,track1_BR10,track2_BR10,BR10,BR10a,BR10bABC,track1_BR11,track2_BR11,BR11a,BR11b,BR11c,BR11d,track1_BR12,track2_BR12,BR12,BR12a,track1_BR13,track2_BR13,BR13,BR13a,BR13bABC,track1_BR14,track2_BR14,BR14a,BR14b,BR14c,BR14d,track1_BR15,track2_BR15,BR15,BR15a,track1_BR16,track2_BR16,BR16,BR16a,BR16bABC,track1_BR17,track2_BR17,BR17a,BR17b,BR17c,BR17d,track1_BR18,track2_BR18,BR18,BR18a,track1_BR19,track2_BR19,BR19,BR19a,BR19bABC,track1_BR20,track2_BR20,BR20a,BR20b,BR20c,BR20d,track1_BR21,track2_BR21,BR21,BR21a,track1_BR22,track2_BR22,BR22,BR22a,BR22bABC,track1_BR23,track2_BR23,BR23a,BR23b,BR23c,BR23d,track1_BR24,track2_BR24,BR24,BR24a,track1_BR25,track2_BR25,BR25,BR25a,BR25bABC,track1_BR26,track2_BR26,BR26a,BR26b,BR26c,BR26d,track1_BR27,track2_BR27,BR27,BR27a,track1_BR28,track2_BR28,BR28,BR28a,BR28bABC,track1_BR29,track2_BR29,BR29a,BR29b,BR29c,BR29d,track1_BR30,track2_BR30,BR30,BR30a,track1_BR31,track2_BR31,BR31,BR31a,BR31bABC,track1_BR32,track2_BR32,BR32a,BR32b,BR32c,BR32d,track1_BR33,track2_BR33,BR33,BR33a,track1_BR34,track2_BR34,BR34,BR34a,BR34bABC,track1_BR35,track2_BR35,BR35a,BR35b,BR35c,BR35d,track1_BR36,track2_BR36,BR36,BR36a,track1_BR37,track2_BR37,BR37,BR37a,BR37bABC,track1_BR38,track2_BR38,BR38a,BR38b,BR38c,BR38d,track1_BR39,track2_BR39,BR39,BR39a,track1_BR40,track2_BR40,BR40,BR40a,BR40bABC,track1_BR41,track2_BR41,BR41a,BR41b,BR41c,BR41d,track1_BR42,track2_BR42,BR42,BR42a},"");
    }
    
    public override string LongName { get { return ""; } }
    public override string Description { get { return ""; } }
	}
}
