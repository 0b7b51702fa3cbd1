/*
 * Scores how five EMAs of the bar's average price are ordered against each other, giving one
 * series that runs from +10 down to -10, and returns it with a shaded band for each score level.
 * Run sets the data provider, builds the average price and five EMAs with periods N1 to N5, then
 * tests many fixed strict orderings of those EMAs. Each ordering is worth a signed score; the
 * tests are summed into one series per score value, and those twenty series are summed into Total.
 * The same per-score series also switch twenty FILLRGN bands on and off, ten above zero and ten
 * below.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	/// <summary>
	/// Formula whose only inputs are the five period fields; Run turns them and the provider's bars
	/// into the rank series and its bands.
	/// </summary>
	[UserCategory("HK")]
	public class HK_5_EMA_Rank: FormulaBase {
		/// <summary>
		/// EMA periods for the first to fifth average. Run passes each one unchanged to EMA, and
		/// the scoring compares only the resulting values, so nothing here requires N1 to be the
		/// shortest. With the defaults 3, 6, 9, 12, 15, SMA1 is the fastest average, and a steady
		/// rise tends to stack them SMA1 &gt; SMA2 &gt; … &gt; SMA5, which scores +10.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;

		/// <summary>
		/// Registers the five period parameters under the same names as the fields that Run reads.
		/// </summary>
		public HK_5_EMA_Rank() {
			// Each call passes a name and three numeric strings. Across the five calls the first
			// string steps 3, 6, 9, 12, 15, and the last steps 100 through 500.
			AddParam("N1", "3", "0", "100");
			AddParam("N2", "6", "0", "200");
			AddParam("N3", "9", "0", "300");
			AddParam("N4", "12", "0", "400");
			AddParam("N5", "15", "0", "500");
		}

		/// <summary>
		/// Rebuilds every series from the given provider on each call. Only the N fields carry over
		/// from outside.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			// Must come first, because O, H, L, C and EMA below work on the provider's bars. If it
			// is set later, they would read whatever provider was set before.
			DataProvider = DP;
		    // Mean of open, high, low and close per bar, using floating-point division. For
		    // example, O=10, H=12, L=9, C=11 gives 42/4.0 = 10.5.
		    FormulaData Price = (O + H + L + C)/4.0;
            Price.Name = "Price";
		    // The SMA1 to SMA5 series hold exponential averages of Price, not simple ones. Only
		    // their relative order matters from here on.
		    FormulaData SMA1 = EMA(Price, N1);
		    SMA1.Name = "SMA1";
		    FormulaData SMA2 = EMA(Price, N2);
		    SMA2.Name = "SMA2";
		    FormulaData SMA3 = EMA(Price, N3);
		    SMA3.Name = "SMA3";
		    FormulaData SMA4 = EMA(Price, N4);
		    SMA4.Name = "SMA4";
            FormulaData SMA5 = EMA(Price, N5);
		    SMA5.Name = "SMA5";

		    // Each test is a chain of four strict comparisons joined with &, so it is true only
		    // when all five EMAs are distinct and stand in exactly that order. Any tie between two
		    // EMAs makes this test and every later one false, so such a bar scores 0. Example:
		    // 105, 104, 103, 102, 101 for SMA1 to SMA5 gives 10 here.
		    FormulaData Plus10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10,0);
		    Plus10.Name = "P10";

            // The tests below follow one pattern: a full ordering from highest to lowest EMA,
            // yielding its score or 0. Two tests that name different orderings can never both be
            // true on the same bar.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9,0);
		    Con9A.Name = "Con9A";

            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
		    Con9B.Name = "Con9B";

            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
		    Con9C.Name = "Con9C";

		    FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
		    Con9D.Name = "Con9D";

		    // The four 9-point orderings differ from each other, so at most one holds on a bar and
		    // P9 is either 9 or 0. Example: SMA1=105, SMA2=104, SMA3=103, SMA4=101, SMA5=102 makes
		    // Con9A true, so P9 = 9.
		    FormulaData Plus9 = Con9A + Con9B + Con9C + Con9D;
		    Plus9.Name = "P9";

		    FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
		    Con8A.Name = "Con8A";

		    FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
		    Con8B.Name = "Con8B";

		    FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
		    Con8C.Name = "Con8C";

		    // The three orderings differ, so P8 is 8 or 0. FILLRGN later checks for exactly 8.
		    FormulaData Plus8 = Con8A + Con8B + Con8C;
		    Plus8.Name = "P8";

		    FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
		    Con7A.Name = "Con7A";

		    FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
		    Con7B.Name = "Con7B";

		    FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
		    Con7C.Name = "Con7C";

		    FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
		    Con7D.Name = "Con7D";

		    FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
		    Con7E.Name = "Con7E";

            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
		    Con7F.Name = "Con7F";

            // Six distinct 7-point orderings, so P7 is 7 or 0.
            FormulaData Plus7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
		    Plus7.Name = "P7";

		    FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
		    Con6A.Name = "Con6A";

		    FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
		    Con6B.Name = "Con6B";

		    FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
		    Con6C.Name = "Con6C";

		    FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
		    Con6D.Name = "Con6D";

		    FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
		    Con6E.Name = "Con6E";

		    FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
		    Con6F.Name = "Con6F";

            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
		    Con6G.Name = "Con6G";

            // Seven distinct 6-point orderings, so P6 is 6 or 0.
            FormulaData Plus6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
		    Plus6.Name = "P6";

		    FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
		    Con5A.Name = "Con5A";

		    FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
		    Con5B.Name = "Con5B";

		    FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
		    Con5C.Name = "Con5C";

		    FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
		    Con5D.Name = "Con5D";

		    FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
		    Con5E.Name = "Con5E";

		    FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
		    Con5F.Name = "Con5F";

		    // Six distinct 5-point orderings, so P5 is 5 or 0.
		    FormulaData Plus5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
		    Plus5.Name = "P5";

		    FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
		    Con4A.Name = "Con4A";

		    FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
		    Con4B.Name = "Con4B";

		    FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
		    Con4C.Name = "Con4C";

		    FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
		    Con4D.Name = "Con4D";

		    // Four distinct 4-point orderings, so P4 is 4 or 0.
		    FormulaData Plus4 = Con4A + Con4B + Con4C + Con4D;
		    Plus4.Name = "P4";

		    FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
		    Con3A.Name = "Con3A";

		    FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
		    Con3B.Name = "Con3B";

		    FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
		    Con3C.Name = "Con3C";

		    FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
		    Con3D.Name = "Con3D";

		    FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
		    Con3E.Name = "Con3E";

		    FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
		    Con3F.Name = "Con3F";

		    FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
		    Con3G.Name = "Con3G";

		    FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
		    Con3H.Name = "Con3H";

		    FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
		    Con3I.Name = "Con3I";

		    FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
		    Con3J.Name = "Con3J";

            // Ten distinct 3-point orderings, so P3 is 3 or 0.
            FormulaData Plus3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
		    Plus3.Name = "P3";

		    FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
		    Con2A.Name = "Con2A";

            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
		    Con2B.Name = "Con2B";

		    FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
		    Con2C.Name = "Con2C";

		    FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
		    Con2D.Name = "Con2D";

		    FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
		    Con2E.Name = "Con2E";

		    FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
		    Con2F.Name = "Con2F";

		    // Six distinct 2-point orderings, so P2 is 2 or 0.
		    FormulaData Plus2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
		    Plus2.Name = "P2";

		    FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
		    Con1A.Name = "Con1A";

			FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
		    Con1B.Name = "Con1B";

		    FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
		    Con1C.Name = "Con1C";

		    FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
		    Con1D.Name = "Con1D";

		    FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
		    Con1E.Name = "Con1E";

		    FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
		    Con1F.Name = "Con1F";

		    FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
		    Con1G.Name = "Con1G";

            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
		    Con1H.Name = "Con1H";

		    FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
		    Con1I.Name = "Con1I";

		    FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
		    Con1J.Name = "Con1J";

		    // Ten distinct 1-point orderings, so P1 is 1 or 0.
		    FormulaData Plus1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
		    Plus1.Name = "P1";

		    // The negative side uses the same pattern with scores -1 to -10. Here the orderings
		    // put the slower EMAs higher, ending with SMA5 > SMA4 > SMA3 > SMA2 > SMA1 at -10.
		    FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
		    ConM1A.Name = "ConM1A";

            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
		    ConM1B.Name = "ConM1B";

		    FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
		    ConM1C.Name = "ConM1C";

		    FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
		    ConM1D.Name = "ConM1D";

		    FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
		    ConM1E.Name = "ConM1E";

		    FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
		    ConM1F.Name = "ConM1F";

		    FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
		    ConM1G.Name = "ConM1G";

		    FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
		    ConM1H.Name = "ConM1H";

		    FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
		    ConM1I.Name = "ConM1I";

		    FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
		    ConM1J.Name = "ConM1J";

		    // Ten distinct orderings worth -1, so M1 is -1 or 0.
		    FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
		    M1.Name = "M1";

		    FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
		    ConM2A.Name = "ConM2A";

		    FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
		    ConM2B.Name = "ConM2B";

		    FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
		    ConM2C.Name = "ConM2C";

		    FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
		    ConM2D.Name = "ConM2D";

		    FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
		    ConM2E.Name = "ConM2E";

		    FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
		    ConM2F.Name = "ConM2F";

		    // Six distinct orderings, so M2 is -2 or 0.
		    FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
		    M2.Name = "M2";

		    FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
		    ConM3A.Name = "ConM3A";

		    FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
		    ConM3B.Name = "ConM3B";

		    FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
		    ConM3C.Name = "ConM3C";

		    FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
		    ConM3D.Name = "ConM3D";

		    FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
		    ConM3E.Name = "ConM3E";

		    FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
		    ConM3F.Name = "ConM3F";

		    FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
		    ConM3G.Name = "ConM3G";

		    FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
		    ConM3H.Name = "ConM3H";

		    FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
		    ConM3I.Name = "ConM3I";

            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
		    ConM3J.Name = "ConM3J";

            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
		    // Ten distinct orderings, so M3 is -3 or 0.
		    M3.Name = "M3";

            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
		    ConM4A.Name = "ConM4A";

		    FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
		    ConM4B.Name = "ConM4B";

		    FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
		    ConM4C.Name = "ConM4C";

		    FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
		    ConM4D.Name = "ConM4D";

            // Four distinct orderings, so M4 is -4 or 0.
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
		    M4.Name = "M4";

		    FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
		    ConM5A.Name = "ConM5A";

		    FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
		    ConM5B.Name = "ConM5B";

		    FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
		    ConM5C.Name = "ConM5C";

		    FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
		    ConM5D.Name = "ConM5D";

		    FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
		    ConM5E.Name = "ConM5E";

		    FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
		    ConM5F.Name = "ConM5F";

		    FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
		    // Six distinct orderings, so M5 is -5 or 0.
		    M5.Name = "M5";

		    FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
		    ConM6A.Name = "ConM6A";

		    FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
		    ConM6B.Name = "ConM6B";

		    FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
		    ConM6C.Name = "ConM6C";

		    FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
		    ConM6D.Name = "ConM6D";

		    FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
		    ConM6E.Name = "ConM6E";

		    FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
		    ConM6F.Name = "ConM6F";

		    FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
		    ConM6G.Name = "ConM6G";

		    FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
		    // Seven distinct orderings, so M6 is -6 or 0.
		    M6.Name = "M6";

		    FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
		    ConM7A.Name = "ConM7A";

		    FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
		    ConM7B.Name = "ConM7B";

		    FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
		    ConM7C.Name = "ConM7C";

		    FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
		    ConM7D.Name = "ConM7D";

		    FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
		    ConM7E.Name = "ConM7E";

		    FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
		    ConM7F.Name = "ConM7F";

            // Six distinct orderings, so M7 is -7 or 0.
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
		    M7.Name = "M7";

		    FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
		    ConM8A.Name = "ConM8A";

		    FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
		    ConM8B.Name = "ConM8B";

		    FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
		    ConM8C.Name = "ConM8C";

		    // Three distinct orderings, so M8 is -8 or 0.
		    FormulaData M8 = ConM8A + ConM8B + ConM8C;
		    M8.Name = "M8";

		    FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
		    ConM9A.Name = "ConM9A";

		    FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
		    ConM9B.Name = "ConM9B";

		    FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
		    ConM9C.Name = "ConM9C";

		    FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
		    ConM9D.Name = "ConM9D";

		    // Four distinct orderings, so M9 is -9 or 0.
		    FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
		    M9.Name = "M9";

		    // The full reverse of the +10 order. It is a single test, so it needs no group sum.
		    FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
		    M10.Name = "M10";

		    // Adds the score of every test whose ordering holds on the bar. Only tests naming that
		    // one ordering can be true together, so Total carries that ordering's score. A tie, or
		    // an ordering no test lists, gives 0. There are 114 tests and 120 possible orderings
		    // of five values, so at least six strict orderings always give 0. In the Con9A example
		    // above, Total is 9.
		    FormulaData Total = Plus10 + Plus9 + Plus8 + Plus7 + Plus6 + Plus5 + Plus4 + Plus3 + Plus2 + Plus1 + M10 +
		                        M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
		    Total.Name = "Total";
            // Drawing attributes for the main line, passed as one comma-separated string.
            Total.SetAttrs("Width2,  ColorBlack");

            // Shades the band from 0 up to 1 on bars where P1 is exactly 1, meaning one of the
            // 1-point orderings holds. Each later band does the same for its own level, so only
            // one positive band shows per bar, reaching as high as the score.
            FormulaData COn1ADot = FILLRGN(Plus1 == 1, 0, 1);
            // The positive brushes share their last six hex digits, and the first two digits step
            // 10, 20, … 90, 99 with the score level. The negative brushes follow the same steps
            // with their own six trailing digits.
            COn1ADot.SetAttrs("ExtendLR,Brush#10006400");
            FormulaData COn2ADot = FILLRGN(Plus2 == 2, 0, 2);
            COn2ADot.SetAttrs("ExtendLR,Brush#20006400");
            FormulaData COn3ADot = FILLRGN(Plus3 == 3, 0, 3);
            COn3ADot.SetAttrs("ExtendLR,Brush#30006400");
            FormulaData COn4ADot = FILLRGN(Plus4 == 4, 0, 4);
            COn4ADot.SetAttrs("ExtendLR,Brush#40006400");
            FormulaData COn5ADot = FILLRGN(Plus5 == 5, 0, 5);
            COn5ADot.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData COn6ADot = FILLRGN(Plus6 == 6, 0, 6);
            COn6ADot.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData COn7ADot = FILLRGN(Plus7 == 7, 0, 7);
            COn7ADot.SetAttrs("ExtendLR,Brush#70006400");
            FormulaData COn8ADot = FILLRGN(Plus8 == 8, 0, 8);
            COn8ADot.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData COn9ADot = FILLRGN(Plus9 == 9, 0, 9);
            COn9ADot.SetAttrs("ExtendLR,Brush#90006400");
            FormulaData COn10ADot = FILLRGN(Plus10 == 10, 0, 10);
            COn10ADot.SetAttrs("ExtendLR,Brush#99006400");

            // Negative bands run from the score up to 0, so the fill sits below zero. For example,
            // M1 == -1 shades -1 to 0.
            FormulaData CoM1ADot = FILLRGN(M1 == -1, -1, 0);
            CoM1ADot.SetAttrs("ExtendLR,Brush#10800080");
            FormulaData CoM2ADot = FILLRGN(M2 == -2, -2, 0);
            CoM2ADot.SetAttrs("ExtendLR,Brush#20800080");
            FormulaData CoM3ADot = FILLRGN(M3 == -3, -3, 0);
            CoM3ADot.SetAttrs("ExtendLR,Brush#30800080");
            FormulaData CoM4ADot = FILLRGN(M4 == -4, -4, 0);
            CoM4ADot.SetAttrs("ExtendLR,Brush#40800080");
            FormulaData CoM5ADot = FILLRGN(M5 == -5, -5, 0);
            CoM5ADot.SetAttrs("ExtendLR,Brush#50800080");
            FormulaData CoM6ADot = FILLRGN(M6 == -6, -6, 0);
            CoM6ADot.SetAttrs("ExtendLR,Brush#60800080");
            FormulaData CoM7ADot = FILLRGN(M7 == -7, -7, 0);
            CoM7ADot.SetAttrs("ExtendLR,Brush#70800080");
            FormulaData CoM8ADot = FILLRGN(M8 == -8, -8, 0);
            CoM8ADot.SetAttrs("ExtendLR,Brush#80800080");
            FormulaData CoM9ADot = FILLRGN(M9 == -9, -9, 0);
            CoM9ADot.SetAttrs("ExtendLR,Brush#90800080");
            FormulaData CoM10ADot = FILLRGN(M10 == -10, -10, 0);
            CoM10ADot.SetAttrs("ExtendLR,Brush#99800080");

            // Output order is Total first, then the bands for +1 to +10, then -1 to -10. The
            // intermediate EMA, test and group series are not included.
            return new FormulaPackage(new[] {
                                            Total,
                                            COn1ADot,
                                            COn2ADot,
                                            COn3ADot,
                                            COn4ADot,
                                            COn5ADot,
                                            COn6ADot,
                                            COn7ADot,
                                            COn8ADot,
                                            COn9ADot,
                                            COn10ADot,
                                            CoM1ADot,
                                            CoM2ADot,
                                            CoM3ADot,
                                            CoM4ADot,
                                            CoM5ADot,
                                            CoM6ADot,
                                            CoM7ADot,
                                            CoM8ADot,
                                            CoM9ADot,
                                            CoM10ADot,
                                        }, "");
		}

		/// <summary>
		/// Display name of the formula.
		/// </summary>
		public override string LongName {
			get { return "Rank"; }
		}

		/// <summary>
		/// Fixed text. It is not built from N1 to N5, so changing the period parameters leaves it
		/// as it is.
		/// </summary>
		public override string Description {
			get { return "3,5,8,13,21"; }
		}
	}
}
