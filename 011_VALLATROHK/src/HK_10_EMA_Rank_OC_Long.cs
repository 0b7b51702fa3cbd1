/*
 * Scores, bar by bar, how two sets of five averages of the open-close midpoint are stacked, and
 * turns those scores into one event series. The ten averaging periods are the public fields N1 to
 * N10, which the constructor registers as parameters under the same names. Run builds every series
 * in one pass over the data provider it is handed and returns a package holding only the event. In
 * each group, every IF tests one complete strict ranking of the five averages and carries a fixed
 * weight. The first group scores from -10 to 10 and the second from -100 to 100. The event is a
 * crossing between their sum and the second score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	#region HK_10_EMA_Rank_OC_Long
	/// <summary>
	/// Derives from FormulaBase and overrides Run, LongName and Description. AddParam, EMA, IF,
	/// CROSSABOVE and the O and C series are used unqualified, so they come from FormulaBase,
	/// either inherited or through the static import above.
	/// </summary>
	[UserCategory("HK")]
	public class HK_10_EMA_Rank_OC_Long : FormulaBase
	{

		/// <summary>
		/// Averaging periods read by Run: N1 to N5 feed the first group of five averages and N6 to
		/// N10 the second. Nothing here checks that they rise from N1 to N10. The scores read only
		/// which average lies above which, so swapping two periods swaps the roles of their
		/// averages. Two equal periods give EMA identical inputs, and the two equal series then
		/// fail every strict chain, so that group scores 0 on every bar.
		/// </summary>
		public double N1, N10, N2, N3, N4, N5, N6, N7, N8, N9;


		/// <summary>
		/// Registers all ten periods with FormulaParamType.FreeRange and an empty fifth argument.
		/// Sorted by name from N1 to N10, the first numeric strings run 3, 5, 8, 13, 21, 34, 55,
		/// 89, 144, 233, each the sum of the two before it. The calls themselves list N10 second,
		/// between N1 and N2.
		/// </summary>
		public HK_10_EMA_Rank_OC_Long()
		{
			AddParam("N1", "3", "2", "100", "", FormulaParamType.FreeRange);
			AddParam("N10", "233", "11", "750", "", FormulaParamType.FreeRange);
			AddParam("N2", "5", "3", "200", "", FormulaParamType.FreeRange);
			AddParam("N3", "8", "4", "300", "", FormulaParamType.FreeRange);
			AddParam("N4", "13", "5", "400", "", FormulaParamType.FreeRange);
			AddParam("N5", "21", "6", "500", "", FormulaParamType.FreeRange);
			AddParam("N6", "34", "7", "550", "", FormulaParamType.FreeRange);
			AddParam("N7", "55", "8", "600", "", FormulaParamType.FreeRange);
			AddParam("N8", "89", "9", "650", "", FormulaParamType.FreeRange);
			AddParam("N9", "144", "10", "700", "", FormulaParamType.FreeRange);
		}


		/// <summary>
		/// Builds the series in a fixed order: the midpoint, ten EMA series, a weight series per
		/// ranking for each group, the two group totals, their sum, and finally the crossing event.
		/// Every operator, comparison and IF here works on FormulaData series, so each result is a
		/// value per bar rather than a single number. Each intermediate series feeds, directly or
		/// through a sum, into E1, and E1 is the only series returned.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before anything else in Run. The base members O and C on the next line, and
			// the EMA calls after them, all come after this assignment, so keep it first.
			DataProvider = DP;

			// Per-bar midpoint of open and close: an open of 10 and a close of 12 give 11. High
			// and low play no part in any score.
			FormulaData price = (O + C) / 2.0;
			price.Name = "Price";

			// Despite the SMA prefix, all five series here come from EMA over the midpoint, with
			// periods N1 to N5 in that order. The first numeric strings registered for these five
			// are 3, 5, 8, 13 and 21. The scoring below uses only how the five compare on a bar,
			// never their size or spacing.
			FormulaData SMA1 = EMA(price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = EMA(price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = EMA(price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = EMA(price, N4);
			SMA4.Name = "SMA4";
			FormulaData SMA5 = EMA(price, N5);
			SMA5.Name = "SMA5";
			// Second group, held in z1SMA1 to z1SMA5 with display names SMA1z to SMA5z, fed by N6
			// to N10 over the same midpoint. It is scored with exactly the same rankings as the
			// first group, each at ten times the weight.
			FormulaData z1SMA1 = EMA(price, N6);
			z1SMA1.Name = "SMA1z";
			FormulaData z1SMA2 = EMA(price, N7);
			z1SMA2.Name = "SMA2z";
			FormulaData z1SMA3 = EMA(price, N8);
			z1SMA3.Name = "SMA3z";
			FormulaData z1SMA4 = EMA(price, N9);
			z1SMA4.Name = "SMA4z";
			FormulaData z1SMA5 = EMA(price, N10);
			z1SMA5.Name = "SMA5z";

			// Each IF joins four strict comparisons with &, so the weight appears only where all
			// four hold. Here that means SMA1 over SMA2 over SMA3 over SMA4 over SMA5, a complete
			// ranking of the five. With values 5, 4, 3, 2, 1 for SMA1 to SMA5, P10 is 10 and every
			// other condition in the group is 0. Because every test is strict, two equal averages
			// fail every chain in the group, either directly or through the averages ranked
			// between them, and that bar scores 0.
			FormulaData P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10.0, 0.0);
			P10.Name = "P10";
			// The four chains worth 9 are P10's full order with one neighbouring pair swapped. For
			// example, values 5, 3, 4, 2, 1 for SMA1 to SMA5 put SMA1 over SMA3 over SMA2 over
			// SMA4 over SMA5, so only Con9B holds.
			FormulaData Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9.0, 0.0);
			Con9A.Name = "Con9A";
			FormulaData Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9.0, 0.0);
			Con9B.Name = "Con9B";
			FormulaData Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9.0, 0.0);
			Con9C.Name = "Con9C";
			FormulaData Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9.0, 0.0);
			Con9D.Name = "Con9D";
			// Two different complete rankings cannot hold on the same bar, and no chain is listed
			// twice across the bands. So at most one Con term in a sum is non-zero, and P9 is
			// either 9 or 0. The same holds for every P and M sum below.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";

			// Each weight band is written out chain by chain. A Con series counts only once it is
			// added to its band's sum, so a new chain needs both an IF line and a place in that
			// sum before it can reach Total.
			FormulaData Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8.0, 0.0);
			Con8A.Name = "Con8A";
			FormulaData Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8.0, 0.0);
			Con8B.Name = "Con8B";
			FormulaData Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8.0, 0.0);
			Con8C.Name = "Con8C";
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";

			// Con7B, for instance, holds for SMA1 to SMA5 at 3, 5, 4, 2, 1: SMA2 (5) over SMA3 (4)
			// over SMA1 (3) over SMA4 (2) over SMA5 (1).
			FormulaData Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7.0, 0.0);
			Con7A.Name = "Con7A";
			FormulaData Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7.0, 0.0);
			Con7B.Name = "Con7B";
			FormulaData Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7.0, 0.0);
			Con7C.Name = "Con7C";
			FormulaData Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7.0, 0.0);
			Con7D.Name = "Con7D";
			FormulaData Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7.0, 0.0);
			Con7E.Name = "Con7E";
			FormulaData Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7.0, 0.0);
			Con7F.Name = "Con7F";
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";

			// Seven chains score 6. Con6D, for example, holds for SMA1 to SMA5 at 3, 4, 5, 2, 1,
			// which ranks SMA3 over SMA2 over SMA1 over SMA4 over SMA5.
			FormulaData Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6.0, 0.0);
			Con6A.Name = "Con6A";
			FormulaData Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6.0, 0.0);
			Con6B.Name = "Con6B";
			FormulaData Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6.0, 0.0);
			Con6C.Name = "Con6C";
			FormulaData Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6.0, 0.0);
			Con6D.Name = "Con6D";
			FormulaData Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6.0, 0.0);
			Con6E.Name = "Con6E";
			FormulaData Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6.0, 0.0);
			Con6F.Name = "Con6F";
			FormulaData Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6.0, 0.0);
			Con6G.Name = "Con6G";
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";

			// Con5F holds for SMA1 to SMA5 at 3, 5, 2, 4, 1: SMA2 over SMA4 over SMA1 over SMA3
			// over SMA5, giving Total 5.
			FormulaData Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5.0, 0.0);
			Con5A.Name = "Con5A";
			FormulaData Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5.0, 0.0);
			Con5B.Name = "Con5B";
			FormulaData Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5.0, 0.0);
			Con5C.Name = "Con5C";
			FormulaData Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5.0, 0.0);
			Con5D.Name = "Con5D";
			FormulaData Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5.0, 0.0);
			Con5E.Name = "Con5E";
			FormulaData Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5.0, 0.0);
			Con5F.Name = "Con5F";
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";

			// Con4A, with SMA1 over SMA5 over SMA2 over SMA3 over SMA4, is the exact reverse of
			// ConM4D, which scores -4.
			FormulaData Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4.0, 0.0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4.0, 0.0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4.0, 0.0);
			Con4C.Name = "Con4C";
			FormulaData Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4.0, 0.0);
			Con4D.Name = "Con4D";
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";

			// Ten chains score 3 and ten score 1, while only three score 8. Band sizes differ, so
			// a weight does not say how many chains share it.
			FormulaData Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3.0, 0.0);
			Con3A.Name = "Con3A";
			FormulaData Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3.0, 0.0);
			Con3B.Name = "Con3B";
			FormulaData Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3.0, 0.0);
			Con3C.Name = "Con3C";
			FormulaData Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3.0, 0.0);
			Con3D.Name = "Con3D";
			FormulaData Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3.0, 0.0);
			Con3E.Name = "Con3E";
			FormulaData Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3.0, 0.0);
			Con3F.Name = "Con3F";
			FormulaData Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3.0, 0.0);
			Con3G.Name = "Con3G";
			FormulaData Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3.0, 0.0);
			Con3H.Name = "Con3H";
			FormulaData Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3.0, 0.0);
			Con3I.Name = "Con3I";
			FormulaData Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3.0, 0.0);
			Con3J.Name = "Con3J";
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";

			// Values 5, 2, 1, 4, 3 for SMA1 to SMA5 rank SMA1 over SMA4 over SMA5 over SMA2 over
			// SMA3. Only Con2D holds, and Total is 2.
			FormulaData Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2.0, 0.0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2.0, 0.0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2.0, 0.0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2.0, 0.0);
			Con2D.Name = "Con2D";
			FormulaData Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2.0, 0.0);
			Con2E.Name = "Con2E";
			FormulaData Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2.0, 0.0);
			Con2F.Name = "Con2F";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";

			// Lowest positive band. Con1A, with SMA3 over SMA2 over SMA5 over SMA1 over SMA4, is
			// mirrored by ConM1J at -1.
			FormulaData Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1.0, 0.0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1.0, 0.0);
			Con1B.Name = "Con1B";
			FormulaData Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1.0, 0.0);
			Con1C.Name = "Con1C";
			FormulaData Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1.0, 0.0);
			Con1D.Name = "Con1D";
			FormulaData Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1.0, 0.0);
			Con1E.Name = "Con1E";
			FormulaData Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1.0, 0.0);
			Con1F.Name = "Con1F";
			FormulaData Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1.0, 0.0);
			Con1G.Name = "Con1G";
			FormulaData Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1.0, 0.0);
			Con1H.Name = "Con1H";
			FormulaData Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1.0, 0.0);
			Con1I.Name = "Con1I";
			FormulaData Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1.0, 0.0);
			Con1J.Name = "Con1J";
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";

			// Negative bands mirror the positive ones: reversing a chain flips the sign of its
			// weight. ConM1J (SMA4, SMA1, SMA5, SMA2, SMA3 from the top) is Con1A read bottom to
			// top, and M10 is P10 reversed. Across all bands, 114 of the 120 possible rankings of
			// five are listed. The six with no IF, such as SMA1 over SMA5 over SMA4 over SMA3 over
			// SMA2, score 0, the same as a tie.
			FormulaData ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1.0, 0.0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1.0, 0.0);
			ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1.0, 0.0);
			ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1.0, 0.0);
			ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1.0, 0.0);
			ConM1E.Name = "ConM1E";
			FormulaData ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1.0, 0.0);
			ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1.0, 0.0);
			ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1.0, 0.0);
			ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1.0, 0.0);
			ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1.0, 0.0);
			ConM1J.Name = "ConM1J";
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";

			// Each chain here reverses one of Con2A to Con2F. For example, ConM2A (SMA5, SMA2,
			// SMA1, SMA4, SMA3 from the top) reverses Con2E.
			FormulaData ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2.0, 0.0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2.0, 0.0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2.0, 0.0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2.0, 0.0);
			ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2.0, 0.0);
			ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2.0, 0.0);
			ConM2F.Name = "ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";

			FormulaData ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3.0, 0.0);
			ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3.0, 0.0);
			ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3.0, 0.0);
			ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3.0, 0.0);
			ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3.0, 0.0);
			ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3.0, 0.0);
			ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3.0, 0.0);
			ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3.0, 0.0);
			ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3.0, 0.0);
			ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3.0, 0.0);
			ConM3J.Name = "ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";

			// ConM4A, with SMA5 over SMA3 over SMA2 over SMA1 over SMA4, is the reverse of Con4D.
			FormulaData ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4.0, 0.0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4.0, 0.0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4.0, 0.0);
			ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4.0, 0.0);
			ConM4D.Name = "ConM4D";
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";

			FormulaData ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5.0, 0.0);
			ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5.0, 0.0);
			ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5.0, 0.0);
			ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5.0, 0.0);
			ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5.0, 0.0);
			ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5.0, 0.0);
			ConM5F.Name = "ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";

			// Seven chains at -6, the reverses of the seven at 6. ConM6D, for example, reverses
			// Con6D.
			FormulaData ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6.0, 0.0);
			ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6.0, 0.0);
			ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6.0, 0.0);
			ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6.0, 0.0);
			ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6.0, 0.0);
			ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6.0, 0.0);
			ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6.0, 0.0);
			ConM6G.Name = "ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";

			FormulaData ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7.0, 0.0);
			ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7.0, 0.0);
			ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7.0, 0.0);
			ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7.0, 0.0);
			ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7.0, 0.0);
			ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7.0, 0.0);
			ConM7F.Name = "ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";

			// ConM8A is the reverse of Con8C. ConM8B and ConM8C reverse Con8A and Con8B.
			FormulaData ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8.0, 0.0);
			ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8.0, 0.0);
			ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8.0, 0.0);
			ConM8C.Name = "ConM8C";
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";

			// Mirror of the P9 band: each chain is P10's reverse with one neighbouring pair
			// swapped.
			FormulaData ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9.0, 0.0);
			ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9.0, 0.0);
			ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9.0, 0.0);
			ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9.0, 0.0);
			ConM9D.Name = "ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";

			// The full reverse ranking, SMA5 highest down to SMA1 lowest, and the only chain at
			// -10. Values 1, 2, 3, 4, 5 for SMA1 to SMA5 give Total -10.
			FormulaData M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10.0, 0.0);
			M10.Name = "M10";


			// Sums all twenty bands. Since at most one listed chain holds per bar, Total is just
			// that chain's weight: a whole number from -10 to 10. No listed chain has weight 0, so
			// 0 means a tie or one of the six unlisted rankings. Example: SMA1 to SMA5 at 5, 3, 4,
			// 2, 1 match Con9B only, so Total is 9.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,  ColorBlack");

			// Same chain as P10, applied to the second group at weight 100. Every weight in this
			// group is the first group's weight times ten, so the group's only possible values are
			// multiples of 10 from -100 to 100.
			FormulaData P10Z = IF((z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA5), 100.0, 0.0);
			P10Z.Name = "P10z";
			FormulaData Con9Az = IF((z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA4), 90.0, 0.0);
			Con9Az.Name = "Con9Az";
			FormulaData Con9Bz = IF((z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA5), 90.0, 0.0);
			Con9Bz.Name = "Con9Bz";
			FormulaData Con9Cz = IF((z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA5), 90.0, 0.0);
			Con9Cz.Name = "Con9Cz";
			FormulaData Con9Dz = IF((z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA5), 90.0, 0.0);
			Con9Dz.Name = "Con9Dz";
			// As with P9, at most one term is non-zero, so P9Z is 90 or 0.
			FormulaData P9Z = Con9Az + Con9Bz + Con9Cz + Con9Dz;
			P9Z.Name = "P9z";

			FormulaData Con8Az = IF((z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA4), 80.0, 0.0);
			Con8Az.Name = "Con8Az";
			FormulaData Con8Bz = IF((z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA4), 80.0, 0.0);
			Con8Bz.Name = "Con8Bz";
			FormulaData Con8Cz = IF((z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA5), 80.0, 0.0);
			Con8Cz.Name = "Con8Cz";
			FormulaData P8Z = Con8Az + Con8Bz + Con8Cz;
			P8Z.Name = "P8z";

			FormulaData Con7Az = IF((z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA4), 70.0, 0.0);
			Con7Az.Name = "Con7Az";
			FormulaData Con7Bz = IF((z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA5), 70.0, 0.0);
			Con7Bz.Name = "Con7Bz";
			FormulaData Con7Cz = IF((z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA5), 70.0, 0.0);
			Con7Cz.Name = "Con7Cz";
			FormulaData Con7Dz = IF((z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA3), 70.0, 0.0);
			Con7Dz.Name = "Con7Dz";
			FormulaData Con7Ez = IF((z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA5), 70.0, 0.0);
			Con7Ez.Name = "Con7Ez";
			FormulaData Con7Fz = IF((z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA5), 70.0, 0.0);
			Con7Fz.Name = "Con7Fz";
			FormulaData P7Z = Con7Az + Con7Bz + Con7Cz + Con7Dz + Con7Ez + Con7Fz;
			P7Z.Name = "P7z";

			FormulaData Con6Az = IF((z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA4), 60.0, 0.0);
			Con6Az.Name = "Con6Az";
			FormulaData Con6Bz = IF((z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA4), 60.0, 0.0);
			Con6Bz.Name = "Con6Bz";
			FormulaData Con6Cz = IF((z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA4), 60.0, 0.0);
			Con6Cz.Name = "Con6Cz";
			FormulaData Con6Dz = IF((z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA5), 60.0, 0.0);
			Con6Dz.Name = "Con6Dz";
			FormulaData Con6Ez = IF((z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA3), 60.0, 0.0);
			Con6Ez.Name = "Con6Ez";
			FormulaData Con6Fz = IF((z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA5), 60.0, 0.0);
			Con6Fz.Name = "Con6Fz";
			FormulaData Con6Gz = IF((z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA3), 60.0, 0.0);
			Con6Gz.Name = "Con6Gz";
			FormulaData P6Z = Con6Az + Con6Bz + Con6Cz + Con6Dz + Con6Ez + Con6Fz + Con6Gz;
			P6Z.Name = "P6z";

			FormulaData Con5Az = IF((z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA4), 50.0, 0.0);
			Con5Az.Name = "Con5Az";
			FormulaData Con5Bz = IF((z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA4), 50.0, 0.0);
			Con5Bz.Name = "Con5Bz";
			FormulaData Con5Cz = IF((z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA3), 50.0, 0.0);
			Con5Cz.Name = "Con5Cz";
			FormulaData Con5Dz = IF((z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA5), 50.0, 0.0);
			Con5Dz.Name = "Con5Dz";
			FormulaData Con5Ez = IF((z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA3), 50.0, 0.0);
			Con5Ez.Name = "Con5Ez";
			FormulaData Con5Fz = IF((z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA5), 50.0, 0.0);
			Con5Fz.Name = "Con5Fz";
			FormulaData P5Z = Con5Az + Con5Bz + Con5Cz + Con5Dz + Con5Ez + Con5Fz;
			P5Z.Name = "P5z";

			FormulaData Con4Az = IF((z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA4), 40.0, 0.0);
			Con4Az.Name = "Con4Az";
			FormulaData Con4Bz = IF((z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA2), 40.0, 0.0);
			Con4Bz.Name = "Con4Bz";
			FormulaData Con4Cz = IF((z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA5), 40.0, 0.0);
			Con4Cz.Name = "Con4Cz";
			FormulaData Con4Dz = IF((z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA5), 40.0, 0.0);
			Con4Dz.Name = "Con4Dz";
			FormulaData P4Z = Con4Az + Con4Bz + Con4Cz + Con4Dz;
			P4Z.Name = "P4z";

			FormulaData Con3Az = IF((z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA4), 30.0, 0.0);
			Con3Az.Name = "Con3Az";
			FormulaData Con3Bz = IF((z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA4), 30.0, 0.0);
			Con3Bz.Name = "Con3Bz";
			FormulaData Con3Cz = IF((z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA3), 30.0, 0.0);
			Con3Cz.Name = "Con3Cz";
			FormulaData Con3Dz = IF((z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA2), 30.0, 0.0);
			Con3Dz.Name = "Con3Dz";
			FormulaData Con3Ez = IF((z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA5), 30.0, 0.0);
			Con3Ez.Name = "Con3Ez";
			FormulaData Con3Fz = IF((z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA2), 30.0, 0.0);
			Con3Fz.Name = "Con3Fz";
			FormulaData Con3Gz = IF((z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA3), 30.0, 0.0);
			Con3Gz.Name = "Con3Gz";
			FormulaData Con3Hz = IF((z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA5), 30.0, 0.0);
			Con3Hz.Name = "Con3Hz";
			FormulaData Con3Iz = IF((z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA5), 30.0, 0.0);
			Con3Iz.Name = "Con3Iz";
			FormulaData Con3Jz = IF((z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA5), 30.0, 0.0);
			Con3Jz.Name = "Con3Jz";
			FormulaData P3Z = Con3Az + Con3Bz + Con3Cz + Con3Dz + Con3Ez + Con3Fz + Con3Gz + Con3Hz + Con3Iz + Con3Jz;
			P3Z.Name = "P3z";

			FormulaData Con2Az = IF((z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA4), 20.0, 0.0);
			Con2Az.Name = "Con2Az";
			FormulaData Con2Bz = IF((z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA4), 20.0, 0.0);
			Con2Bz.Name = "Con2Bz";
			FormulaData Con2Cz = IF((z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA2), 20.0, 0.0);
			Con2Cz.Name = "Con2Cz";
			FormulaData Con2Dz = IF((z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA3), 20.0, 0.0);
			Con2Dz.Name = "Con2Dz";
			FormulaData Con2Ez = IF((z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA5), 20.0, 0.0);
			Con2Ez.Name = "Con2Ez";
			FormulaData Con2Fz = IF((z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA3), 20.0, 0.0);
			Con2Fz.Name = "Con2Fz";
			FormulaData P2Z = Con2Az + Con2Bz + Con2Cz + Con2Dz + Con2Ez + Con2Fz;
			P2Z.Name = "P2z";

			FormulaData Con1Az = IF((z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA4), 10.0, 0.0);
			Con1Az.Name = "Con1Az";
			FormulaData Con1Bz = IF((z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA2), 10.0, 0.0);
			Con1Bz.Name = "Con1Bz";
			FormulaData Con1Cz = IF((z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA3), 10.0, 0.0);
			Con1Cz.Name = "Con1Cz";
			FormulaData Con1Dz = IF((z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA2), 10.0, 0.0);
			Con1Dz.Name = "Con1Dz";
			FormulaData Con1Ez = IF((z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA3), 10.0, 0.0);
			Con1Ez.Name = "Con1Ez";
			FormulaData Con1Fz = IF((z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA2), 10.0, 0.0);
			Con1Fz.Name = "Con1Fz";
			FormulaData Con1Gz = IF((z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA5), 10.0, 0.0);
			Con1Gz.Name = "Con1Gz";
			FormulaData Con1Hz = IF((z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA3), 10.0, 0.0);
			Con1Hz.Name = "Con1Hz";
			FormulaData Con1Iz = IF((z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA5), 10.0, 0.0);
			Con1Iz.Name = "Con1Iz";
			FormulaData Con1Jz = IF((z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA5), 10.0, 0.0);
			Con1Jz.Name = "Con1Jz";
			FormulaData P1Z = Con1Az + Con1Bz + Con1Cz + Con1Dz + Con1Ez + Con1Fz + Con1Gz + Con1Hz + Con1Iz + Con1Jz;
			P1Z.Name = "P1z";

			// Negative half of the second group. As in the first group, each chain is the reverse
			// of one scored at the opposite positive weight; ConM1Jz, for example, reverses
			// Con1Az.
			FormulaData ConM1Az = IF((z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA4), -10.0, 0.0);
			ConM1Az.Name = "ConM1Az";
			FormulaData ConM1Bz = IF((z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA4), -10.0, 0.0);
			ConM1Bz.Name = "ConM1Bz";
			FormulaData ConM1Cz = IF((z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA4), -10.0, 0.0);
			ConM1Cz.Name = "ConM1Cz";
			FormulaData ConM1Dz = IF((z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA3), -10.0, 0.0);
			ConM1Dz.Name = "ConM1Dz";
			FormulaData ConM1Ez = IF((z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA1), -10.0, 0.0);
			ConM1Ez.Name = "ConM1Ez";
			FormulaData ConM1Fz = IF((z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA1), -10.0, 0.0);
			ConM1Fz.Name = "ConM1Fz";
			FormulaData ConM1Gz = IF((z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA3), -10.0, 0.0);
			ConM1Gz.Name = "ConM1Gz";
			FormulaData ConM1Hz = IF((z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA1), -10.0, 0.0);
			ConM1Hz.Name = "ConM1Hz";
			FormulaData ConM1Iz = IF((z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA2), -10.0, 0.0);
			ConM1Iz.Name = "ConM1Iz";
			FormulaData ConM1Jz = IF((z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA3), -10.0, 0.0);
			ConM1Jz.Name = "ConM1Jz";
			FormulaData M1Z = ConM1Az + ConM1Bz + ConM1Cz + ConM1Dz + ConM1Ez + ConM1Fz + ConM1Gz + ConM1Hz + ConM1Iz + ConM1Jz;
			M1Z.Name = "M1z";

			FormulaData ConM2Az = IF((z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA3), -20.0, 0.0);
			ConM2Az.Name = "ConM2Az";
			FormulaData ConM2Bz = IF((z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA4), -20.0, 0.0);
			ConM2Bz.Name = "ConM2Bz";
			FormulaData ConM2Cz = IF((z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA1), -20.0, 0.0);
			ConM2Cz.Name = "ConM2Cz";
			FormulaData ConM2Dz = IF((z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA3), -20.0, 0.0);
			ConM2Dz.Name = "ConM2Dz";
			FormulaData ConM2Ez = IF((z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA2), -20.0, 0.0);
			ConM2Ez.Name = "ConM2Ez";
			FormulaData ConM2Fz = IF((z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA5) & (z1SMA5 > z1SMA2), -20.0, 0.0);
			ConM2Fz.Name = "ConM2Fz";
			FormulaData M2Z = ConM2Az + ConM2Bz + ConM2Cz + ConM2Dz + ConM2Ez + ConM2Fz;
			M2Z.Name = "M2z";

			FormulaData ConM3Az = IF((z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA4), -30.0, 0.0);
			ConM3Az.Name = "ConM3Az";
			FormulaData ConM3Bz = IF((z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA4), -30.0, 0.0);
			ConM3Bz.Name = "ConM3Bz";
			FormulaData ConM3Cz = IF((z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA2), -30.0, 0.0);
			ConM3Cz.Name = "ConM3Cz";
			FormulaData ConM3Dz = IF((z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA1), -30.0, 0.0);
			ConM3Dz.Name = "ConM3Dz";
			FormulaData ConM3Ez = IF((z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA2), -30.0, 0.0);
			ConM3Ez.Name = "ConM3Ez";
			FormulaData ConM3Fz = IF((z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA3), -30.0, 0.0);
			ConM3Fz.Name = "ConM3Fz";
			FormulaData ConM3Gz = IF((z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA1), -30.0, 0.0);
			ConM3Gz.Name = "ConM3Gz";
			FormulaData ConM3Hz = IF((z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA1), -30.0, 0.0);
			ConM3Hz.Name = "ConM3Hz";
			FormulaData ConM3Iz = IF((z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA3), -30.0, 0.0);
			ConM3Iz.Name = "ConM3Iz";
			FormulaData ConM3Jz = IF((z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA1), -30.0, 0.0);
			ConM3Jz.Name = "ConM3Jz";
			FormulaData M3Z = ConM3Az + ConM3Bz + ConM3Cz + ConM3Dz + ConM3Ez + ConM3Fz + ConM3Gz + ConM3Hz + ConM3Iz + ConM3Jz;
			M3Z.Name = "M3z";

			FormulaData ConM4Az = IF((z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA4), -40.0, 0.0);
			ConM4Az.Name = "ConM4Az";
			FormulaData ConM4Bz = IF((z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA2), -40.0, 0.0);
			ConM4Bz.Name = "ConM4Bz";
			FormulaData ConM4Cz = IF((z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA1), -40.0, 0.0);
			ConM4Cz.Name = "ConM4Cz";
			FormulaData ConM4Dz = IF((z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA1), -40.0, 0.0);
			ConM4Dz.Name = "ConM4Dz";
			FormulaData M4Z = ConM4Az + ConM4Bz + ConM4Cz + ConM4Dz;
			M4Z.Name = "M4z";

			FormulaData ConM5Az = IF((z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA4) & (z1SMA4 > z1SMA2), -50.0, 0.0);
			ConM5Az.Name = "ConM5Az";
			FormulaData ConM5Bz = IF((z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA1), -50.0, 0.0);
			ConM5Bz.Name = "ConM5Bz";
			FormulaData ConM5Cz = IF((z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA3), -50.0, 0.0);
			ConM5Cz.Name = "ConM5Cz";
			FormulaData ConM5Dz = IF((z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA2), -50.0, 0.0);
			ConM5Dz.Name = "ConM5Dz";
			FormulaData ConM5Ez = IF((z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA3), -50.0, 0.0);
			ConM5Ez.Name = "ConM5Ez";
			FormulaData ConM5Fz = IF((z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA1), -50.0, 0.0);
			ConM5Fz.Name = "ConM5Fz";
			FormulaData M5Z = ConM5Az + ConM5Bz + ConM5Cz + ConM5Dz + ConM5Ez + ConM5Fz;
			M5Z.Name = "M5z";

			FormulaData ConM6Az = IF((z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA1), -60.0, 0.0);
			ConM6Az.Name = "ConM6Az";
			FormulaData ConM6Bz = IF((z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA2), -60.0, 0.0);
			ConM6Bz.Name = "ConM6Bz";
			FormulaData ConM6Cz = IF((z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA1), -60.0, 0.0);
			ConM6Cz.Name = "ConM6Cz";
			FormulaData ConM6Dz = IF((z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA2) & (z1SMA2 > z1SMA3), -60.0, 0.0);
			ConM6Dz.Name = "ConM6Dz";
			FormulaData ConM6Ez = IF((z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA2), -60.0, 0.0);
			ConM6Ez.Name = "ConM6Ez";
			FormulaData ConM6Fz = IF((z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA3), -60.0, 0.0);
			ConM6Fz.Name = "ConM6Fz";
			FormulaData ConM6Gz = IF((z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA1) & (z1SMA1 > z1SMA2), -60.0, 0.0);
			ConM6Gz.Name = "ConM6Gz";
			FormulaData M6Z = ConM6Az + ConM6Bz + ConM6Cz + ConM6Dz + ConM6Ez + ConM6Fz + ConM6Gz;
			M6Z.Name = "M6z";

			FormulaData ConM7Az = IF((z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA1), -70.0, 0.0);
			ConM7Az.Name = "ConM7Az";
			FormulaData ConM7Bz = IF((z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA1), -70.0, 0.0);
			ConM7Bz.Name = "ConM7Bz";
			FormulaData ConM7Cz = IF((z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA1), -70.0, 0.0);
			ConM7Cz.Name = "ConM7Cz";
			FormulaData ConM7Dz = IF((z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA3) & (z1SMA3 > z1SMA2), -70.0, 0.0);
			ConM7Dz.Name = "ConM7Dz";
			FormulaData ConM7Ez = IF((z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA1) & (z1SMA1 > z1SMA3), -70.0, 0.0);
			ConM7Ez.Name = "ConM7Ez";
			FormulaData ConM7Fz = IF((z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA1), -70.0, 0.0);
			ConM7Fz.Name = "ConM7Fz";
			FormulaData M7Z = ConM7Az + ConM7Bz + ConM7Cz + ConM7Dz + ConM7Ez + ConM7Fz;
			M7Z.Name = "M7z";

			FormulaData ConM8Az = IF((z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA1) & (z1SMA1 > z1SMA2), -80.0, 0.0);
			ConM8Az.Name = "ConM8Az";
			FormulaData ConM8Bz = IF((z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA1), -80.0, 0.0);
			ConM8Bz.Name = "ConM8Bz";
			FormulaData ConM8Cz = IF((z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA2), -80.0, 0.0);
			ConM8Cz.Name = "ConM8Cz";
			FormulaData M8Z = ConM8Az + ConM8Bz + ConM8Cz;
			M8Z.Name = "M8z";

			FormulaData ConM9Az = IF((z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA1), -90.0, 0.0);
			ConM9Az.Name = "ConM9Az";
			FormulaData ConM9Bz = IF((z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA2) & (z1SMA2 > z1SMA3) & (z1SMA3 > z1SMA1), -90.0, 0.0);
			ConM9Bz.Name = "ConM9Bz";
			FormulaData ConM9Cz = IF((z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA1) & (z1SMA1 > z1SMA2), -90.0, 0.0);
			ConM9Cz.Name = "ConM9Cz";
			FormulaData ConM9Dz = IF((z1SMA4 > z1SMA5) & (z1SMA5 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA1), -90.0, 0.0);
			ConM9Dz.Name = "ConM9Dz";
			FormulaData M9Z = ConM9Az + ConM9Bz + ConM9Cz + ConM9Dz;
			M9Z.Name = "M9z";

			// Reverse of P10Z and the only chain at -100.
			FormulaData M10Z = IF((z1SMA5 > z1SMA4) & (z1SMA4 > z1SMA3) & (z1SMA3 > z1SMA2) & (z1SMA2 > z1SMA1), -100.0, 0.0);
			M10Z.Name = "M10z";


			// Score of the second group: the matching chain's weight, or 0 on a tie or an unlisted
			// ranking. Example: z1SMA1 to z1SMA5 at 1, 2, 3, 5, 4 put z1SMA4 over z1SMA5 over
			// z1SMA3 over z1SMA2 over z1SMA1. Only ConM9Dz holds, so TotalZ is -90.
			FormulaData TotalZ = P10Z + P9Z + P8Z + P7Z + P6Z + P5Z + P4Z + P3Z + P2Z + P1Z + M10Z + M9Z + M8Z + M7Z + M6Z + M5Z + M4Z + M3Z + M2Z + M1Z;
			TotalZ.Name = "Totalz";
			TotalZ.SetAttrs("Width2,  ColorBlack");


			// Sum of both group scores, from -110 to 110. Example: Total 9 and TotalZ -90 give
			// -81. The sum does not identify its parts: Total -9 with TotalZ 10 and Total 1 with
			// TotalZ 0 both give 1.
			FormulaData TotalC = Total + TotalZ;
			TotalC.Name = "TotalC";
			TotalC.SetAttrs("Width2,ColorBlue");

			// TotalC minus TotalZ is exactly Total. So on any bar, TotalC is above TotalZ only
			// when Total is positive, and below it only when Total is negative. Whatever
			// CROSSABOVE reports therefore turns on the first group's score moving across zero;
			// TotalZ adds the same amount to both lines. For instance, Total going from -3 to 7
			// with TotalZ at 40 moves TotalC from 37 to 47 against 40. The name Event matches
			// LongName.
			FormulaData E1 = CROSSABOVE(TotalC, TotalZ);
			E1.Name = "Event";

			//to output only the ticker symbol dates on which the conditions were satisfied
			return new FormulaPackage(new FormulaData[] { E1 }, "");

		} //run


		/// <summary>
		/// Returns the fixed text Event, the same string Run gives as E1's Name.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}


		/// <summary>
		/// Returns an empty string, so no description text is supplied.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}//class
	#endregion
}
