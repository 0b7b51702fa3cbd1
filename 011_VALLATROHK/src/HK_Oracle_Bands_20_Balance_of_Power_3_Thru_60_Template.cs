/*
 * Computes a balance-of-power value for each bar from its open, high, low and close. It then
 * smooths that value with twenty EMAs, of lengths 3 to 60 in steps of 3, and turns each EMA into a
 * 0/1 flag that is set when the average is at or above zero. The flags are summed into a score
 * with a 5-bar moving average. Each flag also gets a crossing signal and copies of itself lagged
 * one and two bars. Run sets DataProvider before building any series and hands all of them back
 * together in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{ 
    /// <summary>
    /// Files the formula under the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]

    public class HK_Oracle_Bands_20_Balance_of_Power_3_Thru_60_Template : FormulaBase
    {
        public HK_Oracle_Bands_20_Balance_of_Power_3_Thru_60_Template()
        {
        }

        /// <summary>
        /// Builds every series in a fixed order, because each later one is defined from earlier
        /// ones: ratios, BOP, flags, score, signals, lags.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any price series is touched.
            DataProvider = DP;

        /* Oracle_Bands v1

         This is a Balance of Power with the addition of the EMA for the BOP as a buy signal.

        */
         
        // Formula: Oracle_Bands

        FormulaData THL = IF(this.H - this.L == 0, .00001, this.H - this.L); THL.Name="THL";
        // Each ratio divides by THL, the bar's range, in which a zero range is replaced by 0.00001
        // so flat bars don't divide by zero. Example: O=10, H=12, L=9, C=11 gives range 3,
        // BuRBoO=2/3, BeRBoO=1/3, BuRBoC=2/3 and BeRBoC=1/3.
        FormulaData BuRBoO = (this.H - this.O) / THL; BuRBoO.Name="BuRBoO";
        FormulaData BeRBoO = (this.O - this.L) / THL; BeRBoO.Name="BeRBoO";
        FormulaData BuRBoC = (this.C - this.L) / THL; BuRBoC.Name ="BuRBoC";
        FormulaData BeRBoC = (this.H - this.C) / THL; BeRBoC.Name="BeRBoC";
        // At most one of the two open-to-close ratios is nonzero per bar: a close above the open
        // feeds the bullish one, a lower close feeds the bearish one, and an equal close gives
        // zero to both. In the example, BuRBoOC=1/3 and BeRBoOC=0.
        FormulaData BuRBoOC = IF(this.C > this.O, (C - this.O) / THL, 0); BuRBoOC.Name="BuRBoOC";
        FormulaData BeRBoOC = IF(this.C > this.O, 0, (this.O - this.C) / THL); BeRBoOC.Name="BeRBoOC";
        // Mean of the three bullish ratios minus mean of the three bearish ones. The terms cancel
        // to (C-O)/range, so BOP runs from -1 to 1. Example: (2/3+2/3+1/3)/3 - (1/3+1/3+0)/3 = 5/9
        // - 2/9 = 1/3, matching (11-10)/3.
        FormulaData BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3)- ((BeRBoO + BeRBoC + BeRBoOC) / 3); BOP.Name="BOP";

        // A flag is 1 when the EMA of BOP over its length is zero or above, else 0, so an average
        // of exactly zero counts as set. Lengths grow by 3 from A1 to A20, making A1 the quickest
        // to flip and A20 the slowest.
        FormulaData A1 = IF(EMA(BOP, 3) >= 0, 1, 0); A1.Name="A1";  
        FormulaData A2 = IF(EMA(BOP, 6) >= 0, 1, 0); A2.Name="A2";        
        FormulaData A3 = IF(EMA(BOP, 9) >= 0, 1, 0); A3.Name="A3";        
        FormulaData A4 = IF(EMA(BOP, 12) >= 0, 1, 0); A4.Name="A4";       
        FormulaData A5 = IF(EMA(BOP, 15) >= 0, 1, 0); A5.Name="A5";        
        FormulaData A6 = IF(EMA(BOP, 18) >= 0, 1, 0); A6.Name="A6";   
        FormulaData A7 = IF(EMA(BOP, 21) >= 0, 1, 0); A7.Name="A7";        
        FormulaData A8 = IF(EMA(BOP, 24) >= 0, 1, 0); A8.Name="A8";       
        FormulaData A9 = IF(EMA(BOP, 27) >= 0, 1, 0); A9.Name="A9";       
        FormulaData A10 = IF(EMA(BOP, 30) >= 0, 1, 0); A10.Name="A10";       
        FormulaData A11 = IF(EMA(BOP, 33) >= 0, 1, 0); A11.Name="A11";        
        FormulaData A12 = IF(EMA(BOP, 36) >= 0, 1, 0); A12.Name="A12";        
        FormulaData A13 = IF(EMA(BOP, 39) >= 0, 1, 0); A13.Name="A13";       
        FormulaData A14 = IF(EMA(BOP, 42) >= 0, 1, 0); A14.Name="A14";        
        FormulaData A15 = IF(EMA(BOP, 45) >= 0, 1, 0); A15.Name="A15";        
        FormulaData A16 = IF(EMA(BOP, 48) >= 0, 1, 0); A16.Name="A16";        
        FormulaData A17 = IF(EMA(BOP, 51) >= 0, 1, 0); A17.Name="A17";        
        FormulaData A18 = IF(EMA(BOP, 54) >= 0, 1, 0); A18.Name="A18";        
        FormulaData A19 = IF(EMA(BOP, 57) >= 0, 1, 0); A19.Name="A19";        
        FormulaData A20 = IF(EMA(BOP, 60) >= 0, 1, 0); A20.Name="A20";        

        // Counts the flags that are set, so Total runs from 0 to 20. Example: if the EMAs of
        // lengths 3 through 30 are non-negative and the longer ones negative, Total is 10.
        FormulaData Total = A1  + A2  + A3  + A4 + A5  + A6  + A7  + A8  + A9  + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total";
            Total.SetAttrs("Width3,ColorBlack");
        // Smooths Total over 5 bars; it is drawn red against the black Total line.
        FormulaData TotalA = MA(Total, 5); TotalA.Name="TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

        // Gives +1 on a bar where the flag turns from 0 to 1, -1 where it turns from 1 to 0, and 0
        // while it holds. Example: flags 0,1,1,0 on consecutive bars give 1, 0, -1 on the last
        // three.
        FormulaData A1Sig = IF(A1 == 1 & REF(A1, 1) == 0,  1, IF(A1 == 0 & REF(A1, 1) == 1, -1, 0)); A1Sig.Name="A1Sig";
        FormulaData A2Sig = IF(A2 == 1 & REF(A2, 1) == 0,  1, IF(A2 == 0 & REF(A2, 1) == 1, -1, 0)); A2Sig.Name="A2Sig";
        FormulaData A3Sig = IF(A3 == 1 & REF(A3, 1) == 0,  1, IF(A3 == 0 & REF(A3, 1) == 1, -1, 0)); A3Sig.Name="A3Sig";
        FormulaData A4Sig = IF(A4 == 1 & REF(A4, 1) == 0,  1, IF(A4 == 0 & REF(A4, 1) == 1, -1, 0)); A4Sig.Name="A4Sig";
        FormulaData A5Sig = IF(A5 == 1 & REF(A5, 1) == 0,  1, IF(A5 == 0 & REF(A5, 1) == 1, -1, 0)); A5Sig.Name="A5Sig";
        FormulaData A6Sig = IF(A6 == 1 & REF(A6, 1) == 0,  1, IF(A6 == 0 & REF(A6, 1) == 1, -1, 0)); A6Sig.Name="A6Sig";
        FormulaData A7Sig = IF(A7 == 1 & REF(A7, 1) == 0,  1, IF(A7 == 0 & REF(A7, 1) == 1, -1, 0)); A7Sig.Name="A7Sig";
        FormulaData A8Sig = IF(A8 == 1 & REF(A8, 1) == 0,  1, IF(A8 == 0 & REF(A8, 1) == 1, -1, 0)); A8Sig.Name="A8Sig";
        FormulaData A9Sig = IF(A9 == 1 & REF(A9, 1) == 0,  1, IF(A9 == 0 & REF(A9, 1) == 1, -1, 0)); A9Sig.Name="A9Sig";
        FormulaData A10Sig = IF(A10 == 1 & REF(A10, 1) == 0,  1, IF(A10 == 0 & REF(A10, 1) == 1, -1, 0)); A10Sig.Name="A10Sig";
        FormulaData A11Sig = IF(A11 == 1 & REF(A11, 1) == 0,  1, IF(A11 == 0 & REF(A11, 1) == 1, -1, 0)); A11Sig.Name="A11Sig";
        FormulaData A12Sig = IF(A12 == 1 & REF(A12, 1) == 0,  1, IF(A12 == 0 & REF(A12, 1) == 1, -1, 0)); A12Sig.Name="A12Sig";
        FormulaData A13Sig = IF(A13 == 1 & REF(A13, 1) == 0,  1, IF(A13 == 0 & REF(A13, 1) == 1, -1, 0)); A13Sig.Name="A13Sig";
        FormulaData A14Sig = IF(A14 == 1 & REF(A14, 1) == 0,  1, IF(A14 == 0 & REF(A14, 1) == 1, -1, 0)); A14Sig.Name="A14Sig";
        FormulaData A15Sig = IF(A15 == 1 & REF(A15, 1) == 0,  1, IF(A15 == 0 & REF(A15, 1) == 1, -1, 0)); A15Sig.Name="A15Sig";
        FormulaData A16Sig = IF(A16 == 1 & REF(A16, 1) == 0,  1, IF(A16 == 0 & REF(A16, 1) == 1, -1, 0)); A16Sig.Name="A16Sig";
        FormulaData A17Sig = IF(A17 == 1 & REF(A17, 1) == 0,  1, IF(A17 == 0 & REF(A17, 1) == 1, -1, 0)); A17Sig.Name="A17Sig";
        FormulaData A18Sig = IF(A18 == 1 & REF(A18, 1) == 0,  1, IF(A18 == 0 & REF(A18, 1) == 1, -1, 0)); A18Sig.Name="A18Sig";
        FormulaData A19Sig = IF(A19 == 1 & REF(A19, 1) == 0,  1, IF(A19 == 0 & REF(A19, 1) == 1, -1, 0)); A19Sig.Name="A19Sig";
        FormulaData A20Sig = IF(A20 == 1 & REF(A20, 1) == 0,  1, IF(A20 == 0 & REF(A20, 1) == 1, -1, 0)); A20Sig.Name="A20Sig";

        // R1 and R2 give each flag as it stood one and two bars earlier, so a consumer can read
        // the recent history of every flag directly from the output.
        FormulaData R1A1 = REF(A1, 1);R1A1.Name="R1A1";
        FormulaData R2A1 = REF(A1, 2);R2A1.Name="R2A1";
        FormulaData R1A2 = REF(A2, 1);R1A2.Name="R1A2";
        FormulaData R2A2 = REF(A2, 2);R2A2.Name="R2A2";
        FormulaData R1A3 = REF(A3, 1);R1A3.Name="R1A3";
        FormulaData R2A3 = REF(A3, 2);R2A3.Name="R2A3";
        FormulaData R1A4 = REF(A4, 1);R1A4.Name="R1A4";
        FormulaData R2A4 = REF(A4, 2);R2A4.Name="R2A4";
        FormulaData R1A5 = REF(A5, 1);R1A5.Name="R1A5";
        FormulaData R2A5 = REF(A5, 2);R2A5.Name="R2A5";
        FormulaData R1A6 = REF(A6, 1);R1A6.Name="R1A6";
        FormulaData R2A6 = REF(A6, 2);R2A6.Name="R2A6";
        FormulaData R1A7 = REF(A7, 1);R1A7.Name="R1A7";
        FormulaData R2A7 = REF(A7, 2);R2A7.Name="R2A7";
        FormulaData R1A8 = REF(A8, 1);R1A8.Name="R1A8";
        FormulaData R2A8 = REF(A8, 2);R2A8.Name="R2A8";
        FormulaData R1A9 = REF(A9, 1);R1A9.Name="R1A9";
        FormulaData R2A9 = REF(A9, 2);R2A9.Name="R2A9";
        FormulaData R1A10 = REF(A10, 1);R1A10.Name="R1A10";
        FormulaData R2A10 = REF(A10, 2);R2A10.Name="R2A10";
        FormulaData R1A11 = REF(A11, 1);R1A11.Name="R1A11";
        FormulaData R2A11 = REF(A11, 2);R2A11.Name="R2A11";
        FormulaData R1A12 = REF(A12, 1);R1A12.Name="R1A12";
        FormulaData R2A12 = REF(A12, 2);R2A12.Name="R2A12";
        FormulaData R1A13 = REF(A13, 1);R1A13.Name="R1A13";
        FormulaData R2A13 = REF(A13, 2);R2A13.Name="R2A13";
        FormulaData R1A14 = REF(A14, 1);R1A14.Name="R1A14";
        FormulaData R2A14 = REF(A14, 2);R2A14.Name="R2A14";
        FormulaData R1A15 = REF(A15, 1);R1A15.Name="R1A15";
        FormulaData R2A15 = REF(A15, 2);R2A15.Name="R2A15";
        FormulaData R1A16 = REF(A16, 1);R1A16.Name="R1A16";
        FormulaData R2A16 = REF(A16, 2);R2A16.Name="R2A16";
        FormulaData R1A17 = REF(A17, 1);R1A17.Name="R1A17";
        FormulaData R2A17 = REF(A17, 2);R2A17.Name="R2A17";
        FormulaData R1A18 = REF(A18, 1);R1A18.Name="R1A18";
        FormulaData R2A18 = REF(A18, 2);R2A18.Name="R2A18";
        FormulaData R1A19 = REF(A19, 1);R1A19.Name="R1A19";
        FormulaData R2A19 = REF(A19, 2);R2A19.Name="R2A19";
        FormulaData R1A20 = REF(A20, 1);R1A20.Name="R1A20";
        FormulaData R2A20 = REF(A20, 2);R2A20.Name="R2A20";

        //  These lines display the Titles for adding Plot Columns in Jalvevel Pro
        FormulaData[] returnData = { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11,
            A12, A13, A14, A15, A16, A17, A18, A19, A20, 
            Total, TotalA,
            A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig,
            A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig,
            R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8,
            R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15,
            R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20
       };

            // Returns 82 series in array order: 20 flags, Total, TotalA, 20 signals, then 40
            // lagged flags in R1/R2 pairs. Reordering the array changes what each output position
            // holds.
            return new FormulaPackage(returnData, "");
        }
    
        /// <summary>
        /// Name reported for the formula; the description below is left empty.
        /// </summary>
        public override string LongName => "Template";

        public override string Description => "";
    }
}
