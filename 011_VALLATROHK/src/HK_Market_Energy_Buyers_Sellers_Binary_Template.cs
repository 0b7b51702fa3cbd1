/*
 * Measures, for ten lookback windows from 5 to 50 bars, whether price sits further above a recent
 * low (buy side) or further below a recent high (sell side), with each distance scaled by its own
 * LENGTH-bar average. Run works in fixed stages that each feed the next: raw distances, their
 * averages, zero-guarded divisors, percentage scores, then one 0/1 flag per window with four
 * lagged copies, crossover signals, and a total with its 3-bar average. TYPE picks one of two raw
 * distance formulas and LENGTH sets the averaging window, and Run reads both. The package it
 * returns holds 62 series in a fixed order.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Market_Energy_Buyers_Sellers_Binary_Template : FormulaBase
    {
        /// <summary>
        /// Any value equal to 1 selects the close-based distances in Run; every other value, not
        /// only 2, selects the second branch of each IF, the bar-extreme formulas.
        /// </summary>
        public double TYPE;
        /// <summary>
        /// Used as the period of every buy and sell average, so it controls how many bars' worth of
        /// distance each percentage is scaled against.
        /// </summary>
        public double LENGTH;

        /// <summary>
        /// Registers the two inputs with "1" and "150" as their first values and "1"/"2" and
        /// "100"/"200" as the further values passed for each.
        /// </summary>
        public HK_Market_Energy_Buyers_Sellers_Binary_Template()
        {
            AddParam("Type", "1", "1", "2", "", FormulaParamType.Input);
            AddParam("Length", "150", "100", "200", "", FormulaParamType.Input);
        }

        /// <summary>
        /// Every series is built from the price series and earlier results, so the stage order
        /// below has to hold: each block uses names declared above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the CLOSE, LOW and HIGH reads below work against the provider
            // that was passed in.
            DataProvider = DP;

            // With TYPE 1 this is how far the close is above the lowest low of the last 5 bars;
            // for example, close 105 and lowest low 100 give 5. Otherwise it is this bar's low
            // minus the previous bar's 5-bar lowest low, so a low of 98 against a prior floor of
            // 100 gives -2, and the value goes negative whenever a new low is made.
            FormulaData VBuy1 = IF(TYPE == 1, CLOSE - LLV(LOW, 5), LOW - REF(LLV(LOW, 5), 1)); 
            VBuy1.Name ="VBuy1";
            
            // The next nine blocks repeat the same formula, with the window growing by 5 bars each
            // time up to 50.
            FormulaData VBuy2 = IF(TYPE == 1, CLOSE - LLV(LOW, 10), LOW - REF(LLV(LOW, 10), 1));
            VBuy2.Name ="VBuy2";
            
            FormulaData VBuy3 = IF(TYPE == 1, CLOSE - LLV(LOW, 15), LOW - REF(LLV(LOW, 15), 1));
            VBuy3.Name ="VBuy3";
            
            FormulaData VBuy4 = IF(TYPE == 1, CLOSE - LLV(LOW, 20), LOW - REF(LLV(LOW, 20), 1));
            VBuy4.Name ="VBuy4";
            
            FormulaData VBuy5 = IF(TYPE == 1, CLOSE - LLV(LOW, 25), LOW - REF(LLV(LOW, 25), 1));
            VBuy5.Name ="VBuy5";
            
            FormulaData VBuy6 = IF(TYPE == 1, CLOSE - LLV(LOW, 30), LOW - REF(LLV(LOW, 30), 1));
            VBuy6.Name ="VBuy6";
            
            FormulaData VBuy7 = IF(TYPE == 1, CLOSE - LLV(LOW, 35), LOW - REF(LLV(LOW, 35), 1));
            VBuy7.Name ="VBuy7";
            
            FormulaData VBuy8 = IF(TYPE == 1, CLOSE - LLV(LOW, 40), LOW - REF(LLV(LOW, 40), 1));
            VBuy8.Name ="VBuy8";
            
            FormulaData VBuy9 = IF(TYPE == 1, CLOSE - LLV(LOW, 45), LOW - REF(LLV(LOW, 45), 1));
            VBuy9.Name ="VBuy9";
            
            FormulaData VBuy10 = IF(TYPE == 1, CLOSE - LLV(LOW, 50), LOW - REF(LLV(LOW, 50), 1));
            VBuy10.Name ="VBuy10";
            
            // The raw distance is averaged over LENGTH bars so that the scores below compare each
            // bar with that window's usual size, not with an absolute price amount.
            FormulaData AvgBP1 = SMA(VBuy1, LENGTH); 
            AvgBP1.Name ="AvgBP1";
            
            FormulaData AvgBP2 = SMA(VBuy2, LENGTH);
            AvgBP2.Name ="AvgBP2";
            
            FormulaData AvgBP3 = SMA(VBuy3, LENGTH);
            AvgBP3.Name ="AvgBP3";
            
            FormulaData AvgBP4 = SMA(VBuy4, LENGTH);
            AvgBP4.Name ="AvgBP4";
            
            FormulaData AvgBP5 = SMA(VBuy5, LENGTH);
            AvgBP5.Name ="AvgBP5";
            
            FormulaData AvgBP6 = SMA(VBuy6, LENGTH);
            AvgBP6.Name ="AvgBP6";
            
            FormulaData AvgBP7 = SMA(VBuy7, LENGTH);
            AvgBP7.Name ="AvgBP7";
            
            FormulaData AvgBP8 = SMA(VBuy8, LENGTH);
            AvgBP8.Name ="AvgBP8";
            
            FormulaData AvgBP9 = SMA(VBuy9, LENGTH);
            AvgBP9.Name ="AvgBP9";
            
            FormulaData AvgBP10 = SMA(VBuy10, LENGTH);
            AvgBP10.Name ="AvgBP10";
            
            // Doubles the average to form the divisor and puts 1 in its place when the result is
            // exactly zero, so the division below never divides by zero; in that case the score is
            // just the raw distance times 100.
            FormulaData VarZB1 = IF(2 * AvgBP1 == 0, 1, 2 * AvgBP1); 
            VarZB1.Name ="VarZB1";
            
            FormulaData VarZB2 = IF(2 * AvgBP2 == 0, 1, 2 * AvgBP2);
            VarZB2.Name ="VarZB2";
            
            FormulaData VarZB3 = IF(2 * AvgBP3 == 0, 1, 2 * AvgBP3);
            VarZB3.Name ="VarZB3";
            
            FormulaData VarZB4 = IF(2 * AvgBP4 == 0, 1, 2 * AvgBP4);
            VarZB4.Name ="VarZB4";
            
            FormulaData VarZB5 = IF(2 * AvgBP5 == 0, 1, 2 * AvgBP5);
            VarZB5.Name ="VarZB5";
            
            FormulaData VarZB6 = IF(2 * AvgBP6 == 0, 1, 2 * AvgBP6);
            VarZB6.Name ="VarZB6";
            
            FormulaData VarZB7 = IF(2 * AvgBP7 == 0, 1, 2 * AvgBP7);
            VarZB7.Name ="VarZB7";
            
            FormulaData VarZB8 = IF(2 * AvgBP8 == 0, 1, 2 * AvgBP8);
            VarZB8.Name ="VarZB8";
            
            FormulaData VarZB9 = IF(2 * AvgBP9 == 0, 1, 2 * AvgBP9);
            VarZB9.Name ="VarZB9";
            
            FormulaData VarZB10 = IF(2 * AvgBP10 == 0, 1, 2 * AvgBP10);
            VarZB10.Name ="VarZB10";
            
            // Evaluated left to right as (distance / divisor) * 100; for example, a distance of 3
            // against an average of 2 gives a divisor of 4 and a score of 75, so a distance equal
            // to its average scores 50.
            FormulaData BuyPCT1 = VBuy1 / VarZB1 * 100; 
            BuyPCT1.Name ="BuyPCT1";
            
            FormulaData BuyPCT2 = VBuy2 / VarZB2 * 100;
            BuyPCT2.Name ="BuyPCT2";
            
            FormulaData BuyPCT3 = VBuy3 / VarZB3 * 100;
            BuyPCT3.Name ="BuyPCT3";
            
            FormulaData BuyPCT4 = VBuy4 / VarZB4 * 100;
            BuyPCT4.Name ="BuyPCT4";
            
            FormulaData BuyPCT5 = VBuy5 / VarZB5 * 100;
            BuyPCT5.Name ="BuyPCT5";
            
            FormulaData BuyPCT6 = VBuy6 / VarZB6 * 100;
            BuyPCT6.Name ="BuyPCT6";
            
            FormulaData BuyPCT7 = VBuy7 / VarZB7 * 100;
            BuyPCT7.Name ="BuyPCT7";
            
            FormulaData BuyPCT8 = VBuy8 / VarZB8 * 100;
            BuyPCT8.Name ="BuyPCT8";
            
            FormulaData BuyPCT9 = VBuy9 / VarZB9 * 100;
            BuyPCT9.Name ="BuyPCT9";
            
            FormulaData BuyPCT10 = VBuy10 / VarZB10 * 100;
            BuyPCT10.Name ="BuyPCT10";
            
            // The mirror of the buy distance. With TYPE 1 it is how far the close is below the
            // 5-bar highest high, and otherwise the previous bar's 5-bar highest high minus this
            // bar's high, which goes negative when a new high is made.
            FormulaData VSell1 = IF(TYPE == 1, HHV(HIGH, 5) - CLOSE, REF(HHV(HIGH, 5), 1) - HIGH); 
            VSell1.Name ="VSell1";
            
            FormulaData VSell2 = IF(TYPE == 1, HHV(HIGH, 10) - CLOSE, REF(HHV(HIGH, 10), 1) - HIGH);
            VSell2.Name ="VSell2";
            
            FormulaData VSell3 = IF(TYPE == 1, HHV(HIGH, 15) - CLOSE, REF(HHV(HIGH, 15), 1) - HIGH);
            VSell3.Name ="VSell3";
            
            FormulaData VSell4 = IF(TYPE == 1, HHV(HIGH, 20) - CLOSE, REF(HHV(HIGH, 20), 1) - HIGH);
            VSell4.Name ="VSell4";
            
            FormulaData VSell5 = IF(TYPE == 1, HHV(HIGH, 25) - CLOSE, REF(HHV(HIGH, 25), 1) - HIGH);
            VSell5.Name ="VSell5";
            
            FormulaData VSell6 = IF(TYPE == 1, HHV(HIGH, 30) - CLOSE, REF(HHV(HIGH, 30), 1) - HIGH);
            VSell6.Name ="VSell6";
            
            FormulaData VSell7 = IF(TYPE == 1, HHV(HIGH, 35) - CLOSE, REF(HHV(HIGH, 35), 1) - HIGH);
            VSell7.Name ="VSell7";
            
            FormulaData VSell8 = IF(TYPE == 1, HHV(HIGH, 40) - CLOSE, REF(HHV(HIGH, 40), 1) - HIGH);
            VSell8.Name ="VSell8";
            
            FormulaData VSell9 = IF(TYPE == 1, HHV(HIGH, 45) - CLOSE, REF(HHV(HIGH, 45), 1) - HIGH);
            VSell9.Name ="VSell9";
            
            FormulaData VSell10 = IF(TYPE == 1, HHV(HIGH, 50) - CLOSE, REF(HHV(HIGH, 50), 1) - HIGH);
            VSell10.Name ="VSell10";
            
            // Sell distances are averaged over the same LENGTH as the buy side, so the buy and
            // sell scores of each window share one scale and can be compared directly.
            FormulaData AvgSP1 = SMA(VSell1, LENGTH); 
            AvgSP1.Name ="AvgSP1";
            
            FormulaData AvgSP2 = SMA(VSell2, LENGTH);
            AvgSP2.Name ="AvgSP2";
            
            FormulaData AvgSP3 = SMA(VSell3, LENGTH);
            AvgSP3.Name ="AvgSP3";
            
            FormulaData AvgSP4 = SMA(VSell4, LENGTH);
            AvgSP4.Name ="AvgSP4";
            
            FormulaData AvgSP5 = SMA(VSell5, LENGTH);
            AvgSP5.Name ="AvgSP5";
            
            FormulaData AvgSP6 = SMA(VSell6, LENGTH);
            AvgSP6.Name ="AvgSP6";
            
            FormulaData AvgSP7 = SMA(VSell7, LENGTH);
            AvgSP7.Name ="AvgSP7";
            
            FormulaData AvgSP8 = SMA(VSell8, LENGTH);
            AvgSP8.Name ="AvgSP8";
            
            FormulaData AvgSP9 = SMA(VSell9, LENGTH);
            AvgSP9.Name ="AvgSP9";
            
            FormulaData AvgSP10 = SMA(VSell10, LENGTH);
            AvgSP10.Name ="AvgSP10";
            
            // The same zero guard as on the buy side: when twice the average is zero, the divisor
            // becomes 1.
            FormulaData VarZS1 = IF(2 * AvgSP1 == 0, 1, 2 * AvgSP1); 
            VarZS1.Name ="VarZS1";
            
            FormulaData VarZS2 = IF(2 * AvgSP2 == 0, 1, 2 * AvgSP2);
            VarZS2.Name ="VarZS2";
            
            FormulaData VarZS3 = IF(2 * AvgSP3 == 0, 1, 2 * AvgSP3);
            VarZS3.Name ="VarZS3";
            
            FormulaData VarZS4 = IF(2 * AvgSP4 == 0, 1, 2 * AvgSP4);
            VarZS4.Name ="VarZS4";
            
            FormulaData VarZS5 = IF(2 * AvgSP5 == 0, 1, 2 * AvgSP5);
            VarZS5.Name ="VarZS5";
            
            FormulaData VarZS6 = IF(2 * AvgSP6 == 0, 1, 2 * AvgSP6);
            VarZS6.Name ="VarZS6";
            
            FormulaData VarZS7 = IF(2 * AvgSP7 == 0, 1, 2 * AvgSP7);
            VarZS7.Name ="VarZS7";
            
            FormulaData VarZS8 = IF(2 * AvgSP8 == 0, 1, 2 * AvgSP8);
            VarZS8.Name ="VarZS8";
            
            FormulaData VarZS9 = IF(2 * AvgSP9 == 0, 1, 2 * AvgSP9);
            VarZS9.Name ="VarZS9";
            
            FormulaData VarZS10 = IF(2 * AvgSP10 == 0, 1, 2 * AvgSP10);
            VarZS10.Name ="VarZS10";
            
            // Built exactly like the buy score, so an equal distance and equal average on both
            // sides produce equal scores.
            FormulaData SellPCT1 = VSell1 / VarZS1 * 100; 
            SellPCT1.Name ="SellPCT1";
            
            FormulaData SellPCT2 = VSell2 / VarZS2 * 100;
            SellPCT2.Name ="SellPCT2";
            
            FormulaData SellPCT3 = VSell3 / VarZS3 * 100;
            SellPCT3.Name ="SellPCT3";
            
            FormulaData SellPCT4 = VSell4 / VarZS4 * 100;
            SellPCT4.Name ="SellPCT4";
            
            FormulaData SellPCT5 = VSell5 / VarZS5 * 100;
            SellPCT5.Name ="SellPCT5";
            
            FormulaData SellPCT6 = VSell6 / VarZS6 * 100;
            SellPCT6.Name ="SellPCT6";
            
            FormulaData SellPCT7 = VSell7 / VarZS7 * 100;
            SellPCT7.Name ="SellPCT7";
            
            FormulaData SellPCT8 = VSell8 / VarZS8 * 100;
            SellPCT8.Name ="SellPCT8";
            
            FormulaData SellPCT9 = VSell9 / VarZS9 * 100;
            SellPCT9.Name ="SellPCT9";
            
            FormulaData SellPCT10 = VSell10 / VarZS10 * 100;
            SellPCT10.Name ="SellPCT10";
            
            FormulaData width = 10; 
            width.Name ="width";
            
            // 1 when the buy score is at least the sell score and 0 otherwise, so a tie counts for
            // the buy side; for example, BuyPCT1 60 and SellPCT1 60 give 1.
            FormulaData BSL1 = IF(BuyPCT1 >= SellPCT1, 1, 0); 
            BSL1.Name ="BSL1";
            // The flag shifted back 1 to 4 bars, so each window returns its flag for the current
            // bar and the four bars before it.
            FormulaData RBSL11 = REF(BSL1, 1);
            RBSL11.Name ="RBSL11";
            FormulaData RBSL12 = REF(BSL1, 2);
            RBSL12.Name ="RBSL12";
            FormulaData RBSL13 = REF(BSL1, 3);
            RBSL13.Name ="RBSL13";
            FormulaData RBSL14 = REF(BSL1, 4);
            RBSL14.Name ="RBSL14";
            
            FormulaData BSL2 = IF(BuyPCT2 >= SellPCT2, 1, 0);
            BSL2.Name ="BSL2";
            FormulaData RBSL21 = REF(BSL2, 1);
            RBSL21.Name ="RBSL21";
            FormulaData RBSL22 = REF(BSL2, 2);
            RBSL22.Name ="RBSL22";
            FormulaData RBSL23 = REF(BSL2, 3);
            RBSL23.Name ="RBSL23";
            FormulaData RBSL24 = REF(BSL2, 4);
            RBSL24.Name ="RBSL24";
            
            FormulaData BSL3 = IF(BuyPCT3 >= SellPCT3, 1, 0);
            BSL3.Name ="BSL3";
            FormulaData RBSL31 = REF(BSL3, 1);
            RBSL31.Name ="RBSL31";
            FormulaData RBSL32 = REF(BSL3, 2);
            RBSL32.Name ="RBSL32";
            FormulaData RBSL33 = REF(BSL3, 3);
            RBSL33.Name ="RBSL33";
            FormulaData RBSL34 = REF(BSL3, 4);
            RBSL34.Name ="RBSL34";
            
            FormulaData BSL4 = IF(BuyPCT4 >= SellPCT4, 1, 0);
            BSL4.Name ="BSL4";
            FormulaData RBSL41 = REF(BSL4, 1);
            RBSL41.Name ="RBSL41";
            FormulaData RBSL42 = REF(BSL4, 2);
            RBSL42.Name ="RBSL42";
            FormulaData RBSL43 = REF(BSL4, 3);
            RBSL43.Name ="RBSL43";
            FormulaData RBSL44 = REF(BSL4, 4);
            RBSL44.Name ="RBSL44";
            
            FormulaData BSL5 = IF(BuyPCT5 >= SellPCT5, 1, 0);
            BSL5.Name ="BSL5";
            FormulaData RBSL51 = REF(BSL5, 1);
            RBSL51.Name ="RBSL51";
            FormulaData RBSL52 = REF(BSL5, 2);
            RBSL52.Name ="RBSL52";
            FormulaData RBSL53 = REF(BSL5, 3);
            RBSL53.Name ="RBSL53";
            FormulaData RBSL54 = REF(BSL5, 4);
            RBSL54.Name ="RBSL54";
            
            FormulaData BSL6 = IF(BuyPCT6 >= SellPCT6, 1, 0);
            BSL6.Name ="BSL6";
            FormulaData RBSL61 = REF(BSL6, 1);
            RBSL61.Name ="RBSL61";
            FormulaData RBSL62 = REF(BSL6, 2);
            RBSL62.Name ="RBSL62";
            FormulaData RBSL63 = REF(BSL6, 3);
            RBSL63.Name ="RBSL63";
            FormulaData RBSL64 = REF(BSL6, 4);
            RBSL64.Name ="RBSL64";
            
            FormulaData BSL7 = IF(BuyPCT7 >= SellPCT7, 1, 0);
            BSL7.Name ="BSL7";
            FormulaData RBSL71 = REF(BSL7, 1);
            RBSL71.Name ="RBSL71";
            FormulaData RBSL72 = REF(BSL7, 2);
            RBSL72.Name ="RBSL72";
            FormulaData RBSL73 = REF(BSL7, 3);
            RBSL73.Name ="RBSL73";
            FormulaData RBSL74 = REF(BSL7, 4);
            RBSL74.Name ="RBSL74";
            
            FormulaData BSL8 = IF(BuyPCT8 >= SellPCT8, 1, 0);
            BSL8.Name ="BSL8";
            FormulaData RBSL81 = REF(BSL8, 1);
            RBSL81.Name ="RBSL81";
            FormulaData RBSL82 = REF(BSL8, 2);
            RBSL82.Name ="RBSL82";
            FormulaData RBSL83 = REF(BSL8, 3);
            RBSL83.Name ="RBSL83";
            FormulaData RBSL84 = REF(BSL8, 4);
            RBSL84.Name ="RBSL84";
            
            FormulaData BSL9 = IF(BuyPCT9 >= SellPCT9, 1, 0);
            BSL9.Name ="BSL9";
            FormulaData RBSL91 = REF(BSL9, 1);
            RBSL91.Name ="RBSL91";
            FormulaData RBSL92 = REF(BSL9, 2);
            RBSL92.Name ="RBSL92";
            FormulaData RBSL93 = REF(BSL9, 3);
            RBSL93.Name ="RBSL93";
            FormulaData RBSL94 = REF(BSL9, 4);
            RBSL94.Name ="RBSL94";
            
            FormulaData BSL10 = IF(BuyPCT10 >= SellPCT10, 1, 0);
            BSL10.Name ="BSL10";
            FormulaData RBSL101 = REF(BSL10, 1);
            RBSL101.Name ="RBSL101";
            FormulaData RBSL102 = REF(BSL10, 2);
            RBSL102.Name ="RBSL102";
            FormulaData RBSL103 = REF(BSL10, 3);
            RBSL103.Name ="RBSL103";
            FormulaData RBSL104 = REF(BSL10, 4);
            RBSL104.Name ="RBSL104";
            
            // +1 on the bar where the buy score crosses above the sell score and -1 where it
            // crosses below; the above test comes first, and any bar with neither gives 0.
            FormulaData Sig1 = IF(CROSSABOVE(BuyPCT1, SellPCT1), 1, IF(CROSSBELOW(BuyPCT1, SellPCT1), -1, 0));
            Sig1.Name ="Sig1";
            
            FormulaData Sig2 = IF(CROSSABOVE(BuyPCT2, SellPCT2), 1, IF(CROSSBELOW(BuyPCT2, SellPCT2), -1, 0));
            Sig2.Name ="Sig2";
            
            FormulaData Sig3 = IF(CROSSABOVE(BuyPCT3, SellPCT3), 1, IF(CROSSBELOW(BuyPCT3, SellPCT3), -1, 0));
            Sig3.Name ="Sig3";
            
            FormulaData Sig4 = IF(CROSSABOVE(BuyPCT4, SellPCT4), 1, IF(CROSSBELOW(BuyPCT4, SellPCT4), -1, 0));
            Sig4.Name ="Sig4";
            
            FormulaData Sig5 = IF(CROSSABOVE(BuyPCT5, SellPCT5), 1, IF(CROSSBELOW(BuyPCT5, SellPCT5), -1, 0));
            Sig5.Name ="Sig5";
            
            FormulaData Sig6 = IF(CROSSABOVE(BuyPCT6, SellPCT6), 1, IF(CROSSBELOW(BuyPCT6, SellPCT6), -1, 0));
            Sig6.Name ="Sig6";
            
            FormulaData Sig7 = IF(CROSSABOVE(BuyPCT7, SellPCT7), 1, IF(CROSSBELOW(BuyPCT7, SellPCT7), -1, 0));
            Sig7.Name ="Sig7";
            
            FormulaData Sig8 = IF(CROSSABOVE(BuyPCT8, SellPCT8), 1, IF(CROSSBELOW(BuyPCT8, SellPCT8), -1, 0));
            Sig8.Name ="Sig8";
            
            FormulaData Sig9 = IF(CROSSABOVE(BuyPCT9, SellPCT9), 1, IF(CROSSBELOW(BuyPCT9, SellPCT9), -1, 0));
            Sig9.Name ="Sig9";
            
            FormulaData Sig10 = IF(CROSSABOVE(BuyPCT10, SellPCT10), 1, IF(CROSSBELOW(BuyPCT10, SellPCT10), -1, 0));
            Sig10.Name ="Sig10";
            
            // Counts how many of the ten windows favour the buy side on this bar, so it runs from
            // 0, with every window selling, to 10, with every window buying.
            FormulaData TotalBSL = BSL1 + BSL2 + BSL3 + BSL4 + BSL5 + BSL6 + BSL7 + BSL8 + BSL9 + BSL10; 
            TotalBSL.Name ="TotalBSL";
            
            // A 3-bar average of the count, so consecutive values of 10, 10 and 7 give 9.
            FormulaData TotalBSLA = SMA(TotalBSL, 3);
            TotalBSLA.Name ="TotalBSLA";
            

            // 62 series in order: the ten flag groups (each one flag followed by its 1- to 4-bar
            // lags), then the ten signals, then the total and its average. Anything that reads the
            // results by position depends on this order.
            return new FormulaPackage(new[] {BSL1, RBSL11, RBSL12, RBSL13, RBSL14,
                                            BSL2, RBSL21, RBSL22, RBSL23, RBSL24,
                                            BSL3, RBSL31, RBSL32, RBSL33, RBSL34,
                                            BSL4, RBSL41, RBSL42, RBSL43, RBSL44,
                                            BSL5, RBSL51, RBSL52, RBSL53, RBSL54,
                                            BSL6, RBSL61, RBSL62, RBSL63, RBSL64,
                                            BSL7, RBSL71, RBSL72, RBSL73, RBSL74,
                                            BSL8, RBSL81, RBSL82, RBSL83, RBSL84,
                                            BSL9, RBSL91, RBSL92, RBSL93, RBSL94,
                                            BSL10, RBSL101, RBSL102, RBSL103, RBSL104,
                                            Sig1, Sig2, Sig3, Sig4, Sig5,
                                            Sig6, Sig7, Sig8, Sig9, Sig10,
                                            TotalBSL, TotalBSLA},
                                           "");
        }

        /// <summary>
        /// "Template" is the name returned here.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// An empty string is returned as the description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
