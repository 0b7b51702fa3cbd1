/*
 * Flags bars where a score from the ordering of four EMAs of the bar's average price falls to
 * exactly 4 from above. Run builds the mean of open, high, low and close, takes four EMAs with the
 * N1..N4 periods, scores each strict ordering of them from -5 to 5 with exclusive IF terms, sums
 * the terms into Total, and returns only the event series.
 */
using System; 
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{ 
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_Falling_4 : FormulaBase 
    { 
        /// <summary>
        /// Periods for SMA1 through SMA4; the scoring compares lines by index, not by period
        /// length.
        /// </summary>
        public double N1; 
        public double N2; 
        public double N3; 
        public double N4; 
        public HK_4_EMA_Rank_Falling_4() 
        { 
            // Defaults run 5, 20, 60, 120, which keeps index order equal to fast-to-slow order.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double); 
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Double); 
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Double); 
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Double); 
        } 
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            this.DataProvider = DP; 
            // Average of the four prices, e.g. 10, 12, 9 and 11 give 10.5.
            var Price = (O + H + L + C) / 4; Price.Name = "Price"; 
            var SMA1 = EMA(Price, N1); SMA1.Name = "SMA1"; 
            var SMA2 = EMA(Price, N2); SMA2.Name = "SMA2"; 
            var SMA3 = EMA(Price, N3); SMA3.Name = "SMA3"; 
            var SMA4 = EMA(Price, N4); SMA4.Name = "SMA4"; 

            // Strict comparisons make the 24 orderings mutually exclusive; equal lines satisfy
            // none of them.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen"); 
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A"; 
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B"; 
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C"; 
            // Sum of three exclusive terms, so P4 is 4 or 0.
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen"); 
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen"); 
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A"; 
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B"; 
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C"; 
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D"; 
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen"); 
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A"; 
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B"; 
            var P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen"); 

            // Negative groups mirror the positive ones with each ordering reversed, e.g. ConM4A
            // (3>4>2>1) is Con4A (1>2>4>3) read backwards.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed"); 
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A"; 
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B"; 
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C"; 
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed"); 
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed"); 
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A"; 
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B"; 
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C"; 
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D"; 
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed"); 
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A"; 
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B"; 
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed"); 

            // Total is -5..5, and 0 on ties or on the unscored orders 2>4>1>3 and 3>1>4>2.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack"); 
            // Total never exceeds 5, so the previous-bar test passes only when the prior score was
            // 5; the event marks a bar where the fully stacked order 1>2>3>4 changes to a score-4
            // order such as 1>2>4>3.
            var SignalA = (Total == 4) & (REF(Total, 1) > 4); SignalA.Name = "Event"; 
            // Only the event series is packaged, so none of the intermediate scores are output.
            return new FormulaPackage(new FormulaData[] { SignalA }, ""); 
        } 

        /// <summary>
        /// Same text as the series name set on SignalA.
        /// </summary>
        public override string LongName 
        { 
            get { return "Event"; } 
        } 
        public override string Description 
        { 
            get { return ""; } 
        } 
    } 
}
