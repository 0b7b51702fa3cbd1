/*
 * Builds three chart formulas in the HK category that combine signals on the C series into long
 * and short states and shade them. Each Run builds its series in order from the provider it is
 * given. The series a and b compare LRC(C,N) with MA(C,N), and BARSSINCE tells which of the two
 * held more recently. That state is gated by a trend filter: a 65-bar test in the first class, and
 * a score for how four averages of (O+H+L+C)/4 are ordered in the other two. The two ranked
 * classes differ only in whether Event follows Long or Short.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Gates the a/b state with TD and outputs Long, Short and their shaded regions, with no event
    /// series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_65CC : FormulaBase
    {
        /// <summary>
        /// Window length for both LRC and MA in Run, registered under the same name in the
        /// constructor.
        /// </summary>
        public double N;
        public HK_PS_Linear_Regression_Crossover_w_65CC()
        {
            AddParam("N", "21", "2", "100", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Comes first so that every series below is built after the provider passed in is in
            // place.
            DataProvider = DP;
            // TD is -1 when C was under MA(C,65) on all five recent bars, that is, the 5-bar sum
            // of the 1/0 comparison exceeds 4. It is 1 when C was above it on all five, and 0
            // otherwise. The down test is checked first, and the two cases cannot both hold.
            var TD = IF(SUM(C < MA(C,65),5) > 4, -1, IF(SUM(C > MA(C,65),5) > 4,1,0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
            // a and b are strict, so on a bar where LRC equals MA neither one holds.
            var a = LRC(C,N) > MA(C,N); a.Name = "a";
            var b = LRC(C,N) < MA(C,N); b.Name = "b";
            // Long holds when a happened more recently than b, giving a smaller bar count, and TD
            // is up. For example, if a held 2 bars ago and b 7 bars ago, 2 < 7 and Long follows
            // TD.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            // This is the mirror of Long. Equal bar counts make both Long and Short false.
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            // This shades the area between 0 and Long only on bars where Long is above 0. st2 does
            // the same for Short.
            var st = FILLRGN(Long > 0,0,Long); st.SetAttrs("Brush#50008000");
            var st2 = FILLRGN(Short > 0,0,Short); st2.SetAttrs("Brush#50800000");
            return new FormulaPackage(new FormulaData[]{Long,Short,st,st2}); 
        }
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
    
    /// <summary>
    /// Scores the ordering of four averages into Total, uses it instead of TD as the gate, and
    /// marks bars where Long turns on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_4MA_Rank_Long : FormulaBase
    {
        /// <summary>
        /// N sets the LRC/MA window for a and b. N1 to N4 set the windows of SMA1 to SMA4, which
        /// are registered with increasing values.
        /// </summary>
        public double N;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_PS_Linear_Regression_Crossover_w_4MA_Rank_Long()
        {
            AddParam("N", "21", "2", "100", "");
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "20", "4", "250", "");
            AddParam("N3", "60", "8", "300", "");
            AddParam("N4", "120", "16", "350", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The average of O, H, L and C is the input for all four MA series, while a and b
            // below still use C.
            var Price = (O+H+L+C)/4; Price.Name = "Price";
            var SMA1 = MA(Price,N1); SMA1.Name = "SMA1";
            var SMA2 = MA(Price,N2); SMA2.Name = "SMA2";
            var SMA3 = MA(Price,N3); SMA3.Name = "SMA3";
            var SMA4 = MA(Price,N4); SMA4.Name ="SMA4";

            // Each IF tests one strict ordering of the four averages and yields its score or 0. P5
            // is the fully stacked order SMA1 > SMA2 > SMA3 > SMA4.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,5,0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A  = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,4,0);Con4A.Name = "Con4A";
            var Con4B = IF (SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,4,0); Con4B.Name = "Con4B";
            var Con4C = IF (SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,4,0); Con4C.Name = "Con4C";
            // Orderings with the same score are summed. They exclude each other, so P4 is 4 or 0.
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,3,0); P3.Name ="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,2,0); Con2A.Name ="Con2A"; 
            var Con2B= IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,2,0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,2,0); Con2C.Name ="Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,2,0); Con2D.Name ="Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,1,0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,1,0); Con1B.Name ="Con1B";
            var P1 = Con1A +Con1B; P1.Name ="P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative scores mirror the positive ones. M5 is the fully reversed order, and
            // each M group inverts the orderings of the matching P group.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-5,0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-4,0); ConM4A.Name ="ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3  & SMA3 > SMA1,-4,0); ConM4B.Name ="ConM4B";
            var ConM4C = IF ( SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-4,0); ConM4C.Name ="ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name ="M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-3,0); M3.Name ="M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-2,0); ConM2A.Name ="ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-2,0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-2,0); ConM2C.Name ="ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-2,0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A =IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-1,0); ConM1A.Name = "ConM1A";
            var ConM1B =IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-1,0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
           
            // At most one ordering holds on a bar, so Total is one of -5 to 5 or 0. The two
            // orderings not listed, SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2, give
            // 0, as do bars with tied averages. For example, SMA2 > SMA1 > SMA4 > SMA3 gives 3.
            var Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name = "Total";Total.SetAttrs("ColorBlack");

            var a = LRC(C,N) > MA(C,N); a.Name = "a";
            var b = LRC(C,N) < MA(C,N); b.Name = "b";
            // Only the sign of Total matters here. Any positive ordering score lets Long through
            // when a is the more recent condition.
            var Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            var st = FILLRGN(Long > 0,0,Long); st.SetAttrs("Brush#50008000");
            var st2 = FILLRGN(Short > 0,0,Short); st2.SetAttrs("Brush#50800000");
            // Event marks the bar where Long rises through 0.5, that is, from false to true.
            var Event = CROSS(Long,0.5);Event.Name = "Event";

            // Only the shaded regions and Event are output. Total and the score parts are computed
            // only to build Long and Short.
            return new FormulaPackage(new FormulaData[]{st,st2,Event}); 
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Same scoring and gating as the long-event class, but Event fires when Short turns on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_4MA_Rank_Short : FormulaBase
    {
        public double N;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_PS_Linear_Regression_Crossover_w_4MA_Rank_Short()
        {
            AddParam("N", "21", "2", "100", "");
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "20", "4", "250", "");
            AddParam("N3", "60", "8", "300", "");
            AddParam("N4", "120", "16", "350", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var Price = (O+H+L+C)/4; Price.Name = "Price";
            var SMA1 = MA(Price,N1); SMA1.Name = "SMA1";
            var SMA2 = MA(Price,N2); SMA2.Name = "SMA2";
            var SMA3 = MA(Price,N3); SMA3.Name = "SMA3";
            var SMA4 = MA(Price,N4); SMA4.Name ="SMA4";

            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,5,0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A  = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,4,0);Con4A.Name = "Con4A";
            var Con4B = IF (SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,4,0); Con4B.Name = "Con4B";
            var Con4C = IF (SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,4,0); Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,3,0); P3.Name ="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,2,0); Con2A.Name ="Con2A"; 
            var Con2B= IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,2,0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,2,0); Con2C.Name ="Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,2,0); Con2D.Name ="Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,1,0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,1,0); Con1B.Name ="Con1B";
            var P1 = Con1A +Con1B; P1.Name ="P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-5,0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-4,0); ConM4A.Name ="ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3  & SMA3 > SMA1,-4,0); ConM4B.Name ="ConM4B";
            var ConM4C = IF ( SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-4,0); ConM4C.Name ="ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name ="M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-3,0); M3.Name ="M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-2,0); ConM2A.Name ="ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-2,0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-2,0); ConM2C.Name ="ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-2,0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A =IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-1,0); ConM1A.Name = "ConM1A";
            var ConM1B =IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-1,0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
           
            var Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name = "Total";Total.SetAttrs("ColorBlack");

            // Same a/b test as the other classes, with N as the window for both LRC and MA.
            var a = LRC(C,N) > MA(C,N); a.Name = "a";
            var b = LRC(C,N) < MA(C,N); b.Name = "b";
            var Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            var st = FILLRGN(Long > 0,0,Long); st.SetAttrs("Brush#50008000");
            var st2 = FILLRGN(Short > 0,0,Short); st2.SetAttrs("Brush#50800000");
            // Crossing 0.5 picks out the first bar of each run where Short is true.
            var Event = CROSS(Short,0.5);Event.Name = "Event";

            // The order st, st2, Event matches the long-event class, so both can be read the same
            // way.
            return new FormulaPackage(new FormulaData[]{st,st2,Event}); 
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
