/*
 * Two chart indicators score how four moving averages of the bar's mean price are ordered, then
 * combine that score with a three-way vote from a volume-based oscillator to flag bars as long or
 * short. Each Run first sets the data provider, then builds the rank score TOTAL from 22 strict
 * orderings of SMA1 to SMA4, then the vote Z, and returns the flags plus shaded regions. The first
 * class votes with money-flow ratios over 3, 5 and 8 bars. The second votes with force-index EMAs
 * over the same lengths and also flags neutral bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Combines the moving-average rank score with a majority vote of three money-flow ratios and
    /// returns Long and Short flags with a shaded band for each.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_3_Chaikin_Money_Flow_Osc : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4, read in Run; the constructor registers them with 5, 20, 60 and
        /// 120, fastest to slowest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_4_MA_Rank_w_3_Chaikin_Money_Flow_Osc()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price or volume series below is read.
            DataProvider = DP;
            // Mean of the bar's four prices, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
            FormulaData PRICE = (O + H + L + C) / 4;
            PRICE.Name = "Price";
            FormulaData SMA1 = MA(PRICE, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(PRICE, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(PRICE, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(PRICE, N4);
            SMA4.Name = "SMA4";
            // Each IF tests one strict ordering of the four averages. Because the comparisons are
            // strict, at most one of the 22 tests holds on a bar, and any tie makes all of them
            // fail. The fully stacked order 1>2>3>4 scores the top value, 5.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            // Three orderings share the score 4. At most one can hold, so the sum is 4 or 0, never
            // 8 or 12.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative scores mirror the positive ones: each M ordering is the reverse of a P
            // ordering with the same magnitude, e.g. 4>3>2>1 scores -5 against 5, and 3>4>2>1
            // (ConM4A) mirrors 1>2>4>3 (Con4A).
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con_M4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            Con_M4A.Name = "ConM4A";
            FormulaData Con_M4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            Con_M4B.Name = "ConM4B";
            FormulaData Con_M4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            Con_M4C.Name = "ConM4C";
            FormulaData M4 = Con_M4A + Con_M4B + Con_M4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con_M2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            Con_M2A.Name = "ConM2A";
            FormulaData Con_M2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            Con_M2B.Name = "ConM2B";
            FormulaData Con_M2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            Con_M2C.Name = "ConM2C";
            FormulaData Con_M2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            Con_M2D.Name = "ConM2D";
            FormulaData M2 = Con_M2A + Con_M2B + Con_M2C + Con_M2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con_M1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            Con_M1A.Name = "ConM1A";
            FormulaData Con_M1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            Con_M1B.Name = "ConM1B";
            FormulaData M1 = Con_M1A + Con_M1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Since only one term can be non-zero, TOTAL is a single score from -5 to 5. Example:
            // SMA1=12, SMA2=11, SMA3=13, SMA4=10 is the order 3>1>2>4, which matches Con2D, so
            // TOTAL = 2. The orders 2>4>1>3 and 3>1>4>2, and any tie, match no test and give 0.
            FormulaData TOTAL = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("ColorBlack");
            FormulaData D = HIGH - LOW;
            D.Name = "D";
            // The multiplier runs from +1 when the close equals the high to -1 when it equals the
            // low. Example: H=10, L=8, C=9.5 gives (1.5-0.5)/2 = 0.5, and times a volume of 1000
            // that is 500. A bar with no range (H equals L) would divide by zero, so it
            // contributes 0.
            FormulaData AD = IF(D == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL);
            AD.Name = "AD";
            FormulaData MV1 = MA(VOL, 3);
            MV1.Name = "MV1";
            // The ratio of the two 3-bar averages equals the ratio of their sums over the same
            // window. A window with no volume yields 0 instead of dividing by zero.
            FormulaData CMF1 = IF(MV1 == 0, 0, MA(AD, 3) / MV1);
            CMF1.Name = "CMF1";
            FormulaData MV2 = MA(VOL, 5);
            MV2.Name = "MV2";
            FormulaData CMF2 = IF(MV2 == 0, 0, MA(AD, 5) / MV2);
            CMF2.Name = "CMF2";
            FormulaData MV3 = MA(VOL, 8);
            MV3.Name = "MV3";
            FormulaData CMF3 = IF(MV3 == 0, 0, MA(AD, 8) / MV3);
            CMF3.Name = "CMF3";
            // A value of exactly 0 votes -1, so only a strictly positive ratio votes up.
            FormulaData Con1 = IF(CMF1 > 0, 1, -1);
            Con1.Name = "Con1";
            FormulaData Con2 = IF(CMF2 > 0, 1, -1);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(CMF3 > 0, 1, -1);
            Con3.Name = "Con3";
            // Each vote is +1 or -1, so Z is -3, -1, 1 or 3 and never 0; its sign is the majority
            // of the three lengths.
            FormulaData Z = Con1 + Con2 + Con3;
            Z.Name = "Z";
            // Long needs a positive rank score and at least two positive votes; Short is the
            // mirror case. A zero TOTAL sets neither flag.
            FormulaData Long = TOTAL > 0 & Z > 0;
            Long.Name = "Long";
            FormulaData Short = TOTAL < 0 & Z < 0;
            Short.Name = "Short";
            // Shades the band between 0 and 1 on bars where Long holds; PlotDn5 does the same for
            // Short with the bounds given in reverse order.
            FormulaData PlotUp5 = FILLRGN(Long > 0, 0, 1);
            PlotUp5.Name = "PlotUp5";
            PlotUp5.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn5 = FILLRGN(Short > 0, 1, 0);
            PlotDn5.Name = "PlotDn5";
            PlotDn5.SetAttrs("ExtendLR,Brush#908B008B");
            return new FormulaPackage(
                // The graph data to be rendered
                new FormulaData[] {
                    Long,
                    Short,
                    PlotUp5,
                    PlotDn5
                },
                ""
            );
        }

        #region Short long names - display only used in the stock group menu

        /// <summary>
        /// Both classes return the same LongName, "Rank".
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion Short long names - display only used in the stock group menu

    }
    /// <summary>
    /// Uses the same rank score as the class above, but the vote comes from three force-index EMAs,
    /// and a third flag and band mark bars that are neither long nor short.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_3_Force_Index_Osc : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4, registered in the constructor with 5, 20, 60 and 120.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_3_Force_Index_Osc()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so the series built below read from this provider.
            DataProvider = DP;
            FormulaData PRICE = (O + H + L + C) / 4;
            PRICE.Name = "Price";
            FormulaData SMA1 = MA(PRICE, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(PRICE, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(PRICE, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(PRICE, N4);
            SMA4.Name = "SMA4";
            // The rank scoring below matches the class above term for term: strict orderings, at
            // most one true per bar, mirrored negative scores, and 0 for ties and for the two
            // unscored orderings.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con_M4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            Con_M4A.Name = "ConM4A";
            FormulaData Con_M4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            Con_M4B.Name = "ConM4B";
            FormulaData Con_M4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            Con_M4C.Name = "ConM4C";
            FormulaData M4 = Con_M4A + Con_M4B + Con_M4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con_M2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            Con_M2A.Name = "ConM2A";
            FormulaData Con_M2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            Con_M2B.Name = "ConM2B";
            FormulaData Con_M2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            Con_M2C.Name = "ConM2C";
            FormulaData Con_M2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            Con_M2D.Name = "ConM2D";
            FormulaData M2 = Con_M2A + Con_M2B + Con_M2C + Con_M2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con_M1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            Con_M1A.Name = "ConM1A";
            FormulaData Con_M1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            Con_M1B.Name = "ConM1B";
            FormulaData M1 = Con_M1A + Con_M1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // The single matching score, from -5 to 5.
            FormulaData TOTAL = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("ColorBlack");
            // Volume times the change in close from the previous bar, e.g. V=1000 with a close
            // moving from 50 to 51 gives 1000. A falling close gives a negative value.
            FormulaData RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";
            // Smooths the raw force over 3, 5 and 8 bars; each feeds one vote below.
            FormulaData FI1 = EMA(RAW, 3);
            FI1.Name = "FI1";
            FI1.SetAttrs("ColorGreen");
            FormulaData FI2 = EMA(RAW, 5);
            FI2.Name = "FI2";
            FI2.SetAttrs("ColorRed");
            FormulaData FI3 = EMA(RAW, 8);
            FI3.Name = "FI3";
            FI3.SetAttrs("ColorBlue");
            // A force of exactly 0 votes -1.
            FormulaData Con1 = IF(FI1 > 0, 1, -1);
            Con1.Name = "Con1";
            FormulaData Con2 = IF(FI2 > 0, 1, -1);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(FI3 > 0, 1, -1);
            Con3.Name = "Con3";
            // Z is -3, -1, 1 or 3, so its sign is the majority of the three EMAs.
            FormulaData Z = Con1 + Con2 + Con3;
            Z.Name = "Z";
            FormulaData Long = TOTAL > 0 & Z > 0;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");
            FormulaData Short = TOTAL < 0 & Z < 0;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");
            // True when TOTAL is 0 or when the score and the vote disagree in sign. Since Long and
            // Short cannot both hold, exactly one of the three flags is set on each bar.
            FormulaData Neutral = NOT(Long) & NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");
            FormulaData PlotUp = FILLRGN(Long > 0, 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn = FILLRGN(Short > 0, 1, 0);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");
            // Compares against 1, so it depends on the flag being 1 when true.
            FormulaData PlotNeut = FILLRGN(Neutral == 1, 1, 0);
            PlotNeut.Name = "PlotNeut";
            PlotNeut.SetAttrs("ExtendLR,Brush#504169E1");
            return new FormulaPackage(
                // The graph data to be rendered
                new FormulaData[] {
                    Long,
                    Short,
                    Neutral,
                    PlotUp,
                    PlotDn,
                    PlotNeut
                },
                ""
            );
        }

        #region  Short long names - display only used in the stock group menu

        public override string LongName
        {
            get { return "Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion  Short long names - display only used in the stock group menu
    }
}
