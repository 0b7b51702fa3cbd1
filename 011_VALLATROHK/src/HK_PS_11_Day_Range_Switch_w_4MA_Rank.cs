/*
 * Scores the ordering of four moving averages of each bar's mean price from -5 to +5, and combines
 * that score with an 11-bar high/low breakout switch to mark long and short states. Run first
 * builds the averages and a score for each ordering. It then builds the level pair D19/D20, whose
 * crossings by the close are the switch events. A bar is Long when the latest upward break is more
 * recent than the latest downward one and the score is positive, and Short in the mirror case; the
 * filled regions shade those states plus a neutral band.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_11_Day_Range_Switch_w_4MA_Rank : FormulaBase
    {

        /// <summary>
        /// N1–N4 are the periods of SMA1–SMA4. They are never assigned here, only read in Run, and
        /// carry the names registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        
        public HK_PS_11_Day_Range_Switch_w_4MA_Rank()
        {
            // Registers each period under the same name as its field; the string arguments are
            // passed to the host as given.
            AddParam("N1", "5", "2", "100", "", FormulaParamType.KLine );
            AddParam("N2", "20", "3", "100", "", FormulaParamType.KLine );
            AddParam("N3", "60", "4", "100", "", FormulaParamType.KLine );
            AddParam("N4", "120", "5", "200", "", FormulaParamType.KLine );
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is touched, because O, H, L and C below are read
            // through this provider.
            DataProvider = DP;

            // The mean of open, high, low and close, e.g. O=10, H=12, L=9, C=11 gives 10.5.
            FormulaData PRICE = (O+H+L+C)/4.0;
            PRICE.Name = "Price";
            FormulaData SMA1 = FormulaBase.MA(PRICE, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = FormulaBase.MA(PRICE, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = FormulaBase.MA(PRICE, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = FormulaBase.MA(PRICE, N4);
            SMA4.Name = "SMA4";
            
            // Each IF tests one strict ordering of the four averages, so on any bar at most one
            // condition holds and Total equals that single score. The full stack
            // SMA1>SMA2>SMA3>SMA4 scores 5, and its reverse, M5, scores -5.
            FormulaData P5 = IF(((( SMA1 > SMA2  ) & (  SMA2 >  SMA3  )) & (  SMA3 >  SMA4  )),  5,  0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(((( SMA1 > SMA2  ) & (  SMA2 >  SMA4  )) & (  SMA4 >  SMA3  )),  4,  0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(((( SMA1  >  SMA3 ) & (  SMA3 >  SMA2  )) & (  SMA2 >  SMA4  )),  4,  0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(((( SMA2 > SMA1  ) & (  SMA1 >  SMA3  )) & (  SMA3 >  SMA4  )),  4,  0);
            Con4C.Name = "Con4C";
            // Summing the sub-conditions acts as an OR, since they are mutually exclusive and
            // share the same value.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(((( SMA2  > SMA1  ) & (  SMA1  > SMA4  )) & (  SMA4  > SMA3  )),  3,  0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(((( SMA1 > SMA3 ) & (  SMA3 >  SMA4  )) & (  SMA4 >  SMA2  )),  2,  0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(((( SMA1 > SMA4 ) & (  SMA4 >  SMA2  )) & (  SMA2 >  SMA3  )),  2,  0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(((( SMA2 > SMA3 ) & (  SMA3 >  SMA1  )) & (  SMA1 >  SMA4  )),  2,  0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(((( SMA3 > SMA1 ) & (  SMA1 >  SMA2  )) & (  SMA2 >  SMA4  )),  2,  0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(((( SMA1 > SMA4 ) & (  SMA4 >  SMA3  )) & (  SMA3 >  SMA2  )),  1,  0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(((( SMA3 > SMA2 ) & (  SMA2 >  SMA1  )) & (  SMA1 >  SMA4  )),  1,  0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Negative scores mirror the positive ones with the order reversed, e.g. Con4A's
            // 1>2>4>3 becomes ConM4A's 3>4>2>1.
            FormulaData M5 = IF(((( SMA4  > SMA3 ) & (  SMA3 >  SMA2  )) & (  SMA2 >  SMA1 ) ), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(((( SMA3 > SMA4 ) & (  SMA4 >  SMA2  )) & (  SMA2 >  SMA1  )), -4,  0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(((( SMA4 >  SMA2 ) & (  SMA2 >  SMA3  )) & (  SMA3 >  SMA1  )), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(((( SMA4 >  SMA3 ) & (  SMA3 >  SMA1 ) ) & (  SMA1 >  SMA2  )), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(((( SMA3  > SMA4  ) & (  SMA4 >  SMA1 ) ) & (  SMA1  > SMA2 ) ), -3,  0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(((( SMA2 >  SMA4 ) & (  SMA4 >  SMA3  )) & (  SMA3 >  SMA1  )), -2,  0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(((( SMA3 >  SMA2 ) & (  SMA2 >  SMA4  )) & (  SMA4 >  SMA1  )), -2,  0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(((( SMA4 >  SMA1 ) & (  SMA1 >  SMA3  )) & (  SMA3 >  SMA2  )), -2,  0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(((( SMA4 >  SMA2  )& (  SMA2 >  SMA1  )) & (  SMA1 >  SMA3  )), -2,  0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(((( SMA2 >  SMA3 ) & (  SMA3 >  SMA4  )) & (  SMA4 >  SMA1  )), -1,  0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(((( SMA4 >  SMA1 ) & (  SMA1 >  SMA2  )) & (  SMA2 >  SMA3  )), -1,  0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Range is -5..5. A tie between any two averages, and the orderings
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, match no condition and score 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 +M4 +M3 +M2 +M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            
            // The nested MAX and MIN calls give the high and low of the current bar and the ten
            // before it (11 bars). If the close beats the previous bar's 11-bar high, D19 becomes
            // the current 11-bar low; otherwise it is the current 11-bar high.
            FormulaData D19 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))));
            D19.Name = "D19";

            // Mirror of D19: a close below the previous bar's 11-bar low sets D20 to the current
            // 11-bar high; otherwise D20 is the current 11-bar low.
            FormulaData D20 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))));
            D20.Name = "D20";

            // On the first breakout bar, D19 drops from the 11-bar high, which the prior close
            // cannot exceed, to the 11-bar low. The close therefore moves above it and A11 fires.
            // B11 fires the same way when D20 rises above the close on a breakdown.
            FormulaData A11 = CROSS(C, D19);
            A11.Name = "A11";
            FormulaData B11 = CROSS(D20, C);
            B11.Name = "B11";

            // Fewer bars since A11 than since B11 means the upward break is the more recent one,
            // and the score must also be positive.
            FormulaData Long = (BARSSINCE(A11) < BARSSINCE(B11)) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = (BARSSINCE(A11) > BARSSINCE(B11)) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
            LongFill.SetAttrs("Brush#50008000");
            FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
            ShortFill.SetAttrs("Brush#50800000");
            // Shades from 0 to 1 on bars that are neither Long nor Short.
            FormulaData AllFill = FILLRGN(Long == 0 & Short == 0 , 0, 1);
            AllFill.SetAttrs("Brush#501E90FF");

            // Only the two state series and the three fills are returned; the averages and scores
            // stay internal to Run.
            return new FormulaPackage(new FormulaData[] { Long, Short, LongFill, ShortFill, AllFill}, "");
        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
