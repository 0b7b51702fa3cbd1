/*
 * Builds a candle-and-volume "conviction" oscillator over twelve look-back windows and returns the
 * results as chart series. Run first binds the data provider, then gives each bar a signed score
 * from its body size, its range and whether volume rose or fell against the bar before. It sums
 * those scores over each window N1..N12, with optional triple-EMA smoothing when S1 is 1. Each
 * window sum is then ranked against a triple-EMA of typical price, wrapped in 30-bar bands and
 * coded by which line it crossed. All series are whole-series expressions, and every step reads
 * only series built above it.
 */
using System.ComponentModel;

using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK 
{ 
 	[UserCategoryAttribute("HK")]
    public class HK_Conviction_Index_Template : FormulaBase
    {
      // BEGIN PARAMS SECTION
      public double N1;
      public double N10;
      public double N11;
      public double N12;
      public double N2;
      public double N3;
      public double N4;
      public double N5;
      public double N6;
      public double N7;
      public double N8;
      public double N9;
      /// <summary>
      /// Smoothing switch: when it equals 1, each window sum goes through three stacked 2-period
      /// EMAs. Any other value returns the raw sum.
      /// </summary>
      public double S1;
      //END PARAMS SECTION



      public HK_Conviction_Index_Template()
      {
	   // for setting param values
          AddParam("N1","3","0","200","", FormulaParamType.INT);
          // N7 to N12 accept up to 300 bars, while N1 to N6 stop at 200. All twelve are registered
          // as integers with a floor of 0.
          AddParam("N10","45","0","300","", FormulaParamType.INT);
          AddParam("N11","50","0","300","", FormulaParamType.INT);
          AddParam("N12","60","0","300","", FormulaParamType.INT);
          AddParam("N2","5","0","200","", FormulaParamType.INT);
          AddParam("N3","8","0","200","", FormulaParamType.INT);
          AddParam("N4","10","0","200","", FormulaParamType.INT);
          AddParam("N5","12","0","200","", FormulaParamType.INT);
          AddParam("N6","15","0","200","", FormulaParamType.INT);
          AddParam("N7","30","0","300","", FormulaParamType.INT);
          AddParam("N8","35","0","300","", FormulaParamType.INT);
          AddParam("N9","40","0","300","", FormulaParamType.INT);
          // S1 is limited to 0 or 1, which are the only two branches Run's IF(S==1, ...) tests
          // distinguish.
          AddParam("S1","1","0","1","", FormulaParamType.INT);



      }



      /// <summary>
      /// Every output is declared once as a series expression, so the order of statements is a
      /// dependency order, not a per-bar loop. Moving a line above the series it reads will not
      /// compile.
      /// </summary>
      public override FormulaPackage Run(IDataProvider DP)
      {

           //  init input data
           DataProvider = DP;  // must be done first



           // get parameters

          FormulaData S = S1;

          // S holds S1 as a series so it can be compared inside IF. The same S drives the
          // smoothing choice in all twelve windows.
          S.Name = "Smooth";

          // Full bar range, high minus low. It is the denominator for the body fraction and the
          // numerator for the range percent.
          FormulaData HL = HIGH-LOW;

          HL.Name = "range";

          // Upper edge of the candle body: the close on an up bar, otherwise the open. The open is
          // also used when open and close are equal.
          FormulaData BodyTop = IF(CLOSE>OPEN, CLOSE, OPEN);

          BodyTop.Name = "BodyTop";

          // Lower edge of the body, mirroring BodyTop. On a bar where open equals close, both
          // edges are the open, so Body is 0.
          FormulaData BodyBottom = IF(CLOSE<OPEN, CLOSE, OPEN);

          BodyBottom.Name = "BodyBottom";

          FormulaData Body = BodyTop-BodyBottom;

          Body.Name = "Body";

          // Fraction of the bar range filled by the body, normally between 0 and 1. Example: O=10,
          // C=11, H=12, L=9 gives a body of 1 and a range of 3, so the fraction is 0.333.
          FormulaData PerBody = Body/HL;

          PerBody.Name = "perBody";

          // Range as a percentage of the low. For the same bar, 3/9*100 = 33.3.
          FormulaData RangePer = HL/LOW*100;

          RangePer.Name = "Rangeper";

          // Product of the two previous series, which reduces to Body/LOW*100. For the example
          // bar, 33.3*0.333 = 11.1, the body size as a percent of the low.
          FormulaData BodyPer = RangePer*PerBody;

          BodyPer.Name = "BodyPer";

          // Bullish score, which is nonzero only on bars where close is above open. Volume above
          // the prior bar's gives 2+2*BodyPer, so the example bar scores 24.2. Volume below the
          // prior bar's gives 1+BodyPer = 12.1. Equal volume, or a bar that is not up, scores 0.
          FormulaData BullCon = IF((CLOSE>OPEN)&(VOLUME>REF(VOLUME,1)), 2+2*BodyPer, IF((CLOSE>OPEN)&( VOLUME<REF(VOLUME,1)), 1+1*BodyPer, 0));

          BullCon.Name = "BullCon";

          // Bearish score, the negative mirror for bars where close is below open. The example
          // body on a down bar with rising volume scores -24.2, and with falling volume -12.1.
          // Only one of BullCon and BearCon can be nonzero on a bar, so adding them gives a net
          // signed score.
          FormulaData BearCon = IF((CLOSE<OPEN)&(VOLUME>REF(VOLUME,1)), -2+(-2)*BodyPer, IF((CLOSE<OPEN)&(VOLUME<REF(VOLUME,1)), -1+(-1)*BodyPer, 0));

          BearCon.Name = "BearCon";

          // Typical price (H+L+C)/3 passed through three 3-period EMAs. Every rank below compares
          // this series with its own prior value to decide the price direction.
          FormulaData exptypPrice = EMA(EMA(EMA((HIGH+LOW+CLOSE)/3,3),3),3);

          exptypPrice.Name = "exptypPrice";

          // Net conviction over the last N1 bars: the bullish sum plus the bearish sum. Example
          // with N1=3 and scores 24.2, 0, -12.1 gives 12.1 when S is 0. When S is 1, that sum is
          // smoothed by three 2-period EMAs, which lag and soften turns.
          FormulaData ConvicA = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N1)+SUM(BearCon,N1),2),2),2))), ((SUM(BullCon,N1)+SUM(BearCon,N1))));

          ConvicA.Name = "ConvicA";

          // Price falling while conviction rises.
          FormulaData Con1A = (exptypPrice<REF(exptypPrice,1)) & (ConvicA>REF(ConvicA,1));

          Con1A.Name = "Con1A";

          // Price rising while conviction falls. Together with Con1A, it marks the two cases where
          // price and conviction move in opposite directions.
          FormulaData Con2A = (exptypPrice>REF(exptypPrice,1)) & (ConvicA<REF(ConvicA,1));

          Con2A.Name = "Con2A";

          // Price and conviction both falling.
          FormulaData Con3A = (exptypPrice<REF(exptypPrice,1)) & (ConvicA<REF(ConvicA,1));

          Con3A.Name = "Con3A";

          // Rank code: 1 when price and conviction diverge in either direction, 2 when both fall,
          // and 3 otherwise. Rank 3 covers both rising and any bar where either series is
          // unchanged, because the comparisons are strict.
          FormulaData ConvicARank = IF((Con1A| Con2A), 1, IF(Con3A, 2, 3));

          ConvicARank.Name = "ConvicARank";

          // Same conviction, three comparisons and rank as window A, using N2 (default 5). Windows
          // C through L repeat this block with N3 to N12. A change to the scoring rule has to be
          // copied into all twelve blocks to keep them consistent.
          FormulaData ConvicB = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N2)+SUM(BearCon,N2),2),2),2))), ((SUM(BullCon,N2)+SUM(BearCon,N2))));

          ConvicB.Name = "ConvicB";

          FormulaData Con1B = (exptypPrice<REF(exptypPrice,1)) & (ConvicB>REF(ConvicB,1));

          Con1B.Name = "Con1B";

          FormulaData Con2B = (exptypPrice>REF(exptypPrice,1)) & (ConvicB<REF(ConvicB,1));

          Con2B.Name = "Con2B";

          FormulaData Con3B = (exptypPrice<REF(exptypPrice,1)) & (ConvicB<REF(ConvicB,1));

          Con3B.Name = "Con3B";

          FormulaData ConvicBRank = IF((Con1B| Con2B), 1, IF(Con3B, 2, 3));

          ConvicBRank.Name = "ConvicBRank";

          FormulaData ConvicC = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N3)+SUM(BearCon,N3),2),2),2))), ((SUM(BullCon,N3)+SUM(BearCon,N3))));

          ConvicC.Name = "ConvicC";

          FormulaData Con1C = (exptypPrice<REF(exptypPrice,1)) & (ConvicC>REF(ConvicC,1));

          Con1C.Name = "Con1C";

          FormulaData Con2C = (exptypPrice>REF(exptypPrice,1)) & (ConvicC<REF(ConvicC,1));

          Con2C.Name = "Con2C";

          FormulaData Con3C = (exptypPrice<REF(exptypPrice,1)) & (ConvicC<REF(ConvicC,1));

          Con3C.Name = "Con3C";

          FormulaData ConvicCRank = IF((Con1C| Con2C), 1, IF(Con3C, 2, 3));

          ConvicCRank.Name = "ConvicCRank";

          FormulaData ConvicD = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N4)+SUM(BearCon,N4),2),2),2))), ((SUM(BullCon,N4)+SUM(BearCon,N4))));

          ConvicD.Name = "ConvicD";

          FormulaData Con1D = (exptypPrice<REF(exptypPrice,1)) & (ConvicD>REF(ConvicD,1));

          Con1D.Name = "Con1D";

          FormulaData Con2D = (exptypPrice>REF(exptypPrice,1)) & (ConvicD<REF(ConvicD,1));

          Con2D.Name = "Con2D";

          FormulaData Con3D = (exptypPrice<REF(exptypPrice,1)) & (ConvicD<REF(ConvicD,1));

          Con3D.Name = "Con3D";

          FormulaData ConvicDRank = IF((Con1D| Con2D), 1, IF(Con3D, 2, 3));

          ConvicDRank.Name = "ConvicDRank";

          // Window E uses N5 (default 12) and otherwise matches window A line for line.
          FormulaData ConvicE = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N5)+SUM(BearCon,N5),2),2),2))), ((SUM(BullCon,N5)+SUM(BearCon,N5))));

          ConvicE.Name = "ConvicE";

          FormulaData Con1E = (exptypPrice<REF(exptypPrice,1)) & (ConvicE>REF(ConvicE,1));

          Con1E.Name = "Con1E";

          FormulaData Con2E = (exptypPrice>REF(exptypPrice,1)) & (ConvicE<REF(ConvicE,1));

          Con2E.Name = "Con2E";

          FormulaData Con3E = (exptypPrice<REF(exptypPrice,1)) & (ConvicE<REF(ConvicE,1));

          Con3E.Name = "Con3E";

          FormulaData ConvicERank = IF((Con1E| Con2E), 1, IF(Con3E, 2, 3));

          ConvicERank.Name = "ConvicERank";

          FormulaData ConvicF = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N6)+SUM(BearCon,N6),2),2),2))), ((SUM(BullCon,N6)+SUM(BearCon,N6))));

          ConvicF.Name = "ConvicF";

          FormulaData Con1F = (exptypPrice<REF(exptypPrice,1)) & (ConvicF>REF(ConvicF,1));

          Con1F.Name = "Con1F";

          FormulaData Con2F = (exptypPrice>REF(exptypPrice,1)) & (ConvicF<REF(ConvicF,1));

          Con2F.Name = "Con2F";

          FormulaData Con3F = (exptypPrice<REF(exptypPrice,1)) & (ConvicF<REF(ConvicF,1));

          Con3F.Name = "Con3F";

          FormulaData ConvicFRank = IF((Con1F| Con2F), 1, IF(Con3F, 2, 3));

          ConvicFRank.Name = "ConvicFRank";

          FormulaData ConvicG = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N7)+SUM(BearCon,N7),2),2),2))), ((SUM(BullCon,N7)+SUM(BearCon,N7))));

          ConvicG.Name = "ConvicG";

          FormulaData Con1G = (exptypPrice<REF(exptypPrice,1)) & (ConvicG>REF(ConvicG,1));

          Con1G.Name = "Con1G";

          FormulaData Con2G = (exptypPrice>REF(exptypPrice,1)) & (ConvicG<REF(ConvicG,1));

          Con2G.Name = "Con2G";

          FormulaData Con3G = (exptypPrice<REF(exptypPrice,1)) & (ConvicG<REF(ConvicG,1));

          Con3G.Name = "Con3G";

          FormulaData ConvicGRank = IF((Con1G| Con2G), 1, IF(Con3G, 2, 3));

          ConvicGRank.Name = "ConvicGRank";

          FormulaData ConvicH = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N8)+SUM(BearCon,N8),2),2),2))), ((SUM(BullCon,N8)+SUM(BearCon,N8))));

          ConvicH.Name = "ConvicH";

          FormulaData Con1H = (exptypPrice<REF(exptypPrice,1)) & (ConvicH>REF(ConvicH,1));

          Con1H.Name = "Con1H";

          FormulaData Con2H = (exptypPrice>REF(exptypPrice,1)) & (ConvicH<REF(ConvicH,1));

          Con2H.Name = "Con2H";

          FormulaData Con3H = (exptypPrice<REF(exptypPrice,1)) & (ConvicH<REF(ConvicH,1));

          Con3H.Name = "Con3H";

          FormulaData ConvicHRank = IF((Con1H| Con2H), 1, IF(Con3H, 2, 3));

          ConvicHRank.Name = "ConvicHRank";

          FormulaData ConvicI = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N9)+SUM(BearCon,N9),2),2),2))), ((SUM(BullCon,N9)+SUM(BearCon,N9))));

          ConvicI.Name = "ConvicI";

          FormulaData Con1I = (exptypPrice<REF(exptypPrice,1)) & (ConvicI>REF(ConvicI,1));

          Con1I.Name = "Con1I";

          FormulaData Con2I = (exptypPrice>REF(exptypPrice,1)) & (ConvicI<REF(ConvicI,1));

          Con2I.Name = "Con2I";

          FormulaData Con3I = (exptypPrice<REF(exptypPrice,1)) & (ConvicI<REF(ConvicI,1));

          Con3I.Name = "Con3I";

          FormulaData ConvicIRank = IF((Con1I| Con2I), 1, IF(Con3I, 2, 3));

          ConvicIRank.Name = "ConvicIRank";

          FormulaData ConvicJ = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N10)+SUM(BearCon,N10),2),2),2))), ((SUM(BullCon,N10)+SUM(BearCon,N10))));

          ConvicJ.Name = "ConvicJ";

          FormulaData Con1J = (exptypPrice<REF(exptypPrice,1)) & (ConvicJ>REF(ConvicJ,1));

          Con1J.Name = "Con1J";

          FormulaData Con2J = (exptypPrice>REF(exptypPrice,1)) & (ConvicJ<REF(ConvicJ,1));

          Con2J.Name = "Con2J";

          FormulaData Con3J = (exptypPrice<REF(exptypPrice,1)) & (ConvicJ<REF(ConvicJ,1));

          Con3J.Name = "Con3J";

          FormulaData ConvicJRank = IF((Con1J| Con2J), 1, IF(Con3J, 2, 3));

          ConvicJRank.Name = "ConvicJRank";

          FormulaData ConvicK = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N11)+SUM(BearCon,N11),2),2),2))), ((SUM(BullCon,N11)+SUM(BearCon,N11))));

          ConvicK.Name = "ConvicK";

          FormulaData Con1K = (exptypPrice<REF(exptypPrice,1)) & (ConvicK>REF(ConvicK,1));

          Con1K.Name = "Con1K";

          FormulaData Con2K = (exptypPrice>REF(exptypPrice,1)) & (ConvicK<REF(ConvicK,1));

          Con2K.Name = "Con2K";

          FormulaData Con3K = (exptypPrice<REF(exptypPrice,1)) & (ConvicK<REF(ConvicK,1));

          Con3K.Name = "Con3K";

          FormulaData ConvicKRank = IF((Con1K| Con2K), 1, IF(Con3K, 2, 3));

          ConvicKRank.Name = "ConvicKRank";

          // Longest window, N12 (default 60). When S is 1, it is smoothed with the same 2-period
          // EMAs as the others.
          FormulaData ConvicL = IF(S==1, ((EMA(EMA(EMA(SUM(BullCon,N12)+SUM(BearCon,N12),2),2),2))), ((SUM(BullCon,N12)+SUM(BearCon,N12))));

          ConvicL.Name = "ConvicL";

          FormulaData Con1L = (exptypPrice<REF(exptypPrice,1)) & (ConvicL>REF(ConvicL,1));

          Con1L.Name = "Con1L";

          FormulaData Con2L = (exptypPrice>REF(exptypPrice,1)) & (ConvicL<REF(ConvicL,1));

          Con2L.Name = "Con2L";

          FormulaData Con3L = (exptypPrice<REF(exptypPrice,1)) & (ConvicL<REF(ConvicL,1));

          Con3L.Name = "Con3L";

          FormulaData ConvicLRank = IF((Con1L| Con2L), 1, IF(Con3L, 2, 3));

          ConvicLRank.Name = "ConvicLRank";

          // Upper band: the 30-bar mean of ConvicA plus 1.3185 standard deviations over the same
          // 30 bars. The 30-bar length is fixed here, not taken from the parameters. Example: a
          // mean of 5 and a deviation of 2 give 7.637.
          FormulaData UZA = (MA(ConvicA,30)+1.3185*STD(ConvicA,30));

          // Named and styled for display. Each of the 36 band series below gets the same width and
          // colour text.
          UZA.Name = "UZA"; UZA.SetAttrs("Width2,ColorBlack");

          // Lower band, the mean minus the same offset. With the numbers above it is 2.363, so the
          // band is symmetric around the mean.
          FormulaData LZA = (MA(ConvicA,30)-1.3185*STD(ConvicA,30));

          LZA.Name = "LZA"; LZA.SetAttrs("Width2,ColorBlack");

          // Halfway point between the bands: (7.637-2.363)/2+2.363 = 5.0. It therefore equals the
          // 30-bar mean itself.
          FormulaData MidA = (UZA-LZA)/2+LZA;

          MidA.Name = "MidA"; MidA.SetAttrs("width2,ColorBlack");

          // Band set for window B, built exactly like A's but from ConvicB.
          FormulaData UZB = (MA(ConvicB,30)+1.3185*STD(ConvicB,30));

          UZB.Name = "UZB"; UZB.SetAttrs("Width2,ColorBlack");

          FormulaData LZB = (MA(ConvicB,30)-1.3185*STD(ConvicB,30));

          LZB.Name = "LZB"; LZB.SetAttrs("Width2,ColorBlack");

          FormulaData MidB = (UZB-LZB)/2+LZB;

          MidB.Name = "MidB"; MidB.SetAttrs("width2,ColorBlack");

          FormulaData UZC = (MA(ConvicC,30)+1.3185*STD(ConvicC,30));

          UZC.Name = "UZC"; UZC.SetAttrs("Width2,ColorBlack");

          FormulaData LZC = (MA(ConvicC,30)-1.3185*STD(ConvicC,30));

          LZC.Name = "LZC"; LZC.SetAttrs("Width2,ColorBlack");

          FormulaData MidC = (UZC-LZC)/2+LZC;

          MidC.Name = "MidC"; MidC.SetAttrs("width2,ColorBlack");

          FormulaData UZD = (MA(ConvicD,30)+1.3185*STD(ConvicD,30));

          UZD.Name = "UZD"; UZD.SetAttrs("Width2,ColorBlack");

          FormulaData LZD = (MA(ConvicD,30)-1.3185*STD(ConvicD,30));

          LZD.Name = "LZD"; LZD.SetAttrs("Width2,ColorBlack");

          FormulaData MidD = (UZD-LZD)/2+LZD;

          MidD.Name = "MidD"; MidD.SetAttrs("width2,ColorBlack");

          FormulaData UZE = (MA(ConvicE,30)+1.3185*STD(ConvicE,30));

          UZE.Name = "UZE"; UZE.SetAttrs("Width2,ColorBlack");

          FormulaData LZE = (MA(ConvicE,30)-1.3185*STD(ConvicE,30));

          LZE.Name = "LZE"; LZE.SetAttrs("Width2,ColorBlack");

          FormulaData MidE = (UZE-LZE)/2+LZE;

          MidE.Name = "MidE"; MidE.SetAttrs("width2,ColorBlack");

          // Window F bands. Every window uses the same 30-bar length and the same 1.3185
          // multiplier, whatever its own sum length.
          FormulaData UZF = (MA(ConvicF,30)+1.3185*STD(ConvicF,30));

          UZF.Name = "UZF"; UZF.SetAttrs("Width2,ColorBlack");

          FormulaData LZF = (MA(ConvicF,30)-1.3185*STD(ConvicF,30));

          LZF.Name = "LZF"; LZF.SetAttrs("Width2,ColorBlack");

          FormulaData MidF = (UZF-LZF)/2+LZF;

          MidF.Name = "MidF"; MidF.SetAttrs("width2,ColorBlack");

          FormulaData UZG = (MA(ConvicG,30)+1.3185*STD(ConvicG,30));

          UZG.Name = "UZG"; UZG.SetAttrs("Width2,ColorBlack");

          FormulaData LZG = (MA(ConvicG,30)-1.3185*STD(ConvicG,30));

          LZG.Name = "LZG"; LZG.SetAttrs("Width2,ColorBlack");

          FormulaData MidG = (UZG-LZG)/2+LZG;

          MidG.Name = "MidG"; MidG.SetAttrs("width2,ColorBlack");

          FormulaData UZH = (MA(ConvicH,30)+1.3185*STD(ConvicH,30));

          UZH.Name = "UZH"; UZH.SetAttrs("Width2,ColorBlack");

          FormulaData LZH = (MA(ConvicH,30)-1.3185*STD(ConvicH,30));

          LZH.Name = "LZH"; LZH.SetAttrs("Width2,ColorBlack");

          FormulaData MidH = (UZH-LZH)/2+LZH;

          MidH.Name = "MidH"; MidH.SetAttrs("width2,ColorBlack");

          FormulaData UZI = (MA(ConvicI,30)+1.3185*STD(ConvicI,30));

          UZI.Name = "UZI"; UZI.SetAttrs("Width2,ColorBlack");

          FormulaData LZI = (MA(ConvicI,30)-1.3185*STD(ConvicI,30));

          LZI.Name = "LZI"; LZI.SetAttrs("Width2,ColorBlack");

          FormulaData MidI = (UZI-LZI)/2+LZI;

          MidI.Name = "MidI"; MidI.SetAttrs("width2,ColorBlack");

          FormulaData UZJ = (MA(ConvicJ,30)+1.3185*STD(ConvicJ,30));

          UZJ.Name = "UZJ"; UZJ.SetAttrs("Width2,ColorBlack");

          FormulaData LZJ = (MA(ConvicJ,30)-1.3185*STD(ConvicJ,30));

          LZJ.Name = "LZJ"; LZJ.SetAttrs("Width2,ColorBlack");

          FormulaData MidJ = (UZJ-LZJ)/2+LZJ;

          MidJ.Name = "MidJ"; MidJ.SetAttrs("width2,ColorBlack");

          FormulaData UZK = (MA(ConvicK,30)+1.3185*STD(ConvicK,30));

          UZK.Name = "UZK"; UZK.SetAttrs("Width2,ColorBlack");

          FormulaData LZK = (MA(ConvicK,30)-1.3185*STD(ConvicK,30));

          LZK.Name = "LZK"; LZK.SetAttrs("Width2,ColorBlack");

          FormulaData MidK = (UZK-LZK)/2+LZK;

          MidK.Name = "MidK"; MidK.SetAttrs("width2,ColorBlack");

          // Last band set, for window L.
          FormulaData UZL = (MA(ConvicL,30)+1.3185*STD(ConvicL,30));

          UZL.Name = "UZL"; UZL.SetAttrs("Width2,ColorBlack");

          FormulaData LZL = (MA(ConvicL,30)-1.3185*STD(ConvicL,30));

          LZL.Name = "LZL"; LZL.SetAttrs("Width2,ColorBlack");

          FormulaData MidL = (UZL-LZL)/2+LZL;

          MidL.Name = "MidL"; MidL.SetAttrs("width2,ColorBlack");

          // Crossing code for window A, taken from the first test that matches. Upward crossings
          // of the lower band, middle and upper band give 1, 2 and 3, and a cross of its own prior
          // value gives 4. Downward crossings of the upper band, middle and lower band give -3, -2
          // and -1, then -4 for the prior value, and otherwise 0. If one bar jumps from below LZA
          // to above UZA, the lower-band test comes first, so the code is 1, not 3.
          FormulaData ASignals = IF(CROSSABOVE(ConvicA,LZA),1,(IF(CROSSABOVE(ConvicA,MidA),2,(IF(CROSSABOVE(ConvicA,UZA),3,(IF(CROSSABOVE(ConvicA,REF(ConvicA,1)),4, (IF(CROSSBELOW(ConvicA,UZA),-3, (IF(CROSSBELOW(ConvicA,MidA),-2,(IF(CROSSBELOW(ConvicA,LZA),-1,(IF(CROSSBELOW(ConvicA,REF(ConvicA,1)),-4,0)))))))))))))));

          ASignals.Name = "ASignals";

          // Window B signal codes, with the same priority order as ASignals.
          FormulaData BSignals = IF(CROSSABOVE(ConvicB,LZB),1,(IF(CROSSABOVE(ConvicB,MidB),2,(IF(CROSSABOVE(ConvicB,UZB),3,(IF(CROSSABOVE(ConvicB,REF(ConvicB,1)),4, (IF(CROSSBELOW(ConvicB,UZB),-3, (IF(CROSSBELOW(ConvicB,MidB),-2,(IF(CROSSBELOW(ConvicB,LZB),-1,(IF(CROSSBELOW(ConvicB,REF(ConvicB,1)),-4,0)))))))))))))));

          BSignals.Name = "BSignals";

          FormulaData CSignals = IF(CROSSABOVE(ConvicC,LZC),1,(IF(CROSSABOVE(ConvicC,MidC),2,(IF(CROSSABOVE(ConvicC,UZC),3,(IF(CROSSABOVE(ConvicC,REF(ConvicC,1)),4, (IF(CROSSBELOW(ConvicC,UZC),-3, (IF(CROSSBELOW(ConvicC,MidC),-2,(IF(CROSSBELOW(ConvicC,LZC),-1,(IF(CROSSBELOW(ConvicC,REF(ConvicC,1)),-4,0)))))))))))))));

          CSignals.Name = "CSignals";

          FormulaData DSignals = IF(CROSSABOVE(ConvicD,LZD),1,(IF(CROSSABOVE(ConvicD,MidD),2,(IF(CROSSABOVE(ConvicD,UZD),3,(IF(CROSSABOVE(ConvicD,REF(ConvicD,1)),4, (IF(CROSSBELOW(ConvicD,UZD),-3, (IF(CROSSBELOW(ConvicD,MidD),-2,(IF(CROSSBELOW(ConvicD,LZD),-1,(IF(CROSSBELOW(ConvicD,REF(ConvicD,1)),-4,0)))))))))))))));

          DSignals.Name = "DSignals";

          FormulaData ESignals = IF(CROSSABOVE(ConvicE,LZE),1,(IF(CROSSABOVE(ConvicE,MidE),2,(IF(CROSSABOVE(ConvicE,UZE),3,(IF(CROSSABOVE(ConvicE,REF(ConvicE,1)),4, (IF(CROSSBELOW(ConvicE,UZE),-3, (IF(CROSSBELOW(ConvicE,MidE),-2,(IF(CROSSBELOW(ConvicE,LZE),-1,(IF(CROSSBELOW(ConvicE,REF(ConvicE,1)),-4,0)))))))))))))));

          ESignals.Name = "ESignals";

          FormulaData FSignals = IF(CROSSABOVE(ConvicF,LZF),1,(IF(CROSSABOVE(ConvicF,MidF),2,(IF(CROSSABOVE(ConvicF,UZF),3,(IF(CROSSABOVE(ConvicF,REF(ConvicF,1)),4, (IF(CROSSBELOW(ConvicF,UZF),-3, (IF(CROSSBELOW(ConvicF,MidF),-2,(IF(CROSSBELOW(ConvicF,LZF),-1,(IF(CROSSBELOW(ConvicF,REF(ConvicF,1)),-4,0)))))))))))))));

          FSignals.Name = "FSignals";

          // Window G signal codes. A bar that crosses two lines still reports only the first match
          // in the order above.
          FormulaData GSignals = IF(CROSSABOVE(ConvicG,LZG),1,(IF(CROSSABOVE(ConvicG,MidG),2,(IF(CROSSABOVE(ConvicG,UZG),3,(IF(CROSSABOVE(ConvicG,REF(ConvicG,1)),4, (IF(CROSSBELOW(ConvicG,UZG),-3, (IF(CROSSBELOW(ConvicG,MidG),-2,(IF(CROSSBELOW(ConvicG,LZG),-1,(IF(CROSSBELOW(ConvicG,REF(ConvicG,1)),-4,0)))))))))))))));

          GSignals.Name = "GSignals";

          FormulaData HSignals = IF(CROSSABOVE(ConvicH,LZH),1,(IF(CROSSABOVE(ConvicH,MidH),2,(IF(CROSSABOVE(ConvicH,UZH),3,(IF(CROSSABOVE(ConvicH,REF(ConvicH,1)),4, (IF(CROSSBELOW(ConvicH,UZH),-3, (IF(CROSSBELOW(ConvicH,MidH),-2,(IF(CROSSBELOW(ConvicH,LZH),-1,(IF(CROSSBELOW(ConvicH,REF(ConvicH,1)),-4,0)))))))))))))));

          HSignals.Name = "HSignals";

          FormulaData ISignals = IF(CROSSABOVE(ConvicI,LZI),1,(IF(CROSSABOVE(ConvicI,MidI),2,(IF(CROSSABOVE(ConvicI,UZI),3,(IF(CROSSABOVE(ConvicI,REF(ConvicI,1)),4, (IF(CROSSBELOW(ConvicI,UZI),-3, (IF(CROSSBELOW(ConvicI,MidI),-2,(IF(CROSSBELOW(ConvicI,LZI),-1,(IF(CROSSBELOW(ConvicI,REF(ConvicI,1)),-4,0)))))))))))))));

          ISignals.Name = "ISignals";

          FormulaData JSignals = IF(CROSSABOVE(ConvicJ,LZJ),1,(IF(CROSSABOVE(ConvicJ,MidJ),2,(IF(CROSSABOVE(ConvicJ,UZJ),3,(IF(CROSSABOVE(ConvicJ,REF(ConvicJ,1)),4, (IF(CROSSBELOW(ConvicJ,UZJ),-3, (IF(CROSSBELOW(ConvicJ,MidJ),-2,(IF(CROSSBELOW(ConvicJ,LZJ),-1,(IF(CROSSBELOW(ConvicJ,REF(ConvicJ,1)),-4,0)))))))))))))));

          JSignals.Name = "JSignals";

          FormulaData KSignals = IF(CROSSABOVE(ConvicK,LZK),1,(IF(CROSSABOVE(ConvicK,MidK),2,(IF(CROSSABOVE(ConvicK,UZK),3,(IF(CROSSABOVE(ConvicK,REF(ConvicK,1)),4, (IF(CROSSBELOW(ConvicK,UZK),-3, (IF(CROSSBELOW(ConvicK,MidK),-2,(IF(CROSSBELOW(ConvicK,LZK),-1,(IF(CROSSBELOW(ConvicK,REF(ConvicK,1)),-4,0)))))))))))))));

          KSignals.Name = "KSignals";

          // Last signal series, for window L.
          FormulaData LSignals = IF(CROSSABOVE(ConvicL,LZL),1,(IF(CROSSABOVE(ConvicL,MidL),2,(IF(CROSSABOVE(ConvicL,UZL),3,(IF(CROSSABOVE(ConvicL,REF(ConvicL,1)),4, (IF(CROSSBELOW(ConvicL,UZL),-3, (IF(CROSSBELOW(ConvicL,MidL),-2,(IF(CROSSBELOW(ConvicL,LZL),-1,(IF(CROSSBELOW(ConvicL,REF(ConvicL,1)),-4,0)))))))))))))));

          LSignals.Name = "LSignals";


      // Returns 72 series in a fixed order: twelve conviction and rank pairs (24), twelve upper,
      // lower and middle band triples (36), and twelve signal series. Consumers that read by
      // position depend on this order. The intermediates, such as BullCon, BearCon, the Con flags
      // and exptypPrice, are computed but not returned.
      return new FormulaPackage(new FormulaData[]{
          ConvicA, ConvicARank, ConvicB, ConvicBRank, ConvicC, ConvicCRank,
          ConvicD, ConvicDRank, ConvicE, ConvicERank, ConvicF, ConvicFRank,
          ConvicG, ConvicGRank, ConvicH, ConvicHRank, ConvicI, ConvicIRank,
          ConvicJ, ConvicJRank, ConvicK, ConvicKRank, ConvicL, ConvicLRank,
          UZA, LZA, MidA, UZB, LZB, MidB, UZC, LZC, MidC,
          UZD, LZD, MidD, UZE, LZE, MidE, UZF, LZF, MidF,
          UZG, LZG, MidG, UZH, LZH, MidH, UZI, LZI, MidI,
          UZJ, LZJ, MidJ, UZK, LZK, MidK, UZL, LZL, MidL,
          ASignals, BSignals, CSignals, DSignals, ESignals, FSignals,
          GSignals, HSignals, ISignals, JSignals, KSignals, LSignals}, "");

        }
        /// <summary>
        /// Short display name reported for this formula.
        /// </summary>
        public override string LongName 
        { 
            get { return "osc"; }
        }

        public override string Description 
        { 
            // Returns an empty description.
            get { return ""; }
        }





	} 
	
} 
// END NAMESPACE
