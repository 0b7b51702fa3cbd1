// HK_PS_4_Day_Range_Switch_w_4MA_Rank_Long
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Repeats the order score and breakout logic of HK_PS_4_Day_Range_Switch_w_4MA_Rank, but
    /// returns only the long and short fills plus an event on the first bar of each long state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_4MA_Rank_Long : FormulaBase
    {
        /// <summary>
        /// Averaging periods, paired by name with the parameters added in the constructor (defaults
        /// 5, 20, 60, 120).
        /// </summary>
        public double	N1;
        public double	N2;
        public double	N3;
        public double	N4;

        /// <summary>
        /// Bounds are passed as strings with an empty step. The ranges overlap, so N1 can exceed N2
        /// and the averages need not be ordered by period.
        /// </summary>
        public HK_PS_4_Day_Range_Switch_w_4MA_Rank_Long()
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
                    // Per-bar mean of OHLC; O=10, H=12, L=9 and C=11 give 10.5.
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
					// Every condition is a strict full order of the four averages, so at most one
					// is true per bar; this fully stacked order scores 5.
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
					// The three 4-point orders exclude each other, leaving 4 or 0.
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
					// The minus conditions reverse the plus ones one for one, so each score from
					// -5 to -1 covers as many orders as its positive counterpart.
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
					// Holds the single matching score. Ties, and the orders SMA2>SMA4>SMA1>SMA3
					// and SMA3>SMA1>SMA4>SMA2, leave it at 0.
					Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
					Total.Name = "Total";
					Total.SetAttrs("ColorBlack");
					
					// The shifted four-bar maximum covers the highs one to four bars back. A close
					// above it switches D1 to the current four-bar lowest low; otherwise D1 is the
					// high two bars back.
					FormulaData D1=IF((C>REF(MAX(MAX(H, REF(H,3)),MAX(REF(H,1),REF(H,2))),1)),MIN(MIN(L, REF(L,3)),MIN(REF(L,1),REF(L,2))),REF(H,2));
D1.Name="D1";
// Symmetric to D1, using the lowest low to trigger and the highest high as the level.
FormulaData D2=IF((C<REF(MIN(MIN(L, REF(L,3)),MIN(REF(L,1),REF(L,2))),1)),MAX(MAX(H, REF(H,3)),MAX(REF(H,1),REF(H,2))),REF(L,2));
D2.Name="D2";
FormulaData a=CROSS(C,D1);
a.Name="a";
FormulaData b=CROSS(D2,C);
b.Name="b";
// Long needs a more recent up-cross than down-cross and a positive score; a up-cross 2 bars ago
// against a down-cross 7 bars ago qualifies. Short's opposite test means the two never coincide.
FormulaData Long=BARSSINCE(a) < BARSSINCE(b) & Total > 0;
Long.Name="Long";
Long.SetAttrs("ColorGreen");
FormulaData Short=BARSSINCE(a) > BARSSINCE(b) & Total < 0;
Short.Name="Short";
Short.SetAttrs("ColorRed");
FormulaData a1=(Long>0);
FormulaData b1=(Short>0);
// Shades from 0 up to Long or Short while that state holds; unlike the System formula, this one
// has no neutral fill.
FormulaData LongOnly=FILLRGN(a1,0,Long);
LongOnly.SetAttrs("Brush#50008000");
FormulaData ShortOnly=FILLRGN(b1,0,Short);
ShortOnly.SetAttrs("Brush#50800000");
FormulaData Event;
// Long is 0 or 1, so crossing 0.5 fires only on the bar where Long turns on. It cannot fire again
// until Long has dropped back to 0.
Event=CROSS(Long,0.5);
Event.Name="Event";

                    // The averages, scores and breakout levels are not returned; only the two
                    // fills and Event are.
                    return new FormulaPackage(new FormulaData[] { LongOnly, ShortOnly, Event }, "");
                }

            public override string LongName { get { return "Event"; } }
            public override string Description { get { return ""; } }
        }
}
