/*
 * Scores how four moving averages of the bar's average price are ordered, and gates that score
 * with a smoothed multi-period stochastic oscillator. The constructor registers the four period
 * parameters. Run builds every series from the provider's open, high, low and close. It returns
 * only the long and short signals and their two shaded regions; every other series is an
 * intermediate step.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_MA_Rank_w_Cycles_5_10_15_20_25 : FormulaBase
    {
        #region 自訂可輸入參數
        /// <summary>
        /// Periods for the four averages of Price, from N1 through N4. Each one has a constructor
        /// parameter of the same name.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        #endregion

        public HK_4_MA_Rank_w_Cycles_5_10_15_20_25()
        {
            // Each call registers a Double parameter whose name matches one of the fields above,
            // with defaults of 5, 20, 60 and 120.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is set before O, H, L and C are read below, so every series comes from this
            // provider.
            DataProvider = DP;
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
            // Each condition tests one strict ordering of the four averages and yields a fixed
            // score. The 22 tested orderings are all distinct, so on any bar at most one fires.
            // Fully stacked fast-over-slow scores +5 and fully reversed scores -5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // The Con4 parts test different orderings, so this sum is 4 or 0, never 8 or 12. The
            // P2, P1, M4, M2 and M1 sums work the same way.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total is a single score from -5 to 5. It is 0 when two averages are equal or for the
            // two orderings not tested. For example, SMA2 > SMA4 > SMA1 > SMA3 gives 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // Close sits within the 5-bar low-to-high range as a 0-to-1 fraction, smoothed by a
            // 3-bar EMA. When the high does not exceed the low, the divisor becomes 1 instead of a
            // zero range. Z1 to Z4 repeat this over 10, 15, 20 and 25 bars.
            FormulaData Z0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            Z0.Name = "Z0";
            FormulaData Z1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3);
            Z1.Name = "Z1";
            FormulaData Z2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3);
            Z2.Name = "Z2";
            FormulaData Z3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3);
            Z3.Name = "Z3";
            FormulaData Z4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3);
            Z4.Name = "Z4";
            // Z0 is rescaled within its own 5-bar range, then smoothed again by a 3-bar EMA. A1 to
            // A4 use their matching windows.
            FormulaData A0 = EMA((Z0 - LLV(Z0, 5)) / (HHV(Z0, 5) - LLV(Z0, 5)), 3);
            A0.Name = "A0";
            FormulaData A1 = EMA((Z1 - LLV(Z1, 10)) / (HHV(Z1, 10) - LLV(Z1, 10)), 3);
            A1.Name = "A1";
            FormulaData A2 = EMA((Z2 - LLV(Z2, 15)) / (HHV(Z2, 15) - LLV(Z2, 15)), 3);
            A2.Name = "A2";
            FormulaData A3 = EMA((Z3 - LLV(Z3, 20)) / (HHV(Z3, 20) - LLV(Z3, 20)), 3);
            A3.Name = "A3";
            FormulaData A4 = EMA((Z4 - LLV(Z4, 25)) / (HHV(Z4, 25) - LLV(Z4, 25)), 3);
            A4.Name = "A4";
            // Weights 1 to 5 sum to 15, so this is a weighted mean that favours the longer
            // windows. It is averaged twice over 2 bars and multiplied by 100. For example, if
            // every A equals 0.6, OST is 60.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";
            FormulaData Con1 = OST >= 50;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;
            Con2.Name = "Con2";
            // Compares with the previous bar. A flat OST sets neither Con3 nor Con4.
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            // Con1 and Con2 split on the 50 level, so BullRise or BearRise amounts to OST rising.
            // Long therefore needs a positive rank and a rising OST, and Short needs a negative
            // rank and a falling OST.
            FormulaData Long = (Total > 0 & BullRise == 1) | (Total > 0 & BearRise == 1);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = (Total < 0 & BullFall == 1) | (Total < 0 & BearFall == 1);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Shades between 0 and 1 on bars where Long holds. PlotDn passes its bounds as 1 and 0
            // instead.
            FormulaData PlotUp = FILLRGN(Long > 0, 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn = FILLRGN(Short > 0, 1, 0);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");
            // Only these four series are handed back for display.
            return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
        }

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
