/*
 * Builds, from each bar's high, low, close and volume, twenty 0/1 flags that say whether money
 * flow volume is net non-negative over windows of 4 to 80 bars in steps of 4. Run first sets
 * DataProvider to the given provider and only then derives every series from HIGH, LOW, CLOSE and
 * VOL. The flags are summed into a 0–100 score, Total, which is then smoothed into TotalA. Each
 * flag also gets a change signal and copies shifted one and two bars back. All of these are
 * returned together in one package.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using AttributesListString = System.String;
using System.Linq.Expressions;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK {
	[global::JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_Chaikin_Money_Flow_4_Thru_80_Template : FormulaBase {
		public HK_Oracle_Bands_20_Chaikin_Money_Flow_4_Thru_80_Template() {
		}

		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData D=HIGH-LOW;
			D.Name="D";
			// Money flow volume is ((C-L)-(H-C))/(H-L) times VOL. For example, H=10, L=8, C=9.5
			// and VOL=1000 give (1.5-0.5)/2*1000 = 500. A close at the high gives +VOL and a close
			// at the low gives -VOL. A bar with no range (D == 0) is given 0 here rather than
			// being divided by zero.
			FormulaData AD=IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
			AD.Name="AD";
			// Twenty volume averages over 4*k bars for k = 1..20 (4, 8, ..., 80). Each MVk serves
			// as the denominator of flag Ak.
			FormulaData MV1=MA(VOL, 4);
			MV1.Name="MV1";
			FormulaData MV2=MA(VOL, 8);
			MV2.Name="MV2";
			FormulaData MV3=MA(VOL, 12);
			MV3.Name="MV3";
			FormulaData MV4=MA(VOL, 16);
			MV4.Name="MV4";
			FormulaData MV5=MA(VOL, 20);
			MV5.Name="MV5";
			FormulaData MV6=MA(VOL, 24);
			MV6.Name="MV6";
			FormulaData MV7=MA(VOL, 28);
			MV7.Name="MV7";
			FormulaData MV8=MA(VOL, 32);
			MV8.Name="MV8";
			FormulaData MV9=MA(VOL, 36);
			MV9.Name="MV9";
			FormulaData MV10=MA(VOL, 40);
			MV10.Name="MV10";
			FormulaData MV11=MA(VOL, 44);
			MV11.Name="MV11";
			FormulaData MV12=MA(VOL, 48);
			MV12.Name="MV12";
			FormulaData MV13=MA(VOL, 52);
			MV13.Name="MV13";
			FormulaData MV14=MA(VOL, 56);
			MV14.Name="MV14";
			FormulaData MV15=MA(VOL, 60);
			MV15.Name="MV15";
			FormulaData MV16=MA(VOL, 64);
			MV16.Name="MV16";
			FormulaData MV17=MA(VOL, 68);
			MV17.Name="MV17";
			FormulaData MV18=MA(VOL, 72);
			MV18.Name="MV18";
			FormulaData MV19=MA(VOL, 76);
			MV19.Name="MV19";
			FormulaData MV20=MA(VOL, 80);
			MV20.Name="MV20";
			// Because both averages share the same period, the 1/n cancels, so MA(AD,n)/MA(VOL,n)
			// equals the sum of AD over the sum of VOL in the window. The flag is 1 when that
			// ratio is >= 0. A window whose average volume is 0 takes the ratio 0, so it also
			// yields 1. For example, AD sums of +300 and -500 over 4 bars give a 4-bar ratio below
			// 0, so A1 is 0. Every flag from A2 to A20 follows the same pattern with its own
			// period.
			FormulaData A1=IF((IF(MV1 == 0, 0, MA(AD, 4) / MV1) >= 0), 1, 0);
			A1.Name="A1";
			FormulaData A2=IF((IF(MV2 == 0, 0, MA(AD, 8) / MV2) >= 0), 1, 0);
			A2.Name="A2";
			FormulaData A3=IF((IF(MV3 == 0, 0, MA(AD, 12) / MV3) >= 0), 1, 0);
			A3.Name="A3";
			FormulaData A4=IF((IF(MV4 == 0, 0, MA(AD, 16) / MV4) >= 0), 1, 0);
			A4.Name="A4";
			FormulaData A5=IF((IF(MV5 == 0, 0, MA(AD, 20) / MV5) >= 0), 1, 0);
			A5.Name="A5";
			FormulaData A6=IF((IF(MV6 == 0, 0, MA(AD, 24) / MV6) >= 0), 1, 0);
			A6.Name="A6";
			FormulaData A7=IF((IF(MV7 == 0, 0, MA(AD, 28) / MV7) >= 0), 1, 0);
			A7.Name="A7";
			FormulaData A8=IF((IF(MV8 == 0, 0, MA(AD, 32) / MV8) >= 0), 1, 0);
			A8.Name="A8";
			FormulaData A9=IF((IF(MV9 == 0, 0, MA(AD, 36) / MV9) >= 0), 1, 0);
			A9.Name="A9";
			FormulaData A10=IF((IF(MV10 == 0, 0, MA(AD, 40) / MV10) >= 0), 1, 0);
			A10.Name="A10";
			FormulaData A11=IF((IF(MV11 == 0, 0, MA(AD, 44) / MV11) >= 0), 1, 0);
			A11.Name="A11";
			FormulaData A12=IF((IF(MV12 == 0, 0, MA(AD, 48) / MV12) >= 0), 1, 0);
			A12.Name="A12";
			FormulaData A13=IF((IF(MV13 == 0, 0, MA(AD, 52) / MV13) >= 0), 1, 0);
			A13.Name="A13";
			FormulaData A14=IF((IF(MV14 == 0, 0, MA(AD, 56) / MV14) >= 0), 1, 0);
			A14.Name="A14";
			FormulaData A15=IF((IF(MV15 == 0, 0, MA(AD, 60) / MV15) >= 0), 1, 0);
			A15.Name="A15";
			FormulaData A16=IF((IF(MV16 == 0, 0, MA(AD, 64) / MV16) >= 0), 1, 0);
			A16.Name="A16";
			FormulaData A17=IF((IF(MV17 == 0, 0, MA(AD, 68) / MV17) >= 0), 1, 0);
			A17.Name="A17";
			FormulaData A18=IF((IF(MV18 == 0, 0, MA(AD, 72) / MV18) >= 0), 1, 0);
			A18.Name="A18";
			FormulaData A19=IF((IF(MV19 == 0, 0, MA(AD, 76) / MV19) >= 0), 1, 0);
			A19.Name="A19";
			FormulaData A20=IF((IF(MV20 == 0, 0, MA(AD, 80) / MV20) >= 0), 1, 0);
			A20.Name="A20";
			// Counts how many of the twenty flags are 1 and multiplies by 5, giving a value from 0
			// to 100. For example, 13 non-negative windows give 65. The factor 5 only maps to
			// 0–100 because there are exactly twenty flags, so adding or removing a period means
			// changing it.
			FormulaData Total=(A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
			Total.Name="Total";
			// Attribute string passed to the series; TotalA below gets the same width with a
			// different color.
			Total.SetAttrs("Width2,ColorBlack");
			// Five-bar moving average of the 0–100 score, so it also stays within 0–100.
			FormulaData TotalA=MA(Total, 5);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The signal is +1 on the bar where A1 switches from 0 to 1 and -1 on the bar where it
			// switches from 1 to 0. It is 0 when A1 equals its previous value. The & combines the
			// two comparison series bar by bar. A2Sig through A20Sig repeat this for their own
			// flags.
			FormulaData A1Sig=IF(A1 == 1 & REF(A1, 1) == 0, 1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0));
			A1Sig.Name="A1Sig";
			FormulaData A2Sig=IF(A2 == 1 & REF(A2, 1) == 0, 1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0));
			A2Sig.Name="A2Sig";
			FormulaData A3Sig=IF(A3 == 1 & REF(A3, 1) == 0, 1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0));
			A3Sig.Name="A3Sig";
			FormulaData A4Sig=IF(A4 == 1 & REF(A4, 1) == 0, 1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0));
			A4Sig.Name="A4Sig";
			FormulaData A5Sig=IF(A5 == 1 & REF(A5, 1) == 0, 1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0));
			A5Sig.Name="A5Sig";
			FormulaData A6Sig=IF(A6 == 1 & REF(A6, 1) == 0, 1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0));
			A6Sig.Name="A6Sig";
			FormulaData A7Sig=IF(A7 == 1 & REF(A7, 1) == 0, 1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0));
			A7Sig.Name="A7Sig";
			FormulaData A8Sig=IF(A8 == 1 & REF(A8, 1) == 0, 1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0));
			A8Sig.Name="A8Sig";
			FormulaData A9Sig=IF(A9 == 1 & REF(A9, 1) == 0, 1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0));
			A9Sig.Name="A9Sig";
			FormulaData A10Sig=IF(A10 == 1 & REF(A10, 1) == 0, 1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0));
			A10Sig.Name="A10Sig";
			FormulaData A11Sig=IF(A11 == 1 & REF(A11, 1) == 0, 1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0));
			A11Sig.Name="A11Sig";
			FormulaData A12Sig=IF(A12 == 1 & REF(A12, 1) == 0, 1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0));
			A12Sig.Name="A12Sig";
			FormulaData A13Sig=IF(A13 == 1 & REF(A13, 1) == 0, 1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0));
			A13Sig.Name="A13Sig";
			FormulaData A14Sig=IF(A14 == 1 & REF(A14, 1) == 0, 1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0));
			A14Sig.Name="A14Sig";
			FormulaData A15Sig=IF(A15 == 1 & REF(A15, 1) == 0, 1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0));
			A15Sig.Name="A15Sig";
			FormulaData A16Sig=IF(A16 == 1 & REF(A16, 1) == 0, 1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0));
			A16Sig.Name="A16Sig";
			FormulaData A17Sig=IF(A17 == 1 & REF(A17, 1) == 0, 1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0));
			A17Sig.Name="A17Sig";
			FormulaData A18Sig=IF(A18 == 1 & REF(A18, 1) == 0, 1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0));
			A18Sig.Name="A18Sig";
			FormulaData A19Sig=IF(A19 == 1 & REF(A19, 1) == 0, 1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0));
			A19Sig.Name="A19Sig";
			FormulaData A20Sig=IF(A20 == 1 & REF(A20, 1) == 0, 1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0));
			A20Sig.Name="A20Sig";
			// R1Ak and R2Ak hold flag Ak as it was one and two bars earlier. They are built for
			// all twenty flags.
			FormulaData R1A1=REF(A1, 1);
			R1A1.Name="R1A1";
			FormulaData R2A1=REF(A1, 2);
			R2A1.Name="R2A1";
			FormulaData R1A2=REF(A2, 1);
			R1A2.Name="R1A2";
			FormulaData R2A2=REF(A2, 2);
			R2A2.Name="R2A2";
			FormulaData R1A3=REF(A3, 1);
			R1A3.Name="R1A3";
			FormulaData R2A3=REF(A3, 2);
			R2A3.Name="R2A3";
			FormulaData R1A4=REF(A4, 1);
			R1A4.Name="R1A4";
			FormulaData R2A4=REF(A4, 2);
			R2A4.Name="R2A4";
			FormulaData R1A5=REF(A5, 1);
			R1A5.Name="R1A5";
			FormulaData R2A5=REF(A5, 2);
			R2A5.Name="R2A5";
			FormulaData R1A6=REF(A6, 1);
			R1A6.Name="R1A6";
			FormulaData R2A6=REF(A6, 2);
			R2A6.Name="R2A6";
			FormulaData R1A7=REF(A7, 1);
			R1A7.Name="R1A7";
			FormulaData R2A7=REF(A7, 2);
			R2A7.Name="R2A7";
			FormulaData R1A8=REF(A8, 1);
			R1A8.Name="R1A8";
			FormulaData R2A8=REF(A8, 2);
			R2A8.Name="R2A8";
			FormulaData R1A9=REF(A9, 1);
			R1A9.Name="R1A9";
			FormulaData R2A9=REF(A9, 2);
			R2A9.Name="R2A9";
			FormulaData R1A10=REF(A10, 1);
			R1A10.Name="R1A10";
			FormulaData R2A10=REF(A10, 2);
			R2A10.Name="R2A10";
			FormulaData R1A11=REF(A11, 1);
			R1A11.Name="R1A11";
			FormulaData R2A11=REF(A11, 2);
			R2A11.Name="R2A11";
			FormulaData R1A12=REF(A12, 1);
			R1A12.Name="R1A12";
			FormulaData R2A12=REF(A12, 2);
			R2A12.Name="R2A12";
			FormulaData R1A13=REF(A13, 1);
			R1A13.Name="R1A13";
			FormulaData R2A13=REF(A13, 2);
			R2A13.Name="R2A13";
			FormulaData R1A14=REF(A14, 1);
			R1A14.Name="R1A14";
			FormulaData R2A14=REF(A14, 2);
			R2A14.Name="R2A14";
			FormulaData R1A15=REF(A15, 1);
			R1A15.Name="R1A15";
			FormulaData R2A15=REF(A15, 2);
			R2A15.Name="R2A15";
			FormulaData R1A16=REF(A16, 1);
			R1A16.Name="R1A16";
			FormulaData R2A16=REF(A16, 2);
			R2A16.Name="R2A16";
			FormulaData R1A17=REF(A17, 1);
			R1A17.Name="R1A17";
			FormulaData R2A17=REF(A17, 2);
			R2A17.Name="R2A17";
			FormulaData R1A18=REF(A18, 1);
			R1A18.Name="R1A18";
			FormulaData R2A18=REF(A18, 2);
			R2A18.Name="R2A18";
			FormulaData R1A19=REF(A19, 1);
			R1A19.Name="R1A19";
			FormulaData R2A19=REF(A19, 2);
			R2A19.Name="R2A19";
			FormulaData R1A20=REF(A20, 1);
			R1A20.Name="R1A20";
			FormulaData R2A20=REF(A20, 2);
			R2A20.Name="R2A20";
			// Returns 82 series in a fixed order: A1..A20, Total, TotalA, A1Sig..A20Sig, then R1Ak
			// followed by R2Ak for k = 1..20. Intermediate series such as D, AD and MV1..MV20 are
			// named but not returned. Anything that reads these outputs by position depends on
			// this order.
			return new FormulaPackage(new FormulaData[]{A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20}, "");
		}

		/// <summary>
		/// Long name reported for the formula; Description below returns an empty string.
		/// </summary>
		public override string LongName {
			get { return "Template"; }
		}

		public override string Description {
			get { return ""; }
		}
	}
}
