/*
 * Scores price trend direction over twenty lookback lengths, from 3 to 60 bars in steps of 3. For
 * each length it divides the net change in the close by the sum of the absolute one-bar changes
 * over the same window, rounds the result to two decimals, and turns its sign into a 0/1 flag. The
 * flags are counted into a score from 0 to 100, and the score gets a 5-bar average. Each flag also
 * yields a flip signal and copies lagged by one and two bars. All of this happens in a single Run
 * call, which builds series expressions and returns them as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Registers the formula under the HK category. The class overrides only the host's naming
	/// properties and Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_3_Thru_60_Template : FormulaBase
	{

		public HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_3_Thru_60_Template()
		{
		}

		/// <summary>
		/// Display name shown by the host. It is the fixed text Template, not the class name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
			}
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		 /// <summary>
		 /// Each statement combines whole series with operators and library functions, so each line
		 /// defines a value for every bar at once instead of looping over bars. The net change,
		 /// summed change and ratio series are only intermediates and do not appear in the returned
		 /// package.
		 /// </summary>
		 public override FormulaPackage Run(IDataProvider DP)
		 {
			// Set before anything else so that the price series read below come from the provider
			// passed to this call.
			DataProvider = DP;
			// Net change over 3 bars. The summed absolute one-bar changes over the same 3 bars
			// cover exactly the moves that make up this difference, so the ratio stays between -1
			// and 1 and has the same sign as the net change. Example: closes 10, 11, 10.5, 12 give
			// a net change of 2 and summed moves of 1 + 0.5 + 1.5 = 3, so the ratio is 0.6667,
			// which rounds to 0.67.
			FormulaData Netchg_1 = CLOSE - REF(CLOSE,3);
			// Names are the labels the host shows for each series. They are set here on
			// intermediate series too, even though those series are not returned.
			Netchg_1.Name = "Netchg1";
			FormulaData SumChg_1 = SUM((ABS(CLOSE-REF(CLOSE,1))),3);
			SumChg_1.Name = "SumChg1";
			FormulaData KER_1 = ROUND((Netchg_1/SumChg_1),2);
			KER_1.Name = "KER1";
			// Same pattern with a 6-bar window. Each later block adds 3 bars, up to 60, and always
			// pairs a REF lag of n with a SUM over n so that the numerator and denominator span
			// the same moves.
			FormulaData Netchg_2 = CLOSE - REF(CLOSE,6);
			Netchg_2.Name = "Netchg2";
			FormulaData SumChg_2 = SUM((ABS(CLOSE-REF(CLOSE,1))),6);
			SumChg_2.Name = "SumChg2";
			FormulaData KER_2 = ROUND((Netchg_2/SumChg_2),2);
			KER_2.Name = "KER2";
			FormulaData Netchg_3 = CLOSE - REF(CLOSE,9);
			Netchg_3.Name = "Netchg3";
			FormulaData SumChg_3 = SUM((ABS(CLOSE-REF(CLOSE,1))),9);
			SumChg_3.Name = "SumChg3";
			// Held in KER_32 but named KER3. It is the third ratio and feeds A_3.
			FormulaData KER_32 = ROUND((Netchg_3/SumChg_3),2);
			KER_32.Name = "KER3";
			FormulaData Netchg_4 = CLOSE - REF(CLOSE,12);
			Netchg_4.Name = "Netchg4";
			FormulaData SumChg_4 = SUM((ABS(CLOSE-REF(CLOSE,1))),12);
			SumChg_4.Name = "SumChg4";
			FormulaData KER_4 = ROUND((Netchg_4/SumChg_4),2);
			KER_4.Name = "KER4";
			FormulaData Netchg_5 = CLOSE - REF(CLOSE,15);
			Netchg_5.Name = "Netchg5";
			FormulaData SumChg_5 = SUM((ABS(CLOSE-REF(CLOSE,1))),15);
			SumChg_5.Name = "SumChg5";
			FormulaData KER_5 = ROUND((Netchg_5/SumChg_5),2);
			KER_5.Name = "KER5";
			FormulaData Netchg_6 = CLOSE - REF(CLOSE,18);
			Netchg_6.Name = "Netchg6";
			FormulaData SumChg_6 = SUM((ABS(CLOSE-REF(CLOSE,1))),18);
			SumChg_6.Name = "SumChg6";
			FormulaData KER_6 = ROUND((Netchg_6/SumChg_6),2);
			KER_6.Name = "KER6";
			FormulaData Netchg_7 = CLOSE - REF(CLOSE,21);
			Netchg_7.Name = "Netchg7";
			FormulaData SumChg_7 = SUM((ABS(CLOSE-REF(CLOSE,1))),21);
			SumChg_7.Name = "SumChg7";
			FormulaData KER_7 = ROUND((Netchg_7/SumChg_7),2);
			KER_7.Name = "KER7";
			FormulaData Netchg_8 = CLOSE - REF(CLOSE,24);
			Netchg_8.Name = "Netchg8";
			FormulaData SumChg_8 = SUM((ABS(CLOSE-REF(CLOSE,1))),24);
			SumChg_8.Name = "SumChg8";
			FormulaData KER_8 = ROUND((Netchg_8/SumChg_8),2);
			KER_8.Name = "KER8";
			FormulaData Netchg_9 = CLOSE - REF(CLOSE,27);
			Netchg_9.Name = "Netchg9";
			FormulaData SumChg_9 = SUM((ABS(CLOSE-REF(CLOSE,1))),27);
			SumChg_9.Name = "SumChg9";
			FormulaData KER_9 = ROUND((Netchg_9/SumChg_9),2);
			KER_9.Name = "KER9";
			FormulaData Netchg_10 = CLOSE - REF(CLOSE,30);
			Netchg_10.Name = "Netchg10";
			FormulaData SumChg_10 = SUM((ABS(CLOSE-REF(CLOSE,1))),30);
			SumChg_10.Name = "SumChg10";
			FormulaData KER_10 = ROUND((Netchg_10/SumChg_10),2);
			KER_10.Name = "KER10";
			FormulaData Netchg_11 = CLOSE - REF(CLOSE,33);
			Netchg_11.Name = "Netchg11";
			FormulaData SumChg_11 = SUM((ABS(CLOSE-REF(CLOSE,1))),33);
			SumChg_11.Name = "SumChg11";
			FormulaData KER_11 = ROUND((Netchg_11/SumChg_11),2);
			KER_11.Name = "KER11";
			FormulaData Netchg_12 = CLOSE - REF(CLOSE,36);
			Netchg_12.Name = "Netchg12";
			FormulaData SumChg_12 = SUM((ABS(CLOSE-REF(CLOSE,1))),36);
			SumChg_12.Name = "SumChg12";
			FormulaData KER_12 = ROUND((Netchg_12/SumChg_12),2);
			KER_12.Name = "KER12";
			FormulaData Netchg_13 = CLOSE - REF(CLOSE,39);
			Netchg_13.Name = "Netchg13";
			FormulaData SumChg_13 = SUM((ABS(CLOSE-REF(CLOSE,1))),39);
			SumChg_13.Name = "SumChg13";
			// Held in KER_132 but named KER13. It is the thirteenth ratio and feeds A_13.
			FormulaData KER_132 = ROUND((Netchg_13/SumChg_13),2);
			KER_132.Name = "KER13";
			FormulaData Netchg_14 = CLOSE - REF(CLOSE,42);
			Netchg_14.Name = "Netchg14";
			FormulaData SumChg_14 = SUM((ABS(CLOSE-REF(CLOSE,1))),42);
			SumChg_14.Name = "SumChg14";
			FormulaData KER_14 = ROUND((Netchg_14/SumChg_14),2);
			KER_14.Name = "KER14";
			FormulaData Netchg_15 = CLOSE - REF(CLOSE,45);
			Netchg_15.Name = "Netchg15";
			FormulaData SumChg_15 = SUM((ABS(CLOSE-REF(CLOSE,1))),45);
			SumChg_15.Name = "SumChg15";
			FormulaData KER_15 = ROUND((Netchg_15/SumChg_15),2);
			KER_15.Name = "KER15";
			FormulaData Netchg_16 = CLOSE - REF(CLOSE,48);
			Netchg_16.Name = "Netchg16";
			FormulaData SumChg_16 = SUM((ABS(CLOSE-REF(CLOSE,1))),48);
			SumChg_16.Name = "SumChg16";
			FormulaData KER_16 = ROUND((Netchg_16/SumChg_16),2);
			KER_16.Name = "KER16";
			FormulaData Netchg_17 = CLOSE - REF(CLOSE,51);
			Netchg_17.Name = "Netchg17";
			FormulaData SumChg_17 = SUM((ABS(CLOSE-REF(CLOSE,1))),51);
			SumChg_17.Name = "SumChg17";
			FormulaData KER_17 = ROUND((Netchg_17/SumChg_17),2);
			KER_17.Name = "KER17";
			FormulaData Netchg_18 = CLOSE - REF(CLOSE,54);
			Netchg_18.Name = "Netchg18";
			FormulaData SumChg_18 = SUM((ABS(CLOSE-REF(CLOSE,1))),54);
			SumChg_18.Name = "SumChg18";
			FormulaData KER_18 = ROUND((Netchg_18/SumChg_18),2);
			KER_18.Name = "KER18";
			FormulaData Netchg_19 = CLOSE - REF(CLOSE,57);
			Netchg_19.Name = "Netchg19";
			FormulaData SumChg_19 = SUM((ABS(CLOSE-REF(CLOSE,1))),57);
			SumChg_19.Name = "SumChg19";
			FormulaData KER_19 = ROUND((Netchg_19/SumChg_19),2);
			KER_19.Name = "KER19";
			// This window reaches 60 closes back, so this ratio needs the most history before its
			// window is full.
			FormulaData Netchg_20 = CLOSE - REF(CLOSE,60);
			Netchg_20.Name = "Netchg20";
			FormulaData SumChg_20 = SUM((ABS(CLOSE-REF(CLOSE,1))),60);
			SumChg_20.Name = "SumChg20";
			FormulaData KER_20 = ROUND((Netchg_20/SumChg_20),2);
			KER_20.Name = "KER20";

			// The flag is 1 when the rounded ratio is zero or positive, and 0 otherwise. Rounding
			// comes before this test, so a small negative ratio such as -0.004 rounds to zero and
			// counts as 1. A window whose close ends where it began, with moves in between, also
			// gives zero and counts as 1.
			FormulaData A_1 = IF((KER_1>=0),1,0);
			A_1.Name = "A1";
			FormulaData A_2 = IF((KER_2>=0),1,0);
			A_2.Name = "A2";
			FormulaData A_3 = IF((KER_32>=0),1,0);
			A_3.Name = "A3";
			FormulaData A_4 = IF((KER_4>=0),1,0);
			A_4.Name = "A4";
			FormulaData A_5 = IF((KER_5>=0),1,0);
			A_5.Name = "A5";
			FormulaData A_6 = IF((KER_6>=0),1,0);
			A_6.Name = "A6";
			FormulaData A_7 = IF((KER_7>=0),1,0);
			A_7.Name = "A7";
			FormulaData A_8 = IF((KER_8>=0),1,0);
			A_8.Name = "A8";
			FormulaData A_9 = IF((KER_9>=0),1,0);
			A_9.Name = "A9";
			FormulaData A_10 = IF((KER_10>=0),1,0);
			A_10.Name = "A10";
			FormulaData A_11 = IF((KER_11>=0),1,0);
			A_11.Name = "A11";
			FormulaData A_12 = IF((KER_12>=0),1,0);
			A_12.Name = "A12";
			FormulaData A_13 = IF((KER_132>=0),1,0);
			A_13.Name = "A13";
			FormulaData A_14 = IF((KER_14>=0),1,0);
			A_14.Name = "A14";
			FormulaData A_15 = IF((KER_15>=0),1,0);
			A_15.Name = "A15";
			FormulaData A_16 = IF((KER_16>=0),1,0);
			A_16.Name = "A16";
			FormulaData A_17 = IF((KER_17>=0),1,0);
			A_17.Name = "A17";
			FormulaData A_18 = IF((KER_18>=0),1,0);
			A_18.Name = "A18";
			FormulaData A_19 = IF((KER_19>=0),1,0);
			A_19.Name = "A19";
			FormulaData A_20 = IF((KER_20>=0),1,0);
			A_20.Name = "A20";
			// Counts the flags that are set (0 to 20) and multiplies by 5, so the score runs from
			// 0 to 100 in steps of 5. For example, 13 flags set gives 65.
			FormulaData Total = (A_1+A_2+A_3+A_4+A_5+A_6+A_7+A_8+A_9+A_10+A_11+A_12+A_13+A_14+A_15+A_16+A_17+A_18+A_19+A_20)*5;
			Total.Name = "Total";
			// Attribute string that draws the score as a width-2 black line.
			Total.SetAttrs("Width2,ColorBlack");
			// Moving average of the score over 5 bars, drawn as a width-2 red line beside the
			// black score line. It smooths out bars where a single flag flips back and forth.
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Flip signal: +1 on the bar where the flag turns from 0 to 1, -1 on the bar where it
			// turns from 1 to 0, and 0 while it stays the same. Example: flags 0, 1, 1, 0 give
			// signals 1, 0, -1 on the last three bars. The next nineteen signals repeat this for
			// their own flags.
			FormulaData A_1Sig = IF(A_1==1 & REF(A_1,1)==0 ,1,(IF(A_1==0 & REF(A_1,1)==1 ,-1,0)));
			A_1Sig.Name = "A1Sig";
			FormulaData A_2Sig = IF(A_2==1 & REF(A_2,1)==0 ,1,(IF(A_2==0 & REF(A_2,1)==1 ,-1,0)));
			A_2Sig.Name = "A2Sig";
			FormulaData A_3Sig = IF(A_3==1 & REF(A_3,1)==0 ,1,(IF(A_3==0 & REF(A_3,1)==1 ,-1,0)));
			A_3Sig.Name = "A3Sig";
			FormulaData A_4Sig = IF(A_4==1 & REF(A_4,1)==0 ,1,(IF(A_4==0 & REF(A_4,1)==1 ,-1,0)));
			A_4Sig.Name = "A4Sig";
			FormulaData A_5Sig = IF(A_5==1 & REF(A_5,1)==0 ,1,(IF(A_5==0 & REF(A_5,1)==1 ,-1,0)));
			A_5Sig.Name = "A5Sig";
			FormulaData A_6Sig = IF(A_6==1 & REF(A_6,1)==0 ,1,(IF(A_6==0 & REF(A_6,1)==1 ,-1,0)));
			A_6Sig.Name = "A6Sig";
			FormulaData A_7Sig = IF(A_7==1 & REF(A_7,1)==0 ,1,(IF(A_7==0 & REF(A_7,1)==1 ,-1,0)));
			A_7Sig.Name = "A7Sig";
			FormulaData A_8Sig = IF(A_8==1 & REF(A_8,1)==0 ,1,(IF(A_8==0 & REF(A_8,1)==1 ,-1,0)));
			A_8Sig.Name = "A8Sig";
			FormulaData A_9Sig = IF(A_9==1 & REF(A_9,1)==0 ,1,(IF(A_9==0 & REF(A_9,1)==1 ,-1,0)));
			A_9Sig.Name = "A9Sig";
			FormulaData A_10Sig = IF(A_10==1 & REF(A_10,1)==0 ,1,(IF(A_10==0 & REF(A_10,1)==1 ,-1,0)));
			A_10Sig.Name = "A10Sig";
			FormulaData A_11Sig = IF(A_11==1 & REF(A_11,1)==0 ,1,(IF(A_11==0 & REF(A_11,1)==1 ,-1,0)));
			A_11Sig.Name = "A11Sig";
			FormulaData A_12Sig = IF(A_12==1 & REF(A_12,1)==0 ,1,(IF(A_12==0 & REF(A_12,1)==1 ,-1,0)));
			A_12Sig.Name = "A12Sig";
			FormulaData A_13Sig = IF(A_13==1 & REF(A_13,1)==0 ,1,(IF(A_13==0 & REF(A_13,1)==1 ,-1,0)));
			A_13Sig.Name = "A13Sig";
			FormulaData A_14Sig = IF(A_14==1 & REF(A_14,1)==0 ,1,(IF(A_14==0 & REF(A_14,1)==1 ,-1,0)));
			A_14Sig.Name = "A14Sig";
			FormulaData A_15Sig = IF(A_15==1 & REF(A_15,1)==0 ,1,(IF(A_15==0 & REF(A_15,1)==1 ,-1,0)));
			A_15Sig.Name = "A15Sig";
			FormulaData A_16Sig = IF(A_16==1 & REF(A_16,1)==0 ,1,(IF(A_16==0 & REF(A_16,1)==1 ,-1,0)));
			A_16Sig.Name = "A16Sig";
			FormulaData A_17Sig = IF(A_17==1 & REF(A_17,1)==0 ,1,(IF(A_17==0 & REF(A_17,1)==1 ,-1,0)));
			A_17Sig.Name = "A17Sig";
			FormulaData A_18Sig = IF(A_18==1 & REF(A_18,1)==0 ,1,(IF(A_18==0 & REF(A_18,1)==1 ,-1,0)));
			A_18Sig.Name = "A18Sig";
			FormulaData A_19Sig = IF(A_19==1 & REF(A_19,1)==0 ,1,(IF(A_19==0 & REF(A_19,1)==1 ,-1,0)));
			A_19Sig.Name = "A19Sig";
			FormulaData A_20Sig = IF(A_20==1 & REF(A_20,1)==0 ,1,(IF(A_20==0 & REF(A_20,1)==1 ,-1,0)));
			A_20Sig.Name = "A20Sig";
			// Copies of each flag shifted back one bar and two bars. They are exposed as separate
			// outputs so that a flag's current, previous and second-previous values sit side by
			// side on the same bar.
			FormulaData R1A_1 = REF(A_1,1);
			R1A_1.Name = "R1A1";
			FormulaData R2A_1 = REF(A_1,2);
			R2A_1.Name = "R2A1";
			FormulaData R1A_2 = REF(A_2,1);
			R1A_2.Name = "R1A2";
			FormulaData R2A_2 = REF(A_2,2);
			R2A_2.Name = "R2A2";
			FormulaData R1A_3 = REF(A_3,1);
			R1A_3.Name = "R1A3";
			FormulaData R2A_3 = REF(A_3,2);
			R2A_3.Name = "R2A3";
			FormulaData R1A_4 = REF(A_4,1);
			R1A_4.Name = "R1A4";
			FormulaData R2A_4 = REF(A_4,2);
			R2A_4.Name = "R2A4";
			FormulaData R1A_5 = REF(A_5,1);
			R1A_5.Name = "R1A5";
			FormulaData R2A_5 = REF(A_5,2);
			R2A_5.Name = "R2A5";
			FormulaData R1A_6 = REF(A_6,1);
			R1A_6.Name = "R1A6";
			FormulaData R2A_6 = REF(A_6,2);
			R2A_6.Name = "R2A6";
			FormulaData R1A_7 = REF(A_7,1);
			R1A_7.Name = "R1A7";
			FormulaData R2A_7 = REF(A_7,2);
			R2A_7.Name = "R2A7";
			FormulaData R1A_8 = REF(A_8,1);
			R1A_8.Name = "R1A8";
			FormulaData R2A_8 = REF(A_8,2);
			R2A_8.Name = "R2A8";
			FormulaData R1A_9 = REF(A_9,1);
			R1A_9.Name = "R1A9";
			FormulaData R2A_9 = REF(A_9,2);
			R2A_9.Name = "R2A9";
			FormulaData R1A_10 = REF(A_10,1);
			R1A_10.Name = "R1A10";
			FormulaData R2A_10 = REF(A_10,2);
			R2A_10.Name = "R2A10";
			FormulaData R1A_11 = REF(A_11,1);
			R1A_11.Name = "R1A11";
			FormulaData R2A_11 = REF(A_11,2);
			R2A_11.Name = "R2A11";
			FormulaData R1A_12 = REF(A_12,1);
			R1A_12.Name = "R1A12";
			FormulaData R2A_12 = REF(A_12,2);
			R2A_12.Name = "R2A12";
			FormulaData R1A_13 = REF(A_13,1);
			R1A_13.Name = "R1A13";
			FormulaData R2A_13 = REF(A_13,2);
			R2A_13.Name = "R2A13";
			FormulaData R1A_14 = REF(A_14,1);
			R1A_14.Name = "R1A14";
			FormulaData R2A_14 = REF(A_14,2);
			R2A_14.Name = "R2A14";
			FormulaData R1A_15 = REF(A_15,1);
			R1A_15.Name = "R1A15";
			FormulaData R2A_15 = REF(A_15,2);
			R2A_15.Name = "R2A15";
			FormulaData R1A_16 = REF(A_16,1);
			R1A_16.Name = "R1A16";
			FormulaData R2A_16 = REF(A_16,2);
			R2A_16.Name = "R2A16";
			FormulaData R1A_17 = REF(A_17,1);
			R1A_17.Name = "R1A17";
			FormulaData R2A_17 = REF(A_17,2);
			R2A_17.Name = "R2A17";
			FormulaData R1A_18 = REF(A_18,1);
			R1A_18.Name = "R1A18";
			FormulaData R2A_18 = REF(A_18,2);
			R2A_18.Name = "R2A18";
			FormulaData R1A_19 = REF(A_19,1);
			R1A_19.Name = "R1A19";
			FormulaData R2A_19 = REF(A_19,2);
			R2A_19.Name = "R2A19";
			FormulaData R1A_20 = REF(A_20,1);
			R1A_20.Name = "R1A20";
			FormulaData R2A_20 = REF(A_20,2);
			R2A_20.Name = "R2A20";
			// The package holds 82 series in this order: the 20 flags, the score and its average,
			// the 20 flip signals, then the one-bar and two-bar lags of each flag in pairs. Only
			// Total and TotalA have drawing attributes set here.
			return new FormulaPackage(new FormulaData[]{
			A_1,
			A_2,
			A_3,
			A_4,
			A_5,
			A_6,
			A_7,
			A_8,
			A_9,
			A_10,
			A_11,
			A_12,
			A_13,
			A_14,
			A_15,
			A_16,
			A_17,
			A_18,
			A_19,
			A_20,
			Total,
			TotalA,
			A_1Sig,
			A_2Sig,
			A_3Sig,
			A_4Sig,
			A_5Sig,
			A_6Sig,
			A_7Sig,
			A_8Sig,
			A_9Sig,
			A_10Sig,
			A_11Sig,
			A_12Sig,
			A_13Sig,
			A_14Sig,
			A_15Sig,
			A_16Sig,
			A_17Sig,
			A_18Sig,
			A_19Sig,
			A_20Sig,
			R1A_1,
			R2A_1,
			R1A_2,
			R2A_2,
			R1A_3,
			R2A_3,
			R1A_4,
			R2A_4,
			R1A_5,
			R2A_5,
			R1A_6,
			R2A_6,
			R1A_7,
			R2A_7,
			R1A_8,
			R2A_8,
			R1A_9,
			R2A_9,
			R1A_10,
			R2A_10,
			R1A_11,
			R2A_11,
			R1A_12,
			R2A_12,
			R1A_13,
			R2A_13,
			R1A_14,
			R2A_14,
			R1A_15,
			R2A_15,
			R1A_16,
			R2A_16,
			R1A_17,
			R2A_17,
			R1A_18,
			R2A_18,
			R1A_19,
			R2A_19,
			R1A_20,
			R2A_20,
			},"");
		}
	}
}
