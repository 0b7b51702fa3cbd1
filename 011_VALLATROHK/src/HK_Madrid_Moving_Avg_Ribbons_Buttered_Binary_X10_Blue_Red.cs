/*
 * Builds a chart indicator of eleven stacked, colored strips from ten Butterworth-smoothed copies
 * of each bar's open/close midpoint. Run filters the midpoint at ten evenly spaced periods and
 * lags each result by LB bars. It then sorts each filtered line, bar by bar, by two tests: whether
 * the line did not fall from the previous bar, and whether the fastest line B1 is at or above the
 * slowest line B10. Those states choose which fill paints each 2-unit row between the fixed levels
 * 0 and 24, with the slowest line at the top. A bottom row is driven by how many of the ten lines
 * are rising. Run returns only the track lines and the fills; every other series it builds is an
 * input to them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary_X10_Blue_Red:FormulaBase
    {
        /// <summary>
        /// Period given to the first and fastest filter, B1. Every later filter adds multiples of
        /// INC to it.
        /// </summary>
        public double BL;

        /// <summary>
        /// Step between filter periods. Filter k (1 to 10) uses BL+(k-1)*INC, so BL=3 and INC=3
        /// give periods 3, 6, ..., 30.
        /// </summary>
        public double INC;

        /// <summary>
        /// Number of bars that REF shifts every filtered series back; 0 leaves the series
        /// unshifted.
        /// </summary>
        public double LB;

        public HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary_X10_Blue_Red()
        {
            // Registers the three inputs under the names that Run reads as BL, INC (registered as
            // "Inc") and LB.
            AddParam("BL", "3", "2", "100", "", FormulaParamType.GENERAL);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.GENERAL);
            AddParam("LB", "0", "0", "100", "", FormulaParamType.GENERAL);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
        	// Stores the provider before any series is built from OPEN and CLOSE below.
        	DataProvider = DP;
        	// Takes the midpoint of each bar's open and close, smooths it with a two-pole
        	// Butterworth filter of period BL, then shifts it LB bars. Each line below is a whole
        	// series, so every later comparison is made bar by bar.
        	FormulaData B1 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL),LB); B1.Name="B1";
			// Each following filter adds one more INC to the period, so B2 is smoother and slower
			// to turn than B1. With BL=3 and INC=3, B2 uses 6 and B10 uses 30.
			FormulaData B2 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+1*INC),LB); B2.Name="B2";
			FormulaData B3 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+2*INC),LB); B3.Name="B3";
			FormulaData B4 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+3*INC),LB); B4.Name="B4";
			FormulaData B5 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+4*INC),LB); B5.Name="B5";
			FormulaData B6 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+5*INC),LB); B6.Name="B6";
			FormulaData B7 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+6*INC),LB); B7.Name="B7";
			FormulaData B8 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+7*INC),LB); B8.Name="B8";
			FormulaData B9 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+8*INC),LB); B9.Name="B9";
			// B10 is the slowest line. Together with B1 it sets the second half of every C state
			// below.
			FormulaData B10 = REF(this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL+9*INC),LB); B10.Name="B10";

			// A1 is 1 when B1 is equal to or higher than its value on the previous bar, and 0 when
			// it fell; a flat bar counts as rising.
			FormulaData A1 = IF(B1 >= REF(B1,1),1,0); A1.Name="A1";
			// C1 combines B1's direction with the order of the fastest and slowest lines: 2 when
			// rising with B1>=B10, 1 when rising with B1<B10, -1 when falling with B1>=B10, -2
			// when falling with B1<B10, and 0 only if none of the four tests holds. Example: B1
			// moves from 10.0 to 10.4 while B10 is 10.6, so the rising test passes, B1<B10, and C1
			// is 1.
			FormulaData C1 = IF(B1 >= REF(B1,1) & B1 >= B10, 2,IF(B1 >= REF(B1,1) & B1 < B10,1,IF(B1 < REF(B1,1) & B1 >= B10, -1,IF(B1 < REF(B1,1) & B1 < B10, -2, 0)))); C1.Name="C1";
			
			FormulaData A2 = IF(B2 >= REF(B2,1),1,0); A2.Name="A2";
			// Each C row tests its own line's direction but always compares B1 with B10. On any
			// given bar, all ten rows therefore share the same ordering half of their state.
			FormulaData C2 = IF(B2 >= REF(B2,1) & B1 >= B10, 2,IF(B2 >= REF(B2,1) & B1 < B10,1,IF(B2 < REF(B2,1) & B1 >= B10, -1,IF(B2 < REF(B2,1) & B1 < B10, -2, 0)))); C2.Name="C2";

			FormulaData A3 = IF(B3 >= REF(B3,1),1,0); A3.Name="A3";
			FormulaData C3 = IF(B3 >= REF(B3,1) & B1 >= B10, 2,IF(B3 >= REF(B3,1) & B1 < B10,1,IF(B3 < REF(B3,1) & B1 >= B10, -1,IF(B3 < REF(B3,1) & B1 < B10, -2, 0)))); C3.Name="C3";

			FormulaData A4 = IF(B4 >= REF(B4,1),1,0); A4.Name="A4";
			FormulaData C4 = IF(B4 >= REF(B4,1) & B1 >= B10, 2,IF(B4 >= REF(B4,1) & B1 < B10,1,IF(B4 < REF(B4,1) & B1 >= B10, -1,IF(B4 < REF(B4,1) & B1 < B10, -2, 0)))); C4.Name="C4";

			FormulaData A5 = IF(B5 >= REF(B5,1),1,0); A5.Name="A5";
			FormulaData C5 = IF(B5 >= REF(B5,1) & B1 >= B10, 2,IF(B5 >= REF(B5,1) & B1 < B10,1,IF(B5 < REF(B5,1) & B1 >= B10, -1,IF(B5 < REF(B5,1) & B1 < B10, -2, 0)))); C5.Name="C5";

			FormulaData A6 = IF(B6 >= REF(B6,1),1,0); A6.Name="A6";
			FormulaData C6 = IF(B6 >= REF(B6,1) & B1 >= B10, 2,IF(B6 >= REF(B6,1) & B1 < B10,1,IF(B6 < REF(B6,1) & B1 >= B10, -1,IF(B6 < REF(B6,1) & B1 < B10, -2, 0)))); C6.Name="C6";

			FormulaData A7 = IF(B7 >= REF(B7,1),1,0); A7.Name="A7";
			FormulaData C7 = IF(B7 >= REF(B7,1) & B1 >= B10, 2,IF(B7 >= REF(B7,1) & B1 < B10,1,IF(B7 < REF(B7,1) & B1 >= B10, -1,IF(B7 < REF(B7,1) & B1 < B10, -2, 0)))); C7.Name="C7";

			FormulaData A8 = IF(B8 >= REF(B8,1),1,0); A8.Name="A8";
			FormulaData C8 = IF(B8 >= REF(B8,1) & B1 >= B10, 2,IF(B8 >= REF(B8,1) & B1 < B10,1,IF(B8 < REF(B8,1) & B1 >= B10, -1,IF(B8 < REF(B8,1) & B1 < B10, -2, 0)))); C8.Name="C8";

			FormulaData A9 = IF(B9 >= REF(B9,1),1,0); A9.Name="A9";
			FormulaData C9 = IF(B9 >= REF(B9,1) & B1 >= B10, 2,IF(B9 >= REF(B9,1) & B1 < B10,1,IF(B9 < REF(B9,1) & B1 >= B10, -1,IF(B9 < REF(B9,1) & B1 < B10, -2, 0)))); C9.Name="C9";

			FormulaData A10 = IF(B10 >= REF(B10,1),1,0); A10.Name="A10";
			FormulaData C10 = IF(B10 >= REF(B10,1) & B1 >= B10, 2,IF(B10 >= REF(B10,1) & B1 < B10,1,IF(B10 < REF(B10,1) & B1 >= B10, -1,IF(B10 < REF(B10,1) & B1 < B10, -2, 0)))); C10.Name="C10";

			// Total counts how many of the ten lines did not fall on this bar, from 0 to 10. It
			// drives the bottom strip.
			FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10);Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total,5) ; TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// Fixed layout: twelve steps spanning the levels 0 to 24.
			FormulaData width = 12;width.Name="width";
			FormulaData lowest = 0;lowest.Name="lowest";
			FormulaData highest = 24;highest.Name="highest";

			// BandWidth = (24-0)/12 = 2, the height of every strip.
			FormulaData BandWidth = (highest-lowest)/width;BandWidth.Name="BandWidth";

			// Levels step down from the top: band1=22, band2=20, and so on to band12=0. That gives
			// twelve edges and eleven strips; the space from 22 to 24 stays unused.
			FormulaData band1 = (highest-BandWidth);band1.Name="band1";
			FormulaData band2 = (band1-BandWidth);band2.Name="band2";
			FormulaData band3 = (band2-BandWidth);band3.Name="band3";
			FormulaData band4 = (band3-BandWidth);band4.Name="band4";
			FormulaData band5 = (band4-BandWidth);band5.Name="band5";
			FormulaData band6 = (band5-BandWidth);band6.Name="band6";
			FormulaData band7 = (band6-BandWidth);band7.Name="band7";
			FormulaData band8 = (band7-BandWidth);band8.Name="band8";
			FormulaData band9 = (band8-BandWidth);band9.Name="band9";
			FormulaData band10 = (band9-BandWidth);band10.Name="band10";
			FormulaData band11 = (band10-BandWidth);band11.Name="band11";
			// band12 lands exactly on lowest only because width splits the range into twelve
			// steps. Changing width, lowest or highest without changing the number of bands moves
			// the bottom edge.
			FormulaData band12 = (band11-BandWidth);band12.Name="band12";

			// C10 Track 1
			FormulaData track1_AR10 = IF(A10==1,band1,band2);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			// Row 10's two tracks sit on band1 (22) and band2 (20) and swap with A10. When B10 did
			// not fall, track1 is the upper edge and track2 the lower; otherwise they reverse.
			// Both tracks stay on the same two levels, so the strip itself never moves.
			FormulaData track2_AR10 = IF(A10==1,band2,band1);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");

			// One fill per C state for this row. C10 holds a single value on each bar, so at most
			// one of the four regions is painted there, and none when C10 is 0; each brush string
			// sets that state's color.
			FormulaData Buffer_AR10_L = FILLRGN((C10 == 2),track1_AR10,track2_AR10);Buffer_AR10_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR10_S = FILLRGN((C10 == -1),track1_AR10,track2_AR10);Buffer_AR10_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR10_BL = FILLRGN((C10 == 1),track1_AR10,track2_AR10);Buffer_AR10_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR10_BS = FILLRGN((C10 == -2),track1_AR10,track2_AR10);Buffer_AR10_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C9 Track 1
			FormulaData track1_AR9 = IF(A9==1,band2,band3);track1_AR9.Name="track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
			// Row 9 repeats the pattern one strip lower, on band2 and band3. Each row below moves
			// down one more band.
			FormulaData track2_AR9 = IF(A9==1,band3,band2);track2_AR9.Name="track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR9_L = FILLRGN((C9 == 2),track1_AR9,track2_AR9);Buffer_AR9_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR9_S = FILLRGN((C9 == -1),track1_AR9,track2_AR9);Buffer_AR9_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR9_BL = FILLRGN((C9 == 1),track1_AR9,track2_AR9);Buffer_AR9_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR9_BS = FILLRGN((C9 == -2),track1_AR9,track2_AR9);Buffer_AR9_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C8 Track 1
			FormulaData track1_AR8 = IF(A8==1,band3,band4);track1_AR8.Name="track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8==1,band4,band3);track2_AR8.Name="track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR8_L = FILLRGN((C8 == 2),track1_AR8,track2_AR8);Buffer_AR8_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR8_S = FILLRGN((C8 == -1),track1_AR8,track2_AR8);Buffer_AR8_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR8_BL = FILLRGN((C8 == 1),track1_AR8,track2_AR8);Buffer_AR8_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR8_BS = FILLRGN((C8 == -2),track1_AR8,track2_AR8);Buffer_AR8_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C7 Track 1
			FormulaData track1_AR7 = IF(A7==1,band4,band5);track1_AR7.Name="track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7==1,band5,band4);track2_AR7.Name="track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR7_L = FILLRGN((C7 == 2),track1_AR7,track2_AR7);Buffer_AR7_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR7_S = FILLRGN((C7 == -1),track1_AR7,track2_AR7);Buffer_AR7_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR7_BL = FILLRGN((C7 == 1),track1_AR7,track2_AR7);Buffer_AR7_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR7_BS = FILLRGN((C7 == -2),track1_AR7,track2_AR7);Buffer_AR7_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C6 Track 1
			FormulaData track1_AR6 = IF(A6==1,band5,band6);track1_AR6.Name="track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6==1,band6,band5);track2_AR6.Name="track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR6_L = FILLRGN((C6 == 2),track1_AR6,track2_AR6);Buffer_AR6_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR6_S = FILLRGN((C6 == -1),track1_AR6,track2_AR6);Buffer_AR6_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR6_BL = FILLRGN((C6 == 1),track1_AR6,track2_AR6);Buffer_AR6_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR6_BS = FILLRGN((C6 == -2),track1_AR6,track2_AR6);Buffer_AR6_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C5 Track 1
			FormulaData track1_AR5 = IF(A5==1,band6,band7);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1,band7,band6);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR5_L = FILLRGN((C5 == 2),track1_AR5,track2_AR5);Buffer_AR5_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR5_S = FILLRGN((C5 == -1),track1_AR5,track2_AR5);Buffer_AR5_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR5_BL = FILLRGN((C5 == 1),track1_AR5,track2_AR5);Buffer_AR5_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR5_BS = FILLRGN((C5 == -2),track1_AR5,track2_AR5);Buffer_AR5_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C4 Track 1
			FormulaData track1_AR4 = IF(A4==1,band7,band8);track1_AR4.Name="track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4==1,band8,band7);track2_AR4.Name="track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR4_L = FILLRGN((C4 == 2),track1_AR4,track2_AR4);Buffer_AR4_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR4_S = FILLRGN((C4 == -1),track1_AR4,track2_AR4);Buffer_AR4_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR4_BL = FILLRGN((C4 == 1),track1_AR4,track2_AR4);Buffer_AR4_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR4_BS = FILLRGN((C4 == -2),track1_AR4,track2_AR4);Buffer_AR4_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C3 Track 1
			FormulaData track1_AR3 = IF(A3==1,band8,band9);track1_AR3.Name="track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3==1,band9,band8);track2_AR3.Name="track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR3_L = FILLRGN((C3 == 2),track1_AR3,track2_AR3);Buffer_AR3_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR3_S = FILLRGN((C3 == -1),track1_AR3,track2_AR3);Buffer_AR3_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR3_BL = FILLRGN((C3 == 1),track1_AR3,track2_AR3);Buffer_AR3_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR3_BS = FILLRGN((C3 == -2),track1_AR3,track2_AR3);Buffer_AR3_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C2 Track 1
			FormulaData track1_AR2 = IF(A2==1,band9,band10);track1_AR2.Name="track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2==1,band10,band9);track2_AR2.Name="track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR2_L = FILLRGN((C2 == 2),track1_AR2,track2_AR2);Buffer_AR2_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR2_S = FILLRGN((C2 == -1),track1_AR2,track2_AR2);Buffer_AR2_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR2_BL = FILLRGN((C2 == 1),track1_AR2,track2_AR2);Buffer_AR2_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR2_BS = FILLRGN((C2 == -2),track1_AR2,track2_AR2);Buffer_AR2_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// C1 Track 1
			FormulaData track1_AR1 = IF(A1==1,band10,band11);track1_AR1.Name="track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
			// Row 1, for the fastest line B1, uses band10 and band11 and is the lowest of the ten
			// filter rows, just above the summary strip.
			FormulaData track2_AR1 = IF(A1==1,band11,band10);track2_AR1.Name="track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");

			FormulaData Buffer_AR1_L = FILLRGN((C1 == 2),track1_AR1,track2_AR1);Buffer_AR1_L.SetAttrs("ExtendLR,Brush#5000FFFF");
			FormulaData Buffer_AR1_S = FILLRGN((C1 == -1),track1_AR1,track2_AR1);Buffer_AR1_S.SetAttrs("ExtendLR,Brush#90FF0000");
			FormulaData Buffer_AR1_BL = FILLRGN((C1 == 1),track1_AR1,track2_AR1);Buffer_AR1_BL.SetAttrs("ExtendLR,Brush#700000FF");
			FormulaData Buffer_AR1_BS = FILLRGN((C1 == -2),track1_AR1,track2_AR1);Buffer_AR1_BS.SetAttrs("ExtendLR,Brush#50FF00FF");

			// TOTAL Track 1
			FormulaData track1_AR0 = IF(Total >= REF(Total,1),band11,band12);track1_AR0.Name="track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
			// The summary strip swaps its tracks on Total rather than on an A flag. track1 is the
			// upper edge (2) while the count of non-falling lines is at least the previous bar's
			// count.
			FormulaData track2_AR0 = IF(Total >= REF(Total,1),band12,band11);track2_AR0.Name="track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");

			// BSL reduces Total's change to a sign: 1 when more lines are rising than on the
			// previous bar, -1 when fewer, and 0 when the count is unchanged. Example: counts of 4
			// then 7 give 1.
			FormulaData BSL = IF(Total > REF(Total,1),1,IF(Total < REF(Total,1),-1,0)); BSL.Name="BSL";

			// The first condition is true on the first bar of a run of increases (BSL becomes 1
			// after any other value), and the second on the first bar of a run of decreases. This
			// fill passes the rise condition first.
			FormulaData Buffer_BL = FILLRGN(BARSSINCEWITHRESET(BSL==1 & REF(BSL,1) != 1, BSL==-1 & REF(BSL,1) != -1),track1_AR0,track2_AR0);Buffer_BL.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Takes the same two conditions in swapped order, so the fall condition comes first. A
			// bar with BSL at 0 satisfies neither condition.
			FormulaData Buffer_SL = FILLRGN(BARSSINCEWITHRESET(BSL==-1 & REF(BSL,1) != -1, BSL==1 & REF(BSL,1) != 1),track1_AR0,track2_AR0);Buffer_SL.SetAttrs("ExtendLR,Brush#FF800000");


			// Sets text visibility off for all 22 track lines, both tracks of each of the eleven
			// strips.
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
			SETTEXTVISIBLE(track1_AR0,false);
			SETTEXTVISIBLE(track2_AR0,false);

            // Returns only the 22 tracks and 42 fills, with row 10 first and the summary strip
            // last, and each track pair ahead of its fills. B, A, C, Total and BSL reach the chart
            // only through these.
            return new FormulaPackage(new FormulaData[] { 
            	track1_AR10, track2_AR10,Buffer_AR10_L,Buffer_AR10_S,Buffer_AR10_BL,Buffer_AR10_BS,
            	track1_AR9, track2_AR9,Buffer_AR9_L,Buffer_AR9_S,Buffer_AR9_BL,Buffer_AR9_BS,
            	track1_AR8, track2_AR8,Buffer_AR8_L,Buffer_AR8_S,Buffer_AR8_BL,Buffer_AR8_BS,
            	track1_AR7, track2_AR7,Buffer_AR7_L,Buffer_AR7_S,Buffer_AR7_BL,Buffer_AR7_BS,
            	track1_AR6, track2_AR6,Buffer_AR6_L,Buffer_AR6_S,Buffer_AR6_BL,Buffer_AR6_BS,
            	track1_AR5, track2_AR5,Buffer_AR5_L,Buffer_AR5_S,Buffer_AR5_BL,Buffer_AR5_BS,
            	track1_AR4, track2_AR4,Buffer_AR4_L,Buffer_AR4_S,Buffer_AR4_BL,Buffer_AR4_BS,
            	track1_AR3, track2_AR3,Buffer_AR3_L,Buffer_AR3_S,Buffer_AR3_BL,Buffer_AR3_BS,
            	track1_AR2, track2_AR2,Buffer_AR2_L,Buffer_AR2_S,Buffer_AR2_BL,Buffer_AR2_BS,
            	track1_AR1, track2_AR1,Buffer_AR1_L,Buffer_AR1_S,Buffer_AR1_BL,Buffer_AR1_BS,
            	track1_AR0, track2_AR0,Buffer_BL,Buffer_SL }, "");
        }

        /// <summary>
        /// Short name reported for this indicator; Description below returns an empty string.
        /// </summary>
        public override string LongName
        {
            get { return "Binary"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
