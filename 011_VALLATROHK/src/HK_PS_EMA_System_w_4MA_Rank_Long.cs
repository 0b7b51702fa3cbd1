/*
 * Scores how four simple moving averages of the bar's mean price are ranked, from +5 to -5, and
 * marks the bar where a long condition starts. Run builds the averages from N1 to N4 and gives
 * each strict ordering a score. It sums the ten score series into Total. The direction of the
 * N-bar EMA of the close must agree with the sign of Total for Long or Short to hold. The package
 * returned holds the two shaded regions and Event.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_EMA_System_w_4MA_Rank_Long : FormulaBase
    {
        /// <summary>
        /// N is the EMA period for the direction test, and N1 to N4 are the four SMA periods; the
        /// field names match the names registered in the constructor.
        /// </summary>
        public double N;
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_EMA_System_w_4MA_Rank_Long()
        {
            // Each parameter is given a default, a lower bound and an upper bound, so the default
            // periods are 2, 5, 20, 60 and 120.
            AddParam("N", "2", "2", "100", "", FormulaParamType.Range);
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Range);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Range);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Range);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Range);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

#region Code
FormulaData Price = (O + H + L + C) / 4;
Price.Name = "Price";
FormulaData SMA1 = MA(Price ,N1);
SMA1.Name = "SMA1";
FormulaData SMA2 = MA(Price ,N2);
SMA2.Name = "SMA2";
FormulaData SMA3 = MA(Price ,N3);
SMA3.Name = "SMA3";
FormulaData SMA4 = MA(Price ,N4);
SMA4.Name = "SMA4";
// Each IF is nonzero for only one strict ordering, so at most one score series is nonzero on a
// bar. For example, SMA1 10.5, SMA3 10.4, SMA2 10.2 and SMA4 10.0 match only Con4B, which gives
// Total 4.
FormulaData P5 = IF(SMA1> SMA2 & SMA2>SMA3 & SMA3>SMA4 ,5 , 0) ;
P5.Name = "P5";
P5.SetAttrs("Width2,PointDot,ColorGreen");
FormulaData Con4A = IF(SMA1> SMA2 & SMA2>SMA4 & SMA4>SMA3 ,4 , 0) ;
Con4A.Name = "Con4A";
FormulaData Con4B = IF(SMA1> SMA3 & SMA3>SMA2 & SMA2>SMA4 ,4 , 0) ;
Con4B.Name = "Con4B";
FormulaData Con4C = IF(SMA2> SMA1 & SMA1>SMA3 & SMA3>SMA4 ,4 , 0) ;
Con4C.Name = "Con4C";
FormulaData P4 = Con4A + Con4B + Con4C ;
P4.Name = "P4";
P4.SetAttrs("Width2,PointDot,ColorGreen");
FormulaData P3 = IF(SMA2> SMA1 & SMA1>SMA4 & SMA4>SMA3 ,3 , 0) ;
P3.Name = "P3";
P3.SetAttrs("Width2,PointDot,ColorGreen");
FormulaData Con2A = IF(SMA1> SMA3 & SMA3>SMA4 & SMA4>SMA2 ,2 , 0) ;
Con2A.Name = "Con2A";
FormulaData Con2B = IF(SMA1> SMA4 & SMA4>SMA2 & SMA2>SMA3 ,2 , 0) ;
Con2B.Name = "Con2B";
FormulaData Con2C = IF(SMA2> SMA3 & SMA3>SMA1 & SMA1>SMA4 ,2 , 0) ;
Con2C.Name = "Con2C";
FormulaData Con2D = IF(SMA3> SMA1 & SMA1>SMA2 & SMA2>SMA4 ,2 , 0) ;
Con2D.Name = "Con2D";
FormulaData P2 = Con2A + Con2B + Con2C + Con2D ;
P2.Name = "P2";
P2.SetAttrs("Width2,PointDot,ColorGreen");
FormulaData Con1A = IF(SMA1> SMA4 & SMA4>SMA3 & SMA3>SMA2 ,1 , 0) ;
Con1A.Name = "Con1A";
FormulaData Con1B = IF(SMA3> SMA2 & SMA2>SMA1 & SMA1>SMA4 ,1 , 0) ;
Con1B.Name = "Con1B";
FormulaData P1 = Con1A + Con1B ;
P1.Name = "P1";
P1.SetAttrs("Width2,PointDot,ColorGreen");
FormulaData M5 = IF(SMA4> SMA3 & SMA3>SMA2 & SMA2>SMA1 ,-5, 0) ;
M5.Name = "M5";
M5.SetAttrs("Width2,PointDot,ColorRed");
FormulaData ConM4A = IF(SMA3> SMA4 & SMA4>SMA2 & SMA2>SMA1 ,-4, 0) ;
ConM4A.Name = "ConM4A";
FormulaData ConM4B = IF(SMA4> SMA2 & SMA2>SMA3 & SMA3>SMA1 ,-4, 0) ;
ConM4B.Name = "ConM4B";
FormulaData ConM4C = IF(SMA4> SMA3 & SMA3>SMA1 & SMA1>SMA2 ,-4, 0) ;
ConM4C.Name = "ConM4C";
FormulaData M4 = ConM4A + ConM4B + ConM4C ;
M4.Name = "M4";
M4.SetAttrs("Width2,PointDot,ColorRed");
FormulaData M3 = IF(SMA3> SMA4 & SMA4>SMA1 & SMA1>SMA2 ,-3, 0) ;
M3.Name = "M3";
M3.SetAttrs("Width2,PointDot,ColorRed");
FormulaData ConM2A = IF(SMA2> SMA4 & SMA4>SMA3 & SMA3>SMA1 ,-2, 0) ;
ConM2A.Name = "ConM2A";
FormulaData ConM2B = IF(SMA3> SMA2 & SMA2>SMA4 & SMA4>SMA1 ,-2, 0) ;
ConM2B.Name = "ConM2B";
FormulaData ConM2C = IF(SMA4> SMA1 & SMA1>SMA3 & SMA3>SMA2 ,-2, 0) ;
ConM2C.Name = "ConM2C";
FormulaData ConM2D = IF(SMA4> SMA2 & SMA2>SMA1 & SMA1>SMA3 ,-2, 0) ;
ConM2D.Name = "ConM2D";
FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D ;
M2.Name = "M2";
M2.SetAttrs("Width2,PointDot,ColorRed");
FormulaData ConM1A = IF(SMA2> SMA3 & SMA3>SMA4 & SMA4>SMA1 ,-1, 0) ;
ConM1A.Name = "ConM1A";
FormulaData ConM1B = IF(SMA4> SMA1 & SMA1>SMA2 & SMA2>SMA3 ,-1, 0) ;
ConM1B.Name = "ConM1B";
FormulaData M1 = ConM1A + ConM1B ;
M1.Name = "M1";
M1.SetAttrs("Width2,PointDot,ColorRed");
// SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no condition, so Total is 0 there. It is also
// 0 when any two averages are equal.
FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1 ;
Total.Name = "Total";
Total.SetAttrs("ColorBlack");
// a flags an EMA rise against the previous bar and b flags a fall; a flat bar sets neither.
FormulaData a = EMA(C,N) > REF( EMA(C,N) ,1) ;
a.Name = "a";
FormulaData b = EMA(C,N) < REF( EMA(C,N) ,1) ;
b.Name = "b";
// The latest EMA move was a rise when a is more recent than b. A flat bar therefore keeps the
// earlier direction.
FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total >0 ;
Long.Name = "Long";
Long.SetAttrs("ColorGreen");
FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & Total <0 ;
Short.Name = "Short";
Short.SetAttrs("ColorRed");
FormulaData Pass2_Long = FILLRGN(Long>0 ,0 ,Long ) ;
Pass2_Long.SetAttrs("Brush#50008000");
FormulaData Pass3_Short = FILLRGN(Short>0 ,0 ,Short ) ;
Pass3_Short.SetAttrs("Brush#50800000");
// The crossing of 0.5 fires on the bar where Long goes from 0 to 1.
FormulaData Event = CROSS(Long,0.5) ;
Event.Name = "Event";
#endregion

            return new FormulaPackage(new FormulaData[] { Pass2_Long, Pass3_Short, Event }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
