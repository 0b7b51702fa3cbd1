/*
 * Builds a breadth indicator from twenty lookback windows of 3, 6, …, 60 bars. For each window, a
 * bar is marked long when the close last cleared the window's lowest low plus twice the 10-bar ATR
 * more recently than it last fell under the window's highest high minus twice that ATR. The twenty
 * 0/1 states are summed into Total and smoothed with a 5-bar average. Each state also yields a
 * +1/-1 flip signal and copies lagged by one and two bars. Run computes everything as whole series
 * and returns it in one package of 82 series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the HK category. It holds no fields of its own and does all its work in
	/// Run, so repeated calls share no state beyond the provider stored on the base class.
	/// </summary>
	[UserCategory("HK")]

	public class HK_Oracle_Bands_20_Close_Breakout_3_Thru_60_Template : FormulaBase
	{
		/// <summary>
		/// Empty constructor. Nothing is prepared until Run receives a data provider.
		/// </summary>
		public HK_Oracle_Bands_20_Close_Breakout_3_Thru_60_Template(){}

		#region Implementation of IFormula

		/// <summary>
		/// Builds every series in dependency order: first the twenty trigger pairs and their
		/// latched states, then the count and its average, then the flip signals and lags, all of
		/// which read the states. A new window must be given its own trigger pair before anything
		/// that sums or lags its state.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, so that every series expression below is built after this provider is in
			// place.
			this.DataProvider = DP;

			// Upper trigger for the 3-bar window: true when the close is more than two ATR(10)
			// above the lowest low of the last 3 bars. With an LLV of 100 and an ATR of 1.5 the
			// line is 103, so a close of 104 fires.
			var A1 = C > LLV(L,3) + 2 * ATR(10);
			// The Name labels the series under which it is returned or referred to.
			A1.Name = "A1";
			// Lower trigger: true when the close is more than two ATR below the 3-bar highest
			// high. With an HHV of 106 and an ATR of 1.5 the line is 103, so the same close of 104
			// does not fire. When the high-low range exceeds four ATR, both triggers can be true
			// on one bar.
			var B1 = C < HHV(H,3) - 2 * ATR(10);
			B1.Name = "B1";
			// Latching state: 1 while the last upper trigger is more recent than the last lower
			// one, otherwise 0. If both fired on the same bar, the two counts are equal and the
			// strict comparison yields 0.
			FormulaData AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1),1,0);
			AB1.Name = "AB1";
			// Drawn as a colour stick column. All twenty states get this same style.
			AB1.SetAttrs("Colorstick");
			// Each following block repeats the pattern with the window grown by 3 bars, while the
			// ATR period and the factor of 2 stay fixed. Block n uses a window of 3n bars, up to
			// 60 for block 20.
			var A2 = C > LLV(L,6) + 2 * ATR(10);
			A2.Name = "A2";
			var B2 = C < HHV(H,6) - 2 * ATR(10);
			B2.Name = "B2";
			FormulaData AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2),1,0);
			AB2.Name = "AB2";
			AB2.SetAttrs("Colorstick");
			var A3 = C > LLV(L,9) + 2 * ATR(10);
			A3.Name = "A3";
			var B3 = C < HHV(H,9) - 2 * ATR(10);
			B3.Name = "B3";
			FormulaData AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3),1,0);
			AB3.Name = "AB3";
			AB3.SetAttrs("Colorstick");
			var A4 = C > LLV(L,12) + 2 * ATR(10);
			A4.Name = "A4";
			var B4 = C < HHV(H,12) - 2 * ATR(10);
			B4.Name = "B4";
			FormulaData AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4),1,0);
			AB4.Name = "AB4";
			AB4.SetAttrs("Colorstick");
			var A5 = C > LLV(L,15) + 2 * ATR(10);
			A5.Name = "A5";
			var B5 = C < HHV(H,15) - 2 * ATR(10);
			B5.Name = "B5";
			FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5),1,0);
			AB5.Name = "AB5";
			AB5.SetAttrs("Colorstick");
			var A6 = C > LLV(L,18) + 2 * ATR(10);
			A6.Name = "A6";
			var B6 = C < HHV(H,18) - 2 * ATR(10);
			B6.Name = "B6";
			FormulaData AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6),1,0);
			AB6.Name = "AB6";
			AB6.SetAttrs("Colorstick");
			var A7 = C > LLV(L,21) + 2 * ATR(10);
			A7.Name = "A7";
			var B7 = C < HHV(H,21) - 2 * ATR(10);
			B7.Name = "B7";
			FormulaData AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7),1,0);
			AB7.Name = "AB7";
			AB7.SetAttrs("Colorstick");
			var A8 = C > LLV(L,24) + 2 * ATR(10);
			A8.Name = "A8";
			var B8 = C < HHV(H,24) - 2 * ATR(10);
			B8.Name = "B8";
			FormulaData AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8),1,0);
			AB8.Name = "AB8";
			AB8.SetAttrs("Colorstick");
			var A9 = C > LLV(L,27) + 2 * ATR(10);
			A9.Name = "A9";
			var B9 = C < HHV(H,27) - 2 * ATR(10);
			B9.Name = "B9";
			FormulaData AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9),1,0);
			AB9.Name = "AB9";
			AB9.SetAttrs("Colorstick");
			var A10 = C > LLV(L,30) + 2 * ATR(10);
			A10.Name = "A10";
			var B10 = C < HHV(H,30) - 2 * ATR(10);
			B10.Name = "B10";
			FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10),1,0);
			AB10.Name = "AB10";
			AB10.SetAttrs("Colorstick");
			var A11 = C > LLV(L,33) + 2 * ATR(10);
			A11.Name = "A11";
			var B11 = C < HHV(H,33) - 2 * ATR(10);
			B11.Name = "B11";
			FormulaData AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11),1,0);
			AB11.Name = "AB11";
			AB11.SetAttrs("Colorstick");
			var A12 = C > LLV(L,36) + 2 * ATR(10);
			A12.Name = "A12";
			var B12 = C < HHV(H,36) - 2 * ATR(10);
			B12.Name = "B12";
			FormulaData AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12),1,0);
			AB12.Name = "AB12";
			AB12.SetAttrs("Colorstick");
			var A13 = C > LLV(L,39) + 2 * ATR(10);
			A13.Name = "A13";
			var B13 = C < HHV(H,39) - 2 * ATR(10);
			B13.Name = "B13";
			FormulaData AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13),1,0);
			AB13.Name = "AB13";
			AB13.SetAttrs("Colorstick");
			var A14 = C > LLV(L,42) + 2 * ATR(10);
			A14.Name = "A14";
			var B14 = C < HHV(H,42) - 2 * ATR(10);
			B14.Name = "B14";
			FormulaData AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14),1,0);
			AB14.Name = "AB14";
			AB14.SetAttrs("Colorstick");
			var A15 = C > LLV(L,45) + 2 * ATR(10);
			A15.Name = "A15";
			var B15 = C < HHV(H,45) - 2 * ATR(10);
			B15.Name = "B15";
			FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15),1,0);
			AB15.Name = "AB15";
			AB15.SetAttrs("Colorstick");
			var A16 = C > LLV(L,48) + 2 * ATR(10);
			A16.Name = "A16";
			var B16 = C < HHV(H,48) - 2 * ATR(10);
			B16.Name = "B16";
			FormulaData AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16),1,0);
			AB16.Name = "AB16";
			AB16.SetAttrs("Colorstick");
			var A17 = C > LLV(L,51) + 2 * ATR(10);
			A17.Name = "A17";
			var B17 = C < HHV(H,51) - 2 * ATR(10);
			B17.Name = "B17";
			FormulaData AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17),1,0);
			AB17.Name = "AB17";
			AB17.SetAttrs("Colorstick");
			var A18 = C > LLV(L,54) + 2 * ATR(10);
			A18.Name = "A18";
			var B18 = C < HHV(H,54) - 2 * ATR(10);
			B18.Name = "B18";
			FormulaData AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18),1,0);
			AB18.Name = "AB18";
			AB18.SetAttrs("Colorstick");
			var A19 = C > LLV(L,57) + 2 * ATR(10);
			A19.Name = "A19";
			var B19 = C < HHV(H,57) - 2 * ATR(10);
			B19.Name = "B19";
			FormulaData AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19),1,0);
			AB19.Name = "AB19";
			AB19.SetAttrs("Colorstick");
			var A20 = C > LLV(L,60) + 2 * ATR(10);
			A20.Name = "A20";
			var B20 = C < HHV(H,60) - 2 * ATR(10);
			B20.Name = "B20";
			FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20),1,0);
			AB20.Name = "AB20";
			AB20.SetAttrs("Colorstick");
			// Breadth count: each state is 0 or 1, so Total runs from 0 (no window long) to 20
			// (every window long). For example, if the 3- to 30-bar windows are long and the rest
			// are not, Total is 10.
			FormulaData Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
			Total.Name = "Total";
			// Drawn as a wide black line so it stands apart from the twenty stick columns.
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar moving average of the count. Totals of 10, 12, 14, 16 and 18 over five bars
			// give 14.
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Flip signal for the 3-bar state: +1 on the bar it turns from 0 to 1, -1 on the bar
			// it turns from 1 to 0, and 0 while it holds. The run 0, 1, 1, 0 yields +1 on the
			// second bar, 0 on the third and -1 on the fourth.
			FormulaData A1Sig = IF(AB1==1 & REF(AB1,1)==0,1,IF(AB1==0 & REF(AB1,1)==1,-1,0));
			A1Sig.Name = "A1Sig";
			// The other nineteen signals apply the same rule to their own window's state. None of
			// them is styled, unlike the states and the count.
			FormulaData A2Sig = IF(AB2==1 & REF(AB2,1)==0,1,IF(AB2==0 & REF(AB2,1)==1,-1,0));
			A2Sig.Name = "A2Sig";
			FormulaData A3Sig = IF(AB3==1 & REF(AB3,1)==0,1,IF(AB3==0 & REF(AB3,1)==1,-1,0));
			A3Sig.Name = "A3Sig";
			FormulaData A4Sig = IF(AB4==1 & REF(AB4,1)==0,1,IF(AB4==0 & REF(AB4,1)==1,-1,0));
			A4Sig.Name = "A4Sig";
			FormulaData A5Sig = IF(AB5==1 & REF(AB5,1)==0,1,IF(AB5==0 & REF(AB5,1)==1,-1,0));
			A5Sig.Name = "A5Sig";
			FormulaData A6Sig = IF(AB6==1 & REF(AB6,1)==0,1,IF(AB6==0 & REF(AB6,1)==1,-1,0));
			A6Sig.Name = "A6Sig";
			FormulaData A7Sig = IF(AB7==1 & REF(AB7,1)==0,1,IF(AB7==0 & REF(AB7,1)==1,-1,0));
			A7Sig.Name = "A7Sig";
			FormulaData A8Sig = IF(AB8==1 & REF(AB8,1)==0,1,IF(AB8==0 & REF(AB8,1)==1,-1,0));
			A8Sig.Name = "A8Sig";
			FormulaData A9Sig = IF(AB9==1 & REF(AB9,1)==0,1,IF(AB9==0 & REF(AB9,1)==1,-1,0));
			A9Sig.Name = "A9Sig";
			FormulaData A10Sig = IF(AB10==1 & REF(AB10,1)==0,1,IF(AB10==0 & REF(AB10,1)==1,-1,0));
			A10Sig.Name = "A10Sig";
			FormulaData A11Sig = IF(AB11==1 & REF(AB11,1)==0,1,IF(AB11==0 & REF(AB11,1)==1,-1,0));
			A11Sig.Name = "A11Sig";
			FormulaData A12Sig = IF(AB12==1 & REF(AB12,1)==0,1,IF(AB12==0 & REF(AB12,1)==1,-1,0));
			A12Sig.Name = "A12Sig";
			FormulaData A13Sig = IF(AB13==1 & REF(AB13,1)==0,1,IF(AB13==0 & REF(AB13,1)==1,-1,0));
			A13Sig.Name = "A13Sig";
			FormulaData A14Sig = IF(AB14==1 & REF(AB14,1)==0,1,IF(AB14==0 & REF(AB14,1)==1,-1,0));
			A14Sig.Name = "A14Sig";
			FormulaData A15Sig = IF(AB15==1 & REF(AB15,1)==0,1,IF(AB15==0 & REF(AB15,1)==1,-1,0));
			A15Sig.Name = "A15Sig";
			FormulaData A16Sig = IF(AB16==1 & REF(AB16,1)==0,1,IF(AB16==0 & REF(AB16,1)==1,-1,0));
			A16Sig.Name = "A16Sig";
			FormulaData A17Sig = IF(AB17==1 & REF(AB17,1)==0,1,IF(AB17==0 & REF(AB17,1)==1,-1,0));
			A17Sig.Name = "A17Sig";
			FormulaData A18Sig = IF(AB18==1 & REF(AB18,1)==0,1,IF(AB18==0 & REF(AB18,1)==1,-1,0));
			A18Sig.Name = "A18Sig";
			FormulaData A19Sig = IF(AB19==1 & REF(AB19,1)==0,1,IF(AB19==0 & REF(AB19,1)==1,-1,0));
			A19Sig.Name = "A19Sig";
			FormulaData A20Sig = IF(AB20==1 & REF(AB20,1)==0,1,IF(AB20==0 & REF(AB20,1)==1,-1,0));
			A20Sig.Name = "A20Sig";
			// Lagged copies of each state, one and two bars back. With these, a single bar carries
			// the last three values of a window's state; R1A1 equals the previous bar's AB1.
			FormulaData R1A1 = REF(AB1,1);
			R1A1.Name = "R1A1";
			// The two-bar lag pairs with the one-bar lag, so a state that held 1, 1, 0 over three
			// bars shows R2A1 = 1, R1A1 = 1 and AB1 = 0 on the last bar.
			FormulaData R2A1 = REF(AB1,2);
			R2A1.Name = "R2A1";
			FormulaData R1A2 = REF(AB2,1);
			R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(AB2,2);
			R2A2.Name = "R2A2";
			FormulaData R1A3 = REF(AB3,1);
			R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(AB3,2);
			R2A3.Name = "R2A3";
			FormulaData R1A4 = REF(AB4,1);
			R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(AB4,2);
			R2A4.Name = "R2A4";
			FormulaData R1A5 = REF(AB5,1);
			R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(AB5,2);
			R2A5.Name = "R2A5";
			FormulaData R1A6 = REF(AB6,1);
			R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(AB6,2);
			R2A6.Name = "R2A6";
			FormulaData R1A7 = REF(AB7,1);
			R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(AB7,2);
			R2A7.Name = "R2A7";
			FormulaData R1A8 = REF(AB8,1);
			R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(AB8,2);
			R2A8.Name = "R2A8";
			FormulaData R1A9 = REF(AB9,1);
			R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(AB9,2);
			R2A9.Name = "R2A9";
			FormulaData R1A10 = REF(AB10,1);
			R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(AB10,2);
			R2A10.Name = "R2A10";
			FormulaData R1A11 = REF(AB11,1);
			R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(AB11,2);
			R2A11.Name = "R2A11";
			FormulaData R1A12 = REF(AB12,1);
			R1A12.Name = "R1A12";
			FormulaData R2A12 = REF(AB12,2);
			R2A12.Name = "R2A12";
			FormulaData R1A13 = REF(AB13,1);
			R1A13.Name = "R1A13";
			FormulaData R2A13 = REF(AB13,2);
			R2A13.Name = "R2A13";
			FormulaData R1A14 = REF(AB14,1);
			R1A14.Name = "R1A14";
			FormulaData R2A14 = REF(AB14,2);
			R2A14.Name = "R2A14";
			FormulaData R1A15 = REF(AB15,1);
			R1A15.Name = "R1A15";
			FormulaData R2A15 = REF(AB15,2);
			R2A15.Name = "R2A15";
			FormulaData R1A16 = REF(AB16,1);
			R1A16.Name = "R1A16";
			FormulaData R2A16 = REF(AB16,2);
			R2A16.Name = "R2A16";
			FormulaData R1A17 = REF(AB17,1);
			R1A17.Name = "R1A17";
			FormulaData R2A17 = REF(AB17,2);
			R2A17.Name = "R2A17";
			FormulaData R1A18 = REF(AB18,1);
			R1A18.Name = "R1A18";
			FormulaData R2A18 = REF(AB18,2);
			R2A18.Name = "R2A18";
			FormulaData R1A19 = REF(AB19,1);
			R1A19.Name = "R1A19";
			FormulaData R2A19 = REF(AB19,2);
			R2A19.Name = "R2A19";
			FormulaData R1A20 = REF(AB20,1);
			R1A20.Name = "R1A20";
			FormulaData R2A20 = REF(AB20,2);
			R2A20.Name = "R2A20";


			// The array order fixes each output's position: 0 to 19 are the states, 20 is Total,
			// 21 is TotalA, 22 to 41 are the signals, and 42 to 81 are the lag pairs, with the
			// one-bar lag before the two-bar lag for each window. Inserting a series shifts every
			// position after it.
			return new FormulaPackage(new FormulaData[]{AB1,AB2,AB3,AB4,AB5,AB6,AB7,AB8,AB9,AB10,AB11,AB12,AB13,AB14,AB15,AB16,AB17,AB18,AB19,AB20,Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20},"");
		}

		/// <summary>
		/// Display name given to the host, a fixed string that differs from the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Template"; }
		}

		/// <summary>
		/// Description is empty.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}

		#endregion
	}
}
