/*
 * Draws twenty stacked strips, one for each RSI period from 3 to 60 in steps of 3, plus a bottom
 * strip driven by how many of those periods are above their midpoint. For each period, RSI(CLOSE,
 * n) is rescaled against its own lowest and highest value over the last n bars, and the bar is
 * marked 1 when that ratio is at least 0.5, else 0. Fixed band levels from 40 down to -2 give each
 * state a two-unit strip. The strip's two edge lines trade places with the state, and two FILLRGN
 * calls paint it with one brush for 1 and another for 0. Run stores the provider first, derives
 * every series from CLOSE in order, and returns the edge lines and fills with the top strip first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK {
    /// <summary>
    /// Places the indicator in the HK user category. All of its logic is in Run; the two properties
    /// below only supply its name and description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_StochRSI_3_Thru_60_Bands : FormulaBase {
        /// <summary>
        /// Needs no setup because Run rebuilds every series from the provider on each call.
        /// </summary>
        public HK_Oracle_Bands_20_StochRSI_3_Thru_60_Bands() {
        }

        /// <summary>
        /// Run works strictly top to bottom: the RSI series, then the 0/1 states, then the constant
        /// band levels, then the edge lines and fills that read both. A later series can only use
        /// names declared above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
          // The provider is stored on the base class before anything is derived, since every
          // series below starts from CLOSE.
          DataProvider = DP;
          // Each series gets a Name matching its variable, so it can be told apart when listed or
          // inspected.
          FormulaData  WRSI1 = RSI(CLOSE,3);
            WRSI1.Name="WRSI1";
          // This is a stochastic of RSI: it shows where the current RSI sits between its lowest
          // (LLV) and highest (HHV) value over the last 3 bars, giving 0 at the low and 1 at the
          // high. For example, RSI values 40, 60 and 55 over the window give (55 - 40) / (60 - 40)
          // = 0.75.
          FormulaData STOCHRSI1 = (WRSI1-LLV(WRSI1,3))/(HHV(WRSI1,3)-LLV(WRSI1,3));
            STOCHRSI1.Name="STOCHRSI1";
          // The same pair of steps repeats for periods 6, 9 and so on up to 60. WRSIk always uses
          // period 3k, and the same length serves as the RSI period and as the high/low lookback
          // of its stochastic.
          FormulaData  WRSI2 = RSI(CLOSE,6);
            WRSI2.Name="WRSI2";
          FormulaData STOCHRSI2 = (WRSI2-LLV(WRSI2,6))/(HHV(WRSI2,6)-LLV(WRSI2,6));
            STOCHRSI2.Name="STOCHRSI2";
          FormulaData  WRSI3 = RSI(CLOSE,9);
            WRSI3.Name="WRSI3";
          FormulaData STOCHRSI3 = (WRSI3-LLV(WRSI3,9))/(HHV(WRSI3,9)-LLV(WRSI3,9));
            STOCHRSI3.Name="STOCHRSI3";
          FormulaData  WRSI4 = RSI(CLOSE,12);
            WRSI4.Name="WRSI4";
          FormulaData STOCHRSI4 = (WRSI4-LLV(WRSI4,12))/(HHV(WRSI4,12)-LLV(WRSI4,12));
            STOCHRSI4.Name="STOCHRSI4";
          FormulaData  WRSI5 = RSI(CLOSE,15);
            WRSI5.Name="WRSI5";
          FormulaData STOCHRSI5 = (WRSI5-LLV(WRSI5,15))/(HHV(WRSI5,15)-LLV(WRSI5,15));
            STOCHRSI5.Name="STOCHRSI5";
          FormulaData  WRSI6 = RSI(CLOSE,18);
            WRSI6.Name="WRSI6";
          FormulaData STOCHRSI6 = (WRSI6-LLV(WRSI6,18))/(HHV(WRSI6,18)-LLV(WRSI6,18));
            STOCHRSI6.Name="STOCHRSI6";
          FormulaData  WRSI7 = RSI(CLOSE,21);
            WRSI7.Name="WRSI7";
          FormulaData STOCHRSI7 = (WRSI7-LLV(WRSI7,21))/(HHV(WRSI7,21)-LLV(WRSI7,21));
            STOCHRSI7.Name="STOCHRSI7";
          FormulaData  WRSI8 = RSI(CLOSE,24);
            WRSI8.Name="WRSI8";
          FormulaData STOCHRSI8 = (WRSI8-LLV(WRSI8,24))/(HHV(WRSI8,24)-LLV(WRSI8,24));
            STOCHRSI8.Name="STOCHRSI8";
          FormulaData  WRSI9 = RSI(CLOSE,27);
            WRSI9.Name="WRSI9";
          FormulaData STOCHRSI9 = (WRSI9-LLV(WRSI9,27))/(HHV(WRSI9,27)-LLV(WRSI9,27));
            STOCHRSI9.Name="STOCHRSI9";
          FormulaData  WRSI10 = RSI(CLOSE,30);
            WRSI10.Name="WRSI10";
          FormulaData STOCHRSI10 = (WRSI10-LLV(WRSI10,30))/(HHV(WRSI10,30)-LLV(WRSI10,30));
            STOCHRSI10.Name="STOCHRSI10";
          FormulaData  WRSI11 = RSI(CLOSE,33);
            WRSI11.Name="WRSI11";
          FormulaData STOCHRSI11 = (WRSI11-LLV(WRSI11,33))/(HHV(WRSI11,33)-LLV(WRSI11,33));
            STOCHRSI11.Name="STOCHRSI11";
          FormulaData  WRSI12 = RSI(CLOSE,36);
            WRSI12.Name="WRSI12";
          FormulaData STOCHRSI12 = (WRSI12-LLV(WRSI12,36))/(HHV(WRSI12,36)-LLV(WRSI12,36));
            STOCHRSI12.Name="STOCHRSI12";
          FormulaData  WRSI13 = RSI(CLOSE,39);
            WRSI13.Name="WRSI13";
          FormulaData STOCHRSI13 = (WRSI13-LLV(WRSI13,39))/(HHV(WRSI13,39)-LLV(WRSI13,39));
            STOCHRSI13.Name="STOCHRSI13";
          FormulaData  WRSI14 = RSI(CLOSE,42);
            WRSI14.Name="WRSI14";
          FormulaData STOCHRSI14 = (WRSI14-LLV(WRSI14,42))/(HHV(WRSI14,42)-LLV(WRSI14,42));
            STOCHRSI14.Name="STOCHRSI14";
          FormulaData  WRSI15 = RSI(CLOSE,45);
            WRSI15.Name="WRSI15";
          FormulaData STOCHRSI15 = (WRSI15-LLV(WRSI15,45))/(HHV(WRSI15,45)-LLV(WRSI15,45));
            STOCHRSI15.Name="STOCHRSI15";
          FormulaData  WRSI16 = RSI(CLOSE,48);
            WRSI16.Name="WRSI16";
          FormulaData STOCHRSI16 = (WRSI16-LLV(WRSI16,48))/(HHV(WRSI16,48)-LLV(WRSI16,48));
            STOCHRSI16.Name="STOCHRSI16";
          FormulaData  WRSI17 = RSI(CLOSE,51);
            WRSI17.Name="WRSI17";
          FormulaData STOCHRSI17 = (WRSI17-LLV(WRSI17,51))/(HHV(WRSI17,51)-LLV(WRSI17,51));
            STOCHRSI17.Name="STOCHRSI17";
          FormulaData  WRSI18 = RSI(CLOSE,54);
            WRSI18.Name="WRSI18";
          FormulaData STOCHRSI18 = (WRSI18-LLV(WRSI18,54))/(HHV(WRSI18,54)-LLV(WRSI18,54));
            STOCHRSI18.Name="STOCHRSI18";
          FormulaData  WRSI19 = RSI(CLOSE,57);
            WRSI19.Name="WRSI19";
          FormulaData STOCHRSI19 = (WRSI19-LLV(WRSI19,57))/(HHV(WRSI19,57)-LLV(WRSI19,57));
            STOCHRSI19.Name="STOCHRSI19";
          FormulaData  WRSI20 = RSI(CLOSE,60);
            WRSI20.Name="WRSI20";
          // STOCHRSI20, with period 60, is the longest lookback and the last of the twenty ratios;
          // all twenty feed the states below.
          FormulaData STOCHRSI20 = (WRSI20-LLV(WRSI20,60))/(HHV(WRSI20,60)-LLV(WRSI20,60));
            STOCHRSI20.Name="STOCHRSI20";
          // The comparison is >=, so a ratio of exactly 0.5 counts as 1. Each A series therefore
          // holds only 0 or 1 on every bar. For example, a STOCHRSI1 of 0.75 gives A1 = 1, and
          // 0.49 gives 0.
          FormulaData A1 = IF(STOCHRSI1>=0.5,1,0);
            A1.Name="A1";
          FormulaData A2 = IF(STOCHRSI2>=0.5,1,0);
            A2.Name="A2";
          FormulaData A3 = IF(STOCHRSI3>=0.5,1,0);
            A3.Name="A3";
          FormulaData A4 = IF(STOCHRSI4>=0.5,1,0);
            A4.Name="A4";
          FormulaData A5 = IF(STOCHRSI5>=0.5,1,0);
            A5.Name="A5";
          FormulaData A6 = IF(STOCHRSI6>=0.5,1,0);
            A6.Name="A6";
          FormulaData A7 = IF(STOCHRSI7>=0.5,1,0);
            A7.Name="A7";
          FormulaData A8 = IF(STOCHRSI8>=0.5,1,0);
            A8.Name="A8";
          FormulaData A9 = IF(STOCHRSI9>=0.5,1,0);
            A9.Name="A9";
          FormulaData A10 = IF(STOCHRSI10>=0.5,1,0);
            A10.Name="A10";
          FormulaData A11 = IF(STOCHRSI11>=0.5,1,0);
            A11.Name="A11";
          FormulaData A12 = IF(STOCHRSI12>=0.5,1,0);
            A12.Name="A12";
          FormulaData A13 = IF(STOCHRSI13>=0.5,1,0);
            A13.Name="A13";
          FormulaData A14 = IF(STOCHRSI14>=0.5,1,0);
            A14.Name="A14";
          FormulaData A15 = IF(STOCHRSI15>=0.5,1,0);
            A15.Name="A15";
          FormulaData A16 = IF(STOCHRSI16>=0.5,1,0);
            A16.Name="A16";
          FormulaData A17 = IF(STOCHRSI17>=0.5,1,0);
            A17.Name="A17";
          FormulaData A18 = IF(STOCHRSI18>=0.5,1,0);
            A18.Name="A18";
          FormulaData A19 = IF(STOCHRSI19>=0.5,1,0);
            A19.Name="A19";
          // A20 comes from the 60-period ratio. It decides the top strip of the chart, while A1
          // decides the lowest of the twenty single-period strips.
          FormulaData A20 = IF(STOCHRSI20>=0.5,1,0);
            A20.Name="A20";
          // Total counts how many of the twenty periods are at or above their midpoint on each
          // bar, so it ranges from 0 to 20. For example, if A1 to A12 are 1 and A13 to A20 are 0,
          // Total is 12. The bottom strip reads Total against its previous bar.
          FormulaData Total = 
      A1
      +A2
      +A3
      +A4
      +A5
      +A6
      +A7
      +A8
      +A9
      +A10
      +A11
      +A12
      +A13
      +A14
      +A15
      +A16
      +A17
      +A18
      +A19
      +A20;
            Total.Name="Total";
            // Total is styled as a black line of width 3.
            Total.SetAttrs("Width3,ColorBlack");
          // This is a five-bar simple average of Total, styled as a red line of width 3. For
          // example, Totals of 10, 12, 14, 12 and 12 give 12.
          FormulaData TotalA = MA(Total,5);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // build bands:
          FormulaData width = 21;
            width.Name="width";
          FormulaData lowest = 0;
            lowest.Name="lowest";
          FormulaData highest = 42;
            highest.Name="highest";
          // BandWidth = (42 - 0) / 21 = 2, so each strip is two units tall. Keeping highest equal
          // to 2 × width keeps every level a whole number.
          FormulaData BandWidth = (highest-lowest)/width;
            BandWidth.Name="BandWidth";
          // The levels step down one BandWidth at a time: band1 = 40, band2 = 38, and in general
          // bandk = 42 - 2k. So band20 = 2, band21 = 0 and band22 = -2.
          FormulaData band1 = highest-BandWidth;
            band1.Name="band1";
          FormulaData band2 = band1-BandWidth;
            band2.Name="band2";
          FormulaData band3 = band2-BandWidth;
            band3.Name="band3";
          FormulaData band4 = band3-BandWidth;
            band4.Name="band4";
          FormulaData band5 = band4-BandWidth;
            band5.Name="band5";
          FormulaData band6 = band5-BandWidth;
            band6.Name="band6";
          FormulaData band7 = band6-BandWidth;
            band7.Name="band7";
          FormulaData band8 = band7-BandWidth;
            band8.Name="band8";
          FormulaData band9 = band8-BandWidth;
            band9.Name="band9";
          FormulaData band10 = band9-BandWidth;
            band10.Name="band10";
          FormulaData band11 = band10-BandWidth;
            band11.Name="band11";
          FormulaData band12 = band11-BandWidth;
            band12.Name="band12";
          FormulaData band13 = band12-BandWidth;
            band13.Name="band13";
          FormulaData band14 = band13-BandWidth;
            band14.Name="band14";
          FormulaData band15 = band14-BandWidth;
            band15.Name="band15";
          FormulaData band16 = band15-BandWidth;
            band16.Name="band16";
          FormulaData band17 = band16-BandWidth;
            band17.Name="band17";
          FormulaData band18 = band17-BandWidth;
            band18.Name="band18";
          FormulaData band19 = band18-BandWidth;
            band19.Name="band19";
          FormulaData band20 = band19-BandWidth;
            band20.Name="band20";
          // band21 lands on lowest (0). Twenty-one steps of 2 from 42 reach exactly 0.
          FormulaData band21 = band20-BandWidth;
            band21.Name="band21";
          // band22 lies one step below lowest, at -2. It gives the Total strip its floor beneath
          // the twenty single-period strips.
          FormulaData band22 = band21-BandWidth;
            band22.Name="band22";
          // The top strip, between band1 (40) and band2 (38), belongs to A20 (RSI 60). When A20 is
          // 1, track1 is the upper edge and track2 the lower; when A20 is 0 they swap. Either way
          // the two lines bound the same strip, and only which line is on top changes.
          FormulaData track1_AR20=IF(A20==1,band1,band2);
            track1_AR20.Name="track1_AR20";
            // Both edge lines of every strip use the same black width-2 style, so the strips show
            // as outlined boxes.
            track1_AR20.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR20=IF(A20==1,band2,band1);
            track2_AR20.Name="track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
          // This fill and the next one use opposite conditions, A20 == 1 and A20 == 0. Since A20
          // is always 0 or 1, exactly one of them covers the strip on each bar, and that picks the
          // brush.
          FormulaData FILLRGN20=FILLRGN(A20==1,track1_AR20,track2_AR20);
            FILLRGN20.SetAttrs("ExtendLR,Brush#FF0000FF");
          // The fill for the 0 state reuses the same two tracks; only its condition and brush
          // differ from the fill above.
          FormulaData FILLRGN201=FILLRGN(A20==0,track1_AR20,track2_AR20);
            FILLRGN201.SetAttrs("ExtendLR,Brush#FFFF0000");
          // Each later block moves one strip lower for the next shorter period. A19 uses band2 and
          // band3, A18 uses band3 and band4, and so on, so Ai always sits between band(21-i) and
          // band(22-i).
          FormulaData track1_AR19=IF(A19==1,band2,band3);
            track1_AR19.Name="track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR19=IF(A19==1,band3,band2);
            track2_AR19.Name="track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN19=FILLRGN(A19==1,track1_AR19,track2_AR19);
            FILLRGN19.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN191=FILLRGN(A19==0,track1_AR19,track2_AR19);
            FILLRGN191.SetAttrs("ExtendLR,Brush#FFFF0000");
          // For A18 this is band3 (36) to band4 (34). The swap and the paired fills work exactly
          // as for A20.
          FormulaData track1_AR18=IF(A18==1,band3,band4);
            track1_AR18.Name="track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR18=IF(A18==1,band4,band3);
            track2_AR18.Name="track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN18=FILLRGN(A18==1,track1_AR18,track2_AR18);
            FILLRGN18.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN181=FILLRGN(A18==0,track1_AR18,track2_AR18);
            FILLRGN181.SetAttrs("ExtendLR,Brush#FFFF0000");
          FormulaData track1_AR17=IF(A17==1,band4,band5);
            track1_AR17.Name="track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR17=IF(A17==1,band5,band4);
            track2_AR17.Name="track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN17=FILLRGN(A17==1,track1_AR17,track2_AR17);
            FILLRGN17.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN171=FILLRGN(A17==0,track1_AR17,track2_AR17);
            FILLRGN171.SetAttrs("ExtendLR,Brush#FFFF0000");
          FormulaData track1_AR16=IF(A16==1,band5,band6);
            track1_AR16.Name="track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR16=IF(A16==1,band6,band5);
            track2_AR16.Name="track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN16=FILLRGN(A16==1,track1_AR16,track2_AR16);
            FILLRGN16.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN161=FILLRGN(A16==0,track1_AR16,track2_AR16);
            FILLRGN161.SetAttrs("ExtendLR,Brush#FFFF0000");
          // A15, with RSI 45, takes band6 (30) to band7 (28).
          FormulaData track1_AR15=IF(A15==1,band6,band7);
            track1_AR15.Name="track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR15=IF(A15==1,band7,band6);
            track2_AR15.Name="track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN15=FILLRGN(A15==1,track1_AR15,track2_AR15);
            FILLRGN15.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN151=FILLRGN(A15==0,track1_AR15,track2_AR15);
            FILLRGN151.SetAttrs("ExtendLR,Brush#FFFF0000");
          FormulaData track1_AR14=IF(A14==1,band7,band8);
            track1_AR14.Name="track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR14=IF(A14==1,band8,band7);
            track2_AR14.Name="track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN14=FILLRGN(A14==1,track1_AR14,track2_AR14);
            FILLRGN14.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN141=FILLRGN(A14==0,track1_AR14,track2_AR14);
            FILLRGN141.SetAttrs("ExtendLR,Brush#FFFF0000");
          FormulaData track1_AR13=IF(A13==1,band8,band9);
            track1_AR13.Name="track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR13=IF(A13==1,band9,band8);
            track2_AR13.Name="track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN13=FILLRGN(A13==1,track1_AR13,track2_AR13);
            FILLRGN13.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN131=FILLRGN(A13==0,track1_AR13,track2_AR13);
            FILLRGN131.SetAttrs("ExtendLR,Brush#FFFF0000");
          // A12, with RSI 36, takes band9 (24) to band10 (22). This is the last strip drawn with
          // the first pair of brushes.
          FormulaData track1_AR12=IF(A12==1,band9,band10);
            track1_AR12.Name="track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR12=IF(A12==1,band10,band9);
            track2_AR12.Name="track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN12=FILLRGN(A12==1,track1_AR12,track2_AR12);
            FILLRGN12.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN121=FILLRGN(A12==0,track1_AR12,track2_AR12);
            FILLRGN121.SetAttrs("ExtendLR,Brush#FFFF0000");
          FormulaData track1_AR11=IF(A11==1,band10,band11);
            track1_AR11.Name="track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR11=IF(A11==1,band11,band10);
            track2_AR11.Name="track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN11=FILLRGN(A11==1,track1_AR11,track2_AR11);
            FILLRGN11.SetAttrs("ExtendLR,Brush#FF0000FF");
          FormulaData FILLRGN111=FILLRGN(A11==0,track1_AR11,track2_AR11);
            FILLRGN111.SetAttrs("ExtendLR,Brush#FFFF0000");
          FormulaData track1_AR10=IF(A10==1,band11,band12);
            track1_AR10.Name="track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR10=IF(A10==1,band12,band11);
            track2_AR10.Name="track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN10=FILLRGN(A10==1,track1_AR10,track2_AR10);
            // From A10 down to A1 the fills use a second pair of brush strings. The ten shorter
            // periods (RSI 3 to 30) are therefore coloured apart from the ten longer ones (RSI 33
            // to 60), with the split at level 20 (band11).
            FILLRGN10.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN101=FILLRGN(A10==0,track1_AR10,track2_AR10);
            FILLRGN101.SetAttrs("ExtendLR,Brush#FFFF00FF");
          FormulaData track1_AR9=IF(A9==1,band12,band13);
            track1_AR9.Name="track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR9=IF(A9==1,band13,band12);
            track2_AR9.Name="track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN9=FILLRGN(A9==1,track1_AR9,track2_AR9);
            FILLRGN9.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN91=FILLRGN(A9==0,track1_AR9,track2_AR9);
            FILLRGN91.SetAttrs("ExtendLR,Brush#FFFF00FF");
          FormulaData track1_AR8=IF(A8==1,band13,band14);
            track1_AR8.Name="track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR8=IF(A8==1,band14,band13);
            track2_AR8.Name="track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN8=FILLRGN(A8==1,track1_AR8,track2_AR8);
            FILLRGN8.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN81=FILLRGN(A8==0,track1_AR8,track2_AR8);
            FILLRGN81.SetAttrs("ExtendLR,Brush#FFFF00FF");
          FormulaData track1_AR7=IF(A7==1,band14,band15);
            track1_AR7.Name="track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR7=IF(A7==1,band15,band14);
            track2_AR7.Name="track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN7=FILLRGN(A7==1,track1_AR7,track2_AR7);
            FILLRGN7.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN71=FILLRGN(A7==0,track1_AR7,track2_AR7);
            FILLRGN71.SetAttrs("ExtendLR,Brush#FFFF00FF");
          // A6, with RSI 18, takes band15 (12) to band16 (10).
          FormulaData track1_AR6=IF(A6==1,band15,band16);
            track1_AR6.Name="track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR6=IF(A6==1,band16,band15);
            track2_AR6.Name="track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN6=FILLRGN(A6==1,track1_AR6,track2_AR6);
            FILLRGN6.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN61=FILLRGN(A6==0,track1_AR6,track2_AR6);
            FILLRGN61.SetAttrs("ExtendLR,Brush#FFFF00FF");
          FormulaData track1_AR5=IF(A5==1,band16,band17);
            track1_AR5.Name="track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR5=IF(A5==1,band17,band16);
            track2_AR5.Name="track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN5=FILLRGN(A5==1,track1_AR5,track2_AR5);
            FILLRGN5.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN51=FILLRGN(A5==0,track1_AR5,track2_AR5);
            FILLRGN51.SetAttrs("ExtendLR,Brush#FFFF00FF");
          FormulaData track1_AR4=IF(A4==1,band17,band18);
            track1_AR4.Name="track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR4=IF(A4==1,band18,band17);
            track2_AR4.Name="track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN4=FILLRGN(A4==1,track1_AR4,track2_AR4);
            FILLRGN4.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN41=FILLRGN(A4==0,track1_AR4,track2_AR4);
            FILLRGN41.SetAttrs("ExtendLR,Brush#FFFF00FF");
          FormulaData track1_AR3=IF(A3==1,band18,band19);
            track1_AR3.Name="track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR3=IF(A3==1,band19,band18);
            track2_AR3.Name="track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN3=FILLRGN(A3==1,track1_AR3,track2_AR3);
            FILLRGN3.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN31=FILLRGN(A3==0,track1_AR3,track2_AR3);
            FILLRGN31.SetAttrs("ExtendLR,Brush#FFFF00FF");
          FormulaData track1_AR2=IF(A2==1,band19,band20);
            track1_AR2.Name="track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR2=IF(A2==1,band20,band19);
            track2_AR2.Name="track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN2=FILLRGN(A2==1,track1_AR2,track2_AR2);
            FILLRGN2.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN21=FILLRGN(A2==0,track1_AR2,track2_AR2);
            FILLRGN21.SetAttrs("ExtendLR,Brush#FFFF00FF");
          // A1, with the shortest period (RSI 3), gets the lowest single-period strip, from band20
          // (2) to band21 (0).
          FormulaData track1_AR1=IF(A1==1,band20,band21);
            track1_AR1.Name="track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR1=IF(A1==1,band21,band20);
            track2_AR1.Name="track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN1=FILLRGN(A1==1,track1_AR1,track2_AR1);
            FILLRGN1.SetAttrs("ExtendLR,Brush#FF00FFFF");
          FormulaData FILLRGN1_1=FILLRGN(A1==0,track1_AR1,track2_AR1);
            FILLRGN1_1.SetAttrs("ExtendLR,Brush#FFFF00FF");
          // The bottom strip, from band21 (0) to band22 (-2), follows Total rather than a single A
          // series. Its state is whether Total is at least its value one bar earlier. For example,
          // Total going from 11 to 11 or from 11 to 14 counts as rising or flat, while 11 to 9
          // counts as falling.
          FormulaData track1_AR0=IF(Total>=REF(Total,1),band21,band22);
            track1_AR0.Name="track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR0=IF(Total>=REF(Total,1),band22,band21);
            track2_AR0.Name="track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
          // This condition and the one in the next fill are opposites, splitting bars into Total
          // rising or flat and Total falling, each painted with its own brush.
          FormulaData FILLRGN0=FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);
            FILLRGN0.SetAttrs("ExtendLR,Brush#FF00FF00");
          // The falling case reuses the same two edges as the rising case, so both states fill the
          // identical span from 0 to -2.
          FormulaData FILLRGN01=FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);
            FILLRGN01.SetAttrs("ExtendLR,Brush#FF800000");
            // All 42 edge lines, two for each of the 21 strips, are passed to SETTEXTVISIBLE with
            // false. The fill series are not passed.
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
            // The bottom strip's two edges get the same setting as the twenty single-period
            // strips.
            SETTEXTVISIBLE(track1_AR0,false);
            SETTEXTVISIBLE(track2_AR0,false);

            // For each strip from the top (A20) down to the bottom (Total), the package lists its
            // two edge lines and then its two fills, 84 series in all. The second argument is an
            // empty string.
            return new FormulaPackage(new FormulaData[] { track1_AR20,track2_AR20,FILLRGN20,FILLRGN201,track1_AR19,track2_AR19,FILLRGN19,FILLRGN191,track1_AR18,track2_AR18,FILLRGN18,FILLRGN181,track1_AR17,track2_AR17,FILLRGN17,FILLRGN171,track1_AR16,track2_AR16,FILLRGN16,FILLRGN161,track1_AR15,track2_AR15,FILLRGN15,FILLRGN151,track1_AR14,track2_AR14,FILLRGN14,FILLRGN141,track1_AR13,track2_AR13,FILLRGN13,FILLRGN131,track1_AR12,track2_AR12,FILLRGN12,FILLRGN121,track1_AR11,track2_AR11,FILLRGN11,FILLRGN111,track1_AR10,track2_AR10,FILLRGN10,FILLRGN101,track1_AR9,track2_AR9,FILLRGN9,FILLRGN91,track1_AR8,track2_AR8,FILLRGN8,FILLRGN81,track1_AR7,track2_AR7,FILLRGN7,FILLRGN71,track1_AR6,track2_AR6,FILLRGN6,FILLRGN61,track1_AR5,track2_AR5,FILLRGN5,FILLRGN51,track1_AR4,track2_AR4,FILLRGN4,FILLRGN41,track1_AR3,track2_AR3,FILLRGN3,FILLRGN31,track1_AR2,track2_AR2,FILLRGN2,FILLRGN21,track1_AR1,track2_AR1,FILLRGN1,FILLRGN1_1,track1_AR0,track2_AR0,FILLRGN0,FILLRGN01 }, "");
        }

        /// <summary>
        /// This is the short name the indicator reports.
        /// </summary>
        public override string LongName {
            get { return "Bands"; }
        }

        /// <summary>
        /// The description is left as an empty string.
        /// </summary>
        public override string Description {
            get { return ""; }
        }
    }


}
