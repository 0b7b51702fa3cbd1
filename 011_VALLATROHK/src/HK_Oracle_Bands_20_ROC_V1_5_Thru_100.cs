/*
 * Scores each bar by how many of twenty close-price rate-of-change readings are non-negative,
 * using lookbacks of 5 to 100 bars in steps of 5. Each reading becomes a 0/1 flag, and the flags
 * are summed and scaled into a 0–100 total, which also gets a 5-bar moving average. For each flag,
 * the code also derives a crossing signal plus copies lagged one and two bars. Run builds every
 * series from the provider assigned at its start, in order, since each series depends on earlier
 * ones. It returns them together in one FormulaPackage.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// <DOC>HK_Oracle_Bands_20_ROC_V1_5_Thru_100 Long Name: Template</DOC>

namespace VALLATRO.HK {
	/// <summary>
	/// The indicator appears under the LANDERA category.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_ROC_V1_5_Thru_100 : FormulaBase
	{
		public HK_Oracle_Bands_20_ROC_V1_5_Thru_100() {}

		/// <summary>
		/// Builds every output series for the current data in one pass. The twenty ROC series are
		/// intermediates only: they feed the flags but are left out of the returned package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any expression is built, because every series below starts from
			// CLOSE read through this provider.
			DataProvider = DP;
			// Percentage change of the close against the close REF bars back. For example, a close
			// of 110 against 100 five bars earlier gives (110 - 100) / 100 * 100 = 10.
			var ROC1_1 = (CLOSE -REF( CLOSE, 5)) / REF(CLOSE, 5) * 100;
			ROC1_1.Name = "ROC1";
			var ROC2_2 = (CLOSE -REF( CLOSE, 10)) / REF(CLOSE, 10) * 100;
			ROC2_2.Name = "ROC2";
			var ROC3_3 = (CLOSE -REF( CLOSE, 15)) / REF(CLOSE, 15) * 100;
			ROC3_3.Name = "ROC3";
			var ROC4_4 = (CLOSE -REF( CLOSE, 20)) / REF(CLOSE, 20) * 100;
			ROC4_4.Name = "ROC4";
			var ROC5_5 = (CLOSE -REF( CLOSE, 25)) / REF(CLOSE, 25) * 100;
			ROC5_5.Name = "ROC5";
			var ROC6_6 = (CLOSE -REF( CLOSE, 30)) / REF(CLOSE, 30) * 100;
			ROC6_6.Name = "ROC6";
			var ROC7_7 = (CLOSE -REF( CLOSE, 35)) / REF(CLOSE, 35) * 100;
			ROC7_7.Name = "ROC7";
			var ROC8_8 = (CLOSE -REF( CLOSE, 40)) / REF(CLOSE, 40) * 100;
			ROC8_8.Name = "ROC8";
			var ROC9_9 = (CLOSE -REF( CLOSE, 45)) / REF(CLOSE, 45) * 100;
			ROC9_9.Name = "ROC9";
			var ROC10_10 = (CLOSE -REF( CLOSE, 50)) / REF(CLOSE, 50) * 100;
			ROC10_10.Name = "ROC10";
			var ROC11_11 = (CLOSE -REF( CLOSE, 55)) / REF(CLOSE, 55) * 100;
			ROC11_11.Name = "ROC11";
			var ROC12_12 = (CLOSE -REF( CLOSE, 60)) / REF(CLOSE, 60) * 100;
			ROC12_12.Name = "ROC12";
			var ROC13_13 = (CLOSE -REF( CLOSE, 65)) / REF(CLOSE, 65) * 100;
			ROC13_13.Name = "ROC13";
			var ROC14_14 = (CLOSE -REF( CLOSE, 70)) / REF(CLOSE, 70) * 100;
			ROC14_14.Name = "ROC14";
			var ROC15_15 = (CLOSE -REF( CLOSE, 75)) / REF(CLOSE, 75) * 100;
			ROC15_15.Name = "ROC15";
			var ROC16_16 = (CLOSE -REF( CLOSE, 80)) / REF(CLOSE, 80) * 100;
			ROC16_16.Name = "ROC16";
			var ROC17_17 = (CLOSE -REF( CLOSE, 85)) / REF(CLOSE, 85) * 100;
			ROC17_17.Name = "ROC17";
			var ROC18_18 = (CLOSE -REF( CLOSE, 90)) / REF(CLOSE, 90) * 100;
			ROC18_18.Name = "ROC18";
			var ROC19_19 = (CLOSE -REF( CLOSE, 95)) / REF(CLOSE, 95) * 100;
			ROC19_19.Name = "ROC19";
			// The longest lookback is 100 bars, so ROC20 and everything derived from it needs the
			// most history.
			var ROC20_20 = (CLOSE -REF( CLOSE, 100)) / REF(CLOSE, 100) * 100;
			ROC20_20.Name = "ROC20";
			// A zero change counts as up: ROC1 of exactly 0 still sets A1 to 1. Each of the twenty
			// flags uses the same >= 0 test on its own lookback.
			var A1_1 = IF((ROC1_1 >=0), 1, 0);
			A1_1.Name = "A1";
			var A2_2 = IF((ROC2_2 >=0), 1, 0);
			A2_2.Name = "A2";
			var A3_3 = IF((ROC3_3 >=0), 1, 0);
			A3_3.Name = "A3";
			var A4_4 = IF((ROC4_4 >=0), 1, 0);
			A4_4.Name = "A4";
			var A5_5 = IF((ROC5_5 >=0), 1, 0);
			A5_5.Name = "A5";
			var A6_6 = IF((ROC6_6 >=0), 1, 0);
			A6_6.Name = "A6";
			var A7_7 = IF((ROC7_7 >=0), 1, 0);
			A7_7.Name = "A7";
			var A8_8 = IF((ROC8_8 >=0), 1, 0);
			A8_8.Name = "A8";
			var A9_9 = IF((ROC9_9 >=0), 1, 0);
			A9_9.Name = "A9";
			var A10_10 = IF((ROC10_10 >=0), 1, 0);
			A10_10.Name = "A10";
			var A11_11 = IF((ROC11_11 >=0), 1, 0);
			A11_11.Name = "A11";
			var A12_12 = IF((ROC12_12 >=0), 1, 0);
			A12_12.Name = "A12";
			var A13_13 = IF((ROC13_13 >=0), 1, 0);
			A13_13.Name = "A13";
			var A14_14 = IF((ROC14_14 >=0), 1, 0);
			A14_14.Name = "A14";
			var A15_15 = IF((ROC15_15 >=0), 1, 0);
			A15_15.Name = "A15";
			var A16_16 = IF((ROC16_16 >=0), 1, 0);
			A16_16.Name = "A16";
			var A17_17 = IF((ROC17_17 >=0), 1, 0);
			A17_17.Name = "A17";
			var A18_18 = IF((ROC18_18 >=0), 1, 0);
			A18_18.Name = "A18";
			var A19_19 = IF((ROC19_19 >=0), 1, 0);
			A19_19.Name = "A19";
			var A20_20 = IF((ROC20_20 >=0), 1, 0);
			A20_20.Name = "A20";
			// Each of the twenty flags is 0 or 1, so the sum runs from 0 to 20. Multiplying by 5
			// maps it onto 0–100 in steps of 5. For example, 13 positive lookbacks give 13 * 5 =
			// 65.
			var Total_21 = (A1_1 + A2_2 + A3_3 + A4_4 + A5_5 + A6_6 + A7_7 + A8_8 + A9_9 + A10_10 + A11_11 + A12_12 + A13_13 + A14_14 + A15_15 + A16_16 + A17_17 + A18_18 + A19_19 + A20_20) * 5 ;
			Total_21.Name = "Total";
			// Display attributes for the plotted line: width 2, black. TotalA below is styled the
			// same way in red.
			Total_21.SetAttrs("Width2,ColorBlack");
			// Simple 5-bar average of Total. For example, totals of 60, 65, 70, 75 and 80 average
			// to 70.
			var TotalA_22 = MA( Total_21, 5);
			TotalA_22.Name = "TotalA";
			TotalA_22.SetAttrs("Width2,ColorRed");
			// +1 on the bar where A1 turns from 0 to 1, -1 on the bar where it turns from 1 to 0,
			// and 0 while it is unchanged. For example, A1 of 0 on the previous bar and 1 now
			// gives 1. The nineteen lines that follow repeat this for A2 to A20.
			var A1Sig_23 = IF(A1_1 == 1 & REF(A1_1,1) == 0, 1, IF(A1_1 == 0 & REF(A1_1,1) == 1, -1, 0));
			A1Sig_23.Name = "A1Sig";
			var A2Sig_24 = IF(A2_2 == 1 & REF(A2_2,1) == 0, 1, IF(A2_2 == 0 & REF(A2_2,1) == 1, -1, 0));
			A2Sig_24.Name = "A2Sig";
			var A3Sig_25 = IF(A3_3 == 1 & REF(A3_3,1) == 0, 1, IF(A3_3 == 0 & REF(A3_3,1) == 1, -1, 0));
			A3Sig_25.Name = "A3Sig";
			var A4Sig_26 = IF(A4_4 == 1 & REF(A4_4,1) == 0, 1, IF(A4_4 == 0 & REF(A4_4,1) == 1, -1, 0));
			A4Sig_26.Name = "A4Sig";
			var A5Sig_27 = IF(A5_5 == 1 & REF(A5_5,1) == 0, 1, IF(A5_5 == 0 & REF(A5_5,1) == 1, -1, 0));
			A5Sig_27.Name = "A5Sig";
			var A6Sig_28 = IF(A6_6 == 1 & REF(A6_6,1) == 0, 1, IF(A6_6 == 0 & REF(A6_6,1) == 1, -1, 0));
			A6Sig_28.Name = "A6Sig";
			var A7Sig_29 = IF(A7_7 == 1 & REF(A7_7,1) == 0, 1, IF(A7_7 == 0 & REF(A7_7,1) == 1, -1, 0));
			A7Sig_29.Name = "A7Sig";
			var A8Sig_30 = IF(A8_8 == 1 & REF(A8_8,1) == 0, 1, IF(A8_8 == 0 & REF(A8_8,1) == 1, -1, 0));
			A8Sig_30.Name = "A8Sig";
			var A9Sig_31 = IF(A9_9 == 1 & REF(A9_9,1) == 0, 1, IF(A9_9 == 0 & REF(A9_9,1) == 1, -1, 0));
			A9Sig_31.Name = "A9Sig";
			var A10Sig_32 = IF(A10_10 == 1 & REF(A10_10,1) == 0, 1, IF(A10_10 == 0 & REF(A10_10,1) == 1, -1, 0));
			A10Sig_32.Name = "A10Sig";
			var A11Sig_33 = IF(A11_11 == 1 & REF(A11_11,1) == 0, 1, IF(A11_11 == 0 & REF(A11_11,1) == 1, -1, 0));
			A11Sig_33.Name = "A11Sig";
			var A12Sig_34 = IF(A12_12 == 1 & REF(A12_12,1) == 0, 1, IF(A12_12 == 0 & REF(A12_12,1) == 1, -1, 0));
			A12Sig_34.Name = "A12Sig";
			var A13Sig_35 = IF(A13_13 == 1 & REF(A13_13,1) == 0, 1, IF(A13_13 == 0 & REF(A13_13,1) == 1, -1, 0));
			A13Sig_35.Name = "A13Sig";
			var A14Sig_36 = IF(A14_14 == 1 & REF(A14_14,1) == 0, 1, IF(A14_14 == 0 & REF(A14_14,1) == 1, -1, 0));
			A14Sig_36.Name = "A14Sig";
			var A15Sig_37 = IF(A15_15 == 1 & REF(A15_15,1) == 0, 1, IF(A15_15 == 0 & REF(A15_15,1) == 1, -1, 0));
			A15Sig_37.Name = "A15Sig";
			var A16Sig_38 = IF(A16_16 == 1 & REF(A16_16,1) == 0, 1, IF(A16_16 == 0 & REF(A16_16,1) == 1, -1, 0));
			A16Sig_38.Name = "A16Sig";
			var A17Sig_39 = IF(A17_17 == 1 & REF(A17_17,1) == 0, 1, IF(A17_17 == 0 & REF(A17_17,1) == 1, -1, 0));
			A17Sig_39.Name = "A17Sig";
			var A18Sig_40 = IF(A18_18 == 1 & REF(A18_18,1) == 0, 1, IF(A18_18 == 0 & REF(A18_18,1) == 1, -1, 0));
			A18Sig_40.Name = "A18Sig";
			var A19Sig_41 = IF(A19_19 == 1 & REF(A19_19,1) == 0, 1, IF(A19_19 == 0 & REF(A19_19,1) == 1, -1, 0));
			A19Sig_41.Name = "A19Sig";
			var A20Sig_42 = IF(A20_20 == 1 & REF(A20_20,1) == 0, 1, IF(A20_20 == 0 & REF(A20_20,1) == 1, -1, 0));
			A20Sig_42.Name = "A20Sig";
			// Each flag is copied shifted back one bar (R1) and two bars (R2). For example, A1
			// values of 0, 1, 1 over the last three bars give R2A1 = 0, R1A1 = 1 and A1 = 1 on the
			// current bar.
			var R1A1_43 = REF(A1_1,1);
			R1A1_43.Name = "R1A1";
			var R2A1_44 = REF(A1_1,2);
			R2A1_44.Name = "R2A1";
			var R1A2_45 = REF(A2_2,1);
			R1A2_45.Name = "R1A2";
			var R2A2_46 = REF(A2_2,2);
			R2A2_46.Name = "R2A2";
			var R1A3_47 = REF(A3_3,1);
			R1A3_47.Name = "R1A3";
			var R2A3_48 = REF(A3_3,2);
			R2A3_48.Name = "R2A3";
			var R1A4_49 = REF(A4_4,1);
			R1A4_49.Name = "R1A4";
			var R2A4_50 = REF(A4_4,2);
			R2A4_50.Name = "R2A4";
			var R1A5_51 = REF(A5_5,1);
			R1A5_51.Name = "R1A5";
			var R2A5_52 = REF(A5_5,2);
			R2A5_52.Name = "R2A5";
			var R1A6_53 = REF(A6_6,1);
			R1A6_53.Name = "R1A6";
			var R2A6_54 = REF(A6_6,2);
			R2A6_54.Name = "R2A6";
			var R1A7_55 = REF(A7_7,1);
			R1A7_55.Name = "R1A7";
			var R2A7_56 = REF(A7_7,2);
			R2A7_56.Name = "R2A7";
			var R1A8_57 = REF(A8_8,1);
			R1A8_57.Name = "R1A8";
			var R2A8_58 = REF(A8_8,2);
			R2A8_58.Name = "R2A8";
			var R1A9_59 = REF(A9_9,1);
			R1A9_59.Name = "R1A9";
			var R2A9_60 = REF(A9_9,2);
			R2A9_60.Name = "R2A9";
			var R1A10_61 = REF(A10_10,1);
			R1A10_61.Name = "R1A10";
			var R2A10_62 = REF(A10_10,2);
			R2A10_62.Name = "R2A10";
			var R1A11_63 = REF(A11_11,1);
			R1A11_63.Name = "R1A11";
			var R2A11_64 = REF(A11_11,2);
			R2A11_64.Name = "R2A11";
			var R1A12_65 = REF(A12_12,1);
			R1A12_65.Name = "R1A12";
			var R2A12_66 = REF(A12_12,2);
			R2A12_66.Name = "R2A12";
			var R1A13_67 = REF(A13_13,1);
			R1A13_67.Name = "R1A13";
			var R2A13_68 = REF(A13_13,2);
			R2A13_68.Name = "R2A13";
			var R1A14_69 = REF(A14_14,1);
			R1A14_69.Name = "R1A14";
			var R2A14_70 = REF(A14_14,2);
			R2A14_70.Name = "R2A14";
			var R1A15_71 = REF(A15_15,1);
			R1A15_71.Name = "R1A15";
			var R2A15_72 = REF(A15_15,2);
			R2A15_72.Name = "R2A15";
			var R1A16_73 = REF(A16_16,1);
			R1A16_73.Name = "R1A16";
			var R2A16_74 = REF(A16_16,2);
			R2A16_74.Name = "R2A16";
			var R1A17_75 = REF(A17_17,1);
			R1A17_75.Name = "R1A17";
			var R2A17_76 = REF(A17_17,2);
			R2A17_76.Name = "R2A17";
			var R1A18_77 = REF(A18_18,1);
			R1A18_77.Name = "R1A18";
			var R2A18_78 = REF(A18_18,2);
			R2A18_78.Name = "R2A18";
			var R1A19_79 = REF(A19_19,1);
			R1A19_79.Name = "R1A19";
			var R2A19_80 = REF(A19_19,2);
			R2A19_80.Name = "R2A19";
			var R1A20_81 = REF(A20_20,1);
			R1A20_81.Name = "R1A20";
			var R2A20_82 = REF(A20_20,2);
			R2A20_82.Name = "R2A20";
			// Package order is fixed: the twenty flags, Total, TotalA, the twenty signals, then
			// the forty lagged flags in R1/R2 pairs per flag, 82 series in all. Anything reading
			// outputs by position depends on this order, so new series are safest appended at the
			// end.
			return new FormulaPackage(new FormulaData[]{A1_1, A2_2, A3_3, A4_4, A5_5, A6_6, A7_7, A8_8, A9_9, A10_10, A11_11, A12_12, A13_13, A14_14, A15_15, A16_16, A17_17, A18_18, A19_19, A20_20, Total_21, TotalA_22, A1Sig_23, A2Sig_24, A3Sig_25, A4Sig_26, A5Sig_27, A6Sig_28, A7Sig_29, A8Sig_30, A9Sig_31, A10Sig_32, A11Sig_33, A12Sig_34, A13Sig_35, A14Sig_36, A15Sig_37, A16Sig_38, A17Sig_39, A18Sig_40, A19Sig_41, A20Sig_42, R1A1_43, R2A1_44, R1A2_45, R2A2_46, R1A3_47, R2A3_48, R1A4_49, R2A4_50, R1A5_51, R2A5_52, R1A6_53, R2A6_54, R1A7_55, R2A7_56, R1A8_57, R2A8_58, R1A9_59, R2A9_60, R1A10_61, R2A10_62, R1A11_63, R2A11_64, R1A12_65, R2A12_66, R1A13_67, R2A13_68, R1A14_69, R2A14_70, R1A15_71, R2A15_72, R1A16_73, R2A16_74, R1A17_75, R2A17_76, R1A18_77, R2A18_78, R1A19_79, R2A19_80, R1A20_81, R2A20_82}, "");
		}
		/// <summary>
		/// Matches the long name given in the DOC tag at the top of the file.
		/// </summary>
		public override string LongName { get { return "Template" ;}}
		public override string Description { get {return "";}}
	}
}
