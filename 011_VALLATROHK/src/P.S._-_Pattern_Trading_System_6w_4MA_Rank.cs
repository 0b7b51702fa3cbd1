/*
 * Scores how four moving averages of the bar's average price are stacked, from +5 to -5, and uses
 * that score as the trend filter for the same swing test as the 105-bar formulas. Each scoring
 * term is one full strict ordering of the four averages. The negative terms are the reversed
 * orderings of the positive ones, so the scale is symmetric. The long and short conditions and
 * their shaded regions are returned.
 */
namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;
    
    #line 1 "P.S. - Pattern Trading System 6w 4MA Rank.efs"
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_6_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// Periods for the four averages. They are registered in the constructor under the same
        /// names and read in Run.
        /// </summary>
        public double N1;
        
        public double N2;
        
        public double N3;
        
        public double N4;
        
        #region IFormula Members
        /// <summary>
        /// Each parameter is registered with a default followed by two bounds, e.g. N1 defaults to
        /// 5 within 2 to 200. The defaults rise 5, 20, 60, 120 so that N1 gives the fastest
        /// average.
        /// </summary>
        public HK_PS_Pattern_Trading_System_6_w_4MA_Rank()
        {
            this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
            this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
            this.AddParam("N4", "120", "16", "350", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Price is the mean of open, high, low and close. For O=10, H=12, L=9, C=11 this gives
            // 42/4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData SMA1 = MA(Price, this.N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, this.N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, this.N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, this.N4);
            SMA4.Name = "SMA4";
            // Every comparison is strict and chains all four averages, so each condition matches
            // exactly one ordering. Any tie between averages fails every condition and leaves the
            // score at 0. For example, SMA1=10, SMA2=9, SMA3=8, SMA4=7 gives P5=5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            // Each 4-point ordering differs from the full fast-over-slow stack by one adjacent
            // swap. For SMA2=11, SMA1=10, SMA3=8, SMA4=7, only Con4C holds, so P4=4.
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Each negative term reverses a positive ordering. M5 is SMA4>SMA3>SMA2>SMA1, the
            // reverse of P5, and ConM4A reverses Con4A.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // The terms describe distinct strict orderings, so at most one is nonzero on any bar.
            // Total is therefore that term's score, between -5 and +5, or 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            FormulaData a = H > REF(H, 1) & L > REF(L, 1);
            a.Name = "a";
            FormulaData b = H < REF(H, 1) & L < REF(L, 1);
            b.Name = "b";
            // Any positive score qualifies, so a 1-point ordering counts the same as the full
            // stack once the latest swing bar is a higher-high/higher-low.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short needs a negative score, with the latest lower-high/lower-low bar more recent
            // than the latest higher-high/higher-low bar.
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData L1 = FILLRGN((Long > 0), 0, Long);
            L1.SetAttrs("Brush#50008000");
            FormulaData S1 = FILLRGN((Short > 0), 0, Short);
            S1.SetAttrs("Brush#50800000");
            // Unlike the 105-bar formulas, the raw Long and Short series are returned along with
            // the shaded regions, and no crossing event is produced.
            return new FormulaPackage(new FormulaData[] {
                    Long,
                    Short,
                    L1,
                    S1}, "");
        }
        public override string LongName
        {
            get
            {
                return "System";
            }
        }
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
