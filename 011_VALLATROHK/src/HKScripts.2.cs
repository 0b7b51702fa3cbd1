/*
 * Two chart formulas that each build a price series from a selectable bar price, take twelve
 * exponential moving averages of it, measure how far each average has moved over a lookback, and
 * turn each move into an arctangent-based angle. The twelve angles form three groups of four (D,
 * W, M), and each group is blended into one weighted line (DT, WT, MT). Run stores the data
 * provider before reading any price series, and every step feeds the next in one pass with no
 * state kept between calls. The two classes compute the same series and differ only in what DT is
 * tested against: the first uses the upper band UZ, the second uses WT. Each returns a single
 * "Event" series marking that crossing.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Formula whose event marks where the blended short-group line DT crosses below the upper band
    /// UZ built from DT's own 34-bar mean and spread.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_EMA_ATAN_w_3_MTF_DTXBUZ : FormulaBase
    {
        /// <summary>
        /// N1 to N4 set the EMA periods of the D group, N5 to N8 the W group and N9 to N12 the M
        /// group; each also divides its own EMA change before ATAN, so a longer period shrinks the
        /// angle for the same move.
        /// </summary>
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        /// <summary>
        /// Lookback distances in bars: RB for the D group, RB2 for the W group, RB3 for the M
        /// group.
        /// </summary>
        public double RB;
        public double RB2;
        public double RB3;
        /// <summary>
        /// Chooses the price series in Run; the constructor registers it under the name "Type1".
        /// </summary>
        public double TYPE1;
        public HK_4_EMA_ATAN_w_3_MTF_DTXBUZ()
        {
            // In every call here the first numeric string lies between the second and third, for
            // example 3 between 2 and 100.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Double);
            AddParam("N10", "120", "20", "1000", "", FormulaParamType.Double);
            AddParam("N11", "180", "22", "1100", "", FormulaParamType.Double);
            AddParam("N12", "240", "24", "1200", "", FormulaParamType.Double);
            AddParam("N2", "6", "4", "200", "", FormulaParamType.Double);
            AddParam("N3", "9", "6", "300", "", FormulaParamType.Double);
            AddParam("N4", "12", "8", "400", "", FormulaParamType.Double);
            AddParam("N5", "15", "10", "500", "", FormulaParamType.Double);
            AddParam("N6", "30", "12", "600", "", FormulaParamType.Double);
            AddParam("N7", "45", "14", "700", "", FormulaParamType.Double);
            AddParam("N8", "60", "16", "800", "", FormulaParamType.Double);
            AddParam("N9", "60", "18", "900", "", FormulaParamType.Double);
            AddParam("RB", "1", "1", "20", "", FormulaParamType.Double);
            AddParam("RB2", "5", "1", "30", "", FormulaParamType.Double);
            AddParam("RB3", "20", "1", "40", "", FormulaParamType.Double);
            // The span 1 to 8 covers the seven explicit branches of the price selection plus the
            // value 8, which reaches the final four-price average.
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Compares TYPE1 with exact equality, so any value other than 1 to 7, such as 8 or
            // 5.5, falls through to (OPEN+HIGH+LOW+CLOSE)/4; with the default 5, an open of 10 and
            // a close of 12 give 11.
            var Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = "Price";
            // Change of the EMA over RB bars: with RB = 1, an EMA of 105 now and 103 one bar
            // earlier gives D1 = 2.
            var D1 = EMA(Price, this.N1) - REF(EMA(Price, this.N1), RB);
            D1.Name = "D1";
            var D2 = EMA(Price, this.N2) - REF(EMA(Price, this.N2), RB);
            D2.Name = "D2";
            var D3 = EMA(Price, this.N3) - REF(EMA(Price, this.N3), RB);
            D3.Name = "D3";
            var D4 = EMA(Price, this.N4) - REF(EMA(Price, this.N4), RB);
            D4.Name = "D4";
            // Same form as the D group, with longer periods and the RB2 lookback, which defaults
            // to 5 bars.
            var W1 = EMA(Price, this.N5) - REF(EMA(Price, this.N5), RB2);
            W1.Name = "W1";
            var W2 = EMA(Price, this.N6) - REF(EMA(Price, this.N6), RB2);
            W2.Name = "W2";
            var W3 = EMA(Price, this.N7) - REF(EMA(Price, this.N7), RB2);
            W3.Name = "W3";
            var W4 = EMA(Price, this.N8) - REF(EMA(Price, this.N8), RB2);
            W4.Name = "W4";
            // Uses the RB3 lookback, default 20; N9 defaults to 60 like N8, so M1 and W4 share an
            // EMA and differ only in lookback, 20 bars against 5.
            var M1 = EMA(Price, this.N9) - REF(EMA(Price, this.N9), RB3);
            M1.Name = "M1";
            var M2 = EMA(Price, this.N10) - REF(EMA(Price, this.N10), RB3);
            M2.Name = "M2";
            var M3 = EMA(Price, this.N11) - REF(EMA(Price, this.N11), RB3);
            M3.Name = "M3";
            var M4 = EMA(Price, this.N12) - REF(EMA(Price, this.N12), RB3);
            M4.Name = "M4";
            // Divides the change by the period, takes ATAN, then multiplies by 180 and divides by
            // 6.283185307; with D1 = 3 and N1 = 3 the ATAN input is 1, and an ATAN result of
            // 0.7854 becomes about 22.5.
            var D1A = ATAN(D1 / this.N1) * 180 / 6.283185307;
            D1A.Name = "D1A";
            var D2A = ATAN(D2 / this.N2) * 180 / 6.283185307;
            D2A.Name = "D2A";
            var D3A = ATAN(D3 / this.N3) * 180 / 6.283185307;
            D3A.Name = "D3A";
            var D4A = ATAN(D4 / this.N4) * 180 / 6.283185307;
            D4A.Name = "D4A";
            var W1A = ATAN(W1 / this.N5) * 180 / 6.283185307;
            W1A.Name = "W1A";
            var W2A = ATAN(W2 / this.N6) * 180 / 6.283185307;
            W2A.Name = "W2A";
            var W3A = ATAN(W3 / this.N7) * 180 / 6.283185307;
            W3A.Name = "W3A";
            var W4A = ATAN(W4 / this.N8) * 180 / 6.283185307;
            W4A.Name = "W4A";
            var M1A = ATAN(M1 / this.N9) * 180 / 6.283185307;
            M1A.Name = "M1A";
            var M2A = ATAN(M2 / this.N10) * 180 / 6.283185307;
            M2A.Name = "M2A";
            var M3A = ATAN(M3 / this.N11) * 180 / 6.283185307;
            M3A.Name = "M3A";
            var M4A = ATAN(M4 / this.N12) * 180 / 6.283185307;
            M4A.Name = "M4A";
            // Weights 1, 2, 3 and 4 sum to 10, so the longest-period angle counts for 40%; angles
            // of 20, 0, 0, 0 give DT = 2, while four angles of 10 give 10.
            var DT = (D1A + 2 * D2A + 3 * D3A + 4 * D4A) / 10;
            DT.Name = "DT";
            DT.SetAttrs("Width2,ColorBlue");
            var WT = (W1A + 2 * W2A + 3 * W3A + 4 * W4A) / 10;
            WT.Name = "WT";
            WT.SetAttrs("Width2,ColorRed");
            var MT = (M1A + 2 * M2A + 3 * M3A + 4 * M4A) / 10;
            MT.Name = "MT";
            MT.SetAttrs("Width2,ColorBlack");
            var MX = MAX(new FormulaData[] { DT, WT });
            MX.Name = "MX";
            var MN = MIN(new FormulaData[] { DT, WT });
            MN.Name = "MN";
            var MX1 = MAX(new FormulaData[] { DT, MAX(new FormulaData[] { WT, MT }) });
            MX1.Name = "MX2";
            var MN1 = MIN(new FormulaData[] { DT, MIN(new FormulaData[] { WT, MT }) });
            MN1.Name = "MN2";
            // Upper band: 34-bar moving average of DT plus 1.3185 times its 34-bar standard
            // deviation; a mean of 2 and a deviation of 4 give 2 + 5.274 = 7.274.
            var UZ = MA(DT, 34) + 1.3185 * STD(DT, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorBlack");
            var LZ = MA(DT, 34) - 1.3185 * STD(DT, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorBlack");
            // Marks bars where DT moves from above UZ to below it, so the first 34 or so bars,
            // where the band is still forming, give no reliable signal.
            var OUT = CROSSBELOW(DT, UZ);
            OUT.Name = "Event";
            OUT.SetAttrs("width2,ColorBlack");
            // Only OUT is packaged, so it is the single series this formula returns.
            return new FormulaPackage(new FormulaData[] { OUT }, "");
        }
        public override string LongName
        {
            get
            {
                // Same text as the returned series' Name.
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
    /// <summary>
    /// Formula with the same inputs and pipeline as the one above; its event instead marks where DT
    /// crosses below the medium-group line WT.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_EMA_ATAN_w_3_MTF_DTXBWT : FormulaBase
    {
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        public double RB;
        public double RB2;
        public double RB3;
        public double TYPE1;
        /// <summary>
        /// Registers the same parameters with the same numbers as the first formula, so both give
        /// the same DT and WT for identical settings.
        /// </summary>
        public HK_4_EMA_ATAN_w_3_MTF_DTXBWT()
        {
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Double);
            AddParam("N10", "120", "20", "1000", "", FormulaParamType.Double);
            AddParam("N11", "180", "22", "1100", "", FormulaParamType.Double);
            AddParam("N12", "240", "24", "1200", "", FormulaParamType.Double);
            AddParam("N2", "6", "4", "200", "", FormulaParamType.Double);
            AddParam("N3", "9", "6", "300", "", FormulaParamType.Double);
            AddParam("N4", "12", "8", "400", "", FormulaParamType.Double);
            AddParam("N5", "15", "10", "500", "", FormulaParamType.Double);
            AddParam("N6", "30", "12", "600", "", FormulaParamType.Double);
            AddParam("N7", "45", "14", "700", "", FormulaParamType.Double);
            AddParam("N8", "60", "16", "800", "", FormulaParamType.Double);
            AddParam("N9", "60", "18", "900", "", FormulaParamType.Double);
            AddParam("RB", "1", "1", "20", "", FormulaParamType.Double);
            AddParam("RB2", "5", "1", "30", "", FormulaParamType.Double);
            AddParam("RB3", "20", "1", "40", "", FormulaParamType.Double);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Same price selection: TYPE1 values outside 1 to 7 give the four-price average.
            var Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = "Price";
            // Each line takes the EMA change over the group's lookback; for example an EMA of 50
            // now and 48 one bar earlier gives D1 = 2.
            var D1 = EMA(Price, this.N1) - REF(EMA(Price, this.N1), RB);
            D1.Name = "D1";
            var D2 = EMA(Price, this.N2) - REF(EMA(Price, this.N2), RB);
            D2.Name = "D2";
            var D3 = EMA(Price, this.N3) - REF(EMA(Price, this.N3), RB);
            D3.Name = "D3";
            var D4 = EMA(Price, this.N4) - REF(EMA(Price, this.N4), RB);
            D4.Name = "D4";
            var W1 = EMA(Price, this.N5) - REF(EMA(Price, this.N5), RB2);
            W1.Name = "W1";
            var W2 = EMA(Price, this.N6) - REF(EMA(Price, this.N6), RB2);
            W2.Name = "W2";
            var W3 = EMA(Price, this.N7) - REF(EMA(Price, this.N7), RB2);
            W3.Name = "W3";
            var W4 = EMA(Price, this.N8) - REF(EMA(Price, this.N8), RB2);
            W4.Name = "W4";
            var M1 = EMA(Price, this.N9) - REF(EMA(Price, this.N9), RB3);
            M1.Name = "M1";
            var M2 = EMA(Price, this.N10) - REF(EMA(Price, this.N10), RB3);
            M2.Name = "M2";
            var M3 = EMA(Price, this.N11) - REF(EMA(Price, this.N11), RB3);
            M3.Name = "M3";
            var M4 = EMA(Price, this.N12) - REF(EMA(Price, this.N12), RB3);
            M4.Name = "M4";
            // Same scaling as the first formula, so both classes compare their lines in identical
            // units.
            var D1A = ATAN(D1 / this.N1) * 180 / 6.283185307;
            D1A.Name = "D1A";
            var D2A = ATAN(D2 / this.N2) * 180 / 6.283185307;
            D2A.Name = "D2A";
            var D3A = ATAN(D3 / this.N3) * 180 / 6.283185307;
            D3A.Name = "D3A";
            var D4A = ATAN(D4 / this.N4) * 180 / 6.283185307;
            D4A.Name = "D4A";
            var W1A = ATAN(W1 / this.N5) * 180 / 6.283185307;
            W1A.Name = "W1A";
            var W2A = ATAN(W2 / this.N6) * 180 / 6.283185307;
            W2A.Name = "W2A";
            var W3A = ATAN(W3 / this.N7) * 180 / 6.283185307;
            W3A.Name = "W3A";
            var W4A = ATAN(W4 / this.N8) * 180 / 6.283185307;
            W4A.Name = "W4A";
            var M1A = ATAN(M1 / this.N9) * 180 / 6.283185307;
            M1A.Name = "M1A";
            var M2A = ATAN(M2 / this.N10) * 180 / 6.283185307;
            M2A.Name = "M2A";
            var M3A = ATAN(M3 / this.N11) * 180 / 6.283185307;
            M3A.Name = "M3A";
            var M4A = ATAN(M4 / this.N12) * 180 / 6.283185307;
            M4A.Name = "M4A";
            // DT, WT and MT use the same 1-2-3-4 weighting over their groups, so all three share
            // the angle scale and can be compared directly.
            var DT = (D1A + 2 * D2A + 3 * D3A + 4 * D4A) / 10;
            DT.Name = "DT";
            DT.SetAttrs("Width2,ColorBlue");
            var WT = (W1A + 2 * W2A + 3 * W3A + 4 * W4A) / 10;
            WT.Name = "WT";
            WT.SetAttrs("Width2,ColorRed");
            var MT = (M1A + 2 * M2A + 3 * M3A + 4 * M4A) / 10;
            MT.Name = "MT";
            MT.SetAttrs("Width2,ColorBlack");
            var MX = MAX(new FormulaData[] { DT, WT });
            MX.Name = "MX";
            var MN = MIN(new FormulaData[] { DT, WT });
            MN.Name = "MN";
            var MX1 = MAX(new FormulaData[] { DT, MAX(new FormulaData[] { WT, MT }) });
            MX1.Name = "MX2";
            var MN1 = MIN(new FormulaData[] { DT, MIN(new FormulaData[] { WT, MT }) });
            MN1.Name = "MN2";
            // UZ and LZ are built here as in the first formula, but the returned event tests DT
            // against WT instead.
            var UZ = MA(DT, 34) + 1.3185 * STD(DT, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorBlack");
            var LZ = MA(DT, 34) - 1.3185 * STD(DT, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorBlack");
            // Marks bars where the short-group line DT moves from above WT to below it, so the
            // returned signal depends only on the D and W groups and their lookbacks RB and RB2.
            var OUT = CROSSBELOW(DT, WT);
            OUT.Name = "Event";
            OUT.SetAttrs("width2,ColorRed");
            // Returns only the crossing series, as the first formula does.
            return new FormulaPackage(new FormulaData[] { OUT }, "");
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
