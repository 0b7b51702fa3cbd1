/*
 * Computes a 20-pair trend breadth reading from a ladder of smoothed prices. Run takes the
 * open-close midpoint of each bar and smooths it with a two-pole Butterworth filter at 35 periods.
 * Each of the first 20 filters (4 to 80 bars) is compared with the filter whose period is four
 * times longer, giving a 0/1 flag per pair. The flags are summed into Total and averaged over 5
 * bars, turned into +1/-1 change pulses, and lagged by one and two bars. Everything except the 35
 * filtered series is returned in one FormulaPackage, in the order of the array at the end of Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Registered under the "HK" user category. The host calls Run with a data provider, and
	/// LongName and Description give it its display text. It holds no fields of its own beyond what
	/// FormulaBase supplies.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BMA_Minus_X4_BMA_4_Thru_80_Template : FormulaBase
	{
		/// <summary>
		/// Nothing to set up here, because all input arrives through the data provider passed to
		/// Run.
		/// </summary>
		public HK_Oracle_Bands_20_BMA_Minus_X4_BMA_4_Thru_80_Template()
		{
		}
		/// <summary>
		/// Works on whole series rather than bar by bar, so there is no loop. Each operator and
		/// FormulaBase call yields a new series that the next step combines. The provider is stored
		/// first, and only then are OPEN and CLOSE read.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// The input to every filter is the bar's midpoint; for example, open 10 and close 12
			// give 11. B1 to B20 step the period by 4, from 4 up to 80.
			FormulaData B1 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 4.0);
			// Each series is named after its variable, so that it is labelled in the output.
			B1.Name = "B1";
			FormulaData B2 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 8.0);
			B2.Name = "B2";
			FormulaData B3 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12.0);
			B3.Name = "B3";
			FormulaData B4 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 16.0);
			B4.Name = "B4";
			FormulaData B5 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 20.0);
			B5.Name = "B5";
			FormulaData B6 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 24.0);
			B6.Name = "B6";
			FormulaData B7 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 28.0);
			B7.Name = "B7";
			FormulaData B8 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 32.0);
			B8.Name = "B8";
			FormulaData B9 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 36.0);
			B9.Name = "B9";
			FormulaData B10 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 40.0);
			B10.Name = "B10";
			FormulaData B11 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 44.0);
			B11.Name = "B11";
			FormulaData B12 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 48.0);
			B12.Name = "B12";
			FormulaData B13 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 52.0);
			B13.Name = "B13";
			FormulaData B14 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 56.0);
			B14.Name = "B14";
			FormulaData B15 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 60.0);
			B15.Name = "B15";
			FormulaData B16 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 64.0);
			B16.Name = "B16";
			FormulaData B17 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 68.0);
			B17.Name = "B17";
			FormulaData B18 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 72.0);
			B18.Name = "B18";
			FormulaData B19 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 76.0);
			B19.Name = "B19";
			FormulaData B20 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 80.0);
			B20.Name = "B20";
			// From here the period step grows to 16, covering 96 to 320. These are exactly four
			// times the periods of B6 to B20 (24×4=96 through 80×4=320), so each of those filters
			// has its long partner in this second ladder.
			FormulaData B21 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 96.0);
			B21.Name = "B21";
			FormulaData B22 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 112.0);
			B22.Name = "B22";
			FormulaData B23 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 128.0);
			B23.Name = "B23";
			FormulaData B24 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 144.0);
			B24.Name = "B24";
			FormulaData B25 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 160.0);
			B25.Name = "B25";
			FormulaData B26 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 176.0);
			B26.Name = "B26";
			FormulaData B27 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 192.0);
			B27.Name = "B27";
			FormulaData B28 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 208.0);
			B28.Name = "B28";
			FormulaData B29 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 224.0);
			B29.Name = "B29";
			FormulaData B30 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 240.0);
			B30.Name = "B30";
			FormulaData B31 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 256.0);
			B31.Name = "B31";
			FormulaData B32 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 272.0);
			B32.Name = "B32";
			FormulaData B33 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 288.0);
			B33.Name = "B33";
			FormulaData B34 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 304.0);
			B34.Name = "B34";
			FormulaData B35 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 320.0);
			B35.Name = "B35";
			// The test is strict, so equal values give 0. For example, B1=101.2 and B4=100.8 give
			// 0.4 > 0, so A1 is 1. A1 to A5 pair with B4, B8, B12, B16 and B20 from the first
			// ladder, since 4×4=16 and so on up to 20×4=80. This is why the first ladder also runs
			// up to 80.
			FormulaData A1 = FormulaBase.IF(B1 - B4 > 0.0, 1.0, 0.0);
			A1.Name = "A1";
			FormulaData A2 = FormulaBase.IF(B2 - B8 > 0.0, 1.0, 0.0);
			A2.Name = "A2";
			FormulaData A3 = FormulaBase.IF(B3 - B12 > 0.0, 1.0, 0.0);
			A3.Name = "A3";
			FormulaData A4 = FormulaBase.IF(B4 - B16 > 0.0, 1.0, 0.0);
			A4.Name = "A4";
			FormulaData A5 = FormulaBase.IF(B5 - B20 > 0.0, 1.0, 0.0);
			A5.Name = "A5";
			// From A6 onward the long partner sits 15 places further along. Here B6 (24) is paired
			// with B21 (96), and the gap stays the same through A20 (B20 against B35).
			FormulaData A6 = FormulaBase.IF(B6 - B21 > 0.0, 1.0, 0.0);
			A6.Name = "A6";
			FormulaData A7 = FormulaBase.IF(B7 - B22 > 0.0, 1.0, 0.0);
			A7.Name = "A7";
			FormulaData A8 = FormulaBase.IF(B8 - B23 > 0.0, 1.0, 0.0);
			A8.Name = "A8";
			FormulaData A9 = FormulaBase.IF(B9 - B24 > 0.0, 1.0, 0.0);
			A9.Name = "A9";
			FormulaData A10 = FormulaBase.IF(B10 - B25 > 0.0, 1.0, 0.0);
			A10.Name = "A10";
			FormulaData A11 = FormulaBase.IF(B11 - B26 > 0.0, 1.0, 0.0);
			A11.Name = "A11";
			FormulaData A12 = FormulaBase.IF(B12 - B27 > 0.0, 1.0, 0.0);
			A12.Name = "A12";
			FormulaData A13 = FormulaBase.IF(B13 - B28 > 0.0, 1.0, 0.0);
			A13.Name = "A13";
			FormulaData A14 = FormulaBase.IF(B14 - B29 > 0.0, 1.0, 0.0);
			A14.Name = "A14";
			FormulaData A15 = FormulaBase.IF(B15 - B30 > 0.0, 1.0, 0.0);
			A15.Name = "A15";
			FormulaData A16 = FormulaBase.IF(B16 - B31 > 0.0, 1.0, 0.0);
			A16.Name = "A16";
			FormulaData A17 = FormulaBase.IF(B17 - B32 > 0.0, 1.0, 0.0);
			A17.Name = "A17";
			FormulaData A18 = FormulaBase.IF(B18 - B33 > 0.0, 1.0, 0.0);
			A18.Name = "A18";
			FormulaData A19 = FormulaBase.IF(B19 - B34 > 0.0, 1.0, 0.0);
			A19.Name = "A19";
			FormulaData A20 = FormulaBase.IF(B20 - B35 > 0.0, 1.0, 0.0);
			A20.Name = "A20";
			// Counts how many of the 20 pairs have the short filter above the long one on each
			// bar, so Total runs from 0 to 20. For example, if 13 pairs are above, Total is 13.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			// Display attributes: Total is drawn in black at width 3, and its average is drawn in
			// red at width 3.
			Total.SetAttrs("Width3,ColorBlack");
			// A 5-bar moving average of the count. For example, Totals of 10, 12, 14, 16 and 18
			// average to 14.
			FormulaData TotalA = FormulaBase.MA(Total, 5.0);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Gives +1 on the bar where A1 goes from 0 to 1, -1 where it goes from 1 to 0, and 0
			// while it holds. The exact == tests are sound here because A1 only ever takes the
			// values 1.0 or 0.0. For example, the sequence 0, 1, 1, 0 yields pulses of +1, 0, -1
			// from the second bar on.
			FormulaData A1Sig = FormulaBase.IF(A1 == 1.0 & FormulaBase.REF(A1, 1.0) == 0.0, 1.0, FormulaBase.IF(A1 == 0.0 & FormulaBase.REF(A1, 1.0) == 1.0, -1.0, 0.0));
			A1Sig.Name = "A1Sig";
			FormulaData A2Sig = FormulaBase.IF(A2 == 1.0 & FormulaBase.REF(A2, 1.0) == 0.0, 1.0, FormulaBase.IF(A2 == 0.0 & FormulaBase.REF(A2, 1.0) == 1.0, -1.0, 0.0));
			A2Sig.Name = "A2Sig";
			FormulaData A3Sig = FormulaBase.IF(A3 == 1.0 & FormulaBase.REF(A3, 1.0) == 0.0, 1.0, FormulaBase.IF(A3 == 0.0 & FormulaBase.REF(A3, 1.0) == 1.0, -1.0, 0.0));
			A3Sig.Name = "A3Sig";
			FormulaData A4Sig = FormulaBase.IF(A4 == 1.0 & FormulaBase.REF(A4, 1.0) == 0.0, 1.0, FormulaBase.IF(A4 == 0.0 & FormulaBase.REF(A4, 1.0) == 1.0, -1.0, 0.0));
			A4Sig.Name = "A4Sig";
			FormulaData A5Sig = FormulaBase.IF(A5 == 1.0 & FormulaBase.REF(A5, 1.0) == 0.0, 1.0, FormulaBase.IF(A5 == 0.0 & FormulaBase.REF(A5, 1.0) == 1.0, -1.0, 0.0));
			A5Sig.Name = "A5Sig";
			FormulaData A6Sig = FormulaBase.IF(A6 == 1.0 & FormulaBase.REF(A6, 1.0) == 0.0, 1.0, FormulaBase.IF(A6 == 0.0 & FormulaBase.REF(A6, 1.0) == 1.0, -1.0, 0.0));
			A6Sig.Name = "A6Sig";
			FormulaData A7Sig = FormulaBase.IF(A7 == 1.0 & FormulaBase.REF(A7, 1.0) == 0.0, 1.0, FormulaBase.IF(A7 == 0.0 & FormulaBase.REF(A7, 1.0) == 1.0, -1.0, 0.0));
			A7Sig.Name = "A7Sig";
			FormulaData A8Sig = FormulaBase.IF(A8 == 1.0 & FormulaBase.REF(A8, 1.0) == 0.0, 1.0, FormulaBase.IF(A8 == 0.0 & FormulaBase.REF(A8, 1.0) == 1.0, -1.0, 0.0));
			A8Sig.Name = "A8Sig";
			FormulaData A9Sig = FormulaBase.IF(A9 == 1.0 & FormulaBase.REF(A9, 1.0) == 0.0, 1.0, FormulaBase.IF(A9 == 0.0 & FormulaBase.REF(A9, 1.0) == 1.0, -1.0, 0.0));
			A9Sig.Name = "A9Sig";
			FormulaData A10Sig = FormulaBase.IF(A10 == 1.0 & FormulaBase.REF(A10, 1.0) == 0.0, 1.0, FormulaBase.IF(A10 == 0.0 & FormulaBase.REF(A10, 1.0) == 1.0, -1.0, 0.0));
			A10Sig.Name = "A10Sig";
			FormulaData A11Sig = FormulaBase.IF(A11 == 1.0 & FormulaBase.REF(A11, 1.0) == 0.0, 1.0, FormulaBase.IF(A11 == 0.0 & FormulaBase.REF(A11, 1.0) == 1.0, -1.0, 0.0));
			A11Sig.Name = "A11Sig";
			FormulaData A12Sig = FormulaBase.IF(A12 == 1.0 & FormulaBase.REF(A12, 1.0) == 0.0, 1.0, FormulaBase.IF(A12 == 0.0 & FormulaBase.REF(A12, 1.0) == 1.0, -1.0, 0.0));
			A12Sig.Name = "A12Sig";
			FormulaData A13Sig = FormulaBase.IF(A13 == 1.0 & FormulaBase.REF(A13, 1.0) == 0.0, 1.0, FormulaBase.IF(A13 == 0.0 & FormulaBase.REF(A13, 1.0) == 1.0, -1.0, 0.0));
			A13Sig.Name = "A13Sig";
			FormulaData A14Sig = FormulaBase.IF(A14 == 1.0 & FormulaBase.REF(A14, 1.0) == 0.0, 1.0, FormulaBase.IF(A14 == 0.0 & FormulaBase.REF(A14, 1.0) == 1.0, -1.0, 0.0));
			A14Sig.Name = "A14Sig";
			FormulaData A15Sig = FormulaBase.IF(A15 == 1.0 & FormulaBase.REF(A15, 1.0) == 0.0, 1.0, FormulaBase.IF(A15 == 0.0 & FormulaBase.REF(A15, 1.0) == 1.0, -1.0, 0.0));
			A15Sig.Name = "A15Sig";
			FormulaData A16Sig = FormulaBase.IF(A16 == 1.0 & FormulaBase.REF(A16, 1.0) == 0.0, 1.0, FormulaBase.IF(A16 == 0.0 & FormulaBase.REF(A16, 1.0) == 1.0, -1.0, 0.0));
			A16Sig.Name = "A16Sig";
			FormulaData A17Sig = FormulaBase.IF(A17 == 1.0 & FormulaBase.REF(A17, 1.0) == 0.0, 1.0, FormulaBase.IF(A17 == 0.0 & FormulaBase.REF(A17, 1.0) == 1.0, -1.0, 0.0));
			A17Sig.Name = "A17Sig";
			FormulaData A18Sig = FormulaBase.IF(A18 == 1.0 & FormulaBase.REF(A18, 1.0) == 0.0, 1.0, FormulaBase.IF(A18 == 0.0 & FormulaBase.REF(A18, 1.0) == 1.0, -1.0, 0.0));
			A18Sig.Name = "A18Sig";
			FormulaData A19Sig = FormulaBase.IF(A19 == 1.0 & FormulaBase.REF(A19, 1.0) == 0.0, 1.0, FormulaBase.IF(A19 == 0.0 & FormulaBase.REF(A19, 1.0) == 1.0, -1.0, 0.0));
			A19Sig.Name = "A19Sig";
			FormulaData A20Sig = FormulaBase.IF(A20 == 1.0 & FormulaBase.REF(A20, 1.0) == 0.0, 1.0, FormulaBase.IF(A20 == 0.0 & FormulaBase.REF(A20, 1.0) == 1.0, -1.0, 0.0));
			A20Sig.Name = "A20Sig";
			// Copies of each flag from one bar back and from two bars back. Together with the
			// current flag they expose the last three states of every pair. R1 is the same lag
			// that the Sig tests use.
			FormulaData R1A1 = FormulaBase.REF(A1, 1.0);
			R1A1.Name = "R1A1";
			FormulaData R2A1 = FormulaBase.REF(A1, 2.0);
			R2A1.Name = "R2A1";
			FormulaData R1A2 = FormulaBase.REF(A2, 1.0);
			R1A2.Name = "R1A2";
			FormulaData R2A2 = FormulaBase.REF(A2, 2.0);
			R2A2.Name = "R2A2";
			FormulaData R1A3 = FormulaBase.REF(A3, 1.0);
			R1A3.Name = "R1A3";
			FormulaData R2A3 = FormulaBase.REF(A3, 2.0);
			R2A3.Name = "R2A3";
			FormulaData R1A4 = FormulaBase.REF(A4, 1.0);
			R1A4.Name = "R1A4";
			FormulaData R2A4 = FormulaBase.REF(A4, 2.0);
			R2A4.Name = "R2A4";
			FormulaData R1A5 = FormulaBase.REF(A5, 1.0);
			R1A5.Name = "R1A5";
			FormulaData R2A5 = FormulaBase.REF(A5, 2.0);
			R2A5.Name = "R2A5";
			FormulaData R1A6 = FormulaBase.REF(A6, 1.0);
			R1A6.Name = "R1A6";
			FormulaData R2A6 = FormulaBase.REF(A6, 2.0);
			R2A6.Name = "R2A6";
			FormulaData R1A7 = FormulaBase.REF(A7, 1.0);
			R1A7.Name = "R1A7";
			FormulaData R2A7 = FormulaBase.REF(A7, 2.0);
			R2A7.Name = "R2A7";
			FormulaData R1A8 = FormulaBase.REF(A8, 1.0);
			R1A8.Name = "R1A8";
			FormulaData R2A8 = FormulaBase.REF(A8, 2.0);
			R2A8.Name = "R2A8";
			FormulaData R1A9 = FormulaBase.REF(A9, 1.0);
			R1A9.Name = "R1A9";
			FormulaData R2A9 = FormulaBase.REF(A9, 2.0);
			R2A9.Name = "R2A9";
			FormulaData R1A10 = FormulaBase.REF(A10, 1.0);
			R1A10.Name = "R1A10";
			FormulaData R2A10 = FormulaBase.REF(A10, 2.0);
			R2A10.Name = "R2A10";
			FormulaData R1A11 = FormulaBase.REF(A11, 1.0);
			R1A11.Name = "R1A11";
			FormulaData R2A11 = FormulaBase.REF(A11, 2.0);
			R2A11.Name = "R2A11";
			FormulaData R1A12 = FormulaBase.REF(A12, 1.0);
			R1A12.Name = "R1A12";
			FormulaData R2A12 = FormulaBase.REF(A12, 2.0);
			R2A12.Name = "R2A12";
			FormulaData R1A13 = FormulaBase.REF(A13, 1.0);
			R1A13.Name = "R1A13";
			FormulaData R2A13 = FormulaBase.REF(A13, 2.0);
			R2A13.Name = "R2A13";
			FormulaData R1A14 = FormulaBase.REF(A14, 1.0);
			R1A14.Name = "R1A14";
			FormulaData R2A14 = FormulaBase.REF(A14, 2.0);
			R2A14.Name = "R2A14";
			FormulaData R1A15 = FormulaBase.REF(A15, 1.0);
			R1A15.Name = "R1A15";
			FormulaData R2A15 = FormulaBase.REF(A15, 2.0);
			R2A15.Name = "R2A15";
			FormulaData R1A16 = FormulaBase.REF(A16, 1.0);
			R1A16.Name = "R1A16";
			FormulaData R2A16 = FormulaBase.REF(A16, 2.0);
			R2A16.Name = "R2A16";
			FormulaData R1A17 = FormulaBase.REF(A17, 1.0);
			R1A17.Name = "R1A17";
			FormulaData R2A17 = FormulaBase.REF(A17, 2.0);
			R2A17.Name = "R2A17";
			FormulaData R1A18 = FormulaBase.REF(A18, 1.0);
			R1A18.Name = "R1A18";
			FormulaData R2A18 = FormulaBase.REF(A18, 2.0);
			R2A18.Name = "R2A18";
			FormulaData R1A19 = FormulaBase.REF(A19, 1.0);
			R1A19.Name = "R1A19";
			FormulaData R2A19 = FormulaBase.REF(A19, 2.0);
			R2A19.Name = "R2A19";
			FormulaData R1A20 = FormulaBase.REF(A20, 1.0);
			R1A20.Name = "R1A20";
			FormulaData R2A20 = FormulaBase.REF(A20, 2.0);
			R2A20.Name = "R2A20";
			// Output order is fixed by this array: the 20 flags, then Total and TotalA, then the
			// 20 pulses, then the R1/R2 pair for each flag in turn. Inserting or moving an entry
			// shifts the position of every entry after it.
			return new FormulaPackage(new FormulaData[]
			{
				A1,
				A2,
				A3,
				A4,
				A5,
				A6,
				A7,
				A8,
				A9,
				A10,
				A11,
				A12,
				A13,
				A14,
				A15,
				A16,
				A17,
				A18,
				A19,
				A20,
				Total,
				TotalA,
				A1Sig,
				A2Sig,
				A3Sig,
				A4Sig,
				A5Sig,
				A6Sig,
				A7Sig,
				A8Sig,
				A9Sig,
				A10Sig,
				A11Sig,
				A12Sig,
				A13Sig,
				A14Sig,
				A15Sig,
				A16Sig,
				A17Sig,
				A18Sig,
				A19Sig,
				A20Sig,
				R1A1,
				R2A1,
				R1A2,
				R2A2,
				R1A3,
				R2A3,
				R1A4,
				R2A4,
				R1A5,
				R2A5,
				R1A6,
				R2A6,
				R1A7,
				R2A7,
				R1A8,
				R2A8,
				R1A9,
				R2A9,
				R1A10,
				R2A10,
				R1A11,
				R2A11,
				R1A12,
				R2A12,
				R1A13,
				R2A13,
				R1A14,
				R2A14,
				R1A15,
				R2A15,
				R1A16,
				R2A16,
				R1A17,
				R2A17,
				R1A18,
				R2A18,
				R1A19,
				R2A19,
				R1A20,
				R2A20
			}, "");
		}
		/// <summary>
		/// Display name reported to the host.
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
