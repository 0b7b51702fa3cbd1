/*
 * Marks the bar where a short setup begins, using two checks. The first check averages each bar's
 * open, high, low and close, smooths that with four moving averages whose periods come from N1 to
 * N4, and scores the order of those averages from -5 to 5. The second check is a force index:
 * volume times the close change, smoothed by EMAs of 3, 5 and 8 bars, with each EMA's sign counted
 * as a vote. Short holds when both the score and the vote are negative, and Event pulses when
 * Short switches on. DataProvider is assigned first, ahead of every read of O, H, L, C and V.
 */
using System;

using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using System.Runtime.CompilerServices;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_3_Force_Index_Osc_Short  : FormulaBase 
    {       
        
        /// <summary>
        /// Run passes these fields to MA as periods. The constructor registers integer parameters
        /// under the same names, with first values 5, 20, 60 and 120.
        /// </summary>
        public Double N1 ;
        public Double N2 ;
        public Double N3 ;
        public Double N4 ;
        
        
        #region Constructor
        public HK_4_MA_Rank_w_3_Force_Index_Osc_Short() 
        {
            // Only the relative order of the four averages is scored, so nothing here requires
            // N1<N2<N3<N4. With the first values given, SMA1 is the quickest line and SMA4 the
            // slowest.
            AddParam("N1", "5", "2", "200", "" , FormulaParamType.ParamInt);
            AddParam("N2", "20", "4", "250", "" , FormulaParamType.ParamInt);
            AddParam("N3", "60", "8", "300", "" , FormulaParamType.ParamInt);
            AddParam("N4", "120", "10", "350", "" , FormulaParamType.ParamInt);
        }
        #endregion
        
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return "" ; } }
        
        public override FormulaPackage Run(IDataProvider DP)
        {     
            DataProvider = DP;
            
            // Each bar's price is the mean of its open, high, low and close. For example, O=10,
            // H=12, L=9 and C=11 give 42/4 = 10.5.
            FormulaData Pri  = (O + H + L + C) / 4;
            Pri.Name = "Price";
            
            
            FormulaData SMA1   = MA(Pri, N1);
            SMA1.Name = "SMA1"; // rename the array - optional
            FormulaData SMA2   = MA(Pri, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3   = MA(Pri, N3);
            SMA3.Name = "SMA3"; 
            FormulaData SMA4   = MA(Pri, N4);
            SMA4.Name = "SMA4"; 
            
            // Each IF tests one strict order of all four averages. The orders exclude each other,
            // so on any bar at most one condition below is true. P5 is the full stack
            // SMA1>SMA2>SMA3>SMA4, so values of 12, 11, 10 and 9 give 5.
            FormulaData P5    = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            // This adds conditions that exclude each other, so P4 is 0 or 4, never 8 or 12. P2,
            // P1, M4, M2 and M1 work the same way.
            FormulaData P4    = ((Con4A + Con4B + Con4C)) ;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData P3    = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con2A    = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B    = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C    = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D    = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2       = ((Con2A + Con2B + Con2C + Con2D)) ;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con1A    = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B    = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1       = ((Con1A + Con1B)) ;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            
            
            // The negative side mirrors the positive one. M5 is the full reverse stack
            // SMA4>SMA3>SMA2>SMA1, scored -5.
            FormulaData M5    = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4    = ((ConM4A + ConM4B + ConM4C)) ;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData M3    = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM2A    = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B    = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C    = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D    = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2       = ((ConM2A + ConM2B + ConM2C + ConM2D)) ;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM1A    = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B    = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1       = ((ConM1A + ConM1B)) ;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            
            // Total ranges from -5 to 5. It is 0 when any two averages are equal, because every
            // test uses a strict >. It is also 0 for the orders SMA2>SMA4>SMA1>SMA3 and
            // SMA3>SMA1>SMA4>SMA2, which no condition lists.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1 ;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            
            // The raw force is volume times the close change from the previous bar. For example,
            // V=1000 with C moving from 10 to 10.5 gives 500. Its sign always follows the close
            // change.
            FormulaData RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";
            FormulaData fi1 = EMA(RAW, 3);
            fi1.Name = "FI1"; 
            fi1.SetAttrs("ColorGreen");
            FormulaData fi2 = EMA(RAW, 5);
            fi2.Name = "FI2"; 
            fi2.SetAttrs("ColorRed");
            FormulaData fi3 = EMA(RAW, 8);
            fi3.Name = "FI3"; 
            fi3.SetAttrs("ColorBlue");
            // A value of exactly 0 votes -1, the same as a negative one.
            FormulaData Con1 = IF(fi1 > 0, 1, -1);
            Con1.Name = "Con1";
            FormulaData Con2 = IF(fi2 > 0, 1, -1);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(fi3 > 0, 1, -1);
            Con3.Name = "Con3";
            // Z is -3, -1, 1 or 3 and never 0, so Z>0 means at least two of the three EMAs are
            // positive.
            FormulaData Z    = (Con1 + Con2 + Con3) ;
            Z.Name = "Z";
            
            FormulaData Long   = Total > 0 & Z > 0;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");
            // Short needs both a bearish rank and a bearish force-index majority. For example,
            // Total=-4 with Z=-1 gives 1, while Total=-4 with Z=1 gives 0.
            FormulaData Short  = Total < 0 & Z < 0;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");
            // Neutral is 1 when neither side holds. Long and Short are never both 1, because Total
            // cannot be both above and below 0.
            FormulaData Neutral  = NOT(Long) & NOT (Short) ;
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");
            
            
            // Short is only 0 or 1, so it crosses 0.5 only on a bar where it turns from 0 to 1.
            // For example, Short of 0,1,1,0,1 gives Event of 0,1,0,0,1.
            FormulaData Event  = CROSSABOVE (Short, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            
            // Only Event goes into the package. The names and attributes set on the other series
            // do not reach the output through this return.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        
    }

}
