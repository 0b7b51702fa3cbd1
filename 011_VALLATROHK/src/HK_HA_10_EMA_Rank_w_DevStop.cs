/*
 * Builds a price-chart overlay from the series that STOCKHEIKINASHI supplies. The average of that
 * series' open and the series itself is smoothed by ten EMAs, with periods taken from the fields
 * N1 to N10. On each bar, the strict order of the five fast EMAs (N1 to N5) is looked up in a
 * fixed table of orderings scored from 10 down to -10. The five slow EMAs (N6 to N10) are scored
 * the same way with ten-times weights. The sign of the fast score picks an up or down direction,
 * and six trailing bands are built from 20-bar extremes of the high or low, offset by an average
 * range plus or minus multiples of its deviation. Run makes one straight pass and returns only the
 * shaded regions between neighbouring bands.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
/// <summary>
/// The attribute files this formula under the "HK" user category; the class keeps no state between
/// runs apart from the ten period fields.
/// </summary>
[UserCategory("HK")]
public class HK_HA_10_EMA_Rank_w_DevStop     : FormulaBase
{
/// <summary>
/// N1 to N10 are the EMA periods: N1 to N5 drive the fast set and N6 to N10 the slow set. Nothing
/// in this class assigns them, so by C# rules they stay 0 unless they are set from outside before
/// Run is called.
/// </summary>
public double N1;
public double N10;
public double N2;
public double N3;
public double N4;
public double N5;
public double N6;
public double N7;
public double N8;
public double N9;
/// <summary>
/// The constructor only registers the ten periods with the base class, one AddParam call per field,
/// using the field's name as the parameter name.
/// </summary>
public HK_HA_10_EMA_Rank_w_DevStop() : base()
{
// The first number of each call, read across N1 to N10, gives 3, 5, 8, 13, 21, 34, 55, 89, 144,
// 233, where each value is the sum of the two before it (for example 13 = 5 + 8). The second and
// third numbers rise by one and by steps of 50 to 100 along the same sequence.
AddParam("N1", "3", "2", "100", "", FormulaParamType.Full);
// N10 is registered second, out of its numeric place. Each call is matched to its field by the
// name string, so the order of these calls does not change which field a value belongs to.
AddParam("N10", "233", "11", "750", "", FormulaParamType.Full);
AddParam("N2", "5", "3", "200", "", FormulaParamType.Full);
AddParam("N3", "8", "4", "300", "", FormulaParamType.Full);
AddParam("N4", "13", "5", "400", "", FormulaParamType.Full);
AddParam("N5", "21", "6", "500", "", FormulaParamType.Full);
AddParam("N6", "34", "7", "550", "", FormulaParamType.Full);
AddParam("N7", "55", "8", "600", "", FormulaParamType.Full);
AddParam("N8", "89", "9", "650", "", FormulaParamType.Full);
AddParam("N9", "144", "10", "700", "", FormulaParamType.Full);
}
/// <summary>
/// Run builds every series as a whole-bar expression; none of the steps below loops or branches per
/// bar. The result depends only on DP and the ten period fields, and no intermediate series
/// outlives the call.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// The provider is assigned before any series is read below, so every series that follows is built
// from this call's provider.
base.DataProvider = DP;
// HC is both the source of the open, high and low fields indexed below and the value used directly
// in arithmetic, such as the Price average.
FormulaData HC = STOCKHEIKINASHI;
HC.Name = "HC";
// HO feeds only Price. HH and HL feed the range statistics, the bands and the band tests further
// down.
FormulaData HO = HC["O"];HO.Name = "HO";
FormulaData HH = HC["H"];HH.Name = "HH";
FormulaData HL = HC["L"];HL.Name = "HL";
// The constant 2 is cast to FormulaData so that the series division operator applies. Example: HO
// = 10 and HC = 12 give Price = 11 on that bar.
FormulaData Price = (HO + HC)/(FormulaData) 2;Price.Name = "Price";
// Although named SMA, all ten of these series are EMAs of Price. SMA1 to SMA5 form the fast set,
// using N1 to N5, with defaults 3 to 21.
FormulaData SMA1 = EMA(Price, N1);SMA1.Name = "SMA1";
FormulaData SMA2 = EMA(Price, N2);SMA2.Name = "SMA2";
FormulaData SMA3 = EMA(Price, N3);SMA3.Name = "SMA3";
FormulaData SMA4 = EMA(Price, N4);SMA4.Name = "SMA4";
FormulaData SMA5 = EMA(Price, N5);SMA5.Name = "SMA5";
// SMA1z to SMA5z form the slow set, using N6 to N10, with defaults 34 to 233. They are scored with
// the same ordering table as the fast set, but on a ten-times scale.
FormulaData SMA1z = EMA(Price, N6);SMA1z.Name = "SMA1z";
FormulaData SMA2z = EMA(Price, N7);SMA2z.Name = "SMA2z";
FormulaData SMA3z = EMA(Price, N8);SMA3z.Name = "SMA3z";
FormulaData SMA4z = EMA(Price, N9);SMA4z.Name = "SMA4z";
FormulaData SMA5z = EMA(Price, N10);SMA5z.Name = "SMA5z";
// Each IF returns its score on bars where the condition holds and 0 elsewhere. The & between
// series comparisons requires every link of the chain to be true on that bar. This full
// ascending-period order, such as 105 > 104 > 103 > 102 > 101, scores the top value of 10.
FormulaData P10 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5, 10, 0);P10.Name = "P10";
// Each Con series tests one complete strict ordering of all five fast EMAs. Two conditions that
// describe different orders can never both hold on the same bar. Example: SMA1 = 10, SMA2 = 9,
// SMA3 = 8, SMA5 = 7.5 and SMA4 = 7 match only this line and give 9.
FormulaData Con9A = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4, 9, 0);Con9A.Name = "Con9A";
FormulaData Con9B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5, 9, 0);Con9B.Name = "Con9B";
FormulaData Con9C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5, 9, 0);Con9C.Name = "Con9C";
FormulaData Con9D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5, 9, 0);Con9D.Name = "Con9D";
// Adding the conditions of one score level is the same as taking their logical OR. This works
// because at most one differing order can match, so P9 is either 9 or 0 on any bar.
FormulaData P9 = Con9A+Con9B+Con9C+Con9D;P9.Name = "P9";
FormulaData Con8A = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4, 8, 0);Con8A.Name = "Con8A";
FormulaData Con8B = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4, 8, 0);Con8B.Name = "Con8B";
FormulaData Con8C = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5, 8, 0);Con8C.Name = "Con8C";
FormulaData P8 = Con8A+Con8B+Con8C;P8.Name = "P8";
// Each score level lists its own number of orderings; here P7 sums six. Any ordering not listed at
// some level, and any bar where two compared EMAs are equal, matches nothing and adds 0 to Total.
FormulaData Con7A = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4, 7, 0);Con7A.Name = "Con7A";
FormulaData Con7B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5, 7, 0);Con7B.Name = "Con7B";
FormulaData Con7C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5, 7, 0);Con7C.Name = "Con7C";
FormulaData Con7D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3, 7, 0);Con7D.Name = "Con7D";
FormulaData Con7E = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5, 7, 0);Con7E.Name = "Con7E";
FormulaData Con7F = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5, 7, 0);Con7F.Name = "Con7F";
FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;P7.Name = "P7";
FormulaData Con6A = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4, 6, 0);Con6A.Name = "Con6A";
FormulaData Con6B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4, 6, 0);Con6B.Name = "Con6B";
FormulaData Con6C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4, 6, 0);Con6C.Name = "Con6C";
FormulaData Con6D = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5, 6, 0);Con6D.Name = "Con6D";
FormulaData Con6E = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3, 6, 0);Con6E.Name = "Con6E";
FormulaData Con6F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5, 6, 0);Con6F.Name = "Con6F";
FormulaData Con6G = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3, 6, 0);Con6G.Name = "Con6G";
FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;P6.Name = "P6";
FormulaData Con5A = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4, 5, 0);Con5A.Name = "Con5A";
FormulaData Con5B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4, 5, 0);Con5B.Name = "Con5B";
FormulaData Con5C = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3, 5, 0);Con5C.Name = "Con5C";
FormulaData Con5D = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5, 5, 0);Con5D.Name = "Con5D";
FormulaData Con5E = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3, 5, 0);Con5E.Name = "Con5E";
FormulaData Con5F = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5, 5, 0);Con5F.Name = "Con5F";
FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;P5.Name = "P5";
// The score levels do not follow a single simple rule such as counting misplaced pairs. To move an
// ordering to another score, remove its condition from one level and add it to another, and keep
// each ordering in at most one level.
FormulaData Con4A = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4, 4, 0);Con4A.Name = "Con4A";
FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2, 4, 0);Con4B.Name = "Con4B";
FormulaData Con4C = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5, 4, 0);Con4C.Name = "Con4C";
FormulaData Con4D = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5, 4, 0);Con4D.Name = "Con4D";
FormulaData P4 = Con4A+Con4B+Con4C+Con4D;P4.Name = "P4";
FormulaData Con3A = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4, 3, 0);Con3A.Name = "Con3A";
FormulaData Con3B = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4, 3, 0);Con3B.Name = "Con3B";
FormulaData Con3C = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3, 3, 0);Con3C.Name = "Con3C";
FormulaData Con3D = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2, 3, 0);Con3D.Name = "Con3D";
FormulaData Con3E = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5, 3, 0);Con3E.Name = "Con3E";
FormulaData Con3F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2, 3, 0);Con3F.Name = "Con3F";
FormulaData Con3G = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3, 3, 0);Con3G.Name = "Con3G";
FormulaData Con3H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5, 3, 0);Con3H.Name = "Con3H";
FormulaData Con3I = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5, 3, 0);Con3I.Name = "Con3I";
FormulaData Con3J = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5, 3, 0);Con3J.Name = "Con3J";
FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;P3.Name = "P3";
// The lower positive levels mostly hold orders where SMA1 or SMA2 has fallen toward the bottom.
// The scores only record the table's choice; they are not computed from positions.
FormulaData Con2A = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4, 2, 0);Con2A.Name = "Con2A";
FormulaData Con2B = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4, 2, 0);Con2B.Name = "Con2B";
FormulaData Con2C = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2, 2, 0);Con2C.Name = "Con2C";
FormulaData Con2D = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3, 2, 0);Con2D.Name = "Con2D";
FormulaData Con2E = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5, 2, 0);Con2E.Name = "Con2E";
FormulaData Con2F = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3, 2, 0);Con2F.Name = "Con2F";
FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;P2.Name = "P2";
FormulaData Con1A = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4, 1, 0);Con1A.Name = "Con1A";
FormulaData Con1B = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2, 1, 0);Con1B.Name = "Con1B";
FormulaData Con1C = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3, 1, 0);Con1C.Name = "Con1C";
FormulaData Con1D = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2, 1, 0);Con1D.Name = "Con1D";
FormulaData Con1E = IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3, 1, 0);Con1E.Name = "Con1E";
FormulaData Con1F = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2, 1, 0);Con1F.Name = "Con1F";
FormulaData Con1G = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5, 1, 0);Con1G.Name = "Con1G";
FormulaData Con1H = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3, 1, 0);Con1H.Name = "Con1H";
FormulaData Con1I = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5, 1, 0);Con1I.Name = "Con1I";
FormulaData Con1J = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5, 1, 0);Con1J.Name = "Con1J";
FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;P1.Name = "P1";
// The negative levels mirror the positive ones. Here a slower EMA tends to sit above the faster
// ones, and a matching condition contributes -1.
FormulaData ConM1A = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, -1, 0);ConM1A.Name = "ConM1A";
FormulaData ConM1B = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, -1, 0);ConM1B.Name = "ConM1B";
FormulaData ConM1C = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4, -1, 0);ConM1C.Name = "ConM1C";
FormulaData ConM1D = IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, -1, 0);ConM1D.Name = "ConM1D";
FormulaData ConM1E = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1, -1, 0);ConM1E.Name = "ConM1E";
FormulaData ConM1F = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1, -1, 0);ConM1F.Name = "ConM1F";
FormulaData ConM1G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3, -1, 0);ConM1G.Name = "ConM1G";
FormulaData ConM1H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1, -1, 0);ConM1H.Name = "ConM1H";
FormulaData ConM1I = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2, -1, 0);ConM1I.Name = "ConM1I";
FormulaData ConM1J = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3, -1, 0);ConM1J.Name = "ConM1J";
// M1 is 0 or -1 on any bar, for the same mutual-exclusion reason as the positive sums.
FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;M1.Name = "M1";
FormulaData ConM2A = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3, -2, 0);ConM2A.Name = "ConM2A";
FormulaData ConM2B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4, -2, 0);ConM2B.Name = "ConM2B";
FormulaData ConM2C = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1, -2, 0);ConM2C.Name = "ConM2C";
FormulaData ConM2D = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3, -2, 0);ConM2D.Name = "ConM2D";
FormulaData ConM2E = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2, -2, 0);ConM2E.Name = "ConM2E";
FormulaData ConM2F = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2, -2, 0);ConM2F.Name = "ConM2F";
FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;M2.Name = "M2";
FormulaData ConM3A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, -3, 0);ConM3A.Name = "ConM3A";
FormulaData ConM3B = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, -3, 0);ConM3B.Name = "ConM3B";
FormulaData ConM3C = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, -3, 0);ConM3C.Name = "ConM3C";
FormulaData ConM3D = IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1, -3, 0);ConM3D.Name = "ConM3D";
FormulaData ConM3E = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2, -3, 0);ConM3E.Name = "ConM3E";
FormulaData ConM3F = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, -3, 0);ConM3F.Name = "ConM3F";
FormulaData ConM3G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1, -3, 0);ConM3G.Name = "ConM3G";
FormulaData ConM3H = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1, -3, 0);ConM3H.Name = "ConM3H";
FormulaData ConM3I = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3, -3, 0);ConM3I.Name = "ConM3I";
FormulaData ConM3J = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1, -3, 0);ConM3J.Name = "ConM3J";
FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;M3.Name = "M3";
// The M4 conditions score -4. An example is SMA5 > SMA3 > SMA2 > SMA1 > SMA4, where the slowest
// fast EMA is on top and SMA4 is at the bottom.
FormulaData ConM4A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, -4, 0);ConM4A.Name = "ConM4A";
FormulaData ConM4B = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, -4, 0);ConM4B.Name = "ConM4B";
FormulaData ConM4C = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1, -4, 0);ConM4C.Name = "ConM4C";
FormulaData ConM4D = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1, -4, 0);ConM4D.Name = "ConM4D";
FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D;M4.Name = "M4";
FormulaData ConM5A = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2, -5, 0);ConM5A.Name = "ConM5A";
FormulaData ConM5B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1, -5, 0);ConM5B.Name = "ConM5B";
FormulaData ConM5C = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3, -5, 0);ConM5C.Name = "ConM5C";
FormulaData ConM5D = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2, -5, 0);ConM5D.Name = "ConM5D";
FormulaData ConM5E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3, -5, 0);ConM5E.Name = "ConM5E";
FormulaData ConM5F = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1, -5, 0);ConM5F.Name = "ConM5F";
FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;M5.Name = "M5";
FormulaData ConM6A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -6, 0);ConM6A.Name = "ConM6A";
FormulaData ConM6B = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2, -6, 0);ConM6B.Name = "ConM6B";
FormulaData ConM6C = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1, -6, 0);ConM6C.Name = "ConM6C";
FormulaData ConM6D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -6, 0);ConM6D.Name = "ConM6D";
FormulaData ConM6E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2, -6, 0);ConM6E.Name = "ConM6E";
FormulaData ConM6F = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3, -6, 0);ConM6F.Name = "ConM6F";
FormulaData ConM6G = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2, -6, 0);ConM6G.Name = "ConM6G";
FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;M6.Name = "M6";
FormulaData ConM7A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -7, 0);ConM7A.Name = "ConM7A";
FormulaData ConM7B = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -7, 0);ConM7B.Name = "ConM7B";
FormulaData ConM7C = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1, -7, 0);ConM7C.Name = "ConM7C";
FormulaData ConM7D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -7, 0);ConM7D.Name = "ConM7D";
FormulaData ConM7E = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -7, 0);ConM7E.Name = "ConM7E";
FormulaData ConM7F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1, -7, 0);ConM7F.Name = "ConM7F";
FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;M7.Name = "M7";
FormulaData ConM8A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -8, 0);ConM8A.Name = "ConM8A";
FormulaData ConM8B = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1, -8, 0);ConM8B.Name = "ConM8B";
FormulaData ConM8C = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2, -8, 0);ConM8C.Name = "ConM8C";
FormulaData M8 = ConM8A+ConM8B+ConM8C;M8.Name = "M8";
FormulaData ConM9A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -9, 0);ConM9A.Name = "ConM9A";
FormulaData ConM9B = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -9, 0);ConM9B.Name = "ConM9B";
FormulaData ConM9C = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -9, 0);ConM9C.Name = "ConM9C";
FormulaData ConM9D = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1, -9, 0);ConM9D.Name = "ConM9D";
FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D;M9.Name = "M9";
// M10 is the fully reversed order of P10: each fast EMA lies below every slower one, giving -10.
FormulaData M10 = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -10, 0);M10.Name = "M10";
// Total adds all twenty levels. Since at most one differing ordering matches, it equals the single
// matched score in the range -10 to 10, or 0 on an unlisted order or a tie. The width and color
// attributes set here shape the series only if it is drawn, and Total itself is not returned.
FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;Total.Name = "Total";Total.SetAttrs("Width2,  ColorBlack");
// The slow-set table copies the fast-set orderings level by level on SMA1z to SMA5z, with every
// score multiplied by 10. So P10z is 100 when SMA1z > SMA2z > SMA3z > SMA4z > SMA5z.
FormulaData P10z = IF(SMA1z >SMA2z & SMA2z >SMA3z & SMA3z >SMA4z & SMA4z >SMA5z, 100, 0);P10z.Name = "P10z";
// The conditions here must match the fast-set conditions at the same level. A change to one table
// that is not copied to the other makes the two scores rank orderings differently.
FormulaData Con9Az = IF(SMA1z >SMA2z & SMA2z >SMA3z & SMA3z >SMA5z & SMA5z >SMA4z, 90, 0);Con9Az.Name = "Con9Az";
FormulaData Con9Bz = IF(SMA1z >SMA3z & SMA3z >SMA2z & SMA2z >SMA4z & SMA4z >SMA5z, 90, 0);Con9Bz.Name = "Con9Bz";
FormulaData Con9Cz = IF(SMA2z >SMA1z & SMA1z >SMA3z & SMA3z >SMA4z & SMA4z >SMA5z, 90, 0);Con9Cz.Name = "Con9Cz";
FormulaData Con9Dz = IF(SMA1z >SMA2z & SMA2z >SMA4z & SMA4z >SMA3z & SMA3z >SMA5z, 90, 0);Con9Dz.Name = "Con9Dz";
FormulaData P9z = Con9Az+Con9Bz+Con9Cz+Con9Dz;P9z.Name = "P9z";
FormulaData Con8Az = IF(SMA1z >SMA3z & SMA3z >SMA2z & SMA2z >SMA5z & SMA5z >SMA4z, 80, 0);Con8Az.Name = "Con8Az";
FormulaData Con8Bz = IF(SMA2z >SMA1z & SMA1z >SMA3z & SMA3z >SMA5z & SMA5z >SMA4z, 80, 0);Con8Bz.Name = "Con8Bz";
FormulaData Con8Cz = IF(SMA2z >SMA1z & SMA1z >SMA4z & SMA4z >SMA3z & SMA3z >SMA5z, 80, 0);Con8Cz.Name = "Con8Cz";
FormulaData P8z = Con8Az+Con8Bz+Con8Cz;P8z.Name = "P8z";
FormulaData Con7Az = IF(SMA1z >SMA2z & SMA2z >SMA5z & SMA5z >SMA3z & SMA3z >SMA4z, 70, 0);Con7Az.Name = "Con7Az";
FormulaData Con7Bz = IF(SMA2z >SMA3z & SMA3z >SMA1z & SMA1z >SMA4z & SMA4z >SMA5z, 70, 0);Con7Bz.Name = "Con7Bz";
FormulaData Con7Cz = IF(SMA3z >SMA1z & SMA1z >SMA2z & SMA2z >SMA4z & SMA4z >SMA5z, 70, 0);Con7Cz.Name = "Con7Cz";
FormulaData Con7Dz = IF(SMA1z >SMA2z & SMA2z >SMA4z & SMA4z >SMA5z & SMA5z >SMA3z, 70, 0);Con7Dz.Name = "Con7Dz";
FormulaData Con7Ez = IF(SMA1z >SMA3z & SMA3z >SMA4z & SMA4z >SMA2z & SMA2z >SMA5z, 70, 0);Con7Ez.Name = "Con7Ez";
FormulaData Con7Fz = IF(SMA1z >SMA4z & SMA4z >SMA2z & SMA2z >SMA3z & SMA3z >SMA5z, 70, 0);Con7Fz.Name = "Con7Fz";
FormulaData P7z = Con7Az+Con7Bz+Con7Cz+Con7Dz+Con7Ez+Con7Fz;P7z.Name = "P7z";
FormulaData Con6Az = IF(SMA2z >SMA1z & SMA1z >SMA5z & SMA5z >SMA3z & SMA3z >SMA4z, 60, 0);Con6Az.Name = "Con6Az";
FormulaData Con6Bz = IF(SMA2z >SMA3z & SMA3z >SMA1z & SMA1z >SMA5z & SMA5z >SMA4z, 60, 0);Con6Bz.Name = "Con6Bz";
FormulaData Con6Cz = IF(SMA3z >SMA1z & SMA1z >SMA2z & SMA2z >SMA5z & SMA5z >SMA4z, 60, 0);Con6Cz.Name = "Con6Cz";
FormulaData Con6Dz = IF(SMA3z >SMA2z & SMA2z >SMA1z & SMA1z >SMA4z & SMA4z >SMA5z, 60, 0);Con6Dz.Name = "Con6Dz";
FormulaData Con6Ez = IF(SMA1z >SMA2z & SMA2z >SMA5z & SMA5z >SMA4z & SMA4z >SMA3z, 60, 0);Con6Ez.Name = "Con6Ez";
FormulaData Con6Fz = IF(SMA1z >SMA4z & SMA4z >SMA3z & SMA3z >SMA2z & SMA2z >SMA5z, 60, 0);Con6Fz.Name = "Con6Fz";
FormulaData Con6Gz = IF(SMA2z >SMA1z & SMA1z >SMA4z & SMA4z >SMA5z & SMA5z >SMA3z, 60, 0);Con6Gz.Name = "Con6Gz";
FormulaData P6z = Con6Az+Con6Bz+Con6Cz+Con6Dz+Con6Ez+Con6Fz+Con6Gz;P6z.Name = "P6z";
FormulaData Con5Az = IF(SMA1z >SMA3z & SMA3z >SMA5z & SMA5z >SMA2z & SMA2z >SMA4z, 50, 0);Con5Az.Name = "Con5Az";
FormulaData Con5Bz = IF(SMA3z >SMA2z & SMA2z >SMA1z & SMA1z >SMA5z & SMA5z >SMA4z, 50, 0);Con5Bz.Name = "Con5Bz";
FormulaData Con5Cz = IF(SMA2z >SMA1z & SMA1z >SMA5z & SMA5z >SMA4z & SMA4z >SMA3z, 50, 0);Con5Cz.Name = "Con5Cz";
FormulaData Con5Dz = IF(SMA3z >SMA1z & SMA1z >SMA4z & SMA4z >SMA2z & SMA2z >SMA5z, 50, 0);Con5Dz.Name = "Con5Dz";
FormulaData Con5Ez = IF(SMA1z >SMA4z & SMA4z >SMA2z & SMA2z >SMA5z & SMA5z >SMA3z, 50, 0);Con5Ez.Name = "Con5Ez";
FormulaData Con5Fz = IF(SMA2z >SMA4z & SMA4z >SMA1z & SMA1z >SMA3z & SMA3z >SMA5z, 50, 0);Con5Fz.Name = "Con5Fz";
FormulaData P5z = Con5Az+Con5Bz+Con5Cz+Con5Dz+Con5Ez+Con5Fz;P5z.Name = "P5z";
FormulaData Con4Az = IF(SMA1z >SMA5z & SMA5z >SMA2z & SMA2z >SMA3z & SMA3z >SMA4z, 40, 0);Con4Az.Name = "Con4Az";
FormulaData Con4Bz = IF(SMA1z >SMA3z & SMA3z >SMA4z & SMA4z >SMA5z & SMA5z >SMA2z, 40, 0);Con4Bz.Name = "Con4Bz";
FormulaData Con4Cz = IF(SMA2z >SMA3z & SMA3z >SMA4z & SMA4z >SMA1z & SMA1z >SMA5z, 40, 0);Con4Cz.Name = "Con4Cz";
FormulaData Con4Dz = IF(SMA4z >SMA1z & SMA1z >SMA2z & SMA2z >SMA3z & SMA3z >SMA5z, 40, 0);Con4Dz.Name = "Con4Dz";
FormulaData P4z = Con4Az+Con4Bz+Con4Cz+Con4Dz;P4z.Name = "P4z";
FormulaData Con3Az = IF(SMA1z >SMA5z & SMA5z >SMA3z & SMA3z >SMA2z & SMA2z >SMA4z, 30, 0);Con3Az.Name = "Con3Az";
FormulaData Con3Bz = IF(SMA3z >SMA1z & SMA1z >SMA5z & SMA5z >SMA2z & SMA2z >SMA4z, 30, 0);Con3Bz.Name = "Con3Bz";
FormulaData Con3Cz = IF(SMA1z >SMA5z & SMA5z >SMA2z & SMA2z >SMA4z & SMA4z >SMA3z, 30, 0);Con3Cz.Name = "Con3Cz";
FormulaData Con3Dz = IF(SMA1z >SMA3z & SMA3z >SMA5z & SMA5z >SMA4z & SMA4z >SMA2z, 30, 0);Con3Dz.Name = "Con3Dz";
FormulaData Con3Ez = IF(SMA3z >SMA2z & SMA2z >SMA4z & SMA4z >SMA1z & SMA1z >SMA5z, 30, 0);Con3Ez.Name = "Con3Ez";
FormulaData Con3Fz = IF(SMA1z >SMA4z & SMA4z >SMA3z & SMA3z >SMA5z & SMA5z >SMA2z, 30, 0);Con3Fz.Name = "Con3Fz";
FormulaData Con3Gz = IF(SMA2z >SMA4z & SMA4z >SMA1z & SMA1z >SMA5z & SMA5z >SMA3z, 30, 0);Con3Gz.Name = "Con3Gz";
FormulaData Con3Hz = IF(SMA2z >SMA4z & SMA4z >SMA3z & SMA3z >SMA1z & SMA1z >SMA5z, 30, 0);Con3Hz.Name = "Con3Hz";
FormulaData Con3Iz = IF(SMA4z >SMA1z & SMA1z >SMA3z & SMA3z >SMA2z & SMA2z >SMA5z, 30, 0);Con3Iz.Name = "Con3Iz";
FormulaData Con3Jz = IF(SMA4z >SMA2z & SMA2z >SMA1z & SMA1z >SMA3z & SMA3z >SMA5z, 30, 0);Con3Jz.Name = "Con3Jz";
FormulaData P3z = Con3Az+Con3Bz+Con3Cz+Con3Dz+Con3Ez+Con3Fz+Con3Gz+Con3Hz+Con3Iz+Con3Jz;P3z.Name = "P3z";
FormulaData Con2Az = IF(SMA2z >SMA5z & SMA5z >SMA1z & SMA1z >SMA3z & SMA3z >SMA4z, 20, 0);Con2Az.Name = "Con2Az";
FormulaData Con2Bz = IF(SMA2z >SMA3z & SMA3z >SMA5z & SMA5z >SMA1z & SMA1z >SMA4z, 20, 0);Con2Bz.Name = "Con2Bz";
FormulaData Con2Cz = IF(SMA3z >SMA1z & SMA1z >SMA4z & SMA4z >SMA5z & SMA5z >SMA2z, 20, 0);Con2Cz.Name = "Con2Cz";
FormulaData Con2Dz = IF(SMA1z >SMA4z & SMA4z >SMA5z & SMA5z >SMA2z & SMA2z >SMA3z, 20, 0);Con2Dz.Name = "Con2Dz";
FormulaData Con2Ez = IF(SMA3z >SMA4z & SMA4z >SMA1z & SMA1z >SMA2z & SMA2z >SMA5z, 20, 0);Con2Ez.Name = "Con2Ez";
FormulaData Con2Fz = IF(SMA4z >SMA1z & SMA1z >SMA2z & SMA2z >SMA5z & SMA5z >SMA3z, 20, 0);Con2Fz.Name = "Con2Fz";
FormulaData P2z = Con2Az+Con2Bz+Con2Cz+Con2Dz+Con2Ez+Con2Fz;P2z.Name = "P2z";
FormulaData Con1Az = IF(SMA3z >SMA2z & SMA2z >SMA5z & SMA5z >SMA1z & SMA1z >SMA4z, 10, 0);Con1Az.Name = "Con1Az";
FormulaData Con1Bz = IF(SMA1z >SMA5z & SMA5z >SMA3z & SMA3z >SMA4z & SMA4z >SMA2z, 10, 0);Con1Bz.Name = "Con1Bz";
FormulaData Con1Cz = IF(SMA2z >SMA5z & SMA5z >SMA1z & SMA1z >SMA4z & SMA4z >SMA3z, 10, 0);Con1Cz.Name = "Con1Cz";
FormulaData Con1Dz = IF(SMA3z >SMA1z & SMA1z >SMA5z & SMA5z >SMA4z & SMA4z >SMA2z, 10, 0);Con1Dz.Name = "Con1Dz";
FormulaData Con1Ez = IF(SMA1z >SMA5z & SMA5z >SMA4z & SMA4z >SMA2z & SMA2z >SMA3z, 10, 0);Con1Ez.Name = "Con1Ez";
FormulaData Con1Fz = IF(SMA1z >SMA4z & SMA4z >SMA5z & SMA5z >SMA3z & SMA3z >SMA2z, 10, 0);Con1Fz.Name = "Con1Fz";
FormulaData Con1Gz = IF(SMA3z >SMA4z & SMA4z >SMA2z & SMA2z >SMA1z & SMA1z >SMA5z, 10, 0);Con1Gz.Name = "Con1Gz";
FormulaData Con1Hz = IF(SMA4z >SMA2z & SMA2z >SMA1z & SMA1z >SMA5z & SMA5z >SMA3z, 10, 0);Con1Hz.Name = "Con1Hz";
FormulaData Con1Iz = IF(SMA4z >SMA2z & SMA2z >SMA3z & SMA3z >SMA1z & SMA1z >SMA5z, 10, 0);Con1Iz.Name = "Con1Iz";
FormulaData Con1Jz = IF(SMA4z >SMA3z & SMA3z >SMA1z & SMA1z >SMA2z & SMA2z >SMA5z, 10, 0);Con1Jz.Name = "Con1Jz";
FormulaData P1z = Con1Az+Con1Bz+Con1Cz+Con1Dz+Con1Ez+Con1Fz+Con1Gz+Con1Hz+Con1Iz+Con1Jz;P1z.Name = "P1z";
// From here the negative slow levels use -10 to -100, mirroring M1 to M10 of the fast set.
FormulaData ConM1Az = IF(SMA5z >SMA1z & SMA1z >SMA3z & SMA3z >SMA2z & SMA2z >SMA4z, -10, 0);ConM1Az.Name = "ConM1Az";
FormulaData ConM1Bz = IF(SMA5z >SMA2z & SMA2z >SMA1z & SMA1z >SMA3z & SMA3z >SMA4z, -10, 0);ConM1Bz.Name = "ConM1Bz";
FormulaData ConM1Cz = IF(SMA3z >SMA5z & SMA5z >SMA1z & SMA1z >SMA2z & SMA2z >SMA4z, -10, 0);ConM1Cz.Name = "ConM1Cz";
FormulaData ConM1Dz = IF(SMA5z >SMA1z & SMA1z >SMA2z & SMA2z >SMA4z & SMA4z >SMA3z, -10, 0);ConM1Dz.Name = "ConM1Dz";
FormulaData ConM1Ez = IF(SMA2z >SMA3z & SMA3z >SMA5z & SMA5z >SMA4z & SMA4z >SMA1z, -10, 0);ConM1Ez.Name = "ConM1Ez";
FormulaData ConM1Fz = IF(SMA3z >SMA2z & SMA2z >SMA4z & SMA4z >SMA5z & SMA5z >SMA1z, -10, 0);ConM1Fz.Name = "ConM1Fz";
FormulaData ConM1Gz = IF(SMA2z >SMA4z & SMA4z >SMA5z & SMA5z >SMA1z & SMA1z >SMA3z, -10, 0);ConM1Gz.Name = "ConM1Gz";
FormulaData ConM1Hz = IF(SMA2z >SMA4z & SMA4z >SMA3z & SMA3z >SMA5z & SMA5z >SMA1z, -10, 0);ConM1Hz.Name = "ConM1Hz";
FormulaData ConM1Iz = IF(SMA3z >SMA4z & SMA4z >SMA1z & SMA1z >SMA5z & SMA5z >SMA2z, -10, 0);ConM1Iz.Name = "ConM1Iz";
FormulaData ConM1Jz = IF(SMA4z >SMA1z & SMA1z >SMA5z & SMA5z >SMA2z & SMA2z >SMA3z, -10, 0);ConM1Jz.Name = "ConM1Jz";
FormulaData M1z = ConM1Az+ConM1Bz+ConM1Cz+ConM1Dz+ConM1Ez+ConM1Fz+ConM1Gz+ConM1Hz+ConM1Iz+ConM1Jz;M1z.Name = "M1z";
FormulaData ConM2Az = IF(SMA5z >SMA2z & SMA2z >SMA1z & SMA1z >SMA4z & SMA4z >SMA3z, -20, 0);ConM2Az.Name = "ConM2Az";
FormulaData ConM2Bz = IF(SMA3z >SMA5z & SMA5z >SMA2z & SMA2z >SMA1z & SMA1z >SMA4z, -20, 0);ConM2Bz.Name = "ConM2Bz";
FormulaData ConM2Cz = IF(SMA3z >SMA2z & SMA2z >SMA5z & SMA5z >SMA4z & SMA4z >SMA1z, -20, 0);ConM2Cz.Name = "ConM2Cz";
FormulaData ConM2Dz = IF(SMA2z >SMA5z & SMA5z >SMA4z & SMA4z >SMA1z & SMA1z >SMA3z, -20, 0);ConM2Dz.Name = "ConM2Dz";
FormulaData ConM2Ez = IF(SMA4z >SMA1z & SMA1z >SMA5z & SMA5z >SMA3z & SMA3z >SMA2z, -20, 0);ConM2Ez.Name = "ConM2Ez";
FormulaData ConM2Fz = IF(SMA4z >SMA3z & SMA3z >SMA1z & SMA1z >SMA5z & SMA5z >SMA2z, -20, 0);ConM2Fz.Name = "ConM2Fz";
FormulaData M2z = ConM2Az+ConM2Bz+ConM2Cz+ConM2Dz+ConM2Ez+ConM2Fz;M2z.Name = "M2z";
FormulaData ConM3Az = IF(SMA5z >SMA2z & SMA2z >SMA3z & SMA3z >SMA1z & SMA1z >SMA4z, -30, 0);ConM3Az.Name = "ConM3Az";
FormulaData ConM3Bz = IF(SMA5z >SMA3z & SMA3z >SMA1z & SMA1z >SMA2z & SMA2z >SMA4z, -30, 0);ConM3Bz.Name = "ConM3Bz";
FormulaData ConM3Cz = IF(SMA5z >SMA1z & SMA1z >SMA3z & SMA3z >SMA4z & SMA4z >SMA2z, -30, 0);ConM3Cz.Name = "ConM3Cz";
FormulaData ConM3Dz = IF(SMA2z >SMA5z & SMA5z >SMA3z & SMA3z >SMA4z & SMA4z >SMA1z, -30, 0);ConM3Dz.Name = "ConM3Dz";
FormulaData ConM3Ez = IF(SMA3z >SMA5z & SMA5z >SMA1z & SMA1z >SMA4z & SMA4z >SMA2z, -30, 0);ConM3Ez.Name = "ConM3Ez";
FormulaData ConM3Fz = IF(SMA5z >SMA1z & SMA1z >SMA4z & SMA4z >SMA2z & SMA2z >SMA3z, -30, 0);ConM3Fz.Name = "ConM3Fz";
FormulaData ConM3Gz = IF(SMA2z >SMA4z & SMA4z >SMA5z & SMA5z >SMA3z & SMA3z >SMA1z, -30, 0);ConM3Gz.Name = "ConM3Gz";
FormulaData ConM3Hz = IF(SMA3z >SMA4z & SMA4z >SMA2z & SMA2z >SMA5z & SMA5z >SMA1z, -30, 0);ConM3Hz.Name = "ConM3Hz";
FormulaData ConM3Iz = IF(SMA4z >SMA2z & SMA2z >SMA5z & SMA5z >SMA1z & SMA1z >SMA3z, -30, 0);ConM3Iz.Name = "ConM3Iz";
FormulaData ConM3Jz = IF(SMA4z >SMA2z & SMA2z >SMA3z & SMA3z >SMA5z & SMA5z >SMA1z, -30, 0);ConM3Jz.Name = "ConM3Jz";
FormulaData M3z = ConM3Az+ConM3Bz+ConM3Cz+ConM3Dz+ConM3Ez+ConM3Fz+ConM3Gz+ConM3Hz+ConM3Iz+ConM3Jz;M3z.Name = "M3z";
FormulaData ConM4Az = IF(SMA5z >SMA3z & SMA3z >SMA2z & SMA2z >SMA1z & SMA1z >SMA4z, -40, 0);ConM4Az.Name = "ConM4Az";
FormulaData ConM4Bz = IF(SMA5z >SMA1z & SMA1z >SMA4z & SMA4z >SMA3z & SMA3z >SMA2z, -40, 0);ConM4Bz.Name = "ConM4Bz";
FormulaData ConM4Cz = IF(SMA2z >SMA5z & SMA5z >SMA4z & SMA4z >SMA3z & SMA3z >SMA1z, -40, 0);ConM4Cz.Name = "ConM4Cz";
FormulaData ConM4Dz = IF(SMA4z >SMA3z & SMA3z >SMA2z & SMA2z >SMA5z & SMA5z >SMA1z, -40, 0);ConM4Dz.Name = "ConM4Dz";
FormulaData M4z = ConM4Az+ConM4Bz+ConM4Cz+ConM4Dz;M4z.Name = "M4z";
FormulaData ConM5Az = IF(SMA5z >SMA3z & SMA3z >SMA1z & SMA1z >SMA4z & SMA4z >SMA2z, -50, 0);ConM5Az.Name = "ConM5Az";
FormulaData ConM5Bz = IF(SMA3z >SMA5z & SMA5z >SMA2z & SMA2z >SMA4z & SMA4z >SMA1z, -50, 0);ConM5Bz.Name = "ConM5Bz";
FormulaData ConM5Cz = IF(SMA5z >SMA2z & SMA2z >SMA4z & SMA4z >SMA1z & SMA1z >SMA3z, -50, 0);ConM5Cz.Name = "ConM5Cz";
FormulaData ConM5Dz = IF(SMA3z >SMA4z & SMA4z >SMA5z & SMA5z >SMA1z & SMA1z >SMA2z, -50, 0);ConM5Dz.Name = "ConM5Dz";
FormulaData ConM5Ez = IF(SMA4z >SMA5z & SMA5z >SMA1z & SMA1z >SMA2z & SMA2z >SMA3z, -50, 0);ConM5Ez.Name = "ConM5Ez";
FormulaData ConM5Fz = IF(SMA4z >SMA2z & SMA2z >SMA5z & SMA5z >SMA3z & SMA3z >SMA1z, -50, 0);ConM5Fz.Name = "ConM5Fz";
FormulaData M5z = ConM5Az+ConM5Bz+ConM5Cz+ConM5Dz+ConM5Ez+ConM5Fz;M5z.Name = "M5z";
FormulaData ConM6Az = IF(SMA5z >SMA2z & SMA2z >SMA3z & SMA3z >SMA4z & SMA4z >SMA1z, -60, 0);ConM6Az.Name = "ConM6Az";
FormulaData ConM6Bz = IF(SMA3z >SMA5z & SMA5z >SMA4z & SMA4z >SMA1z & SMA1z >SMA2z, -60, 0);ConM6Bz.Name = "ConM6Bz";
FormulaData ConM6Cz = IF(SMA3z >SMA4z & SMA4z >SMA5z & SMA5z >SMA2z & SMA2z >SMA1z, -60, 0);ConM6Cz.Name = "ConM6Cz";
FormulaData ConM6Dz = IF(SMA5z >SMA4z & SMA4z >SMA1z & SMA1z >SMA2z & SMA2z >SMA3z, -60, 0);ConM6Dz.Name = "ConM6Dz";
FormulaData ConM6Ez = IF(SMA4z >SMA5z & SMA5z >SMA1z & SMA1z >SMA3z & SMA3z >SMA2z, -60, 0);ConM6Ez.Name = "ConM6Ez";
FormulaData ConM6Fz = IF(SMA4z >SMA5z & SMA5z >SMA2z & SMA2z >SMA1z & SMA1z >SMA3z, -60, 0);ConM6Fz.Name = "ConM6Fz";
FormulaData ConM6Gz = IF(SMA4z >SMA3z & SMA3z >SMA5z & SMA5z >SMA1z & SMA1z >SMA2z, -60, 0);ConM6Gz.Name = "ConM6Gz";
FormulaData M6z = ConM6Az+ConM6Bz+ConM6Cz+ConM6Dz+ConM6Ez+ConM6Fz+ConM6Gz;M6z.Name = "M6z";
FormulaData ConM7Az = IF(SMA5z >SMA3z & SMA3z >SMA2z & SMA2z >SMA4z & SMA4z >SMA1z, -70, 0);ConM7Az.Name = "ConM7Az";
FormulaData ConM7Bz = IF(SMA5z >SMA2z & SMA2z >SMA4z & SMA4z >SMA3z & SMA3z >SMA1z, -70, 0);ConM7Bz.Name = "ConM7Bz";
FormulaData ConM7Cz = IF(SMA3z >SMA5z & SMA5z >SMA4z & SMA4z >SMA2z & SMA2z >SMA1z, -70, 0);ConM7Cz.Name = "ConM7Cz";
FormulaData ConM7Dz = IF(SMA5z >SMA4z & SMA4z >SMA1z & SMA1z >SMA3z & SMA3z >SMA2z, -70, 0);ConM7Dz.Name = "ConM7Dz";
FormulaData ConM7Ez = IF(SMA5z >SMA4z & SMA4z >SMA2z & SMA2z >SMA1z & SMA1z >SMA3z, -70, 0);ConM7Ez.Name = "ConM7Ez";
FormulaData ConM7Fz = IF(SMA4z >SMA3z & SMA3z >SMA5z & SMA5z >SMA2z & SMA2z >SMA1z, -70, 0);ConM7Fz.Name = "ConM7Fz";
FormulaData M7z = ConM7Az+ConM7Bz+ConM7Cz+ConM7Dz+ConM7Ez+ConM7Fz;M7z.Name = "M7z";
FormulaData ConM8Az = IF(SMA5z >SMA3z & SMA3z >SMA4z & SMA4z >SMA1z & SMA1z >SMA2z, -80, 0);ConM8Az.Name = "ConM8Az";
FormulaData ConM8Bz = IF(SMA4z >SMA5z & SMA5z >SMA2z & SMA2z >SMA3z & SMA3z >SMA1z, -80, 0);ConM8Bz.Name = "ConM8Bz";
FormulaData ConM8Cz = IF(SMA4z >SMA5z & SMA5z >SMA3z & SMA3z >SMA1z & SMA1z >SMA2z, -80, 0);ConM8Cz.Name = "ConM8Cz";
FormulaData M8z = ConM8Az+ConM8Bz+ConM8Cz;M8z.Name = "M8z";
FormulaData ConM9Az = IF(SMA5z >SMA3z & SMA3z >SMA4z & SMA4z >SMA2z & SMA2z >SMA1z, -90, 0);ConM9Az.Name = "ConM9Az";
FormulaData ConM9Bz = IF(SMA5z >SMA4z & SMA4z >SMA2z & SMA2z >SMA3z & SMA3z >SMA1z, -90, 0);ConM9Bz.Name = "ConM9Bz";
FormulaData ConM9Cz = IF(SMA5z >SMA4z & SMA4z >SMA3z & SMA3z >SMA1z & SMA1z >SMA2z, -90, 0);ConM9Cz.Name = "ConM9Cz";
FormulaData ConM9Dz = IF(SMA4z >SMA5z & SMA5z >SMA3z & SMA3z >SMA2z & SMA2z >SMA1z, -90, 0);ConM9Dz.Name = "ConM9Dz";
FormulaData M9z = ConM9Az+ConM9Bz+ConM9Cz+ConM9Dz;M9z.Name = "M9z";
// M10z holds when SMA5z > SMA4z > SMA3z > SMA2z > SMA1z, meaning the N10 EMA is above all four
// shorter ones, and scores -100.
FormulaData M10z = IF(SMA5z >SMA4z & SMA4z >SMA3z & SMA3z >SMA2z & SMA2z >SMA1z, -100, 0);M10z.Name = "M10z";
// Totalz ranges from -100 to 100 in steps of 10, or is 0 on an unlisted order or a tie among the
// slow EMAs.
FormulaData Totalz = P10z+P9z+P8z+P7z+P6z+P5z+P4z+P3z+P2z+P1z+M10z+M9z+M8z+M7z+M6z+M5z+M4z+M3z+M2z+M1z;Totalz.Name = "Totalz";Totalz.SetAttrs("Width2,  ColorBlack");
// TotalC is the combined score, from -110 to 110. Every direction test below compares TotalC with
// Totalz, and since TotalC - Totalz = Total, this test reduces to the sign of the fast score
// alone. Example: Total = 9 and Totalz = -30 give TotalC = -21, which is above -30, so the
// direction is up even though the slow score is negative.
FormulaData TotalC = Total+Totalz;TotalC.Name = "TotalC";TotalC.SetAttrs("Width2,ColorBlue");
// HHV(HH,2) - LLV(HL,2) is the range of the last two bars: highs 10 and 12 with lows 9 and 8 give
// 12 - 8 = 4. AVTR averages that two-bar range over 20 bars.
FormulaData AVTR = MA(HHV(HH, 2)-LLV(HL, 2), 20);AVTR.Name = "AVTR";
// SD is the 20-bar standard deviation of the same two-bar range. Together with AVTR it sets the
// spacing of the six bands, which sit one SD apart.
FormulaData SD = STD(HHV(HH, 2)-LLV(HL, 2), 20);SD.Name = "SD";
// On up bars (Total > 0), each band is the 20-bar highest of HH minus an offset, so it trails
// below price. On all other bars, including Total = 0, it is the 20-bar lowest of HL plus the
// offset, so it trails above price. Val6 uses the largest offset, AVTR + 4*SD, and so lies
// farthest from price.
FormulaData Val6 = IF((TotalC > Totalz), HHV(HH-AVTR-4*SD, 20), LLV(HL+AVTR+4*SD, 20));Val6.Name = "Val6";Val6.SetAttrs("crossdot");
FormulaData Val5 = IF((TotalC > Totalz), HHV(HH-AVTR-3*SD, 20), LLV(HL+AVTR+3*SD, 20));Val5.Name = "Val5";Val5.SetAttrs("crossdot");
FormulaData Val4 = IF((TotalC > Totalz), HHV(HH-AVTR-2*SD, 20), LLV(HL+AVTR+2*SD, 20));Val4.Name = "Val4";Val4.SetAttrs("crossdot");
// The offsets shrink by one SD per band from Val6 to Val1. On a bar that sets the 20-bar extreme,
// HH = 50, AVTR = 2 and SD = 0.5 give up-band terms of 46, 46.5, 47, 47.5, 48 and 48.5 for Val6
// through Val1.
FormulaData Val3 = IF((TotalC > Totalz), HHV(HH-AVTR-1*SD, 20), LLV(HL+AVTR+1*SD, 20));Val3.Name = "Val3";Val3.SetAttrs("crossdot");
// Val2 uses AVTR alone, with no SD term. The tab and space padding inside the call has no effect
// on the expression.
FormulaData Val2 = IF((TotalC > Totalz), HHV(HH-AVTR 		, 20), LLV(HL+AVTR   	, 20));Val2.Name = "Val2";Val2.SetAttrs("crossdot");
// Val1 is the only band where SD narrows the offset, to AVTR - SD, which puts it nearest to price.
// If SD ever exceeds AVTR, the offset changes sign and Val1 moves to the other side of the high or
// low it is built from.
FormulaData Val1 = IF((TotalC > Totalz), HHV(HH-AVTR+1*SD, 20), LLV(HL+AVTR-1*SD, 20));Val1.Name = "Val1";Val1.SetAttrs("crossdot");
// The PS series score how far price clears the bands. The score is positive only when the
// direction is up and the low is above the band, negative only when it is down and the high is
// below the band, and 0 otherwise, including on Total = 0 bars. PS1 tests the nearest band with
// the largest weight, 6.
FormulaData PS1 = IF(TotalC >Totalz & HL>Val1, 6, IF(TotalC <Totalz & HH<Val1, -6, 0));PS1.Name = "PS1";
FormulaData PS2 = IF(TotalC >Totalz & HL>Val2, 5, IF(TotalC <Totalz & HH<Val2, -5, 0));PS2.Name = "PS2";
FormulaData PS3 = IF(TotalC >Totalz & HL>Val3, 4, IF(TotalC <Totalz & HH<Val3, -4, 0));PS3.Name = "PS3";
FormulaData PS4 = IF(TotalC >Totalz & HL>Val4, 3, IF(TotalC <Totalz & HH<Val4, -3, 0));PS4.Name = "PS4";
FormulaData PS5 = IF(TotalC >Totalz & HL>Val5, 2, IF(TotalC <Totalz & HH<Val5, -2, 0));PS5.Name = "PS5";
// PS6 tests the farthest band, Val6, with weight 1. Because a bar that clears a nearer band in the
// same direction sits past a farther one as well, the six scores along one bar move together. None
// of the PS series is included in the returned package.
FormulaData PS6 = IF(TotalC >Totalz & HL>Val6, 1, IF(TotalC <Totalz & HH<Val6, -1, 0));PS6.Name = "PS6";
// Each FILLRGN call gets a direction test and two neighbouring bands. The five up fills cover Val1
// to Val6 in adjacent pairs, so together they span from the nearest band to the farthest one on
// bars where Total > 0.
FormulaData FLTBlueUp = FILLRGN((TotalC > Totalz), Val1, Val2);FLTBlueUp.SetAttrs("Brush#3000FFFF");
FormulaData FLTGrayUp = FILLRGN((TotalC > Totalz), Val2, Val3);FLTGrayUp.SetAttrs("Brush#40C0C0C0");
FormulaData FLTYellowUp = FILLRGN((TotalC > Totalz), Val3, Val4);FLTYellowUp.SetAttrs("Brush#30FFFF00");
FormulaData FLTGreenUp = FILLRGN((TotalC > Totalz), Val4, Val5);FLTGreenUp.SetAttrs("Brush#40ADFF2F");
FormulaData FLTRedUp = FILLRGN((TotalC > Totalz), Val5, Val6);FLTRedUp.SetAttrs("Brush#25FF0000");
// The down fills reuse the same band pairs with the strict TotalC < Totalz test, that is Total <
// 0. On a bar where Total is exactly 0, neither set of fills is active, even though the bands take
// their above-price values there. The brush strings differ from the up set only in their first two
// hex digits.
FormulaData FLTBlueDn = FILLRGN((TotalC < Totalz), Val1, Val2);FLTBlueDn.SetAttrs("Brush#4500FFFF");
FormulaData FLTGrayDn = FILLRGN((TotalC < Totalz), Val2, Val3);FLTGrayDn.SetAttrs("Brush#60C0C0C0");
FormulaData FLTYellowDn = FILLRGN((TotalC < Totalz), Val3, Val4);FLTYellowDn.SetAttrs("Brush#50FFFF00");
FormulaData FLTGreenDn = FILLRGN((TotalC < Totalz), Val4, Val5);FLTGreenDn.SetAttrs("Brush#60ADFF2F");
FormulaData FLTRedDn = FILLRGN((TotalC < Totalz), Val5, Val6);FLTRedDn.SetAttrs("Brush#45FF0000");
// The package holds only the ten fill series, up set then down set. The scores, bands and PS
// series feed these fills but are not returned. To show any of them, it must be added to this
// array.
return new FormulaPackage(new FormulaData[]{FLTBlueUp,FLTGrayUp,FLTYellowUp,FLTGreenUp,FLTRedUp,FLTBlueDn,FLTGrayDn,FLTYellowDn,FLTGreenDn,FLTRedDn}, "");
}
/// <summary>
/// The long name returned here is a fixed string, independent of the parameters and the data.
/// </summary>
public override string  LongName
        {
            get
            {
                return "Plot on Price";
            }
        }
/// <summary>
/// Description returns an empty string, and no other member of this class reads it.
/// </summary>
public override string  Description
        {
            get
            {
                return "";
            }
        }
}
}
