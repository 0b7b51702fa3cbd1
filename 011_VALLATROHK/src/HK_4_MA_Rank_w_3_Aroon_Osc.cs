/*
 * Sorts each bar into long, short or neutral by combining two votes. Four moving averages of each
 * bar's mean price are scored by their ordering into Total, from -5 to 5. Aroon UP-minus-DOWN
 * readings at periods 3, 8 and 13 each vote +1 or -1 into Z. Long needs Total and Z both positive,
 * Short needs both negative, and Neutral covers every other bar. The three conditions are returned
 * together with a fill series driven by each one.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_3_Aroon_Osc : FormulaBase
    {
        /// <summary>
        /// These are the periods of the four averages, read in Run and never assigned here. With
        /// the first registered values (5, 20, 60, 120), SMA1 is the fastest average and SMA4 the
        /// slowest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_3_Aroon_Osc()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Default);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Default);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Mean price of the bar, for example (10 + 12 + 8 + 11) / 4 = 10.25.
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

            // Every condition from here to M1 tests a full strict ordering of the four averages,
            // so at most one is true per bar. Summing a group therefore never adds two scores
            // together.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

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

            // Each negative ordering is the reverse of a positive one with the same magnitude. For
            // example, M4's 3>4>2>1 reverses P4's 1>2>4>3.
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

            // Total takes a single value in -5..5. It is 0 on ties and on the two orderings no
            // condition scores, 2>4>1>3 and 3>1>4>2.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            var Osc1 = FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]");
            Osc1.Name = "Osc1";

            var Osc2 = FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]");
            Osc2.Name = "Osc2";

            var Osc3 = FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]");
            Osc3.Name = "Osc3";

            // A reading of exactly 0 counts as a -1 vote, because the test is strictly greater
            // than zero.
            var Con1 = IF(Osc1 > 0, 1, -1);
            Con1.Name = "Con1";

            var Con2 = IF(Osc2 > 0, 1, -1);
            Con2.Name = "Con2";

            var Con3 = IF(Osc3 > 0, 1, -1);
            Con3.Name = "Con3";

            // Z is a sum of three ±1 votes, so it is always -3, -1, 1 or 3 and never 0. Z > 0
            // means at least two of the three periods vote up. Readings of 20, -10 and 5 give 1 -
            // 1 + 1 = 1.
            var Z = Con1 + Con2 + Con3;
            Z.Name = "Z";
            Z.SetAttrs("Colorstick");

            // Long and Short need Total on opposite sides of zero, so they can never hold on the
            // same bar.
            var Long = Total > 0 & Z > 0;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");

            var Short = Total < 0 & Z < 0;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");

            // Because Neutral is the complement of Long or Short, exactly one of the three
            // conditions is true on every bar.
            var Neutral = NOT(Long) & NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");

            // Each fill series is driven by one of the three mutually exclusive conditions, so on
            // any bar only one of them has a true condition.
            var PlotUp = FILLRGN(Long > 0, 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");

            var PlotDn = FILLRGN(Short > 0, 1, 0);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");

            var PlotNeut = FILLRGN(Neutral == 1, 1, 0);
            PlotNeut.Name = "PlotNeut";
            PlotNeut.SetAttrs("ExtendLR,Brush#504169E1");

            return new FormulaPackage(new FormulaData[] {
                Long,
                Short,
                Neutral,
                PlotUp,
                PlotDn,
                PlotNeut
                }, "");
        }

        /// <summary>
        /// This is the name reported for the formula. The returned series keep their own names.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Rank";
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
