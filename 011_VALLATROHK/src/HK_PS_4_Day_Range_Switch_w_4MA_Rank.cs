// HK_PS_4_Day_Range_Switch_w_4MA_Rank_Generate
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Scores each bar from -5 to 5 by the order of four moving averages of the bar's mean price,
    /// then combines that score with a four-bar range breakout to mark long, short and neutral
    /// bars.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4. They share their names with the parameters registered in the
        /// constructor, whose defaults are 5, 20, 60 and 120 bars.
        /// </summary>
        public double	N1;
        public double	N2;
        public double	N3;
        public double	N4;

        /// <summary>
        /// Each AddParam gives the default, minimum and maximum as strings, with no step. N1 may
        /// range from 2 to 200 and N4 from 16 to 350, so the periods are not forced into increasing
        /// order.
        /// </summary>
        public HK_PS_4_Day_Range_Switch_w_4MA_Rank()
                {
                    // Adding param (name, val, min, max, incr, formulaParamType)
                    AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
                    AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
                    AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
                    AddParam("N4", "120", "16", "350", "", FormulaParamType.Int);
                }

                public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
                {
                    DataProvider = DP;
                    // Mean of open, high, low and close for each bar; for O=10, H=12, L=9 and
                    // C=11, Price is 10.5.
                    FormulaData Price = (O + H + L + C) / 4;
                    Price.Name = "Price";
                    FormulaData SMA1 = MA(Price, N1);
                    SMA1.Name = "SMA1";
                    FormulaData SMA2 = MA(Price, N2);
                    SMA2.Name = "SMA2";
                    FormulaData SMA3 = MA(Price, N3);
                    SMA3.Name = "SMA3";
                    FormulaData SMA4 = MA(Price, N4);
                    SMA4.Name = "SMA4";
            
					FormulaData P5;
					// Each IF tests one strict descending order of the four averages, so on any
					// bar at most one condition series below is nonzero. SMA1 above SMA2 above
					// SMA3 above SMA4 scores +5.
					P5 = IF(((SMA1 > SMA2 & SMA2 > SMA3) & SMA3 > SMA4), 5, 0);
					P5.Name = "P5";
					P5.SetAttrs("Width2,PointDot,ColorGreen");
					
					FormulaData Con4A;
					Con4A = IF(((SMA1 > SMA2 & SMA2 > SMA4) & SMA4 > SMA3), 4, 0);
					Con4A.Name = "Con4A";
					
					FormulaData Con4B;
					Con4B = IF(((SMA1 > SMA3 & SMA3 > SMA2) & SMA2 > SMA4), 4, 0);
					Con4B.Name = "Con4B";
					
					FormulaData Con4C;
					Con4C = IF(((SMA2 > SMA1 & SMA1 > SMA3) & SMA3 > SMA4), 4, 0);
					Con4C.Name = "Con4C";
					
					FormulaData P4;
					// The three orders scoring 4 exclude each other, so this sum is either 4 or 0.
					P4 = Con4A + Con4B + Con4C;
					P4.Name = "P4";
					P4.SetAttrs("Width2,PointDot,ColorGreen");
					
					FormulaData P3;
					P3 = IF(((SMA2 > SMA1 & SMA1 > SMA4) & SMA4 > SMA3), 3, 0);
					P3.Name = "P3";
					P3.SetAttrs("Width2,PointDot,ColorGreen");
					
					FormulaData Con2A;
					Con2A = IF(((SMA1 > SMA3 & SMA3 > SMA4) & SMA4 > SMA2), 2, 0);
					Con2A.Name = "Con2A";
					
					FormulaData Con2B;
					Con2B = IF(((SMA1 > SMA4 & SMA4 > SMA2) & SMA2 > SMA3), 2, 0);
					Con2B.Name = "Con2B";
					
					FormulaData Con2C;
					Con2C = IF(((SMA2 > SMA3 & SMA3 > SMA1) & SMA1 > SMA4), 2, 0);
					Con2C.Name = "Con2C";
					
					FormulaData Con2D;
					Con2D = IF(((SMA3 > SMA1 & SMA1 > SMA2) & SMA2 > SMA4), 2, 0);
					Con2D.Name = "Con2D";
					
					FormulaData P2;
					// Four mutually exclusive orders score 2, so the sum is either 2 or 0.
					P2 = Con2A + Con2B + Con2C + Con2D;
					P2.Name = "P2";
					P2.SetAttrs("Width2,PointDot,ColorGreen");
					
					FormulaData Con1A;
					Con1A = IF(((SMA1 > SMA4 & SMA4 > SMA3) & SMA3 > SMA2), 1, 0);
					Con1A.Name = "Con1A";
					
					FormulaData Con1B;
					Con1B = IF(((SMA3 > SMA2 & SMA2 > SMA1) & SMA1 > SMA4), 1, 0);
					Con1B.Name = "Con1B";
					
					FormulaData P1;
					P1 = Con1A + Con1B;
					P1.Name = "P1";
					P1.SetAttrs("Width2,PointDot,ColorGreen");
					
					FormulaData M5;
					// Each negative condition is the exact reverse of a positive one. This one
					// reverses P5; likewise ConM4A's SMA3>SMA4>SMA2>SMA1 reverses Con4A's
					// SMA1>SMA2>SMA4>SMA3.
					M5 = IF(((SMA4 > SMA3 & SMA3 > SMA2) & SMA2 > SMA1), -5, 0);
					M5.Name = "M5";
					M5.SetAttrs("Width2,PointDot,ColorRed");
					
					FormulaData ConM4A;
					ConM4A = IF(((SMA3 > SMA4 & SMA4 > SMA2) & SMA2 > SMA1), -4, 0);
					ConM4A.Name = "ConM4A";
					
					FormulaData ConM4B;
					ConM4B = IF(((SMA4 > SMA2 & SMA2 > SMA3) & SMA3 > SMA1), -4, 0);
					ConM4B.Name = "ConM4B";
					
					FormulaData ConM4C;
					ConM4C = IF(((SMA4 > SMA3 & SMA3 > SMA1) & SMA1 > SMA2), -4, 0);
					ConM4C.Name = "ConM4C";
					
					FormulaData M4;
					M4 = ConM4A + ConM4B + ConM4C;
					M4.Name = "M4";
					M4.SetAttrs("Width2,PointDot,ColorRed");
					
					FormulaData M3;
					M3 = IF(((SMA3 > SMA4 & SMA4 > SMA1) & SMA1 > SMA2), -3, 0);
					M3.Name = "M3";
					M3.SetAttrs("Width2,PointDot,ColorRed");
					
					FormulaData ConM2A;
					ConM2A = IF(((SMA2 > SMA4 & SMA4 > SMA3) & SMA3 > SMA1), -2, 0);
					ConM2A.Name = "ConM2A";
					
					FormulaData ConM2B;
					ConM2B = IF(((SMA3 > SMA2 & SMA2 > SMA4) & SMA4 > SMA1), -2, 0);
					ConM2B.Name = "ConM2B";
					
					FormulaData ConM2C;
					ConM2C = IF(((SMA4 > SMA1 & SMA1 > SMA3) & SMA3 > SMA2), -2, 0);
					ConM2C.Name = "ConM2C";
					
					FormulaData ConM2D;
					ConM2D = IF(((SMA4 > SMA2 & SMA2 > SMA1) & SMA1 > SMA3), -2, 0);
					ConM2D.Name = "ConM2D";
					
					FormulaData M2;
					M2 = ConM2A + ConM2B + ConM2C + ConM2D;
					M2.Name = "M2";
					M2.SetAttrs("Width2,PointDot,ColorRed");
					
					FormulaData ConM1A;
					ConM1A = IF(((SMA2 > SMA3 & SMA3 > SMA4) & SMA4 > SMA1), -1, 0);
					ConM1A.Name = "ConM1A";
					
					FormulaData ConM1B;
					ConM1B = IF(((SMA4 > SMA1 & SMA1 > SMA2) & SMA2 > SMA3), -1, 0);
					ConM1B.Name = "ConM1B";
					
					FormulaData M1;
					M1 = ConM1A + ConM1B;
					M1.Name = "M1";
					M1.SetAttrs("Width2,PointDot,ColorRed");
					
					FormulaData Total;
					// Total equals the score of the single matching order, from -5 to 5. It is 0
					// when any two averages are equal, and for SMA2>SMA4>SMA1>SMA3 and
					// SMA3>SMA1>SMA4>SMA2, which no condition tests.
					Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
					Total.Name = "Total";
					Total.SetAttrs("ColorBlack");
					
					// REF(...,1) shifts the highest high of the current and three prior bars back
					// one bar, so the close is compared with the highs of bars one to four back.
					// Above that level, D1 is the lowest low of the latest four bars; otherwise it
					// is the high two bars back.
					FormulaData D1=IF((C>REF(MAX(MAX(H, REF(H,3)),MAX(REF(H,1),REF(H,2))),1)),MIN(MIN(L, REF(L,3)),MIN(REF(L,1),REF(L,2))),REF(H,2));
D1.Name="D1";
// Mirrors D1: a close below the lowest low of bars one to four back sets D2 to the highest high of
// the latest four bars, otherwise D2 is the low two bars back.
FormulaData D2=IF((C<REF(MIN(MIN(L, REF(L,3)),MIN(REF(L,1),REF(L,2))),1)),MAX(MAX(H, REF(H,3)),MAX(REF(H,1),REF(H,2))),REF(L,2));
D2.Name="D2";
// a marks closes crossing up through D1; b marks closes crossing down through D2.
FormulaData a=CROSS(C,D1);
a.Name="a";
FormulaData b=CROSS(D2,C);
b.Name="b";
// Long requires the last upward cross to be more recent than the last downward one and the score
// to be positive. For example, a three bars ago and b ten bars ago gives 3 < 10. Short needs the
// opposite, so both cannot hold on one bar.
FormulaData Long=BARSSINCE(a) < BARSSINCE(b) & Total > 0;
Long.Name="Long";
Long.SetAttrs("ColorGreen");
FormulaData Short=BARSSINCE(a) > BARSSINCE(b) & Total < 0;
Short.Name="Short";
Short.SetAttrs("ColorRed");
FormulaData a1=(Long>0);
FormulaData b1=(Short>0);
// Neither state holds when the crosses and the score disagree in sign, or when Total is 0.
FormulaData b2=(Long==0)&(Short==0);
// FILLRGN shades from 0 up to the given series where its condition holds. The neutral fill uses a
// constant 1, the same height as a true Long or Short.
FormulaData LongOnly=FILLRGN(a1,0,Long);
LongOnly.SetAttrs("Brush#50008000");
FormulaData ShortOnly=FILLRGN(b1,0,Short);
ShortOnly.SetAttrs("Brush#50800000");
FormulaData LongAndShort=FILLRGN(b2,0,1);
LongAndShort.SetAttrs("Brush#501E90FF");

                    // Only these five series are returned; the averages, scores and breakout
                    // levels stay internal.
                    return new FormulaPackage(new FormulaData[] { Long, Short, LongOnly, ShortOnly, LongAndShort }, "");
                }

            public override string LongName { get { return "System"; } }
            public override string Description { get { return ""; } }
        }

}
