/*
 * Draws 21 stacked horizontal strips that show, bar by bar, how the close sits against twenty
 * smoothed high/low channels. Run smooths HIGH and LOW with a 2-pole Butterworth filter at periods
 * 5 through 100 in steps of 5. It then classifies the close against each channel and reduces each
 * period to a 0/1 flag that decides which of two fixed levels is the upper track of that period's
 * strip and which fill colours it. The sum of the twenty flags drives a bottom strip that reacts
 * to whether the sum rose, fell or held. Everything is built in one pass inside Run after
 * DataProvider is set, and only track lines and fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula grouped under the HK user category. All work happens in Run, which overwrites
    /// DataProvider on every call. Each series is built from that call's bars, so nothing carries
    /// over between runs.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Blue_Magic_SSL_Buttered_5_Thru_100 : FormulaBase
    {
        /// <summary>
        /// Nothing is set up here, because every series is created inside Run from the provider
        /// passed to it.
        /// </summary>
        public HK_Oracle_Bands_20_Blue_Magic_SSL_Buttered_5_Thru_100()
        {

        }

        /// <summary>
        /// Builds the indicator for the bars in DP and returns 84 plot series: for each of 21
        /// strips, two track lines and two fills. Each step uses the series made before it, so the
        /// order of blocks must be kept: filters, close classification, swapped pair, flag, total,
        /// level grid, then tracks and fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			// Set before any series is built, so that HIGH, LOW and CLOSE below read this call's
			// provider rather than one left from an earlier call.
			DataProvider = DP;

			// Pair k (H1/L1 through H20/L20) smooths highs and lows with period 5k, so pair 1 uses
			// 5 and pair 20 uses 100. Each pair later feeds exactly one flag and one strip.
			FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, 5);
			H1.Name = "H1";

			FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, 5);
			L1.Name = "L1";

			FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH, 10);
			H2.Name = "H2";

			FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW, 10);
			L2.Name = "L2";

			FormulaData H3 = BUTTERWORTHFILTER_2POLE(HIGH, 15);
			H3.Name = "H3";

			FormulaData L3 = BUTTERWORTHFILTER_2POLE(LOW, 15);
			L3.Name = "L3";

			FormulaData H4 = BUTTERWORTHFILTER_2POLE(HIGH, 20);
			H4.Name = "H4";

			FormulaData L4 = BUTTERWORTHFILTER_2POLE(LOW, 20);
			L4.Name = "L4";

			FormulaData H5 = BUTTERWORTHFILTER_2POLE(HIGH, 25);
			H5.Name = "H5";

			FormulaData L5 = BUTTERWORTHFILTER_2POLE(LOW, 25);
			L5.Name = "L5";

			FormulaData H6 = BUTTERWORTHFILTER_2POLE(HIGH, 30);
			H6.Name = "H6";

			FormulaData L6 = BUTTERWORTHFILTER_2POLE(LOW, 30);
			L6.Name = "L6";

			FormulaData H7 = BUTTERWORTHFILTER_2POLE(HIGH, 35);
			H7.Name = "H7";

			FormulaData L7 = BUTTERWORTHFILTER_2POLE(LOW, 35);
			L7.Name = "L7";

			FormulaData H8 = BUTTERWORTHFILTER_2POLE(HIGH, 40);
			H8.Name = "H8";

			FormulaData L8 = BUTTERWORTHFILTER_2POLE(LOW, 40);
			L8.Name = "L8";

			FormulaData H9 = BUTTERWORTHFILTER_2POLE(HIGH, 45);
			H9.Name = "H9";

			FormulaData L9 = BUTTERWORTHFILTER_2POLE(LOW, 45);
			L9.Name = "L9";

			FormulaData H10 = BUTTERWORTHFILTER_2POLE(HIGH, 50);
			H10.Name = "H10";

			FormulaData L10 = BUTTERWORTHFILTER_2POLE(LOW, 50);
			L10.Name = "L10";

			FormulaData H11 = BUTTERWORTHFILTER_2POLE(HIGH, 55);
			H11.Name = "H11";

			FormulaData L11 = BUTTERWORTHFILTER_2POLE(LOW, 55);
			L11.Name = "L11";

			FormulaData H12 = BUTTERWORTHFILTER_2POLE(HIGH, 60);
			H12.Name = "H12";

			FormulaData L12 = BUTTERWORTHFILTER_2POLE(LOW, 60);
			L12.Name = "L12";

			FormulaData H13 = BUTTERWORTHFILTER_2POLE(HIGH, 65);
			H13.Name = "H13";

			FormulaData L13 = BUTTERWORTHFILTER_2POLE(LOW, 65);
			L13.Name = "L13";

			FormulaData H14 = BUTTERWORTHFILTER_2POLE(HIGH, 70);
			H14.Name = "H14";

			FormulaData L14 = BUTTERWORTHFILTER_2POLE(LOW, 70);
			L14.Name = "L14";

			FormulaData H15 = BUTTERWORTHFILTER_2POLE(HIGH, 75);
			H15.Name = "H15";

			FormulaData L15 = BUTTERWORTHFILTER_2POLE(LOW, 75);
			L15.Name = "L15";

			FormulaData H16 = BUTTERWORTHFILTER_2POLE(HIGH, 80);
			H16.Name = "H16";

			FormulaData L16 = BUTTERWORTHFILTER_2POLE(LOW, 80);
			L16.Name = "L16";

			FormulaData H17 = BUTTERWORTHFILTER_2POLE(HIGH, 85);
			H17.Name = "H17";

			FormulaData L17 = BUTTERWORTHFILTER_2POLE(LOW, 85);
			L17.Name = "L17";

			FormulaData H18 = BUTTERWORTHFILTER_2POLE(HIGH, 90);
			H18.Name = "H18";

			FormulaData L18 = BUTTERWORTHFILTER_2POLE(LOW, 90);
			L18.Name = "L18";

			FormulaData H19 = BUTTERWORTHFILTER_2POLE(HIGH, 95);
			H19.Name = "H19";

			FormulaData L19 = BUTTERWORTHFILTER_2POLE(LOW, 95);
			L19.Name = "L19";

			// The longest period, 100. Its flag A20 is drawn in the top strip between levels 40
			// and 38.
			FormulaData H20 = BUTTERWORTHFILTER_2POLE(HIGH, 100);
			H20.Name = "H20";

			FormulaData L20 = BUTTERWORTHFILTER_2POLE(LOW, 100);
			L20.Name = "L20";

			// Compares the close with pair 1: 1 when it is above the smoothed high, -1 when below
			// the smoothed low, and 0 when it lies between them or equals either. Each bar is
			// judged alone, so a close back inside the channel gives 0 rather than repeating the
			// last non-zero value. HlvB through HlvT repeat this for pairs 2 to 20 in letter
			// order.
			FormulaData HlvA = IF(CLOSE > H1,1,IF(CLOSE < L1,-1,0));
			HlvA.Name = "HlvA";

			FormulaData HlvB = IF(CLOSE > H2,1,IF(CLOSE < L2,-1,0));
			HlvB.Name = "HlvB";

			FormulaData HlvC = IF(CLOSE > H3,1,IF(CLOSE < L3,-1,0));
			HlvC.Name = "HlvC";

			FormulaData HlvD = IF(CLOSE > H4,1,IF(CLOSE < L4,-1,0));
			HlvD.Name = "HlvD";

			FormulaData HlvE = IF(CLOSE > H5,1,IF(CLOSE < L5,-1,0));
			HlvE.Name = "HlvE";

			FormulaData HlvF = IF(CLOSE > H6,1,IF(CLOSE < L6,-1,0));
			HlvF.Name = "HlvF";

			FormulaData HlvG = IF(CLOSE > H7,1,IF(CLOSE < L7,-1,0));
			HlvG.Name = "HlvG";

			FormulaData HlvH = IF(CLOSE > H8,1,IF(CLOSE < L8,-1,0));
			HlvH.Name = "HlvH";

			FormulaData HlvI = IF(CLOSE > H9,1,IF(CLOSE < L9,-1,0));
			HlvI.Name = "HlvI";

			FormulaData HlvJ = IF(CLOSE > H10,1,IF(CLOSE < L10,-1,0));
			HlvJ.Name = "HlvJ";

			FormulaData HlvK = IF(CLOSE > H11,1,IF(CLOSE < L11,-1,0));
			HlvK.Name = "HlvK";

			FormulaData HlvL = IF(CLOSE > H12,1,IF(CLOSE < L12,-1,0));
			HlvL.Name = "HlvL";

			FormulaData HlvM = IF(CLOSE > H13,1,IF(CLOSE < L13,-1,0));
			HlvM.Name = "HlvM";

			FormulaData HlvN = IF(CLOSE > H14,1,IF(CLOSE < L14,-1,0));
			HlvN.Name = "HlvN";

			FormulaData HlvO = IF(CLOSE > H15,1,IF(CLOSE < L15,-1,0));
			HlvO.Name = "HlvO";

			FormulaData HlvP = IF(CLOSE > H16,1,IF(CLOSE < L16,-1,0));
			HlvP.Name = "HlvP";

			FormulaData HlvQ = IF(CLOSE > H17,1,IF(CLOSE < L17,-1,0));
			HlvQ.Name = "HlvQ";

			FormulaData HlvR = IF(CLOSE > H18,1,IF(CLOSE < L18,-1,0));
			HlvR.Name = "HlvR";

			FormulaData HlvS = IF(CLOSE > H19,1,IF(CLOSE < L19,-1,0));
			HlvS.Name = "HlvS";

			FormulaData HlvT = IF(CLOSE > H20,1,IF(CLOSE < L20,-1,0));
			HlvT.Name = "HlvT";

			// Only a -1 classification swaps the pair. With -1, sslDown is the smoothed high and
			// sslUp the smoothed low; with 0 or 1 the roles reverse. Example: H1=105, L1=100 and a
			// close of 98 give HlvA=-1, sslDownA=105, sslUpA=100.
			FormulaData sslDownA = IF(HlvA < 0,H1,L1);
			sslDownA.Name = "sslDownA";

			FormulaData sslUpA = IF(HlvA < 0,L1,H1);
			sslUpA.Name = "sslUpA";

			FormulaData sslDownB = IF(HlvB < 0,H2,L2);
			sslDownB.Name = "sslDownB";

			FormulaData sslUpB = IF(HlvB < 0,L2,H2);
			sslUpB.Name = "sslUpB";

			FormulaData sslDownC = IF(HlvC < 0,H3,L3);
			sslDownC.Name = "sslDownC";

			FormulaData sslUpC = IF(HlvC < 0,L3,H3);
			sslUpC.Name = "sslUpC";

			FormulaData sslDownD = IF(HlvD < 0,H4,L4);
			sslDownD.Name = "sslDownD";

			FormulaData sslUpD = IF(HlvD < 0,L4,H4);
			sslUpD.Name = "sslUpD";

			FormulaData sslDownE = IF(HlvE < 0,H5,L5);
			sslDownE.Name = "sslDownE";

			FormulaData sslUpE = IF(HlvE < 0,L5,H5);
			sslUpE.Name = "sslUpE";

			FormulaData sslDownF = IF(HlvF < 0,H6,L6);
			sslDownF.Name = "sslDownF";

			FormulaData sslUpF = IF(HlvF < 0,L6,H6);
			sslUpF.Name = "sslUpF";

			FormulaData sslDownG = IF(HlvG < 0,H7,L7);
			sslDownG.Name = "sslDownG";

			FormulaData sslUpG = IF(HlvG < 0,L7,H7);
			sslUpG.Name = "sslUpG";

			FormulaData sslDownH = IF(HlvH < 0,H8,L8);
			sslDownH.Name = "sslDownH";

			FormulaData sslUpH = IF(HlvH < 0,L8,H8);
			sslUpH.Name = "sslUpH";

			FormulaData sslDownI = IF(HlvI < 0,H9,L9);
			sslDownI.Name = "sslDownI";

			FormulaData sslUpI = IF(HlvI < 0,L9,H9);
			sslUpI.Name = "sslUpI";

			FormulaData sslDownJ = IF(HlvJ < 0,H10,L10);
			sslDownJ.Name = "sslDownJ";

			FormulaData sslUpJ = IF(HlvJ < 0,L10,H10);
			sslUpJ.Name = "sslUpJ";

			FormulaData sslDownK = IF(HlvK < 0,H11,L11);
			sslDownK.Name = "sslDownK";

			FormulaData sslUpK = IF(HlvK < 0,L11,H11);
			sslUpK.Name = "sslUpK";

			FormulaData sslDownL = IF(HlvL < 0,H12,L12);
			sslDownL.Name = "sslDownL";

			FormulaData sslUpL = IF(HlvL < 0,L12,H12);
			sslUpL.Name = "sslUpL";

			FormulaData sslDownM = IF(HlvM < 0,H13,L13);
			sslDownM.Name = "sslDownM";

			FormulaData sslUpM = IF(HlvM < 0,L13,H13);
			sslUpM.Name = "sslUpM";

			FormulaData sslDownN = IF(HlvN < 0,H14,L14);
			sslDownN.Name = "sslDownN";

			FormulaData sslUpN = IF(HlvN < 0,L14,H14);
			sslUpN.Name = "sslUpN";

			FormulaData sslDownO = IF(HlvO < 0,H15,L15);
			sslDownO.Name = "sslDownO";

			FormulaData sslUpO = IF(HlvO < 0,L15,H15);
			sslUpO.Name = "sslUpO";

			FormulaData sslDownP = IF(HlvP < 0,H16,L16);
			sslDownP.Name = "sslDownP";

			FormulaData sslUpP = IF(HlvP < 0,L16,H16);
			sslUpP.Name = "sslUpP";

			FormulaData sslDownQ = IF(HlvQ < 0,H17,L17);
			sslDownQ.Name = "sslDownQ";

			FormulaData sslUpQ = IF(HlvQ < 0,L17,H17);
			sslUpQ.Name = "sslUpQ";

			FormulaData sslDownR = IF(HlvR < 0,H18,L18);
			sslDownR.Name = "sslDownR";

			FormulaData sslUpR = IF(HlvR < 0,L18,H18);
			sslUpR.Name = "sslUpR";

			FormulaData sslDownS = IF(HlvS < 0,H19,L19);
			sslDownS.Name = "sslDownS";

			FormulaData sslUpS = IF(HlvS < 0,L19,H19);
			sslUpS.Name = "sslUpS";

			FormulaData sslDownT = IF(HlvT < 0,H20,L20);
			sslDownT.Name = "sslDownT";

			FormulaData sslUpT = IF(HlvT < 0,L20,H20);
			sslUpT.Name = "sslUpT";

			// Flag 1 when sslUpA exceeds sslDownA, else 0. Tracing the swap, the test becomes L1 >
			// H1 when HlvA is -1 and H1 > L1 otherwise. With H1=105 and L1=100, a close of 98
			// gives A1=0, while closes of 102 or 106 give A1=1. Equal H1 and L1 give 0 in every
			// case. A2 to A20 follow the same rule for periods 10 to 100.
			FormulaData A1 = IF(sslUpA > sslDownA,1,0);
			A1.Name = "A1";

			FormulaData A2 = IF(sslUpB > sslDownB,1,0);
			A2.Name = "A2";

			FormulaData A3 = IF(sslUpC > sslDownC,1,0);
			A3.Name = "A3";

			FormulaData A4 = IF(sslUpD > sslDownD,1,0);
			A4.Name = "A4";

			FormulaData A5 = IF(sslUpE > sslDownE,1,0);
			A5.Name = "A5";

			FormulaData A6 = IF(sslUpF > sslDownF,1,0);
			A6.Name = "A6";

			FormulaData A7 = IF(sslUpG > sslDownG,1,0);
			A7.Name = "A7";

			FormulaData A8 = IF(sslUpH > sslDownH,1,0);
			A8.Name = "A8";

			FormulaData A9 = IF(sslUpI > sslDownI,1,0);
			A9.Name = "A9";

			FormulaData A10 = IF(sslUpJ > sslDownJ,1,0);
			A10.Name = "A10";

			FormulaData A11 = IF(sslUpK > sslDownK,1,0);
			A11.Name = "A11";

			FormulaData A12 = IF(sslUpL > sslDownL,1,0);
			A12.Name = "A12";

			FormulaData A13 = IF(sslUpM > sslDownM,1,0);
			A13.Name = "A13";

			FormulaData A14 = IF(sslUpN > sslDownN,1,0);
			A14.Name = "A14";

			FormulaData A15 = IF(sslUpO > sslDownO,1,0);
			A15.Name = "A15";

			FormulaData A16 = IF(sslUpP > sslDownP,1,0);
			A16.Name = "A16";

			FormulaData A17 = IF(sslUpQ > sslDownQ,1,0);
			A17.Name = "A17";

			FormulaData A18 = IF(sslUpR > sslDownR,1,0);
			A18.Name = "A18";

			FormulaData A19 = IF(sslUpS > sslDownS,1,0);
			A19.Name = "A19";

			FormulaData A20 = IF(sslUpT > sslDownT,1,0);
			A20.Name = "A20";

			// Number of periods whose flag is 1, so it ranges from 0 to 20. For example, thirteen
			// flags at 1 give 13. It feeds the bottom strip only through its change from the
			// previous bar (track1_AR0, track2_AR0 and caluc).
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// Layout constants are held as FormulaData so they combine with series arithmetic. The
			// grid spans 42 units split into 21 strips, one per flag plus the bottom strip.
			FormulaData width = 21;
			width.Name = "width";

			FormulaData lowest = 0;
			lowest.Name = "lowest";

			FormulaData highest = 42;
			highest.Name = "highest";

			// (42 - 0) / 21 = 2, the height of every strip. Changing highest, lowest or width
			// rescales all 22 levels below.
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";

			// Each level is the previous one minus BandWidth, so bandN = 42 - 2N: band1=40,
			// band2=38, …, band20=2, band21=0, band22=-2. Twenty-two levels bound the 21 strips,
			// and band22 lies below lowest because the bottom strip needs a lower edge.
			FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";

			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";

			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";

			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";

			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";

			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";

			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";

			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";

			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";

			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";

			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";

			FormulaData band12 = band11-BandWidth;
			band12.Name = "band12";

			FormulaData band13 = band12-BandWidth;
			band13.Name = "band13";

			FormulaData band14 = band13-BandWidth;
			band14.Name = "band14";

			FormulaData band15 = band14-BandWidth;
			band15.Name = "band15";

			FormulaData band16 = band15-BandWidth;
			band16.Name = "band16";

			FormulaData band17 = band16-BandWidth;
			band17.Name = "band17";

			FormulaData band18 = band17-BandWidth;
			band18.Name = "band18";

			FormulaData band19 = band18-BandWidth;
			band19.Name = "band19";

			FormulaData band20 = band19-BandWidth;
			band20.Name = "band20";

			FormulaData band21 = band20-BandWidth;
			band21.Name = "band21";

			FormulaData band22 = band21-BandWidth;
			band22.Name = "band22";

			// The strip for A20 lies between band1 (40) and band2 (38). When A20 is 1, track1 is
			// the upper level and track2 the lower; when 0 they swap. Both lines always span the
			// same strip, and only their order encodes the flag. In general the strip for A_k lies
			// between 2k-2 and 2k, so longer periods are drawn higher.
			FormulaData track1_AR20 = IF(A20==1,band1,band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20 = IF(A20==1,band2,band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			// Fills between the two tracks on bars where A20 is 1, and the companion fill does so
			// on bars where A20 is 0. Since A20 is always 0 or 1, each bar matches exactly one of
			// the two. Brush values are ARGB hex: opaque blue for flag 1 and opaque red for flag 0
			// in strips 11 to 20. ExtendLR is handed to the renderer as given.
			FormulaData arrow_track1_track2_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);
			arrow_track1_track2_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20);
			arrow_track2_track1_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Strips 19 down to 11 repeat the same four-series pattern, each one strip lower. A19
			// uses band2/band3 (38/36), A18 uses band3/band4, and so on.
			FormulaData track1_AR19 = IF(A19==1,band2,band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR19 = IF(A19==1,band3,band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR19 = FILLRGN(A19==1,track1_AR19,track2_AR19);
			arrow_track1_track2_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR19 = FILLRGN(A19==0,track1_AR19,track2_AR19);
			arrow_track2_track1_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR18 = IF(A18==1,band3,band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR18 = IF(A18==1,band4,band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR18 = FILLRGN(A18==1,track1_AR18,track2_AR18);
			arrow_track1_track2_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR18 = FILLRGN(A18==0,track1_AR18,track2_AR18);
			arrow_track2_track1_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR17 = IF(A17==1,band4,band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR17 = IF(A17==1,band5,band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR17 = FILLRGN(A17==1,track1_AR17,track2_AR17);
			arrow_track1_track2_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR17 = FILLRGN(A17==0,track1_AR17,track2_AR17);
			arrow_track2_track1_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR16 = IF(A16==1,band5,band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR16 = IF(A16==1,band6,band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR16 = FILLRGN(A16==1,track1_AR16,track2_AR16);
			arrow_track1_track2_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR16 = FILLRGN(A16==0,track1_AR16,track2_AR16);
			arrow_track2_track1_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR15 = IF(A15==1,band6,band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15 = IF(A15==1,band7,band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);
			arrow_track1_track2_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15);
			arrow_track2_track1_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR14 = IF(A14==1,band7,band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR14 = IF(A14==1,band8,band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR14 = FILLRGN(A14==1,track1_AR14,track2_AR14);
			arrow_track1_track2_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR14 = FILLRGN(A14==0,track1_AR14,track2_AR14);
			arrow_track2_track1_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR13 = IF(A13==1,band8,band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR13 = IF(A13==1,band9,band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR13 = FILLRGN(A13==1,track1_AR13,track2_AR13);
			arrow_track1_track2_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR13 = FILLRGN(A13==0,track1_AR13,track2_AR13);
			arrow_track2_track1_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR12 = IF(A12==1,band9,band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR12 = IF(A12==1,band10,band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR12 = FILLRGN(A12==1,track1_AR12,track2_AR12);
			arrow_track1_track2_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR12 = FILLRGN(A12==0,track1_AR12,track2_AR12);
			arrow_track2_track1_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR11 = IF(A11==1,band10,band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR11 = IF(A11==1,band11,band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR11 = FILLRGN(A11==1,track1_AR11,track2_AR11);
			arrow_track1_track2_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");

			FormulaData arrow_track2_track1_AR11 = FILLRGN(A11==0,track1_AR11,track2_AR11);
			arrow_track2_track1_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

			// A10 (period 50) uses band11/band12, levels 20 and 18, the top of the lower half of
			// the stack.
			FormulaData track1_AR10 = IF(A10==1,band11,band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10 = IF(A10==1,band12,band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			// From A10 down the fills switch brushes: opaque cyan for flag 1 and opaque magenta
			// for flag 0. This sets periods 5 to 50 apart in colour from periods 55 to 100.
			FormulaData arrow_track1_track2_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);
			arrow_track1_track2_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10);
			arrow_track2_track1_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR9 = IF(A9==1,band12,band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR9 = IF(A9==1,band13,band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR9 = FILLRGN(A9==1,track1_AR9,track2_AR9);
			arrow_track1_track2_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR9 = FILLRGN(A9==0,track1_AR9,track2_AR9);
			arrow_track2_track1_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR8 = IF(A8==1,band13,band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR8 = IF(A8==1,band14,band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR8 = FILLRGN(A8==1,track1_AR8,track2_AR8);
			arrow_track1_track2_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR8 = FILLRGN(A8==0,track1_AR8,track2_AR8);
			arrow_track2_track1_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR7 = IF(A7==1,band14,band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR7 = IF(A7==1,band15,band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR7 = FILLRGN(A7==1,track1_AR7,track2_AR7);
			arrow_track1_track2_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR7 = FILLRGN(A7==0,track1_AR7,track2_AR7);
			arrow_track2_track1_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR6 = IF(A6==1,band15,band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR6 = IF(A6==1,band16,band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR6 = FILLRGN(A6==1,track1_AR6,track2_AR6);
			arrow_track1_track2_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR6 = FILLRGN(A6==0,track1_AR6,track2_AR6);
			arrow_track2_track1_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR5 = IF(A5==1,band16,band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5 = IF(A5==1,band17,band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
			arrow_track1_track2_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);
			arrow_track2_track1_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR4 = IF(A4==1,band17,band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR4 = IF(A4==1,band18,band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR4 = FILLRGN(A4==1,track1_AR4,track2_AR4);
			arrow_track1_track2_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR4 = FILLRGN(A4==0,track1_AR4,track2_AR4);
			arrow_track2_track1_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR3 = IF(A3==1,band18,band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR3 = IF(A3==1,band19,band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR3 = FILLRGN(A3==1,track1_AR3,track2_AR3);
			arrow_track1_track2_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR3 = FILLRGN(A3==0,track1_AR3,track2_AR3);
			arrow_track2_track1_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR2 = IF(A2==1,band19,band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR2 = IF(A2==1,band20,band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR2 = FILLRGN(A2==1,track1_AR2,track2_AR2);
			arrow_track1_track2_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR2 = FILLRGN(A2==0,track1_AR2,track2_AR2);
			arrow_track2_track1_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A1 (period 5) takes the lowest flag strip, from band20 (2) to band21 (0), directly
			// above the bottom strip.
			FormulaData track1_AR1 = IF(A1==1,band20,band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR1 = IF(A1==1,band21,band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");

			FormulaData arrow_track1_track2_AR1 = FILLRGN(A1==1,track1_AR1,track2_AR1);
			arrow_track1_track2_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");

			FormulaData arrow_track2_track1_AR1 = FILLRGN(A1==0,track1_AR1,track2_AR1);
			arrow_track2_track1_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// The bottom strip, between band21 (0) and band22 (-2), follows the change in Total
			// instead of a single flag. Track1 is the upper level when Total is at or above its
			// previous bar, so an unchanged Total is treated like a rise here, while caluc below
			// gives it 0.
			FormulaData track1_AR0 = IF(Total >= REF(Total,1),band21,band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR0 = IF(Total >= REF(Total,1),band22,band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");

			// Direction of Total from one bar to the next: 1 up, -1 down, 0 unchanged. For
			// example, Total 12 then 14 gives 1, and 14 then 14 gives 0. The series is named BSL,
			// not caluc.
			FormulaData caluc = IF(Total > REF(Total,1),1,IF(Total < REF(Total,1),-1,0));
			caluc.Name = "BSL";

			// The first argument to BARSSINCEWITHRESET is true only on the first bar of a rise
			// (caluc is 1 and the bar before was not 1). The second is true only on the first bar
			// of a fall. In caluc==-1&(...), == binds tighter than &, so it reads as
			// (caluc==-1)&(...). The library's result becomes the fill condition for the bottom
			// strip.
			FormulaData strongArrowUp = FILLRGN(
				(BARSSINCEWITHRESET(
					(caluc==1)&(REF(caluc,1)!=1),
					caluc==-1&(REF(caluc,1)!=-1)))
					,track1_AR0,track2_AR0);
			strongArrowUp.SetAttrs("ExtendLR,Brush#FF00FF00");

			// Mirrors the fill above with the two edge events exchanged: the first bar of a fall
			// starts it and the first bar of a rise resets it. It uses the same two AR0 tracks
			// with a dark red brush, so both fills can apply to the same strip.
			FormulaData stringArrowDown = FILLRGN(
				(BARSSINCEWITHRESET(
					(caluc==-1)&(REF(caluc,1)!=-1),
					caluc==1&(REF(caluc,1)!=1)))
					,track1_AR0,track2_AR0);
			stringArrowDown.SetAttrs("ExtendLR,Brush#FF800000");

			// Turns off text for all 42 track lines, two for each strip from AR0 to AR20. The
			// fills are not included in these calls.
			SETTEXTVISIBLE(track1_AR0,false);
			SETTEXTVISIBLE(track2_AR0,false);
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

			// Lists strips from 20 down to 0. Each flag strip contributes track1, track2, its
			// flag-1 fill and its flag-0 fill, and the bottom strip ends with its two tracks plus
			// strongArrowUp and stringArrowDown, giving 84 entries. The filters, classifications,
			// flags, Total and level grid are only intermediates and are not part of the package.
			return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,arrow_track1_track2_AR20,arrow_track2_track1_AR20,track1_AR19,track2_AR19,arrow_track1_track2_AR19,arrow_track2_track1_AR19,track1_AR18,track2_AR18,arrow_track1_track2_AR18,arrow_track2_track1_AR18,track1_AR17,track2_AR17,arrow_track1_track2_AR17,arrow_track2_track1_AR17,track1_AR16,track2_AR16,arrow_track1_track2_AR16,arrow_track2_track1_AR16,track1_AR15,track2_AR15,arrow_track1_track2_AR15,arrow_track2_track1_AR15,track1_AR14,track2_AR14,arrow_track1_track2_AR14,arrow_track2_track1_AR14,track1_AR13,track2_AR13,arrow_track1_track2_AR13,arrow_track2_track1_AR13,track1_AR12,track2_AR12,arrow_track1_track2_AR12,arrow_track2_track1_AR12,track1_AR11,track2_AR11,arrow_track1_track2_AR11,arrow_track2_track1_AR11,track1_AR10,track2_AR10,arrow_track1_track2_AR10,arrow_track2_track1_AR10,track1_AR9,track2_AR9,arrow_track1_track2_AR9,arrow_track2_track1_AR9,track1_AR8,track2_AR8,arrow_track1_track2_AR8,arrow_track2_track1_AR8,track1_AR7,track2_AR7,arrow_track1_track2_AR7,arrow_track2_track1_AR7,track1_AR6,track2_AR6,arrow_track1_track2_AR6,arrow_track2_track1_AR6,track1_AR5,track2_AR5,arrow_track1_track2_AR5,arrow_track2_track1_AR5,track1_AR4,track2_AR4,arrow_track1_track2_AR4,arrow_track2_track1_AR4,track1_AR3,track2_AR3,arrow_track1_track2_AR3,arrow_track2_track1_AR3,track1_AR2,track2_AR2,arrow_track1_track2_AR2,arrow_track2_track1_AR2,track1_AR1,track2_AR1,arrow_track1_track2_AR1,arrow_track2_track1_AR1,track1_AR0,track2_AR0,strongArrowUp,stringArrowDown}, "");
        }

        /// <summary>
        /// Name reported for this formula is "Binary", which does not depend on the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Binary"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
