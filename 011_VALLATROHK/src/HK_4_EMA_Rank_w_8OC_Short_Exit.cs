/*
 * Scores the ordering of four exponential averages of the bar's mean price from -5 to 5, then
 * signals when a combined trend state leaves its short reading. Each IF maps one strict ordering
 * of SMA1..SMA4 to a fixed value, and the orderings within a rank are summed. At most one ordering
 * holds per bar, so Total is that ordering's value or 0. Sys gates Total with an 8-bar
 * close-versus-open comparison, and only Event, the upward cross of Sys through -0.5, is packaged.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_8OC_Short_EXit : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the EMA periods for SMA1..SMA4, and their defaults of 5, 20, 60 and 120 run
        /// from fastest to slowest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_4_EMA_Rank_w_8OC_Short_EXit()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Int);
        }
        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Mean of open, high, low and close: for example, 10, 12, 9 and 11 give 10.5.
            var Price = (O + H + L + C) / 4; Price.Name = "Price";
            var SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            var SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            var SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            var SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";
            // Averages stacked fast over slow, such as 10, 9, 8 and 7, score 5. Each positive
            // ordering has its exact reverse among the negative ones, so M5 scores that reversed
            // stack -5.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // The three conditions are mutually exclusive, so P4 is 4 or 0 and never 8 or 12.
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // The code scores 22 of the 24 strict orderings. SMA2>SMA4>SMA1>SMA3,
            // SMA3>SMA1>SMA4>SMA2 and any tie between averages leave Total at 0.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // A and B average the last 8 closes and the last 8 opens, so A > B means closes have
            // sat above opens on balance.
            var A = MA(C, 8); A.Name = "A";
            var B = MA(O, 8); B.Name = "B";
            // Sys is 1 only when the rank and the candle bias both point up, and -1 only when both
            // point down. It is 0 when they disagree or Total is 0.
            var Sys = IF(Total > 0 & A > B, 1, IF(Total < 0 & A < B, -1, 0)); Sys.Name = "Sys";
            Sys.SetAttrs("ColorBlack");

            // Fires when Sys rises from -1 to 0 or 1, for example after Total -4 with A < B, then
            // Total 2 on the next bar. A move between 0 and 1 does not cross -0.5.
            var Event = CROSSABOVE(Sys, -0.5); Event.Name = "Event";
            return new FormulaPackage(new[] { Event }, "");
        }

    }
}
