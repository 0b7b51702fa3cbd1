/*
 * Builds a banded trend score from bar data. For each of twenty periods, 4 through 80 in steps of
 * 4, it smooths the open/close midpoint with a two-pole Butterworth filter and compares LRC of C
 * at the same period against that band. Each comparison becomes a 0/1 latch, and each latch is
 * also exported lagged one and two bars and as a flip signal. The twenty latches are summed and
 * scaled into a 0–400 Total, which a 3-bar MA then smooths. All of this happens in one pass inside
 * Run, which returns every series in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_PS_LRC_Buttered_4_Thru_80_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_PS_LRC_Buttered_4_Thru_80_Template() : base()
		{
		}

		/// <summary>
		/// DP is stored on DataProvider before any series expression is built, so OPEN, CLOSE, C
		/// and the filters below are all created after the provider is in place. Each series is
		/// given a Name matching its variable so it can be told apart in the returned package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The filter input is the bar midpoint, (OPEN + CLOSE) / 2. For example, open 10 and
			// close 12 give 11. B1 uses the shortest period, 4.
			var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
			B1.Name = "B1";

			// Band n uses period 4 × n, so B2 is 8, B10 is 40 and B20 is 80. Changing one period
			// means changing both the band here and the matching LRC period below, because each
			// pair must stay aligned.
			var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
			B2.Name = "B2";
			var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			B3.Name = "B3";
			var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
			B4.Name = "B4";
			var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
			B5.Name = "B5";
			var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
			B6.Name = "B6";
			var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
			B7.Name = "B7";
			var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
			B8.Name = "B8";
			var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
			B9.Name = "B9";
			var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
			B10.Name = "B10";
			var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
			B11.Name = "B11";
			var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
			B12.Name = "B12";
			var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
			B13.Name = "B13";
			var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
			B14.Name = "B14";
			var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			B15.Name = "B15";
			var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
			B16.Name = "B16";
			var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
			B17.Name = "B17";
			var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
			B18.Name = "B18";
			var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
			B19.Name = "B19";
			var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
			B20.Name = "B20";

			
			// Dn is true where LRC of C with period 4 × n is strictly above band Bn, and En is
			// true where it is strictly below. On a bar where the two are exactly equal, neither
			// flag is set.
			var D1 = LRC(C, 4) > B1;
			D1.Name = "D1";
			var E1 = LRC(C, 4) < B1;
			E1.Name = "E1";
			var D2 = LRC(C, 8) > B2;
			D2.Name = "D2";
			var E2 = LRC(C, 8) < B2;
			E2.Name = "E2";
			var D3 = LRC(C, 12) > B3;
			D3.Name = "D3";
			var E3 = LRC(C, 12) < B3;
			E3.Name = "E3";
			var D4 = LRC(C, 16) > B4;
			D4.Name = "D4";
			var E4 = LRC(C, 16) < B4;
			E4.Name = "E4";
			var D5 = LRC(C, 20) > B5;
			D5.Name = "D5";
			var E5 = LRC(C, 20) < B5;
			E5.Name = "E5";
			var D6 = LRC(C, 24) > B6;
			D6.Name = "D6";
			var E6 = LRC(C, 24) < B6;
			E6.Name = "E6";
			var D7 = LRC(C, 28) > B7;
			D7.Name = "D7";
			var E7 = LRC(C, 28) < B7;
			E7.Name = "E7";
			var D8 = LRC(C, 32) > B8;
			D8.Name = "D8";
			var E8 = LRC(C, 32) < B8;
			E8.Name = "E8";
			var D9 = LRC(C, 36) > B9;
			D9.Name = "D9";
			var E9 = LRC(C, 36) < B9;
			E9.Name = "E9";
			var D10 = LRC(C, 40) > B10;
			D10.Name = "D10";
			var E10 = LRC(C, 40) < B10;
			E10.Name = "E10";
			var D11 = LRC(C, 44) > B11;
			D11.Name = "D11";
			var E11 = LRC(C, 44) < B11;
			E11.Name = "E11";
			var D12 = LRC(C, 48) > B12;
			D12.Name = "D12";
			var E12 = LRC(C, 48) < B12;
			E12.Name = "E12";
			var D13 = LRC(C, 52) > B13;
			D13.Name = "D13";
			var E13 = LRC(C, 52) < B13;
			E13.Name = "E13";
			var D14 = LRC(C, 56) > B14;
			D14.Name = "D14";
			var E14 = LRC(C, 56) < B14;
			E14.Name = "E14";
			var D15 = LRC(C, 60) > B15;
			D15.Name = "D15";
			var E15 = LRC(C, 60) < B15;
			E15.Name = "E15";
			var D16 = LRC(C, 64) > B16;
			D16.Name = "D16";
			var E16 = LRC(C, 64) < B16;
			E16.Name = "E16";
			var D17 = LRC(C, 68) > B17;
			D17.Name = "D17";
			var E17 = LRC(C, 68) < B17;
			E17.Name = "E17";
			var D18 = LRC(C, 72) > B18;
			D18.Name = "D18";
			var E18 = LRC(C, 72) < B18;
			E18.Name = "E18";
			var D19 = LRC(C, 76) > B19;
			D19.Name = "D19";
			var E19 = LRC(C, 76) < B19;
			E19.Name = "E19";
			var D20 = LRC(C, 80) > B20;
			D20.Name = "D20";
			var E20 = LRC(C, 80) < B20;
			E20.Name = "E20";

			// An is 1 when the most recent bar with Dn true is newer than the most recent bar with
			// En true, and 0 otherwise. For example, if D1 last held 2 bars ago and E1 5 bars ago,
			// 2 < 5 gives A1 = 1. A tie gives 0. On bars where neither flag fires, both counts
			// grow together, so An keeps its previous state until the next strict crossing.
			var A1 = IF((BARSSINCE(D1) < BARSSINCE(E1)), 1, 0);
			A1.Name = "A1";
			var A2 = IF((BARSSINCE(D2) < BARSSINCE(E2)), 1, 0);
			A2.Name = "A2";
			var A3 = IF((BARSSINCE(D3) < BARSSINCE(E3)), 1, 0);
			A3.Name = "A3";
			var A4 = IF((BARSSINCE(D4) < BARSSINCE(E4)), 1, 0);
			A4.Name = "A4";
			var A5 = IF((BARSSINCE(D5) < BARSSINCE(E5)), 1, 0);
			A5.Name = "A5";
			var A6 = IF((BARSSINCE(D6) < BARSSINCE(E6)), 1, 0);
			A6.Name = "A6";
			var A7 = IF((BARSSINCE(D7) < BARSSINCE(E7)), 1, 0);
			A7.Name = "A7";
			var A8 = IF((BARSSINCE(D8) < BARSSINCE(E8)), 1, 0);
			A8.Name = "A8";
			var A9 = IF((BARSSINCE(D9) < BARSSINCE(E9)), 1, 0);
			A9.Name = "A9";
			var A10 = IF((BARSSINCE(D10) < BARSSINCE(E10)), 1, 0);
			A10.Name = "A10";
			var A11 = IF((BARSSINCE(D11) < BARSSINCE(E11)), 1, 0);
			A11.Name = "A11";
			var A12 = IF((BARSSINCE(D12) < BARSSINCE(E12)), 1, 0);
			A12.Name = "A12";
			var A13 = IF((BARSSINCE(D13) < BARSSINCE(E13)), 1, 0);
			A13.Name = "A13";
			var A14 = IF((BARSSINCE(D14) < BARSSINCE(E14)), 1, 0);
			A14.Name = "A14";
			var A15 = IF((BARSSINCE(D15) < BARSSINCE(E15)), 1, 0);
			A15.Name = "A15";
			var A16 = IF((BARSSINCE(D16) < BARSSINCE(E16)), 1, 0);
			A16.Name = "A16";
			var A17 = IF((BARSSINCE(D17) < BARSSINCE(E17)), 1, 0);
			A17.Name = "A17";
			var A18 = IF((BARSSINCE(D18) < BARSSINCE(E18)), 1, 0);
			A18.Name = "A18";
			var A19 = IF((BARSSINCE(D19) < BARSSINCE(E19)), 1, 0);
			A19.Name = "A19";
			var A20 = IF((BARSSINCE(D20) < BARSSINCE(E20)), 1, 0);
			A20.Name = "A20";

			// R1An and R2An are An one and two bars back. They feed nothing else in Run and are
			// only returned in the package, in R1, R2 pairs per index.
			var R1A1 = REF(A1, 1);
			R1A1.Name = "R1A1";
			var R2A1 = REF(A1, 2);
			R2A1.Name = "R2A1";
			var R1A2 = REF(A2, 1);
			R1A2.Name = "R1A2";
			var R2A2 = REF(A2, 2);
			R2A2.Name = "R2A2";
			var R1A3 = REF(A3, 1);
			R1A3.Name = "R1A3";
			var R2A3 = REF(A3, 2);
			R2A3.Name = "R2A3";
			var R1A4 = REF(A4, 1);
			R1A4.Name = "R1A4";
			var R2A4 = REF(A4, 2);
			R2A4.Name = "R2A4";
			var R1A5 = REF(A5, 1);
			R1A5.Name = "R1A5";
			var R2A5 = REF(A5, 2);
			R2A5.Name = "R2A5";
			var R1A6 = REF(A6, 1);
			R1A6.Name = "R1A6";
			var R2A6 = REF(A6, 2);
			R2A6.Name = "R2A6";
			var R1A7 = REF(A7, 1);
			R1A7.Name = "R1A7";
			var R2A7 = REF(A7, 2);
			R2A7.Name = "R2A7";
			var R1A8 = REF(A8, 1);
			R1A8.Name = "R1A8";
			var R2A8 = REF(A8, 2);
			R2A8.Name = "R2A8";
			var R1A9 = REF(A9, 1);
			R1A9.Name = "R1A9";
			var R2A9 = REF(A9, 2);
			R2A9.Name = "R2A9";
			var R1A10 = REF(A10, 1);
			R1A10.Name = "R1A10";
			var R2A10 = REF(A10, 2);
			R2A10.Name = "R2A10";
			var R1A11 = REF(A11, 1);
			R1A11.Name = "R1A11";
			var R2A11 = REF(A11, 2);
			R2A11.Name = "R2A11";
			var R1A12 = REF(A12, 1);
			R1A12.Name = "R1A12";
			var R2A12 = REF(A12, 2);
			R2A12.Name = "R2A12";
			var R1A13 = REF(A13, 1);
			R1A13.Name = "R1A13";
			var R2A13 = REF(A13, 2);
			R2A13.Name = "R2A13";
			var R1A14 = REF(A14, 1);
			R1A14.Name = "R1A14";
			var R2A14 = REF(A14, 2);
			R2A14.Name = "R2A14";
			var R1A15 = REF(A15, 1);
			R1A15.Name = "R1A15";
			var R2A15 = REF(A15, 2);
			R2A15.Name = "R2A15";
			var R1A16 = REF(A16, 1);
			R1A16.Name = "R1A16";
			var R2A16 = REF(A16, 2);
			R2A16.Name = "R2A16";
			var R1A17 = REF(A17, 1);
			R1A17.Name = "R1A17";
			var R2A17 = REF(A17, 2);
			R2A17.Name = "R2A17";
			var R1A18 = REF(A18, 1);
			R1A18.Name = "R1A18";
			var R2A18 = REF(A18, 2);
			R2A18.Name = "R2A18";
			var R1A19 = REF(A19, 1);
			R1A19.Name = "R1A19";
			var R2A19 = REF(A19, 2);
			R2A19.Name = "R2A19";
			var R1A20 = REF(A20, 1);
			R1A20.Name = "R1A20";
			var R2A20 = REF(A20, 2);
			R2A20.Name = "R2A20";

			// AnSig marks changes of the latch. It is 1 on the bar where An goes from 0 to 1, -1
			// where An goes from 1 to 0, and 0 on every other bar. For example, the A1 sequence 0,
			// 0, 1, 1, 0 gives A1Sig of 0, 0, 1, 0, -1 from the second bar on. The previous value
			// is taken with REF(An, 1) inline, not from R1An.
			var A1Sig = IF(((A1 == 1) & (REF(A1, 1) == 0)), 1, IF(((A1 == 0) & (REF(A1, 1) == 1)), (-1), 0));
			A1Sig.Name = "A1Sig";
			var A2Sig = IF(((A2 == 1) & (REF(A2, 1) == 0)), 1, IF(((A2 == 0) & (REF(A2, 1) == 1)), (-1), 0));
			A2Sig.Name = "A2Sig";
			var A3Sig = IF(((A3 == 1) & (REF(A3, 1) == 0)), 1, IF(((A3 == 0) & (REF(A3, 1) == 1)), (-1), 0));
			A3Sig.Name = "A3Sig";
			var A4Sig = IF(((A4 == 1) & (REF(A4, 1) == 0)), 1, IF(((A4 == 0) & (REF(A4, 1) == 1)), (-1), 0));
			A4Sig.Name = "A4Sig";
			var A5Sig = IF(((A5 == 1) & (REF(A5, 1) == 0)), 1, IF(((A5 == 0) & (REF(A5, 1) == 1)), (-1), 0));
			A5Sig.Name = "A5Sig";
			var A6Sig = IF(((A6 == 1) & (REF(A6, 1) == 0)), 1, IF(((A6 == 0) & (REF(A6, 1) == 1)), (-1), 0));
			A6Sig.Name = "A6Sig";
			var A7Sig = IF(((A7 == 1) & (REF(A7, 1) == 0)), 1, IF(((A7 == 0) & (REF(A7, 1) == 1)), (-1), 0));
			A7Sig.Name = "A7Sig";
			var A8Sig = IF(((A8 == 1) & (REF(A8, 1) == 0)), 1, IF(((A8 == 0) & (REF(A8, 1) == 1)), (-1), 0));
			A8Sig.Name = "A8Sig";
			var A9Sig = IF(((A9 == 1) & (REF(A9, 1) == 0)), 1, IF(((A9 == 0) & (REF(A9, 1) == 1)), (-1), 0));
			A9Sig.Name = "A9Sig";
			var A10Sig = IF(((A10 == 1) & (REF(A10, 1) == 0)), 1, IF(((A10 == 0) & (REF(A10, 1) == 1)), (-1), 0));
			A10Sig.Name = "A10Sig";
			var A11Sig = IF(((A11 == 1) & (REF(A11, 1) == 0)), 1, IF(((A11 == 0) & (REF(A11, 1) == 1)), (-1), 0));
			A11Sig.Name = "A11Sig";
			var A12Sig = IF(((A12 == 1) & (REF(A12, 1) == 0)), 1, IF(((A12 == 0) & (REF(A12, 1) == 1)), (-1), 0));
			A12Sig.Name = "A12Sig";
			var A13Sig = IF(((A13 == 1) & (REF(A13, 1) == 0)), 1, IF(((A13 == 0) & (REF(A13, 1) == 1)), (-1), 0));
			A13Sig.Name = "A13Sig";
			var A14Sig = IF(((A14 == 1) & (REF(A14, 1) == 0)), 1, IF(((A14 == 0) & (REF(A14, 1) == 1)), (-1), 0));
			A14Sig.Name = "A14Sig";
			var A15Sig = IF(((A15 == 1) & (REF(A15, 1) == 0)), 1, IF(((A15 == 0) & (REF(A15, 1) == 1)), (-1), 0));
			A15Sig.Name = "A15Sig";
			var A16Sig = IF(((A16 == 1) & (REF(A16, 1) == 0)), 1, IF(((A16 == 0) & (REF(A16, 1) == 1)), (-1), 0));
			A16Sig.Name = "A16Sig";
			var A17Sig = IF(((A17 == 1) & (REF(A17, 1) == 0)), 1, IF(((A17 == 0) & (REF(A17, 1) == 1)), (-1), 0));
			A17Sig.Name = "A17Sig";
			var A18Sig = IF(((A18 == 1) & (REF(A18, 1) == 0)), 1, IF(((A18 == 0) & (REF(A18, 1) == 1)), (-1), 0));
			A18Sig.Name = "A18Sig";
			var A19Sig = IF(((A19 == 1) & (REF(A19, 1) == 0)), 1, IF(((A19 == 0) & (REF(A19, 1) == 1)), (-1), 0));
			A19Sig.Name = "A19Sig";
			var A20Sig = IF(((A20 == 1) & (REF(A20, 1) == 0)), 1, IF(((A20 == 0) & (REF(A20, 1) == 1)), (-1), 0));
			A20Sig.Name = "A20Sig";

			// Each An is 0 or 1, so the sum counts how many of the twenty periods are latched, and
			// multiplying by 20 maps that count onto 0–400. For example, 7 latched periods give
			// 140, and all twenty give 400.
			var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 20;
			Total.Name = "Total";
			// The attribute string sets how Total is drawn, here a line width of 2 and the colour
			// black.
			Total.SetAttrs("width2,ColorBlack");

			// TotalA averages Total over 3 bars. For example, Totals of 140, 160 and 180 give 160.
			// The red attribute keeps it distinct from the black Total line.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// The package holds 82 series in a fixed order: A1–A20, then the forty lagged copies
			// interleaved as R1An, R2An, then A1Sig–A20Sig, and finally Total and TotalA. The B, D
			// and E series are intermediate values and are not returned.
			return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, Total, TotalA }, "");
		}

		/// <summary>
		/// LongName and Description are the text reported for this formula; Description is left
		/// empty.
		/// </summary>
		public override string LongName => "Template";

		public override string Description => "";
	}
}
