/*
 * Builds ten bands, each a moving average of base.L plus half the ATR over the same period, and
 * compares one chosen price series with all of them on every bar. For each band, price above it
 * adds 1 to a bullish count and price below it adds 1 to a bearish count, so BullCT and BearCT
 * each run from 0 to 10. Run returns only the CROSSABOVE of the bullish count over the bearish
 * count.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_TTM_Trend_X10_Long : FormulaBase
    {
        /// <summary>
        /// Lookback for band a1; N2 to N10 do the same for bands a2 to a10, each serving as both
        /// the MA length and the ATR length of its band.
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
        /// Selects which price Run compares against the bands; the nested IF in Run gives the
        /// mapping.
        /// </summary>
        public double TYPE1;

        public HK_TTM_Trend_X10_Long()
        {
            // Parameters are registered in the order N1, N10, N2 … N9, and their first numeric
            // strings, taken by period, run 6, 8, … 24 in steps of two.
            base.AddParam("N1", "6", "2", "100", "", FormulaParamType.Range);
            base.AddParam("N10", "24", "11", "1000", "", FormulaParamType.Range);
            base.AddParam("N2", "8", "3", "200", "", FormulaParamType.Range);
            base.AddParam("N3", "10", "4", "300", "", FormulaParamType.Range);
            base.AddParam("N4", "12", "5", "400", "", FormulaParamType.Range);
            base.AddParam("N5", "14", "6", "500", "", FormulaParamType.Range);
            base.AddParam("N6", "16", "7", "600", "", FormulaParamType.Range);
            base.AddParam("N7", "18", "8", "700", "", FormulaParamType.Range);
            base.AddParam("N8", "20", "9", "800", "", FormulaParamType.Range);
            base.AddParam("N9", "22", "10", "900", "", FormulaParamType.Range);
            base.AddParam("Type1", "5", "1", "8", "", FormulaParamType.Range);
        }

        /// <summary>
        /// DataProvider is assigned before any series is built, so OPEN, HIGH, MA, ATR and the rest
        /// read the bars of DP.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Variable's Definition
            base.DataProvider = DP;
            // Values 1 to 7 pick open, high, low, close, (open+close)/2, (high+low)/2 and
            // (high+low+close)/3. Any other value, such as 0 or 8, falls through to the four-price
            // average. Example: TYPE1 = 5 with open 10 and close 12 gives a price of 11.
            FormulaData price = IF((TYPE1 == 1d), base.OPEN, IF((TYPE1 == 2d), base.HIGH, 
				IF((TYPE1 == 3d), base.LOW, IF((TYPE1 == 4d), base.CLOSE, IF((TYPE1 == 5d), ((base.OPEN + base.CLOSE) / 2d), 
				IF((TYPE1 == 6d), ((base.HIGH + base.LOW) / 2d), IF((TYPE1 == 7d), ((base.HIGH + base.LOW + base.CLOSE) / 3d), ((((base.OPEN + base.HIGH) + base.LOW) + base.CLOSE) / 4d))))))));
            price.Name = "Price";
            // With an MA of 100 and an ATR of 4, band a1 sits at 102; the other nine bands repeat
            // this formula with their own periods.
            FormulaData a1 = (MA(base.L, N1) + (base.ATR(N1) * 0.5d));
            a1.Name = "A1";
            // Band 1 feeds the counts through bull1 and bear1 directly, since these already take 1
            // or 0; bands 2 to 10 feed them through their C series.
            FormulaData bull1 = IF((price > a1), 1d, 0d);
            bull1.Name = "Bull1"; bull1.SetAttrs("Width2,ColorGray");
            // When price equals the band, both bull1 and bear1 are 0, so that band adds to neither
            // count. Example: band 102 and price 103 give bull1 1 and bear1 0.
            FormulaData bear1 = IF((price < a1), 1d, 0d);
            bear1.Name = "Bear1"; bear1.SetAttrs("Width2,ColorGray");
            FormulaData a2 = (MA(base.L, N2) + (base.ATR(N2) * 0.5d));
            a2.Name = "A2";
            FormulaData bull2 = IF((price > a2), 2d, 1d);
            bull2.Name = "Bull2"; bull2.SetAttrs("Width2,ColorGray");
            FormulaData bear2 = IF((price < a2), 2d, 1d);
            bear2.Name = "Bear2"; bear2.SetAttrs("Width2,ColorGray");
            // This and the later bullkC and bearkC 1/0 flags are the terms summed into BullCT and
            // BearCT.
            FormulaData bull2C = IF((price > a2), 1d, 0d);
            bull2C.Name = "Bull2C";
            FormulaData bear2C = IF((price < a2), 1d, 0d);
            bear2C.Name = "Bear2C";
            FormulaData a3 = (MA(base.L, N3) + (base.ATR(N3) * 0.5d));
            a3.Name = "A3";
            FormulaData bull3 = IF((price > a3), 3d, 2d);
            bull3.Name = "Bull3"; bull3.SetAttrs("Width2,ColorGray");
            FormulaData bear3 = IF((price < a3), 3d, 2d);
            bear3.Name = "Bear3"; bear3.SetAttrs("Width2,ColorGray");
            FormulaData bull3C = IF((price > a3), 1d, 0d);
            bull3C.Name = "Bull3C";
            FormulaData bear3C = IF((price < a3), 1d, 0d);
            bear3C.Name = "Bear3C";
            FormulaData a4 = (MA(base.L, N4) + (base.ATR(N4) * 0.5d));
            a4.Name = "A4";
            FormulaData bull4 = IF((price > a4), 4d, 3d);
            bull4.Name = "Bull4"; bull4.SetAttrs("Width2,ColorGray");
            FormulaData bear4 = IF((price < a4), 4d, 3d);
            bear4.Name = "Bear4"; bear4.SetAttrs("Width2,ColorGray");
            FormulaData bull4C = IF((price > a4), 1d, 0d);
            bull4C.Name = "Bull4C";
            FormulaData bear4C = IF((price < a4), 1d, 0d);
            bear4C.Name = "Bear4C";
            FormulaData a5 = (MA(base.L, N5) + (base.ATR(N5) * 0.5d));
            a5.Name = "A5";
            FormulaData bull5 = IF((price > a5), 5d, 4d);
            bull5.Name = "Bull5"; bull5.SetAttrs("Width2,ColorGray");
            FormulaData bear5 = IF((price < a5), 5d, 4d);
            bear5.Name = "Bear5"; bear5.SetAttrs("Width2,ColorGray");
            FormulaData bull5C = IF((price > a5), 1d, 0d);
            bull5C.Name = "Bull5C";
            FormulaData bear5C = IF((price < a5), 1d, 0d);
            bear5C.Name = "Bear5C";
            FormulaData a6 = (MA(base.L, N6) + (base.ATR(N6) * 0.5d));
            a6.Name = "A6";
            FormulaData bull6 = IF((price > a6), 6d, 5d);
            bull6.Name = "Bull6"; bull6.SetAttrs("Width2,ColorGray");
            FormulaData bear6 = IF((price < a6), 6d, 5d);
            bear6.Name = "Bear6"; bear6.SetAttrs("Width2,ColorGray");
            FormulaData bull6C = IF((price > a6), 1d, 0d);
            bull6C.Name = "Bull6C";
            FormulaData bear6C = IF((price < a6), 1d, 0d);
            bear6C.Name = "Bear6C";
            FormulaData a7 = (MA(base.L, N7) + (base.ATR(N7) * 0.5d));
            a7.Name = "A7";
            FormulaData bull7 = IF((price > a7), 7d, 6d);
            bull7.Name = "Bull7"; bull7.SetAttrs("Width2,ColorGray");
            FormulaData bear7 = IF((price < a7), 7d, 6d);
            bear7.Name = "Bear7"; bear7.SetAttrs("Width2,ColorGray");
            FormulaData bull7C = IF((price > a7), 1d, 0d);
            bull7C.Name = "Bull7C";
            FormulaData bear7C = IF((price < a7), 1d, 0d);
            bear7C.Name = "Bear7C";
            FormulaData a8 = (MA(base.L, N8) + (base.ATR(N8) * 0.5d));
            a8.Name = "A8";
            FormulaData bull8 = IF((price > a8), 8d, 7d);
            bull8.Name = "Bull8"; bull8.SetAttrs("Width2,ColorGray");
            FormulaData bear8 = IF((price < a8), 8d, 7d);
            bear8.Name = "Bear8"; bear8.SetAttrs("Width2,ColorGray");
            FormulaData bull8C = IF((price > a8), 1d, 0d);
            bull8C.Name = "Bull8C";
            FormulaData bear8C = IF((price < a8), 1d, 0d);
            bear8C.Name = "Bear8C";
            FormulaData a9 = (MA(base.L, N9) + (base.ATR(N9) * 0.5d));
            a9.Name = "A9";
            FormulaData bull9 = IF((price > a9), 9d, 8d);
            bull9.Name = "Bull9"; bull9.SetAttrs("Width2,ColorGray");
            FormulaData bear9 = IF((price < a9), 9d, 8d);
            bear9.Name = "Bear9"; bear9.SetAttrs("Width2,ColorGray");
            FormulaData bull9C = IF((price > a9), 1d, 0d);
            bull9C.Name = "Bull9C";
            FormulaData bear9C = IF((price < a9), 1d, 0d);
            bear9C.Name = "Bear9C";
            FormulaData a10 = (MA(base.L, N10) + (base.ATR(N10) * 0.5d));
            a10.Name = "A10";
            FormulaData bull10 = IF((price > a10), 10d, 9d);
            bull10.Name = "Bull10"; bull10.SetAttrs("Width2,ColorGray");
            FormulaData bear10 = IF((price < a10), 10d, 9d);
            bear10.Name = "Bear10"; bear10.SetAttrs("Width2,ColorGray");
            FormulaData bull10C = IF((price > a10), 1d, 0d);
            bull10C.Name = "Bull10C";
            FormulaData bear10C = IF((price < a10), 1d, 0d);
            bear10C.Name = "Bear10C";
            // Counts how many of the ten bands price is above on each bar. Each band adds to at
            // most one of BullCT and BearCT, so their sum never exceeds 10 and falls below 10 only
            // where price equals some band.
            FormulaData bullCT = ((((((((((bull1 + bull2C) + bull3C) + bull4C) + bull5C) + bull6C) + bull7C) + bull8C) + bull9C) + bull10C));
            bullCT.Name = "BullCT"; bullCT.SetAttrs("Width2,ColorBlue");
            FormulaData bearCT = ((((((((((bear1 + bear2C) + bear3C) + bear4C) + bear5C) + bear6C) + bear7C) + bear8C) + bear9C) + bear10C));
            bearCT.Name = "BearCT"; bearCT.SetAttrs("Width2,ColorRed");
            // Example: with 4 bands above and 6 below on one bar, then 6 above and 4 below on the
            // next, BullCT passes from under BearCT to over it and the event marks that bar.
            FormulaData crossEvent = CROSSABOVE(bullCT, bearCT);
            crossEvent.Name = "Event";
            crossEvent.SetAttrs("width2,ColorGreen");
            // Only the cross series goes into the package, so it is the single output, shown under
            // the LongName Event.
            return new FormulaPackage(new FormulaData[] {crossEvent}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
