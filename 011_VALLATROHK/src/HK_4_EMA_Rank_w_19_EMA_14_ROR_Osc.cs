/*
 * Scores each bar by how four exponential averages of the mean of open, high, low and close are
 * ordered, from +5 to −5. It then keeps that score only when a smoothed ROR series agrees in
 * direction, marking every bar as long, short or neutral. Run sets DataProvider first and then
 * builds each line as a whole-series FormulaData expression, each feeding the next. Run returns
 * the three state flags plus three shaded regions drawn from them.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_19_EMA_14_ROR_Osc : FormulaBase
    {
        /// <summary>
        /// Averaging periods fed to EMA in Run. The constructor registers each under a matching
        /// name. SMA1 is only the fastest line while N1 &lt; N2 &lt; N3 &lt; N4, which the
        /// registered values 5, 20, 60 and 120 give.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers the four period parameters; each name string matches the field Run reads.
        /// </summary>
        public HK_4_EMA_Rank_w_19_EMA_14_ROR_Osc()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Typical price for every bar, e.g. O 10, H 12, L 9, C 11 gives 10.5.
            FormulaData P = (O + H + L + C) / 4; P.Name = "Price";
            // Despite the SMA names, all four lines are exponential averages of P.
            FormulaData SMA1 = EMA(P, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(P, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(P, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(P, N4); SMA4.Name = "SMA4";
            // Each IF tests one strict ordering of the four lines, highest first. A bar has at
            // most one such ordering, so at most one term from P5 to M1 is nonzero. Example: lines
            // at 10.4, 10.2, 10.0 and 9.8 give P5 = 5 and Total = 5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // The three orderings worth 4 are summed; being exclusive, the sum is still 0 or 4.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Each negative condition is the exact reverse of a positive one and carries the
            // negated score. Here 4>3>2>1 mirrors P5's 1>2>3>4.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total stays within −5 to 5. It is 0 when any two lines tie, since every test is
            // strict, and for the orderings 2>4>1>3 and 3>1>4>2, which no condition lists.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
            // Smoothed momentum line; its sign and its change from the previous bar drive the four
            // buckets below.
            FormulaData Data1 = EMA(ROR(C, 14), 19); Data1.Name = "Data1";
            FormulaData Con1 = Data1 >= 0; Con1.Name = "Con1";
            FormulaData Con2 = Data1 < 0; Con2.Name = "Con2";
            // When Data1 equals its previous value, neither Con3 nor Con4 holds, so all four
            // buckets are 0 on that bar.
            FormulaData Con3 = Data1 > REF(Data1, 1); Con3.Name = "Con3";
            FormulaData Con4 = Data1 < REF(Data1, 1); Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");
            // & binds tighter than |, so Long is (Total > 0 and BullRise) or (Total > 0 and
            // BearRise). The sign of Data1 drops out: Total 3 with Data1 rising from −0.5 to −0.2
            // is Long.
            FormulaData Long = Total > 0 & BullRise == 1 | Total > 0 & BearRise == 1; Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
            FormulaData Short = Total < 0 & BullFall == 1 | Total < 0 & BearFall == 1; Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
            // Long and Short cannot both hold, since one needs Total > 0 and the other Total < 0.
            // Neutral covers Total 0 and a flat Data1.
            FormulaData Neutral = NOT(Long) & NOT(Short); Neutral.Name = "Neutral"; Neutral.SetAttrs("Width2,ColorBlack");
            // Shades the region between 0 and 1 on qualifying bars; PlotUp passes the bounds as 0,
            // 1 while the other two pass 1, 0.
            FormulaData PlotUp = FILLRGN(Long > 0, 0, 1); PlotUp.Name = "PlotUp"; PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn = FILLRGN(Short > 0, 1, 0); PlotDn.Name = "PlotDn"; PlotDn.SetAttrs("ExtendLR,Brush#908B008B");
            FormulaData PlotNeut = FILLRGN(Neutral == 1, 1, 0); PlotNeut.Name = "PlotNeut"; PlotNeut.SetAttrs("ExtendLR,Brush#504169E1");
            // Only the three state flags and their fills reach the chart; Total and the buckets
            // are intermediate.
            return new FormulaPackage(new FormulaData[] { Long, Short, Neutral, PlotUp, PlotDn, PlotNeut }, "");
        }

        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }
    }
}
