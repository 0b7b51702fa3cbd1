/*
 * Reduces one hundred HK_PctB input series to a single Event series. The inputs fall into ten
 * groups; the group with base period n reads HK_PctB at periods n, 2n and so on up to 10n, for n
 * from 3 to 12, all with second argument 2. Run folds each group into a linearly weighted mean and
 * turns each mean into a 0/1 vote against 0.50. It then scales the vote count to a 0–100 Total and
 * passes Total with the level 50 to CROSSBELOW. Everything is built in that order inside one Run
 * call, from the provider that call receives.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

//FML-f:HK.HK_PctB(3,2)[B]
//FML-f:HK.HK_PctB(6,2)[B]
//FML-f:HK.HK_PctB(9,2)[B]
//FML-f:HK.HK_PctB(12,2)[B]
//FML-f:HK.HK_PctB(15,2)[B]
//FML-f:HK.HK_PctB(18,2)[B]
//FML-f:HK.HK_PctB(21,2)[B]
//FML-f:HK.HK_PctB(24,2)[B]
//FML-f:HK.HK_PctB(27,2)[B]
//FML-f:HK.HK_PctB(30,2)[B]
//FML-f:HK.HK_PctB(4,2)[B]
//FML-f:HK.HK_PctB(8,2)[B]
//FML-f:HK.HK_PctB(12,2)[B]
//FML-f:HK.HK_PctB(16,2)[B]
//FML-f:HK.HK_PctB(20,2)[B]
//FML-f:HK.HK_PctB(24,2)[B]
//FML-f:HK.HK_PctB(28,2)[B]
//FML-f:HK.HK_PctB(32,2)[B]
//FML-f:HK.HK_PctB(36,2)[B]
//FML-f:HK.HK_PctB(40,2)[B]
//FML-f:HK.HK_PctB(5,2)[B]
//FML-f:HK.HK_PctB(10,2)[B]
//FML-f:HK.HK_PctB(15,2)[B]
//FML-f:HK.HK_PctB(20,2)[B]
//FML-f:HK.HK_PctB(25,2)[B]
//FML-f:HK.HK_PctB(30,2)[B]
//FML-f:HK.HK_PctB(35,2)[B]
//FML-f:HK.HK_PctB(40,2)[B]
//FML-f:HK.HK_PctB(45,2)[B]
//FML-f:HK.HK_PctB(50,2)[B]
//FML-f:HK.HK_PctB(6,2)[B]
//FML-f:HK.HK_PctB(12,2)[B]
//FML-f:HK.HK_PctB(18,2)[B]
//FML-f:HK.HK_PctB(24,2)[B]
//FML-f:HK.HK_PctB(30,2)[B]
//FML-f:HK.HK_PctB(36,2)[B]
//FML-f:HK.HK_PctB(42,2)[B]
//FML-f:HK.HK_PctB(48,2)[B]
//FML-f:HK.HK_PctB(54,2)[B]
//FML-f:HK.HK_PctB(60,2)[B]
//FML-f:HK.HK_PctB(7,2)[B]
//FML-f:HK.HK_PctB(14,2)[B]
//FML-f:HK.HK_PctB(21,2)[B]
//FML-f:HK.HK_PctB(28,2)[B]
//FML-f:HK.HK_PctB(35,2)[B]
//FML-f:HK.HK_PctB(42,2)[B]
//FML-f:HK.HK_PctB(49,2)[B]
//FML-f:HK.HK_PctB(56,2)[B]
//FML-f:HK.HK_PctB(63,2)[B]
//FML-f:HK.HK_PctB(70,2)[B]
//FML-f:HK.HK_PctB(8,2)[B]
//FML-f:HK.HK_PctB(16,2)[B]
//FML-f:HK.HK_PctB(24,2)[B]
//FML-f:HK.HK_PctB(32,2)[B]
//FML-f:HK.HK_PctB(40,2)[B]
//FML-f:HK.HK_PctB(48,2)[B]
//FML-f:HK.HK_PctB(56,2)[B]
//FML-f:HK.HK_PctB(64,2)[B]
//FML-f:HK.HK_PctB(72,2)[B]
//FML-f:HK.HK_PctB(80,2)[B]
//FML-f:HK.HK_PctB(9,2)[B]
//FML-f:HK.HK_PctB(18,2)[B]
//FML-f:HK.HK_PctB(27,2)[B]
//FML-f:HK.HK_PctB(36,2)[B]
//FML-f:HK.HK_PctB(45,2)[B]
//FML-f:HK.HK_PctB(54,2)[B]
//FML-f:HK.HK_PctB(63,2)[B]
//FML-f:HK.HK_PctB(72,2)[B]
//FML-f:HK.HK_PctB(81,2)[B]
//FML-f:HK.HK_PctB(90,2)[B]
//FML-f:HK.HK_PctB(10,2)[B]
//FML-f:HK.HK_PctB(20,2)[B]
//FML-f:HK.HK_PctB(30,2)[B]
//FML-f:HK.HK_PctB(40,2)[B]
//FML-f:HK.HK_PctB(50,2)[B]
//FML-f:HK.HK_PctB(60,2)[B]
//FML-f:HK.HK_PctB(70,2)[B]
//FML-f:HK.HK_PctB(80,2)[B]
//FML-f:HK.HK_PctB(90,2)[B]
//FML-f:HK.HK_PctB(100,2)[B]
//FML-f:HK.HK_PctB(11,2)[B]
//FML-f:HK.HK_PctB(22,2)[B]
//FML-f:HK.HK_PctB(33,2)[B]
//FML-f:HK.HK_PctB(44,2)[B]
//FML-f:HK.HK_PctB(55,2)[B]
//FML-f:HK.HK_PctB(66,2)[B]
//FML-f:HK.HK_PctB(77,2)[B]
//FML-f:HK.HK_PctB(88,2)[B]
//FML-f:HK.HK_PctB(99,2)[B]
//FML-f:HK.HK_PctB(110,2)[B]
//FML-f:HK.HK_PctB(12,2)[B]
//FML-f:HK.HK_PctB(24,2)[B]
//FML-f:HK.HK_PctB(36,2)[B]
//FML-f:HK.HK_PctB(48,2)[B]
//FML-f:HK.HK_PctB(60,2)[B]
//FML-f:HK.HK_PctB(72,2)[B]
//FML-f:HK.HK_PctB(84,2)[B]
//FML-f:HK.HK_PctB(96,2)[B]
//FML-f:HK.HK_PctB(108,2)[B]
//FML-f:HK.HK_PctB(120,2)[B]

namespace VALLATRO.HK
{
/// <summary>
/// The category places this formula in the LANDERA group alongside the HK_PctB formulas it reads.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_Pct_B_Weighted_XB50 : FormulaBase
{
    /// <summary>
    /// LongName is the same text as the Name given to the one series that Run returns.
    /// </summary>
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return @""; } }

    public HK_Oracle_Bands_Pct_B_Weighted_XB50()
    {
    }

    /// <summary>
    /// Builds the whole chain from raw inputs to Event on every call, in a fixed order: read
    /// inputs, then weighted means, then votes, then Total, then Event. Each step combines
    /// FormulaData values with arithmetic operators and the base-class IF and CROSSBELOW, so every
    /// intermediate is a series rather than a single number. Each intermediate gets a Name that
    /// matches its variable.
    /// </summary>
    public override FormulaPackage Run( IDataProvider DP )
    {
        // Stores the provider on the base class at the start of the run, before any input is read;
        // the FML calls below also receive DP directly.
        DataProvider = DP;

		#region Inputs

		// Group B has base period 3, so it reads periods 3 through 30 in steps of 3. The same FML
		// text recurs across groups; for example, HK_PctB(12,2)[B] is read as B4, D3, F2 and P1.
		// Each slot is its own variable, so editing one period string changes only that one slot.
		FormulaData B1 = FML(DP,"HK.HK_PctB(3,2)[B]"); B1.Name="B1";
		FormulaData B2 = FML(DP,"HK.HK_PctB(6,2)[B]"); B2.Name="B2";
		FormulaData B3 = FML(DP,"HK.HK_PctB(9,2)[B]"); B3.Name="B3";
		FormulaData B4 = FML(DP,"HK.HK_PctB(12,2)[B]"); B4.Name="B4";
		FormulaData B5 = FML(DP,"HK.HK_PctB(15,2)[B]"); B5.Name="B5";
		FormulaData B6 = FML(DP,"HK.HK_PctB(18,2)[B]"); B6.Name="B6";
		FormulaData B7 = FML(DP,"HK.HK_PctB(21,2)[B]"); B7.Name="B7";
		FormulaData B8 = FML(DP,"HK.HK_PctB(24,2)[B]"); B8.Name="B8";
		FormulaData B9 = FML(DP,"HK.HK_PctB(27,2)[B]"); B9.Name="B9";
		FormulaData B10 = FML(DP,"HK.HK_PctB(30,2)[B]"); B10.Name="B10";
		// Weighted mean with weights 1 to 10 on members 1 to 10; 1+2+…+10 = 55, so the weights sum
		// to one. If every member reads 0.6, BT = 0.6·55/55 = 0.6. The longest period carries
		// 10/55 ≈ 18% of the result and the shortest only 1/55 ≈ 2%. Worked case: if only B8, B9
		// and B10 read 1.0 and the rest read 0, BT = 27/55 ≈ 0.49. If B7 also reads 1.0, BT =
		// 34/55 ≈ 0.62.
		FormulaData BT = (B1+2*B2+3*B3+4*B4+5*B5+6*B6+7*B7+8*B8+9*B9+10*B10)/55; BT.Name="BT";
		// Groups D, E, F, G, J, K, M, N and P repeat the group B pattern with base periods 4
		// through 12. Each group keeps the same ten-member layout and the same divisor of 55, so
		// every group mean stays on the same scale as its inputs.
		FormulaData D1 = FML(DP,"HK.HK_PctB(4,2)[B]"); D1.Name="D1";
		FormulaData D2 = FML(DP,"HK.HK_PctB(8,2)[B]"); D2.Name="D2";
		FormulaData D3 = FML(DP,"HK.HK_PctB(12,2)[B]"); D3.Name="D3";
		FormulaData D4 = FML(DP,"HK.HK_PctB(16,2)[B]"); D4.Name="D4";
		FormulaData D5 = FML(DP,"HK.HK_PctB(20,2)[B]"); D5.Name="D5";
		FormulaData D6 = FML(DP,"HK.HK_PctB(24,2)[B]"); D6.Name="D6";
		FormulaData D7 = FML(DP,"HK.HK_PctB(28,2)[B]"); D7.Name="D7";
		FormulaData D8 = FML(DP,"HK.HK_PctB(32,2)[B]"); D8.Name="D8";
		FormulaData D9 = FML(DP,"HK.HK_PctB(36,2)[B]"); D9.Name="D9";
		FormulaData D10 = FML(DP,"HK.HK_PctB(40,2)[B]"); D10.Name="D10";
		FormulaData DT = (D1+2*D2+3*D3+4*D4+5*D5+6*D6+7*D7+8*D8+9*D9+10*D10)/55; DT.Name="DT";
		FormulaData E1 = FML(DP,"HK.HK_PctB(5,2)[B]"); E1.Name="E1";
		FormulaData E2 = FML(DP,"HK.HK_PctB(10,2)[B]"); E2.Name="E2";
		FormulaData E3 = FML(DP,"HK.HK_PctB(15,2)[B]"); E3.Name="E3";
		FormulaData E4 = FML(DP,"HK.HK_PctB(20,2)[B]"); E4.Name="E4";
		FormulaData E5 = FML(DP,"HK.HK_PctB(25,2)[B]"); E5.Name="E5";
		FormulaData E6 = FML(DP,"HK.HK_PctB(30,2)[B]"); E6.Name="E6";
		FormulaData E7 = FML(DP,"HK.HK_PctB(35,2)[B]"); E7.Name="E7";
		FormulaData E8 = FML(DP,"HK.HK_PctB(40,2)[B]"); E8.Name="E8";
		FormulaData E9 = FML(DP,"HK.HK_PctB(45,2)[B]"); E9.Name="E9";
		FormulaData E10 = FML(DP,"HK.HK_PctB(50,2)[B]"); E10.Name="E10";
		FormulaData ET = (E1+2*E2+3*E3+4*E4+5*E5+6*E6+7*E7+8*E8+9*E9+10*E10)/55; ET.Name="ET";
		FormulaData F1 = FML(DP,"HK.HK_PctB(6,2)[B]"); F1.Name="F1";
		FormulaData F2 = FML(DP,"HK.HK_PctB(12,2)[B]"); F2.Name="F2";
		FormulaData F3 = FML(DP,"HK.HK_PctB(18,2)[B]"); F3.Name="F3";
		FormulaData F4 = FML(DP,"HK.HK_PctB(24,2)[B]"); F4.Name="F4";
		FormulaData F5 = FML(DP,"HK.HK_PctB(30,2)[B]"); F5.Name="F5";
		FormulaData F6 = FML(DP,"HK.HK_PctB(36,2)[B]"); F6.Name="F6";
		FormulaData F7 = FML(DP,"HK.HK_PctB(42,2)[B]"); F7.Name="F7";
		FormulaData F8 = FML(DP,"HK.HK_PctB(48,2)[B]"); F8.Name="F8";
		FormulaData F9 = FML(DP,"HK.HK_PctB(54,2)[B]"); F9.Name="F9";
		FormulaData F10 = FML(DP,"HK.HK_PctB(60,2)[B]"); F10.Name="F10";
		FormulaData FT = (F1+2*F2+3*F3+4*F4+5*F5+6*F6+7*F7+8*F8+9*F9+10*F10)/55; FT.Name="FT";
		FormulaData G1 = FML(DP,"HK.HK_PctB(7,2)[B]"); G1.Name="G1";
		FormulaData G2 = FML(DP,"HK.HK_PctB(14,2)[B]"); G2.Name="G2";
		FormulaData G3 = FML(DP,"HK.HK_PctB(21,2)[B]"); G3.Name="G3";
		FormulaData G4 = FML(DP,"HK.HK_PctB(28,2)[B]"); G4.Name="G4";
		FormulaData G5 = FML(DP,"HK.HK_PctB(35,2)[B]"); G5.Name="G5";
		FormulaData G6 = FML(DP,"HK.HK_PctB(42,2)[B]"); G6.Name="G6";
		FormulaData G7 = FML(DP,"HK.HK_PctB(49,2)[B]"); G7.Name="G7";
		FormulaData G8 = FML(DP,"HK.HK_PctB(56,2)[B]"); G8.Name="G8";
		FormulaData G9 = FML(DP,"HK.HK_PctB(63,2)[B]"); G9.Name="G9";
		FormulaData G10 = FML(DP,"HK.HK_PctB(70,2)[B]"); G10.Name="G10";
		FormulaData GT = (G1+2*G2+3*G3+4*G4+5*G5+6*G6+7*G7+8*G8+9*G9+10*G10)/55; GT.Name="GT";
		FormulaData J1 = FML(DP,"HK.HK_PctB(8,2)[B]"); J1.Name="J1";
		FormulaData J2 = FML(DP,"HK.HK_PctB(16,2)[B]"); J2.Name="J2";
		FormulaData J3 = FML(DP,"HK.HK_PctB(24,2)[B]"); J3.Name="J3";
		FormulaData J4 = FML(DP,"HK.HK_PctB(32,2)[B]"); J4.Name="J4";
		FormulaData J5 = FML(DP,"HK.HK_PctB(40,2)[B]"); J5.Name="J5";
		FormulaData J6 = FML(DP,"HK.HK_PctB(48,2)[B]"); J6.Name="J6";
		FormulaData J7 = FML(DP,"HK.HK_PctB(56,2)[B]"); J7.Name="J7";
		FormulaData J8 = FML(DP,"HK.HK_PctB(64,2)[B]"); J8.Name="J8";
		FormulaData J9 = FML(DP,"HK.HK_PctB(72,2)[B]"); J9.Name="J9";
		FormulaData J10 = FML(DP,"HK.HK_PctB(80,2)[B]"); J10.Name="J10";
		FormulaData JT = (J1+2*J2+3*J3+4*J4+5*J5+6*J6+7*J7+8*J8+9*J9+10*J10)/55; JT.Name="JT";
		FormulaData K1 = FML(DP,"HK.HK_PctB(9,2)[B]"); K1.Name="K1";
		FormulaData K2 = FML(DP,"HK.HK_PctB(18,2)[B]"); K2.Name="K2";
		FormulaData K3 = FML(DP,"HK.HK_PctB(27,2)[B]"); K3.Name="K3";
		FormulaData K4 = FML(DP,"HK.HK_PctB(36,2)[B]"); K4.Name="K4";
		FormulaData K5 = FML(DP,"HK.HK_PctB(45,2)[B]"); K5.Name="K5";
		FormulaData K6 = FML(DP,"HK.HK_PctB(54,2)[B]"); K6.Name="K6";
		FormulaData K7 = FML(DP,"HK.HK_PctB(63,2)[B]"); K7.Name="K7";
		FormulaData K8 = FML(DP,"HK.HK_PctB(72,2)[B]"); K8.Name="K8";
		FormulaData K9 = FML(DP,"HK.HK_PctB(81,2)[B]"); K9.Name="K9";
		FormulaData K10 = FML(DP,"HK.HK_PctB(90,2)[B]"); K10.Name="K10";
		FormulaData KT = (K1+2*K2+3*K3+4*K4+5*K5+6*K6+7*K7+8*K8+9*K9+10*K10)/55; KT.Name="KT";
		FormulaData M1 = FML(DP,"HK.HK_PctB(10,2)[B]"); M1.Name="M1";
		FormulaData M2 = FML(DP,"HK.HK_PctB(20,2)[B]"); M2.Name="M2";
		FormulaData M3 = FML(DP,"HK.HK_PctB(30,2)[B]"); M3.Name="M3";
		FormulaData M4 = FML(DP,"HK.HK_PctB(40,2)[B]"); M4.Name="M4";
		FormulaData M5 = FML(DP,"HK.HK_PctB(50,2)[B]"); M5.Name="M5";
		FormulaData M6 = FML(DP,"HK.HK_PctB(60,2)[B]"); M6.Name="M6";
		FormulaData M7 = FML(DP,"HK.HK_PctB(70,2)[B]"); M7.Name="M7";
		FormulaData M8 = FML(DP,"HK.HK_PctB(80,2)[B]"); M8.Name="M8";
		FormulaData M9 = FML(DP,"HK.HK_PctB(90,2)[B]"); M9.Name="M9";
		FormulaData M10 = FML(DP,"HK.HK_PctB(100,2)[B]"); M10.Name="M10";
		FormulaData MT = (M1+2*M2+3*M3+4*M4+5*M5+6*M6+7*M7+8*M8+9*M9+10*M10)/55; MT.Name="MT";
		FormulaData N1 = FML(DP,"HK.HK_PctB(11,2)[B]"); N1.Name="N1";
		FormulaData N2 = FML(DP,"HK.HK_PctB(22,2)[B]"); N2.Name="N2";
		FormulaData N3 = FML(DP,"HK.HK_PctB(33,2)[B]"); N3.Name="N3";
		FormulaData N4 = FML(DP,"HK.HK_PctB(44,2)[B]"); N4.Name="N4";
		FormulaData N5 = FML(DP,"HK.HK_PctB(55,2)[B]"); N5.Name="N5";
		FormulaData N6 = FML(DP,"HK.HK_PctB(66,2)[B]"); N6.Name="N6";
		FormulaData N7 = FML(DP,"HK.HK_PctB(77,2)[B]"); N7.Name="N7";
		FormulaData N8 = FML(DP,"HK.HK_PctB(88,2)[B]"); N8.Name="N8";
		FormulaData N9 = FML(DP,"HK.HK_PctB(99,2)[B]"); N9.Name="N9";
		FormulaData N10 = FML(DP,"HK.HK_PctB(110,2)[B]"); N10.Name="N10";
		FormulaData NT = (N1+2*N2+3*N3+4*N4+5*N5+6*N6+7*N7+8*N8+9*N9+10*N10)/55; NT.Name="NT";
		// Group P has the largest base, 12, so P10 reads HK_PctB(120,2), the longest period in the
		// formula. Adding a group with a larger base would need a matching term in both the rules
		// and Total below.
		FormulaData P1 = FML(DP,"HK.HK_PctB(12,2)[B]"); P1.Name="P1";
		FormulaData P2 = FML(DP,"HK.HK_PctB(24,2)[B]"); P2.Name="P2";
		FormulaData P3 = FML(DP,"HK.HK_PctB(36,2)[B]"); P3.Name="P3";
		FormulaData P4 = FML(DP,"HK.HK_PctB(48,2)[B]"); P4.Name="P4";
		FormulaData P5 = FML(DP,"HK.HK_PctB(60,2)[B]"); P5.Name="P5";
		FormulaData P6 = FML(DP,"HK.HK_PctB(72,2)[B]"); P6.Name="P6";
		FormulaData P7 = FML(DP,"HK.HK_PctB(84,2)[B]"); P7.Name="P7";
		FormulaData P8 = FML(DP,"HK.HK_PctB(96,2)[B]"); P8.Name="P8";
		FormulaData P9 = FML(DP,"HK.HK_PctB(108,2)[B]"); P9.Name="P9";
		FormulaData P10 = FML(DP,"HK.HK_PctB(120,2)[B]"); P10.Name="P10";
		FormulaData PT = (P1+2*P2+3*P3+4*P4+5*P5+6*P6+7*P7+8*P8+9*P9+10*P10)/55; PT.Name="PT";

		#endregion

		#region Rules
		// Each rule turns one group mean into a 0/1 vote: A5 votes for group B, A10 for group D,
		// and so on in order up to A50 for group P. The comparison is inclusive, so a mean of
		// exactly 0.50 votes 1. With the weighted mean above, ones in the four longest members
		// alone (34/55) are enough to pass, but ones in the three longest alone (27/55) are not.
		FormulaData A5  = IF(BT>=0.50,1,0);  A5.Name="A5";
    	FormulaData A10 = IF(DT>=0.50,1,0); A10.Name="A10";
    	FormulaData A15 = IF(ET>=0.50,1,0); A15.Name="A15";
    	FormulaData A20 = IF(FT>=0.50,1,0); A20.Name="A20";
    	FormulaData A25 = IF(GT>=0.50,1,0); A25.Name="A25";
    	FormulaData A30 = IF(JT>=0.50,1,0); A30.Name="A30";
    	FormulaData A35 = IF(KT>=0.50,1,0); A35.Name="A35";
    	FormulaData A40 = IF(MT>=0.50,1,0); A40.Name="A40";
    	FormulaData A45 = IF(NT>=0.50,1,0); A45.Name="A45";
    	FormulaData A50 = IF(PT>=0.50,1,0); A50.Name="A50";
		#endregion

		// Final Result
		FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
		FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");

		// CROSSBELOW compares Total against the fixed level 50. Total moves in steps of 10, so it
		// can sit exactly on 50 when five of the ten groups pass. On a single bar it can also jump
		// across 50 by several steps at once, for instance from 70 to 30 when four groups flip
		// together.
		FormulaData Event = CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("Width2,ColorRed");

        // The returned array holds Event alone. Total takes part in the result only through its
        // use in Event.
        return new FormulaPackage( new FormulaData[] { Event

			} , "");
	}
}
}
