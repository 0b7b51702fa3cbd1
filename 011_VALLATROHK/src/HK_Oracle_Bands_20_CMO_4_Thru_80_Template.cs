/*
 * Scores how many of twenty look-back windows show net upward movement in the series C, as a
 * single 0 to 100 reading. Run builds every series in one pass: bar-to-bar rises and falls of C,
 * then rise and fall sums over windows of 4, 8, … 80 bars, then a balance score B for each window
 * and a 0/1 flag A marking whether that score is non-negative. The flags are summed into Total and
 * smoothed into TotalA. Each flag also yields a turn signal and copies lagged one and two bars.
 * Only the flags, Total, TotalA, the signals and the lags are handed back in the package.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Exposes the indicator under the "HK" user category; it keeps no fields, and all work happens
	/// inside Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_CMO_4_Thru_80_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_CMO_4_Thru_80_Template()
        {
        }
		
		/// <summary>
		/// Builds the whole series graph from the provider it is given. Each result is named so it
		/// can be identified in the returned package, and later steps depend on earlier ones in
		/// strict order: B needs the sums, A needs B, and Total, the signals and the lags all need
		/// A.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned ahead of every expression below, so the series built in this run use the
			// provider passed in as DP.
			this.DataProvider =  DP;
			
			// The up-move of C from the previous bar, or 0 when C fell or stayed flat; for example
			// 10 then 12 gives 2. On any bar at most one of inc and dec is non-zero, and on an
			// unchanged bar both are 0.
			FormulaData inc = IF((C > REF(C, 1)), C-REF(C, 1), 0);
			inc.Name = "inc";
			// The mirror of inc: the size of a fall from the previous bar, kept positive, so that
			// 12 then 9 gives 3 rather than -3.
			FormulaData dec = IF((REF(C, 1) > C), REF(C, 1)-C, 0);
			dec.Name = "dec";
			// The first of twenty windows. Lengths rise by 4 per step (4, 8, … 80), and each
			// window's inc and dec sums use the same length so that its score compares like with
			// like.
			FormulaData sumInc1 = SUM(inc,4);
			sumInc1.Name = "sumInc1";
			FormulaData sumDec1 = SUM(dec,4);
			sumDec1.Name = "sumDec1";
			// Balance of rises against falls, scaled to the range -100 to 100. With rises of 6 and
			// falls of 2 it gives (6-2)/(6+2)*100 = 50. The == 0 branch avoids dividing by zero
			// when the window had no movement at all, and in that case the score is 0.
			FormulaData B1 = IF(sumInc1+sumDec1 == 0, 0, (((sumInc1-sumDec1)/(sumInc1+sumDec1))*100));
			B1.Name = "B1";
			FormulaData sumInc2 = SUM(inc,8);
			sumInc2.Name = "sumInc2";
			FormulaData sumDec2 = SUM(dec,8);
			sumDec2.Name = "sumDec2";
			FormulaData B2 = IF(sumInc2+sumDec2 == 0, 0, (((sumInc2-sumDec2)/(sumInc2+sumDec2))*100));
			B2.Name = "B2";
			FormulaData sumInc3 = SUM(inc,12);
			sumInc3.Name = "sumInc3";
			FormulaData sumDec3 = SUM(dec,12);
			sumDec3.Name = "sumDec3";
			FormulaData B3 = IF(sumInc3+sumDec3 == 0, 0, (((sumInc3-sumDec3)/(sumInc3+sumDec3))*100));
			B3.Name = "B3";
			FormulaData sumInc4 = SUM(inc,16);
			sumInc4.Name = "sumInc4";
			FormulaData sumDec4 = SUM(dec,16);
			sumDec4.Name = "sumDec4";
			FormulaData B4 = IF(sumInc4+sumDec4 == 0, 0, (((sumInc4-sumDec4)/(sumInc4+sumDec4))*100));
			B4.Name = "B4";
			// The 20-bar window, the fifth step of the same pattern; copying a block means
			// changing the window number and the length together in all six lines.
			FormulaData sumInc5 = SUM(inc,20);
			sumInc5.Name = "sumInc5";
			FormulaData sumDec5 = SUM(dec,20);
			sumDec5.Name = "sumDec5";
			FormulaData B5 = IF(sumInc5+sumDec5 == 0, 0, (((sumInc5-sumDec5)/(sumInc5+sumDec5))*100));
			B5.Name = "B5";
			FormulaData sumInc6 = SUM(inc,24);
			sumInc6.Name = "sumInc6";
			FormulaData sumDec6 = SUM(dec,24);
			sumDec6.Name = "sumDec6";
			FormulaData B6 = IF(sumInc6+sumDec6 == 0, 0, (((sumInc6-sumDec6)/(sumInc6+sumDec6))*100));
			B6.Name = "B6";
			FormulaData sumInc7 = SUM(inc,28);
			sumInc7.Name = "sumInc7";
			FormulaData sumDec7 = SUM(dec,28);
			sumDec7.Name = "sumDec7";
			FormulaData B7 = IF(sumInc7+sumDec7 == 0, 0, (((sumInc7-sumDec7)/(sumInc7+sumDec7))*100));
			B7.Name = "B7";
			FormulaData sumInc8 = SUM(inc,32);
			sumInc8.Name = "sumInc8";
			FormulaData sumDec8 = SUM(dec,32);
			sumDec8.Name = "sumDec8";
			FormulaData B8 = IF(sumInc8+sumDec8 == 0, 0, (((sumInc8-sumDec8)/(sumInc8+sumDec8))*100));
			B8.Name = "B8";
			FormulaData sumInc9 = SUM(inc,36);
			sumInc9.Name = "sumInc9";
			FormulaData sumDec9 = SUM(dec,36);
			sumDec9.Name = "sumDec9";
			FormulaData B9 = IF(sumInc9+sumDec9 == 0, 0, (((sumInc9-sumDec9)/(sumInc9+sumDec9))*100));
			B9.Name = "B9";
			FormulaData sumInc10 = SUM(inc,40);
			sumInc10.Name = "sumInc10";
			FormulaData sumDec10 = SUM(dec,40);
			sumDec10.Name = "sumDec10";
			FormulaData B10 = IF(sumInc10+sumDec10 == 0, 0, (((sumInc10-sumDec10)/(sumInc10+sumDec10))*100));
			B10.Name = "B10";
			FormulaData sumInc11 = SUM(inc,44);
			sumInc11.Name = "sumInc11";
			FormulaData sumDec11 = SUM(dec,44);
			sumDec11.Name = "sumDec11";
			FormulaData B11 = IF(sumInc11+sumDec11 == 0, 0, (((sumInc11-sumDec11)/(sumInc11+sumDec11))*100));
			B11.Name = "B11";
			FormulaData sumInc12 = SUM(inc,48);
			sumInc12.Name = "sumInc12";
			FormulaData sumDec12 = SUM(dec,48);
			sumDec12.Name = "sumDec12";
			FormulaData B12 = IF(sumInc12+sumDec12 == 0, 0, (((sumInc12-sumDec12)/(sumInc12+sumDec12))*100));
			B12.Name = "B12";
			FormulaData sumInc13 = SUM(inc,52);
			sumInc13.Name = "sumInc13";
			FormulaData sumDec13 = SUM(dec,52);
			sumDec13.Name = "sumDec13";
			FormulaData B13 = IF(sumInc13+sumDec13 == 0, 0, (((sumInc13-sumDec13)/(sumInc13+sumDec13))*100));
			B13.Name = "B13";
			FormulaData sumInc14 = SUM(inc,56);
			sumInc14.Name = "sumInc14";
			FormulaData sumDec14 = SUM(dec,56);
			sumDec14.Name = "sumDec14";
			FormulaData B14 = IF(sumInc14+sumDec14 == 0, 0, (((sumInc14-sumDec14)/(sumInc14+sumDec14))*100));
			B14.Name = "B14";
			FormulaData sumInc15 = SUM(inc,60);
			sumInc15.Name = "sumInc15";
			FormulaData sumDec15 = SUM(dec,60);
			sumDec15.Name = "sumDec15";
			FormulaData B15 = IF(sumInc15+sumDec15 == 0, 0, (((sumInc15-sumDec15)/(sumInc15+sumDec15))*100));
			B15.Name = "B15";
			FormulaData sumInc16 = SUM(inc,64);
			sumInc16.Name = "sumInc16";
			FormulaData sumDec16 = SUM(dec,64);
			sumDec16.Name = "sumDec16";
			FormulaData B16 = IF(sumInc16+sumDec16 == 0, 0, (((sumInc16-sumDec16)/(sumInc16+sumDec16))*100));
			B16.Name = "B16";
			FormulaData sumInc17 = SUM(inc,68);
			sumInc17.Name = "sumInc17";
			FormulaData sumDec17 = SUM(dec,68);
			sumDec17.Name = "sumDec17";
			FormulaData B17 = IF(sumInc17+sumDec17 == 0, 0, (((sumInc17-sumDec17)/(sumInc17+sumDec17))*100));
			B17.Name = "B17";
			FormulaData sumInc18 = SUM(inc,72);
			sumInc18.Name = "sumInc18";
			FormulaData sumDec18 = SUM(dec,72);
			sumDec18.Name = "sumDec18";
			FormulaData B18 = IF(sumInc18+sumDec18 == 0, 0, (((sumInc18-sumDec18)/(sumInc18+sumDec18))*100));
			B18.Name = "B18";
			FormulaData sumInc19 = SUM(inc,76);
			sumInc19.Name = "sumInc19";
			FormulaData sumDec19 = SUM(dec,76);
			sumDec19.Name = "sumDec19";
			FormulaData B19 = IF(sumInc19+sumDec19 == 0, 0, (((sumInc19-sumDec19)/(sumInc19+sumDec19))*100));
			B19.Name = "B19";
			// The last and longest window at 80 bars. Adding or removing a window also means
			// updating the A flags, the sum in Total and its scale factor, the signals, the lags
			// and the returned array.
			FormulaData sumInc20 = SUM(inc,80);
			sumInc20.Name = "sumInc20";
			FormulaData sumDec20 = SUM(dec,80);
			sumDec20.Name = "sumDec20";
			FormulaData B20 = IF(sumInc20+sumDec20 == 0, 0, (((sumInc20-sumDec20)/(sumInc20+sumDec20))*100));
			B20.Name = "B20";
			
			// The flag is 1 when the window's score is zero or above, so a flat window or one with
			// rises exactly equal to falls counts as upward. Switching to > 0 would move those
			// cases into the 0 group and shift Total.
			FormulaData A1 = IF((B1 >= 0), 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF((B2 >= 0), 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF((B3 >= 0), 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF((B4 >= 0), 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF((B5 >= 0), 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF((B6 >= 0), 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF((B7 >= 0), 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF((B8 >= 0), 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF((B9 >= 0), 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF((B10 >= 0), 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF((B11 >= 0), 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF((B12 >= 0), 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF((B13 >= 0), 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF((B14 >= 0), 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF((B15 >= 0), 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF((B16 >= 0), 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF((B17 >= 0), 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF((B18 >= 0), 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF((B19 >= 0), 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF((B20 >= 0), 1, 0);
			A20.Name = "A20";

			// Counts the upward windows and scales the count by 5 so that twenty flags span 0 to
			// 100 in steps of 5. For example, 13 flags set gives 65. The factor has to stay equal
			// to 100 divided by the number of windows.
			FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*5;
			Total.Name = "Total";
			// Drawn with width 2 in black, against TotalA in red, so the two lines can be told
			// apart.
			Total.SetAttrs("Width2,ColorBlack");
			// A 5-bar moving average of Total. It smooths the 5-point jumps that happen each time
			// a single window flips.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// A turn signal: 1 on the bar where the flag changes from 0 to 1, -1 where it changes
			// from 1 to 0, and 0 while it holds. For example, flag values 0, 1, 1, 0 give 0, 1, 0,
			// -1 from the second bar on. The & here combines two comparisons on series values.
			FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0));
			A1Sig.Name = "A1Sig";
			FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0));
			A2Sig.Name = "A2Sig";
			FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0));
			A3Sig.Name = "A3Sig";
			FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0));
			A4Sig.Name = "A4Sig";
			FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0));
			A5Sig.Name = "A5Sig";
			FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0));
			A6Sig.Name = "A6Sig";
			FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0));
			A7Sig.Name = "A7Sig";
			FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0));
			A8Sig.Name = "A8Sig";
			FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0));
			A9Sig.Name = "A9Sig";
			FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0));
			A10Sig.Name = "A10Sig";
			FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0));
			A11Sig.Name = "A11Sig";
			FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0));
			A12Sig.Name = "A12Sig";
			FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0));
			A13Sig.Name = "A13Sig";
			FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0));
			A14Sig.Name = "A14Sig";
			FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0));
			A15Sig.Name = "A15Sig";
			FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0));
			A16Sig.Name = "A16Sig";
			FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0));
			A17Sig.Name = "A17Sig";
			FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0));
			A18Sig.Name = "A18Sig";
			FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0));
			A19Sig.Name = "A19Sig";
			FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
			A20Sig.Name = "A20Sig";

			// The flag one bar back (R1) and two bars back (R2), returned as separate series so
			// that each window's recent history sits next to its current flag in the package.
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
			

			// Returns 82 series in a fixed order: the 20 flags, Total, TotalA, the 20 signals, and
			// then 40 lags paired by window (R1 before R2). Anything that reads the package by
			// position depends on this order, while the B scores and the rise and fall sums stay
			// internal.
			return new FormulaPackage(new FormulaData[]{
				A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20,Total, TotalA, 
				A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig,
				R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20}, "");
		}
		
		/// <summary>
		/// The display name reported for this indicator.
		/// </summary>
		public override string LongName { get { return "Template"; } }
		
		public override string Description { get { return ""; } }
	}
}
