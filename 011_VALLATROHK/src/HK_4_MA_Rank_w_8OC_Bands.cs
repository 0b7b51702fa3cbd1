/*
 * Scores each bar by the order of four moving averages of the bar's mean price, then sorts every
 * bar into a long, short or neutral state. Run sets the data provider and scores the averages'
 * order with the same 22-entry table, +5 to -5, summed into Total. An 8-bar average of the open
 * and of the close then confirms direction: Long needs a positive Total with the close average
 * above the open average, and Short needs the reverse. Neutral takes every remaining bar, and the
 * three states are returned with one shaded fill each.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_8OC_Bands : FormulaBase
    {
        /// <summary>
        /// These are the periods Run gives MA for SMA1 to SMA4; the constructor registers them with
        /// the first listed values 5, 20, 60 and 120.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers each period as an Int32 parameter, named after the field that Run reads.
        /// </summary>
        public HK_4_MA_Rank_w_8OC_Bands()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int32);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int32);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int32);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Int32);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any of O, H, L, C, OPEN or CLOSE is read below.
            DataProvider = DP;
            // Averages open, high, low and close: for 10, 12, 9 and 11 this gives 10.5.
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
            // Each condition is one strict highest-to-lowest ordering of the averages, so at most
            // one is true per bar and any tie leaves all of them false.
            FormulaData P5 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            // Score 4 goes to orderings one swap from the full stack. For example, SMA1=105,
            // SMA2=103, SMA3=100 and SMA4=101 satisfy only Con4A.
            FormulaData Con4A = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 3, 0);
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
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Each negative entry is the exact reverse of a positive ordering and carries the
            // negated score.
            FormulaData M5 = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total is the score of the single matching ordering, or 0 when the averages tie or
            // form SMA2 > SMA4 > SMA1 > SMA3 or SMA3 > SMA1 > SMA4 > SMA2. A zero Total makes both
            // Long and Short false, so the bar falls into Neutral.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // The 8-bar open and close averages give a short-term direction. The close average
            // sitting above the open average means closes have on the whole been higher than opens
            // over those 8 bars.
            FormulaData M8O = MA(OPEN, 8);
            M8O.Name = "M8O";
            M8O.SetAttrs("ColorRed");
            FormulaData M8C = MA(CLOSE, 8);
            M8C.Name = "M8C";
            M8C.SetAttrs("ColorGreen");
            // Both parts must hold. For example, Total=3 with M8O=50 and M8C=51 gives Long, but
            // Total=3 with M8C below M8O does not.
            FormulaData Long = Total > 0 & M8O < M8C;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");
            // Mirrors Long. Because Total cannot be positive and negative at once, Long and Short
            // exclude each other.
            FormulaData Short = Total < 0 & M8C < M8O;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");
            // True exactly when neither signal holds, so on each bar one of Long, Short or Neutral
            // is set.
            FormulaData Neutral = NOT(Long) & NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");
            // Fills the bars where Long holds; the Short and Neutral fills below put the bounds in
            // 1, 0 order instead.
            FormulaData PlotUp = FILLRGN((Long > 0), 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn = FILLRGN((Short > 0), 1, 0);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");
            // Neutral is compared with 1 here, while the other two fills test their signal for
            // being above 0.
            FormulaData PlotNeut = FILLRGN((Neutral == 1), 1, 0);
            PlotNeut.Name = "PlotNeut";
            PlotNeut.SetAttrs("ExtendLR,Brush#504169E1");

            // Hands back the three states and their fills; Total and the averages are not part of
            // the package.
            return new FormulaPackage(new FormulaData[] { Long, Short, Neutral, PlotUp, PlotDn, PlotNeut }, "");
        }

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
