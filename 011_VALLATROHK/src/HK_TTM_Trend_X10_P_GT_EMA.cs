/*
 * Plots where one chosen price stands against ten exponential moving averages of rising period,
 * and counts how many of them it is above and below. Run first builds a single price series from
 * the TYPE1 setting. For each period N1 to N10 it then builds a tier: an EMA of that price, two
 * stepped series, two filled regions drawn from those series, and a 0/1 counter pair. Tier k
 * occupies the band from k-1 to k, so the ten tiers stack without overlap. The counters are summed
 * into a bullish total and a bearish total, and the tier series are returned with the two totals
 * as one package.
 */
namespace VALLATRO.HK {
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using static JalveVel.Edge.Scripting.FormulaBase;

    /// <summary>
    /// Each EMA comparison produces a separate tier whose height encodes only which side of its EMA
    /// the price is on, not how far away it is.
    /// </summary>
    [UserCategory("HK")]
    public class HK_TTM_Trend_X10_P_GT_EMA : FormulaBase {
        /// <summary>
        /// N1 through N10 are the EMA periods read by Run, one for each tier, with N1 the bottom
        /// tier and N10 the top.
        /// </summary>
        public double N1;
        public double N10;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        /// <summary>
        /// Chooses which price Run compares against the EMAs; 1 through 7 pick specific formulas
        /// and any other value falls through to the four-price average.
        /// </summary>
        public double TYPE1;

        /// <summary>
        /// Registers the eleven parameters by name; the first strings for the N parameters step
        /// from 6 up to 24 in twos, so the tiers use increasingly slow averages from bottom to top.
        /// </summary>
        public HK_TTM_Trend_X10_P_GT_EMA() {
            this.AddParam("N1", "6", "2", "100", "", FormulaParamType.Double);
            this.AddParam("N10", "24", "11", "1000", "", FormulaParamType.Double);
            this.AddParam("N2", "8", "3", "200", "", FormulaParamType.Double);
            this.AddParam("N3", "10", "4", "300", "", FormulaParamType.Double);
            this.AddParam("N4", "12", "5", "400", "", FormulaParamType.Double);
            this.AddParam("N5", "14", "6", "500", "", FormulaParamType.Double);
            this.AddParam("N6", "16", "7", "600", "", FormulaParamType.Double);
            this.AddParam("N7", "18", "8", "700", "", FormulaParamType.Double);
            this.AddParam("N8", "20", "9", "800", "", FormulaParamType.Double);
            this.AddParam("N9", "22", "10", "900", "", FormulaParamType.Double);
            this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
        }

        /// <summary>
        /// DataProvider is assigned before any series expression is built, since OPEN, HIGH, LOW
        /// and CLOSE are read while building price.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // The nested IF tests exact equality, so a fractional TYPE1 such as 2.5 matches no
            // branch and gets (OPEN + HIGH + LOW + CLOSE) / 4; with TYPE1 = 5, an open of 10 and a
            // close of 12 give a price of 11.
            var price = IF(TYPE1 == 1.0, OPEN, IF(TYPE1 == 2.0, HIGH, IF(TYPE1 == 3.0, LOW, IF(TYPE1 == 4.0, CLOSE,
                IF(TYPE1 == 5.0, (OPEN + CLOSE) / 2.0, IF(TYPE1 == 6.0, (HIGH + LOW) / 2.0, IF(TYPE1 == 7.0, (HIGH + LOW + CLOSE) / 3.0,
                (OPEN + HIGH + LOW + CLOSE) / 4.0)))))));
            price.Name = "Price";
            var ema1 = EMA(price, this.N1);
            ema1.Name = "A1";
            // Tier 1 sits in the band 0 to 1, so its bull value doubles as a 0/1 count; when price
            // equals ema1, both bull1 and bear1 are 0.
            var bull1 = IF(price > ema1, 1.0, 0.0);
            bull1.Name = "Bull1";
            bull1.SetAttrs("Width2,ColorGray");
            var bear1 = IF(price < ema1, 1.0, 0.0);
            bear1.Name = "Bear1";
            bear1.SetAttrs("Width2,ColorGray");
            // Each fill covers a tier's band only on bars where that side's series is at its upper
            // level; bull and bear fills differ only in brush, and since price cannot be both
            // above and below the EMA, at most one of them is filled on a bar.
            var bullFill1 = FILLRGN(bull1 == 1.0, 1.0, 0.0);
            bullFill1.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill1 = FILLRGN(bear1 == 1.0, 1.0, 0.0);
            bearFill1.SetAttrs("ExtendLR,Brush#65FF0000");
            var ema2 = EMA(price, this.N2);
            ema2.Name = "A2";
            // From tier 2 onward the stepped series rest on the tier's lower edge rather than
            // zero; for tier 2, bull2 is 2 when price is above ema2 and 1 otherwise.
            var bull2 = IF(price > ema2, 2.0, 1.0);
            bull2.Name = "Bull2";
            bull2.SetAttrs("Width2,ColorGray");
            var bear2 = IF(price < ema2, 2.0, 1.0);
            bear2.Name = "Bear2";
            bear2.SetAttrs("Width2,ColorGray");
            // The separate 0/1 counters are needed because bull2 and bear2 never drop below 1, so
            // summing them directly would add the tier's base level into the totals.
            var bullCount2 = IF(price > ema2, 1.0, 0.0);
            bullCount2.Name = "Bull2C";
            var bearCount2 = IF(price < ema2, 1.0, 0.0);
            bearCount2.Name = "Bear2C";
            // The fill condition compares against the tier's upper edge; changing a tier's pair of
            // levels means changing its IF values and its FILLRGN arguments together.
            var bullFill2 = FILLRGN(bull2 == 2.0, 2.0, 1.0);
            bullFill2.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill2 = FILLRGN(bear2 == 2.0, 2.0, 1.0);
            bearFill2.SetAttrs("ExtendLR,Brush#65FF0000");
            var ema3 = EMA(price, this.N3);
            ema3.Name = "A3";
            var bull3 = IF(price > ema3, 3.0, 2.0);
            bull3.Name = "Bull3";
            bull3.SetAttrs("Width2,ColorGray");
            var bear3 = IF(price < ema3, 3.0, 2.0);
            bear3.Name = "Bear3";
            bear3.SetAttrs("Width2,ColorGray");
            var bullCount3 = IF(price > ema3, 1.0, 0.0);
            bullCount3.Name = "Bull3C";
            var bearCount3 = IF(price < ema3, 1.0, 0.0);
            bearCount3.Name = "Bear3C";
            var bullFill3 = FILLRGN(bull3 == 3.0, 3.0, 2.0);
            bullFill3.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill3 = FILLRGN(bear3 == 3.0, 3.0, 2.0);
            bearFill3.SetAttrs("ExtendLR,Brush#65FF0000");
            var ema4 = EMA(price, this.N4);
            ema4.Name = "A4";
            var bull4 = IF(price > ema4, 4.0, 3.0);
            bull4.Name = "Bull4";
            bull4.SetAttrs("Width2,ColorGray");
            var bear4 = IF(price < ema4, 4.0, 3.0);
            bear4.Name = "Bear4";
            bear4.SetAttrs("Width2,ColorGray");
            var bullCount4 = IF(price > ema4, 1.0, 0.0);
            bullCount4.Name = "Bull4C";
            var bearCount4 = IF(price < ema4, 1.0, 0.0);
            bearCount4.Name = "Bear4C";
            var bullFill4 = FILLRGN(bull4 == 4.0, 4.0, 3.0);
            bullFill4.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill4 = FILLRGN(bear4 == 4.0, 4.0, 3.0);
            bearFill4.SetAttrs("ExtendLR,Brush#65FF0000");
            var ema5 = EMA(price, this.N5);
            ema5.Name = "A5";
            var bull5 = IF(price > ema5, 5.0, 4.0);
            bull5.Name = "Bull5";
            bull5.SetAttrs("Width2,ColorGray");
            var bear5 = IF(price < ema5, 5.0, 4.0);
            bear5.Name = "Bear5";
            bear5.SetAttrs("Width2,ColorGray");
            var bullCount5 = IF(price > ema5, 1.0, 0.0);
            bullCount5.Name = "Bull5C";
            var bearCount5 = IF(price < ema5, 1.0, 0.0);
            bearCount5.Name = "Bear5C";
            var bullFill5 = FILLRGN(bull5 == 5.0, 5.0, 4.0);
            bullFill5.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill5 = FILLRGN(bear5 == 5.0, 5.0, 4.0);
            bearFill5.SetAttrs("ExtendLR,Brush#65FF0000");
            var ema6 = EMA(price, this.N6);
            ema6.Name = "A6";
            var bull6 = IF(price > ema6, 6.0, 5.0);
            bull6.Name = "Bull6";
            bull6.SetAttrs("Width2,ColorGray");
            var bear6 = IF(price < ema6, 6.0, 5.0);
            bear6.Name = "Bear6";
            bear6.SetAttrs("Width2,ColorGray");
            var bullCount6 = IF(price > ema6, 1.0, 0.0);
            bullCount6.Name = "Bull6C";
            var bearCount6 = IF(price < ema6, 1.0, 0.0);
            bearCount6.Name = "Bear6C";
            var bullFill6 = FILLRGN(bull6 == 6.0, 6.0, 5.0);
            bullFill6.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill6 = FILLRGN(bear6 == 6.0, 6.0, 5.0);
            bearFill6.SetAttrs("ExtendLR,Brush#65FF0000");
            var ema7 = EMA(price, this.N7);
            ema7.Name = "A7";
            var bull7 = IF(price > ema7, 7.0, 6.0);
            bull7.Name = "Bull7";
            bull7.SetAttrs("Width2,ColorGray");
            var bear7 = IF(price < ema7, 7.0, 6.0);
            bear7.Name = "Bear7";
            bear7.SetAttrs("Width2,ColorGray");
            var bullCount7 = IF(price > ema7, 1.0, 0.0);
            bullCount7.Name = "Bull7C";
            var bearCount7 = IF(price < ema7, 1.0, 0.0);
            bearCount7.Name = "Bear7C";
            var bullFill7 = FILLRGN(bull7 == 7.0, 7.0, 6.0);
            bullFill7.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill7 = FILLRGN(bear7 == 7.0, 7.0, 6.0);
            bearFill7.SetAttrs("ExtendLR,Brush#65FF0000");
            var ema8 = EMA(price, this.N8);
            ema8.Name = "A8";
            var bull8 = IF(price > ema8, 8.0, 7.0);
            bull8.Name = "Bull8";
            bull8.SetAttrs("Width2,ColorGray");
            var bear8 = IF(price < ema8, 8.0, 7.0);
            bear8.Name = "Bear8";
            bear8.SetAttrs("Width2,ColorGray");
            var bullCount8 = IF(price > ema8, 1.0, 0.0);
            bullCount8.Name = "Bull8C";
            var bearCount8 = IF(price < ema8, 1.0, 0.0);
            bearCount8.Name = "Bear8C";
            var bullFill8 = FILLRGN(bull8 == 8.0, 8.0, 7.0);
            bullFill8.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill8 = FILLRGN(bear8 == 8.0, 8.0, 7.0);
            bearFill8.SetAttrs("ExtendLR,Brush#65FF0000");
            var ema9 = EMA(price, this.N9);
            ema9.Name = "A9";
            var bull9 = IF(price > ema9, 9.0, 8.0);
            bull9.Name = "Bull9";
            bull9.SetAttrs("Width2,ColorGray");
            var bear9 = IF(price < ema9, 9.0, 8.0);
            bear9.Name = "Bear9";
            bear9.SetAttrs("Width2,ColorGray");
            var bullCount9 = IF(price > ema9, 1.0, 0.0);
            bullCount9.Name = "Bull9C";
            var bearCount9 = IF(price < ema9, 1.0, 0.0);
            bearCount9.Name = "Bear9C";
            var bullFill9 = FILLRGN(bull9 == 9.0, 9.0, 8.0);
            bullFill9.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill9 = FILLRGN(bear9 == 9.0, 9.0, 8.0);
            bearFill9.SetAttrs("ExtendLR,Brush#65FF0000");
            // The top tier uses the slowest average, 24 bars with the first string registered for
            // N10, and occupies the band 9 to 10.
            var ema10 = EMA(price, this.N10);
            ema10.Name = "A10";
            var bull10 = IF(price > ema10, 10.0, 9.0);
            bull10.Name = "Bull10";
            bull10.SetAttrs("Width2,ColorGray");
            var bear10 = IF(price < ema10, 10.0, 9.0);
            bear10.Name = "Bear10";
            bear10.SetAttrs("Width2,ColorGray");
            var bullCount10 = IF(price > ema10, 1.0, 0.0);
            bullCount10.Name = "Bull10C";
            var bearCount10 = IF(price < ema10, 1.0, 0.0);
            bearCount10.Name = "Bear10C";
            var bullFill10 = FILLRGN(bull10 == 10.0, 10.0, 9.0);
            bullFill10.SetAttrs("ExtendLR,Brush#650000FF");
            var bearFill10 = FILLRGN(bear10 == 10.0, 10.0, 9.0);
            bearFill10.SetAttrs("ExtendLR,Brush#65FF0000");
            // bull1 is added directly because its range is already 0 to 1; if price is above seven
            // EMAs and below three, BullCT is 7 and BearCT is 3, and a bar where price equals some
            // EMAs gives totals that sum to less than 10.
            var bullTotal = bull1 + bullCount2 + bullCount3 + bullCount4 + bullCount5 + bullCount6 + bullCount7 + bullCount8 + bullCount9 + bullCount10;
            bullTotal.Name = "BullCT";
            bullTotal.SetAttrs("Width2,ColorBlue");
            // Mirrors BullCT with the bear side, so each total runs from 0 to 10 and the two never
            // sum to more than 10.
            var bearTotal = bear1 + bearCount2 + bearCount3 + bearCount4 + bearCount5 + bearCount6 + bearCount7 + bearCount8 + bearCount9 + bearCount10;
            bearTotal.Name = "BearCT";
            bearTotal.SetAttrs("Width2,ColorRed");
            // Text is hidden for all twenty stepped series, while the fills and the two totals are
            // left at their defaults.
            SETTEXTVISIBLE(bull1, false);
            SETTEXTVISIBLE(bull2, false);
            SETTEXTVISIBLE(bull3, false);
            SETTEXTVISIBLE(bull4, false);
            SETTEXTVISIBLE(bull5, false);
            SETTEXTVISIBLE(bull6, false);
            SETTEXTVISIBLE(bull7, false);
            SETTEXTVISIBLE(bull8, false);
            SETTEXTVISIBLE(bull9, false);
            SETTEXTVISIBLE(bull10, false);
            SETTEXTVISIBLE(bear1, false);
            SETTEXTVISIBLE(bear2, false);
            SETTEXTVISIBLE(bear3, false);
            SETTEXTVISIBLE(bear4, false);
            SETTEXTVISIBLE(bear5, false);
            SETTEXTVISIBLE(bear6, false);
            SETTEXTVISIBLE(bear7, false);
            SETTEXTVISIBLE(bear8, false);
            SETTEXTVISIBLE(bear9, false);
            SETTEXTVISIBLE(bear10, false);
            // The array holds four series per tier in tier order, 40 in all, followed by the two
            // totals; the EMA lines and per-tier counters are named and feed the totals, but they
            // are not placed in the package.
            return new FormulaPackage(new FormulaData[] { bull1, bear1, bullFill1, bearFill1, bull2, bear2, bullFill2, bearFill2, bull3, bear3, bullFill3, bearFill3, bull4, bear4, bullFill4, bearFill4, bull5, bear5,
                bullFill5, bearFill5, bull6, bear6, bullFill6, bearFill6, bull7, bear7, bullFill7, bearFill7, bull8, bear8, bullFill8, bearFill8, bull9, bear9, bullFill9, bearFill9, bull10, bear10, bullFill10, bearFill10, bullTotal, bearTotal }, "");
        }

        public override string LongName => "Binary";

        public override string Description => "";
    }

}
