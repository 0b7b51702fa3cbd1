/*
 * Ranks the ordering of four moving averages of the average bar price into a score from -5 to 5.
 * It combines that score with the direction of the most recent crossing between a range-scaled CCI
 * ratio and its 9-bar EMA, giving Long and Short conditions. Run derives all series in one pass,
 * shades both conditions as regions, and outputs as Event the first bar of each Short run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_CCI_MA_Crossover_w_4MA_Rank_Short : FormulaBase
    {

        public double N;
        public double N1;
        public double N2;
        public double N3;
        public double N4;


        public HK_PS_CCI_MA_Crossover_w_4MA_Rank_Short()
        {
            AddParam("N", "34", "3", "100", "");
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "20", "4", "250", "");
            AddParam("N3", "60", "8", "300", "");
            AddParam("N4", "120", "16", "350", "");
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // All four averages below smooth this open-high-low-close mean.
            var P = (O + H + L + C) / 4; P.Name = "Price";
            var SMA1 = MA(P, N1); SMA1.Name = "SMA1";
            var SMA2 = MA(P, N2); SMA2.Name = "SMA2";
            var SMA3 = MA(P, N3); SMA3.Name = "SMA3";
            var SMA4 = MA(P, N4); SMA4.Name = "SMA4";

            // The conditions are complete strict orderings and none repeats, so at most one fires
            // per bar. Fully ascending from SMA1 down to SMA4 gives 5, and fully reversed gives
            // -5.
            FormulaData p5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); p5.Name = "P5";
            p5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); con4A.Name = "Con4A";
            FormulaData con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); con4B.Name = "Con4B";
            FormulaData con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); con4C.Name = "Con4C";
            FormulaData p4 = con4A + con4B + con4C; p4.Name = "P4";
            p4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData p3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); p3.Name = "P3";
            p3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); con2A.Name = "Con2A";
            FormulaData con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); con2B.Name = "Con2B";
            FormulaData con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); con2C.Name = "Con2C";
            FormulaData con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); con2D.Name = "Con2D";
            // Con2A through Con2D exclude one another, so P2 is either 2 or 0.
            FormulaData p2 = con2A + con2B + con2C + con2D; p2.Name = "P2";
            p2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); con1A.Name = "Con1A";
            FormulaData con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); con1B.Name = "Con1B";
            FormulaData p1 = con1A + con1B; p1.Name = "P1";
            p1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData m5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); m5.Name = "M5";
            m5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData conM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); conM4A.Name = "ConM4A";
            FormulaData conM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); conM4B.Name = "ConM4B";
            FormulaData conM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); conM4C.Name = "ConM4C";
            FormulaData m4 = conM4A + conM4B + conM4C; m4.Name = "M4"; m4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData m3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); m3.Name = "M3"; m3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData conM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); conM2A.Name = "ConM2A";
            FormulaData conM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); conM2B.Name = "ConM2B";
            FormulaData conM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); conM2C.Name = "ConM2C";
            FormulaData conM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); conM2D.Name = "ConM2D";
            FormulaData m2 = conM2A + conM2B + conM2C + conM2D; m2.Name = "M2"; m2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData conM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); conM1A.Name = "ConM1A";
            FormulaData conM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); conM1B.Name = "ConM1B";
            FormulaData m1 = conM1A + conM1B; m1.Name = "M1"; m1.SetAttrs("Width2,PointDot,ColorRed");

            // Total holds the single matching score. For example, SMA4>SMA3>SMA1>SMA2 matches only
            // ConM4C, so Total is -4. Ties between averages, and the two orderings
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, match nothing and leave Total at 0.
            FormulaData Total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1;
            Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            FormulaData A1 = FML(DP, "CCI(N)[CCI]");
            A1.Name = "A1";
            // The 13-bar sum of CCI is divided by the 13-bar sum of its 200-bar range, so the
            // ratio tracks CCI relative to its recent spread.
            var cciRatio = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13); cciRatio.Name = "var1";
            // upCross marks where the ratio rises through its 9-bar EMA, and downCross marks where
            // it falls through.
            var upCross = CROSS(cciRatio, EMA(cciRatio, 9)); upCross.Name = "a";
            var downCross = CROSS(EMA(cciRatio, 9), cciRatio); downCross.Name = "b";


            FormulaData Long = BARSSINCE(upCross) < BARSSINCE(downCross) & Total > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            // Short holds while the latest cross was downward, meaning fewer bars since downCross
            // than since upCross, and the ranking score is negative.
            FormulaData Short = BARSSINCE(upCross) > BARSSINCE(downCross) & Total < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            FormulaData f_longRegion = FILLRGN(Long > 0, 0, Long); f_longRegion.SetAttrs("Brush#50008000");
            FormulaData f_shortRegion = FILLRGN(Short > 0, 0, Short); f_shortRegion.SetAttrs("Brush#50800000");


            // Short is 0 or 1, so crossing 0.5 is true only on the bar where Short switches from 0
            // to 1.
            var Short_1 = CROSS(Short, 0.5); Short_1.Name = "Event";


            return new FormulaPackage(new FormulaData[] { f_longRegion, f_shortRegion, Short_1}, "");

        }


    }
}
