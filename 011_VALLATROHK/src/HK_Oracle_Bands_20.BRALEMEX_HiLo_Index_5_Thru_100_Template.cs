/*
 * Scores the close against the midpoint of past high/low ranges over twenty lookbacks, from 5 to
 * 100 bars in steps of 5, and returns the results as chart series. Each lookback N yields a score
 * B, a 0/1 flag A, a signal ASig and two lagged copies of A (R1A and R2A). The twenty flags are
 * summed into Total, which is then smoothed into TotalA. All work happens in one call to Run,
 * which builds the series from the data provider and returns them packaged in a fixed order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula with no fields of its own; all its state lives in the inherited DataProvider that
    /// Run sets.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_5_Thru_100_Template : FormulaBase
    {
        public HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_5_Thru_100_Template()
        {
        }

        /// <summary>
        /// Builds every series from scratch on each call, so nothing carries over between runs
        /// except what the base class keeps.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, before any of the series expressions below are built from C, H and L.
            DataProvider = DP;
            // Midpoint of the highest high and lowest low over 5 bars, shifted back 5 bars, is
            // divided into the close; LOG of the ratio plus 1, times 50, centres the score on 50.
            // A close equal to that midpoint gives ratio 1, LOG 0, score 50; any close above it
            // scores above 50 and any close below scores under 50, whatever the log base.
            var B1 = (LOG(C/REF((HHV(H,5) + LLV(L,5))/2,5)) + 1) * 50;
			B1.Name = "B1";
			// Same formula as B1 with both the range window and the shift set to 10; each
			// following B adds 5 to both, up to 100 for B20.
			var B2 = (LOG(C/REF((HHV(H,10) + LLV(L,10))/2,10)) + 1) * 50;
			B2.Name = "B2";
			var B3 = (LOG(C/REF((HHV(H,15) + LLV(L,15))/2,15)) + 1) * 50;
			B3.Name = "B3";
			var B4 = (LOG(C/REF((HHV(H,20) + LLV(L,20))/2,20)) + 1) * 50;
			B4.Name = "B4";
			var B5 = (LOG(C/REF((HHV(H,25) + LLV(L,25))/2,25)) + 1) * 50;
			B5.Name = "B5";
			var B6 = (LOG(C/REF((HHV(H,30) + LLV(L,30))/2,30)) + 1) * 50;
			B6.Name = "B6";
			var B7 = (LOG(C/REF((HHV(H,35) + LLV(L,35))/2,35)) + 1) * 50;
			B7.Name = "B7";
			var B8 = (LOG(C/REF((HHV(H,40) + LLV(L,40))/2,40)) + 1) * 50;
			B8.Name = "B8";
			var B9 = (LOG(C/REF((HHV(H,45) + LLV(L,45))/2,45)) + 1) * 50;
			B9.Name = "B9";
			var B10 = (LOG(C/REF((HHV(H,50) + LLV(L,50))/2,50)) + 1) * 50;
			B10.Name = "B10";
			var B11 = (LOG(C/REF((HHV(H,55) + LLV(L,55))/2,55)) + 1) * 50;
			B11.Name = "B11";
			var B12 = (LOG(C/REF((HHV(H,60) + LLV(L,60))/2,60)) + 1) * 50;
			B12.Name = "B12";
			var B13 = (LOG(C/REF((HHV(H,65) + LLV(L,65))/2,65)) + 1) * 50;
			B13.Name = "B13";
			var B14 = (LOG(C/REF((HHV(H,70) + LLV(L,70))/2,70)) + 1) * 50;
			B14.Name = "B14";
			var B15 = (LOG(C/REF((HHV(H,75) + LLV(L,75))/2,75)) + 1) * 50;
			B15.Name = "B15";
			var B16 = (LOG(C/REF((HHV(H,80) + LLV(L,80))/2,80)) + 1) * 50;
			B16.Name = "B16";
			var B17 = (LOG(C/REF((HHV(H,85) + LLV(L,85))/2,85)) + 1) * 50;
			B17.Name = "B17";
			var B18 = (LOG(C/REF((HHV(H,90) + LLV(L,90))/2,90)) + 1) * 50;
			B18.Name = "B18";
			var B19 = (LOG(C/REF((HHV(H,95) + LLV(L,95))/2,95)) + 1) * 50;
			B19.Name = "B19";
			// Longest lookback: the 100-bar range is itself taken 100 bars back, so this score
			// reaches furthest into history.
			var B20 = (LOG(C/REF((HHV(H,100) + LLV(L,100))/2,100)) + 1) * 50;
			B20.Name = "B20";
			// 1 when the score is at or above 50, which means the close is at or above the shifted
			// midpoint, else 0; A2 to A20 repeat this test on B2 to B20.
			var A1 = IF((B1 >= 50),1,0);
			A1.Name = "A1";
			var A2 = IF((B2 >= 50),1,0);
			A2.Name = "A2";
			var A3 = IF((B3 >= 50),1,0);
			A3.Name = "A3";
			var A4 = IF((B4 >= 50),1,0);
			A4.Name = "A4";
			var A5 = IF((B5 >= 50),1,0);
			A5.Name = "A5";
			var A6 = IF((B6 >= 50),1,0);
			A6.Name = "A6";
			var A7 = IF((B7 >= 50),1,0);
			A7.Name = "A7";
			var A8 = IF((B8 >= 50),1,0);
			A8.Name = "A8";
			var A9 = IF((B9 >= 50),1,0);
			A9.Name = "A9";
			var A10 = IF((B10 >= 50),1,0);
			A10.Name = "A10";
			var A11 = IF((B11 >= 50),1,0);
			A11.Name = "A11";
			var A12 = IF((B12 >= 50),1,0);
			A12.Name = "A12";
			var A13 = IF((B13 >= 50),1,0);
			A13.Name = "A13";
			var A14 = IF((B14 >= 50),1,0);
			A14.Name = "A14";
			var A15 = IF((B15 >= 50),1,0);
			A15.Name = "A15";
			var A16 = IF((B16 >= 50),1,0);
			A16.Name = "A16";
			var A17 = IF((B17 >= 50),1,0);
			A17.Name = "A17";
			var A18 = IF((B18 >= 50),1,0);
			A18.Name = "A18";
			var A19 = IF((B19 >= 50),1,0);
			A19.Name = "A19";
			var A20 = IF((B20 >= 50),1,0);
			A20.Name = "A20";
			// Counts how many of the twenty lookbacks have the close at or above their midpoint,
			// so on every bar it is a whole number from 0 to 20.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			// Display attributes passed as one comma-separated string.
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar moving average of the count, drawn in red against the black Total line.
			var TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Marks changes in A1: +1 on the bar where A1 turns from 0 to 1, -1 where it turns
			// from 1 to 0, and 0 while it stays the same. For example, if A1 reads 0, 1, 1, 0 on
			// four bars, the last three give 1, 0, -1. The same rule is applied to A2 through A20.
			var A1Sig = IF(A1 == 1 & REF(A1,1) == 0,1,IF(A1 == 0 & REF(A1,1) == 1,-1,0));
			A1Sig.Name = "A1Sig";
			var A2Sig = IF(A2 == 1 & REF(A2,1) == 0,1,IF(A2 == 0 & REF(A2,1) == 1,-1,0));
			A2Sig.Name = "A2Sig";
			var A3Sig = IF(A3 == 1 & REF(A3,1) == 0,1,IF(A3 == 0 & REF(A3,1) == 1,-1,0));
			A3Sig.Name = "A3Sig";
			var A4Sig = IF(A4 == 1 & REF(A4,1) == 0,1,IF(A4 == 0 & REF(A4,1) == 1,-1,0));
			A4Sig.Name = "A4Sig";
			var A5Sig = IF(A5 == 1 & REF(A5,1) == 0,1,IF(A5 == 0 & REF(A5,1) == 1,-1,0));
			A5Sig.Name = "A5Sig";
			var A6Sig = IF(A6 == 1 & REF(A6,1) == 0,1,IF(A6 == 0 & REF(A6,1) == 1,-1,0));
			A6Sig.Name = "A6Sig";
			var A7Sig = IF(A7 == 1 & REF(A7,1) == 0,1,IF(A7 == 0 & REF(A7,1) == 1,-1,0));
			A7Sig.Name = "A7Sig";
			var A8Sig = IF(A8 == 1 & REF(A8,1) == 0,1,IF(A8 == 0 & REF(A8,1) == 1,-1,0));
			A8Sig.Name = "A8Sig";
			var A9Sig = IF(A9 == 1 & REF(A9,1) == 0,1,IF(A9 == 0 & REF(A9,1) == 1,-1,0));
			A9Sig.Name = "A9Sig";
			var A10Sig = IF(A10 == 1 & REF(A10,1) == 0,1,IF(A10 == 0 & REF(A10,1) == 1,-1,0));
			A10Sig.Name = "A10Sig";
			var A11Sig = IF(A11 == 1 & REF(A11,1) == 0,1,IF(A11 == 0 & REF(A11,1) == 1,-1,0));
			A11Sig.Name = "A11Sig";
			var A12Sig = IF(A12 == 1 & REF(A12,1) == 0,1,IF(A12 == 0 & REF(A12,1) == 1,-1,0));
			A12Sig.Name = "A12Sig";
			var A13Sig = IF(A13 == 1 & REF(A13,1) == 0,1,IF(A13 == 0 & REF(A13,1) == 1,-1,0));
			A13Sig.Name = "A13Sig";
			var A14Sig = IF(A14 == 1 & REF(A14,1) == 0,1,IF(A14 == 0 & REF(A14,1) == 1,-1,0));
			A14Sig.Name = "A14Sig";
			var A15Sig = IF(A15 == 1 & REF(A15,1) == 0,1,IF(A15 == 0 & REF(A15,1) == 1,-1,0));
			A15Sig.Name = "A15Sig";
			var A16Sig = IF(A16 == 1 & REF(A16,1) == 0,1,IF(A16 == 0 & REF(A16,1) == 1,-1,0));
			A16Sig.Name = "A16Sig";
			var A17Sig = IF(A17 == 1 & REF(A17,1) == 0,1,IF(A17 == 0 & REF(A17,1) == 1,-1,0));
			A17Sig.Name = "A17Sig";
			var A18Sig = IF(A18 == 1 & REF(A18,1) == 0,1,IF(A18 == 0 & REF(A18,1) == 1,-1,0));
			A18Sig.Name = "A18Sig";
			var A19Sig = IF(A19 == 1 & REF(A19,1) == 0,1,IF(A19 == 0 & REF(A19,1) == 1,-1,0));
			A19Sig.Name = "A19Sig";
			var A20Sig = IF(A20 == 1 & REF(A20,1) == 0,1,IF(A20 == 0 & REF(A20,1) == 1,-1,0));
			A20Sig.Name = "A20Sig";
			// A1 one bar back and two bars back; each flag gets the same pair, so values from the
			// last three bars sit side by side in the output.
			var R1A1 = REF(A1,1);
			R1A1.Name = "R1A1";
			var R2A1 = REF(A1,2);
			R2A1.Name = "R2A1";
			var R1A2 = REF(A2,1);
			R1A2.Name = "R1A2";
			var R2A2 = REF(A2,2);
			R2A2.Name = "R2A2";
			var R1A3 = REF(A3,1);
			R1A3.Name = "R1A3";
			var R2A3 = REF(A3,2);
			R2A3.Name = "R2A3";
			var R1A4 = REF(A4,1);
			R1A4.Name = "R1A4";
			var R2A4 = REF(A4,2);
			R2A4.Name = "R2A4";
			var R1A5 = REF(A5,1);
			R1A5.Name = "R1A5";
			var R2A5 = REF(A5,2);
			R2A5.Name = "R2A5";
			var R1A6 = REF(A6,1);
			R1A6.Name = "R1A6";
			var R2A6 = REF(A6,2);
			R2A6.Name = "R2A6";
			var R1A7 = REF(A7,1);
			R1A7.Name = "R1A7";
			var R2A7 = REF(A7,2);
			R2A7.Name = "R2A7";
			var R1A8 = REF(A8,1);
			R1A8.Name = "R1A8";
			var R2A8 = REF(A8,2);
			R2A8.Name = "R2A8";
			var R1A9 = REF(A9,1);
			R1A9.Name = "R1A9";
			var R2A9 = REF(A9,2);
			R2A9.Name = "R2A9";
			var R1A10 = REF(A10,1);
			R1A10.Name = "R1A10";
			var R2A10 = REF(A10,2);
			R2A10.Name = "R2A10";
			var R1A11 = REF(A11,1);
			R1A11.Name = "R1A11";
			var R2A11 = REF(A11,2);
			R2A11.Name = "R2A11";
			var R1A12 = REF(A12,1);
			R1A12.Name = "R1A12";
			var R2A12 = REF(A12,2);
			R2A12.Name = "R2A12";
			var R1A13 = REF(A13,1);
			R1A13.Name = "R1A13";
			var R2A13 = REF(A13,2);
			R2A13.Name = "R2A13";
			var R1A14 = REF(A14,1);
			R1A14.Name = "R1A14";
			var R2A14 = REF(A14,2);
			R2A14.Name = "R2A14";
			var R1A15 = REF(A15,1);
			R1A15.Name = "R1A15";
			var R2A15 = REF(A15,2);
			R2A15.Name = "R2A15";
			var R1A16 = REF(A16,1);
			R1A16.Name = "R1A16";
			var R2A16 = REF(A16,2);
			R2A16.Name = "R2A16";
			var R1A17 = REF(A17,1);
			R1A17.Name = "R1A17";
			var R2A17 = REF(A17,2);
			R2A17.Name = "R2A17";
			var R1A18 = REF(A18,1);
			R1A18.Name = "R1A18";
			var R2A18 = REF(A18,2);
			R2A18.Name = "R2A18";
			var R1A19 = REF(A19,1);
			R1A19.Name = "R1A19";
			var R2A19 = REF(A19,2);
			R2A19.Name = "R2A19";
			var R1A20 = REF(A20,1);
			R1A20.Name = "R1A20";
			var R2A20 = REF(A20,2);
			R2A20.Name = "R2A20";

            // Output order is B17, then the twenty flags, Total, TotalA, the twenty signals and
            // the forty lagged flags. B17 is the only score returned; the other scores reach the
            // output only through the flags built from them.
            return new FormulaPackage(new FormulaData[]
            {
				B17,	//  B17

				A1 ,	//  A1
				A2 ,	//  A2
				A3 ,	//  A3
				A4 ,	//  A4
				A5 ,	//  A5
				A6 ,	//  A6
				A7 ,	//  A7
				A8 ,	//  A8
				A9 ,	//  A9
				A10 ,	//  A10
				A11 ,	//  A11
				A12 ,	//  A12
				A13 ,	//  A13
				A14 ,	//  A14
				A15 ,	//  A15
				A16 ,	//  A16
				A17 ,	//  A17
				A18 ,	//  A18
				A19 ,	//  A19
				A20 ,	//  A20
				Total ,	//  Total
				TotalA ,	//  TotalA
				A1Sig ,	//  A1Sig
				A2Sig ,	//  A2Sig
				A3Sig ,	//  A3Sig
				A4Sig ,	//  A4Sig
				A5Sig ,	//  A5Sig
				A6Sig ,	//  A6Sig
				A7Sig ,	//  A7Sig
				A8Sig ,	//  A8Sig
				A9Sig ,	//  A9Sig
				A10Sig ,	//  A10Sig
				A11Sig ,	//  A11Sig
				A12Sig ,	//  A12Sig
				A13Sig ,	//  A13Sig
				A14Sig ,	//  A14Sig
				A15Sig ,	//  A15Sig
				A16Sig ,	//  A16Sig
				A17Sig ,	//  A17Sig
				A18Sig ,	//  A18Sig
				A19Sig ,	//  A19Sig
				A20Sig ,	//  A20Sig
				R1A1 ,	//  R1A1
				R2A1 ,	//  R2A1
				R1A2 ,	//  R1A2
				R2A2 ,	//  R2A2
				R1A3 ,	//  R1A3
				R2A3 ,	//  R2A3
				R1A4 ,	//  R1A4
				R2A4 ,	//  R2A4
				R1A5 ,	//  R1A5
				R2A5 ,	//  R2A5
				R1A6 ,	//  R1A6
				R2A6 ,	//  R2A6
				R1A7 ,	//  R1A7
				R2A7 ,	//  R2A7
				R1A8 ,	//  R1A8
				R2A8 ,	//  R2A8
				R1A9 ,	//  R1A9
				R2A9 ,	//  R2A9
				R1A10 ,	//  R1A10
				R2A10 ,	//  R2A10
				R1A11 ,	//  R1A11
				R2A11 ,	//  R2A11
				R1A12 ,	//  R1A12
				R2A12 ,	//  R2A12
				R1A13 ,	//  R1A13
				R2A13 ,	//  R2A13
				R1A14 ,	//  R1A14
				R2A14 ,	//  R2A14
				R1A15 ,	//  R1A15
				R2A15 ,	//  R2A15
				R1A16 ,	//  R1A16
				R2A16 ,	//  R2A16
				R1A17 ,	//  R1A17
				R2A17 ,	//  R2A17
				R1A18 ,	//  R1A18
				R2A18 ,	//  R2A18
				R1A19 ,	//  R1A19
				R2A19 ,	//  R2A19
				R1A20 ,	//  R1A20
				R2A20 ,	//  R2A20
			}, "");
        }

        /// <summary>
        /// Name and description shown for the formula; the description is empty.
        /// </summary>
        public override string LongName => "Template";
        public override string Description => "";
    }
}
