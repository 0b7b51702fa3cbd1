/*
 * Builds a chart indicator from twenty pairs of two-pole Butterworth-smoothed highs and lows, with
 * periods 3, 6, up to 60. For each pair, a per-bar state of the close against its band decides
 * which smoothed line counts as the up line and which as the down line. Comparing those two lines
 * gives a 0 or 1 flag per band. The flags are lagged one and two bars, turned into +1/-1 change
 * signals, summed into a 0 to 20 count and averaged over three bars. Run returns only the flags,
 * lags, signals, count and average, while the bands and intermediate series stay internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
/// <summary>
/// Files the formula under the HK user category. FormulaBase is the base that supplies the HIGH,
/// LOW and CLOSE series and the IF, REF, MA and filter functions that Run calls unqualified.
/// </summary>
[UserCategoryAttribute("HK")]
    public  class HK_Oracle_Bands_20_Blue_Magic_SSL_Buttered_3_Thru_60_Template : FormulaBase  
    {

     	
       
        /// <summary>
        /// Fixed display text that does not vary with the data provider or with any input.
        /// </summary>
        public override string LongName   
        {
            get
            {
                return @"Template";
            }
        }
      
        public override string Description
        {
            get
            {
                return @"";
            } 
        }
        
   
        /// <summary>
        /// Builds the whole series graph in one pass on each call. The class keeps no fields
        /// between calls, so every call recomputes all twenty bands from the provider passed in.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series or function is touched, so every series below is
            // built against the provider given to this call; keep it as the first step.
            DataProvider = DP;

            // 20 Bands
            FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, 3);
            // Each series gets a distinct name, including the bands and other intermediates that
            // never reach the returned package.
            H1.Name = @"H1";
            FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, 3);
            L1.Name = @"L1";
            // Periods step by three for each pair: pair n uses 3n, so H2/L2 use 6 and H20/L20 use
            // 60. The low in each pair always uses the same period as its high.
            FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH, 6);
            H2.Name = @"H2";
            FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW, 6);
            L2.Name = @"L2";
            FormulaData H3 = BUTTERWORTHFILTER_2POLE(HIGH, 9);
            H3.Name = @"H3";
            FormulaData L3 = BUTTERWORTHFILTER_2POLE(LOW, 9);
            L3.Name = @"L3";
            FormulaData H4 = BUTTERWORTHFILTER_2POLE(HIGH, 12);
            H4.Name = @"H4";
            FormulaData L4 = BUTTERWORTHFILTER_2POLE(LOW, 12);
            L4.Name = @"L4";
            FormulaData H5 = BUTTERWORTHFILTER_2POLE(HIGH, 15);
            H5.Name = @"H5";
            FormulaData L5 = BUTTERWORTHFILTER_2POLE(LOW, 15);
            L5.Name = @"L5";
            FormulaData H6 = BUTTERWORTHFILTER_2POLE(HIGH, 18);
            H6.Name = @"H6";
            FormulaData L6 = BUTTERWORTHFILTER_2POLE(LOW, 18);
            L6.Name = @"L6";
            FormulaData H7 = BUTTERWORTHFILTER_2POLE(HIGH, 21);
            H7.Name = @"H7";
            FormulaData L7 = BUTTERWORTHFILTER_2POLE(LOW, 21);
            L7.Name = @"L7";
            FormulaData H8 = BUTTERWORTHFILTER_2POLE(HIGH, 24);
            H8.Name = @"H8";
            FormulaData L8 = BUTTERWORTHFILTER_2POLE(LOW, 24);
            L8.Name = @"L8";
            FormulaData H9 = BUTTERWORTHFILTER_2POLE(HIGH, 27);
            H9.Name = @"H9";
            FormulaData L9 = BUTTERWORTHFILTER_2POLE(LOW, 27);
            L9.Name = @"L9";
            FormulaData H10 = BUTTERWORTHFILTER_2POLE(HIGH, 30);
            H10.Name = @"H10";
            FormulaData L10 = BUTTERWORTHFILTER_2POLE(LOW, 30);
            L10.Name = @"L10";
            FormulaData H11 = BUTTERWORTHFILTER_2POLE(HIGH, 33);
            H11.Name = @"H11";
            FormulaData L11 = BUTTERWORTHFILTER_2POLE(LOW, 33);
            L11.Name = @"L11";
            FormulaData H12 = BUTTERWORTHFILTER_2POLE(HIGH, 36);
            H12.Name = @"H12";
            FormulaData L12 = BUTTERWORTHFILTER_2POLE(LOW, 36);
            L12.Name = @"L12";
            FormulaData H13 = BUTTERWORTHFILTER_2POLE(HIGH, 39);
            H13.Name = @"H13";
            FormulaData L13 = BUTTERWORTHFILTER_2POLE(LOW, 39);
            L13.Name = @"L13";
            FormulaData H14 = BUTTERWORTHFILTER_2POLE(HIGH, 42);
            H14.Name = @"H14";
            FormulaData L14 = BUTTERWORTHFILTER_2POLE(LOW, 42);
            L14.Name = @"L14";
            FormulaData H15 = BUTTERWORTHFILTER_2POLE(HIGH, 45);
            H15.Name = @"H15";
            FormulaData L15 = BUTTERWORTHFILTER_2POLE(LOW, 45);
            L15.Name = @"L15";
            FormulaData H16 = BUTTERWORTHFILTER_2POLE(HIGH, 48);
            H16.Name = @"H16";
            FormulaData L16 = BUTTERWORTHFILTER_2POLE(LOW, 48);
            L16.Name = @"L16";
            FormulaData H17 = BUTTERWORTHFILTER_2POLE(HIGH, 51);
            H17.Name = @"H17";
            FormulaData L17 = BUTTERWORTHFILTER_2POLE(LOW, 51);
            L17.Name = @"L17";
            FormulaData H18 = BUTTERWORTHFILTER_2POLE(HIGH, 54);
            H18.Name = @"H18";
            FormulaData L18 = BUTTERWORTHFILTER_2POLE(LOW, 54);
            L18.Name = @"L18";
            FormulaData H19 = BUTTERWORTHFILTER_2POLE(HIGH, 57);
            H19.Name = @"H19";
            FormulaData L19 = BUTTERWORTHFILTER_2POLE(LOW, 57);
            L19.Name = @"L19";
            // This is the last and slowest pair, at period 60. Adding a pair needs a matching Hlv,
            // both ssl lines, an A flag, two lags, a signal, a term in Total and entries in the
            // package array.
            FormulaData H20 = BUTTERWORTHFILTER_2POLE(HIGH, 60);
            H20.Name = @"H20";
            FormulaData L20 = BUTTERWORTHFILTER_2POLE(LOW, 60);
            L20.Name = @"L20";
           

            // HlvA is the index of heirarchical volatility.            
            FormulaData HlvA = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0));
            // Hlv is +1 when the close is above the smoothed high, -1 when it is below the
            // smoothed low, and 0 between or on either line. For example, with H1 = 105 and L1 =
            // 100, a close of 107 gives 1, 98 gives -1, and 102 or exactly 105 gives 0.
            HlvA.Name ="HlvA";
            FormulaData HlvB = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0));
            HlvB.Name ="HlvB";
            FormulaData HlvC = IF(CLOSE > H3, 1, IF(CLOSE < L3, -1, 0));
            HlvC.Name ="HlvC";
            FormulaData HlvD = IF(CLOSE > H4, 1, IF(CLOSE < L4, -1, 0));
            HlvD.Name ="HlvD";
            FormulaData HlvE = IF(CLOSE > H5, 1, IF(CLOSE < L5, -1, 0));
            HlvE.Name ="HlvE";
            FormulaData HlvF = IF(CLOSE > H6, 1, IF(CLOSE < L6, -1, 0));
            HlvF.Name ="HlvF";
            FormulaData HlvG = IF(CLOSE > H7, 1, IF(CLOSE < L7, -1, 0));
            HlvG.Name ="HlvG";
            FormulaData HlvH = IF(CLOSE > H8, 1, IF(CLOSE < L8, -1, 0));
            HlvH.Name ="HlvH";
            FormulaData HlvI = IF(CLOSE > H9, 1, IF(CLOSE < L9, -1, 0));
            HlvI.Name ="HlvI";
            FormulaData HlvJ = IF(CLOSE > H10, 1, IF(CLOSE < L10, -1, 0));
            HlvJ.Name ="HlvJ";
            FormulaData HlvK = IF(CLOSE > H11, 1, IF(CLOSE < L11, -1, 0));
            HlvK.Name ="HlvK";
            FormulaData HlvL = IF(CLOSE > H12, 1, IF(CLOSE < L12, -1, 0));
            HlvL.Name ="HlvL";
            FormulaData HlvM = IF(CLOSE > H13, 1, IF(CLOSE < L13, -1, 0));
            HlvM.Name ="HlvM";
            FormulaData HlvN = IF(CLOSE > H14, 1, IF(CLOSE < L14, -1, 0));
            HlvN.Name ="HlvN";
            FormulaData HlvO = IF(CLOSE > H15, 1, IF(CLOSE < L15, -1, 0));
            HlvO.Name ="HlvO";
            FormulaData HlvP = IF(CLOSE > H16, 1, IF(CLOSE < L16, -1, 0));
            HlvP.Name ="HlvP";
            FormulaData HlvQ = IF(CLOSE > H17, 1, IF(CLOSE < L17, -1, 0));
            HlvQ.Name ="HlvQ";
            FormulaData HlvR = IF(CLOSE > H18, 1, IF(CLOSE < L18, -1, 0));
            HlvR.Name ="HlvR";
            FormulaData HlvS = IF(CLOSE > H19, 1, IF(CLOSE < L19, -1, 0));
            HlvS.Name ="HlvS";
            // The letters A to T map one-to-one to pairs 1 to 20, so HlvT reads the period-60
            // pair.
            FormulaData HlvT = IF(CLOSE > H20, 1, IF(CLOSE < L20, -1, 0));
            HlvT.Name ="HlvT";


            // SSLs 
            FormulaData sslDownA = IF(HlvA < 0, H1, L1);
            // Only a negative Hlv swaps the lines: at -1 the down line is the smoothed high and
            // the up line is the smoothed low. When Hlv is 0 or +1, the high stays up and the low
            // stays down, so a bar closing inside the band takes the same branch as one above it.
            sslDownA.Name ="sslDownA";
            FormulaData sslUpA = IF(HlvA < 0, L1, H1);
            sslUpA.Name ="sslUpA";  
            FormulaData sslDownB = IF(HlvB < 0, H2, L2);
            sslDownB.Name ="sslDownB";
            FormulaData sslUpB = IF(HlvB < 0, L2, H2);
            sslUpB.Name ="sslUpB";   
            FormulaData sslDownC = IF(HlvC < 0, H3, L3);
            sslDownC.Name ="sslDownC";
            FormulaData sslUpC = IF(HlvC < 0, L3, H3);
            sslUpC.Name ="sslUpC";
            FormulaData sslDownD = IF(HlvD < 0, H4, L4);
            sslDownD.Name ="sslDownD";
            FormulaData sslUpD = IF(HlvD < 0, L4, H4);
            sslUpD.Name ="sslUpD";
            FormulaData sslDownE = IF(HlvE < 0, H5, L5);
            sslDownE.Name ="sslDownE";
            FormulaData sslUpE = IF(HlvE < 0, L5, H5);
            sslUpE.Name ="sslUpE";
            FormulaData sslDownF = IF(HlvF < 0, H6, L6);
            sslDownF.Name ="sslDownF";
            FormulaData sslUpF = IF(HlvF < 0, L6, H6);
            sslUpF.Name ="sslUpF";
            FormulaData sslDownG = IF(HlvG < 0, H7, L7);
            sslDownG.Name ="sslDownG";
            FormulaData sslUpG = IF(HlvG < 0, L7, H7);
            sslUpG.Name ="sslUpG";
            FormulaData sslDownH = IF(HlvH < 0, H8, L8);
            sslDownH.Name ="sslDownH";
            FormulaData sslUpH = IF(HlvH < 0, L8, H8);
            sslUpH.Name ="sslUpH";
            FormulaData sslDownI = IF(HlvI < 0, H9, L9);
            sslDownI.Name ="sslDownI";
            FormulaData sslUpI = IF(HlvI < 0, L9, H9);
            sslUpI.Name ="sslUpI";
            FormulaData sslDownJ = IF(HlvJ < 0, H10, L10);
            sslDownJ.Name ="sslDownJ";
            FormulaData sslUpJ = IF(HlvJ < 0, L10, H10);
            sslUpJ.Name ="sslUpJ";
            FormulaData sslDownK = IF(HlvK < 0, H11, L11);
            sslDownK.Name ="sslDownK";
            FormulaData sslUpK = IF(HlvK < 0, L11, H11);
            sslUpK.Name ="sslUpK";
            FormulaData sslDownL = IF(HlvL < 0, H12, L12);
            sslDownL.Name ="sslDownL";
            FormulaData sslUpL = IF(HlvL < 0, L12, H12);
            sslUpL.Name ="sslUpL";
            FormulaData sslDownM = IF(HlvM < 0, H13, L13);
            sslDownM.Name ="sslDownM";
            FormulaData sslUpM = IF(HlvM < 0, L13, H13);
            sslUpM.Name ="sslUpM";
            FormulaData sslDownN = IF(HlvN < 0, H14, L14);
            sslDownN.Name ="sslDownN";
            FormulaData sslUpN = IF(HlvN < 0, L14, H14);
            sslUpN.Name ="sslUpN";
            FormulaData sslDownO = IF(HlvO < 0, H15, L15);
            sslDownO.Name ="sslDownO";
            FormulaData sslUpO = IF(HlvO < 0, L15, H15);
            sslUpO.Name ="sslUpO";
            FormulaData sslDownP = IF(HlvP < 0, H16, L16);
            sslDownP.Name ="sslDownP";
            FormulaData sslUpP = IF(HlvP < 0, L16, H16);
            sslUpP.Name ="sslUpP";
            FormulaData sslDownQ = IF(HlvQ < 0, H17, L17);
            sslDownQ.Name ="sslDownQ";
            FormulaData sslUpQ = IF(HlvQ < 0, L17, H17);
            sslUpQ.Name ="sslUpQ";
            FormulaData sslDownR = IF(HlvR < 0, H18, L18);
            sslDownR.Name ="sslDownR";
            FormulaData sslUpR = IF(HlvR < 0, L18, H18);
            sslUpR.Name ="sslUpR";
            FormulaData sslDownS = IF(HlvS < 0, H19, L19);
            sslDownS.Name ="sslDownS";
            FormulaData sslUpS = IF(HlvS < 0, L19, H19);
            sslUpS.Name ="sslUpS";
            FormulaData sslDownT = IF(HlvT < 0, H20, L20);
            sslDownT.Name ="sslDownT";
            // Each sslUp/sslDown pair always holds the same two values, the H and L of one period,
            // only in swapped order, so they differ only in which one is called up.
            FormulaData sslUpT = IF(HlvT < 0, L20, H20);
            sslUpT.Name ="sslUpT";
            

            // Compare both SSLs to determine which side of the stream each bar is on. (1 is upstream,0 is downstream)
            FormulaData A1 = IF(sslUpA > sslDownA,1,0);
            // Because up and down are the pair's high and low in some order, A is 1 when Hlv is 0
            // or +1 and H > L, or when Hlv is -1 and L > H; equal lines give 0. With H1 = 105 and
            // L1 = 100, A1 is 1 for closes of 102 or 107 and 0 for a close of 98.
            A1.Name = "A1";
            FormulaData A2 = IF(sslUpB > sslDownB,1,0);
            A2.Name = "A2";
            FormulaData A3 = IF(sslUpC > sslDownC,1,0);
            A3.Name = "A3";
            FormulaData A4 = IF(sslUpD > sslDownD,1,0);
            A4.Name = "A4";
            FormulaData A5 = IF(sslUpE > sslDownE,1,0);
            A5.Name = "A5";
            FormulaData A6 = IF(sslUpF > sslDownF,1,0);
            A6.Name = "A6";
            FormulaData A7 = IF(sslUpG > sslDownG,1,0);
            A7.Name = "A7";
            FormulaData A8 = IF(sslUpH > sslDownH,1,0);
            A8.Name = "A8";
            FormulaData A9 = IF(sslUpI > sslDownI,1,0);
            A9.Name = "A9";
            FormulaData A10 = IF(sslUpJ > sslDownJ,1,0);
            A10.Name = "A10";
            FormulaData A11 = IF(sslUpK > sslDownK,1,0);
            A11.Name = "A11";
            FormulaData A12 = IF(sslUpL > sslDownL,1,0);
            A12.Name = "A12";
            FormulaData A13 = IF(sslUpM > sslDownM,1,0);
            A13.Name = "A13";
            FormulaData A14 = IF(sslUpN > sslDownN,1,0);
            A14.Name = "A14";
            FormulaData A15 = IF(sslUpO > sslDownO,1,0);
            A15.Name = "A15";
            FormulaData A16 = IF(sslUpP > sslDownP,1,0);
            A16.Name = "A16";
            FormulaData A17 = IF(sslUpQ > sslDownQ,1,0);
            A17.Name = "A17";
            FormulaData A18 = IF(sslUpR > sslDownR,1,0);
            A18.Name = "A18";
            FormulaData A19 = IF(sslUpS > sslDownS,1,0);
            A19.Name = "A19";
            // A numbers follow pair numbers, so A20 belongs to the period-60 pair and the letter
            // T.
            FormulaData A20 = IF(sslUpT > sslDownT,1,0);
            A20.Name = "A20";

            // Lags
            FormulaData R1A1 = REF(A1,1);
            // REF(A1, 1) is A1 one bar earlier and REF(A1, 2) is two bars earlier. Every band gets
            // this same pair of lags, and the package array lists them band by band in this R1, R2
            // order.
            R1A1.Name ="R1A1";
            FormulaData R2A1 = REF(A1,2);
            R2A1.Name ="R2A1";
            FormulaData R1A2 = REF(A2,1);
            R1A2.Name ="R1A2";
            FormulaData R2A2 = REF(A2,2);
            R2A2.Name ="R2A2";
            FormulaData R1A3 = REF(A3,1);
            R1A3.Name ="R1A3";
            FormulaData R2A3 = REF(A3,2);
            R2A3.Name ="R2A3";
            FormulaData R1A4 = REF(A4,1);
            R1A4.Name ="R1A4";
            FormulaData R2A4 = REF(A4,2);
            R2A4.Name ="R2A4";
            FormulaData R1A5 = REF(A5,1);
            R1A5.Name ="R1A5";
            FormulaData R2A5 = REF(A5,2);
            R2A5.Name ="R2A5";
            FormulaData R1A6 = REF(A6,1);
            R1A6.Name ="R1A6";
            FormulaData R2A6 = REF(A6,2);
            R2A6.Name ="R2A6";
            FormulaData R1A7 = REF(A7,1);
            R1A7.Name ="R1A7";
            FormulaData R2A7 = REF(A7,2);
            R2A7.Name ="R2A7";
            FormulaData R1A8 = REF(A8,1);
            R1A8.Name ="R1A8";
            FormulaData R2A8 = REF(A8,2);
            R2A8.Name ="R2A8";
            FormulaData R1A9 = REF(A9,1);
            R1A9.Name ="R1A9";
            FormulaData R2A9 = REF(A9,2);
            R2A9.Name ="R2A9";
            FormulaData R1A10 = REF(A10,1);
            R1A10.Name ="R1A10";
            FormulaData R2A10 = REF(A10,2);
            R2A10.Name ="R2A10";
            FormulaData R1A11 = REF(A11,1);
            R1A11.Name ="R1A11";
            FormulaData R2A11 = REF(A11,2);
            R2A11.Name ="R2A11";
            FormulaData R1A12 = REF(A12,1);
            R1A12.Name ="R1A12";
            FormulaData R2A12 = REF(A12,2);
            R2A12.Name ="R2A12";
            FormulaData R1A13 = REF(A13,1);
            R1A13.Name ="R1A13";
            FormulaData R2A13 = REF(A13,2);
            R2A13.Name ="R2A13";
            FormulaData R1A14 = REF(A14,1);
            R1A14.Name ="R1A14";
            FormulaData R2A14 = REF(A14,2);
            R2A14.Name ="R2A14";
            FormulaData R1A15 = REF(A15,1);
            R1A15.Name ="R1A15";
            FormulaData R2A15 = REF(A15,2);
            R2A15.Name ="R2A15";
            FormulaData R1A16 = REF(A16,1);
            R1A16.Name ="R1A16";
            FormulaData R2A16 = REF(A16,2);
            R2A16.Name ="R2A16";
            FormulaData R1A17 = REF(A17,1);
            R1A17.Name ="R1A17";
            FormulaData R2A17 = REF(A17,2);
            R2A17.Name ="R2A17";
            FormulaData R1A18 = REF(A18,1);
            R1A18.Name ="R1A18";
            FormulaData R2A18 = REF(A18,2);
            R2A18.Name ="R2A18";
            FormulaData R1A19 = REF(A19,1);
            R1A19.Name ="R1A19";
            FormulaData R2A19 = REF(A19,2);
            R2A19.Name ="R2A19";
            FormulaData R1A20 = REF(A20,1);
            R1A20.Name ="R1A20";
            FormulaData R2A20 = REF(A20,2);
            R2A20.Name ="R2A20";

            // Signals
            FormulaData A1Sig = IF(A1 == 1 & R1A1 == 0, 1, IF(A1 == 0 & R1A1 == 1, -1, 0));
            // The & joins two per-bar comparisons, so both must hold on the same bar. A Sig is +1
            // on the bar where A turns from 0 to 1, -1 where it turns from 1 to 0, and 0 while A
            // is unchanged. If A1 runs 0, 1, 1, 0 over four bars, A1Sig is 1, 0, -1 on the second
            // to fourth bars.
            A1Sig.Name ="A1Sig";
            FormulaData A2Sig = IF(A2 == 1 & R1A2 == 0, 1, IF(A2 == 0 & R1A2 == 1, -1, 0));
            A2Sig.Name ="A2Sig";
            FormulaData A3Sig = IF(A3 == 1 & R1A3 == 0, 1, IF(A3 == 0 & R1A3 == 1, -1, 0));
            A3Sig.Name ="A3Sig";
            FormulaData A4Sig = IF(A4 == 1 & R1A4 == 0, 1, IF(A4 == 0 & R1A4 == 1, -1, 0));
            A4Sig.Name ="A4Sig";
            FormulaData A5Sig = IF(A5 == 1 & R1A5 == 0, 1, IF(A5 == 0 & R1A5 == 1, -1, 0));
            A5Sig.Name ="A5Sig";
            FormulaData A6Sig = IF(A6 == 1 & R1A6 == 0, 1, IF(A6 == 0 & R1A6 == 1, -1, 0));
            A6Sig.Name ="A6Sig";
            FormulaData A7Sig = IF(A7 == 1 & R1A7 == 0, 1, IF(A7 == 0 & R1A7 == 1, -1, 0));
            A7Sig.Name ="A7Sig";
            FormulaData A8Sig = IF(A8 == 1 & R1A8 == 0, 1, IF(A8 == 0 & R1A8 == 1, -1, 0));
            A8Sig.Name ="A8Sig";
            FormulaData A9Sig = IF(A9 == 1 & R1A9 == 0, 1, IF(A9 == 0 & R1A9 == 1, -1, 0));
            A9Sig.Name ="A9Sig";
            FormulaData A10Sig = IF(A10 == 1 & R1A10 == 0, 1, IF(A10 == 0 & R1A10 == 1, -1, 0));
            A10Sig.Name ="A10Sig";
            FormulaData A11Sig = IF(A11 == 1 & R1A11 == 0, 1, IF(A11 == 0 & R1A11 == 1, -1, 0));
            A11Sig.Name ="A11Sig";
            FormulaData A12Sig = IF(A12 == 1 & R1A12 == 0, 1, IF(A12 == 0 & R1A12 == 1, -1, 0));
            A12Sig.Name ="A12Sig";
            FormulaData A13Sig = IF(A13 == 1 & R1A13 == 0, 1, IF(A13 == 0 & R1A13 == 1, -1, 0));
            A13Sig.Name ="A13Sig";
            FormulaData A14Sig = IF(A14 == 1 & R1A14 == 0, 1, IF(A14 == 0 & R1A14 == 1, -1, 0));
            A14Sig.Name ="A14Sig";
            FormulaData A15Sig = IF(A15 == 1 & R1A15 == 0, 1, IF(A15 == 0 & R1A15 == 1, -1, 0));
            A15Sig.Name ="A15Sig";
            FormulaData A16Sig = IF(A16 == 1 & R1A16 == 0, 1, IF(A16 == 0 & R1A16 == 1, -1, 0));
            A16Sig.Name ="A16Sig";
            FormulaData A17Sig = IF(A17 == 1 & R1A17 == 0, 1, IF(A17 == 0 & R1A17 == 1, -1, 0));
            A17Sig.Name ="A17Sig";
            FormulaData A18Sig = IF(A18 == 1 & R1A18 == 0, 1, IF(A18 == 0 & R1A18 == 1, -1, 0));
            A18Sig.Name ="A18Sig";
            FormulaData A19Sig = IF(A19 == 1 & R1A19 == 0, 1, IF(A19 == 0 & R1A19 == 1, -1, 0));
            A19Sig.Name ="A19Sig";
            FormulaData A20Sig = IF(A20 == 1 & R1A20 == 0, 1, IF(A20 == 0 & R1A20 == 1, -1, 0));
            A20Sig.Name ="A20Sig";


            // Counts how many of the twenty bands have A = 1 on each bar, so the result ranges
            // from 0 to 20. For example, 14 bands at 1 and 6 at 0 give 14. A band added or removed
            // must be added to or dropped from this sum by hand.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            // The attribute text sets the drawn line's width and colour; the count is drawn black
            // and its average red.
            Total.SetAttrs("width2,ColorBlack");

            // Averages the count over three bars, so it smooths single-bar jumps. Totals of 12, 15
            // and 18 on three bars give 15 on the third.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Returns 82 series in this order: A1 to A20, then each band's R1 and R2 lags, then
            // A1Sig to A20Sig, then Total and TotalA. The bands, Hlv and ssl series are computed
            // but left out. Any consumer that reads outputs by position depends on this order, so
            // new series belong at the end.
            FormulaPackage pkg = new FormulaPackage(new FormulaData[] { A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,Total,TotalA}      , @"");

            return pkg;
        }

        
    }
}
