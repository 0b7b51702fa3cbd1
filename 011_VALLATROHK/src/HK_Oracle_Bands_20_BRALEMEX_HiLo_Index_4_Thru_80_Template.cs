/*
 * Builds twenty series from price data. Each one compares the close with the midpoint of the
 * highest high and lowest low over a window, and the windows run from 4 to 80 bars in steps of 4.
 * The midpoint is taken from as many bars back as the window is long. Each series becomes a 0/1
 * flag at the level 50. The flags are summed into a 0 to 20 count with a 5-bar average, and each
 * flag also yields a crossing signal plus copies shifted back one and two bars. Run does all of
 * this in one pass and returns every series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	#region Imported Formulas
	#endregion

	/// <summary>
	/// Places this formula in the LANDERA category of the scripting engine.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_4_Thru_80_Template : FormulaBase
	{
		/// <summary>
		/// Adds nothing to the base constructor; all calculation happens in Run.
		/// </summary>
		public HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_4_Thru_80_Template() : base()
		{
		}

		/// <summary>
		/// Each call rebuilds every series from scratch from the given provider and returns them
		/// together. No local state is kept between calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, before any series is built; none of the expressions below use DP itself.
			DataProvider = DP;

			// For window n (here 4), the midpoint is (HHV(H,n)+LLV(L,n))/2, and REF moves it n
			// bars back, so the close is compared with the midpoint of a window ending n bars
			// earlier. When the two are equal the ratio is 1 and LOG gives 0, so B1 is (0+1)*50 =
			// 50. A close above the lagged midpoint gives a positive log and a value above 50; a
			// close below gives less than 50. Example: a lagged midpoint of (110+90)/2 = 100 and a
			// close of 100 give exactly 50.
			FormulaData B1 = (LOG(C / REF(((HHV(H, 4) + LLV(L, 4)) / (FormulaData)2), 4)) + (FormulaData)1) * (FormulaData)50;
			B1.Name = "B1";
			// Same formula as B1 with window and lag of 8. Each later band adds 4 to both, up to
			// 80 for B20, so higher-numbered bands reach much further back into the data and need
			// a longer history before they carry values.
			FormulaData B2 = (LOG(C / REF(((HHV(H, 8) + LLV(L, 8)) / (FormulaData)2), 8)) + (FormulaData)1) * (FormulaData)50;
			B2.Name = "B2";
			FormulaData B3 = (LOG(C / REF(((HHV(H, 12) + LLV(L, 12)) / (FormulaData)2), 12)) + (FormulaData)1) * (FormulaData)50;
			B3.Name = "B3";
			FormulaData B4 = (LOG(C / REF(((HHV(H, 16) + LLV(L, 16)) / (FormulaData)2), 16)) + (FormulaData)1) * (FormulaData)50;
			B4.Name = "B4";
			FormulaData B5 = (LOG(C / REF(((HHV(H, 20) + LLV(L, 20)) / (FormulaData)2), 20)) + (FormulaData)1) * (FormulaData)50;
			B5.Name = "B5";
			FormulaData B6 = (LOG(C / REF(((HHV(H, 24) + LLV(L, 24)) / (FormulaData)2), 24)) + (FormulaData)1) * (FormulaData)50;
			B6.Name = "B6";
			FormulaData B7 = (LOG(C / REF(((HHV(H, 28) + LLV(L, 28)) / (FormulaData)2), 28)) + (FormulaData)1) * (FormulaData)50;
			B7.Name = "B7";
			FormulaData B8 = (LOG(C / REF(((HHV(H, 32) + LLV(L, 32)) / (FormulaData)2), 32)) + (FormulaData)1) * (FormulaData)50;
			B8.Name = "B8";
			FormulaData B9 = (LOG(C / REF(((HHV(H, 36) + LLV(L, 36)) / (FormulaData)2), 36)) + (FormulaData)1) * (FormulaData)50;
			B9.Name = "B9";
			FormulaData B10 = (LOG(C / REF(((HHV(H, 40) + LLV(L, 40)) / (FormulaData)2), 40)) + (FormulaData)1) * (FormulaData)50;
			B10.Name = "B10";
			FormulaData B11 = (LOG(C / REF(((HHV(H, 44) + LLV(L, 44)) / (FormulaData)2), 44)) + (FormulaData)1) * (FormulaData)50;
			B11.Name = "B11";
			FormulaData B12 = (LOG(C / REF(((HHV(H, 48) + LLV(L, 48)) / (FormulaData)2), 48)) + (FormulaData)1) * (FormulaData)50;
			B12.Name = "B12";
			FormulaData B13 = (LOG(C / REF(((HHV(H, 52) + LLV(L, 52)) / (FormulaData)2), 52)) + (FormulaData)1) * (FormulaData)50;
			B13.Name = "B13";
			FormulaData B14 = (LOG(C / REF(((HHV(H, 56) + LLV(L, 56)) / (FormulaData)2), 56)) + (FormulaData)1) * (FormulaData)50;
			B14.Name = "B14";
			FormulaData B15 = (LOG(C / REF(((HHV(H, 60) + LLV(L, 60)) / (FormulaData)2), 60)) + (FormulaData)1) * (FormulaData)50;
			B15.Name = "B15";
			FormulaData B16 = (LOG(C / REF(((HHV(H, 64) + LLV(L, 64)) / (FormulaData)2), 64)) + (FormulaData)1) * (FormulaData)50;
			B16.Name = "B16";
			FormulaData B17 = (LOG(C / REF(((HHV(H, 68) + LLV(L, 68)) / (FormulaData)2), 68)) + (FormulaData)1) * (FormulaData)50;
			B17.Name = "B17";
			FormulaData B18 = (LOG(C / REF(((HHV(H, 72) + LLV(L, 72)) / (FormulaData)2), 72)) + (FormulaData)1) * (FormulaData)50;
			B18.Name = "B18";
			FormulaData B19 = (LOG(C / REF(((HHV(H, 76) + LLV(L, 76)) / (FormulaData)2), 76)) + (FormulaData)1) * (FormulaData)50;
			B19.Name = "B19";
			FormulaData B20 = (LOG(C / REF(((HHV(H, 80) + LLV(L, 80)) / (FormulaData)2), 80)) + (FormulaData)1) * (FormulaData)50;
			B20.Name = "B20";
			// A flag is 1 when its band is at or above 50, which by the band formula means the
			// close is at or above the lagged midpoint. A band of exactly 50 gives 1 because the
			// test is >=, not >. The same threshold is used for all twenty flags.
			FormulaData A1 = IF((B1 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A1.Name = "A1";
			FormulaData A2 = IF((B2 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A2.Name = "A2";
			FormulaData A3 = IF((B3 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A3.Name = "A3";
			FormulaData A4 = IF((B4 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A4.Name = "A4";
			FormulaData A5 = IF((B5 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A5.Name = "A5";
			FormulaData A6 = IF((B6 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A6.Name = "A6";
			FormulaData A7 = IF((B7 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A7.Name = "A7";
			FormulaData A8 = IF((B8 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A8.Name = "A8";
			FormulaData A9 = IF((B9 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A9.Name = "A9";
			FormulaData A10 = IF((B10 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A10.Name = "A10";
			FormulaData A11 = IF((B11 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A11.Name = "A11";
			FormulaData A12 = IF((B12 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A12.Name = "A12";
			FormulaData A13 = IF((B13 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A13.Name = "A13";
			FormulaData A14 = IF((B14 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A14.Name = "A14";
			FormulaData A15 = IF((B15 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A15.Name = "A15";
			FormulaData A16 = IF((B16 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A16.Name = "A16";
			FormulaData A17 = IF((B17 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A17.Name = "A17";
			FormulaData A18 = IF((B18 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A18.Name = "A18";
			FormulaData A19 = IF((B19 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A19.Name = "A19";
			FormulaData A20 = IF((B20 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
			A20.Name = "A20";
			// Counts how many of the twenty flags are set on each bar, so it ranges from 0 to 20.
			// Example: if only the bands for windows 4 through 52 are at or above 50, A1 to A13
			// are 1, A14 to A20 are 0, and Total is 13.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			// Display settings are passed as one comma-separated string; Total is given black and
			// TotalA red at the same width.
			Total.SetAttrs("Width3,ColorBlack");
			// Averages the count with MA over a period of 5 bars.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Marks transitions of A1 by comparing it with its own value one bar earlier. The
			// result is 1 on a bar where A1 turns from 0 to 1, -1 where it turns from 1 to 0, and
			// 0 when it is unchanged. Example: A1 of 0, 1, 1, 0 over four bars gives 1, 0, -1 on
			// the second to fourth bars. Because A values are only ever 0 or 1, the two tests
			// cover every change. A2Sig to A20Sig repeat this pattern for their own flags.
			FormulaData A1Sig = IF((A1 == (FormulaData)1) & (REF(A1, 1) == (FormulaData)0), (FormulaData)1, IF((A1 == (FormulaData)0) & (REF(A1, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A1Sig.Name = "A1Sig";
			FormulaData A2Sig = IF((A2 == (FormulaData)1) & (REF(A2, 1) == (FormulaData)0), (FormulaData)1, IF((A2 == (FormulaData)0) & (REF(A2, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A2Sig.Name = "A2Sig";
			FormulaData A3Sig = IF((A3 == (FormulaData)1) & (REF(A3, 1) == (FormulaData)0), (FormulaData)1, IF((A3 == (FormulaData)0) & (REF(A3, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A3Sig.Name = "A3Sig";
			FormulaData A4Sig = IF((A4 == (FormulaData)1) & (REF(A4, 1) == (FormulaData)0), (FormulaData)1, IF((A4 == (FormulaData)0) & (REF(A4, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A4Sig.Name = "A4Sig";
			FormulaData A5Sig = IF((A5 == (FormulaData)1) & (REF(A5, 1) == (FormulaData)0), (FormulaData)1, IF((A5 == (FormulaData)0) & (REF(A5, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A5Sig.Name = "A5Sig";
			FormulaData A6Sig = IF((A6 == (FormulaData)1) & (REF(A6, 1) == (FormulaData)0), (FormulaData)1, IF((A6 == (FormulaData)0) & (REF(A6, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A6Sig.Name = "A6Sig";
			FormulaData A7Sig = IF((A7 == (FormulaData)1) & (REF(A7, 1) == (FormulaData)0), (FormulaData)1, IF((A7 == (FormulaData)0) & (REF(A7, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A7Sig.Name = "A7Sig";
			FormulaData A8Sig = IF((A8 == (FormulaData)1) & (REF(A8, 1) == (FormulaData)0), (FormulaData)1, IF((A8 == (FormulaData)0) & (REF(A8, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A8Sig.Name = "A8Sig";
			FormulaData A9Sig = IF((A9 == (FormulaData)1) & (REF(A9, 1) == (FormulaData)0), (FormulaData)1, IF((A9 == (FormulaData)0) & (REF(A9, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A9Sig.Name = "A9Sig";
			FormulaData A10Sig = IF((A10 == (FormulaData)1) & (REF(A10, 1) == (FormulaData)0), (FormulaData)1, IF((A10 == (FormulaData)0) & (REF(A10, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A10Sig.Name = "A10Sig";
			FormulaData A11Sig = IF((A11 == (FormulaData)1) & (REF(A11, 1) == (FormulaData)0), (FormulaData)1, IF((A11 == (FormulaData)0) & (REF(A11, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A11Sig.Name = "A11Sig";
			FormulaData A12Sig = IF((A12 == (FormulaData)1) & (REF(A12, 1) == (FormulaData)0), (FormulaData)1, IF((A12 == (FormulaData)0) & (REF(A12, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A12Sig.Name = "A12Sig";
			FormulaData A13Sig = IF((A13 == (FormulaData)1) & (REF(A13, 1) == (FormulaData)0), (FormulaData)1, IF((A13 == (FormulaData)0) & (REF(A13, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A13Sig.Name = "A13Sig";
			FormulaData A14Sig = IF((A14 == (FormulaData)1) & (REF(A14, 1) == (FormulaData)0), (FormulaData)1, IF((A14 == (FormulaData)0) & (REF(A14, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A14Sig.Name = "A14Sig";
			FormulaData A15Sig = IF((A15 == (FormulaData)1) & (REF(A15, 1) == (FormulaData)0), (FormulaData)1, IF((A15 == (FormulaData)0) & (REF(A15, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A15Sig.Name = "A15Sig";
			FormulaData A16Sig = IF((A16 == (FormulaData)1) & (REF(A16, 1) == (FormulaData)0), (FormulaData)1, IF((A16 == (FormulaData)0) & (REF(A16, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A16Sig.Name = "A16Sig";
			FormulaData A17Sig = IF((A17 == (FormulaData)1) & (REF(A17, 1) == (FormulaData)0), (FormulaData)1, IF((A17 == (FormulaData)0) & (REF(A17, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A17Sig.Name = "A17Sig";
			FormulaData A18Sig = IF((A18 == (FormulaData)1) & (REF(A18, 1) == (FormulaData)0), (FormulaData)1, IF((A18 == (FormulaData)0) & (REF(A18, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A18Sig.Name = "A18Sig";
			FormulaData A19Sig = IF((A19 == (FormulaData)1) & (REF(A19, 1) == (FormulaData)0), (FormulaData)1, IF((A19 == (FormulaData)0) & (REF(A19, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A19Sig.Name = "A19Sig";
			FormulaData A20Sig = IF((A20 == (FormulaData)1) & (REF(A20, 1) == (FormulaData)0), (FormulaData)1, IF((A20 == (FormulaData)0) & (REF(A20, 1) == (FormulaData)1), (FormulaData)(-1), (FormulaData)0));
			A20Sig.Name = "A20Sig";
			// Each flag is exposed again as its own value one bar back (R1) and two bars back
			// (R2). Example: if A1 is 1, 0, 0 on three bars, then on the third bar A1 is 0, R1A1
			// is 0 and R2A1 is 1.
			FormulaData R1A1 = REF(A1, 1);
			R1A1.Name = "R1A1";
			FormulaData R2A1 = REF(A1, 2);
			R2A1.Name = "R2A1";
			FormulaData R1A2 = REF(A2, 1);
			R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(A2, 2);
			R2A2.Name = "R2A2";
			FormulaData R1A3 = REF(A3, 1);
			R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(A3, 2);
			R2A3.Name = "R2A3";
			FormulaData R1A4 = REF(A4, 1);
			R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(A4, 2);
			R2A4.Name = "R2A4";
			FormulaData R1A5 = REF(A5, 1);
			R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(A5, 2);
			R2A5.Name = "R2A5";
			FormulaData R1A6 = REF(A6, 1);
			R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(A6, 2);
			R2A6.Name = "R2A6";
			FormulaData R1A7 = REF(A7, 1);
			R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(A7, 2);
			R2A7.Name = "R2A7";
			FormulaData R1A8 = REF(A8, 1);
			R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(A8, 2);
			R2A8.Name = "R2A8";
			FormulaData R1A9 = REF(A9, 1);
			R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(A9, 2);
			R2A9.Name = "R2A9";
			FormulaData R1A10 = REF(A10, 1);
			R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(A10, 2);
			R2A10.Name = "R2A10";
			FormulaData R1A11 = REF(A11, 1);
			R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(A11, 2);
			R2A11.Name = "R2A11";
			FormulaData R1A12 = REF(A12, 1);
			R1A12.Name = "R1A12";
			FormulaData R2A12 = REF(A12, 2);
			R2A12.Name = "R2A12";
			FormulaData R1A13 = REF(A13, 1);
			R1A13.Name = "R1A13";
			FormulaData R2A13 = REF(A13, 2);
			R2A13.Name = "R2A13";
			FormulaData R1A14 = REF(A14, 1);
			R1A14.Name = "R1A14";
			FormulaData R2A14 = REF(A14, 2);
			R2A14.Name = "R2A14";
			FormulaData R1A15 = REF(A15, 1);
			R1A15.Name = "R1A15";
			FormulaData R2A15 = REF(A15, 2);
			R2A15.Name = "R2A15";
			FormulaData R1A16 = REF(A16, 1);
			R1A16.Name = "R1A16";
			FormulaData R2A16 = REF(A16, 2);
			R2A16.Name = "R2A16";
			FormulaData R1A17 = REF(A17, 1);
			R1A17.Name = "R1A17";
			FormulaData R2A17 = REF(A17, 2);
			R2A17.Name = "R2A17";
			FormulaData R1A18 = REF(A18, 1);
			R1A18.Name = "R1A18";
			FormulaData R2A18 = REF(A18, 2);
			R2A18.Name = "R2A18";
			FormulaData R1A19 = REF(A19, 1);
			R1A19.Name = "R1A19";
			FormulaData R2A19 = REF(A19, 2);
			R2A19.Name = "R2A19";
			FormulaData R1A20 = REF(A20, 1);
			R1A20.Name = "R1A20";
			FormulaData R2A20 = REF(A20, 2);
			R2A20.Name = "R2A20";

			// Returns all 102 series built above in a fixed order: B1 to B20, A1 to A20, Total,
			// TotalA, A1Sig to A20Sig, then R1 and R2 pairs for each flag. Adding, removing or
			// reordering entries changes the package contents. The second argument is an empty
			// string.
			return new FormulaPackage(new FormulaData[] {
				B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12, B13, B14, B15, B16, B17, B18, B19, B20, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20
			}
			, "");
		}
		/// <summary>
		/// Both properties return fixed strings that depend neither on data nor on whether Run has
		/// been called.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
