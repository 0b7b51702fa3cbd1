/*
 * Scores how four EMAs of a selectable price are ordered, and combines that score with a smoothed
 * oscillator built from five lookback windows to flag long and short bars and shade them. Run
 * assigns the data provider first and then builds every series from the parameter fields. The EMA
 * orderings add up to Total. The close's position within each CY window becomes Z, is rescaled to
 * A, and is blended into OST. Long and Short need both the sign of Total and the direction of OST.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_5_Cycles : FormulaBase
    {
        #region Parameters
        /// <summary>
        /// The five CY lengths set the windows for Z0..Z4 and A0..A4, paired by index. In OST, a
        /// later CY gets a larger weight.
        /// </summary>
        public double CY1;
        public double CY2;
        public double CY3;
        public double CY4;
        public double CY5;
        /// <summary>
        /// EMA periods for SMA1..SMA4. The rank scores read SMA1 through SMA4 in that fixed order.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// Selects the price input in Run. Values 1 to 7 pick a specific price, and any other value
        /// falls through to the four-price average.
        /// </summary>
        public double TYPE1;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public HK_4_EMA_Rank_w_5_Cycles() : base()
        {
            AddParam("CY1", "3", "2", "1000");
            AddParam("CY2", "6", "4", "1000");
            AddParam("CY3", "9", "6", "1000");
            AddParam("CY4", "12", "8", "1000");
            AddParam("CY5", "15", "10", "1000");
            AddParam("N1", "5", "2", "1000");
            AddParam("N2", "20", "4", "1000");
            AddParam("N3", "60", "8", "1000");
            AddParam("N4", "120", "10", "1000");
            AddParam("Type1", "5", "1", "8");
        }

        /// <summary>
        /// Build
        /// 
        /// * @param DP Data Provider object
        /// * @return FormulaPackage object
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so OPEN, CLOSE, EMA and the rest below work on
            // this provider's bars.
            DataProvider = DP;

            // Example: with TYPE1 5, an open of 10 and a close of 12 give a price of 11. With
            // TYPE1 0 or 8, the nested IFs all fail and the OHLC average is used.
            FormulaData
                PriceType =
                    IF(TYPE1 == 1, OPEN,
                    IF(TYPE1 == 2, HIGH,
                    IF(TYPE1 == 3, LOW,
                    IF(TYPE1 == 4, CLOSE,
                    IF(TYPE1 == 5, (OPEN + CLOSE) / 2,
                    IF(TYPE1 == 6, (HIGH + LOW) / 2,
                    IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3,
                    (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            PriceType.Name = "Price";

            // Despite the SMA names, each series is an EMA of the chosen price.
            FormulaData
                SMA1 = EMA(PriceType, N1),
                SMA2 = EMA(PriceType, N2),
                SMA3 = EMA(PriceType, N3),
                SMA4 = EMA(PriceType, N4);
            SMA1.Name = "SMA1";
            SMA2.Name = "SMA2";
            SMA3.Name = "SMA3";
            SMA4.Name = "SMA4";

            // The comparisons are strict, so a tie between any two averages leaves P5 at 0.
            FormulaData
                P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Each Con term is one complete strict ordering of the four averages. At most one can
            // hold on a bar, so P4 is either 0 or 4, never 8.
            FormulaData
                Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0),
                Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0),
                Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0),
                P4 = Con4A + Con4B + Con4C;

            Con4A.Name = "Con4A";
            Con4B.Name = "Con4B";
            Con4C.Name = "Con4C";
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData
                P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            // P2 follows the same pattern with four orderings, so on any bar it is 0 or 2.
            FormulaData
                Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0),
                Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0),
                Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0),
                Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0),
                P2 = Con2A + Con2B + Con2C + Con2D;

            Con2A.Name = "Con2A";
            Con2B.Name = "Con2B";
            Con2C.Name = "Con2C";
            Con2D.Name = "Con2D";
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData
                Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0),
                Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0),
                P1 = Con1A + Con1B;

            Con1A.Name = "Con1A";
            Con1B.Name = "Con1B";
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The M scores use other strict orderings with negative values. M5 is the full reverse
            // of P5, with the slowest average on top.
            FormulaData
                M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData
                ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0),
                ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0),
                ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0),
                M4 = ConM4A + ConM4B + ConM4C;

            ConM4A.Name = "ConM4A";
            ConM4B.Name = "ConM4B";
            ConM4C.Name = "ConM4C";
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData
                M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData
                ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0),
                ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0),
                ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0),
                ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0),
                M2 = ConM2A + ConM2B + ConM2C + ConM2D;

            ConM2A.Name = "ConM2A";
            ConM2B.Name = "ConM2B";
            ConM2C.Name = "ConM2C";
            ConM2D.Name = "ConM2D";
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData
                ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0),
                ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0),
                M1 = ConM1A + ConM1B;

            ConM1A.Name = "ConM1A";
            ConM1B.Name = "ConM1B";
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // The FRank names only relabel the P and M series. FRank6 to FRank10 carry the
            // negative scores.
            FormulaData
                FRank1 = P5;

            FormulaData
                FRank2 = P4;

            FormulaData
                FRank3 = P3;

            FormulaData
                FRank4 = P2;

            FormulaData
                FRank5 = P1;

            FormulaData
                FRank10 = M5;

            FormulaData
                FRank9 = M4;

            FormulaData
                FRank8 = M3;

            FormulaData
                FRank7 = M2;

            FormulaData
                FRank6 = M1;

            // All the scored orderings are mutually exclusive, so at most one term is nonzero and
            // Total stays between -5 and 5. Example: SMA2 > SMA1 > SMA3 > SMA4 matches Con4C, so
            // Total is 4. An unscored ordering or any tie gives 0.
            FormulaData
                Total = FRank1 + FRank2 + FRank3 + FRank4 + FRank5 + FRank10 + FRank9 + FRank8 + FRank7 + FRank6;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // Position of the close within the CY-bar high/low range, 0 at the low and 1 at the
            // high, then smoothed over 3 bars. A window whose high equals its low makes the
            // divisor zero, so 1 is used instead.
            FormulaData
                Z0 = EMA((C - LLV(L, CY1)) / IF(HHV(H, CY1) > LLV(L, CY1), HHV(H, CY1) - LLV(L, CY1), (FormulaData)1), 3),
                Z1 = EMA((C - LLV(L, CY2)) / IF(HHV(H, CY2) > LLV(L, CY2), HHV(H, CY2) - LLV(L, CY2), (FormulaData)1), 3),
                Z2 = EMA((C - LLV(L, CY3)) / IF(HHV(H, CY3) > LLV(L, CY3), HHV(H, CY3) - LLV(L, CY3), (FormulaData)1), 3),
                Z3 = EMA((C - LLV(L, CY4)) / IF(HHV(H, CY4) > LLV(L, CY4), HHV(H, CY4) - LLV(L, CY4), (FormulaData)1), 3),
                Z4 = EMA((C - LLV(L, CY5)) / IF(HHV(H, CY5) > LLV(L, CY5), HHV(H, CY5) - LLV(L, CY5), (FormulaData)1), 3);
            Z0.Name = "Z0";
            Z1.Name = "Z1";
            Z2.Name = "Z2";
            Z3.Name = "Z3";
            Z4.Name = "Z4";

            // Rescales each Z against its own lowest and highest over the same CY window, so the
            // current Z maps to 0 at that minimum and 1 at that maximum, before a 3-bar EMA.
            FormulaData
                A0 = EMA((Z0 - LLV(Z0, CY1)) / (HHV(Z0, CY1) - LLV(Z0, CY1)), 3),
                A1 = EMA((Z1 - LLV(Z1, CY2)) / (HHV(Z1, CY2) - LLV(Z1, CY2)), 3),
                A2 = EMA((Z2 - LLV(Z2, CY3)) / (HHV(Z2, CY3) - LLV(Z2, CY3)), 3),
                A3 = EMA((Z3 - LLV(Z3, CY4)) / (HHV(Z3, CY4) - LLV(Z3, CY4)), 3),
                A4 = EMA((Z4 - LLV(Z4, CY5)) / (HHV(Z4, CY5) - LLV(Z4, CY5)), 3);
            A0.Name = "A0";
            A1.Name = "A1";
            A2.Name = "A2";
            A3.Name = "A3";
            A4.Name = "A4";

            // The weights 1 to 5 sum to 15, so the weighted mean stays on the scale of the A
            // values. Two 2-bar averages follow, then scaling by 100. Example: if every A is 0.6,
            // the weighted mean is 9/15 = 0.6 and OST is 60.
            FormulaData
                OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";

            // Con1 and Con2 split OST at 50. Con3 and Con4 compare it with the previous bar, and
            // an unchanged value leaves both false.
            FormulaData
                Con1 = OST >= 50, Con2 = OST < 50, Con3 = OST > REF(OST, 1), Con4 = OST < REF(OST, 1);
            Con1.Name = "Con1";
            Con2.Name = "Con2";
            Con3.Name = "Con3";
            Con4.Name = "Con4";

            // The four state flags combine level and direction. On a bar where OST equals its
            // previous value, all four are 0.
            FormulaData
                BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");

            FormulaData
                BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");

            FormulaData
                BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");

            FormulaData
                BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            // The two alternatives together cover both sides of 50, so Long is Total > 0 with OST
            // rising above its previous bar. Example: Total 3 with OST moving from 40 to 45 is
            // Long through BearRise.
            FormulaData
                Long = ((Total > 0 & BullRise == 1) | (Total > 0 & BearRise == 1));
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // Likewise, Short is Total < 0 with OST falling, whether it is above or below 50.
            FormulaData
                Short = ((Total < 0 & BullFall == 1) | (Total < 0 & BearFall == 1));
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // The fill follows the Long condition bar by bar, so the shading matches the Long
            // flags. PlotDn passes 1 and 0 in the opposite order.
            FormulaData
                PlotUp = FILLRGN(((Long > 0)), 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");

            FormulaData
                PlotDn = FILLRGN(((Short > 0)), 1, 0);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");


            // Only Long, Short and the two fills are returned. Total, OST and the rank pieces
            // serve as their inputs.
            FormulaPackage pkg = new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");

            return pkg;
        }

        /// <summary>
        /// Long Name
        /// </summary>
        public override string LongName { get { return "Rank"; } }

        /// <summary>
        /// Comments
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
