/*
 * Builds a chart indicator out of twenty breakout tests whose window length grows in steps of 4
 * bars, from 4 up to 80. Run derives each window's 0/1 state from two threshold conditions on C,
 * each offset by 2 * ATR(10). It then sums the states into Total, applies MA to Total with length
 * 5, and turns each state into a +1/-1/0 change signal plus copies lagged by one and two bars.
 * Everything is built as whole FormulaData series in a single pass of Run, with no fields or state
 * kept between calls. The 82 resulting series are returned together in one FormulaPackage.
 */
#pragma warning disable 1591
namespace VALLATRO.HK
{
    
    using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;	
	
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Close_Breakout_4_Thru_80_Template : FormulaBase
    {
        /// <summary>
        /// Adds nothing beyond the base constructor; all of the work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_20_Close_Breakout_4_Thru_80_Template() : base()
		{
		}

		/// <summary>
		/// Each line composes series-level expressions, so one call yields values for every bar DP
		/// supplies rather than a single number. Later expressions read earlier locals, so the
		/// blocks must keep their order: the AB series come before Total, the Sig series and the
		/// lagged copies.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// None of the expressions below receives DP, so this assignment is their only shown
			// link to it, and it has to come before them.
			DataProvider = DP;

			// A1 and B1 form the 4-bar test. A1 holds where C exceeds LLV(L, 4) plus twice
			// ATR(10), and B1 holds where C falls below HHV(H, 4) minus twice ATR(10). Every later
			// pair repeats this with only the window changed, which is 4 times the suffix, so A20
			// uses 80.
			FormulaData A1 = (C > LLV(L, 4) + (2 * ATR(10)));
			A1.Name = "A1";
			FormulaData B1 = (C < HHV(H, 4) - (2 * ATR(10)));
			B1.Name = "B1";
			// AB1 is 1 where BARSSINCE(A1) is strictly below BARSSINCE(B1), otherwise 0. For
			// example, 3 against 7 gives 1, while 5 against 5 gives 0, so ties fall to the B side.
			// Because IF yields only 1 or 0 here, every AB series is binary, and Total and the Sig
			// series rely on that.
			FormulaData AB1 = IF((BARSSINCE(A1) < BARSSINCE(B1)), 1, 0);
			AB1.Name = "AB1";
			// The attribute string is passed through unchanged. All twenty AB series share it,
			// while Total and TotalA get their own width and colour strings.
			AB1.SetAttrs(@"Colorstick");
			FormulaData A2 = (C > LLV(L, 8) + (2 * ATR(10)));
			A2.Name = "A2";
			FormulaData B2 = (C < HHV(H, 8) - (2 * ATR(10)));
			B2.Name = "B2";
			FormulaData AB2 = IF((BARSSINCE(A2) < BARSSINCE(B2)), 1, 0);
			AB2.Name = "AB2";
			AB2.SetAttrs(@"Colorstick");
			FormulaData A3 = (C > LLV(L, 12) + (2 * ATR(10)));
			A3.Name = "A3";
			FormulaData B3 = (C < HHV(H, 12) - (2 * ATR(10)));
			B3.Name = "B3";
			FormulaData AB3 = IF((BARSSINCE(A3) < BARSSINCE(B3)), 1, 0);
			AB3.Name = "AB3";
			AB3.SetAttrs(@"Colorstick");
			FormulaData A4 = (C > LLV(L, 16) + (2 * ATR(10)));
			A4.Name = "A4";
			FormulaData B4 = (C < HHV(H, 16) - (2 * ATR(10)));
			B4.Name = "B4";
			FormulaData AB4 = IF((BARSSINCE(A4) < BARSSINCE(B4)), 1, 0);
			AB4.Name = "AB4";
			AB4.SetAttrs(@"Colorstick");
			FormulaData A5 = (C > LLV(L, 20) + (2 * ATR(10)));
			A5.Name = "A5";
			FormulaData B5 = (C < HHV(H, 20) - (2 * ATR(10)));
			B5.Name = "B5";
			FormulaData AB5 = IF((BARSSINCE(A5) < BARSSINCE(B5)), 1, 0);
			AB5.Name = "AB5";
			AB5.SetAttrs(@"Colorstick");
			FormulaData A6 = (C > LLV(L, 24) + (2 * ATR(10)));
			A6.Name = "A6";
			FormulaData B6 = (C < HHV(H, 24) - (2 * ATR(10)));
			B6.Name = "B6";
			FormulaData AB6 = IF((BARSSINCE(A6) < BARSSINCE(B6)), 1, 0);
			AB6.Name = "AB6";
			AB6.SetAttrs(@"Colorstick");
			FormulaData A7 = (C > LLV(L, 28) + (2 * ATR(10)));
			A7.Name = "A7";
			FormulaData B7 = (C < HHV(H, 28) - (2 * ATR(10)));
			B7.Name = "B7";
			FormulaData AB7 = IF((BARSSINCE(A7) < BARSSINCE(B7)), 1, 0);
			AB7.Name = "AB7";
			AB7.SetAttrs(@"Colorstick");
			FormulaData A8 = (C > LLV(L, 32) + (2 * ATR(10)));
			A8.Name = "A8";
			FormulaData B8 = (C < HHV(H, 32) - (2 * ATR(10)));
			B8.Name = "B8";
			FormulaData AB8 = IF((BARSSINCE(A8) < BARSSINCE(B8)), 1, 0);
			AB8.Name = "AB8";
			AB8.SetAttrs(@"Colorstick");
			FormulaData A9 = (C > LLV(L, 36) + (2 * ATR(10)));
			A9.Name = "A9";
			FormulaData B9 = (C < HHV(H, 36) - (2 * ATR(10)));
			B9.Name = "B9";
			FormulaData AB9 = IF((BARSSINCE(A9) < BARSSINCE(B9)), 1, 0);
			AB9.Name = "AB9";
			AB9.SetAttrs(@"Colorstick");
			FormulaData A10 = (C > LLV(L, 40) + (2 * ATR(10)));
			A10.Name = "A10";
			FormulaData B10 = (C < HHV(H, 40) - (2 * ATR(10)));
			B10.Name = "B10";
			FormulaData AB10 = IF((BARSSINCE(A10) < BARSSINCE(B10)), 1, 0);
			AB10.Name = "AB10";
			AB10.SetAttrs(@"Colorstick");
			FormulaData A11 = (C > LLV(L, 44) + (2 * ATR(10)));
			A11.Name = "A11";
			FormulaData B11 = (C < HHV(H, 44) - (2 * ATR(10)));
			B11.Name = "B11";
			FormulaData AB11 = IF((BARSSINCE(A11) < BARSSINCE(B11)), 1, 0);
			AB11.Name = "AB11";
			AB11.SetAttrs(@"Colorstick");
			FormulaData A12 = (C > LLV(L, 48) + (2 * ATR(10)));
			A12.Name = "A12";
			FormulaData B12 = (C < HHV(H, 48) - (2 * ATR(10)));
			B12.Name = "B12";
			FormulaData AB12 = IF((BARSSINCE(A12) < BARSSINCE(B12)), 1, 0);
			AB12.Name = "AB12";
			AB12.SetAttrs(@"Colorstick");
			FormulaData A13 = (C > LLV(L, 52) + (2 * ATR(10)));
			A13.Name = "A13";
			FormulaData B13 = (C < HHV(H, 52) - (2 * ATR(10)));
			B13.Name = "B13";
			FormulaData AB13 = IF((BARSSINCE(A13) < BARSSINCE(B13)), 1, 0);
			AB13.Name = "AB13";
			AB13.SetAttrs(@"Colorstick");
			FormulaData A14 = (C > LLV(L, 56) + (2 * ATR(10)));
			A14.Name = "A14";
			FormulaData B14 = (C < HHV(H, 56) - (2 * ATR(10)));
			B14.Name = "B14";
			FormulaData AB14 = IF((BARSSINCE(A14) < BARSSINCE(B14)), 1, 0);
			AB14.Name = "AB14";
			AB14.SetAttrs(@"Colorstick");
			FormulaData A15 = (C > LLV(L, 60) + (2 * ATR(10)));
			A15.Name = "A15";
			FormulaData B15 = (C < HHV(H, 60) - (2 * ATR(10)));
			B15.Name = "B15";
			FormulaData AB15 = IF((BARSSINCE(A15) < BARSSINCE(B15)), 1, 0);
			AB15.Name = "AB15";
			AB15.SetAttrs(@"Colorstick");
			FormulaData A16 = (C > LLV(L, 64) + (2 * ATR(10)));
			A16.Name = "A16";
			FormulaData B16 = (C < HHV(H, 64) - (2 * ATR(10)));
			B16.Name = "B16";
			FormulaData AB16 = IF((BARSSINCE(A16) < BARSSINCE(B16)), 1, 0);
			AB16.Name = "AB16";
			AB16.SetAttrs(@"Colorstick");
			FormulaData A17 = (C > LLV(L, 68) + (2 * ATR(10)));
			A17.Name = "A17";
			FormulaData B17 = (C < HHV(H, 68) - (2 * ATR(10)));
			B17.Name = "B17";
			FormulaData AB17 = IF((BARSSINCE(A17) < BARSSINCE(B17)), 1, 0);
			AB17.Name = "AB17";
			AB17.SetAttrs(@"Colorstick");
			FormulaData A18 = (C > LLV(L, 72) + (2 * ATR(10)));
			A18.Name = "A18";
			FormulaData B18 = (C < HHV(H, 72) - (2 * ATR(10)));
			B18.Name = "B18";
			FormulaData AB18 = IF((BARSSINCE(A18) < BARSSINCE(B18)), 1, 0);
			AB18.Name = "AB18";
			AB18.SetAttrs(@"Colorstick");
			FormulaData A19 = (C > LLV(L, 76) + (2 * ATR(10)));
			A19.Name = "A19";
			FormulaData B19 = (C < HHV(H, 76) - (2 * ATR(10)));
			B19.Name = "B19";
			FormulaData AB19 = IF((BARSSINCE(A19) < BARSSINCE(B19)), 1, 0);
			AB19.Name = "AB19";
			AB19.SetAttrs(@"Colorstick");
			// This is the widest window, at 80 bars. Adding a window would need its own A/B/AB
			// block plus additions to Total, the Sig list, the lag list and the package array.
			FormulaData A20 = (C > LLV(L, 80) + (2 * ATR(10)));
			A20.Name = "A20";
			FormulaData B20 = (C < HHV(H, 80) - (2 * ATR(10)));
			B20.Name = "B20";
			FormulaData AB20 = IF((BARSSINCE(A20) < BARSSINCE(B20)), 1, 0);
			AB20.Name = "AB20";
			AB20.SetAttrs(@"Colorstick");
			// Counts how many of the twenty windows are in state 1, so Total stays within 0..20.
			// With 13 windows at 1 and 7 at 0, it is 13.
			FormulaData Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
			Total.Name = "Total";
			Total.SetAttrs(@"Width3,ColorBlack");
			// TotalA applies MA to Total with length 5. It reads only Total, so changing which
			// windows feed Total changes TotalA as well.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs(@"Width2,ColorRed");
			// A1Sig compares AB1 with REF(AB1, 1), its previous-bar value. 0 then 1 gives +1, 1
			// then 0 gives -1, and an unchanged 0/0 or 1/1 gives 0. The inner IF is reached only
			// when the first condition fails, so the two nonzero cases never overlap.
			FormulaData A1Sig = IF(((AB1==1) & (REF(AB1, 1)==0)), 1, IF(((AB1==0) & (REF(AB1, 1)==1)), -1, 0));
			A1Sig.Name = "A1Sig";
			FormulaData A2Sig = IF(((AB2==1) & (REF(AB2, 1)==0)), 1, IF(((AB2==0) & (REF(AB2, 1)==1)), -1, 0));
			A2Sig.Name = "A2Sig";
			FormulaData A3Sig = IF(((AB3==1) & (REF(AB3, 1)==0)), 1, IF(((AB3==0) & (REF(AB3, 1)==1)), -1, 0));
			A3Sig.Name = "A3Sig";
			FormulaData A4Sig = IF(((AB4==1) & (REF(AB4, 1)==0)), 1, IF(((AB4==0) & (REF(AB4, 1)==1)), -1, 0));
			A4Sig.Name = "A4Sig";
			FormulaData A5Sig = IF(((AB5==1) & (REF(AB5, 1)==0)), 1, IF(((AB5==0) & (REF(AB5, 1)==1)), -1, 0));
			A5Sig.Name = "A5Sig";
			FormulaData A6Sig = IF(((AB6==1) & (REF(AB6, 1)==0)), 1, IF(((AB6==0) & (REF(AB6, 1)==1)), -1, 0));
			A6Sig.Name = "A6Sig";
			FormulaData A7Sig = IF(((AB7==1) & (REF(AB7, 1)==0)), 1, IF(((AB7==0) & (REF(AB7, 1)==1)), -1, 0));
			A7Sig.Name = "A7Sig";
			FormulaData A8Sig = IF(((AB8==1) & (REF(AB8, 1)==0)), 1, IF(((AB8==0) & (REF(AB8, 1)==1)), -1, 0));
			A8Sig.Name = "A8Sig";
			FormulaData A9Sig = IF(((AB9==1) & (REF(AB9, 1)==0)), 1, IF(((AB9==0) & (REF(AB9, 1)==1)), -1, 0));
			A9Sig.Name = "A9Sig";
			FormulaData A10Sig = IF(((AB10==1) & (REF(AB10, 1)==0)), 1, IF(((AB10==0) & (REF(AB10, 1)==1)), -1, 0));
			A10Sig.Name = "A10Sig";
			FormulaData A11Sig = IF(((AB11==1) & (REF(AB11, 1)==0)), 1, IF(((AB11==0) & (REF(AB11, 1)==1)), -1, 0));
			A11Sig.Name = "A11Sig";
			FormulaData A12Sig = IF(((AB12==1) & (REF(AB12, 1)==0)), 1, IF(((AB12==0) & (REF(AB12, 1)==1)), -1, 0));
			A12Sig.Name = "A12Sig";
			FormulaData A13Sig = IF(((AB13==1) & (REF(AB13, 1)==0)), 1, IF(((AB13==0) & (REF(AB13, 1)==1)), -1, 0));
			A13Sig.Name = "A13Sig";
			FormulaData A14Sig = IF(((AB14==1) & (REF(AB14, 1)==0)), 1, IF(((AB14==0) & (REF(AB14, 1)==1)), -1, 0));
			A14Sig.Name = "A14Sig";
			FormulaData A15Sig = IF(((AB15==1) & (REF(AB15, 1)==0)), 1, IF(((AB15==0) & (REF(AB15, 1)==1)), -1, 0));
			A15Sig.Name = "A15Sig";
			FormulaData A16Sig = IF(((AB16==1) & (REF(AB16, 1)==0)), 1, IF(((AB16==0) & (REF(AB16, 1)==1)), -1, 0));
			A16Sig.Name = "A16Sig";
			FormulaData A17Sig = IF(((AB17==1) & (REF(AB17, 1)==0)), 1, IF(((AB17==0) & (REF(AB17, 1)==1)), -1, 0));
			A17Sig.Name = "A17Sig";
			FormulaData A18Sig = IF(((AB18==1) & (REF(AB18, 1)==0)), 1, IF(((AB18==0) & (REF(AB18, 1)==1)), -1, 0));
			A18Sig.Name = "A18Sig";
			FormulaData A19Sig = IF(((AB19==1) & (REF(AB19, 1)==0)), 1, IF(((AB19==0) & (REF(AB19, 1)==1)), -1, 0));
			A19Sig.Name = "A19Sig";
			FormulaData A20Sig = IF(((AB20==1) & (REF(AB20, 1)==0)), 1, IF(((AB20==0) & (REF(AB20, 1)==1)), -1, 0));
			A20Sig.Name = "A20Sig";
			// R1A1 and R2A1 are AB1 taken one and two bars back. The same pair is made for every
			// window, giving 40 lagged series that are only returned and are not used in any other
			// expression here.
			FormulaData R1A1 = REF(AB1, 1);
			R1A1.Name = "R1A1";
			FormulaData R2A1 = REF(AB1, 2);
			R2A1.Name = "R2A1";
			FormulaData R1A2 = REF(AB2, 1);
			R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(AB2, 2);
			R2A2.Name = "R2A2";
			FormulaData R1A3 = REF(AB3, 1);
			R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(AB3, 2);
			R2A3.Name = "R2A3";
			FormulaData R1A4 = REF(AB4, 1);
			R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(AB4, 2);
			R2A4.Name = "R2A4";
			FormulaData R1A5 = REF(AB5, 1);
			R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(AB5, 2);
			R2A5.Name = "R2A5";
			FormulaData R1A6 = REF(AB6, 1);
			R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(AB6, 2);
			R2A6.Name = "R2A6";
			FormulaData R1A7 = REF(AB7, 1);
			R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(AB7, 2);
			R2A7.Name = "R2A7";
			FormulaData R1A8 = REF(AB8, 1);
			R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(AB8, 2);
			R2A8.Name = "R2A8";
			FormulaData R1A9 = REF(AB9, 1);
			R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(AB9, 2);
			R2A9.Name = "R2A9";
			FormulaData R1A10 = REF(AB10, 1);
			R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(AB10, 2);
			R2A10.Name = "R2A10";
			FormulaData R1A11 = REF(AB11, 1);
			R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(AB11, 2);
			R2A11.Name = "R2A11";
			FormulaData R1A12 = REF(AB12, 1);
			R1A12.Name = "R1A12";
			FormulaData R2A12 = REF(AB12, 2);
			R2A12.Name = "R2A12";
			FormulaData R1A13 = REF(AB13, 1);
			R1A13.Name = "R1A13";
			FormulaData R2A13 = REF(AB13, 2);
			R2A13.Name = "R2A13";
			FormulaData R1A14 = REF(AB14, 1);
			R1A14.Name = "R1A14";
			FormulaData R2A14 = REF(AB14, 2);
			R2A14.Name = "R2A14";
			FormulaData R1A15 = REF(AB15, 1);
			R1A15.Name = "R1A15";
			FormulaData R2A15 = REF(AB15, 2);
			R2A15.Name = "R2A15";
			FormulaData R1A16 = REF(AB16, 1);
			R1A16.Name = "R1A16";
			FormulaData R2A16 = REF(AB16, 2);
			R2A16.Name = "R2A16";
			FormulaData R1A17 = REF(AB17, 1);
			R1A17.Name = "R1A17";
			FormulaData R2A17 = REF(AB17, 2);
			R2A17.Name = "R2A17";
			FormulaData R1A18 = REF(AB18, 1);
			R1A18.Name = "R1A18";
			FormulaData R2A18 = REF(AB18, 2);
			R2A18.Name = "R2A18";
			FormulaData R1A19 = REF(AB19, 1);
			R1A19.Name = "R1A19";
			FormulaData R2A19 = REF(AB19, 2);
			R2A19.Name = "R2A19";
			FormulaData R1A20 = REF(AB20, 1);
			R1A20.Name = "R1A20";
			FormulaData R2A20 = REF(AB20, 2);
			R2A20.Name = "R2A20";
			// The array holds 82 series in a fixed order: the 20 AB states, then Total and TotalA,
			// then the 20 Sig series, then the R1/R2 pair for each window. The A and B condition
			// series are left out; they serve only as intermediates for the AB series.
			return new FormulaPackage(new FormulaData[] {AB1, AB2, AB3, AB4, AB5, AB6, AB7, AB8, AB9, AB10, AB11, AB12, AB13, AB14, AB15, AB16, AB17, AB18, AB19, AB20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
		}


		/// <summary>
		/// Fixed text that does not depend on the data; unlike the class name, it carries no window
		/// details.
		/// </summary>
		public override string LongName
		{
			get { return "Template"; }
		}

		public override string Description
		{
			get { return ""; }
		}
    }

}
#pragma warning restore 1591
