/*
 * Turns the midpoint of each bar's open and close into a count of how many of 20 filter pairs have
 * the faster series above the slower one, for a charting formula host. The midpoint goes through
 * the base class's BUTTERWORTHFILTER_2POLE at 35 periods: 5 to 100 in steps of 5, then 120 to 400
 * in steps of 20. Each of the 20 flags tests the filter of period 5k against the one of period 20k
 * and yields 1 or 0. Run sums the flags into Total, passes Total to MA with period 5 as TotalA,
 * turns each flag into a +1/-1 change signal, and shifts each flag by 1 and 2. All of these go
 * into the returned package except the filtered series themselves.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// This category groups the formula with the others marked LANDERA.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BMA_Minus_X4_BMA_5_Thru_100_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_BMA_Minus_X4_BMA_5_Thru_100_Template()
		{
		}
		/// <summary>
		/// Recomputes every series from the given provider on each call and stores nothing in
		/// fields of this class, so repeated runs on the same provider build the same chain of
		/// series.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before OPEN and CLOSE are read below, so every series in
			// this run draws on the DP passed to this call.
			base.DataProvider = DP;
			// Every filter gets the same input, (OPEN + CLOSE) / 2 per bar; a bar with open 10 and
			// close 12 gives 11. Only the period argument changes from B1 to B35.
			FormulaData b1 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 5.0);
			b1.Name = "B1";
			FormulaData b2 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 10.0);
			b2.Name = "B2";
			FormulaData b3 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 15.0);
			b3.Name = "B3";
			FormulaData b4 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 20.0);
			b4.Name = "B4";
			FormulaData b5 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 25.0);
			b5.Name = "B5";
			FormulaData b6 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 30.0);
			b6.Name = "B6";
			FormulaData b7 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 35.0);
			b7.Name = "B7";
			FormulaData b8 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 40.0);
			b8.Name = "B8";
			FormulaData b9 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 45.0);
			b9.Name = "B9";
			FormulaData b10 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 50.0);
			b10.Name = "B10";
			FormulaData b11 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 55.0);
			b11.Name = "B11";
			FormulaData b12 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 60.0);
			b12.Name = "B12";
			FormulaData b13 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 65.0);
			b13.Name = "B13";
			FormulaData b14 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 70.0);
			b14.Name = "B14";
			FormulaData b15 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 75.0);
			b15.Name = "B15";
			FormulaData b16 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 80.0);
			b16.Name = "B16";
			FormulaData b17 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 85.0);
			b17.Name = "B17";
			FormulaData b18 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 90.0);
			b18.Name = "B18";
			FormulaData b19 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 95.0);
			b19.Name = "B19";
			FormulaData b20 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 100.0);
			b20.Name = "B20";
			// From here the periods step by 20 instead of 5: B21 is 120 and B35 is 400. As a
			// result, B(k+15) holds period 20k for every k from 6 to 20, which the later flags
			// rely on.
			FormulaData b21 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 120.0);
			b21.Name = "B21";
			FormulaData b22 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 140.0);
			b22.Name = "B22";
			FormulaData b23 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 160.0);
			b23.Name = "B23";
			FormulaData b24 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 180.0);
			b24.Name = "B24";
			FormulaData b25 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 200.0);
			b25.Name = "B25";
			FormulaData b26 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 220.0);
			b26.Name = "B26";
			FormulaData b27 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 240.0);
			b27.Name = "B27";
			FormulaData b28 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 260.0);
			b28.Name = "B28";
			FormulaData b29 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 280.0);
			b29.Name = "B29";
			FormulaData b30 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 300.0);
			b30.Name = "B30";
			FormulaData b31 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 320.0);
			b31.Name = "B31";
			FormulaData b32 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 340.0);
			b32.Name = "B32";
			FormulaData b33 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 360.0);
			b33.Name = "B33";
			FormulaData b34 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 380.0);
			b34.Name = "B34";
			FormulaData b35 = this.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, 400.0);
			b35.Name = "B35";
			// Each flag compares a period with four times that period: A1 tests B1 (5) against B4
			// (20), and A4 tests B4 (20) against B16 (80). The test is strict, so equal filter
			// values give 0, and IF only ever yields 1.0 or 0.0 here.
			FormulaData a1 = FormulaBase.IF(b1 - b4 > 0.0, 1.0, 0.0);
			a1.Name = "A1";
			FormulaData a2 = FormulaBase.IF(b2 - b8 > 0.0, 1.0, 0.0);
			a2.Name = "A2";
			FormulaData a3 = FormulaBase.IF(b3 - b12 > 0.0, 1.0, 0.0);
			a3.Name = "A3";
			FormulaData a4 = FormulaBase.IF(b4 - b16 > 0.0, 1.0, 0.0);
			a4.Name = "A4";
			FormulaData a5 = FormulaBase.IF(b5 - b20 > 0.0, 1.0, 0.0);
			a5.Name = "A5";
			// From A6 on, the slower series comes from the 20-step block: A6 tests B6 (30) against
			// B21 (120), and A20 tests B20 (100) against B35 (400). The 1:4 period ratio therefore
			// holds for all 20 flags, although the index offset changes from four times the index
			// to index plus 15.
			FormulaData a6 = FormulaBase.IF(b6 - b21 > 0.0, 1.0, 0.0);
			a6.Name = "A6";
			FormulaData a7 = FormulaBase.IF(b7 - b22 > 0.0, 1.0, 0.0);
			a7.Name = "A7";
			FormulaData a8 = FormulaBase.IF(b8 - b23 > 0.0, 1.0, 0.0);
			a8.Name = "A8";
			FormulaData a9 = FormulaBase.IF(b9 - b24 > 0.0, 1.0, 0.0);
			a9.Name = "A9";
			FormulaData a10 = FormulaBase.IF(b10 - b25 > 0.0, 1.0, 0.0);
			a10.Name = "A10";
			FormulaData a11 = FormulaBase.IF(b11 - b26 > 0.0, 1.0, 0.0);
			a11.Name = "A11";
			FormulaData a12 = FormulaBase.IF(b12 - b27 > 0.0, 1.0, 0.0);
			a12.Name = "A12";
			FormulaData a13 = FormulaBase.IF(b13 - b28 > 0.0, 1.0, 0.0);
			a13.Name = "A13";
			FormulaData a14 = FormulaBase.IF(b14 - b29 > 0.0, 1.0, 0.0);
			a14.Name = "A14";
			FormulaData a15 = FormulaBase.IF(b15 - b30 > 0.0, 1.0, 0.0);
			a15.Name = "A15";
			FormulaData a16 = FormulaBase.IF(b16 - b31 > 0.0, 1.0, 0.0);
			a16.Name = "A16";
			FormulaData a17 = FormulaBase.IF(b17 - b32 > 0.0, 1.0, 0.0);
			a17.Name = "A17";
			FormulaData a18 = FormulaBase.IF(b18 - b33 > 0.0, 1.0, 0.0);
			a18.Name = "A18";
			FormulaData a19 = FormulaBase.IF(b19 - b34 > 0.0, 1.0, 0.0);
			a19.Name = "A19";
			FormulaData a20 = FormulaBase.IF(b20 - b35 > 0.0, 1.0, 0.0);
			a20.Name = "A20";
			// Each flag is 0 or 1, so Total counts how many of the 20 pairs have the
			// shorter-period filter above the longer one, from 0 to 20. For example, if 13 pairs
			// pass their test on a bar, Total is 13 there.
			FormulaData total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
			total.Name = "Total";
			// The attribute string sets how Total is drawn; TotalA below uses the same width in
			// red so the two lines can be told apart.
			total.SetAttrs("Width3,ColorBlack");
			// TotalA is the library MA call over Total with period 5.0, so it depends on Total
			// and, through it, on all 20 flags.
			FormulaData totalA = FormulaBase.MA(total, 5.0);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width3,ColorRed");
			// Signal rule: +1 where A1 is 1 and REF(A1, 1) is 0, -1 where A1 is 0 and REF(A1, 1)
			// is 1, and 0 otherwise. If A1 reads 0, 1, 1, 0 over four bars, A1Sig reads +1, 0, -1
			// on the second to fourth bars. The first bar's value depends on what REF yields
			// there.
			FormulaData a1Sig = FormulaBase.IF(a1 == 1.0 & FormulaBase.REF(a1, 1.0) == 0.0, 1.0, FormulaBase.IF(a1 == 0.0 & FormulaBase.REF(a1, 1.0) == 1.0, -1.0, 0.0));
			a1Sig.Name = "A1Sig";
			// A2Sig through A20Sig repeat the same nested IF, each on its own flag. A change to
			// the signal rule has to be made in all 20 expressions.
			FormulaData a2Sig = FormulaBase.IF(a2 == 1.0 & FormulaBase.REF(a2, 1.0) == 0.0, 1.0, FormulaBase.IF(a2 == 0.0 & FormulaBase.REF(a2, 1.0) == 1.0, -1.0, 0.0));
			a2Sig.Name = "A2Sig";
			FormulaData a3Sig = FormulaBase.IF(a3 == 1.0 & FormulaBase.REF(a3, 1.0) == 0.0, 1.0, FormulaBase.IF(a3 == 0.0 & FormulaBase.REF(a3, 1.0) == 1.0, -1.0, 0.0));
			a3Sig.Name = "A3Sig";
			FormulaData a4Sig = FormulaBase.IF(a4 == 1.0 & FormulaBase.REF(a4, 1.0) == 0.0, 1.0, FormulaBase.IF(a4 == 0.0 & FormulaBase.REF(a4, 1.0) == 1.0, -1.0, 0.0));
			a4Sig.Name = "A4Sig";
			FormulaData a5Sig = FormulaBase.IF(a5 == 1.0 & FormulaBase.REF(a5, 1.0) == 0.0, 1.0, FormulaBase.IF(a5 == 0.0 & FormulaBase.REF(a5, 1.0) == 1.0, -1.0, 0.0));
			a5Sig.Name = "A5Sig";
			FormulaData a6Sig = FormulaBase.IF(a6 == 1.0 & FormulaBase.REF(a6, 1.0) == 0.0, 1.0, FormulaBase.IF(a6 == 0.0 & FormulaBase.REF(a6, 1.0) == 1.0, -1.0, 0.0));
			a6Sig.Name = "A6Sig";
			FormulaData a7Sig = FormulaBase.IF(a7 == 1.0 & FormulaBase.REF(a7, 1.0) == 0.0, 1.0, FormulaBase.IF(a7 == 0.0 & FormulaBase.REF(a7, 1.0) == 1.0, -1.0, 0.0));
			a7Sig.Name = "A7Sig";
			FormulaData a8Sig = FormulaBase.IF(a8 == 1.0 & FormulaBase.REF(a8, 1.0) == 0.0, 1.0, FormulaBase.IF(a8 == 0.0 & FormulaBase.REF(a8, 1.0) == 1.0, -1.0, 0.0));
			a8Sig.Name = "A8Sig";
			FormulaData a9Sig = FormulaBase.IF(a9 == 1.0 & FormulaBase.REF(a9, 1.0) == 0.0, 1.0, FormulaBase.IF(a9 == 0.0 & FormulaBase.REF(a9, 1.0) == 1.0, -1.0, 0.0));
			a9Sig.Name = "A9Sig";
			FormulaData a10Sig = FormulaBase.IF(a10 == 1.0 & FormulaBase.REF(a10, 1.0) == 0.0, 1.0, FormulaBase.IF(a10 == 0.0 & FormulaBase.REF(a10, 1.0) == 1.0, -1.0, 0.0));
			a10Sig.Name = "A10Sig";
			FormulaData a11Sig = FormulaBase.IF(a11 == 1.0 & FormulaBase.REF(a11, 1.0) == 0.0, 1.0, FormulaBase.IF(a11 == 0.0 & FormulaBase.REF(a11, 1.0) == 1.0, -1.0, 0.0));
			a11Sig.Name = "A11Sig";
			FormulaData a12Sig = FormulaBase.IF(a12 == 1.0 & FormulaBase.REF(a12, 1.0) == 0.0, 1.0, FormulaBase.IF(a12 == 0.0 & FormulaBase.REF(a12, 1.0) == 1.0, -1.0, 0.0));
			a12Sig.Name = "A12Sig";
			FormulaData a13Sig = FormulaBase.IF(a13 == 1.0 & FormulaBase.REF(a13, 1.0) == 0.0, 1.0, FormulaBase.IF(a13 == 0.0 & FormulaBase.REF(a13, 1.0) == 1.0, -1.0, 0.0));
			a13Sig.Name = "A13Sig";
			FormulaData a14Sig = FormulaBase.IF(a14 == 1.0 & FormulaBase.REF(a14, 1.0) == 0.0, 1.0, FormulaBase.IF(a14 == 0.0 & FormulaBase.REF(a14, 1.0) == 1.0, -1.0, 0.0));
			a14Sig.Name = "A14Sig";
			FormulaData a15Sig = FormulaBase.IF(a15 == 1.0 & FormulaBase.REF(a15, 1.0) == 0.0, 1.0, FormulaBase.IF(a15 == 0.0 & FormulaBase.REF(a15, 1.0) == 1.0, -1.0, 0.0));
			a15Sig.Name = "A15Sig";
			FormulaData a16Sig = FormulaBase.IF(a16 == 1.0 & FormulaBase.REF(a16, 1.0) == 0.0, 1.0, FormulaBase.IF(a16 == 0.0 & FormulaBase.REF(a16, 1.0) == 1.0, -1.0, 0.0));
			a16Sig.Name = "A16Sig";
			FormulaData a17Sig = FormulaBase.IF(a17 == 1.0 & FormulaBase.REF(a17, 1.0) == 0.0, 1.0, FormulaBase.IF(a17 == 0.0 & FormulaBase.REF(a17, 1.0) == 1.0, -1.0, 0.0));
			a17Sig.Name = "A17Sig";
			FormulaData a18Sig = FormulaBase.IF(a18 == 1.0 & FormulaBase.REF(a18, 1.0) == 0.0, 1.0, FormulaBase.IF(a18 == 0.0 & FormulaBase.REF(a18, 1.0) == 1.0, -1.0, 0.0));
			a18Sig.Name = "A18Sig";
			FormulaData a19Sig = FormulaBase.IF(a19 == 1.0 & FormulaBase.REF(a19, 1.0) == 0.0, 1.0, FormulaBase.IF(a19 == 0.0 & FormulaBase.REF(a19, 1.0) == 1.0, -1.0, 0.0));
			a19Sig.Name = "A19Sig";
			FormulaData a20Sig = FormulaBase.IF(a20 == 1.0 & FormulaBase.REF(a20, 1.0) == 0.0, 1.0, FormulaBase.IF(a20 == 0.0 & FormulaBase.REF(a20, 1.0) == 1.0, -1.0, 0.0));
			a20Sig.Name = "A20Sig";
			// The R series expose each flag through REF with offsets 1.0 and 2.0 as separate
			// outputs. The REF calls inside the Sig expressions above are built independently, so
			// changing an offset here does not change the signals.
			FormulaData r1A1 = FormulaBase.REF(a1, 1.0);
			r1A1.Name = "R1A1";
			FormulaData r2A1 = FormulaBase.REF(a1, 2.0);
			r2A1.Name = "R2A1";
			FormulaData r1A2 = FormulaBase.REF(a2, 1.0);
			r1A2.Name = "R1A2";
			FormulaData r2A2 = FormulaBase.REF(a2, 2.0);
			r2A2.Name = "R2A2";
			FormulaData r1A3 = FormulaBase.REF(a3, 1.0);
			r1A3.Name = "R1A3";
			FormulaData r2A3 = FormulaBase.REF(a3, 2.0);
			r2A3.Name = "R2A3";
			FormulaData r1A4 = FormulaBase.REF(a4, 1.0);
			r1A4.Name = "R1A4";
			FormulaData r2A4 = FormulaBase.REF(a4, 2.0);
			r2A4.Name = "R2A4";
			FormulaData r1A5 = FormulaBase.REF(a5, 1.0);
			r1A5.Name = "R1A5";
			FormulaData r2A5 = FormulaBase.REF(a5, 2.0);
			r2A5.Name = "R2A5";
			FormulaData r1A6 = FormulaBase.REF(a6, 1.0);
			r1A6.Name = "R1A6";
			FormulaData r2A6 = FormulaBase.REF(a6, 2.0);
			r2A6.Name = "R2A6";
			FormulaData r1A7 = FormulaBase.REF(a7, 1.0);
			r1A7.Name = "R1A7";
			FormulaData r2A7 = FormulaBase.REF(a7, 2.0);
			r2A7.Name = "R2A7";
			FormulaData r1A8 = FormulaBase.REF(a8, 1.0);
			r1A8.Name = "R1A8";
			FormulaData r2A8 = FormulaBase.REF(a8, 2.0);
			r2A8.Name = "R2A8";
			FormulaData r1A9 = FormulaBase.REF(a9, 1.0);
			r1A9.Name = "R1A9";
			FormulaData r2A9 = FormulaBase.REF(a9, 2.0);
			r2A9.Name = "R2A9";
			FormulaData r1A10 = FormulaBase.REF(a10, 1.0);
			r1A10.Name = "R1A10";
			FormulaData r2A10 = FormulaBase.REF(a10, 2.0);
			r2A10.Name = "R2A10";
			FormulaData r1A11 = FormulaBase.REF(a11, 1.0);
			r1A11.Name = "R1A11";
			FormulaData r2A11 = FormulaBase.REF(a11, 2.0);
			r2A11.Name = "R2A11";
			FormulaData r1A12 = FormulaBase.REF(a12, 1.0);
			r1A12.Name = "R1A12";
			FormulaData r2A12 = FormulaBase.REF(a12, 2.0);
			r2A12.Name = "R2A12";
			FormulaData r1A13 = FormulaBase.REF(a13, 1.0);
			r1A13.Name = "R1A13";
			FormulaData r2A13 = FormulaBase.REF(a13, 2.0);
			r2A13.Name = "R2A13";
			FormulaData r1A14 = FormulaBase.REF(a14, 1.0);
			r1A14.Name = "R1A14";
			FormulaData r2A14 = FormulaBase.REF(a14, 2.0);
			r2A14.Name = "R2A14";
			FormulaData r1A15 = FormulaBase.REF(a15, 1.0);
			r1A15.Name = "R1A15";
			FormulaData r2A15 = FormulaBase.REF(a15, 2.0);
			r2A15.Name = "R2A15";
			FormulaData r1A16 = FormulaBase.REF(a16, 1.0);
			r1A16.Name = "R1A16";
			FormulaData r2A16 = FormulaBase.REF(a16, 2.0);
			r2A16.Name = "R2A16";
			FormulaData r1A17 = FormulaBase.REF(a17, 1.0);
			r1A17.Name = "R1A17";
			FormulaData r2A17 = FormulaBase.REF(a17, 2.0);
			r2A17.Name = "R2A17";
			FormulaData r1A18 = FormulaBase.REF(a18, 1.0);
			r1A18.Name = "R1A18";
			FormulaData r2A18 = FormulaBase.REF(a18, 2.0);
			r2A18.Name = "R2A18";
			FormulaData r1A19 = FormulaBase.REF(a19, 1.0);
			r1A19.Name = "R1A19";
			FormulaData r2A19 = FormulaBase.REF(a19, 2.0);
			r2A19.Name = "R2A19";
			FormulaData r1A20 = FormulaBase.REF(a20, 1.0);
			r1A20.Name = "R1A20";
			FormulaData r2A20 = FormulaBase.REF(a20, 2.0);
			r2A20.Name = "R2A20";
			// The package holds 82 series in a fixed order: A1 to A20, Total, TotalA, the 20 Sig
			// series, then an R1/R2 pair for each flag. B1 to B35 are left out and serve only as
			// inputs. A consumer that picks series by position depends on this order.
			return new FormulaPackage(new FormulaData[]
			{
				a1,
				a2,
				a3,
				a4,
				a5,
				a6,
				a7,
				a8,
				a9,
				a10,
				a11,
				a12,
				a13,
				a14,
				a15,
				a16,
				a17,
				a18,
				a19,
				a20,
				total,
				totalA,
				a1Sig,
				a2Sig,
				a3Sig,
				a4Sig,
				a5Sig,
				a6Sig,
				a7Sig,
				a8Sig,
				a9Sig,
				a10Sig,
				a11Sig,
				a12Sig,
				a13Sig,
				a14Sig,
				a15Sig,
				a16Sig,
				a17Sig,
				a18Sig,
				a19Sig,
				a20Sig,
				r1A1,
				r2A1,
				r1A2,
				r2A2,
				r1A3,
				r2A3,
				r1A4,
				r2A4,
				r1A5,
				r2A5,
				r1A6,
				r2A6,
				r1A7,
				r2A7,
				r1A8,
				r2A8,
				r1A9,
				r2A9,
				r1A10,
				r2A10,
				r1A11,
				r2A11,
				r1A12,
				r2A12,
				r1A13,
				r2A13,
				r1A14,
				r2A14,
				r1A15,
				r2A15,
				r1A16,
				r2A16,
				r1A17,
				r2A17,
				r1A18,
				r2A18,
				r1A19,
				r2A19,
				r1A20,
				r2A20
			}, "");
		}
		
		/// <summary>
		/// Returns a fixed label regardless of the data; the periods and pairings that define the
		/// formula are set only in Run.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
			}
		}
		
		/// <summary>
		/// Returns a constant; nothing computed in Run affects it.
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
