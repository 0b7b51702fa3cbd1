/*
 * Builds a short-entry event from two filters on the price series. Four moving averages of each
 * bar's mean price are scored by their ordering into Total, which runs from -5 to 5. A 19-period
 * EMA of ROR(C, 14) gives a direction test that compares each bar with the one before. Short holds
 * where the score is negative and that EMA has fallen, and Event, the only series returned, marks
 * the bars where Short turns on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_19_EMA_14_ROR_Osc_Short : FormulaBase
    {
        /// <summary>
        /// These are the periods of the four averages. Run reads them but this class never assigns
        /// them. With the first values registered for them (5, 20, 60, 120), SMA1 is the shortest
        /// average and SMA4 the longest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_19_EMA_14_ROR_Osc_Short()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Default);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Default);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // This is the mean of open, high, low and close for each bar: O=10, H=12, L=8, C=11
            // gives 41/4 = 10.25.
            var Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            var SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";

            var SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";

            var SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";

            var SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // Each condition tests one complete strict ordering of the four averages, so no two
            // can hold on the same bar. P5 is the ordering with the shortest average on top and
            // each longer one below it.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            // Adding the three 0-or-4 series acts as a logical OR, since at most one of them is
            // nonzero on any bar.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";

            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";

            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";

            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";

            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";

            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";

            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative term is the exact reverse of a positive ordering with the same
            // magnitude. M5 reverses P5, and M3 (3>4>1>2) reverses P3 (2>1>4>3).
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";

            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";

            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";

            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";

            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";

            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";

            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";

            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one term is nonzero, so Total is a single value from -5 to 5. It is 0 when
            // any two averages are equal, because every comparison is strict. It is also 0 for
            // SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2, which no condition covers.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            var Data1 = EMA(ROR(C, 14), 19);
            Data1.Name = "Data1";

            var Con1 = Data1 >= 0;
            Con1.Name = "Con1";

            var Con2 = Data1 < 0;
            Con2.Name = "Con2";

            // Con3 and Con4 compare Data1 with its value one bar back. Equal values satisfy
            // neither, so an unchanged Data1 leaves both Long and Short false.
            var Con3 = Data1 > REF(Data1, 1);
            Con3.Name = "Con3";

            var Con4 = Data1 < REF(Data1, 1);
            Con4.Name = "Con4";

            var BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");

            var BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");

            var BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");

            var BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            // & binds tighter than |, so this reads (Total > 0 & BullRise) | (Total > 0 &
            // BearRise). Con1 and Con2 split Data1 by sign with no gap, so Long reduces to a
            // positive Total with Data1 above its previous value.
            var Long = Total > 0 & BullRise == 1 | Total > 0 & BearRise == 1;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");

            // This mirrors Long: a negative Total with Data1 below its previous value, whatever
            // the sign of Data1.
            var Short = Total < 0 & BullFall == 1 | Total < 0 & BearFall == 1;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");

            var Neutral = NOT(Long) & NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");

            // Short is 0 or 1, so the 0.5 level lies between its two values, and crossing above it
            // marks a bar where Short switches on.
            var Event = CROSSABOVE(Short, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] {
                Event
                }, "");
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
