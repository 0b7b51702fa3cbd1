/*
 * Draws a stacked ribbon chart from twenty moving averages of the typical price (high plus low
 * plus close, divided by three). Each average uses a period that grows from BL in steps of INC and
 * is shifted back one bar. Run builds everything as chained series expressions in one pass: first
 * the close's relative distance from each shifted average, then a per-average flag for whether
 * that distance rose or held since the prior bar. It also builds a four-way code that folds in
 * whether the first distance is at least the twentieth, and a count of rising distances. Fixed
 * bands from 42 down to -2 in steps of 2 give each average a two-unit strip, with the longest
 * period on top and a bottom strip driven by the count; the strips are returned in one package as
 * paired lines and colored fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// This is the indicator class registered under the "LANDERA" category. It has no state beyond
  /// the two parameters.
  /// </summary>
  [UserCategory("HK")]
  public class HK_Norm_PL_Dot_Madrid_Binary : FormulaBase
    {
	        
		/// <summary>
		/// Base period of the first average. Every further average adds a multiple of INC, so BL
		/// and INC together set all twenty periods.
		/// </summary>
		public double BL;
		/// <summary>
		/// Step between successive average periods. The k-th average (k from 1 to 20) uses period
		/// BL + (k - 1) * INC, so BL 3 and INC 3 give 3, 6, 9 and so on up to 60.
		/// </summary>
		public double INC;
		/// <summary>
		/// Registers the two tunable inputs with the base class, one for the base period and one
		/// for the step; Run reads them through the BL and INC fields.
		/// </summary>
		public HK_Norm_PL_Dot_Madrid_Binary()
        {
			base.AddParam("BL", "3", "2", "100", "", FormulaParamType.Normal);
			base.AddParam("Inc", "3", "2", "100", "", FormulaParamType.Normal);
        }
        
        /// <summary>
        /// Builds the whole chart as series expressions over the provider's bars and returns the
        /// drawable ones. The steps depend on each other in order: averages, then distances, then
        /// the A flags and C codes, then the band levels, and finally the tracks and fills that
        /// consume all of them.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
			// Stored on the base class before any price series (H, L, C, CLOSE) is referenced
			// below.
			DataProvider = DP;
			// The typical price is averaged over BL bars, then REF shifts the result one bar back.
			// Each bar is therefore measured against the average as it stood at the previous bar,
			// not one that already includes the bar's own prices.
			FormulaData PLD1 = REF(MA((H + L + C) / 3, BL), 1);
			PLD1.Name = "PLD1";
			// Each following average lengthens the window by INC; with BL 10 and INC 2 this one
			// spans 12 bars and PLD20 spans 10 + 19 * 2 = 48.
			FormulaData PLD2 = REF(MA((H + L + C) / 3, BL + 1 * INC), 1);
			PLD2.Name = "PLD2";
			FormulaData PLD3 = REF(MA((H + L + C) / 3, BL + 2 * INC), 1);
			PLD3.Name = "PLD3";
			FormulaData PLD4 = REF(MA((H + L + C) / 3, BL + 3 * INC), 1);
			PLD4.Name = "PLD4";
			FormulaData PLD5 = REF(MA((H + L + C) / 3, BL + 4 * INC), 1);
			PLD5.Name = "PLD5";
			FormulaData PLD6 = REF(MA((H + L + C) / 3, BL + 5 * INC), 1);
			PLD6.Name = "PLD6";
			FormulaData PLD7 = REF(MA((H + L + C) / 3, BL + 6 * INC), 1);
			PLD7.Name = "PLD7";
			FormulaData PLD8 = REF(MA((H + L + C) / 3, BL + 7 * INC), 1);
			PLD8.Name = "PLD8";
			FormulaData PLD9 = REF(MA((H + L + C) / 3, BL + 8 * INC), 1);
			PLD9.Name = "PLD9";
			FormulaData PLD10 = REF(MA((H + L + C) / 3, BL + 9 * INC), 1);
			PLD10.Name = "PLD10";
			FormulaData PLD11 = REF(MA((H + L + C) / 3, BL + 10 * INC), 1);
			PLD11.Name = "PLD11";
			FormulaData PLD12 = REF(MA((H + L + C) / 3, BL + 11 * INC), 1);
			PLD12.Name = "PLD12";
			FormulaData PLD13 = REF(MA((H + L + C) / 3, BL + 12 * INC), 1);
			PLD13.Name = "PLD13";
			FormulaData PLD14 = REF(MA((H + L + C) / 3, BL + 13 * INC), 1);
			PLD14.Name = "PLD14";
			FormulaData PLD15 = REF(MA((H + L + C) / 3, BL + 14 * INC), 1);
			PLD15.Name = "PLD15";
			FormulaData PLD16 = REF(MA((H + L + C) / 3, BL + 15 * INC), 1);
			PLD16.Name = "PLD16";
			FormulaData PLD17 = REF(MA((H + L + C) / 3, BL + 16 * INC), 1);
			PLD17.Name = "PLD17";
			FormulaData PLD18 = REF(MA((H + L + C) / 3, BL + 17 * INC), 1);
			PLD18.Name = "PLD18";
			FormulaData PLD19 = REF(MA((H + L + C) / 3, BL + 18 * INC), 1);
			PLD19.Name = "PLD19";
			FormulaData PLD20 = REF(MA((H + L + C) / 3, BL + 19 * INC), 1);
			PLD20.Name = "PLD20";

			// Relative distance of the close from the shifted average: a close of 105 against an
			// average of 100 gives 0.05, and a close of 95 gives -0.05. Dividing by the average
			// puts all twenty distances on one scale regardless of price level.
			FormulaData NPLD1 = (CLOSE-PLD1)/PLD1;
			NPLD1.Name = "NPLD1";
			FormulaData NPLD2 = (CLOSE-PLD2)/PLD2;
			NPLD2.Name = "NPLD2";
			FormulaData NPLD3 = (CLOSE-PLD3)/PLD3;
			NPLD3.Name = "NPLD3";
			FormulaData NPLD4 = (CLOSE-PLD4)/PLD4;
			NPLD4.Name = "NPLD4";
			FormulaData NPLD5 = (CLOSE-PLD5)/PLD5;
			NPLD5.Name = "NPLD5";
			FormulaData NPLD6 = (CLOSE-PLD6)/PLD6;
			NPLD6.Name = "NPLD6";
			FormulaData NPLD7 = (CLOSE-PLD7)/PLD7;
			NPLD7.Name = "NPLD7";
			FormulaData NPLD8 = (CLOSE-PLD8)/PLD8;
			NPLD8.Name = "NPLD8";
			FormulaData NPLD9 = (CLOSE-PLD9)/PLD9;
			NPLD9.Name = "NPLD9";
			FormulaData NPLD10 = (CLOSE-PLD10)/PLD10;
			NPLD10.Name = "NPLD10";
			FormulaData NPLD11 = (CLOSE-PLD11)/PLD11;
			NPLD11.Name = "NPLD11";
			FormulaData NPLD12 = (CLOSE-PLD12)/PLD12;
			NPLD12.Name = "NPLD12";
			FormulaData NPLD13 = (CLOSE-PLD13)/PLD13;
			NPLD13.Name = "NPLD13";
			FormulaData NPLD14 = (CLOSE-PLD14)/PLD14;
			NPLD14.Name = "NPLD14";
			FormulaData NPLD15 = (CLOSE-PLD15)/PLD15;
			NPLD15.Name = "NPLD15";
			FormulaData NPLD16 = (CLOSE-PLD16)/PLD16;
			NPLD16.Name = "NPLD16";
			FormulaData NPLD17 = (CLOSE-PLD17)/PLD17;
			NPLD17.Name = "NPLD17";
			FormulaData NPLD18 = (CLOSE-PLD18)/PLD18;
			NPLD18.Name = "NPLD18";
			FormulaData NPLD19 = (CLOSE-PLD19)/PLD19;
			NPLD19.Name = "NPLD19";
			// NPLD20, the distance from the longest average, is the reference that every C code
			// below compares NPLD1 against.
			FormulaData NPLD20 = (CLOSE-PLD20)/PLD20;
			NPLD20.Name = "NPLD20";

			// 1 when this distance rose or stayed equal since the prior bar, otherwise 0; because
			// the test is >=, an unchanged distance counts as rising. These flags feed Total and
			// decide which band edge each track takes.
			FormulaData A1 = IF(NPLD1 >= REF(NPLD1,1),1,0);
			A1.Name = "A1";
			// Four exclusive cases, tested in order: rising with NPLD1 >= NPLD20 gives 2, rising
			// with NPLD1 < NPLD20 gives 1, falling with NPLD1 >= NPLD20 gives -1, and falling with
			// NPLD1 < NPLD20 gives -2. The value 0 is left for bars where none of these
			// comparisons holds. For a positive close and positive averages, NPLD1 >= NPLD20
			// reduces to PLD1 <= PLD20, since (C - P) / P = C / P - 1. Example: NPLD1 moving from
			// 0.01 to 0.02 with NPLD20 at 0.03 yields 1.
			FormulaData C1 = IF(NPLD1 >= REF(NPLD1,1) & NPLD1 >= NPLD20,2,IF(NPLD1 >= REF(NPLD1,1) & NPLD1 < NPLD20,1,IF(NPLD1 < REF(NPLD1,1) & NPLD1 >= NPLD20,-1,IF(NPLD1 < REF(NPLD1,1) & NPLD1 < NPLD20,-2,0))));
			C1.Name = "C1";

			FormulaData A2 = IF(NPLD2 >= REF(NPLD2,1),1,0);
			A2.Name = "A2";
			// From here on only the rising-or-falling test uses the row's own distance. The second
			// test always compares NPLD1 with NPLD20, so every row shares one regime split and
			// differs only in its own direction.
			FormulaData C2 = IF(NPLD2 >= REF(NPLD2,1) & NPLD1 >= NPLD20,2,IF(NPLD2 >= REF(NPLD2,1) & NPLD1 < NPLD20,1,IF(NPLD2 < REF(NPLD2,1) & NPLD1 >= NPLD20,-1,IF(NPLD2 < REF(NPLD2,1) & NPLD1 < NPLD20,-2,0))));
			C2.Name = "C2";

			FormulaData A3 = IF(NPLD3 >= REF(NPLD3,1),1,0);
			A3.Name = "A3";
			FormulaData C3 = IF(NPLD3 >= REF(NPLD3,1) & NPLD1 >= NPLD20,2,IF(NPLD3 >= REF(NPLD3,1) & NPLD1 < NPLD20,1,IF(NPLD3 < REF(NPLD3,1) & NPLD1 >= NPLD20,-1,IF(NPLD3 < REF(NPLD3,1) & NPLD1 < NPLD20,-2,0))));
			C3.Name = "C3";

			FormulaData A4 = IF(NPLD4 >= REF(NPLD4,1),1,0);
			A4.Name = "A4";
			FormulaData C4 = IF(NPLD4 >= REF(NPLD4,1) & NPLD1 >= NPLD20,2,IF(NPLD4 >= REF(NPLD4,1) & NPLD1 < NPLD20,1,IF(NPLD4 < REF(NPLD4,1) & NPLD1 >= NPLD20,-1,IF(NPLD4 < REF(NPLD4,1) & NPLD1 < NPLD20,-2,0))));
			C4.Name = "C4";

			FormulaData A5 = IF(NPLD5 >= REF(NPLD5,1),1,0);
			A5.Name = "A5";
			FormulaData C5 = IF(NPLD5 >= REF(NPLD5,1) & NPLD1 >= NPLD20,2,IF(NPLD5 >= REF(NPLD5,1) & NPLD1 < NPLD20,1,IF(NPLD5 < REF(NPLD5,1) & NPLD1 >= NPLD20,-1,IF(NPLD5 < REF(NPLD5,1) & NPLD1 < NPLD20,-2,0))));
			C5.Name = "C5";

			FormulaData A6 = IF(NPLD6 >= REF(NPLD6,1),1,0);
			A6.Name = "A6";
			FormulaData C6 = IF(NPLD6 >= REF(NPLD6,1) & NPLD1 >= NPLD20,2,IF(NPLD6 >= REF(NPLD6,1) & NPLD1 < NPLD20,1,IF(NPLD6 < REF(NPLD6,1) & NPLD1 >= NPLD20,-1,IF(NPLD6 < REF(NPLD6,1) & NPLD1 < NPLD20,-2,0))));
			C6.Name = "C6";

			FormulaData A7 = IF(NPLD7 >= REF(NPLD7,1),1,0);
			A7.Name = "A7";
			FormulaData C7 = IF(NPLD7 >= REF(NPLD7,1) & NPLD1 >= NPLD20,2,IF(NPLD7 >= REF(NPLD7,1) & NPLD1 < NPLD20,1,IF(NPLD7 < REF(NPLD7,1) & NPLD1 >= NPLD20,-1,IF(NPLD7 < REF(NPLD7,1) & NPLD1 < NPLD20,-2,0))));
			C7.Name = "C7";

			FormulaData A8 = IF(NPLD8 >= REF(NPLD8,1),1,0);
			A8.Name = "A8";
			FormulaData C8 = IF(NPLD8 >= REF(NPLD8,1) & NPLD1 >= NPLD20,2,IF(NPLD8 >= REF(NPLD8,1) & NPLD1 < NPLD20,1,IF(NPLD8 < REF(NPLD8,1) & NPLD1 >= NPLD20,-1,IF(NPLD8 < REF(NPLD8,1) & NPLD1 < NPLD20,-2,0))));
			C8.Name = "C8";

			FormulaData A9 = IF(NPLD9 >= REF(NPLD9,1),1,0);
			A9.Name = "A9";
			FormulaData C9 = IF(NPLD9 >= REF(NPLD9,1) & NPLD1 >= NPLD20,2,IF(NPLD9 >= REF(NPLD9,1) & NPLD1 < NPLD20,1,IF(NPLD9 < REF(NPLD9,1) & NPLD1 >= NPLD20,-1,IF(NPLD9 < REF(NPLD9,1) & NPLD1 < NPLD20,-2,0))));
			C9.Name = "C9";

			FormulaData A10 = IF(NPLD10 >= REF(NPLD10,1),1,0);
			A10.Name = "A10";
			FormulaData C10 = IF(NPLD10 >= REF(NPLD10,1) & NPLD1 >= NPLD20,2,IF(NPLD10 >= REF(NPLD10,1) & NPLD1 < NPLD20,1,IF(NPLD10 < REF(NPLD10,1) & NPLD1 >= NPLD20,-1,IF(NPLD10 < REF(NPLD10,1) & NPLD1 < NPLD20,-2,0))));
			C10.Name = "C10";

			FormulaData A11 = IF(NPLD11 >= REF(NPLD11,1),1,0);
			A11.Name = "A11";
			FormulaData C11 = IF(NPLD11 >= REF(NPLD11,1) & NPLD1 >= NPLD20,2,IF(NPLD11 >= REF(NPLD11,1) & NPLD1 < NPLD20,1,IF(NPLD11 < REF(NPLD11,1) & NPLD1 >= NPLD20,-1,IF(NPLD11 < REF(NPLD11,1) & NPLD1 < NPLD20,-2,0))));
			C11.Name = "C11";

			FormulaData A12 = IF(NPLD12 >= REF(NPLD12,1),1,0);
			A12.Name = "A12";
			FormulaData C12 = IF(NPLD12 >= REF(NPLD12,1) & NPLD1 >= NPLD20,2,IF(NPLD12 >= REF(NPLD12,1) & NPLD1 < NPLD20,1,IF(NPLD12 < REF(NPLD12,1) & NPLD1 >= NPLD20,-1,IF(NPLD12 < REF(NPLD12,1) & NPLD1 < NPLD20,-2,0))));
			C12.Name = "C12";

			FormulaData A13 = IF(NPLD13 >= REF(NPLD13,1),1,0);
			A13.Name = "A13";
			FormulaData C13 = IF(NPLD13 >= REF(NPLD13,1) & NPLD1 >= NPLD20,2,IF(NPLD13 >= REF(NPLD13,1) & NPLD1 < NPLD20,1,IF(NPLD13 < REF(NPLD13,1) & NPLD1 >= NPLD20,-1,IF(NPLD13 < REF(NPLD13,1) & NPLD1 < NPLD20,-2,0))));
			C13.Name = "C13";

			FormulaData A14 = IF(NPLD14 >= REF(NPLD14,1),1,0);
			A14.Name = "A14";
			FormulaData C14 = IF(NPLD14 >= REF(NPLD14,1) & NPLD1 >= NPLD20,2,IF(NPLD14 >= REF(NPLD14,1) & NPLD1 < NPLD20,1,IF(NPLD14 < REF(NPLD14,1) & NPLD1 >= NPLD20,-1,IF(NPLD14 < REF(NPLD14,1) & NPLD1 < NPLD20,-2,0))));
			C14.Name = "C14";

			FormulaData A15 = IF(NPLD15 >= REF(NPLD15,1),1,0);
			A15.Name = "A15";
			FormulaData C15 = IF(NPLD15 >= REF(NPLD15,1) & NPLD1 >= NPLD20,2,IF(NPLD15 >= REF(NPLD15,1) & NPLD1 < NPLD20,1,IF(NPLD15 < REF(NPLD15,1) & NPLD1 >= NPLD20,-1,IF(NPLD15 < REF(NPLD15,1) & NPLD1 < NPLD20,-2,0))));
			C15.Name = "C15";

			FormulaData A16 = IF(NPLD16 >= REF(NPLD16,1),1,0);
			A16.Name = "A16";
			FormulaData C16 = IF(NPLD16 >= REF(NPLD16,1) & NPLD1 >= NPLD20,2,IF(NPLD16 >= REF(NPLD16,1) & NPLD1 < NPLD20,1,IF(NPLD16 < REF(NPLD16,1) & NPLD1 >= NPLD20,-1,IF(NPLD16 < REF(NPLD16,1) & NPLD1 < NPLD20,-2,0))));
			C16.Name = "C16";

			FormulaData A17 = IF(NPLD17 >= REF(NPLD17,1),1,0);
			A17.Name = "A17";
			FormulaData C17 = IF(NPLD17 >= REF(NPLD17,1) & NPLD1 >= NPLD20,2,IF(NPLD17 >= REF(NPLD17,1) & NPLD1 < NPLD20,1,IF(NPLD17 < REF(NPLD17,1) & NPLD1 >= NPLD20,-1,IF(NPLD17 < REF(NPLD17,1) & NPLD1 < NPLD20,-2,0))));
			C17.Name = "C17";

			FormulaData A18 = IF(NPLD18 >= REF(NPLD18,1),1,0);
			A18.Name = "A18";
			FormulaData C18 = IF(NPLD18 >= REF(NPLD18,1) & NPLD1 >= NPLD20,2,IF(NPLD18 >= REF(NPLD18,1) & NPLD1 < NPLD20,1,IF(NPLD18 < REF(NPLD18,1) & NPLD1 >= NPLD20,-1,IF(NPLD18 < REF(NPLD18,1) & NPLD1 < NPLD20,-2,0))));
			C18.Name = "C18";

			FormulaData A19 = IF(NPLD19 >= REF(NPLD19,1),1,0);
			A19.Name = "A19";
			FormulaData C19 = IF(NPLD19 >= REF(NPLD19,1) & NPLD1 >= NPLD20,2,IF(NPLD19 >= REF(NPLD19,1) & NPLD1 < NPLD20,1,IF(NPLD19 < REF(NPLD19,1) & NPLD1 >= NPLD20,-1,IF(NPLD19 < REF(NPLD19,1) & NPLD1 < NPLD20,-2,0))));
			C19.Name = "C19";

			// This flag decides the edge order of the top strip, since row 20 is drawn highest.
			FormulaData A20 = IF(NPLD20 >= REF(NPLD20,1),1,0);
			A20.Name = "A20";
			// For the last row, the regime test compares NPLD1 with this row's own distance,
			// NPLD20.
			FormulaData C20 = IF(NPLD20 >= REF(NPLD20,1) & NPLD1 >= NPLD20,2,IF(NPLD20 >= REF(NPLD20,1) & NPLD1 < NPLD20,1,IF(NPLD20 < REF(NPLD20,1) & NPLD1 >= NPLD20,-1,IF(NPLD20 < REF(NPLD20,1) & NPLD1 < NPLD20,-2,0))));
			C20.Name = "C20";

			// Number of distances that rose or held on this bar, so it lies between 0 and 20; for
			// example, 13 rising rows and 7 falling ones give 13.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Fixed layout constants: the vertical scale runs from lowest 0 to highest 42 and is
			// split into width 21 strips.
			FormulaData width = 21;width.Name = "width";
			FormulaData lowest = 0;lowest.Name = "lowest";
			FormulaData highest = 42;highest.Name = "highest";
			// (42 - 0) / 21 = 2, which is the height of every strip.
			FormulaData BandWidth = (highest-lowest)/width;BandWidth.Name = "BandWidth";
			// Each band sits one BandWidth below the previous one, so band k equals 42 - 2k: band1
			// is 40, band10 is 22 and band20 is 2.
			FormulaData band1 = highest-BandWidth;band1.Name = "band1";
			FormulaData band2 = band1-BandWidth;band2.Name = "band2";
			FormulaData band3 = band2-BandWidth;band3.Name = "band3";
			FormulaData band4 = band3-BandWidth;band4.Name = "band4";
			FormulaData band5 = band4-BandWidth;band5.Name = "band5";
			FormulaData band6 = band5-BandWidth;band6.Name = "band6";
			FormulaData band7 = band6-BandWidth;band7.Name = "band7";
			FormulaData band8 = band7-BandWidth;band8.Name = "band8";
			FormulaData band9 = band8-BandWidth;band9.Name = "band9";
			FormulaData band10 = band9-BandWidth;band10.Name = "band10";
			FormulaData band11 = band10-BandWidth;band11.Name = "band11";
			FormulaData band12 = band11-BandWidth;band12.Name = "band12";
			FormulaData band13 = band12-BandWidth;band13.Name = "band13";
			FormulaData band14 = band13-BandWidth;band14.Name = "band14";
			FormulaData band15 = band14-BandWidth;band15.Name = "band15";
			FormulaData band16 = band15-BandWidth;band16.Name = "band16";
			FormulaData band17 = band16-BandWidth;band17.Name = "band17";
			FormulaData band18 = band17-BandWidth;band18.Name = "band18";
			FormulaData band19 = band18-BandWidth;band19.Name = "band19";
			FormulaData band20 = band19-BandWidth;band20.Name = "band20";
			// band21 works out to 0, the lowest value, and band22 to -2, one strip below the
			// scale, which holds the Total row.
			FormulaData band21 = band20-BandWidth;band21.Name = "band21";
			FormulaData band22 = band21-BandWidth;band22.Name = "band22";

			// The row for the twentieth (longest) distance sits in the top strip, between band1
			// (40) and band2 (38). In general row k lies between band(21 - k) and band(22 - k),
			// which is 2k - 2 to 2k. When A20 is 1, track1 takes the upper edge and track2 the
			// lower; when it is 0 they swap.
			FormulaData track1_AR20 = IF(A20 == 1,band1,band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			// Always takes the edge opposite to track1. On each bar the two tracks cover the same
			// strip, and only their order changes with the direction flag.
			FormulaData track2_AR20 = IF(A20 == 1,band2,band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Four fills cover the same strip, one for each C20 value (2, -1, 1, -2), each with
			// its own brush and the ExtendLR attribute. C20 holds a single value per bar, so at
			// most one fill applies on any bar, and a bar where C20 is 0 leaves the strip
			// unfilled.
			FormulaData S_RE_P20 = FILLRGN(C20 == 2,track1_AR20,track2_AR20);
			S_RE_P20.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N20 = FILLRGN(C20 == -1,track1_AR20,track2_AR20);
			S_RE_N20.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P20 = FILLRGN(C20 == 1,track1_AR20,track2_AR20);
			S_RI_P20.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N20 = FILLRGN(C20 == -2,track1_AR20,track2_AR20);
			S_RI_N20.SetAttrs("ExtendLR,Brush#50FF0000");

			// Same pattern one strip lower: the nineteenth distance uses band2 (38) and band3
			// (36).
			FormulaData track1_AR19 = IF(A19 == 1,band2,band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1,band3,band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P19 = FILLRGN(C19 == 2,track1_AR19,track2_AR19);
			S_RE_P19.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N19 = FILLRGN(C19 == -1,track1_AR19,track2_AR19);
			S_RE_N19.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P19 = FILLRGN(C19 == 1,track1_AR19,track2_AR19);
			S_RI_P19.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N19 = FILLRGN(C19 == -2,track1_AR19,track2_AR19);
			S_RI_N19.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR18 = IF(A18 == 1,band3,band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1,band4,band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P18 = FILLRGN(C18 == 2,track1_AR18,track2_AR18);
			S_RE_P18.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N18 = FILLRGN(C18 == -1,track1_AR18,track2_AR18);
			S_RE_N18.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P18 = FILLRGN(C18 == 1,track1_AR18,track2_AR18);
			S_RI_P18.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N18 = FILLRGN(C18 == -2,track1_AR18,track2_AR18);
			S_RI_N18.SetAttrs("ExtendLR,Brush#50FF0000");

			// Seventeenth row: band4 (34) and band5 (32).
			FormulaData track1_AR17 = IF(A17 == 1,band4,band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1,band5,band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P17 = FILLRGN(C17 == 2,track1_AR17,track2_AR17);
			S_RE_P17.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N17 = FILLRGN(C17 == -1,track1_AR17,track2_AR17);
			S_RE_N17.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P17 = FILLRGN(C17 == 1,track1_AR17,track2_AR17);
			S_RI_P17.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N17 = FILLRGN(C17 == -2,track1_AR17,track2_AR17);
			S_RI_N17.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR16 = IF(A16 == 1,band5,band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1,band6,band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P16 = FILLRGN(C16 == 2,track1_AR16,track2_AR16);
			S_RE_P16.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N16 = FILLRGN(C16 == -1,track1_AR16,track2_AR16);
			S_RE_N16.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P16 = FILLRGN(C16 == 1,track1_AR16,track2_AR16);
			S_RI_P16.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N16 = FILLRGN(C16 == -2,track1_AR16,track2_AR16);
			S_RI_N16.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR15 = IF(A15 == 1,band6,band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1,band7,band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P15 = FILLRGN(C15 == 2,track1_AR15,track2_AR15);
			S_RE_P15.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N15 = FILLRGN(C15 == -1,track1_AR15,track2_AR15);
			S_RE_N15.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P15 = FILLRGN(C15 == 1,track1_AR15,track2_AR15);
			S_RI_P15.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N15 = FILLRGN(C15 == -2,track1_AR15,track2_AR15);
			S_RI_N15.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR14 = IF(A14 == 1,band7,band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1,band8,band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P14 = FILLRGN(C14 == 2,track1_AR14,track2_AR14);
			S_RE_P14.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N14 = FILLRGN(C14 == -1,track1_AR14,track2_AR14);
			S_RE_N14.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P14 = FILLRGN(C14 == 1,track1_AR14,track2_AR14);
			S_RI_P14.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N14 = FILLRGN(C14 == -2,track1_AR14,track2_AR14);
			S_RI_N14.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR13 = IF(A13 == 1,band8,band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1,band9,band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P13 = FILLRGN(C13 == 2,track1_AR13,track2_AR13);
			S_RE_P13.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N13 = FILLRGN(C13 == -1,track1_AR13,track2_AR13);
			S_RE_N13.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P13 = FILLRGN(C13 == 1,track1_AR13,track2_AR13);
			S_RI_P13.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N13 = FILLRGN(C13 == -2,track1_AR13,track2_AR13);
			S_RI_N13.SetAttrs("ExtendLR,Brush#50FF0000");

			// Twelfth row: band9 (24) and band10 (22), matching 2k - 2 to 2k for k = 12.
			FormulaData track1_AR12 = IF(A12 == 1,band9,band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1,band10,band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P12 = FILLRGN(C12 == 2,track1_AR12,track2_AR12);
			S_RE_P12.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N12 = FILLRGN(C12 == -1,track1_AR12,track2_AR12);
			S_RE_N12.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P12 = FILLRGN(C12 == 1,track1_AR12,track2_AR12);
			S_RI_P12.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N12 = FILLRGN(C12 == -2,track1_AR12,track2_AR12);
			S_RI_N12.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR11 = IF(A11 == 1,band10,band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1,band11,band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P11 = FILLRGN(C11 == 2,track1_AR11,track2_AR11);
			S_RE_P11.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N11 = FILLRGN(C11 == -1,track1_AR11,track2_AR11);
			S_RE_N11.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P11 = FILLRGN(C11 == 1,track1_AR11,track2_AR11);
			S_RI_P11.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N11 = FILLRGN(C11 == -2,track1_AR11,track2_AR11);
			S_RI_N11.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR10 = IF(A10 == 1,band11,band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1,band12,band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P10 = FILLRGN(C10 == 2,track1_AR10,track2_AR10);
			S_RE_P10.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N10 = FILLRGN(C10 == -1,track1_AR10,track2_AR10);
			S_RE_N10.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P10 = FILLRGN(C10 == 1,track1_AR10,track2_AR10);
			S_RI_P10.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N10 = FILLRGN(C10 == -2,track1_AR10,track2_AR10);
			S_RI_N10.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR9 = IF(A9 == 1,band12,band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1,band13,band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P9 = FILLRGN(C9 == 2,track1_AR9,track2_AR9);
			S_RE_P9.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N9 = FILLRGN(C9 == -1,track1_AR9,track2_AR9);
			S_RE_N9.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P9 = FILLRGN(C9 == 1,track1_AR9,track2_AR9);
			S_RI_P9.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N9 = FILLRGN(C9 == -2,track1_AR9,track2_AR9);
			S_RI_N9.SetAttrs("ExtendLR,Brush#50FF0000");

			// Eighth row: band13 (16) and band14 (14).
			FormulaData track1_AR8 = IF(A8 == 1,band13,band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1,band14,band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P8 = FILLRGN(C8 == 2,track1_AR8,track2_AR8);
			S_RE_P8.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N8 = FILLRGN(C8 == -1,track1_AR8,track2_AR8);
			S_RE_N8.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P8 = FILLRGN(C8 == 1,track1_AR8,track2_AR8);
			S_RI_P8.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N8 = FILLRGN(C8 == -2,track1_AR8,track2_AR8);
			S_RI_N8.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR7 = IF(A7 == 1,band14,band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1,band15,band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P7 = FILLRGN(C7 == 2,track1_AR7,track2_AR7);
			S_RE_P7.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N7 = FILLRGN(C7 == -1,track1_AR7,track2_AR7);
			S_RE_N7.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P7 = FILLRGN(C7 == 1,track1_AR7,track2_AR7);
			S_RI_P7.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N7 = FILLRGN(C7 == -2,track1_AR7,track2_AR7);
			S_RI_N7.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR6 = IF(A6 == 1,band15,band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1,band16,band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P6 = FILLRGN(C6 == 2,track1_AR6,track2_AR6);
			S_RE_P6.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N6 = FILLRGN(C6 == -1,track1_AR6,track2_AR6);
			S_RE_N6.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P6 = FILLRGN(C6 == 1,track1_AR6,track2_AR6);
			S_RI_P6.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N6 = FILLRGN(C6 == -2,track1_AR6,track2_AR6);
			S_RI_N6.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR5 = IF(A5 == 1,band16,band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1,band17,band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P5 = FILLRGN(C5 == 2,track1_AR5,track2_AR5);
			S_RE_P5.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N5 = FILLRGN(C5 == -1,track1_AR5,track2_AR5);
			S_RE_N5.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P5 = FILLRGN(C5 == 1,track1_AR5,track2_AR5);
			S_RI_P5.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N5 = FILLRGN(C5 == -2,track1_AR5,track2_AR5);
			S_RI_N5.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR4 = IF(A4 == 1,band17,band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1,band18,band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P4 = FILLRGN(C4 == 2,track1_AR4,track2_AR4);
			S_RE_P4.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N4 = FILLRGN(C4 == -1,track1_AR4,track2_AR4);
			S_RE_N4.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P4 = FILLRGN(C4 == 1,track1_AR4,track2_AR4);
			S_RI_P4.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N4 = FILLRGN(C4 == -2,track1_AR4,track2_AR4);
			S_RI_N4.SetAttrs("ExtendLR,Brush#50FF0000");

			// Third row: band18 (6) and band19 (4).
			FormulaData track1_AR3 = IF(A3 == 1,band18,band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1,band19,band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P3 = FILLRGN(C3 == 2,track1_AR3,track2_AR3);
			S_RE_P3.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N3 = FILLRGN(C3 == -1,track1_AR3,track2_AR3);
			S_RE_N3.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P3 = FILLRGN(C3 == 1,track1_AR3,track2_AR3);
			S_RI_P3.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N3 = FILLRGN(C3 == -2,track1_AR3,track2_AR3);
			S_RI_N3.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData track1_AR2 = IF(A2 == 1,band19,band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1,band20,band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P2 = FILLRGN(C2 == 2,track1_AR2,track2_AR2);
			S_RE_P2.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N2 = FILLRGN(C2 == -1,track1_AR2,track2_AR2);
			S_RE_N2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P2 = FILLRGN(C2 == 1,track1_AR2,track2_AR2);
			S_RI_P2.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N2 = FILLRGN(C2 == -2,track1_AR2,track2_AR2);
			S_RI_N2.SetAttrs("ExtendLR,Brush#50FF0000");

			// The first row, for the shortest average, takes the lowest strip of the scale,
			// between band20 (2) and band21 (0).
			FormulaData track1_AR1 = IF(A1 == 1,band20,band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1,band21,band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData S_RE_P1 = FILLRGN(C1 == 2,track1_AR1,track2_AR1);
			S_RE_P1.SetAttrs("ExtendLR,Brush#757FFF00");
			FormulaData S_RE_N1 = FILLRGN(C1 == -1,track1_AR1,track2_AR1);
			S_RE_N1.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData S_RI_P1 = FILLRGN(C1 == 1,track1_AR1,track2_AR1);
			S_RI_P1.SetAttrs("ExtendLR,Brush#FF008000");
			FormulaData S_RI_N1 = FILLRGN(C1 == -2,track1_AR1,track2_AR1);
			S_RI_N1.SetAttrs("ExtendLR,Brush#50FF0000");

			// Summary row below the scale, between band21 (0) and band22 (-2). Its track order
			// follows whether Total rose or held since the prior bar, using the same >= rule as
			// the A flags.
			FormulaData track1_AR0 = IF(Total >= REF(Total,1),band21,band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total,1),band22,band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// Direction of Total as a three-way sign: 1 when it rose, -1 when it fell and 0 when
			// it is unchanged. Unlike the track order above, an unchanged Total gets its own value
			// here. Example: Total going from 11 to 14 gives 1, and from 14 to 14 gives 0.
			FormulaData BSL = IF(Total > REF(Total,1),1,IF(Total < REF(Total,1),-1,0));
			BSL.Name = "BSL";
			// The first argument marks the bar where BSL turns to 1 (it is 1 now and was not 1 on
			// the prior bar), and the second marks where it turns to -1. The result of
			// BARSSINCEWITHRESET on these two events is passed directly as the fill condition for
			// the summary strip. A bar with BSL 0 matches neither event.
			FormulaData F_S_G = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL,1) != 1,BSL == -1 & REF(BSL,1) != -1),track1_AR0,track2_AR0);
            F_S_G.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Mirror of the fill above with the two events swapped: the turn to -1 is the first
			// event and the turn to 1 the second. It uses a different brush over the same two
			// tracks.
			FormulaData F_B_G = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL,1) != -1,BSL == 1 & REF(BSL,1) != 1),track1_AR0,track2_AR0);
            F_B_G.SetAttrs("ExtendLR,Brush#FF800000");
			
			// Hides the text of each of the 42 track lines, two per row for rows 20 down to 0; the
			// fills are not passed here.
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
			SETTEXTVISIBLE(track1_AR0,false);
			SETTEXTVISIBLE(track2_AR0,false);

            // Returns 124 series in top-to-bottom order. Rows 20 down to 1 each contribute two
            // tracks followed by their four C-keyed fills (6 each, 120 in all), then the summary
            // row adds its two tracks and two fills. The averages, distances, A flags, C codes and
            // bands serve only as inputs and are not in the package.
            return new FormulaPackage( new FormulaData[] {
				
track1_AR20,				track2_AR20,				S_RE_P20,				S_RE_N20,				S_RI_P20,				S_RI_N20,				track1_AR19,				track2_AR19,				S_RE_P19,				S_RE_N19,				S_RI_P19,				S_RI_N19,				track1_AR18,				track2_AR18,				S_RE_P18,				S_RE_N18,				S_RI_P18,				S_RI_N18,				track1_AR17,				track2_AR17,				S_RE_P17,				S_RE_N17,				S_RI_P17,				S_RI_N17,				track1_AR16,				track2_AR16,				S_RE_P16,				S_RE_N16,				S_RI_P16,				S_RI_N16,				track1_AR15,				track2_AR15,				S_RE_P15,				S_RE_N15,				S_RI_P15,				S_RI_N15,				track1_AR14,				track2_AR14,				S_RE_P14,				S_RE_N14,				S_RI_P14,				S_RI_N14,				track1_AR13,				track2_AR13,				S_RE_P13,				S_RE_N13,				S_RI_P13,				S_RI_N13,				track1_AR12,				track2_AR12,				S_RE_P12,				S_RE_N12,				S_RI_P12,				S_RI_N12,				track1_AR11,				track2_AR11,				S_RE_P11,				S_RE_N11,				S_RI_P11,				S_RI_N11,				track1_AR10,				track2_AR10,				S_RE_P10,				S_RE_N10,				S_RI_P10,				S_RI_N10,				track1_AR9,				track2_AR9,				S_RE_P9,				S_RE_N9,				S_RI_P9,				S_RI_N9,				track1_AR8,				track2_AR8,				S_RE_P8,				S_RE_N8,				S_RI_P8,				S_RI_N8,				track1_AR7,				track2_AR7,				S_RE_P7,				S_RE_N7,				S_RI_P7,				S_RI_N7,				track1_AR6,				track2_AR6,				S_RE_P6,				S_RE_N6,				S_RI_P6,				S_RI_N6,				track1_AR5,				track2_AR5,				S_RE_P5,				S_RE_N5,				S_RI_P5,				S_RI_N5,				track1_AR4,				track2_AR4,				S_RE_P4,				S_RE_N4,				S_RI_P4,				S_RI_N4,				track1_AR3,				track2_AR3,				S_RE_P3,				S_RE_N3,				S_RI_P3,				S_RI_N3,				track1_AR2,				track2_AR2,				S_RE_P2,				S_RE_N2,				S_RI_P2,				S_RI_N2,				track1_AR1,				track2_AR1,				S_RE_P1,				S_RE_N1,				S_RI_P1,				S_RI_N1,				track1_AR0,				track2_AR0,				F_S_G,				F_B_G
}, "");
        }

        /// <summary>
        /// Name shown for the formula; it is a fixed string regardless of BL and INC.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Binary";
            }
        }
        
        /// <summary>
        /// Always returns the empty string.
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
