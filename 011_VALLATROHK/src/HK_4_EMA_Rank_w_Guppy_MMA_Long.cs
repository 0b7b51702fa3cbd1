/*
 * Computes an entry signal for a chart formula by combining two trend measures on each bar. Four
 * EMAs of the bar's average price are ranked against each other, and their ordering is mapped to a
 * score from -5 to 5. Separately, six short-minus-long EMA spreads of the close are weighted,
 * smoothed and classified by sign and by direction. A bar is long when the score is positive and
 * the smoothed spread is rising, and short when the score is negative and the spread is falling.
 * Run returns only the Event series, which marks where the long state switches on.
 */
using JalveVel.Edge.Scripting;
using Edge = JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{ 
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_Guppy_MMA_Long : FormulaBase 
    { 
        /// <summary>
        /// Periods of the four ranked EMAs. Run reads them without assigning them, so they rely on
        /// the parameters registered under the same names.
        /// </summary>
        public double N1; 
        public double N2; 
        public double N3; 
        public double N4; 
        public HK_4_EMA_Rank_w_Guppy_MMA_Long() 
        { 
            // Nothing here forces N1 < N2 < N3 < N4. The score ranks the EMAs by index, not by
            // period length, so swapping periods changes what a positive score means.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer); 
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer); 
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer); 
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer); 
        } 
    
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            // Set before any price series is built below.
            DataProvider = DP; 
            // Bar average, e.g. O=10, H=12, L=9, C=11 gives 10.5.
            var Price = (O + H + L + C) / 4; 
            Price.Name = "Price"; 
            var SMA1 = EMA(Price, N1); 
            SMA1.Name = "SMA1"; 
            var SMA2 = EMA(Price, N2); 
            SMA2.Name = "SMA2"; 
            var SMA3 = EMA(Price, N3); 
            SMA3.Name = "SMA3"; 
            var SMA4 = EMA(Price, N4); 
            SMA4.Name = "SMA4"; 
            
            // The conditions cover 22 of the 24 strict orderings of SMA1..SMA4, and no ordering
            // matches two conditions. Each negative case is the exact reverse of a positive case
            // with the same magnitude, e.g. 1>2>3>4 scores 5 and 4>3>2>1 scores -5.
            var Con5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); 
            Con5.Name = "P5"; 
            Con5.SetAttrs("Width2,PointDot,ColorGreen"); 
            
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); 
            Con4A.Name = "Con4A"; 
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); 
            Con4B.Name = "Con4B"; 
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); 
            Con4C.Name = "Con4C"; 
            // At most one sub-condition is true on a bar, so the sum is 4 or 0, never 8.
            var Con4 = Con4A + Con4B + Con4C; 
            Con4.Name = "P4"; 
            Con4.SetAttrs("Width2,PointDot,ColorGreen"); 
            
            var Con3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); 
            Con3.Name = "P3"; 
            Con3.SetAttrs("Width2,PointDot,ColorGreen"); 
            
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); 
            Con2A.Name = "Con2A"; 
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); 
            Con2B.Name = "Con2B"; 
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); 
            Con2C.Name = "Con2C"; 
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); 
            Con2D.Name = "Con2D"; 
            var Con2 = Con2A + Con2B + Con2C + Con2D; 
            Con2.Name = "P2"; 
            Con2.SetAttrs("Width2,PointDot,ColorGreen"); 
            
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); 
            Con1A.Name = "Con1A"; 
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); 
            Con1B.Name = "Con1B"; 
            var Con1 = Con1A + Con1B; 
            Con1.Name = "P1"; 
            Con1.SetAttrs("Width2,PointDot,ColorGreen"); 

            var Con5N = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); 
            Con5N.Name = "M5"; 
            Con5N.SetAttrs("Width2,PointDot,ColorRed"); 
            
            var Con4AN = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); 
            Con4AN.Name = "ConM4A"; 
            var Con4BN = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); 
            Con4BN.Name = "ConM4B"; 
            var Con4CN = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); 
            Con4CN.Name = "ConM4C"; 
            var Con4N = Con4AN + Con4BN + Con4CN; 
            Con4N.Name = "M4"; 
            Con4N.SetAttrs("Width2,PointDot,ColorRed"); 
            
            var Con3N = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); 
            Con3N.Name = "M3"; 
            Con3N.SetAttrs("Width2,PointDot,ColorRed"); 
            
            var Con2AN = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); 
            Con2AN.Name = "ConM2A"; 
            var Con2BN = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); 
            Con2BN.Name = "ConM2B"; 
            var Con2CN = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); 
            Con2CN.Name = "ConM2C"; 
            var Con2DN = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); 
            Con2DN.Name = "ConM2D"; 
            var Con2N = Con2AN + Con2BN + Con2CN + Con2DN; 
            Con2N.Name = "M2"; 
            Con2N.SetAttrs("Width2,PointDot,ColorRed"); 
            
            var Con1AN = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); 
            Con1AN.Name = "ConM1A"; 
            var Con1BN = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); 
            Con1BN.Name = "ConM1B"; 
            var Con1N = Con1AN + Con1BN; 
            Con1N.Name = "M1"; 
            Con1N.SetAttrs("Width2,PointDot,ColorRed"); 

            // At most one score series is nonzero per bar, so Total is a single value from -5 to
            // 5. The orderings 2>4>1>3 and 3>1>4>2 match no condition. Any bar where two EMAs are
            // equal also matches none, because every test is strict. Total is 0 in those cases.
            var MA_Total = Con5 + Con4 + Con3 + Con2 + Con1 + Con5N + Con4N + Con3N + Con2N + Con1N; 
            MA_Total.Name = "Total"; 
            MA_Total.SetAttrs("ColorBlack"); 

            // Guppy MMA 

            var OS1 = EMA(CLOSE, 3) - EMA(CLOSE, 30); 
            // Each OSn is a fast EMA of the close minus a slower one, so it is positive while
            // recent closes run above the slower average.
            OS1.Name = "OS1"; 
            var OS2 = EMA(CLOSE, 5) - EMA(CLOSE, 35); 
            OS2.Name = "OS2"; 
            var OS3 = EMA(CLOSE, 8) - EMA(CLOSE, 40); 
            OS3.Name = "OS3"; 
            var OS4 = EMA(CLOSE, 10) - EMA(CLOSE, 45); 
            OS4.Name = "OS4"; 
            var OS5 = EMA(CLOSE, 12) - EMA(CLOSE, 50); 
            OS5.Name = "OS5"; 
            var OS6 = EMA(CLOSE, 15) - EMA(CLOSE, 60); 
            OS6.Name = "OS6"; 

            // The weights 1 to 6 sum to 21, so this is a weighted mean of the spreads that leans
            // toward OS6. For example, if every OSn equals 3, the mean is 3*21/21 = 3. The mean is
            // then smoothed by two 2-bar moving averages.
            var MMA = MA(MA((OS1 + OS2*2 + OS3*3 + OS4*4 + OS5*5 + OS6*6) / 21, 2), 2); 
            MMA.Name = "OST"; 
            // Zero counts as positive, so MMA_Pos and MMA_Neg together cover every value.
            var MMA_Pos = MMA >= 0; 
            MMA_Pos.Name = "Con1"; 
            var MMA_Neg = MMA < 0; 
            MMA_Neg.Name = "Con2"; 
            // Compared with the previous bar. If MMA is unchanged, neither Rising nor Falling
            // holds, and all four flags below are 0.
            var MMA_Rising = MMA > REF(MMA, 1); 
            MMA_Rising.Name = "Con3"; 
            var MMA_Falling = MMA < REF(MMA, 1); 
            MMA_Falling.Name = "Con4"; 
            
            var BullRise = IF(MMA_Pos & MMA_Rising, 1, 0); 
            BullRise.Name = "BullRise"; 
            BullRise.SetAttrs("Width2,ColorLime"); 
            var BullFall = IF(MMA_Pos & MMA_Falling, 1, 0); 
            BullFall.Name = "BullFall"; 
            BullFall.SetAttrs("Width2,ColorGreen"); 
            var BearFall = IF(MMA_Neg & MMA_Falling, 1, 0); 
            BearFall.Name = "BearFall"; 
            BearFall.SetAttrs("Width2,ColorRed"); 
            var BearRise = IF(MMA_Neg & MMA_Rising, 1, 0); 
            BearRise.Name = "BearRise"; 
            BearRise.SetAttrs("Width2,ColorDarkRed"); 

            // Because Pos and Neg are exhaustive, Long amounts to Total > 0 with MMA rising, and
            // Short to Total < 0 with MMA falling. The two can never hold on the same bar.
            var Long = (MA_Total > 0 & BullRise == 1) |  (MA_Total > 0 & BearRise == 1); 
            Long.Name = "Long"; 
            Long.SetAttrs("Width2,ColorBlack"); 
            var Short = (MA_Total < 0 & BullFall == 1) |  (MA_Total < 0 & BearFall == 1); 
            Short.Name = "Short"; 
            Short.SetAttrs("Width2,ColorBlack"); 
            // True when Total is 0, when MMA is flat, or when the score and the MMA direction
            // disagree.
            var Neutral = (NOT(Long) & NOT(Short)); 
            Neutral.Name = "Neutral"; 
            Neutral.SetAttrs("Width2,ColorBlack"); 
    
            // Long is 0 or 1, so crossing 0.5 marks only the first bar of each run of long bars.
            var Event = CROSSABOVE(Long, .5); 
            Event.Name = "Event"; 
            Event.SetAttrs("ColorGreen"); 
            return new FormulaPackage(new[] { Event },""); 
        } 
    
        public override string LongName => "Event"; 
        public override string Description => ""; 
    } 
}
