
/*
 * Computes, for every bar, a breadth reading of money flow across twenty lookbacks from 5 to 100
 * in steps of 5. Run first builds a per-bar accumulation value AD from the high, low, close and
 * volume series. For each length n it then compares MA(AD, n) with MA(VOL, n) and reduces the
 * result to a 0 or 1 flag. The twenty flags are summed and scaled into Total, smoothed into
 * TotalA, turned into per-flag change signals, and shifted by REF at offsets 1 and 2. Every step
 * works on whole FormulaData series, so each assignment depends only on those above it, and all
 * outputs leave together in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// The attribute places this formula under the HK category label. The class holds no fields, so
	/// all state for a calculation lives in the locals of Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Chaikin_Money_Flow_5_Thru_100_Template : FormulaBase
	{
		/// <summary>
		/// Does nothing beyond calling the base constructor; all setup for a calculation happens in
		/// Run through the provider it receives.
		/// </summary>
		public HK_Oracle_Bands_20_Chaikin_Money_Flow_5_Thru_100_Template() : base()
		{
		}

		#region FormulaBase implementation

		/// <summary>
		/// Builds every series in one pass and returns 82 of them: the 20 flags, Total, TotalA, the
		/// 20 change signals and 40 shifted flags. D, AD and MV1 to MV20 are intermediate and are
		/// not part of the returned package.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider on the base before any of the inherited series HIGH, LOW, CLOSE
			// or VOL is touched below. Moving this line later would let those reads happen before
			// the provider for this call is in place.
			DataProvider = DP;
			// All series are declared first and then assigned in dependency order below. Each one
			// gets a .Name equal to its variable name.
			FormulaData D;
			FormulaData AD;
			FormulaData MV1;
			FormulaData MV2;
			FormulaData MV3;
			FormulaData MV4;
			FormulaData MV5;
			FormulaData MV6;
			FormulaData MV7;
			FormulaData MV8;
			FormulaData MV9;
			FormulaData MV10;
			FormulaData MV11;
			FormulaData MV12;
			FormulaData MV13;
			FormulaData MV14;
			FormulaData MV15;
			FormulaData MV16;
			FormulaData MV17;
			FormulaData MV18;
			FormulaData MV19;
			FormulaData MV20;
			FormulaData A1;
			FormulaData A2;
			FormulaData A3;
			FormulaData A4;
			FormulaData A5;
			FormulaData A6;
			FormulaData A7;
			FormulaData A8;
			FormulaData A9;
			FormulaData A10;
			FormulaData A11;
			FormulaData A12;
			FormulaData A13;
			FormulaData A14;
			FormulaData A15;
			FormulaData A16;
			FormulaData A17;
			FormulaData A18;
			FormulaData A19;
			FormulaData A20;
			FormulaData Total;
			FormulaData TotalA;
			FormulaData A1Sig;
			FormulaData A2Sig;
			FormulaData A3Sig;
			FormulaData A4Sig;
			FormulaData A5Sig;
			FormulaData A6Sig;
			FormulaData A7Sig;
			FormulaData A8Sig;
			FormulaData A9Sig;
			FormulaData A10Sig;
			FormulaData A11Sig;
			FormulaData A12Sig;
			FormulaData A13Sig;
			FormulaData A14Sig;
			FormulaData A15Sig;
			FormulaData A16Sig;
			FormulaData A17Sig;
			FormulaData A18Sig;
			FormulaData A19Sig;
			FormulaData A20Sig;
			FormulaData R1A1;
			FormulaData R2A1;
			FormulaData R1A2;
			FormulaData R2A2;
			FormulaData R1A3;
			FormulaData R2A3;
			FormulaData R1A4;
			FormulaData R2A4;
			FormulaData R1A5;
			FormulaData R2A5;
			FormulaData R1A6;
			FormulaData R2A6;
			FormulaData R1A7;
			FormulaData R2A7;
			FormulaData R1A8;
			FormulaData R2A8;
			FormulaData R1A9;
			FormulaData R2A9;
			FormulaData R1A10;
			FormulaData R2A10;
			FormulaData R1A11;
			FormulaData R2A11;
			FormulaData R1A12;
			FormulaData R2A12;
			FormulaData R1A13;
			FormulaData R2A13;
			FormulaData R1A14;
			FormulaData R2A14;
			FormulaData R1A15;
			FormulaData R2A15;
			FormulaData R1A16;
			FormulaData R2A16;
			FormulaData R1A17;
			FormulaData R2A17;
			FormulaData R1A18;
			FormulaData R2A18;
			FormulaData R1A19;
			FormulaData R2A19;
			FormulaData R1A20;
			FormulaData R2A20;
			// Bar range, used as the divisor for AD and as the zero test that guards it.
			D = HIGH - LOW;
			D.Name = "D";
			// Close location times volume. The multiplier ((C - L) - (H - C)) / (H - L) is 1 when
			// the close sits at the high and -1 when it sits at the low. Example: H 12, L 10, C
			// 11.5 and VOL 1000 give (1.5 - 0.5) / 2 = 0.5, so AD is 500. A bar whose H equals its
			// L has a D of 0, and the IF gives it an AD of 0 instead of dividing by zero.
			AD = ((IF(D==((FormulaData)0), (FormulaData)0, ((((CLOSE - LOW) - (HIGH - CLOSE)) / D) * VOL))));
			AD.Name = "AD";
			// Volume MA for the twenty lengths 5, 10, ... 100. MVk uses length 5 times k, and each
			// one is paired below with the AD average of the same length.
			MV1 = MA(VOL, 5);
			MV1.Name = "MV1";
			MV2 = MA(VOL, 10);
			MV2.Name = "MV2";
			MV3 = MA(VOL, 15);
			MV3.Name = "MV3";
			MV4 = MA(VOL, 20);
			MV4.Name = "MV4";
			MV5 = MA(VOL, 25);
			MV5.Name = "MV5";
			MV6 = MA(VOL, 30);
			MV6.Name = "MV6";
			MV7 = MA(VOL, 35);
			MV7.Name = "MV7";
			MV8 = MA(VOL, 40);
			MV8.Name = "MV8";
			MV9 = MA(VOL, 45);
			MV9.Name = "MV9";
			MV10 = MA(VOL, 50);
			MV10.Name = "MV10";
			MV11 = MA(VOL, 55);
			MV11.Name = "MV11";
			MV12 = MA(VOL, 60);
			MV12.Name = "MV12";
			MV13 = MA(VOL, 65);
			MV13.Name = "MV13";
			MV14 = MA(VOL, 70);
			MV14.Name = "MV14";
			MV15 = MA(VOL, 75);
			MV15.Name = "MV15";
			MV16 = MA(VOL, 80);
			MV16.Name = "MV16";
			MV17 = MA(VOL, 85);
			MV17.Name = "MV17";
			MV18 = MA(VOL, 90);
			MV18.Name = "MV18";
			MV19 = MA(VOL, 95);
			MV19.Name = "MV19";
			MV20 = MA(VOL, 100);
			MV20.Name = "MV20";
			// Flag for length 5. The inner IF gives MA(AD, 5) / MV1, or 0 where MV1 is 0. The
			// outer IF maps any quotient at or above 0 to 1 and a negative one to 0. Because the
			// zero-divisor case yields 0 and the test is >= 0, a window where MV1 is 0 counts as
			// 1, not 0. The same pattern repeats for A2 to A20, each with its matching length.
			A1 = ((IF((IF(MV1==((FormulaData)0), (FormulaData)0, MA(AD, 5) / MV1))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A1.Name = "A1";
			A2 = ((IF((IF(MV2==((FormulaData)0), (FormulaData)0, MA(AD, 10) / MV2))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A2.Name = "A2";
			A3 = ((IF((IF(MV3==((FormulaData)0), (FormulaData)0, MA(AD, 15) / MV3))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A3.Name = "A3";
			A4 = ((IF((IF(MV4==((FormulaData)0), (FormulaData)0, MA(AD, 20) / MV4))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A4.Name = "A4";
			A5 = ((IF((IF(MV5==((FormulaData)0), (FormulaData)0, MA(AD, 25) / MV5))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A5.Name = "A5";
			A6 = ((IF((IF(MV6==((FormulaData)0), (FormulaData)0, MA(AD, 30) / MV6))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A6.Name = "A6";
			A7 = ((IF((IF(MV7==((FormulaData)0), (FormulaData)0, MA(AD, 35) / MV7))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A7.Name = "A7";
			A8 = ((IF((IF(MV8==((FormulaData)0), (FormulaData)0, MA(AD, 40) / MV8))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A8.Name = "A8";
			A9 = ((IF((IF(MV9==((FormulaData)0), (FormulaData)0, MA(AD, 45) / MV9))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A9.Name = "A9";
			A10 = ((IF((IF(MV10==((FormulaData)0), (FormulaData)0, MA(AD, 50) / MV10))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A10.Name = "A10";
			A11 = ((IF((IF(MV11==((FormulaData)0), (FormulaData)0, MA(AD, 55) / MV11))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A11.Name = "A11";
			A12 = ((IF((IF(MV12==((FormulaData)0), (FormulaData)0, MA(AD, 60) / MV12))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A12.Name = "A12";
			A13 = ((IF((IF(MV13==((FormulaData)0), (FormulaData)0, MA(AD, 65) / MV13))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A13.Name = "A13";
			A14 = ((IF((IF(MV14==((FormulaData)0), (FormulaData)0, MA(AD, 70) / MV14))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A14.Name = "A14";
			A15 = ((IF((IF(MV15==((FormulaData)0), (FormulaData)0, MA(AD, 75) / MV15))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A15.Name = "A15";
			A16 = ((IF((IF(MV16==((FormulaData)0), (FormulaData)0, MA(AD, 80) / MV16))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A16.Name = "A16";
			A17 = ((IF((IF(MV17==((FormulaData)0), (FormulaData)0, MA(AD, 85) / MV17))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A17.Name = "A17";
			A18 = ((IF((IF(MV18==((FormulaData)0), (FormulaData)0, MA(AD, 90) / MV18))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A18.Name = "A18";
			A19 = ((IF((IF(MV19==((FormulaData)0), (FormulaData)0, MA(AD, 95) / MV19))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A19.Name = "A19";
			A20 = ((IF((IF(MV20==((FormulaData)0), (FormulaData)0, MA(AD, 100) / MV20))>=((FormulaData)0), (FormulaData)1, (FormulaData)0)));
			A20.Name = "A20";
			// Counts the flags that are 1 and scales the count by 5, so with twenty 0/1 flags
			// Total runs from 0 to 100 in steps of 5. Example: 13 flags at 1 give 13 * 5 = 65.
			// Adding or removing a length would change both the count and the upper bound, so the
			// factor 5 is tied to having exactly twenty flags.
			Total = (((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20) * 5;
			Total.Name = "Total";
			// Only Total and TotalA receive attribute strings in this method; no other series gets
			// SetAttrs here.
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is the length-5 MA of the scaled count, giving a second line to read against
			// Total.
			TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Change signal for A1. It is 1 where A1 is 1 and REF(A1, 1) is 0, -1 where A1 is 0
			// and REF(A1, 1) is 1, and 0 otherwise. Example: the pairs (1,0), (0,1) and (1,1) give
			// 1, -1 and 0. Since A1 holds only 0 or 1, these cases cover every bar where both
			// compared values are 0 or 1. The same rule is applied to A2 through A20.
			A1Sig = ((IF(((A1==((FormulaData)1)) & (REF(A1, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A1==((FormulaData)0)) & (REF(A1, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A1Sig.Name = "A1Sig";
			A2Sig = ((IF(((A2==((FormulaData)1)) & (REF(A2, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A2==((FormulaData)0)) & (REF(A2, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A2Sig.Name = "A2Sig";
			A3Sig = ((IF(((A3==((FormulaData)1)) & (REF(A3, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A3==((FormulaData)0)) & (REF(A3, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A3Sig.Name = "A3Sig";
			A4Sig = ((IF(((A4==((FormulaData)1)) & (REF(A4, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A4==((FormulaData)0)) & (REF(A4, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A4Sig.Name = "A4Sig";
			A5Sig = ((IF(((A5==((FormulaData)1)) & (REF(A5, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A5==((FormulaData)0)) & (REF(A5, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A5Sig.Name = "A5Sig";
			A6Sig = ((IF(((A6==((FormulaData)1)) & (REF(A6, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A6==((FormulaData)0)) & (REF(A6, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A6Sig.Name = "A6Sig";
			A7Sig = ((IF(((A7==((FormulaData)1)) & (REF(A7, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A7==((FormulaData)0)) & (REF(A7, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A7Sig.Name = "A7Sig";
			A8Sig = ((IF(((A8==((FormulaData)1)) & (REF(A8, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A8==((FormulaData)0)) & (REF(A8, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A8Sig.Name = "A8Sig";
			A9Sig = ((IF(((A9==((FormulaData)1)) & (REF(A9, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A9==((FormulaData)0)) & (REF(A9, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A9Sig.Name = "A9Sig";
			A10Sig = ((IF(((A10==((FormulaData)1)) & (REF(A10, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A10==((FormulaData)0)) & (REF(A10, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A10Sig.Name = "A10Sig";
			A11Sig = ((IF(((A11==((FormulaData)1)) & (REF(A11, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A11==((FormulaData)0)) & (REF(A11, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A11Sig.Name = "A11Sig";
			A12Sig = ((IF(((A12==((FormulaData)1)) & (REF(A12, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A12==((FormulaData)0)) & (REF(A12, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A12Sig.Name = "A12Sig";
			A13Sig = ((IF(((A13==((FormulaData)1)) & (REF(A13, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A13==((FormulaData)0)) & (REF(A13, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A13Sig.Name = "A13Sig";
			A14Sig = ((IF(((A14==((FormulaData)1)) & (REF(A14, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A14==((FormulaData)0)) & (REF(A14, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A14Sig.Name = "A14Sig";
			A15Sig = ((IF(((A15==((FormulaData)1)) & (REF(A15, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A15==((FormulaData)0)) & (REF(A15, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A15Sig.Name = "A15Sig";
			A16Sig = ((IF(((A16==((FormulaData)1)) & (REF(A16, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A16==((FormulaData)0)) & (REF(A16, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A16Sig.Name = "A16Sig";
			A17Sig = ((IF(((A17==((FormulaData)1)) & (REF(A17, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A17==((FormulaData)0)) & (REF(A17, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A17Sig.Name = "A17Sig";
			A18Sig = ((IF(((A18==((FormulaData)1)) & (REF(A18, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A18==((FormulaData)0)) & (REF(A18, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A18Sig.Name = "A18Sig";
			A19Sig = ((IF(((A19==((FormulaData)1)) & (REF(A19, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A19==((FormulaData)0)) & (REF(A19, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A19Sig.Name = "A19Sig";
			A20Sig = ((IF(((A20==((FormulaData)1)) & (REF(A20, 1)==((FormulaData)0))), (FormulaData)1, (IF(((A20==((FormulaData)0)) & (REF(A20, 1)==((FormulaData)1))), (FormulaData)(-1), (FormulaData)0)))));
			A20Sig.Name = "A20Sig";
			// Copies of each flag at REF offsets 1 and 2. They are returned as separate series so
			// the shifted values sit in the package next to the current flag, in R1 then R2 order
			// per flag.
			R1A1 = REF(A1, 1);
			R1A1.Name = "R1A1";
			R2A1 = REF(A1, 2);
			R2A1.Name = "R2A1";
			R1A2 = REF(A2, 1);
			R1A2.Name = "R1A2";
			R2A2 = REF(A2, 2);
			R2A2.Name = "R2A2";
			R1A3 = REF(A3, 1);
			R1A3.Name = "R1A3";
			R2A3 = REF(A3, 2);
			R2A3.Name = "R2A3";
			R1A4 = REF(A4, 1);
			R1A4.Name = "R1A4";
			R2A4 = REF(A4, 2);
			R2A4.Name = "R2A4";
			R1A5 = REF(A5, 1);
			R1A5.Name = "R1A5";
			R2A5 = REF(A5, 2);
			R2A5.Name = "R2A5";
			R1A6 = REF(A6, 1);
			R1A6.Name = "R1A6";
			R2A6 = REF(A6, 2);
			R2A6.Name = "R2A6";
			R1A7 = REF(A7, 1);
			R1A7.Name = "R1A7";
			R2A7 = REF(A7, 2);
			R2A7.Name = "R2A7";
			R1A8 = REF(A8, 1);
			R1A8.Name = "R1A8";
			R2A8 = REF(A8, 2);
			R2A8.Name = "R2A8";
			R1A9 = REF(A9, 1);
			R1A9.Name = "R1A9";
			R2A9 = REF(A9, 2);
			R2A9.Name = "R2A9";
			R1A10 = REF(A10, 1);
			R1A10.Name = "R1A10";
			R2A10 = REF(A10, 2);
			R2A10.Name = "R2A10";
			R1A11 = REF(A11, 1);
			R1A11.Name = "R1A11";
			R2A11 = REF(A11, 2);
			R2A11.Name = "R2A11";
			R1A12 = REF(A12, 1);
			R1A12.Name = "R1A12";
			R2A12 = REF(A12, 2);
			R2A12.Name = "R2A12";
			R1A13 = REF(A13, 1);
			R1A13.Name = "R1A13";
			R2A13 = REF(A13, 2);
			R2A13.Name = "R2A13";
			R1A14 = REF(A14, 1);
			R1A14.Name = "R1A14";
			R2A14 = REF(A14, 2);
			R2A14.Name = "R2A14";
			R1A15 = REF(A15, 1);
			R1A15.Name = "R1A15";
			R2A15 = REF(A15, 2);
			R2A15.Name = "R2A15";
			R1A16 = REF(A16, 1);
			R1A16.Name = "R1A16";
			R2A16 = REF(A16, 2);
			R2A16.Name = "R2A16";
			R1A17 = REF(A17, 1);
			R1A17.Name = "R1A17";
			R2A17 = REF(A17, 2);
			R2A17.Name = "R2A17";
			R1A18 = REF(A18, 1);
			R1A18.Name = "R1A18";
			R2A18 = REF(A18, 2);
			R2A18.Name = "R2A18";
			R1A19 = REF(A19, 1);
			R1A19.Name = "R1A19";
			R2A19 = REF(A19, 2);
			R2A19.Name = "R2A19";
			R1A20 = REF(A20, 1);
			R1A20.Name = "R1A20";
			R2A20 = REF(A20, 2);
			R2A20.Name = "R2A20";

			// The order of this array fixes where each series sits in the package. Flags A1 to A20
			// come first, then Total and TotalA, then the signals in flag order, then the R1 and
			// R2 pair for each flag. The second argument is an empty string.
			return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20 }, "");
		}
		/// <summary>
		/// Returns the fixed text "Template" as the long name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
			}
		}
		/// <summary>
		/// The description is always the empty string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		#endregion
	}
}
