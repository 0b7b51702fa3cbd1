/*
 * Builds a twenty-row ribbon chart of filtered price trends for one symbol, on a fixed vertical
 * scale that does not depend on price. Run loads the open, high, low and close of the symbol in
 * SYM1 and blends them into one price series according to TYPE1. It smooths that price with twenty
 * 2-pole Butterworth filters whose lengths grow from BL in steps of INC, each shifted back LB
 * bars. For every filter it derives a rising flag and a four-state code, and the code also depends
 * on whether the fastest filter sits at or above the slowest one. Each filter owns one horizontal
 * strip, filled by the brush its code selects, and a bottom strip follows the count of rising
 * filters.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// IND
	/// </summary>
	[UserCategory("HK")]
	public class HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary_Index : FormulaBase
	{


		/// <summary>
		/// Matches the Type1 parameter registered in the constructor, apart from letter case. Run
		/// compares it with 1 to 7 to pick the price blend, so any other value, including a
		/// fractional one, falls through to the average of all four prices.
		/// </summary>
		public double TYPE1;
		/// <summary>
		/// Length of the fastest filter, B1. Each later filter adds INC, so B20 uses BL + 19 * INC;
		/// with 3 for both BL and INC that is 3 + 57 = 60.
		/// </summary>
		public double BL;
		/// <summary>
		/// Step added to the filter length from one ribbon row to the next. Rows B1 to B20 span 19
		/// steps in all.
		/// </summary>
		public double INC;
		/// <summary>
		/// Number of bars by which REF shifts every filter output; 0 leaves each output on its own
		/// bar. The slope tests compare each shifted series with its own previous bar, so the whole
		/// chart is delayed by LB bars as one piece and no rows are mixed.
		/// </summary>
		public double LB;
		/// <summary>
		/// Symbol whose high, low, close and open series Run loads through FML. It corresponds to
		/// the Sym1 parameter.
		/// </summary>
		public string SYM1 = "";

		/// <summary>
		/// Registers the five user parameters, one for each public field above. Type1 is listed
		/// with the numbers 5, 1 and 8, which line up with the eight price choices in Run.
		/// </summary>
		public HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary_Index()
		{
			AddParam("Sym1", "SPY", "", "", "", FormulaParamType.Symbol);
			AddParam("Type1", @"5", @"1", @"8", @"", FormulaParamType.Integer);
			// BL and Inc are both listed with 3, 2 and 100. Taking 3 for each, the twenty filter
			// lengths run 3, 6, 9 and on up to 60.
			AddParam("BL", @"3", @"2", @"100", @"", FormulaParamType.Integer);
			AddParam("Inc", @"3", @"2", @"100", @"", FormulaParamType.Integer);
			// LB's listed numbers begin at 0, the one setting at which REF shifts nothing.
			AddParam("LB", @"0", @"0", @"100", @"", FormulaParamType.Integer);
		}

		/// <summary>
		/// Builds every series as a whole-series expression instead of looping over bars. REF(x, n)
		/// reads x from n bars earlier, so a test such as B1 &gt;= REF(B1, 1) is judged bar by bar.
		/// Each name must be defined before it is used, which fixes the order: price, filters,
		/// flags, bands, tracks, fills.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned first so that the provider is in place before any of the price series below
			// are requested.
			DataProvider = DP;

			// Loads the four price fields of SYM1 as separate series. All four are needed because
			// several of the blends below mix them.
			FormulaData SH = FML(SYM1, "H"); SH.Name = @"SH";
			FormulaData SL = FML(SYM1, "L"); SL.Name = @"SL";
			FormulaData SC = FML(SYM1, "C"); SC.Name = @"SC";
			FormulaData SO = FML(SYM1, "O"); SO.Name = @"SO";
			// The nested IF picks the blend: 1 open, 2 high, 3 low, 4 close, 5 the open-close
			// midpoint, 6 the high-low midpoint, 7 the average of high, low and close, and
			// anything else the average of all four. With TYPE1 at 5 and a bar that opens at 100
			// and closes at 104, Price is (100 + 104) / 2 = 102.
			FormulaData Price = IF(TYPE1 == 1,SO,IF(TYPE1 == 2,SH,IF(TYPE1 == 3,SL,IF(TYPE1 == 4,SC,IF(TYPE1 == 5,(SO + SC) / 2,IF(TYPE1 == 6,(SH + SL) / 2,IF(TYPE1 == 7,(SH + SL + SC) / 3,(SO + SH + SL + SC) / 4))))))); Price.Name = @"Price";
			// B1 is the fastest filter: Price run through a 2-pole Butterworth filter of length
			// BL, then shifted LB bars back.
			FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE(Price,BL), LB); B1.Name = @"B1";
			// Each following filter adds one more INC to the length, so filter k uses BL + (k - 1)
			// * INC. With BL 3 and INC 3, B2 uses 6 and B3 uses 9.
			FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 1 * INC), LB); B2.Name = @"B2";
			FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 2 * INC), LB); B3.Name = @"B3";
			FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 3 * INC), LB); B4.Name = @"B4";
			FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 4 * INC), LB); B5.Name = @"B5";
			FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 5 * INC), LB); B6.Name = @"B6";
			FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 6 * INC), LB); B7.Name = @"B7";
			FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 7 * INC), LB); B8.Name = @"B8";
			FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 8 * INC), LB); B9.Name = @"B9";
			FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 9 * INC), LB); B10.Name = @"B10";
			FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 10 * INC), LB); B11.Name = @"B11";
			FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 11 * INC), LB); B12.Name = @"B12";
			FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 12 * INC), LB); B13.Name = @"B13";
			FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 13 * INC), LB); B14.Name = @"B14";
			FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 14 * INC), LB); B15.Name = @"B15";
			FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 15 * INC), LB); B16.Name = @"B16";
			FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 16 * INC), LB); B17.Name = @"B17";
			FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 17 * INC), LB); B18.Name = @"B18";
			FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 18 * INC), LB); B19.Name = @"B19";
			// B20 is the slowest filter, at BL + 19 * INC. Every C code below takes its sign
			// regime from the order of B1 and B20.
			FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE(Price,BL + 19 * INC), LB); B20.Name = @"B20";
			// A1 is 1 when B1 is at or above its value one bar earlier, and 0 when it fell. A flat
			// bar counts as rising. The twenty A flags feed the Total count and decide which band
			// line is upper in each row.
			FormulaData A1 = IF((B1 >= REF(B1, 1)),1,0); A1.Name = @"A1";
			// C1 combines B1's slope with the order of B1 and B20. Rising gives 2 when B1 >= B20
			// and 1 when B1 < B20; falling gives -1 when B1 >= B20 and -2 when B1 < B20. The
			// trailing 0 is produced only when none of the four tests holds. For example, B1
			// moving from 101 to 102 while B20 is 100 gives C1 = 2.
			FormulaData C1 = IF((B1 >= REF(B1, 1) & B1 >= B20),2,IF((B1 >= REF(B1, 1) & B1 < B20),1,IF((B1 < REF(B1, 1) & B1 >= B20),-1,IF((B1 < REF(B1, 1) & B1 < B20),-2,0)))); C1.Name = @"C1";
			FormulaData A2 = IF((B2 >= REF(B2, 1)),1,0); A2.Name = @"A2";
			// From C2 on, only the slope test uses the row's own filter. The second test still
			// compares B1 with B20, so on a given bar all twenty rows share one regime and differ
			// only by their own slope.
			FormulaData C2 = IF((B2 >= REF(B2, 1) & B1 >= B20),2,IF((B2 >= REF(B2, 1) & B1 < B20),1,IF((B2 < REF(B2, 1) & B1 >= B20),-1,IF((B2 < REF(B2, 1) & B1 < B20),-2,0)))); C2.Name = @"C2";
			FormulaData A3 = IF((B3 >= REF(B3, 1)),1,0); A3.Name = @"A3";
			FormulaData C3 = IF((B3 >= REF(B3, 1) & B1 >= B20),2,IF((B3 >= REF(B3, 1) & B1 < B20),1,IF((B3 < REF(B3, 1) & B1 >= B20),-1,IF((B3 < REF(B3, 1) & B1 < B20),-2,0)))); C3.Name = @"C3";
			FormulaData A4 = IF((B4 >= REF(B4, 1)),1,0); A4.Name = @"A4";
			FormulaData C4 = IF((B4 >= REF(B4, 1) & B1 >= B20),2,IF((B4 >= REF(B4, 1) & B1 < B20),1,IF((B4 < REF(B4, 1) & B1 >= B20),-1,IF((B4 < REF(B4, 1) & B1 < B20),-2,0)))); C4.Name = @"C4";
			FormulaData A5 = IF((B5 >= REF(B5, 1)),1,0); A5.Name = @"A5";
			FormulaData C5 = IF((B5 >= REF(B5, 1) & B1 >= B20),2,IF((B5 >= REF(B5, 1) & B1 < B20),1,IF((B5 < REF(B5, 1) & B1 >= B20),-1,IF((B5 < REF(B5, 1) & B1 < B20),-2,0)))); C5.Name = @"C5";
			FormulaData A6 = IF((B6 >= REF(B6, 1)),1,0); A6.Name = @"A6";
			FormulaData C6 = IF((B6 >= REF(B6, 1) & B1 >= B20),2,IF((B6 >= REF(B6, 1) & B1 < B20),1,IF((B6 < REF(B6, 1) & B1 >= B20),-1,IF((B6 < REF(B6, 1) & B1 < B20),-2,0)))); C6.Name = @"C6";
			FormulaData A7 = IF((B7 >= REF(B7, 1)),1,0); A7.Name = @"A7";
			FormulaData C7 = IF((B7 >= REF(B7, 1) & B1 >= B20),2,IF((B7 >= REF(B7, 1) & B1 < B20),1,IF((B7 < REF(B7, 1) & B1 >= B20),-1,IF((B7 < REF(B7, 1) & B1 < B20),-2,0)))); C7.Name = @"C7";
			FormulaData A8 = IF((B8 >= REF(B8, 1)),1,0); A8.Name = @"A8";
			FormulaData C8 = IF((B8 >= REF(B8, 1) & B1 >= B20),2,IF((B8 >= REF(B8, 1) & B1 < B20),1,IF((B8 < REF(B8, 1) & B1 >= B20),-1,IF((B8 < REF(B8, 1) & B1 < B20),-2,0)))); C8.Name = @"C8";
			FormulaData A9 = IF((B9 >= REF(B9, 1)),1,0); A9.Name = @"A9";
			FormulaData C9 = IF((B9 >= REF(B9, 1) & B1 >= B20),2,IF((B9 >= REF(B9, 1) & B1 < B20),1,IF((B9 < REF(B9, 1) & B1 >= B20),-1,IF((B9 < REF(B9, 1) & B1 < B20),-2,0)))); C9.Name = @"C9";
			FormulaData A10 = IF((B10 >= REF(B10, 1)),1,0); A10.Name = @"A10";
			FormulaData C10 = IF((B10 >= REF(B10, 1) & B1 >= B20),2,IF((B10 >= REF(B10, 1) & B1 < B20),1,IF((B10 < REF(B10, 1) & B1 >= B20),-1,IF((B10 < REF(B10, 1) & B1 < B20),-2,0)))); C10.Name = @"C10";
			FormulaData A11 = IF((B11 >= REF(B11, 1)),1,0); A11.Name = @"A11";
			FormulaData C11 = IF((B11 >= REF(B11, 1) & B1 >= B20),2,IF((B11 >= REF(B11, 1) & B1 < B20),1,IF((B11 < REF(B11, 1) & B1 >= B20),-1,IF((B11 < REF(B11, 1) & B1 < B20),-2,0)))); C11.Name = @"C11";
			FormulaData A12 = IF((B12 >= REF(B12, 1)),1,0); A12.Name = @"A12";
			FormulaData C12 = IF((B12 >= REF(B12, 1) & B1 >= B20),2,IF((B12 >= REF(B12, 1) & B1 < B20),1,IF((B12 < REF(B12, 1) & B1 >= B20),-1,IF((B12 < REF(B12, 1) & B1 < B20),-2,0)))); C12.Name = @"C12";
			FormulaData A13 = IF((B13 >= REF(B13, 1)),1,0); A13.Name = @"A13";
			FormulaData C13 = IF((B13 >= REF(B13, 1) & B1 >= B20),2,IF((B13 >= REF(B13, 1) & B1 < B20),1,IF((B13 < REF(B13, 1) & B1 >= B20),-1,IF((B13 < REF(B13, 1) & B1 < B20),-2,0)))); C13.Name = @"C13";
			FormulaData A14 = IF((B14 >= REF(B14, 1)),1,0); A14.Name = @"A14";
			FormulaData C14 = IF((B14 >= REF(B14, 1) & B1 >= B20),2,IF((B14 >= REF(B14, 1) & B1 < B20),1,IF((B14 < REF(B14, 1) & B1 >= B20),-1,IF((B14 < REF(B14, 1) & B1 < B20),-2,0)))); C14.Name = @"C14";
			FormulaData A15 = IF((B15 >= REF(B15, 1)),1,0); A15.Name = @"A15";
			FormulaData C15 = IF((B15 >= REF(B15, 1) & B1 >= B20),2,IF((B15 >= REF(B15, 1) & B1 < B20),1,IF((B15 < REF(B15, 1) & B1 >= B20),-1,IF((B15 < REF(B15, 1) & B1 < B20),-2,0)))); C15.Name = @"C15";
			FormulaData A16 = IF((B16 >= REF(B16, 1)),1,0); A16.Name = @"A16";
			FormulaData C16 = IF((B16 >= REF(B16, 1) & B1 >= B20),2,IF((B16 >= REF(B16, 1) & B1 < B20),1,IF((B16 < REF(B16, 1) & B1 >= B20),-1,IF((B16 < REF(B16, 1) & B1 < B20),-2,0)))); C16.Name = @"C16";
			FormulaData A17 = IF((B17 >= REF(B17, 1)),1,0); A17.Name = @"A17";
			FormulaData C17 = IF((B17 >= REF(B17, 1) & B1 >= B20),2,IF((B17 >= REF(B17, 1) & B1 < B20),1,IF((B17 < REF(B17, 1) & B1 >= B20),-1,IF((B17 < REF(B17, 1) & B1 < B20),-2,0)))); C17.Name = @"C17";
			FormulaData A18 = IF((B18 >= REF(B18, 1)),1,0); A18.Name = @"A18";
			FormulaData C18 = IF((B18 >= REF(B18, 1) & B1 >= B20),2,IF((B18 >= REF(B18, 1) & B1 < B20),1,IF((B18 < REF(B18, 1) & B1 >= B20),-1,IF((B18 < REF(B18, 1) & B1 < B20),-2,0)))); C18.Name = @"C18";
			FormulaData A19 = IF((B19 >= REF(B19, 1)),1,0); A19.Name = @"A19";
			FormulaData C19 = IF((B19 >= REF(B19, 1) & B1 >= B20),2,IF((B19 >= REF(B19, 1) & B1 < B20),1,IF((B19 < REF(B19, 1) & B1 >= B20),-1,IF((B19 < REF(B19, 1) & B1 < B20),-2,0)))); C19.Name = @"C19";
			FormulaData A20 = IF((B20 >= REF(B20, 1)),1,0); A20.Name = @"A20";
			// In C20 the slope test is on B20 itself, while the B1 versus B20 test is the same one
			// every other row uses.
			FormulaData C20 = IF((B20 >= REF(B20, 1) & B1 >= B20),2,IF((B20 >= REF(B20, 1) & B1 < B20),1,IF((B20 < REF(B20, 1) & B1 >= B20),-1,IF((B20 < REF(B20, 1) & B1 < B20),-2,0)))); C20.Name = @"C20";
			// Total counts the filters whose A flag is 1. It is 0 when all twenty fell and 20 when
			// all are flat or rising. It drives the bottom strip and the BSL direction series.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = @"Total"; Total.SetAttrs(@"Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5); TotalA.Name = @"TotalA"; TotalA.SetAttrs(@"Width3,ColorRed");
			// Fixed layout constants that place the ribbon on a scale independent of price; no
			// value from Price reaches the band positions.
			FormulaData width = 21; width.Name = @"width";
			FormulaData lowest = 0; lowest.Name = @"lowest";
			FormulaData highest = 42; highest.Name = @"highest";
			// BandWidth is (42 - 0) / 21 = 2, which is the height of every strip.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = @"BandWidth";
			// Each band line sits 2 below the one before, so band k equals 42 - 2k. That gives
			// band1 = 40, band20 = 2, band21 = 0 and band22 = -2, so the top strip spans 40 to 38
			// and the space from 42 to 40 holds no strip.
			FormulaData band1 = highest - BandWidth; band1.Name = @"band1";
			FormulaData band2 = band1 - BandWidth; band2.Name = @"band2";
			FormulaData band3 = band2 - BandWidth; band3.Name = @"band3";
			FormulaData band4 = band3 - BandWidth; band4.Name = @"band4";
			FormulaData band5 = band4 - BandWidth; band5.Name = @"band5";
			FormulaData band6 = band5 - BandWidth; band6.Name = @"band6";
			FormulaData band7 = band6 - BandWidth; band7.Name = @"band7";
			FormulaData band8 = band7 - BandWidth; band8.Name = @"band8";
			FormulaData band9 = band8 - BandWidth; band9.Name = @"band9";
			FormulaData band10 = band9 - BandWidth; band10.Name = @"band10";
			FormulaData band11 = band10 - BandWidth; band11.Name = @"band11";
			FormulaData band12 = band11 - BandWidth; band12.Name = @"band12";
			FormulaData band13 = band12 - BandWidth; band13.Name = @"band13";
			FormulaData band14 = band13 - BandWidth; band14.Name = @"band14";
			FormulaData band15 = band14 - BandWidth; band15.Name = @"band15";
			FormulaData band16 = band15 - BandWidth; band16.Name = @"band16";
			FormulaData band17 = band16 - BandWidth; band17.Name = @"band17";
			FormulaData band18 = band17 - BandWidth; band18.Name = @"band18";
			FormulaData band19 = band18 - BandWidth; band19.Name = @"band19";
			FormulaData band20 = band19 - BandWidth; band20.Name = @"band20";
			FormulaData band21 = band20 - BandWidth; band21.Name = @"band21";
			// band22 lies below lowest, which gives the Total strip its room under the zero line.
			FormulaData band22 = band21 - BandWidth; band22.Name = @"band22";
			// Row for the slowest filter, in the top strip between band1 (40) and band2 (38). When
			// A20 is 1, track1 takes the upper line and track2 the lower; when A20 is 0 they swap.
			// The pair always bounds the same strip, and only their order records the slope.
			FormulaData track1_AR20 = IF(A20 == 1,band1,band2); track1_AR20.Name = @"track1_AR20"; track1_AR20.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1,band2,band1); track2_AR20.Name = @"track2_AR20"; track2_AR20.SetAttrs(@"width2,ColorBlack");
			// Four fills share the row's two tracks, one for each of the four nonzero values of
			// C20. This one matches 2: B20 rising with B1 at or above B20. C20 takes one value per
			// bar, so at most one fill is drawn in the strip on any bar, and none when C20 is 0.
			FormulaData FillRgnAR20 = FILLRGN(C20 == 2,track1_AR20,track2_AR20); FillRgnAR20.SetAttrs(@"ExtendLR,Brush#757FFF00");
			// Matches C20 of -1: B20 fell while B1 is still at or above B20.
			FormulaData FillRgnAR20Trim = FILLRGN(C20 == -1,track1_AR20,track2_AR20); FillRgnAR20Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			// Matches C20 of 1: B20 is rising while B1 is below B20.
			FormulaData FillRgnAR20Rev = FILLRGN(C20 == 1,track1_AR20,track2_AR20); FillRgnAR20Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			// Matches C20 of -2: B20 is falling and B1 is below B20.
			FormulaData FillRgnAR20RevTrim = FILLRGN(C20 == -2,track1_AR20,track2_AR20); FillRgnAR20RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			// Row 19 repeats the same pattern one strip lower, between band2 and band3. Each row k
			// uses band (21 - k) and band (22 - k). Adding or removing a row means shifting these
			// indices, or strips will overlap.
			FormulaData track1_AR19 = IF(A19 == 1,band2,band3); track1_AR19.Name = @"track1_AR19"; track1_AR19.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1,band3,band2); track2_AR19.Name = @"track2_AR19"; track2_AR19.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR19 = FILLRGN(C19 == 2,track1_AR19,track2_AR19); FillRgnAR19.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR19Trim = FILLRGN(C19 == -1,track1_AR19,track2_AR19); FillRgnAR19Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR19Rev = FILLRGN(C19 == 1,track1_AR19,track2_AR19); FillRgnAR19Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR19RevTrim = FILLRGN(C19 == -2,track1_AR19,track2_AR19); FillRgnAR19RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR18 = IF(A18 == 1,band3,band4); track1_AR18.Name = @"track1_AR18"; track1_AR18.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1,band4,band3); track2_AR18.Name = @"track2_AR18"; track2_AR18.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR18 = FILLRGN(C18 == 2,track1_AR18,track2_AR18); FillRgnAR18.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR18Trim = FILLRGN(C18 == -1,track1_AR18,track2_AR18); FillRgnAR18Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR18Rev = FILLRGN(C18 == 1,track1_AR18,track2_AR18); FillRgnAR18Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR18RevTrim = FILLRGN(C18 == -2,track1_AR18,track2_AR18); FillRgnAR18RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR17 = IF(A17 == 1,band4,band5); track1_AR17.Name = @"track1_AR17"; track1_AR17.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1,band5,band4); track2_AR17.Name = @"track2_AR17"; track2_AR17.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR17 = FILLRGN(C17 == 2,track1_AR17,track2_AR17); FillRgnAR17.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR17Trim = FILLRGN(C17 == -1,track1_AR17,track2_AR17); FillRgnAR17Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR17Rev = FILLRGN(C17 == 1,track1_AR17,track2_AR17); FillRgnAR17Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR17RevTrim = FILLRGN(C17 == -2,track1_AR17,track2_AR17); FillRgnAR17RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR16 = IF(A16 == 1,band5,band6); track1_AR16.Name = @"track1_AR16"; track1_AR16.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1,band6,band5); track2_AR16.Name = @"track2_AR16"; track2_AR16.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR16 = FILLRGN(C16 == 2,track1_AR16,track2_AR16); FillRgnAR16.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR16Trim = FILLRGN(C16 == -1,track1_AR16,track2_AR16); FillRgnAR16Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR16Rev = FILLRGN(C16 == 1,track1_AR16,track2_AR16); FillRgnAR16Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR16RevTrim = FILLRGN(C16 == -2,track1_AR16,track2_AR16); FillRgnAR16RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR15 = IF(A15 == 1,band6,band7); track1_AR15.Name = @"track1_AR15"; track1_AR15.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1,band7,band6); track2_AR15.Name = @"track2_AR15"; track2_AR15.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR15 = FILLRGN(C15 == 2,track1_AR15,track2_AR15); FillRgnAR15.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR15Trim = FILLRGN(C15 == -1,track1_AR15,track2_AR15); FillRgnAR15Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR15Rev = FILLRGN(C15 == 1,track1_AR15,track2_AR15); FillRgnAR15Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR15RevTrim = FILLRGN(C15 == -2,track1_AR15,track2_AR15); FillRgnAR15RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR14 = IF(A14 == 1,band7,band8); track1_AR14.Name = @"track1_AR14"; track1_AR14.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1,band8,band7); track2_AR14.Name = @"track2_AR14"; track2_AR14.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR14 = FILLRGN(C14 == 2,track1_AR14,track2_AR14); FillRgnAR14.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR14Trim = FILLRGN(C14 == -1,track1_AR14,track2_AR14); FillRgnAR14Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR14Rev = FILLRGN(C14 == 1,track1_AR14,track2_AR14); FillRgnAR14Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR14RevTrim = FILLRGN(C14 == -2,track1_AR14,track2_AR14); FillRgnAR14RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR13 = IF(A13 == 1,band8,band9); track1_AR13.Name = @"track1_AR13"; track1_AR13.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1,band9,band8); track2_AR13.Name = @"track2_AR13"; track2_AR13.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR13 = FILLRGN(C13 == 2,track1_AR13,track2_AR13); FillRgnAR13.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR13Trim = FILLRGN(C13 == -1,track1_AR13,track2_AR13); FillRgnAR13Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR13Rev = FILLRGN(C13 == 1,track1_AR13,track2_AR13); FillRgnAR13Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR13RevTrim = FILLRGN(C13 == -2,track1_AR13,track2_AR13); FillRgnAR13RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR12 = IF(A12 == 1,band9,band10); track1_AR12.Name = @"track1_AR12"; track1_AR12.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1,band10,band9); track2_AR12.Name = @"track2_AR12"; track2_AR12.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR12 = FILLRGN(C12 == 2,track1_AR12,track2_AR12); FillRgnAR12.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR12Trim = FILLRGN(C12 == -1,track1_AR12,track2_AR12); FillRgnAR12Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR12Rev = FILLRGN(C12 == 1,track1_AR12,track2_AR12); FillRgnAR12Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR12RevTrim = FILLRGN(C12 == -2,track1_AR12,track2_AR12); FillRgnAR12RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR11 = IF(A11 == 1,band10,band11); track1_AR11.Name = @"track1_AR11"; track1_AR11.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1,band11,band10); track2_AR11.Name = @"track2_AR11"; track2_AR11.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR11 = FILLRGN(C11 == 2,track1_AR11,track2_AR11); FillRgnAR11.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR11Trim = FILLRGN(C11 == -1,track1_AR11,track2_AR11); FillRgnAR11Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR11Rev = FILLRGN(C11 == 1,track1_AR11,track2_AR11); FillRgnAR11Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR11RevTrim = FILLRGN(C11 == -2,track1_AR11,track2_AR11); FillRgnAR11RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			// The middle row holds B10, of length BL + 9 * INC (30 with BL 3 and INC 3), between
			// band11 (20) and band12 (18).
			FormulaData track1_AR10 = IF(A10 == 1,band11,band12); track1_AR10.Name = @"track1_AR10"; track1_AR10.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1,band12,band11); track2_AR10.Name = @"track2_AR10"; track2_AR10.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR10 = FILLRGN(C10 == 2,track1_AR10,track2_AR10); FillRgnAR10.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR10Trim = FILLRGN(C10 == -1,track1_AR10,track2_AR10); FillRgnAR10Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR10Rev = FILLRGN(C10 == 1,track1_AR10,track2_AR10); FillRgnAR10Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR10RevTrim = FILLRGN(C10 == -2,track1_AR10,track2_AR10); FillRgnAR10RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR9 = IF(A9 == 1,band12,band13); track1_AR9.Name = @"track1_AR9"; track1_AR9.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1,band13,band12); track2_AR9.Name = @"track2_AR9"; track2_AR9.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR9 = FILLRGN(C9 == 2,track1_AR9,track2_AR9); FillRgnAR9.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR9Trim = FILLRGN(C9 == -1,track1_AR9,track2_AR9); FillRgnAR9Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR9Rev = FILLRGN(C9 == 1,track1_AR9,track2_AR9); FillRgnAR9Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR9RevTrim = FILLRGN(C9 == -2,track1_AR9,track2_AR9); FillRgnAR9RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR8 = IF(A8 == 1,band13,band14); track1_AR8.Name = @"track1_AR8"; track1_AR8.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1,band14,band13); track2_AR8.Name = @"track2_AR8"; track2_AR8.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR8 = FILLRGN(C8 == 2,track1_AR8,track2_AR8); FillRgnAR8.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR8Trim = FILLRGN(C8 == -1,track1_AR8,track2_AR8); FillRgnAR8Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR8Rev = FILLRGN(C8 == 1,track1_AR8,track2_AR8); FillRgnAR8Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR8RevTrim = FILLRGN(C8 == -2,track1_AR8,track2_AR8); FillRgnAR8RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR7 = IF(A7 == 1,band14,band15); track1_AR7.Name = @"track1_AR7"; track1_AR7.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1,band15,band14); track2_AR7.Name = @"track2_AR7"; track2_AR7.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR7 = FILLRGN(C7 == 2,track1_AR7,track2_AR7); FillRgnAR7.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR7Trim = FILLRGN(C7 == -1,track1_AR7,track2_AR7); FillRgnAR7Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR7Rev = FILLRGN(C7 == 1,track1_AR7,track2_AR7); FillRgnAR7Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR7RevTrim = FILLRGN(C7 == -2,track1_AR7,track2_AR7); FillRgnAR7RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR6 = IF(A6 == 1,band15,band16); track1_AR6.Name = @"track1_AR6"; track1_AR6.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1,band16,band15); track2_AR6.Name = @"track2_AR6"; track2_AR6.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR6 = FILLRGN(C6 == 2,track1_AR6,track2_AR6); FillRgnAR6.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR6Trim = FILLRGN(C6 == -1,track1_AR6,track2_AR6); FillRgnAR6Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR6Rev = FILLRGN(C6 == 1,track1_AR6,track2_AR6); FillRgnAR6Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR6RevTrim = FILLRGN(C6 == -2,track1_AR6,track2_AR6); FillRgnAR6RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR5 = IF(A5 == 1,band16,band17); track1_AR5.Name = @"track1_AR5"; track1_AR5.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1,band17,band16); track2_AR5.Name = @"track2_AR5"; track2_AR5.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR5 = FILLRGN(C5 == 2,track1_AR5,track2_AR5); FillRgnAR5.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR5Trim = FILLRGN(C5 == -1,track1_AR5,track2_AR5); FillRgnAR5Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR5Rev = FILLRGN(C5 == 1,track1_AR5,track2_AR5); FillRgnAR5Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR5RevTrim = FILLRGN(C5 == -2,track1_AR5,track2_AR5); FillRgnAR5RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR4 = IF(A4 == 1,band17,band18); track1_AR4.Name = @"track1_AR4"; track1_AR4.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1,band18,band17); track2_AR4.Name = @"track2_AR4"; track2_AR4.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR4 = FILLRGN(C4 == 2,track1_AR4,track2_AR4); FillRgnAR4.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR4Trim = FILLRGN(C4 == -1,track1_AR4,track2_AR4); FillRgnAR4Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR4Rev = FILLRGN(C4 == 1,track1_AR4,track2_AR4); FillRgnAR4Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR4RevTrim = FILLRGN(C4 == -2,track1_AR4,track2_AR4); FillRgnAR4RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR3 = IF(A3 == 1,band18,band19); track1_AR3.Name = @"track1_AR3"; track1_AR3.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1,band19,band18); track2_AR3.Name = @"track2_AR3"; track2_AR3.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR3 = FILLRGN(C3 == 2,track1_AR3,track2_AR3); FillRgnAR3.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR3Trim = FILLRGN(C3 == -1,track1_AR3,track2_AR3); FillRgnAR3Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR3Rev = FILLRGN(C3 == 1,track1_AR3,track2_AR3); FillRgnAR3Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR3RevTrim = FILLRGN(C3 == -2,track1_AR3,track2_AR3); FillRgnAR3RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			FormulaData track1_AR2 = IF(A2 == 1,band19,band20); track1_AR2.Name = @"track1_AR2"; track1_AR2.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1,band20,band19); track2_AR2.Name = @"track2_AR2"; track2_AR2.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR2 = FILLRGN(C2 == 2,track1_AR2,track2_AR2); FillRgnAR2.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR2Trim = FILLRGN(C2 == -1,track1_AR2,track2_AR2); FillRgnAR2Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR2Rev = FILLRGN(C2 == 1,track1_AR2,track2_AR2); FillRgnAR2Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR2RevTrim = FILLRGN(C2 == -2,track1_AR2,track2_AR2); FillRgnAR2RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			// The last filter row holds the fastest filter, B1, between band20 (2) and band21 (0).
			// The ribbon therefore reads from the slowest filter at the top down to the fastest at
			// the bottom.
			FormulaData track1_AR1 = IF(A1 == 1,band20,band21); track1_AR1.Name = @"track1_AR1"; track1_AR1.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1,band21,band20); track2_AR1.Name = @"track2_AR1"; track2_AR1.SetAttrs(@"width2,ColorBlack");
			FormulaData FillRgnAR1 = FILLRGN(C1 == 2,track1_AR1,track2_AR1); FillRgnAR1.SetAttrs(@"ExtendLR,Brush#757FFF00");
			FormulaData FillRgnAR1Trim = FILLRGN(C1 == -1,track1_AR1,track2_AR1); FillRgnAR1Trim.SetAttrs(@"ExtendLR,Brush#FFFF0000");
			FormulaData FillRgnAR1Rev = FILLRGN(C1 == 1,track1_AR1,track2_AR1); FillRgnAR1Rev.SetAttrs(@"ExtendLR,Brush#FF008000");
			FormulaData FillRgnAR1RevTrim = FILLRGN(C1 == -2,track1_AR1,track2_AR1); FillRgnAR1RevTrim.SetAttrs(@"ExtendLR,Brush#50FF0000");
			// Extra strip below the filter rows, between band21 (0) and band22 (-2), driven by
			// Total rather than by one filter. track1 takes the upper line when Total is at or
			// above its previous value.
			FormulaData track1_AR0 = IF((Total >= REF(Total, 1)),band21,band22); track1_AR0.Name = @"track1_AR0"; track1_AR0.SetAttrs(@"width2,ColorBlack");
			FormulaData track2_AR0 = IF((Total >= REF(Total, 1)),band22,band21); track2_AR0.Name = @"track2_AR0"; track2_AR0.SetAttrs(@"width2,ColorBlack");
			// BSL gives the direction of Total: 1 when it rose, -1 when it fell, 0 when it stayed
			// the same. Unlike the track order just above, an unchanged Total is kept apart from a
			// rise.
			FormulaData BSL = IF((Total > REF(Total, 1)),1,IF((Total < REF(Total, 1)),-1,0)); BSL.Name = @"BSL";
			// Fills the Total strip with the rising brush. Its first event is a bar where BSL
			// turns to 1 from any other value, and its second is a bar where BSL turns to -1; the
			// result of BARSSINCEWITHRESET serves as the FILLRGN condition. A 0 bar breaks a run:
			// for Total 10, 11, 11, 12, BSL is 1, 0, 1 on the last three bars, and the final bar
			// counts as a fresh turn to 1.
			FormulaData FillRgnARBSL = FILLRGN(BARSSINCEWITHRESET((BSL == 1 & REF(BSL, 1) != 1),(BSL == -1 & REF(BSL, 1) != -1)),track1_AR0,track2_AR0); FillRgnARBSL.SetAttrs(@"ExtendLR,Brush#FF00FF00");
			// Mirror of the fill above with the two events swapped, so this brush starts on turns
			// to -1 and resets on turns to 1.
			FormulaData FillRgnARBBL = FILLRGN(BARSSINCEWITHRESET((BSL == -1 & REF(BSL, 1) != -1),(BSL == 1 & REF(BSL, 1) != 1)),track1_AR0,track2_AR0); FillRgnARBBL.SetAttrs(@"ExtendLR,Brush#FF800000");
			// Turns off the text display for both track lines of all twenty filter rows and of the
			// Total strip. The fills get no such call.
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
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);
			// Output runs from the top strip (row 20) down to row 1. Each row gives its two tracks
			// and then its four fills, and the list ends with the Total strip's two tracks and two
			// fills, 124 series in all. The filter, flag and code series take part only through
			// the tracks and fills built from them.
			return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,FillRgnAR20,FillRgnAR20Trim,FillRgnAR20Rev,FillRgnAR20RevTrim,track1_AR19,track2_AR19,FillRgnAR19,FillRgnAR19Trim,FillRgnAR19Rev,FillRgnAR19RevTrim,track1_AR18,track2_AR18,FillRgnAR18,FillRgnAR18Trim,FillRgnAR18Rev,FillRgnAR18RevTrim,track1_AR17,track2_AR17,FillRgnAR17,FillRgnAR17Trim,FillRgnAR17Rev,FillRgnAR17RevTrim,track1_AR16,track2_AR16,FillRgnAR16,FillRgnAR16Trim,FillRgnAR16Rev,FillRgnAR16RevTrim,track1_AR15,track2_AR15,FillRgnAR15,FillRgnAR15Trim,FillRgnAR15Rev,FillRgnAR15RevTrim,track1_AR14,track2_AR14,FillRgnAR14,FillRgnAR14Trim,FillRgnAR14Rev,FillRgnAR14RevTrim,track1_AR13,track2_AR13,FillRgnAR13,FillRgnAR13Trim,FillRgnAR13Rev,FillRgnAR13RevTrim,track1_AR12,track2_AR12,FillRgnAR12,FillRgnAR12Trim,FillRgnAR12Rev,FillRgnAR12RevTrim,track1_AR11,track2_AR11,FillRgnAR11,FillRgnAR11Trim,FillRgnAR11Rev,FillRgnAR11RevTrim,track1_AR10,track2_AR10,FillRgnAR10,FillRgnAR10Trim,FillRgnAR10Rev,FillRgnAR10RevTrim,track1_AR9,track2_AR9,FillRgnAR9,FillRgnAR9Trim,FillRgnAR9Rev,FillRgnAR9RevTrim,track1_AR8,track2_AR8,FillRgnAR8,FillRgnAR8Trim,FillRgnAR8Rev,FillRgnAR8RevTrim,track1_AR7,track2_AR7,FillRgnAR7,FillRgnAR7Trim,FillRgnAR7Rev,FillRgnAR7RevTrim,track1_AR6,track2_AR6,FillRgnAR6,FillRgnAR6Trim,FillRgnAR6Rev,FillRgnAR6RevTrim,track1_AR5,track2_AR5,FillRgnAR5,FillRgnAR5Trim,FillRgnAR5Rev,FillRgnAR5RevTrim,track1_AR4,track2_AR4,FillRgnAR4,FillRgnAR4Trim,FillRgnAR4Rev,FillRgnAR4RevTrim,track1_AR3,track2_AR3,FillRgnAR3,FillRgnAR3Trim,FillRgnAR3Rev,FillRgnAR3RevTrim,track1_AR2,track2_AR2,FillRgnAR2,FillRgnAR2Trim,FillRgnAR2Rev,FillRgnAR2RevTrim,track1_AR1,track2_AR1,FillRgnAR1,FillRgnAR1Trim,FillRgnAR1Rev,FillRgnAR1RevTrim,track1_AR0,track2_AR0,FillRgnARBSL,FillRgnARBBL}, "");
		}
		/// <summary>
		/// LongName and Description are constants and do not change with any parameter.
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
