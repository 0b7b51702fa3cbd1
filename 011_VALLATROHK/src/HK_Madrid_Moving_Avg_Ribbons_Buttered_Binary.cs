/*
 * Draws twenty-one stacked horizontal strips on fixed levels, summarising twenty smoothed copies
 * of the bar midpoint, (OPEN + CLOSE) / 2. Run filters that midpoint twenty times with the
 * BUTTERWORTHFILTER_2POLE call, each time over a longer period, and can shift all twenty results
 * back by a set number of bars. For each filtered series it builds a 1/0 rising flag (A) and a
 * four-state code (C) that also compares the fastest series with the slowest. The flags are summed
 * into Total. Each series then gets a pair of lines on its own strip and four conditional fills
 * picked by its code, and a bottom strip is driven by the bar-to-bar direction of Total. The three
 * fields BL, INC and LB set the periods and the shift, and everything Run computes is rebuilt from
 * them and the data provider on each call.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	/// <summary>
	/// Registered under the "HK" user category. All chart output comes from Run; LongName and
	/// Description only supply fixed text.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary : FormulaBase
	{
		/// <summary>
		/// The constructor only declares the three user parameters. It does no computation, so
		/// nothing here depends on market data.
		/// </summary>
		public HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary()
			: base()
		{
			// "BL" is registered with the string values 3, 2 and 100. BL is the period of the
			// first filter, B1, and the starting point for every longer period.
			AddParam("BL", "3", "2", "100", "", FormulaParamType.NUMBER);
			// "Inc" is registered with the same values as "BL". Its value is the step added per
			// ribbon, so filter k (from 1 to 20) runs over BL + (k - 1) * INC bars. With 3 and 3
			// that gives periods 3, 6, 9 and so on up to 60.
			AddParam("Inc", "3", "2", "100", "", FormulaParamType.NUMBER);
			// "LB" is the only parameter registered with 0 as its first value. It sets the bar
			// offset given to REF for all twenty filters at once, so at 0 the filtered values are
			// used unshifted.
			AddParam("LB", "0", "0", "100", "", FormulaParamType.NUMBER);
		}

		/// <summary>
		/// Base period of the filter ladder. B1 uses it directly, and B2 to B20 add multiples of
		/// INC to it.
		/// </summary>
		public double BL;
		/// <summary>
		/// Period step between consecutive filters. B20 runs over BL + 19 * INC bars, so a large
		/// step quickly produces very long periods.
		/// </summary>
		public double INC;
		/// <summary>
		/// Common lag applied through REF to every filtered series. Because it shifts all twenty
		/// the same way, the comparisons between them keep the same bar alignment.
		/// </summary>
		public double LB;

		/// <summary>
		/// Computes every series and returns 124 plotted items: six per ribbon (two lines and four
		/// fills) for twenty ribbons, plus two lines and two fills for the Total strip.
		/// Intermediate series such as B, A, C and Total are used only to build those items.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the object before any expression uses OPEN or CLOSE. Every
			// series below is built after this assignment.
			DataProvider = DP;
			FormulaData B1;
			// Fastest filter: the midpoint smoothed over BL bars, then shifted by LB bars. B1 is
			// the ribbon's reference on the fast side, so every C code below compares B1 with B20.
			B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL), LB);
			B1.Name = "B1";
			FormulaData B2;
			// Each later filter repeats the same pattern with one more INC added to the period.
			// The coefficients 1.0 to 19.0 are the ribbon index minus one, so reordering or
			// removing a line changes the period of every ribbon that follows it.
			B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 1.0 * INC), LB);
			B2.Name = "B2";
			FormulaData B3;
			B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 2.0 * INC), LB);
			B3.Name = "B3";
			FormulaData B4;
			B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 3.0 * INC), LB);
			B4.Name = "B4";
			FormulaData B5;
			B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 4.0 * INC), LB);
			B5.Name = "B5";
			FormulaData B6;
			B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 5.0 * INC), LB);
			B6.Name = "B6";
			FormulaData B7;
			B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 6.0 * INC), LB);
			B7.Name = "B7";
			FormulaData B8;
			B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 7.0 * INC), LB);
			B8.Name = "B8";
			FormulaData B9;
			B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 8.0 * INC), LB);
			B9.Name = "B9";
			FormulaData B10;
			B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 9.0 * INC), LB);
			B10.Name = "B10";
			FormulaData B11;
			B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 10.0 * INC), LB);
			B11.Name = "B11";
			FormulaData B12;
			B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 11.0 * INC), LB);
			B12.Name = "B12";
			FormulaData B13;
			B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 12.0 * INC), LB);
			B13.Name = "B13";
			FormulaData B14;
			B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 13.0 * INC), LB);
			B14.Name = "B14";
			FormulaData B15;
			B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 14.0 * INC), LB);
			B15.Name = "B15";
			FormulaData B16;
			B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 15.0 * INC), LB);
			B16.Name = "B16";
			FormulaData B17;
			B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 16.0 * INC), LB);
			B17.Name = "B17";
			FormulaData B18;
			B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 17.0 * INC), LB);
			B18.Name = "B18";
			FormulaData B19;
			B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 18.0 * INC), LB);
			B19.Name = "B19";
			FormulaData B20;
			// Slowest filter, period BL + 19 * INC (60 bars with 3 and 3). Every C code compares
			// B1 with B20, so B20 is the reference on the slow side for all twenty ribbons.
			B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 19.0 * INC), LB);
			B20.Name = "B20";
			FormulaData A1;
			// A1 is 1.0 when B1 is at or above its own value one bar earlier, and 0.0 otherwise.
			// Because a flat bar counts as rising, a flat series adds 1 to Total. The flag is
			// either exactly 1.0 or exactly 0.0, which is why the later A1 == 1 test can match
			// exactly.
			A1 = IF(B1 >= REF(B1, 1), 1.0, 0.0);
			A1.Name = "A1";
			FormulaData C1;
			// Four-state code per ribbon: 2 means the series is rising and B1 >= B20, 1 means
			// rising and B1 < B20, -1 means falling and B1 >= B20, -2 means falling and B1 < B20.
			// If none of the four conditions holds, the code is 0. Example: B1 = 10.5, previous B1
			// = 10.2 and B20 = 10.8 gives rising with B1 < B20, so the code is 1.
			C1 = IF(B1 >= REF(B1, 1) & B1 >= B20, 2.0, IF(B1 >= REF(B1, 1) & B1 < B20, 1.0, IF(B1 < REF(B1, 1) & B1 >= B20, -1.0, IF(B1 < REF(B1, 1) & B1 < B20, -2.0, 0.0))));
			C1.Name = "C1";
			FormulaData A2;
			A2 = IF(B2 >= REF(B2, 1), 1.0, 0.0);
			A2.Name = "A2";
			FormulaData C2;
			// From C2 on, only the slope test uses the ribbon's own series. The B1-versus-B20 half
			// is the same for all twenty ribbons, so on any one bar every ribbon shares the same
			// B1-versus-B20 result, and the codes differ only by sign.
			C2 = IF(B2 >= REF(B2, 1) & B1 >= B20, 2.0, IF(B2 >= REF(B2, 1) & B1 < B20, 1.0, IF(B2 < REF(B2, 1) & B1 >= B20, -1.0, IF(B2 < REF(B2, 1) & B1 < B20, -2.0, 0.0))));
			C2.Name = "C2";
			FormulaData A3;
			A3 = IF(B3 >= REF(B3, 1), 1.0, 0.0);
			A3.Name = "A3";
			FormulaData C3;
			C3 = IF(B3 >= REF(B3, 1) & B1 >= B20, 2.0, IF(B3 >= REF(B3, 1) & B1 < B20, 1.0, IF(B3 < REF(B3, 1) & B1 >= B20, -1.0, IF(B3 < REF(B3, 1) & B1 < B20, -2.0, 0.0))));
			C3.Name = "C3";
			FormulaData A4;
			A4 = IF(B4 >= REF(B4, 1), 1.0, 0.0);
			A4.Name = "A4";
			FormulaData C4;
			C4 = IF(B4 >= REF(B4, 1) & B1 >= B20, 2.0, IF(B4 >= REF(B4, 1) & B1 < B20, 1.0, IF(B4 < REF(B4, 1) & B1 >= B20, -1.0, IF(B4 < REF(B4, 1) & B1 < B20, -2.0, 0.0))));
			C4.Name = "C4";
			FormulaData A5;
			A5 = IF(B5 >= REF(B5, 1), 1.0, 0.0);
			A5.Name = "A5";
			FormulaData C5;
			C5 = IF(B5 >= REF(B5, 1) & B1 >= B20, 2.0, IF(B5 >= REF(B5, 1) & B1 < B20, 1.0, IF(B5 < REF(B5, 1) & B1 >= B20, -1.0, IF(B5 < REF(B5, 1) & B1 < B20, -2.0, 0.0))));
			C5.Name = "C5";
			FormulaData A6;
			A6 = IF(B6 >= REF(B6, 1), 1.0, 0.0);
			A6.Name = "A6";
			FormulaData C6;
			C6 = IF(B6 >= REF(B6, 1) & B1 >= B20, 2.0, IF(B6 >= REF(B6, 1) & B1 < B20, 1.0, IF(B6 < REF(B6, 1) & B1 >= B20, -1.0, IF(B6 < REF(B6, 1) & B1 < B20, -2.0, 0.0))));
			C6.Name = "C6";
			FormulaData A7;
			A7 = IF(B7 >= REF(B7, 1), 1.0, 0.0);
			A7.Name = "A7";
			FormulaData C7;
			C7 = IF(B7 >= REF(B7, 1) & B1 >= B20, 2.0, IF(B7 >= REF(B7, 1) & B1 < B20, 1.0, IF(B7 < REF(B7, 1) & B1 >= B20, -1.0, IF(B7 < REF(B7, 1) & B1 < B20, -2.0, 0.0))));
			C7.Name = "C7";
			FormulaData A8;
			A8 = IF(B8 >= REF(B8, 1), 1.0, 0.0);
			A8.Name = "A8";
			FormulaData C8;
			C8 = IF(B8 >= REF(B8, 1) & B1 >= B20, 2.0, IF(B8 >= REF(B8, 1) & B1 < B20, 1.0, IF(B8 < REF(B8, 1) & B1 >= B20, -1.0, IF(B8 < REF(B8, 1) & B1 < B20, -2.0, 0.0))));
			C8.Name = "C8";
			FormulaData A9;
			A9 = IF(B9 >= REF(B9, 1), 1.0, 0.0);
			A9.Name = "A9";
			FormulaData C9;
			C9 = IF(B9 >= REF(B9, 1) & B1 >= B20, 2.0, IF(B9 >= REF(B9, 1) & B1 < B20, 1.0, IF(B9 < REF(B9, 1) & B1 >= B20, -1.0, IF(B9 < REF(B9, 1) & B1 < B20, -2.0, 0.0))));
			C9.Name = "C9";
			FormulaData A10;
			A10 = IF(B10 >= REF(B10, 1), 1.0, 0.0);
			A10.Name = "A10";
			FormulaData C10;
			C10 = IF(B10 >= REF(B10, 1) & B1 >= B20, 2.0, IF(B10 >= REF(B10, 1) & B1 < B20, 1.0, IF(B10 < REF(B10, 1) & B1 >= B20, -1.0, IF(B10 < REF(B10, 1) & B1 < B20, -2.0, 0.0))));
			C10.Name = "C10";
			FormulaData A11;
			A11 = IF(B11 >= REF(B11, 1), 1.0, 0.0);
			A11.Name = "A11";
			FormulaData C11;
			C11 = IF(B11 >= REF(B11, 1) & B1 >= B20, 2.0, IF(B11 >= REF(B11, 1) & B1 < B20, 1.0, IF(B11 < REF(B11, 1) & B1 >= B20, -1.0, IF(B11 < REF(B11, 1) & B1 < B20, -2.0, 0.0))));
			C11.Name = "C11";
			FormulaData A12;
			A12 = IF(B12 >= REF(B12, 1), 1.0, 0.0);
			A12.Name = "A12";
			FormulaData C12;
			C12 = IF(B12 >= REF(B12, 1) & B1 >= B20, 2.0, IF(B12 >= REF(B12, 1) & B1 < B20, 1.0, IF(B12 < REF(B12, 1) & B1 >= B20, -1.0, IF(B12 < REF(B12, 1) & B1 < B20, -2.0, 0.0))));
			C12.Name = "C12";
			FormulaData A13;
			A13 = IF(B13 >= REF(B13, 1), 1.0, 0.0);
			A13.Name = "A13";
			FormulaData C13;
			C13 = IF(B13 >= REF(B13, 1) & B1 >= B20, 2.0, IF(B13 >= REF(B13, 1) & B1 < B20, 1.0, IF(B13 < REF(B13, 1) & B1 >= B20, -1.0, IF(B13 < REF(B13, 1) & B1 < B20, -2.0, 0.0))));
			C13.Name = "C13";
			FormulaData A14;
			A14 = IF(B14 >= REF(B14, 1), 1.0, 0.0);
			A14.Name = "A14";
			FormulaData C14;
			C14 = IF(B14 >= REF(B14, 1) & B1 >= B20, 2.0, IF(B14 >= REF(B14, 1) & B1 < B20, 1.0, IF(B14 < REF(B14, 1) & B1 >= B20, -1.0, IF(B14 < REF(B14, 1) & B1 < B20, -2.0, 0.0))));
			C14.Name = "C14";
			FormulaData A15;
			A15 = IF(B15 >= REF(B15, 1), 1.0, 0.0);
			A15.Name = "A15";
			FormulaData C15;
			C15 = IF(B15 >= REF(B15, 1) & B1 >= B20, 2.0, IF(B15 >= REF(B15, 1) & B1 < B20, 1.0, IF(B15 < REF(B15, 1) & B1 >= B20, -1.0, IF(B15 < REF(B15, 1) & B1 < B20, -2.0, 0.0))));
			C15.Name = "C15";
			FormulaData A16;
			A16 = IF(B16 >= REF(B16, 1), 1.0, 0.0);
			A16.Name = "A16";
			FormulaData C16;
			C16 = IF(B16 >= REF(B16, 1) & B1 >= B20, 2.0, IF(B16 >= REF(B16, 1) & B1 < B20, 1.0, IF(B16 < REF(B16, 1) & B1 >= B20, -1.0, IF(B16 < REF(B16, 1) & B1 < B20, -2.0, 0.0))));
			C16.Name = "C16";
			FormulaData A17;
			A17 = IF(B17 >= REF(B17, 1), 1.0, 0.0);
			A17.Name = "A17";
			FormulaData C17;
			C17 = IF(B17 >= REF(B17, 1) & B1 >= B20, 2.0, IF(B17 >= REF(B17, 1) & B1 < B20, 1.0, IF(B17 < REF(B17, 1) & B1 >= B20, -1.0, IF(B17 < REF(B17, 1) & B1 < B20, -2.0, 0.0))));
			C17.Name = "C17";
			FormulaData A18;
			A18 = IF(B18 >= REF(B18, 1), 1.0, 0.0);
			A18.Name = "A18";
			FormulaData C18;
			C18 = IF(B18 >= REF(B18, 1) & B1 >= B20, 2.0, IF(B18 >= REF(B18, 1) & B1 < B20, 1.0, IF(B18 < REF(B18, 1) & B1 >= B20, -1.0, IF(B18 < REF(B18, 1) & B1 < B20, -2.0, 0.0))));
			C18.Name = "C18";
			FormulaData A19;
			A19 = IF(B19 >= REF(B19, 1), 1.0, 0.0);
			A19.Name = "A19";
			FormulaData C19;
			C19 = IF(B19 >= REF(B19, 1) & B1 >= B20, 2.0, IF(B19 >= REF(B19, 1) & B1 < B20, 1.0, IF(B19 < REF(B19, 1) & B1 >= B20, -1.0, IF(B19 < REF(B19, 1) & B1 < B20, -2.0, 0.0))));
			C19.Name = "C19";
			FormulaData A20;
			A20 = IF(B20 >= REF(B20, 1), 1.0, 0.0);
			A20.Name = "A20";
			FormulaData C20;
			// For ribbon 20 the slope test uses B20 itself, while the cross test still compares B1
			// with B20. Ribbon 1 follows the same pattern with B1 as the sloped series.
			C20 = IF(B20 >= REF(B20, 1) & B1 >= B20, 2.0, IF(B20 >= REF(B20, 1) & B1 < B20, 1.0, IF(B20 < REF(B20, 1) & B1 >= B20, -1.0, IF(B20 < REF(B20, 1) & B1 < B20, -2.0, 0.0))));
			C20.Name = "C20";
			FormulaData Total;
			// Total counts how many of the twenty filters are at or above their previous value, so
			// it ranges from 0 to 20. Example: if 13 series rose or held flat on this bar, Total
			// is 13. Total is not plotted itself. It drives only the bottom strip, through its
			// change from the previous bar.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA;
			TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			FormulaData width;
			// width, lowest and highest are constant series that fix the vertical layout. They do
			// not depend on any price, so the strips always sit at the same levels whatever the
			// data.
			width = 21.0;
			width.Name = "width";
			FormulaData lowest;
			lowest = 0.0;
			lowest.Name = "lowest";
			FormulaData highest;
			highest = 42.0;
			highest.Name = "highest";
			FormulaData BandWidth;
			// BandWidth = (42 - 0) / 21 = 2, the height of one strip. Changing highest, lowest or
			// width here moves every band level below it.
			BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			FormulaData band1;
			// The bands step down from highest by BandWidth each: band1 = 40, band2 = 38, and so
			// on, so bandN = 42 - 2 * N. The chain ends at band21 = 0 and band22 = -2.
			band1 = highest - BandWidth;
			band1.Name = "band1";
			FormulaData band2;
			band2 = band1 - BandWidth;
			band2.Name = "band2";
			FormulaData band3;
			band3 = band2 - BandWidth;
			band3.Name = "band3";
			FormulaData band4;
			band4 = band3 - BandWidth;
			band4.Name = "band4";
			FormulaData band5;
			band5 = band4 - BandWidth;
			band5.Name = "band5";
			FormulaData band6;
			band6 = band5 - BandWidth;
			band6.Name = "band6";
			FormulaData band7;
			band7 = band6 - BandWidth;
			band7.Name = "band7";
			FormulaData band8;
			band8 = band7 - BandWidth;
			band8.Name = "band8";
			FormulaData band9;
			band9 = band8 - BandWidth;
			band9.Name = "band9";
			FormulaData band10;
			band10 = band9 - BandWidth;
			band10.Name = "band10";
			FormulaData band11;
			band11 = band10 - BandWidth;
			band11.Name = "band11";
			FormulaData band12;
			band12 = band11 - BandWidth;
			band12.Name = "band12";
			FormulaData band13;
			band13 = band12 - BandWidth;
			band13.Name = "band13";
			FormulaData band14;
			band14 = band13 - BandWidth;
			band14.Name = "band14";
			FormulaData band15;
			band15 = band14 - BandWidth;
			band15.Name = "band15";
			FormulaData band16;
			band16 = band15 - BandWidth;
			band16.Name = "band16";
			FormulaData band17;
			band17 = band16 - BandWidth;
			band17.Name = "band17";
			FormulaData band18;
			band18 = band17 - BandWidth;
			band18.Name = "band18";
			FormulaData band19;
			band19 = band18 - BandWidth;
			band19.Name = "band19";
			FormulaData band20;
			band20 = band19 - BandWidth;
			band20.Name = "band20";
			FormulaData band21;
			band21 = band20 - BandWidth;
			band21.Name = "band21";
			FormulaData band22;
			// band22 = -2 is used only by the bottom strip (row 0), which sits between band21 and
			// band22, just below ribbon 1.
			band22 = band21 - BandWidth;
			band22.Name = "band22";
			FormulaData track1_AR20;
			// Ribbon 20, the slowest filter, gets the top strip between band1 (40) and band2 (38).
			// When A20 is 1, track1 takes the upper level and track2 the lower. Otherwise the two
			// levels are swapped.
			track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20;
			// track2 always takes the level track1 does not, so on every bar the pair covers
			// exactly the two edges of the strip, with only their order depending on the slope.
			track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData fill20_1;
			// Four fills share the same two tracks, and each is keyed to one C code (2, -1, 1 or
			// -2), with its own brush string. On any bar C20 holds a single value, so at most one
			// of the four conditions is true. A code of 0 matches none of them.
			fill20_1 = FILLRGN(C20 == 2, track1_AR20, track2_AR20);
			fill20_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill20_2;
			// The conditions compare with whole-number constants that C was built from, so an
			// exact == match works here.
			fill20_2 = FILLRGN(C20 == -1, track1_AR20, track2_AR20);
			fill20_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill20_3;
			fill20_3 = FILLRGN(C20 == 1, track1_AR20, track2_AR20);
			fill20_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill20_4;
			fill20_4 = FILLRGN(C20 == -2, track1_AR20, track2_AR20);
			fill20_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR19;
			// Each lower ribbon moves down one strip: ribbon k sits between band(21 - k) and
			// band(22 - k). Neighbouring ribbons therefore share one band level, and the strips
			// are packed with no gaps, from ribbon 20 at the top to ribbon 1 at the bottom.
			track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19;
			track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData fill19_1;
			fill19_1 = FILLRGN(C19 == 2, track1_AR19, track2_AR19);
			fill19_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill19_2;
			fill19_2 = FILLRGN(C19 == -1, track1_AR19, track2_AR19);
			fill19_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill19_3;
			fill19_3 = FILLRGN(C19 == 1, track1_AR19, track2_AR19);
			fill19_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill19_4;
			fill19_4 = FILLRGN(C19 == -2, track1_AR19, track2_AR19);
			fill19_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR18;
			track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18;
			track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData fill18_1;
			fill18_1 = FILLRGN(C18 == 2, track1_AR18, track2_AR18);
			fill18_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill18_2;
			fill18_2 = FILLRGN(C18 == -1, track1_AR18, track2_AR18);
			fill18_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill18_3;
			fill18_3 = FILLRGN(C18 == 1, track1_AR18, track2_AR18);
			fill18_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill18_4;
			fill18_4 = FILLRGN(C18 == -2, track1_AR18, track2_AR18);
			fill18_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR17;
			track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17;
			track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData fill17_1;
			fill17_1 = FILLRGN(C17 == 2, track1_AR17, track2_AR17);
			fill17_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill17_2;
			fill17_2 = FILLRGN(C17 == -1, track1_AR17, track2_AR17);
			fill17_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill17_3;
			fill17_3 = FILLRGN(C17 == 1, track1_AR17, track2_AR17);
			fill17_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill17_4;
			fill17_4 = FILLRGN(C17 == -2, track1_AR17, track2_AR17);
			fill17_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR16;
			track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16;
			track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData fill16_1;
			fill16_1 = FILLRGN(C16 == 2, track1_AR16, track2_AR16);
			fill16_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill16_2;
			fill16_2 = FILLRGN(C16 == -1, track1_AR16, track2_AR16);
			fill16_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill16_3;
			fill16_3 = FILLRGN(C16 == 1, track1_AR16, track2_AR16);
			fill16_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill16_4;
			fill16_4 = FILLRGN(C16 == -2, track1_AR16, track2_AR16);
			fill16_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR15;
			track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15;
			track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData fill15_1;
			fill15_1 = FILLRGN(C15 == 2, track1_AR15, track2_AR15);
			fill15_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill15_2;
			fill15_2 = FILLRGN(C15 == -1, track1_AR15, track2_AR15);
			fill15_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill15_3;
			fill15_3 = FILLRGN(C15 == 1, track1_AR15, track2_AR15);
			fill15_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill15_4;
			fill15_4 = FILLRGN(C15 == -2, track1_AR15, track2_AR15);
			fill15_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR14;
			track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14;
			track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData fill14_1;
			fill14_1 = FILLRGN(C14 == 2, track1_AR14, track2_AR14);
			fill14_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill14_2;
			fill14_2 = FILLRGN(C14 == -1, track1_AR14, track2_AR14);
			fill14_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill14_3;
			fill14_3 = FILLRGN(C14 == 1, track1_AR14, track2_AR14);
			fill14_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill14_4;
			fill14_4 = FILLRGN(C14 == -2, track1_AR14, track2_AR14);
			fill14_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR13;
			track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13;
			track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData fill13_1;
			fill13_1 = FILLRGN(C13 == 2, track1_AR13, track2_AR13);
			fill13_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill13_2;
			fill13_2 = FILLRGN(C13 == -1, track1_AR13, track2_AR13);
			fill13_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill13_3;
			fill13_3 = FILLRGN(C13 == 1, track1_AR13, track2_AR13);
			fill13_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill13_4;
			fill13_4 = FILLRGN(C13 == -2, track1_AR13, track2_AR13);
			fill13_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR12;
			track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12;
			track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData fill12_1;
			fill12_1 = FILLRGN(C12 == 2, track1_AR12, track2_AR12);
			fill12_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill12_2;
			fill12_2 = FILLRGN(C12 == -1, track1_AR12, track2_AR12);
			fill12_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill12_3;
			fill12_3 = FILLRGN(C12 == 1, track1_AR12, track2_AR12);
			fill12_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill12_4;
			fill12_4 = FILLRGN(C12 == -2, track1_AR12, track2_AR12);
			fill12_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR11;
			track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11;
			track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData fill11_1;
			fill11_1 = FILLRGN(C11 == 2, track1_AR11, track2_AR11);
			fill11_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill11_2;
			fill11_2 = FILLRGN(C11 == -1, track1_AR11, track2_AR11);
			fill11_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill11_3;
			fill11_3 = FILLRGN(C11 == 1, track1_AR11, track2_AR11);
			fill11_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill11_4;
			fill11_4 = FILLRGN(C11 == -2, track1_AR11, track2_AR11);
			fill11_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR10;
			track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10;
			track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData fill10_1;
			fill10_1 = FILLRGN(C10 == 2, track1_AR10, track2_AR10);
			fill10_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill10_2;
			fill10_2 = FILLRGN(C10 == -1, track1_AR10, track2_AR10);
			fill10_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill10_3;
			fill10_3 = FILLRGN(C10 == 1, track1_AR10, track2_AR10);
			fill10_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill10_4;
			fill10_4 = FILLRGN(C10 == -2, track1_AR10, track2_AR10);
			fill10_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR9;
			track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9;
			track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData fill9_1;
			fill9_1 = FILLRGN(C9 == 2, track1_AR9, track2_AR9);
			fill9_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill9_2;
			fill9_2 = FILLRGN(C9 == -1, track1_AR9, track2_AR9);
			fill9_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill9_3;
			fill9_3 = FILLRGN(C9 == 1, track1_AR9, track2_AR9);
			fill9_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill9_4;
			fill9_4 = FILLRGN(C9 == -2, track1_AR9, track2_AR9);
			fill9_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR8;
			track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8;
			track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData fill8_1;
			fill8_1 = FILLRGN(C8 == 2, track1_AR8, track2_AR8);
			fill8_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill8_2;
			fill8_2 = FILLRGN(C8 == -1, track1_AR8, track2_AR8);
			fill8_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill8_3;
			fill8_3 = FILLRGN(C8 == 1, track1_AR8, track2_AR8);
			fill8_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill8_4;
			fill8_4 = FILLRGN(C8 == -2, track1_AR8, track2_AR8);
			fill8_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR7;
			track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7;
			track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData fill7_1;
			fill7_1 = FILLRGN(C7 == 2, track1_AR7, track2_AR7);
			fill7_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill7_2;
			fill7_2 = FILLRGN(C7 == -1, track1_AR7, track2_AR7);
			fill7_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill7_3;
			fill7_3 = FILLRGN(C7 == 1, track1_AR7, track2_AR7);
			fill7_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill7_4;
			fill7_4 = FILLRGN(C7 == -2, track1_AR7, track2_AR7);
			fill7_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR6;
			track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6;
			track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData fill6_1;
			fill6_1 = FILLRGN(C6 == 2, track1_AR6, track2_AR6);
			fill6_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill6_2;
			fill6_2 = FILLRGN(C6 == -1, track1_AR6, track2_AR6);
			fill6_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill6_3;
			fill6_3 = FILLRGN(C6 == 1, track1_AR6, track2_AR6);
			fill6_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill6_4;
			fill6_4 = FILLRGN(C6 == -2, track1_AR6, track2_AR6);
			fill6_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR5;
			track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5;
			track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData fill5_1;
			fill5_1 = FILLRGN(C5 == 2, track1_AR5, track2_AR5);
			fill5_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill5_2;
			fill5_2 = FILLRGN(C5 == -1, track1_AR5, track2_AR5);
			fill5_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill5_3;
			fill5_3 = FILLRGN(C5 == 1, track1_AR5, track2_AR5);
			fill5_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill5_4;
			fill5_4 = FILLRGN(C5 == -2, track1_AR5, track2_AR5);
			fill5_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR4;
			track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4;
			track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData fill4_1;
			fill4_1 = FILLRGN(C4 == 2, track1_AR4, track2_AR4);
			fill4_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill4_2;
			fill4_2 = FILLRGN(C4 == -1, track1_AR4, track2_AR4);
			fill4_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill4_3;
			fill4_3 = FILLRGN(C4 == 1, track1_AR4, track2_AR4);
			fill4_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill4_4;
			fill4_4 = FILLRGN(C4 == -2, track1_AR4, track2_AR4);
			fill4_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR3;
			track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3;
			track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData fill3_1;
			fill3_1 = FILLRGN(C3 == 2, track1_AR3, track2_AR3);
			fill3_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill3_2;
			fill3_2 = FILLRGN(C3 == -1, track1_AR3, track2_AR3);
			fill3_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill3_3;
			fill3_3 = FILLRGN(C3 == 1, track1_AR3, track2_AR3);
			fill3_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill3_4;
			fill3_4 = FILLRGN(C3 == -2, track1_AR3, track2_AR3);
			fill3_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR2;
			track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2;
			track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData fill2_1;
			fill2_1 = FILLRGN(C2 == 2, track1_AR2, track2_AR2);
			fill2_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill2_2;
			fill2_2 = FILLRGN(C2 == -1, track1_AR2, track2_AR2);
			fill2_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill2_3;
			fill2_3 = FILLRGN(C2 == 1, track1_AR2, track2_AR2);
			fill2_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill2_4;
			fill2_4 = FILLRGN(C2 == -2, track1_AR2, track2_AR2);
			fill2_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR1;
			// Ribbon 1, the fastest filter, takes the lowest ribbon strip, between band20 (2) and
			// band21 (0). band21 is also the top edge of the Total strip.
			track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1;
			track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData fill1_1;
			fill1_1 = FILLRGN(C1 == 2, track1_AR1, track2_AR1);
			fill1_1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData fill1_2;
			fill1_2 = FILLRGN(C1 == -1, track1_AR1, track2_AR1);
			fill1_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData fill1_3;
			fill1_3 = FILLRGN(C1 == 1, track1_AR1, track2_AR1);
			fill1_3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData fill1_4;
			fill1_4 = FILLRGN(C1 == -2, track1_AR1, track2_AR1);
			fill1_4.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData track1_AR0;
			// The bottom strip swaps its two tracks on Total's direction instead of an A flag. A
			// bar where Total is at or above its previous value puts track1 on band21 (0) and
			// track2 on band22 (-2). A drop swaps them.
			track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0;
			track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			FormulaData BSL;
			// BSL is 1 when Total rose, -1 when it fell, and 0 when it is unchanged. Unlike the
			// track test above, an unchanged Total counts as neither direction here.
			BSL = IF(Total > REF(Total, 1), 1.0, IF(Total < REF(Total, 1), -1.0, 0.0));
			BSL.Name = "BSL";
			FormulaData fillse_1;
			// The first condition is true only on the bar where BSL becomes 1 after being anything
			// else. The second is true only where BSL becomes -1 after being anything else. Both
			// fills use the same row-0 tracks.
			fillse_1 = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
			fillse_1.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData fillse_2;
			// Same two turn conditions as fillse_1, passed in the opposite order, with a different
			// brush. This makes it the counterpart of fillse_1 for the other direction of Total.
			fillse_2 = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
			fillse_2.SetAttrs("ExtendLR,Brush#FF800000");
			// All 42 track lines, two per ribbon plus the two on row 0, have their text turned
			// off. Each call takes one line, so a new ribbon needs its two lines added here too.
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
			// The order in the array is top to bottom: ribbon 20 down to ribbon 1, then the Total
			// strip. Each ribbon is listed as two tracks followed by its four fills, in the order
			// they were built. A new output series is not returned unless it is added to this
			// array.
			return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, fill20_1, fill20_2, fill20_3, fill20_4, track1_AR19, track2_AR19, fill19_1, fill19_2, fill19_3, fill19_4, track1_AR18, track2_AR18, fill18_1, fill18_2, fill18_3, fill18_4, track1_AR17, track2_AR17, fill17_1, fill17_2, fill17_3, fill17_4, track1_AR16, track2_AR16, fill16_1, fill16_2, fill16_3, fill16_4, track1_AR15, track2_AR15, fill15_1, fill15_2, fill15_3, fill15_4, track1_AR14, track2_AR14, fill14_1, fill14_2, fill14_3, fill14_4, track1_AR13, track2_AR13, fill13_1, fill13_2, fill13_3, fill13_4, track1_AR12, track2_AR12, fill12_1, fill12_2, fill12_3, fill12_4, track1_AR11, track2_AR11, fill11_1, fill11_2, fill11_3, fill11_4, track1_AR10, track2_AR10, fill10_1, fill10_2, fill10_3, fill10_4, track1_AR9, track2_AR9, fill9_1, fill9_2, fill9_3, fill9_4, track1_AR8, track2_AR8, fill8_1, fill8_2, fill8_3, fill8_4, track1_AR7, track2_AR7, fill7_1, fill7_2, fill7_3, fill7_4, track1_AR6, track2_AR6, fill6_1, fill6_2, fill6_3, fill6_4, track1_AR5, track2_AR5, fill5_1, fill5_2, fill5_3, fill5_4, track1_AR4, track2_AR4, fill4_1, fill4_2, fill4_3, fill4_4, track1_AR3, track2_AR3, fill3_1, fill3_2, fill3_3, fill3_4, track1_AR2, track2_AR2, fill2_1, fill2_2, fill2_3, fill2_4, track1_AR1, track2_AR1, fill1_1, fill1_2, fill1_3, fill1_4, track1_AR0, track2_AR0, fillse_1, fillse_2 }, "");
		}

		/// <summary>
		/// Fixed short name for the formula. It does not reflect the parameter values.
		/// </summary>
		public override string LongName
		{
			// Returns the same constant on every call, with no state read.
			get
			{
				return "Binary";
			}
		}

		public override string Description
		{
			// Returns a constant with no state read, like LongName.
			get
			{
				return "";
			}
		}
	}
}
