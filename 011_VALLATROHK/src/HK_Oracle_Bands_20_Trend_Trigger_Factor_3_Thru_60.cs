/*
 * Builds a breadth score from bar highs and lows over twenty lookback lengths, 3 to 60 in steps of
 * 3. For each length n, Run compares the range of the latest n bars with the range of the n bars
 * just before them and turns the result into a percentage. It then reduces that percentage to a
 * 0/1 flag and sums the flags into a 0–100 score with a 5-bar average. It also derives a flip
 * signal for each length and one- and two-bar-delayed copies of every flag. Everything happens in
 * one Run call, and the intermediate bp, sp and ttf series are never returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the HK category; its whole output comes from Run, and no fields or
	/// state are kept between calls.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Trend_Trigger_Factor_3_Thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_20_Trend_Trigger_Factor_3_Thru_60()
		{
		}

		/// <summary>
		/// Each of the twenty blocks below repeats one recipe with n = 3k for k = 1..20, so the
		/// k-th series uses 3k bars (ttf7 uses 21, ttf20 uses 60). Changing a length means editing
		/// n in both its bp and sp lines, because each line uses n twice: once as the window and
		/// once as the shift.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so that H, L and the series functions below
			// work on the supplied bar data.
			base.DataProvider = DP;
			// Buying pressure for n = 3 is the highest high of the latest 3 bars minus the lowest
			// low of the 3 bars before them. REF shifts the LLV window back by its own length, so
			// the two windows are adjacent and do not overlap.
			var bp1 = (HHV(H, 3) - REF(LLV(L, 3), 3));
			bp1.Name = "Bp1";
			// Selling pressure mirrors bp1: it is the highest high of the earlier 3-bar window
			// minus the lowest low of the latest 3 bars.
			var sp1 = (REF(HHV(H, 3), 3) - LLV(L, 3));
			sp1.Name = "Sp1";
			// The difference of the two pressures divided by their average, times 100. Example: a
			// latest window with high 110 and low 100, after an earlier window with high 105 and
			// low 95, gives bp 15, sp 5 and (15-5)/(0.5*20)*100 = 100.
			var ttf1 = ((bp1 - sp1) / (0.5 * (bp1 + sp1))) * 100;
			ttf1.Name = "Ttf1";
			// The same three-step pattern repeats for n = 6, 9, … 60, with only the window and the
			// shift changing.
			var bp2 = (HHV(H, 6) - REF(LLV(L, 6), 6));
			bp2.Name = "Bp2";
			var sp2 = (REF(HHV(H, 6), 6) - LLV(L, 6));
			sp2.Name = "Sp2";
			var ttf2 = ((bp2 - sp2) / (0.5 * (bp2 + sp2))) * 100;
			ttf2.Name = "Ttf2";
			var bp3 = (HHV(H, 9) - REF(LLV(L, 9), 9));
			bp3.Name = "Bp3";
			var sp3 = (REF(HHV(H, 9), 9) - LLV(L, 9));
			sp3.Name = "Sp3";
			var ttf3 = ((bp3 - sp3) / (0.5 * (bp3 + sp3))) * 100;
			ttf3.Name = "Ttf3";
			var bp4 = (HHV(H, 12) - REF(LLV(L, 12), 12));
			bp4.Name = "Bp4";
			var sp4 = (REF(HHV(H, 12), 12) - LLV(L, 12));
			sp4.Name = "Sp4";
			var ttf4 = ((bp4 - sp4) / (0.5 * (bp4 + sp4))) * 100;
			ttf4.Name = "Ttf4";
			var bp5 = (HHV(H, 15) - REF(LLV(L, 15), 15));
			bp5.Name = "bp5";
			var sp5 = (REF(HHV(H, 15), 15) - LLV(L, 15));
			sp5.Name = "sp5";
			var ttf5 = ((bp5 - sp5) / (0.5 * (bp5 + sp5))) * 100;
			ttf5.Name = "ttf5";
			var bp6 = (HHV(H, 18) - REF(LLV(L, 18), 18));
			bp6.Name = "bp6";
			var sp6 = (REF(HHV(H, 18), 18) - LLV(L, 18));
			sp6.Name = "sp6";
			var ttf6 = ((bp6 - sp6) / (0.5 * (bp6 + sp6))) * 100;
			ttf6.Name = "ttf6";
			var bp7 = (HHV(H, 21) - REF(LLV(L, 21), 21));
			bp7.Name = "bp7";
			var sp7 = (REF(HHV(H, 21), 21) - LLV(L, 21));
			sp7.Name = "sp7";
			var ttf7 = ((bp7 - sp7) / (0.5 * (bp7 + sp7))) * 100;
			ttf7.Name = "ttf7";
			var bp8 = (HHV(H, 24) - REF(LLV(L, 24), 24));
			bp8.Name = "bp8";
			var sp8 = (REF(HHV(H, 24), 24) - LLV(L, 24));
			sp8.Name = "sp8";
			var ttf8 = ((bp8 - sp8) / (0.5 * (bp8 + sp8))) * 100;
			ttf8.Name = "ttf8";
			var bp9 = (HHV(H, 27) - REF(LLV(L, 27), 27));
			bp9.Name = "bp9";
			var sp9 = (REF(HHV(H, 27), 27) - LLV(L, 27));
			sp9.Name = "sp9";
			var ttf9 = ((bp9 - sp9) / (0.5 * (bp9 + sp9))) * 100;
			ttf9.Name = "ttf9";
			var bp10 = (HHV(H, 30) - REF(LLV(L, 30), 30));
			bp10.Name = "bp10";
			var sp10 = (REF(HHV(H, 30), 30) - LLV(L, 30));
			sp10.Name = "sp10";
			var ttf10 = ((bp10 - sp10) / (0.5 * (bp10 + sp10))) * 100;
			ttf10.Name = "ttf10";
			var bp11 = (HHV(H, 33) - REF(LLV(L, 33), 33));
			bp11.Name = "Bp11";
			var sp11 = (REF(HHV(H, 33), 33) - LLV(L, 33));
			sp11.Name = "Sp11";
			var ttf11 = ((bp11 - sp11) / (0.5 * (bp11 + sp11))) * 100;
			ttf11.Name = "Ttf11";
			var bp12 = (HHV(H, 36) - REF(LLV(L, 36), 36));
			bp12.Name = "Bp12";
			var sp12 = (REF(HHV(H, 36), 36) - LLV(L, 36));
			sp12.Name = "Sp12";
			var ttf12 = ((bp12 - sp12) / (0.5 * (bp12 + sp12))) * 100;
			ttf12.Name = "Ttf12";
			var bp13 = (HHV(H, 39) - REF(LLV(L, 39), 39));
			bp13.Name = "Bp13";
			var sp13 = (REF(HHV(H, 39), 39) - LLV(L, 39));
			sp13.Name = "Sp13";
			var ttf13 = ((bp13 - sp13) / (0.5 * (bp13 + sp13))) * 100;
			ttf13.Name = "Ttf13";
			var bp14 = (HHV(H, 42) - REF(LLV(L, 42), 42));
			bp14.Name = "Bp14";
			var sp14 = (REF(HHV(H, 42), 42) - LLV(L, 42));
			sp14.Name = "Sp14";
			var ttf14 = ((bp14 - sp14) / (0.5 * (bp14 + sp14))) * 100;
			ttf14.Name = "Ttf14";
			var bp15 = (HHV(H, 45) - REF(LLV(L, 45), 45));
			bp15.Name = "Bp15";
			var sp15 = (REF(HHV(H, 45), 45) - LLV(L, 45));
			sp15.Name = "Sp15";
			var ttf15 = ((bp15 - sp15) / (0.5 * (bp15 + sp15))) * 100;
			ttf15.Name = "Ttf15";
			var bp16 = (HHV(H, 48) - REF(LLV(L, 48), 48));
			bp16.Name = "Bp16";
			var sp16 = (REF(HHV(H, 48), 48) - LLV(L, 48));
			sp16.Name = "Sp16";
			var ttf16 = ((bp16 - sp16) / (0.5 * (bp16 + sp16))) * 100;
			ttf16.Name = "Ttf16";
			var bp17 = (HHV(H, 51) - REF(LLV(L, 51), 51));
			bp17.Name = "Bp17";
			var sp17 = (REF(HHV(H, 51), 51) - LLV(L, 51));
			sp17.Name = "Sp17";
			var ttf17 = ((bp17 - sp17) / (0.5 * (bp17 + sp17))) * 100;
			ttf17.Name = "Ttf17";
			var bp18 = (HHV(H, 54) - REF(LLV(L, 54), 54));
			bp18.Name = "Bp18";
			var sp18 = (REF(HHV(H, 54), 54) - LLV(L, 54));
			sp18.Name = "Sp18";
			var ttf18 = ((bp18 - sp18) / (0.5 * (bp18 + sp18))) * 100;
			ttf18.Name = "Ttf18";
			var bp19 = (HHV(H, 57) - REF(LLV(L, 57), 57));
			bp19.Name = "Bp19";
			var sp19 = (REF(HHV(H, 57), 57) - LLV(L, 57));
			sp19.Name = "Sp19";
			var ttf19 = ((bp19 - sp19) / (0.5 * (bp19 + sp19))) * 100;
			ttf19.Name = "Ttf19";
			// For the longest length, 60, the shifted window covers the bars from 60 to 119 back,
			// so bp20 and sp20 reach 120 bars into the past.
			var bp20 = (HHV(H, 60) - REF(LLV(L, 60), 60));
			bp20.Name = "Bp20";
			var sp20 = (REF(HHV(H, 60), 60) - LLV(L, 60));
			sp20.Name = "Sp20";
			var ttf20 = ((bp20 - sp20) / (0.5 * (bp20 + sp20))) * 100;
			ttf20.Name = "Ttf20";
			// Each ttf becomes a flag: 1 when ttf is zero or positive, otherwise 0. With a
			// positive bp+sp, this means buying pressure is at least selling pressure. Only the
			// sign of ttf matters from here on.
			var a1 = FormulaBase.IF((ttf1 >= 0), 1, 0);
			a1.Name = "A1";
			var a2 = FormulaBase.IF((ttf2 >= 0), 1, 0);
			a2.Name = "A2";
			var a3 = FormulaBase.IF((ttf3 >= 0), 1, 0);
			a3.Name = "A3";
			var a4 = FormulaBase.IF((ttf4 >= 0), 1, 0);
			a4.Name = "A4";
			var a5 = FormulaBase.IF((ttf5 >= 0), 1, 0);
			a5.Name = "A5";
			var a6 = FormulaBase.IF((ttf6 >= 0), 1, 0);
			a6.Name = "A6";
			var a7 = FormulaBase.IF((ttf7 >= 0), 1, 0);
			a7.Name = "A7";
			var a8 = FormulaBase.IF((ttf8 >= 0), 1, 0);
			a8.Name = "A8";
			var a9 = FormulaBase.IF((ttf9 >= 0), 1, 0);
			a9.Name = "A9";
			var a10 = FormulaBase.IF((ttf10 >= 0), 1, 0);
			a10.Name = "A10";
			var a11 = FormulaBase.IF((ttf11 >= 0), 1, 0);
			a11.Name = "A11";
			var a12 = FormulaBase.IF((ttf12 >= 0), 1, 0);
			a12.Name = "A12";
			var a13 = FormulaBase.IF((ttf13 >= 0), 1, 0);
			a13.Name = "A13";
			var a14 = FormulaBase.IF((ttf14 >= 0), 1, 0);
			a14.Name = "A14";
			var a15 = FormulaBase.IF((ttf15 >= 0), 1, 0);
			a15.Name = "A15";
			var a16 = FormulaBase.IF((ttf16 >= 0), 1, 0);
			a16.Name = "A16";
			var a17 = FormulaBase.IF((ttf17 >= 0), 1, 0);
			a17.Name = "A17";
			var a18 = FormulaBase.IF((ttf18 >= 0), 1, 0);
			a18.Name = "A18";
			var a19 = FormulaBase.IF((ttf19 >= 0), 1, 0);
			a19.Name = "A19";
			var a20 = FormulaBase.IF((ttf20 >= 0), 1, 0);
			a20.Name = "A20";
			// Counts the lengths whose flag is 1 and multiplies by 5, so twenty flags map onto
			// 0..100. For example, 13 lengths at 1 give a score of 65.
			var total = ((((((((((((((((((((a1 + a2) + a3) + a4) + a5) + a6) + a7) + a8) + a9) + a10) + a11) + a12) + a13) + a14) + a15) + a16) + a17) + a18) + a19) + a20) * 5);
			total.Name = "Total";
			// Drawn at double width in black; the red line below is its smoothed companion.
			total.SetAttrs("Width2,ColorBlack");
			// Five-bar moving average of the score. For example, scores of 60, 65, 70, 70 and 85
			// average to 70.
			var totalA = MA(total, 5);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");
			// Flip signal for the 3-bar flag: +1 on the bar where a1 turns from 0 to 1, -1 where
			// it turns from 1 to 0, and 0 when it is unchanged. The inner IF only runs when the
			// outer test fails, so the two cases cannot both fire. For a1 = 0, 0, 1, 1, 0, the
			// signal over bars two to five reads 0, 1, 0, -1.
			var a1Sig = FormulaBase.IF(((a1 == 1) & (REF(a1, 1) == 0)), 1, FormulaBase.IF(((a1 == 0) & (REF(a1, 1) == 1)), -1, 0));
			a1Sig.Name = "A1Sig";
			// The same transition test is applied to every remaining flag, giving one signal per
			// length.
			var a2Sig = FormulaBase.IF(((a2 == 1) & (REF(a2, 1) == 0)), 1, FormulaBase.IF(((a2 == 0) & (REF(a2, 1) == 1)), -1, 0));
			a2Sig.Name = "A2Sig";
			var a3Sig = FormulaBase.IF(((a3 == 1) & (REF(a3, 1) == 0)), 1, FormulaBase.IF(((a3 == 0) & (REF(a3, 1) == 1)), -1, 0));
			a3Sig.Name = "A3Sig";
			var a4Sig = FormulaBase.IF(((a4 == 1) & (REF(a4, 1) == 0)), 1, FormulaBase.IF(((a4 == 0) & (REF(a4, 1) == 1)), -1, 0));
			a4Sig.Name = "A4Sig";
			var a5Sig = FormulaBase.IF(((a5 == 1) & (REF(a5, 1) == 0)), 1, FormulaBase.IF(((a5 == 0) & (REF(a5, 1) == 1)), -1, 0));
			a5Sig.Name = "A5Sig";
			var a6Sig = FormulaBase.IF(((a6 == 1) & (REF(a6, 1) == 0)), 1, FormulaBase.IF(((a6 == 0) & (REF(a6, 1) == 1)), -1, 0));
			a6Sig.Name = "A6Sig";
			var a7Sig = FormulaBase.IF(((a7 == 1) & (REF(a7, 1) == 0)), 1, FormulaBase.IF(((a7 == 0) & (REF(a7, 1) == 1)), -1, 0));
			a7Sig.Name = "A7Sig";
			var a8Sig = FormulaBase.IF(((a8 == 1) & (REF(a8, 1) == 0)), 1, FormulaBase.IF(((a8 == 0) & (REF(a8, 1) == 1)), -1, 0));
			a8Sig.Name = "A8Sig";
			var a9Sig = FormulaBase.IF(((a9 == 1) & (REF(a9, 1) == 0)), 1, FormulaBase.IF(((a9 == 0) & (REF(a9, 1) == 1)), -1, 0));
			a9Sig.Name = "A9Sig";
			var a10Sig = FormulaBase.IF(((a10 == 1) & (REF(a10, 1) == 0)), 1, FormulaBase.IF(((a10 == 0) & (REF(a10, 1) == 1)), -1, 0));
			a10Sig.Name = "A10Sig";
			var a11Sig = FormulaBase.IF(((a11 == 1) & (REF(a11, 1) == 0)), 1, FormulaBase.IF(((a11 == 0) & (REF(a11, 1) == 1)), -1, 0));
			a11Sig.Name = "A11Sig";
			var a12Sig = FormulaBase.IF(((a12 == 1) & (REF(a12, 1) == 0)), 1, FormulaBase.IF(((a12 == 0) & (REF(a12, 1) == 1)), -1, 0));
			a12Sig.Name = "A12Sig";
			var a13Sig = FormulaBase.IF(((a13 == 1) & (REF(a13, 1) == 0)), 1, FormulaBase.IF(((a13 == 0) & (REF(a13, 1) == 1)), -1, 0));
			a13Sig.Name = "A13Sig";
			var a14Sig = FormulaBase.IF(((a14 == 1) & (REF(a14, 1) == 0)), 1, FormulaBase.IF(((a14 == 0) & (REF(a14, 1) == 1)), -1, 0));
			a14Sig.Name = "A14Sig";
			var a15Sig = FormulaBase.IF(((a15 == 1) & (REF(a15, 1) == 0)), 1, FormulaBase.IF(((a15 == 0) & (REF(a15, 1) == 1)), -1, 0));
			a15Sig.Name = "A15Sig";
			var a16Sig = FormulaBase.IF(((a16 == 1) & (REF(a16, 1) == 0)), 1, FormulaBase.IF(((a16 == 0) & (REF(a16, 1) == 1)), -1, 0));
			a16Sig.Name = "A16Sig";
			var a17Sig = FormulaBase.IF(((a17 == 1) & (REF(a17, 1) == 0)), 1, FormulaBase.IF(((a17 == 0) & (REF(a17, 1) == 1)), -1, 0));
			a17Sig.Name = "A17Sig";
			var a18Sig = FormulaBase.IF(((a18 == 1) & (REF(a18, 1) == 0)), 1, FormulaBase.IF(((a18 == 0) & (REF(a18, 1) == 1)), -1, 0));
			a18Sig.Name = "A18Sig";
			var a19Sig = FormulaBase.IF(((a19 == 1) & (REF(a19, 1) == 0)), 1, FormulaBase.IF(((a19 == 0) & (REF(a19, 1) == 1)), -1, 0));
			a19Sig.Name = "A19Sig";
			var a20Sig = FormulaBase.IF(((a20 == 1) & (REF(a20, 1) == 0)), 1, FormulaBase.IF(((a20 == 0) & (REF(a20, 1) == 1)), -1, 0));
			a20Sig.Name = "A20Sig";
			// One- and two-bar-delayed copies of each flag are kept as their own series. Together
			// with the flag itself, they put the current and two previous states of every length
			// side by side in the output.
			var r1A1 = REF(a1, 1);
			r1A1.Name = "R1A1";
			var r2A1 = REF(a1, 2);
			r2A1.Name = "R2A1";
			var r1A2 = REF(a2, 1);
			r1A2.Name = "R1A2";
			var r2A2 = REF(a2, 2);
			r2A2.Name = "R2A2";
			var r1A3 = REF(a3, 1);
			r1A3.Name = "R1A3";
			var r2A3 = REF(a3, 2);
			r2A3.Name = "R2A3";
			var r1A4 = REF(a4, 1);
			r1A4.Name = "R1A4";
			var r2A4 = REF(a4, 2);
			r2A4.Name = "R2A4";
			var r1A5 = REF(a5, 1);
			r1A5.Name = "R1A5";
			var r2A5 = REF(a5, 2);
			r2A5.Name = "R2A5";
			var r1A6 = REF(a6, 1);
			r1A6.Name = "R1A6";
			var r2A6 = REF(a6, 2);
			r2A6.Name = "R2A6";
			var r1A7 = REF(a7, 1);
			r1A7.Name = "R1A7";
			var r2A7 = REF(a7, 2);
			r2A7.Name = "R2A7";
			var r1A8 = REF(a8, 1);
			r1A8.Name = "R1A8";
			var r2A8 = REF(a8, 2);
			r2A8.Name = "R2A8";
			var r1A9 = REF(a9, 1);
			r1A9.Name = "R1A9";
			var r2A9 = REF(a9, 2);
			r2A9.Name = "R2A9";
			var r1A10 = REF(a10, 1);
			r1A10.Name = "R1A10";
			var r2A10 = REF(a10, 2);
			r2A10.Name = "R2A10";
			var r1A11 = REF(a11, 1);
			r1A11.Name = "R1A11";
			var r2A11 = REF(a11, 2);
			r2A11.Name = "R2A11";
			var r1A12 = REF(a12, 1);
			r1A12.Name = "R1A12";
			var r2A12 = REF(a12, 2);
			r2A12.Name = "R2A12";
			var r1A13 = REF(a13, 1);
			r1A13.Name = "R1A13";
			var r2A13 = REF(a13, 2);
			r2A13.Name = "R2A13";
			var r1A14 = REF(a14, 1);
			r1A14.Name = "R1A14";
			var r2A14 = REF(a14, 2);
			r2A14.Name = "R2A14";
			var r1A15 = REF(a15, 1);
			r1A15.Name = "R1A15";
			var r2A15 = REF(a15, 2);
			r2A15.Name = "R2A15";
			var r1A16 = REF(a16, 1);
			r1A16.Name = "R1A16";
			var r2A16 = REF(a16, 2);
			r2A16.Name = "R2A16";
			var r1A17 = REF(a17, 1);
			r1A17.Name = "R1A17";
			var r2A17 = REF(a17, 2);
			r2A17.Name = "R2A17";
			var r1A18 = REF(a18, 1);
			r1A18.Name = "R1A18";
			var r2A18 = REF(a18, 2);
			r2A18.Name = "R2A18";
			var r1A19 = REF(a19, 1);
			r1A19.Name = "R1A19";
			var r2A19 = REF(a19, 2);
			r2A19.Name = "R2A19";
			var r1A20 = REF(a20, 1);
			r1A20.Name = "R1A20";
			var r2A20 = REF(a20, 2);
			r2A20.Name = "R2A20";
			// The output order is fixed: the 20 flags, Total, TotalA, the 20 signals, then the
			// delayed pairs interleaved per length (r1A1, r2A1, r1A2, …), 82 series in all.
			// Anything that reads these series by position depends on this order, so new series
			// belong at the end.
			return new FormulaPackage(new[]{a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16, a17, a18, a19, a20, total, totalA, a1Sig, a2Sig, a3Sig, a4Sig, a5Sig, a6Sig, a7Sig, a8Sig, a9Sig, a10Sig, a11Sig, a12Sig, a13Sig, a14Sig, a15Sig, a16Sig, a17Sig, a18Sig, a19Sig, a20Sig, r1A1, r2A1, r1A2, r2A2, r1A3, r2A3, r1A4, r2A4, r1A5, r2A5, r1A6, r2A6, r1A7, r2A7, r1A8, r2A8, r1A9, r2A9, r1A10, r2A10, r1A11, r2A11, r1A12, r2A12, r1A13, r2A13, r1A14, r2A14, r1A15, r2A15, r1A16, r2A16, r1A17, r2A17, r1A18, r2A18, r1A19, r2A19, r1A20, r2A20},"");
		}

		/// <summary>
		/// The display name reported for this formula is the literal text "Template", not the class
		/// name.
		/// </summary>
		public override string LongName
		{
			get
			{
                return "Template";
			}
		}

		public override string Description => "";
 
	}
}
