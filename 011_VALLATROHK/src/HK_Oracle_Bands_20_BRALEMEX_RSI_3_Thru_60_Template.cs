/*
 * Builds twenty oscillators, each on a window 3 bars longer than the last, from 3 to 60 bars. Each
 * oscillator compares the net close-to-close change over its window with the absolute one-bar
 * moves over the same window. It then turns each oscillator into a 0/1 flag, counts the flags and
 * smooths the count. It also marks the bars where each flag flips and adds copies of each flag
 * from one and two bars back. Every series is named and returned together in one package from Run.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Computes the whole indicator in one pass of Run, so the class has no fields.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BRALEMEX_RSI_3_Thru_60_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_BRALEMEX_RSI_3_Thru_60_Template() : base()
		{

		}
		/// <summary>
		/// Derives every series from the close series C, in order: oscillators, flags, count, flip
		/// signals, lagged flags. It returns all of them in one fixed order.
		/// </summary>
		public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
		{
		#pragma warning disable CS0219, CS0162

			// Stores the provider before any series expression below is built.
			this.DataProvider = DP;
			// D1 is the net change of the close over the last 3 bars, positive when price has
			// risen since three bars ago.
			var D1 = (C - REF(C, 3));  // D1
			D1.Name = "D1";
			// Multiplying by 3 before averaging over 3 bars makes E1 the sum, not the mean, of the
			// last 3 absolute one-bar changes, if MA is a plain average. That is the scale D1
			// needs.
			var E1 = (MA((ABS((C - REF(C, 1)))) * 3, 3)); // E1
			E1.Name = "E1";
			// If E1 sums the same three moves that D1 nets, D1/E1 lies between -1 and 1, so B1
			// runs from 0 to 100. For example, closes 10, 11, 10.5, 12 give moves +1, -0.5, +1.5.
			// That makes D1 = 2 and E1 = 3, so B1 = (2/3 + 1) * 50 ≈ 83.3. When the last closes
			// are all equal, both D1 and E1 are zero, and B1 then depends on how the series type
			// divides zero by zero.
			var B1 = ((D1 / E1) + 1) * 50; 
			B1.Name = "B1";
			 
			// Same construction on a 6-bar window; the multiplier and the MA length must match the
			// REF offset, or the 0 to 100 range no longer holds.
			var D2 = C - REF(C, 6); // D2
			D2.Name = "D2";
			var E2 = MA((ABS((C - REF(C, 1)))) * 6, 6); // E2
			E2.Name = "E2";
			var B2 = ((D2 / E2) + 1) * 50; 
			B2.Name = "B2";
			 
			var D3 = C - REF(C, 9); // D3
			D3.Name = "D3";
			var E3 = MA((ABS((C - REF(C, 1)))) * 9, 9); // E3
			E3.Name = "E3";
			var B3 = ((D3 / E3) + 1) * 50; 
			B3.Name = "B3";
			 
			var D4 = C - REF(C, 12); // D4
			D4.Name = "D4";
			var E4 = MA((ABS((C - REF(C, 1)))) * 12, 12); // E4
			E4.Name = "E4";
			var B4 = ((D4 / E4) + 1) * 50; 
			B4.Name = "B4";
			 
			var D5 = C - REF(C, 15); // D5
			D5.Name = "D5";
			var E5 = MA((ABS((C - REF(C, 1)))) * 15, 15); // E5
			E5.Name = "E5";
			var B5 = ((D5 / E5) + 1) * 50; 
			B5.Name = "B5";
			 
			var D6 = C - REF(C, 18); // D6
			D6.Name = "D6";
			var E6 = MA((ABS((C - REF(C, 1)))) * 18, 18); // E6
			E6.Name = "E6";
			var B6 = ((D6 / E6) + 1) * 50; 
			B6.Name = "B6";
			 
			var D7 = C - REF(C, 21); // D7
			D7.Name = "D7";
			var E7 = MA((ABS((C - REF(C, 1)))) * 21, 21); // E7
			E7.Name = "E7";
			var B7 = ((D7 / E7) + 1) * 50; 
			B7.Name = "B7";
			 
			var D8 = C - REF(C, 24); // D8
			D8.Name = "D8";
			var E8 = MA((ABS((C - REF(C, 1)))) * 24, 24); // E8
			E8.Name = "E8";
			var B8 = ((D8 / E8) + 1) * 50; 
			B8.Name = "B8";
			 
			var D9 = C - REF(C, 27); // D9
			D9.Name = "D9";
			var E9 = MA((ABS((C - REF(C, 1)))) * 27, 27); // E9
			E9.Name = "E9";
			var B9 = ((D9 / E9) + 1) * 50; 
			B9.Name = "B9";
			 
			// Window of 30 bars; every step from B1 to B20 adds three bars to the offset, the
			// multiplier and the average length together.
			var D10 = C - REF(C, 30); // D10
			D10.Name = "D10";
			var E10 = MA((ABS((C - REF(C, 1)))) * 30, 30); // E10
			E10.Name = "E10";
			var B10 = ((D10 / E10) + 1) * 50; 
			B10.Name = "B10";
			 
			var D11 = C - REF(C, 33); // D11
			D11.Name = "D11";
			var E11 = MA((ABS((C - REF(C, 1)))) * 33, 33); // E11
			E11.Name = "E11";
			var B11 = ((D11 / E11) + 1) * 50; 
			B11.Name = "B11";
			 
			var D12 = C - REF(C, 36); // D12
			D12.Name = "D12";
			var E12 = MA((ABS((C - REF(C, 1)))) * 36, 36); // E12
			E12.Name = "E12";
			var B12 = ((D12 / E12) + 1) * 50; 
			B12.Name = "B12";
			 
			var D13 = C - REF(C, 39); // D13
			D13.Name = "D13";
			var E13 = MA((ABS((C - REF(C, 1)))) * 39, 39); // E13
			E13.Name = "E13";
			var B13 = ((D13 / E13) + 1) * 50; 
			B13.Name = "B13";
			 
			var D14 = C - REF(C, 42); // D14
			D14.Name = "D14";
			var E14 = MA((ABS((C - REF(C, 1)))) * 42, 42); // E14
			E14.Name = "E14";
			var B14 = ((D14 / E14) + 1) * 50; 
			B14.Name = "B14";
			 
			var D15 = C - REF(C, 45); // D15
			D15.Name = "D15";
			var E15 = MA((ABS((C - REF(C, 1)))) * 45, 45); // E15
			E15.Name = "E15";
			var B15 = ((D15 / E15) + 1) * 50; 
			B15.Name = "B15";
			 
			var D16 = C - REF(C, 48); // D16
			D16.Name = "D16";
			var E16 = MA((ABS((C - REF(C, 1)))) * 48, 48); // E16
			E16.Name = "E16";
			var B16 = ((D16 / E16) + 1) * 50; 
			B16.Name = "B16";
			 
			var D17 = C - REF(C, 51); // D17
			D17.Name = "D17";
			var E17 = MA((ABS((C - REF(C, 1)))) * 51, 51); // E17
			E17.Name = "E17";
			var B17 = ((D17 / E17) + 1) * 50; 
			B17.Name = "B17";
			 
			var D18 = C - REF(C, 54); // D18
			D18.Name = "D18";
			var E18 = MA((ABS((C - REF(C, 1)))) * 54, 54); // E18
			E18.Name = "E18";
			var B18 = ((D18 / E18) + 1) * 50; 
			B18.Name = "B18";
			 
			var D19 = C - REF(C, 57); // D19
			D19.Name = "D19";
			var E19 = MA((ABS((C - REF(C, 1)))) * 57, 57); // E19
			E19.Name = "E19";
			var B19 = ((D19 / E19) + 1) * 50; 
			B19.Name = "B19";
			 
			// The longest window, 60 bars, is the deepest look-back in the file, so this
			// oscillator needs the most history before it reflects a full window.
			var D20 = C - REF(C, 60); // D20
			D20.Name = "D20";
			var E20 = MA((ABS((C - REF(C, 1)))) * 60, 60); // E20
			E20.Name = "E20";
			var B20 = ((D20 / E20) + 1) * 50; 
			B20.Name = "B20";
			 
			// A1 is 1 when B1 is at least 50, which for a nonzero E1 means D1 >= 0: the close is
			// not below its level 3 bars back. A bar with an exactly unchanged close counts as 1.
			var one = IF((B1 >= 50), 1, 0); // A1
			one.Name = "A1";
			var two = IF((B2 >= 50), 1, 0); // A2
			two.Name = "A2";
			var three = IF((B3 >= 50), 1, 0); // A3
			three.Name = "A3";
			var four = IF((B4 >= 50), 1, 0); // A4
			four.Name = "A4";
			var five = IF((B5 >= 50), 1, 0); // A5
			five.Name = "A5";
			var six = IF((B6 >= 50), 1, 0); // A6
			six.Name = "A6";
			var seven = IF((B7 >= 50), 1, 0); // A7
			seven.Name = "A7";
			var eight = IF((B8 >= 50), 1, 0); // A8
			eight.Name = "A8";
			var nine = IF((B9 >= 50), 1, 0); // A9
			nine.Name = "A9";
			var ten = IF((B10 >= 50), 1, 0); // A10
			ten.Name = "A10";
			var eleven = IF((B11 >= 50), 1, 0); // A11
			eleven.Name = "A11";
			var twelve = IF((B12 >= 50), 1, 0); // A12
			twelve.Name = "A12";
			var thirteen = IF((B13 >= 50), 1, 0); // A13
			thirteen.Name = "A13";
			var fourteen = IF((B14 >= 50), 1, 0); // A14
			fourteen.Name = "A14";
			var fifteen = IF((B15 >= 50), 1, 0); // A15
			fifteen.Name = "A15";
			var sixteen = IF((B16 >= 50), 1, 0); // A16
			sixteen.Name = "A16";
			var seventeen = IF((B17 >= 50), 1, 0); // A17
			seventeen.Name = "A17";
			var eighteen = IF((B18 >= 50), 1, 0); // A18
			eighteen.Name = "A18";
			var nineteen = IF((B19 >= 50), 1, 0); // A19
			nineteen.Name = "A19";
			// The variable twentyone holds the flag for the twentieth oscillator, B20, and is
			// displayed as A20.
			var twentyone = IF((B20 >= 50), 1, 0); // A20
			twentyone.Name = "A20";
			// Total counts how many of the 20 windows show a close at or above its earlier level,
			// so it ranges from 0 to 20. For example, Total = 14 means 14 of the 20 flags are 1.
			var Total = (one + two + three + four + five + six + seven + eight + nine + ten + eleven + twelve + thirteen + fourteen + fifteen + sixteen + seventeen + eighteen + nineteen + twentyone); 
			Total.Name = "Total";
			// Attribute strings set line width and colour for display; Total is drawn black and
			// its average red.
			Total.SetAttrs("Width3,ColorBlack");
			// TotalA smooths the count over 5 bars. For example, counts 10, 12, 14, 16, 18 average
			// to 14.
			var TotalA = MA(Total, 5); 
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// A1Sig is +1 on the bar where A1 switches from 0 to 1 and -1 where it switches from 1
			// to 0; on every other bar it is 0. Because the flags are only 0 or 1, the two
			// conditions cannot both hold on one bar. For example, A1 values 0, 1, 1, 0 give
			// signals ?, +1, 0, -1.
			var one1Sig = IF(((one == 1) & (REF(one, 1) == 0)), 1, IF(((one == 0) & (REF(one, 1) == 1)), -1, 0)); 
			one1Sig.Name = "A1Sig";
			var two1Sig = IF(((two == 1) & (REF(two, 1) == 0)), 1, IF(((two == 0) & (REF(two, 1) == 1)), -1, 0)); 
			two1Sig.Name = "A2Sig";
			var three1Sig = IF(((three == 1) & (REF(three, 1) == 0)), 1, IF(((three == 0) & (REF(three, 1) == 1)), -1, 0)); 
			three1Sig.Name = "A3Sig";
			var four1Sig = IF(((four == 1) & (REF(four, 1) == 0)), 1, IF(((four == 0) & (REF(four, 1) == 1)), -1, 0)); 
			four1Sig.Name = "A4Sig";
			var five1Sig = IF(((five == 1) & (REF(five, 1) == 0)), 1, IF(((five == 0) & (REF(five, 1) == 1)), -1, 0)); 
			five1Sig.Name = "A5Sig";
			var six1Sig = IF(((six == 1) & (REF(six, 1) == 0)), 1, IF(((six == 0) & (REF(six, 1) == 1)), -1, 0)); 
			six1Sig.Name = "A6Sig";
			var seven1Sig = IF(((seven == 1) & (REF(seven, 1) == 0)), 1, IF(((seven == 0) & (REF(seven, 1) == 1)), -1, 0)); 
			seven1Sig.Name = "A7Sig";
			var eight1Sig = IF(((eight == 1) & (REF(eight, 1) == 0)), 1, IF(((eight == 0) & (REF(eight, 1) == 1)), -1, 0)); 
			eight1Sig.Name = "A8Sig";
			var nine1Sig = IF(((nine == 1) & (REF(nine, 1) == 0)), 1, IF(((nine == 0) & (REF(nine, 1) == 1)), -1, 0)); 
			nine1Sig.Name = "A9Sig";
			var ten1Sig = IF(((ten == 1) & (REF(ten, 1) == 0)), 1, IF(((ten == 0) & (REF(ten, 1) == 1)), -1, 0)); 
			ten1Sig.Name = "A10Sig";
			var eleven1Sig = IF(((eleven == 1) & (REF(eleven, 1) == 0)), 1, IF(((eleven == 0) & (REF(eleven, 1) == 1)), -1, 0)); 
			eleven1Sig.Name = "A11Sig";
			var twelve1Sig = IF(((twelve == 1) & (REF(twelve, 1) == 0)), 1, IF(((twelve == 0) & (REF(twelve, 1) == 1)), -1, 0)); 
			twelve1Sig.Name = "A12Sig";
			var thirteen1Sig = IF(((thirteen == 1) & (REF(thirteen, 1) == 0)), 1, IF(((thirteen == 0) & (REF(thirteen, 1) == 1)), -1, 0)); 
			thirteen1Sig.Name = "A13Sig";
			// The variable fouteen1Sig is the flip signal for A14 and keeps that spelling in the
			// returned array below.
			var fouteen1Sig = IF(((fourteen == 1) & (REF(fourteen, 1) == 0)), 1, IF(((fourteen == 0) & (REF(fourteen, 1) == 1)), -1, 0)); 
			fouteen1Sig.Name = "A14Sig";
			var fifteen1Sig = IF(((fifteen == 1) & (REF(fifteen, 1) == 0)), 1, IF(((fifteen == 0) & (REF(fifteen, 1) == 1)), -1, 0)); 
			fifteen1Sig.Name = "A15Sig";
			var sixteen1Sig = IF(((sixteen == 1) & (REF(sixteen, 1) == 0)), 1, IF(((sixteen == 0) & (REF(sixteen, 1) == 1)), -1, 0)); 
			sixteen1Sig.Name = "A16Sig";
			var seventeen1Sig = IF(((seventeen == 1) & (REF(seventeen, 1) == 0)), 1, IF(((seventeen == 0) & (REF(seventeen, 1) == 1)), -1, 0)); 
			seventeen1Sig.Name = "A17Sig";
			var eighteen1Sig = IF(((eighteen == 1) & (REF(eighteen, 1) == 0)), 1, IF(((eighteen == 0) & (REF(eighteen, 1) == 1)), -1, 0)); 
			eighteen1Sig.Name = "A18Sig";
			var nineteen1Sig = IF(((nineteen == 1) & (REF(nineteen, 1) == 0)), 1, IF(((nineteen == 0) & (REF(nineteen, 1) == 1)), -1, 0)); 
			nineteen1Sig.Name = "A19Sig";
			// Flip signal for the twentieth flag, read from twentyone.
			var twentyone1Sig = IF(((twentyone == 1) & (REF(twentyone, 1) == 0)), 1, IF(((twentyone == 0) & (REF(twentyone, 1) == 1)), -1, 0)); 
			twentyone1Sig.Name = "A20Sig";
			// R1An and R2An are each flag as it stood one and two bars earlier, returned as their
			// own named series next to the current flags.
			var R1A1 = REF(one, 1); // R1A1
			R1A1.Name = "R1A1";
			var R2A1 = REF(one, 2); // R2A1
			R2A1.Name = "R2A1";
			var R1A2 = REF(two, 1); // R1A2
			R1A2.Name = "R1A2";
			var R2A2 = REF(two, 2); // R2A2
			R2A2.Name = "R2A2";
			var R1A3 = REF(three, 1); // R1A3
			R1A3.Name = "R1A3";
			var R2A3 = REF(three, 2); // R2A3
			R2A3.Name = "R2A3";
			var R1A4 = REF(four, 1); // R1A4
			R1A4.Name = "R1A4";
			var R2A4 = REF(four, 2); // R2A4
			R2A4.Name = "R2A4";
			var R1A5 = REF(five, 1); // R1A5
			R1A5.Name = "R1A5";
			var R2A5 = REF(five, 2); // R2A5
			R2A5.Name = "R2A5";
			var R1A6 = REF(six, 1); // R1A6
			R1A6.Name = "R1A6";
			var R2A6 = REF(six, 2); // R2A6
			R2A6.Name = "R2A6";
			var R1A7 = REF(seven, 1); // R1A7
			R1A7.Name = "R1A7";
			var R2A7 = REF(seven, 2); // R2A7
			R2A7.Name = "R2A7";
			var R1A8 = REF(eight, 1); // R1A8
			R1A8.Name = "R1A8";
			var R2A8 = REF(eight, 2); // R2A8
			R2A8.Name = "R2A8";
			var R1A9 = REF(nine, 1); // R1A9
			R1A9.Name = "R1A9";
			var R2A9 = REF(nine, 2); // R2A9
			R2A9.Name = "R2A9";
			var R1A10 = REF(ten, 1); // R1A10
			R1A10.Name = "R1A10";
			var R2A10 = REF(ten, 2); // R2A10
			R2A10.Name = "R2A10";
			var R1A11 = REF(eleven, 1); // R1A11
			R1A11.Name = "R1A11";
			var R2A11 = REF(eleven, 2); // R2A11
			R2A11.Name = "R2A11";
			var R1A12 = REF(twelve, 1); // R1A12
			R1A12.Name = "R1A12";
			var R2A12 = REF(twelve, 2); // R2A12
			R2A12.Name = "R2A12";
			var R1A13 = REF(thirteen, 1); // R1A13
			R1A13.Name = "R1A13";
			var R2A13 = REF(thirteen, 2); // R2A13
			R2A13.Name = "R2A13";
			var R1A14 = REF(fourteen, 1); // R1A14
			R1A14.Name = "R1A14";
			var R2A14 = REF(fourteen, 2); // R2A14
			R2A14.Name = "R2A14";
			var R1A15 = REF(fifteen, 1); // R1A15
			R1A15.Name = "R1A15";
			var R2A15 = REF(fifteen, 2); // R2A15
			R2A15.Name = "R2A15";
			var R1A16 = REF(sixteen, 1); // R1A16
			R1A16.Name = "R1A16";
			var R2A16 = REF(sixteen, 2); // R2A16
			R2A16.Name = "R2A16";
			var R1A17 = REF(seventeen, 1); // R1A17
			R1A17.Name = "R1A17";
			var R2A17 = REF(seventeen, 2); // R2A17
			R2A17.Name = "R2A17";
			var R1A18 = REF(eighteen, 1); // R1A18
			R1A18.Name = "R1A18";
			var R2A18 = REF(eighteen, 2); // R2A18
			R2A18.Name = "R2A18";
			var R1A19 = REF(nineteen, 1); // R1A19
			R1A19.Name = "R1A19";
			var R2A19 = REF(nineteen, 2); // R2A19
			R2A19.Name = "R2A19";
			// Lagged copies of the twentieth flag, taken from twentyone.
			var R1A20 = REF(twentyone, 1); // R1A20
			R1A20.Name = "R1A20";
			var R2A20 = REF(twentyone, 2); // R2A20
			R2A20.Name = "R2A20";
			string STR = "";
			// The package order is B1 to B20, then A1 to A20, then Total and TotalA, then the
			// twenty flip signals, then the lag pairs R1An, R2An for n from 1 to 20, for 102
			// series in all. The name of each series is set above.
			return new FormulaPackage( new FormulaData[] { B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12, B13, B14, B15, B16, B17, B18, B19, B20, one, two, three, four, five, six, seven, eight, nine, ten, eleven, twelve, thirteen, fourteen, fifteen, sixteen, seventeen, eighteen, nineteen, twentyone, Total, TotalA, one1Sig, two1Sig, three1Sig, four1Sig, five1Sig, six1Sig, seven1Sig, eight1Sig, nine1Sig, ten1Sig, eleven1Sig, twelve1Sig, thirteen1Sig, fouteen1Sig, fifteen1Sig, sixteen1Sig, seventeen1Sig, eighteen1Sig, nineteen1Sig, twentyone1Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20}, STR);
		#pragma warning restore CS0219, CS0162
		}
		/// <summary>
		/// Display name shown for this formula.
		/// </summary>
		public override String LongName => "Template";
		public override String Description => "";
	}
}
