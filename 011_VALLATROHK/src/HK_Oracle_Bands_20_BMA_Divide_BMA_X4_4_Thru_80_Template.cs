/*
 * Turns each bar's open-close midpoint into a count of how many short-over-long filter pairs are
 * currently "up". The midpoint is smoothed by 35 two-pole Butterworth filters, and twenty 0/1
 * flags each compare a filter with the one whose period is four times longer. The flags are summed
 * into Total, a value from 0 to 20, which is then averaged over 5 bars as TotalA. Each flag also
 * yields a transition series and two lagged copies. All work happens in one pass through Run,
 * where every series is built only from locals defined above it.
 */
namespace VALLATRO.HK
{
	/// <summary>
	/// Tags the formula with the "HK" user category, matching the namespace suffix.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_BMA_Divide_BMA_X4_4_Thru_80_Template:JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Holds no state of its own; everything is computed inside Run from the provider passed on
		/// each call.
		/// </summary>
		public HK_Oracle_Bands_20_BMA_Divide_BMA_X4_4_Thru_80_Template()
		{
		}
		/// <summary>
		/// Builds every series from the given provider and returns them as one package. It returns
		/// the 20 flags, Total, TotalA, the 20 transition series and 40 lagged series. The 35
		/// filter series B1 to B35 are intermediates and are not included in the returned array.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stores the provider on the base class before OPEN and CLOSE are read below, so the
			// price series come from this call's data.
			this.DataProvider = DP;

		#region // calculate formulas
			// Every filter takes the same input, the per-bar average of open and close (for
			// example, open 10 and close 12 give 11). Only the period changes. B1 to B20 step by 4
			// from 4 to 80.
			JalveVel.Edge.Scripting.FormulaData B1 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 4);
			B1.Name = "B1";
			JalveVel.Edge.Scripting.FormulaData B2 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 8);
			B2.Name = "B2";
			JalveVel.Edge.Scripting.FormulaData B3 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12);
			B3.Name = "B3";
			JalveVel.Edge.Scripting.FormulaData B4 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 16);
			B4.Name = "B4";
			JalveVel.Edge.Scripting.FormulaData B5 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 20);
			B5.Name = "B5";
			JalveVel.Edge.Scripting.FormulaData B6 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 24);
			B6.Name = "B6";
			JalveVel.Edge.Scripting.FormulaData B7 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 28);
			B7.Name = "B7";
			JalveVel.Edge.Scripting.FormulaData B8 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 32);
			B8.Name = "B8";
			JalveVel.Edge.Scripting.FormulaData B9 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 36);
			B9.Name = "B9";
			JalveVel.Edge.Scripting.FormulaData B10 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 40);
			B10.Name = "B10";
			JalveVel.Edge.Scripting.FormulaData B11 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 44);
			B11.Name = "B11";
			JalveVel.Edge.Scripting.FormulaData B12 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 48);
			B12.Name = "B12";
			JalveVel.Edge.Scripting.FormulaData B13 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 52);
			B13.Name = "B13";
			JalveVel.Edge.Scripting.FormulaData B14 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 56);
			B14.Name = "B14";
			JalveVel.Edge.Scripting.FormulaData B15 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 60);
			B15.Name = "B15";
			JalveVel.Edge.Scripting.FormulaData B16 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 64);
			B16.Name = "B16";
			JalveVel.Edge.Scripting.FormulaData B17 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 68);
			B17.Name = "B17";
			JalveVel.Edge.Scripting.FormulaData B18 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 72);
			B18.Name = "B18";
			JalveVel.Edge.Scripting.FormulaData B19 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 76);
			B19.Name = "B19";
			JalveVel.Edge.Scripting.FormulaData B20 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 80);
			B20.Name = "B20";
			// From here the period steps by 16 instead of 4, running 96 to 320 for B21 to B35.
			// These longer filters exist only as the slow side of flags A6 to A20.
			JalveVel.Edge.Scripting.FormulaData B21 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 96);
			B21.Name = "B21";
			JalveVel.Edge.Scripting.FormulaData B22 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 112);
			B22.Name = "B22";
			JalveVel.Edge.Scripting.FormulaData B23 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 128);
			B23.Name = "B23";
			JalveVel.Edge.Scripting.FormulaData B24 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 144);
			B24.Name = "B24";
			JalveVel.Edge.Scripting.FormulaData B25 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 160);
			B25.Name = "B25";
			JalveVel.Edge.Scripting.FormulaData B26 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 176);
			B26.Name = "B26";
			JalveVel.Edge.Scripting.FormulaData B27 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 192);
			B27.Name = "B27";
			JalveVel.Edge.Scripting.FormulaData B28 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 208);
			B28.Name = "B28";
			JalveVel.Edge.Scripting.FormulaData B29 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 224);
			B29.Name = "B29";
			JalveVel.Edge.Scripting.FormulaData B30 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 240);
			B30.Name = "B30";
			JalveVel.Edge.Scripting.FormulaData B31 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 256);
			B31.Name = "B31";
			JalveVel.Edge.Scripting.FormulaData B32 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 272);
			B32.Name = "B32";
			JalveVel.Edge.Scripting.FormulaData B33 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 288);
			B33.Name = "B33";
			JalveVel.Edge.Scripting.FormulaData B34 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 304);
			B34.Name = "B34";
			JalveVel.Edge.Scripting.FormulaData B35 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 320);
			B35.Name = "B35";
			// Each flag pairs a filter of period p with the filter of period 4p. A1 pairs 4 with
			// 16, A2 pairs 8 with 32, and so on up to A20, which pairs 80 with 320. The flag is 1
			// when the fast/slow ratio exceeds 1 and 0 otherwise. When the slow value is positive,
			// a ratio above 1 means the fast value is higher: 11.2 / 11.0 ≈ 1.018 gives 1, and a
			// ratio of exactly 1 gives 0.
			JalveVel.Edge.Scripting.FormulaData A1 = IF((B1 / B4 > 1), 1, 0);
			A1.Name = "A1";
			JalveVel.Edge.Scripting.FormulaData A2 = IF((B2 / B8 > 1), 1, 0);
			A2.Name = "A2";
			JalveVel.Edge.Scripting.FormulaData A3 = IF((B3 / B12 > 1), 1, 0);
			A3.Name = "A3";
			JalveVel.Edge.Scripting.FormulaData A4 = IF((B4 / B16 > 1), 1, 0);
			A4.Name = "A4";
			JalveVel.Edge.Scripting.FormulaData A5 = IF((B5 / B20 > 1), 1, 0);
			A5.Name = "A5";
			// The first pair that reaches into the second group: B6 (period 24) against B21
			// (period 96), keeping the same 1:4 period ratio.
			JalveVel.Edge.Scripting.FormulaData A6 = IF((B6 / B21 > 1), 1, 0);
			A6.Name = "A6";
			JalveVel.Edge.Scripting.FormulaData A7 = IF((B7 / B22 > 1), 1, 0);
			A7.Name = "A7";
			JalveVel.Edge.Scripting.FormulaData A8 = IF((B8 / B23 > 1), 1, 0);
			A8.Name = "A8";
			JalveVel.Edge.Scripting.FormulaData A9 = IF((B9 / B24 > 1), 1, 0);
			A9.Name = "A9";
			JalveVel.Edge.Scripting.FormulaData A10 = IF((B10 / B25 > 1), 1, 0);
			A10.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData A11 = IF((B11 / B26 > 1), 1, 0);
			A11.Name = "A11";
			JalveVel.Edge.Scripting.FormulaData A12 = IF((B12 / B27 > 1), 1, 0);
			A12.Name = "A12";
			JalveVel.Edge.Scripting.FormulaData A13 = IF((B13 / B28 > 1), 1, 0);
			A13.Name = "A13";
			JalveVel.Edge.Scripting.FormulaData A14 = IF((B14 / B29 > 1), 1, 0);
			A14.Name = "A14";
			JalveVel.Edge.Scripting.FormulaData A15 = IF((B15 / B30 > 1), 1, 0);
			A15.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData A16 = IF((B16 / B31 > 1), 1, 0);
			A16.Name = "A16";
			JalveVel.Edge.Scripting.FormulaData A17 = IF((B17 / B32 > 1), 1, 0);
			A17.Name = "A17";
			JalveVel.Edge.Scripting.FormulaData A18 = IF((B18 / B33 > 1), 1, 0);
			A18.Name = "A18";
			JalveVel.Edge.Scripting.FormulaData A19 = IF((B19 / B34 > 1), 1, 0);
			A19.Name = "A19";
			JalveVel.Edge.Scripting.FormulaData A20 = IF((B20 / B35 > 1), 1, 0);
			A20.Name = "A20";
			// Adds the twenty 0/1 flags, so Total always lies between 0 and 20. For example, if 13
			// pairs have fast above slow on a bar, Total is 13.
			JalveVel.Edge.Scripting.FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			// Gives Total a width-3 black line, so it is distinguishable from its red average
			// below.
			Total.SetAttrs("Width3,ColorBlack");
			// Smooths the count over 5 bars. If Total reads 10, 12, 13, 13 and 14, TotalA is 62 /
			// 5 = 12.4, so it can hold fractional values.
			JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Encodes flag changes against the value one bar back. The result is +1 when A1 turns
			// from 0 to 1, -1 when it turns from 1 to 0, and 0 when it holds steady. For the
			// sequence 0, 1, 1, 0, the signals are 0 (no prior value compared), +1, 0 and -1. The
			// outer IF is tested first, so the inner test only matters when the rise condition
			// fails. The same pattern repeats unchanged for A2Sig to A20Sig.
			JalveVel.Edge.Scripting.FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0));
			A1Sig.Name = "A1Sig";
			// Same transition encoding, applied to the 8/32 flag.
			JalveVel.Edge.Scripting.FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0));
			A2Sig.Name = "A2Sig";
			JalveVel.Edge.Scripting.FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0));
			A3Sig.Name = "A3Sig";
			JalveVel.Edge.Scripting.FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0));
			A4Sig.Name = "A4Sig";
			JalveVel.Edge.Scripting.FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0));
			A5Sig.Name = "A5Sig";
			JalveVel.Edge.Scripting.FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0));
			A6Sig.Name = "A6Sig";
			JalveVel.Edge.Scripting.FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0));
			A7Sig.Name = "A7Sig";
			JalveVel.Edge.Scripting.FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0));
			A8Sig.Name = "A8Sig";
			JalveVel.Edge.Scripting.FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0));
			A9Sig.Name = "A9Sig";
			JalveVel.Edge.Scripting.FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0));
			A10Sig.Name = "A10Sig";
			JalveVel.Edge.Scripting.FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0));
			A11Sig.Name = "A11Sig";
			JalveVel.Edge.Scripting.FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0));
			A12Sig.Name = "A12Sig";
			JalveVel.Edge.Scripting.FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0));
			A13Sig.Name = "A13Sig";
			JalveVel.Edge.Scripting.FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0));
			A14Sig.Name = "A14Sig";
			JalveVel.Edge.Scripting.FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0));
			A15Sig.Name = "A15Sig";
			JalveVel.Edge.Scripting.FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0));
			A16Sig.Name = "A16Sig";
			JalveVel.Edge.Scripting.FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0));
			A17Sig.Name = "A17Sig";
			JalveVel.Edge.Scripting.FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0));
			A18Sig.Name = "A18Sig";
			JalveVel.Edge.Scripting.FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0));
			A19Sig.Name = "A19Sig";
			// The last transition series, for the 80/320 flag, completes the twenty.
			JalveVel.Edge.Scripting.FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
			A20Sig.Name = "A20Sig";
			// Each flag gets copies shifted one and two bars back (R1 and R2). The shifted values
			// let the previous two states be read on the current bar alongside the flag itself,
			// its transition signal and Total.
			JalveVel.Edge.Scripting.FormulaData R1A1 = REF(A1, 1);
			R1A1.Name = "R1A1";
			// A 2-bar shift of A1. Together with R1A1 and A1, it exposes a three-bar history of
			// this pair.
			JalveVel.Edge.Scripting.FormulaData R2A1 = REF(A1, 2);
			R2A1.Name = "R2A1";
			JalveVel.Edge.Scripting.FormulaData R1A2 = REF(A2, 1);
			R1A2.Name = "R1A2";
			JalveVel.Edge.Scripting.FormulaData R2A2 = REF(A2, 2);
			R2A2.Name = "R2A2";
			JalveVel.Edge.Scripting.FormulaData R1A3 = REF(A3, 1);
			R1A3.Name = "R1A3";
			JalveVel.Edge.Scripting.FormulaData R2A3 = REF(A3, 2);
			R2A3.Name = "R2A3";
			JalveVel.Edge.Scripting.FormulaData R1A4 = REF(A4, 1);
			R1A4.Name = "R1A4";
			JalveVel.Edge.Scripting.FormulaData R2A4 = REF(A4, 2);
			R2A4.Name = "R2A4";
			JalveVel.Edge.Scripting.FormulaData R1A5 = REF(A5, 1);
			R1A5.Name = "R1A5";
			JalveVel.Edge.Scripting.FormulaData R2A5 = REF(A5, 2);
			R2A5.Name = "R2A5";
			JalveVel.Edge.Scripting.FormulaData R1A6 = REF(A6, 1);
			R1A6.Name = "R1A6";
			JalveVel.Edge.Scripting.FormulaData R2A6 = REF(A6, 2);
			R2A6.Name = "R2A6";
			JalveVel.Edge.Scripting.FormulaData R1A7 = REF(A7, 1);
			R1A7.Name = "R1A7";
			JalveVel.Edge.Scripting.FormulaData R2A7 = REF(A7, 2);
			R2A7.Name = "R2A7";
			JalveVel.Edge.Scripting.FormulaData R1A8 = REF(A8, 1);
			R1A8.Name = "R1A8";
			JalveVel.Edge.Scripting.FormulaData R2A8 = REF(A8, 2);
			R2A8.Name = "R2A8";
			JalveVel.Edge.Scripting.FormulaData R1A9 = REF(A9, 1);
			R1A9.Name = "R1A9";
			JalveVel.Edge.Scripting.FormulaData R2A9 = REF(A9, 2);
			R2A9.Name = "R2A9";
			JalveVel.Edge.Scripting.FormulaData R1A10 = REF(A10, 1);
			R1A10.Name = "R1A10";
			JalveVel.Edge.Scripting.FormulaData R2A10 = REF(A10, 2);
			R2A10.Name = "R2A10";
			JalveVel.Edge.Scripting.FormulaData R1A11 = REF(A11, 1);
			R1A11.Name = "R1A11";
			JalveVel.Edge.Scripting.FormulaData R2A11 = REF(A11, 2);
			R2A11.Name = "R2A11";
			JalveVel.Edge.Scripting.FormulaData R1A12 = REF(A12, 1);
			R1A12.Name = "R1A12";
			JalveVel.Edge.Scripting.FormulaData R2A12 = REF(A12, 2);
			R2A12.Name = "R2A12";
			JalveVel.Edge.Scripting.FormulaData R1A13 = REF(A13, 1);
			R1A13.Name = "R1A13";
			JalveVel.Edge.Scripting.FormulaData R2A13 = REF(A13, 2);
			R2A13.Name = "R2A13";
			JalveVel.Edge.Scripting.FormulaData R1A14 = REF(A14, 1);
			R1A14.Name = "R1A14";
			JalveVel.Edge.Scripting.FormulaData R2A14 = REF(A14, 2);
			R2A14.Name = "R2A14";
			JalveVel.Edge.Scripting.FormulaData R1A15 = REF(A15, 1);
			R1A15.Name = "R1A15";
			JalveVel.Edge.Scripting.FormulaData R2A15 = REF(A15, 2);
			R2A15.Name = "R2A15";
			JalveVel.Edge.Scripting.FormulaData R1A16 = REF(A16, 1);
			R1A16.Name = "R1A16";
			JalveVel.Edge.Scripting.FormulaData R2A16 = REF(A16, 2);
			R2A16.Name = "R2A16";
			JalveVel.Edge.Scripting.FormulaData R1A17 = REF(A17, 1);
			R1A17.Name = "R1A17";
			JalveVel.Edge.Scripting.FormulaData R2A17 = REF(A17, 2);
			R2A17.Name = "R2A17";
			JalveVel.Edge.Scripting.FormulaData R1A18 = REF(A18, 1);
			R1A18.Name = "R1A18";
			JalveVel.Edge.Scripting.FormulaData R2A18 = REF(A18, 2);
			R2A18.Name = "R2A18";
			JalveVel.Edge.Scripting.FormulaData R1A19 = REF(A19, 1);
			R1A19.Name = "R1A19";
			JalveVel.Edge.Scripting.FormulaData R2A19 = REF(A19, 2);
			R2A19.Name = "R2A19";
			JalveVel.Edge.Scripting.FormulaData R1A20 = REF(A20, 1);
			R1A20.Name = "R1A20";
			// The last lagged copy. Every flag from A1 to A20 has exactly one R1 and one R2
			// series.
			JalveVel.Edge.Scripting.FormulaData R2A20 = REF(A20, 2);
			R2A20.Name = "R2A20";
		#endregion

		#region //return package
			// Series are ordered as flags A1 to A20, then Total and TotalA, then A1Sig to A20Sig,
			// then R1/R2 pairs interleaved per flag. Adding, removing or moving an entry changes
			// the position of every series after it in the package.
			return new JalveVel.Edge.Scripting.FormulaPackage(
				new JalveVel.Edge.Scripting.FormulaData[] {  A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20 }, "");
			#endregion;
		}
	#region // long name and description
		/// <summary>
		/// The display name is the fixed string "Template", and the description below is empty.
		/// Neither varies with the data or the filter periods.
		/// </summary>
		public override string LongName { get { return "Template"; } }
		public override string Description { get { return ""; } }
	#endregion
	}
}
