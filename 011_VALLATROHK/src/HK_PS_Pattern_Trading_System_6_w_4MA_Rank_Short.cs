/*
 * Runs the same moving-average ranking and swing test as the long version, and builds every
 * intermediate series identically. The only change is that Event marks the bar where Short
 * switches on rather than Long. Price feeds SMA1..SMA4, and the ordering scores sum into Total.
 * Total is then paired with the direction of the latest swing bar to give Long and Short. Both
 * fills are returned with Event, so the chart still shades long stretches as well as short ones.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_6_w_4MA_Rank_Short : FormulaBase
    {
        /// <summary>
        /// Averaging lengths used by MA in Run, not set anywhere in this class.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// One parameter is added per length field, named after it; the first listed values climb
        /// from 5 to 120.
        /// </summary>
        public HK_PS_Pattern_Trading_System_6_w_4MA_Rank_Short()
        {
            this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Normal);
            this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Normal);
            this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Normal);
            this.AddParam("N4", "120", "16", "350", "", FormulaParamType.Normal);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Every average below smooths this OHLC mean, not the close alone.
            var Price = (this.O + this.H + this.L + this.C) / 4;
            Price.Name = "Price";

            var SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";

            var SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";

            var SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";

            var SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // A strict chain of > comparisons, so equal averages fail it and score 0 instead of 5.
            var P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";

            var Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";

            var Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";

            // Only one of Con4A, Con4B and Con4C can be true on a bar, so the sum stays at 4 or 0.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            // A single ordering scores 3, and M3 below is its exact reverse.
            var P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";

            var Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";

            var Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";

            var Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";

            // Four mutually exclusive orderings, so P2 is 2 or 0.
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";

            var Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";

            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative side reverses each positive ordering, keeping Total symmetric around 0.
            var M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";

            var ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";

            var ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";

            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";

            var ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";

            var ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";

            var ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";

            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";

            var ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";

            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one term is nonzero, so Total is one of -5..5. A bar with
            // SMA3>SMA1>SMA2>SMA4 matches Con2D and gives Total 2.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // Higher high and higher low than the prior bar; b below needs both lower.
            var a = (H > REF(H, 1)) & (L > REF(L, 1));
            a.Name = "a";

            var b = (H < REF(H, 1)) & (L < REF(L, 1));
            b.Name = "b";

            // Comparisons bind before &, so this needs the nearer swing bar to be a and Total
            // above 0.
            var Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // Needs the nearer swing bar to be b and Total below 0; when Total is 0 neither side
            // holds.
            var Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Both fills are kept here even though Event only follows Short.
            var BG = FILLRGN(Long > 0, 0, Long);
            BG.SetAttrs("Brush#50008000");

            var BG1 = FILLRGN(Short > 0, 0, Short);
            BG1.SetAttrs("Brush#50800000");

            // Short is a condition series, so crossing 0.5 fires on the first bar of each Short
            // run. Short 0, 0, 1, 1 gives Event on the third bar.
            var Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new[] { BG, BG1, Event }, "");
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
