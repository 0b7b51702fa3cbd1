/*
 * Scores each bar's trend by how four moving averages of the bar's mean price are ordered, then
 * raises a long entry event. Each of 22 fixed strict orderings of the averages gives a score from
 * 5 down to -5, and each negative score belongs to the reverse of a positive ordering; these
 * scores add up to Total. A bar is Long when the more recent of two candle patterns was the
 * bullish one and Total is above zero, and Short in the mirror case. Run returns shaded Long and
 * Short regions plus an Event series that fires on the bar where Long turns on.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_3_w_4MA_Rank_Long : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the periods of the four averages in Run, shortest first with the listed
        /// values; N appears in the shown code only as text inside the Aroon formula strings.
        /// </summary>
        public double N, N1, N2, N3, N4;

        public HK_PS_Pattern_Trading_System_3_w_4MA_Rank_Long()
        {
            // Registers the five parameters by name; Run reads N1 to N4, whose first listed values
            // are 5, 20, 60 and 120, as average periods.
            AddParam("N", "14", "2", "100", "", FormulaParamType.Integer);
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Mean of the bar's four prices; for example O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
            FormulaData Price = ((O + H + L + C) / 4);
            Price.Name = "Price";

            FormulaData SMA1 = MA(Price, N1);
            FormulaData SMA2 = MA(Price, N2);
            FormulaData SMA3 = MA(Price, N3);
            FormulaData SMA4 = MA(Price, N4);

            SMA1.Name = "SMA1";
            SMA2.Name = "SMA2";
            SMA3.Name = "SMA3";
            SMA4.Name = "SMA4";

            // Every condition is a strict, complete ordering of the four averages, so at most one
            // holds on a bar and Total equals that single score; any tie between two averages
            // makes every condition false. Fastest average on top down to slowest at the bottom
            // scores 5.
            FormulaData P5 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 5d, 0d);                                
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 4d, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 4d, 0);
            Con4C.Name = "Con4C";

            // Con4A, Con4B and Con4C exclude each other, so their sum is either 4 or 0, never 8 or
            // 12.
            FormulaData P4 = (Con4A + Con4B + Con4C);
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 3d, 0d);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";

            FormulaData Con2B = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";

            FormulaData Con2C = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";

            FormulaData Con2D = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";

            FormulaData P2 = (Con2A + Con2B + Con2C + Con2D);
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), 1, 0d);
            Con1A.Name = "Con1A";

            FormulaData Con1B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";

            FormulaData P1 = (Con1A + Con1B);
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative score reverses a positive ordering: 4>3>2>1 is the reverse of P5's
            // 1>2>3>4 and scores -5.
            FormulaData Temp5 = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -5, 0);
            Temp5.Name = "M5";
            Temp5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";

            FormulaData ConM4B = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";

            FormulaData ConM4C = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";

            FormulaData Temp4 = (ConM4A + ConM4B + ConM4C);
            Temp4.Name = "M4";
            Temp4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData Temp3 = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -3d, 0d);
            Temp3.Name = "M3";
            Temp3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";

            FormulaData ConM2B = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";

            FormulaData ConM2C = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";

            FormulaData ConM2D = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";

            FormulaData Temp2 = (ConM2A + ConM2B + ConM2C + ConM2D);
            Temp2.Name = "M2";
            Temp2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";

            FormulaData Temp1 = (ConM1A + ConM1B);
            Temp1.Name = "M1";
            Temp1.SetAttrs("Width2,PointDot,ColorRed");

            // Orderings 2>4>1>3 and 3>1>4>2 match no condition, so Total is 0 on them. For
            // example, SMA2>SMA1>SMA4>SMA3 sets only P3 and gives Total 3.
            FormulaData Total = (P5 + P4 + P3 + P2 + P1 + Temp5 + Temp4 + Temp3 + Temp2 + Temp1);
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            //Price Action
            //Variables
            FormulaData A1 = FML(DP, "Aroon(N)[Up]"); A1.Name = "A1";
            FormulaData A2 = FML(DP, "Aroon(N)[Down]"); A2.Name = "A2";
            FormulaData a = ((A1 == 100) & (A2 == 0)); a.Name = "a";
            FormulaData b = ((A1 == 0) & (A2 == 100)); b.Name = "b";

            // Bullish bar: it closes above its open, opens above the previous close and closes in
            // the upper half of its range. Example: previous close 10, O=10.2, H=11, L=10, C=10.8;
            // the midpoint is 10.5, so a is true.
            a = (C > O & O > REF(C, 1) & C >= (H + L) / 2); a.Name = "a";
            // Bearish mirror of a; a and b cannot both hold on one bar because C>O and C<O exclude
            // each other.
            b = (C < O & O < REF(C, 1) & C <= (H + L) / 2); b.Name = "b";

            // Comparing BARSSINCE values finds which pattern came last: if a was 2 bars ago and b
            // was 5 bars ago, then 2<5, so Long is 1 whenever Total is positive.
            FormulaData Long = ((BARSSINCE(a) < BARSSINCE(b)) & Total > 0); Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = ((BARSSINCE(a) > BARSSINCE(b)) & Total < 0); Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades the area between zero and Long on bars where Long is set; B does the same for
            // Short.
            FormulaData A = FILLRGN((Long > 0), 0, Long); A.SetAttrs("Brush#50008000");

            FormulaData B = FILLRGN((Short > 0), 0, Short); B.SetAttrs("Brush#50800000");

            // Long is 0 or 1, so a cross of 0.5 marks the bar where Long turns on: for Long values
            // 0,0,1,1, Event fires only on the third bar.
            FormulaData EventEdge = CROSS(Long, 0.5); EventEdge.Name = "Event";

            FormulaData[] outputs = { A, B, EventEdge };


            return new FormulaPackage(outputs, "");
        }

        /// <summary>
        /// Same name as the crossing series returned by Run.
        /// </summary>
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
