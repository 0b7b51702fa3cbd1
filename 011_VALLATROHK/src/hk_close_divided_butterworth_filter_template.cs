/*
 * For each of fifteen lookback lengths, builds a ratio series of C divided by a two-pole
 * Butterworth filter of the average of OPEN and CLOSE. From each ratio it derives a 2-length EMA,
 * an upper and a lower band, and a coded crossing signal. The constructor registers the fifteen
 * integer parameters N1 to N15, and Run reads the matching public fields as filter lengths. Run
 * builds every series in dependency order, names each one, and returns all 105 of them in a single
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

/*UserCategory=HK */
namespace VALLATRO.HK
{
    /// <summary>
    /// Derives from FormulaBase and keeps no state beyond the fifteen length fields, so each call
    /// to Run rebuilds every series from the provider it is given and those fields.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Close_Divided_Butterworth_Filter_Template : FormulaBase
    {
        /// <summary>
        /// Filter lengths for B1 to B15, one per field. They are declared as double but registered
        /// as INTEGER parameters in the constructor, and are passed straight to
        /// BUTTERWORTHFILTER_2POLE. They are listed in text order (N1, then N10 to N15, then N2 to
        /// N9), while Run uses them in numeric order.
        /// </summary>
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N13;
        public double N14;
        public double N15;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        /// <summary>
        /// Registers one parameter per field, with the first argument matching the field name one
        /// to one. Each call passes the value string 5 times k for Nk, the strings 0 and 100, an
        /// empty string and the INTEGER type.
        /// </summary>
        public HK_Close_Divided_Butterworth_Filter_Template()
        {
            // The calls follow the text order of the names, not the numeric order. N1 to N15 still
            // map to 5 through 75 in steps of 5, so by default B1 uses the shortest length and B15
            // the longest.
            AddParam("N1", "5", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N10", "50", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N11", "55", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N12", "60", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N13", "65", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N14", "70", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N15", "75", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N2", "10", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N3", "15", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N4", "20", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N5", "25", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N6", "30", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N7", "35", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N8", "40", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("N9", "45", "0", "100", "", FormulaParamType.INTEGER);
        }

        /// <summary>
        /// Builds the series in dependency order: the ratios B, then their REF copies, then S, then
        /// the bands, then the signals, which read B, S and the bands. Each block must stay after
        /// the series it uses. All results are locals, so nothing carries over from one call to the
        /// next.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series below is built, so every later expression is created
            // after the provider passed to this call is in place.
            DataProvider = DP;
            // B1 is C divided by the length-N1 filter of (OPEN + CLOSE) / 2. Example: with C at
            // 102 and a filter value of 100, B1 is 1.02. For a positive filter value, B1 is above
            // 1 exactly when C exceeds the filter, which is why the signals test crossings of the
            // constant 1.
            var B1 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
            B1.Name = "B1";
            // The color string is ColorCyan for B1 to B6 and switches to ColorBlue from B7 on, so
            // the default lengths 5 to 30 and 35 to 75 are drawn in two colors.
            B1.SetAttrs("width2,ColorCyan");
            // R1B1 and R2B1 are REF of B1 at offsets 1 and 2. Nothing else in Run reads them; they
            // appear only in the returned package.
            var R1B1 = REF(B1, 1);
            R1B1.Name = "R1B1";
            var R2B1 = REF(B1, 2);
            R2B1.Name = "R2B1";
            // B2 to B15 repeat the B1 pattern, including the R1 and R2 REF pair, with the next N
            // field. Only the length changes, plus the color from B7 on.
            var B2 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
            B2.Name = "B2";
            B2.SetAttrs("width2,ColorCyan");
            var R1B2 = REF(B2, 1);
            R1B2.Name = "R1B2";
            var R2B2 = REF(B2, 2);
            R2B2.Name = "R2B2";
            var B3 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3);
            B3.Name = "B3";
            B3.SetAttrs("width2,ColorCyan");
            var R1B3 = REF(B3, 1);
            R1B3.Name = "R1B3";
            var R2B3 = REF(B3, 2);
            R2B3.Name = "R2B3";
            var B4 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4);
            B4.Name = "B4";
            B4.SetAttrs("width2,ColorCyan");
            var R1B4 = REF(B4, 1);
            R1B4.Name = "R1B4";
            var R2B4 = REF(B4, 2);
            R2B4.Name = "R2B4";
            var B5 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N5);
            B5.Name = "B5";
            B5.SetAttrs("width2,ColorCyan");
            var R1B5 = REF(B5, 1);
            R1B5.Name = "R1B5";
            var R2B5 = REF(B5, 2);
            R2B5.Name = "R2B5";
            var B6 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N6);
            B6.Name = "B6";
            B6.SetAttrs("width2,ColorCyan");
            var R1B6 = REF(B6, 1);
            R1B6.Name = "R1B6";
            var R2B6 = REF(B6, 2);
            R2B6.Name = "R2B6";
            var B7 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N7);
            B7.Name = "B7";
            // First blue series; B1 to B6 above are cyan.
            B7.SetAttrs("width2,ColorBlue");
            var R1B7 = REF(B7, 1);
            R1B7.Name = "R1B7";
            var R2B7 = REF(B7, 2);
            R2B7.Name = "R2B7";
            var B8 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N8);
            B8.Name = "B8";
            B8.SetAttrs("width2,ColorBlue");
            var R1B8 = REF(B8, 1);
            R1B8.Name = "R1B8";
            var R2B8 = REF(B8, 2);
            R2B8.Name = "R2B8";
            var B9 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N9);
            B9.Name = "B9";
            B9.SetAttrs("width2,ColorBlue");
            var R1B9 = REF(B9, 1);
            R1B9.Name = "R1B9";
            var R2B9 = REF(B9, 2);
            R2B9.Name = "R2B9";
            var B10 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N10);
            B10.Name = "B10";
            B10.SetAttrs("width2,ColorBlue");
            var R1B10 = REF(B10, 1);
            R1B10.Name = "R1B10";
            var R2B10 = REF(B10, 2);
            R2B10.Name = "R2B10";
            var B11 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N11);
            B11.Name = "B11";
            B11.SetAttrs("width2,ColorBlue");
            var R1B11 = REF(B11, 1);
            R1B11.Name = "R1B11";
            var R2B11 = REF(B11, 2);
            R2B11.Name = "R2B11";
            var B12 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N12);
            B12.Name = "B12";
            B12.SetAttrs("width2,ColorBlue");
            var R1B12 = REF(B12, 1);
            R1B12.Name = "R1B12";
            var R2B12 = REF(B12, 2);
            R2B12.Name = "R2B12";
            var B13 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N13);
            B13.Name = "B13";
            B13.SetAttrs("width2,ColorBlue");
            var R1B13 = REF(B13, 1);
            R1B13.Name = "R1B13";
            var R2B13 = REF(B13, 2);
            R2B13.Name = "R2B13";
            var B14 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N14);
            B14.Name = "B14";
            B14.SetAttrs("width2,ColorBlue");
            var R1B14 = REF(B14, 1);
            R1B14.Name = "R1B14";
            var R2B14 = REF(B14, 2);
            R2B14.Name = "R2B14";
            var B15 = C / BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N15);
            B15.Name = "B15";
            B15.SetAttrs("width2,ColorBlue");
            var R1B15 = REF(B15, 1);
            R1B15.Name = "R1B15";
            var R2B15 = REF(B15, 2);
            R2B15.Name = "R2B15";
            // S1 to S15 are EMA of each ratio with length 2. They are the fast lines the signals
            // test crossings against, and nothing else reads them.
            var S1 = EMA(B1, 2);
            S1.Name = "S1";
            var S2 = EMA(B2, 2);
            S2.Name = "S2";
            var S3 = EMA(B3, 2);
            S3.Name = "S3";
            var S4 = EMA(B4, 2);
            S4.Name = "S4";
            var S5 = EMA(B5, 2);
            S5.Name = "S5";
            var S6 = EMA(B6, 2);
            S6.Name = "S6";
            var S7 = EMA(B7, 2);
            S7.Name = "S7";
            var S8 = EMA(B8, 2);
            S8.Name = "S8";
            var S9 = EMA(B9, 2);
            S9.Name = "S9";
            var S10 = EMA(B10, 2);
            S10.Name = "S10";
            var S11 = EMA(B11, 2);
            S11.Name = "S11";
            var S12 = EMA(B12, 2);
            S12.Name = "S12";
            var S13 = EMA(B13, 2);
            S13.Name = "S13";
            var S14 = EMA(B14, 2);
            S14.Name = "S14";
            var S15 = EMA(B15, 2);
            S15.Name = "S15";
            // Each ratio gets a band of its own 30-length EMA plus or minus 1.3185 times its
            // 30-length STD. Example: an EMA of 1.02 and an STD of 0.01 give UZ1 = 1.02 + 0.013185
            // = 1.033185 and LZ1 = 1.006815. EMA(B,30) and STD(B,30) are each written twice per
            // ratio, once for UZ and once for LZ.
            var UZ1 = EMA(B1, 30) + 1.3185 * STD(B1, 30);
            UZ1.Name = "UZ1";
            var LZ1 = EMA(B1, 30) - 1.3185 * STD(B1, 30);
            LZ1.Name = "LZ1";
            var UZ2 = EMA(B2, 30) + 1.3185 * STD(B2, 30);
            UZ2.Name = "UZ2";
            var LZ2 = EMA(B2, 30) - 1.3185 * STD(B2, 30);
            LZ2.Name = "LZ2";
            var UZ3 = EMA(B3, 30) + 1.3185 * STD(B3, 30);
            UZ3.Name = "UZ3";
            var LZ3 = EMA(B3, 30) - 1.3185 * STD(B3, 30);
            LZ3.Name = "LZ3";
            var UZ4 = EMA(B4, 30) + 1.3185 * STD(B4, 30);
            UZ4.Name = "UZ4";
            var LZ4 = EMA(B4, 30) - 1.3185 * STD(B4, 30);
            LZ4.Name = "LZ4";
            var UZ5 = EMA(B5, 30) + 1.3185 * STD(B5, 30);
            UZ5.Name = "UZ5";
            var LZ5 = EMA(B5, 30) - 1.3185 * STD(B5, 30);
            LZ5.Name = "LZ5";
            var UZ6 = EMA(B6, 30) + 1.3185 * STD(B6, 30);
            UZ6.Name = "UZ6";
            var LZ6 = EMA(B6, 30) - 1.3185 * STD(B6, 30);
            LZ6.Name = "LZ6";
            var UZ7 = EMA(B7, 30) + 1.3185 * STD(B7, 30);
            UZ7.Name = "UZ7";
            var LZ7 = EMA(B7, 30) - 1.3185 * STD(B7, 30);
            LZ7.Name = "LZ7";
            var UZ8 = EMA(B8, 30) + 1.3185 * STD(B8, 30);
            UZ8.Name = "UZ8";
            var LZ8 = EMA(B8, 30) - 1.3185 * STD(B8, 30);
            LZ8.Name = "LZ8";
            var UZ9 = EMA(B9, 30) + 1.3185 * STD(B9, 30);
            UZ9.Name = "UZ9";
            var LZ9 = EMA(B9, 30) - 1.3185 * STD(B9, 30);
            LZ9.Name = "LZ9";
            var UZ10 = EMA(B10, 30) + 1.3185 * STD(B10, 30);
            UZ10.Name = "UZ10";
            var LZ10 = EMA(B10, 30) - 1.3185 * STD(B10, 30);
            LZ10.Name = "LZ10";
            var UZ11 = EMA(B11, 30) + 1.3185 * STD(B11, 30);
            UZ11.Name = "UZ11";
            var LZ11 = EMA(B11, 30) - 1.3185 * STD(B11, 30);
            LZ11.Name = "LZ11";
            var UZ12 = EMA(B12, 30) + 1.3185 * STD(B12, 30);
            UZ12.Name = "UZ12";
            var LZ12 = EMA(B12, 30) - 1.3185 * STD(B12, 30);
            LZ12.Name = "LZ12";
            var UZ13 = EMA(B13, 30) + 1.3185 * STD(B13, 30);
            UZ13.Name = "UZ13";
            var LZ13 = EMA(B13, 30) - 1.3185 * STD(B13, 30);
            LZ13.Name = "LZ13";
            var UZ14 = EMA(B14, 30) + 1.3185 * STD(B14, 30);
            UZ14.Name = "UZ14";
            var LZ14 = EMA(B14, 30) - 1.3185 * STD(B14, 30);
            LZ14.Name = "LZ14";
            // Last pair. Each UZ and LZ depends only on its own B, so the fifteen pairs can be
            // reordered among themselves without changing any value.
            var UZ15 = EMA(B15, 30) + 1.3185 * STD(B15, 30);
            UZ15.Name = "UZ15";
            var LZ15 = EMA(B15, 30) - 1.3185 * STD(B15, 30);
            LZ15.Name = "LZ15";
            // The nested IF returns the code of the first test that holds, in this order: crossing
            // above LZ1 (1), UZ1 (2), S1 (3) or the level 1 (4), then the same four crossings
            // below (-1 to -4), otherwise 0. Order matters when several crossings land on one bar.
            // Example: if B1 crosses above both S1 and 1 on the same bar the result is 3, not 4.
            // Any upward crossing also hides a downward crossing on the same bar.
            var Signal1 = IF(CROSSABOVE(B1, LZ1), 1, IF(CROSSABOVE(B1, UZ1), 2, IF(CROSSABOVE(B1, S1), 3, IF(CROSSABOVE(B1, 1), 4, IF(CROSSBELOW(B1, LZ1), -1, IF(CROSSBELOW(B1, UZ1), -2, IF(CROSSBELOW(B1, S1), -3, IF(CROSSBELOW(B1, 1), -4, 0))))))));
            Signal1.Name = "Signal1";
            // Signal2 to Signal15 use the same code table against their own LZ, UZ, S and the
            // constant 1, so a given code means the same kind of crossing at every length.
            var Signal2 = IF(CROSSABOVE(B2, LZ2), 1, IF(CROSSABOVE(B2, UZ2), 2, IF(CROSSABOVE(B2, S2), 3, IF(CROSSABOVE(B2, 1), 4, IF(CROSSBELOW(B2, LZ2), -1, IF(CROSSBELOW(B2, UZ2), -2, IF(CROSSBELOW(B2, S2), -3, IF(CROSSBELOW(B2, 1), -4, 0))))))));
            Signal2.Name = "Signal2";
            var Signal3 = IF(CROSSABOVE(B3, LZ3), 1, IF(CROSSABOVE(B3, UZ3), 2, IF(CROSSABOVE(B3, S3), 3, IF(CROSSABOVE(B3, 1), 4, IF(CROSSBELOW(B3, LZ3), -1, IF(CROSSBELOW(B3, UZ3), -2, IF(CROSSBELOW(B3, S3), -3, IF(CROSSBELOW(B3, 1), -4, 0))))))));
            Signal3.Name = "Signal3";
            var Signal4 = IF(CROSSABOVE(B4, LZ4), 1, IF(CROSSABOVE(B4, UZ4), 2, IF(CROSSABOVE(B4, S4), 3, IF(CROSSABOVE(B4, 1), 4, IF(CROSSBELOW(B4, LZ4), -1, IF(CROSSBELOW(B4, UZ4), -2, IF(CROSSBELOW(B4, S4), -3, IF(CROSSBELOW(B4, 1), -4, 0))))))));
            Signal4.Name = "Signal4";
            var Signal5 = IF(CROSSABOVE(B5, LZ5), 1, IF(CROSSABOVE(B5, UZ5), 2, IF(CROSSABOVE(B5, S5), 3, IF(CROSSABOVE(B5, 1), 4, IF(CROSSBELOW(B5, LZ5), -1, IF(CROSSBELOW(B5, UZ5), -2, IF(CROSSBELOW(B5, S5), -3, IF(CROSSBELOW(B5, 1), -4, 0))))))));
            Signal5.Name = "Signal5";
            var Signal6 = IF(CROSSABOVE(B6, LZ6), 1, IF(CROSSABOVE(B6, UZ6), 2, IF(CROSSABOVE(B6, S6), 3, IF(CROSSABOVE(B6, 1), 4, IF(CROSSBELOW(B6, LZ6), -1, IF(CROSSBELOW(B6, UZ6), -2, IF(CROSSBELOW(B6, S6), -3, IF(CROSSBELOW(B6, 1), -4, 0))))))));
            Signal6.Name = "Signal6";
            var Signal7 = IF(CROSSABOVE(B7, LZ7), 1, IF(CROSSABOVE(B7, UZ7), 2, IF(CROSSABOVE(B7, S7), 3, IF(CROSSABOVE(B7, 1), 4, IF(CROSSBELOW(B7, LZ7), -1, IF(CROSSBELOW(B7, UZ7), -2, IF(CROSSBELOW(B7, S7), -3, IF(CROSSBELOW(B7, 1), -4, 0))))))));
            Signal7.Name = "Signal7";
            var Signal8 = IF(CROSSABOVE(B8, LZ8), 1, IF(CROSSABOVE(B8, UZ8), 2, IF(CROSSABOVE(B8, S8), 3, IF(CROSSABOVE(B8, 1), 4, IF(CROSSBELOW(B8, LZ8), -1, IF(CROSSBELOW(B8, UZ8), -2, IF(CROSSBELOW(B8, S8), -3, IF(CROSSBELOW(B8, 1), -4, 0))))))));
            Signal8.Name = "Signal8";
            var Signal9 = IF(CROSSABOVE(B9, LZ9), 1, IF(CROSSABOVE(B9, UZ9), 2, IF(CROSSABOVE(B9, S9), 3, IF(CROSSABOVE(B9, 1), 4, IF(CROSSBELOW(B9, LZ9), -1, IF(CROSSBELOW(B9, UZ9), -2, IF(CROSSBELOW(B9, S9), -3, IF(CROSSBELOW(B9, 1), -4, 0))))))));
            Signal9.Name = "Signal9";
            var Signal10 = IF(CROSSABOVE(B10, LZ10), 1, IF(CROSSABOVE(B10, UZ10), 2, IF(CROSSABOVE(B10, S10), 3, IF(CROSSABOVE(B10, 1), 4, IF(CROSSBELOW(B10, LZ10), -1, IF(CROSSBELOW(B10, UZ10), -2, IF(CROSSBELOW(B10, S10), -3, IF(CROSSBELOW(B10, 1), -4, 0))))))));
            Signal10.Name = "Signal10";
            var Signal11 = IF(CROSSABOVE(B11, LZ11), 1, IF(CROSSABOVE(B11, UZ11), 2, IF(CROSSABOVE(B11, S11), 3, IF(CROSSABOVE(B11, 1), 4, IF(CROSSBELOW(B11, LZ11), -1, IF(CROSSBELOW(B11, UZ11), -2, IF(CROSSBELOW(B11, S11), -3, IF(CROSSBELOW(B11, 1), -4, 0))))))));
            Signal11.Name = "Signal11";
            var Signal12 = IF(CROSSABOVE(B12, LZ12), 1, IF(CROSSABOVE(B12, UZ12), 2, IF(CROSSABOVE(B12, S12), 3, IF(CROSSABOVE(B12, 1), 4, IF(CROSSBELOW(B12, LZ12), -1, IF(CROSSBELOW(B12, UZ12), -2, IF(CROSSBELOW(B12, S12), -3, IF(CROSSBELOW(B12, 1), -4, 0))))))));
            Signal12.Name = "Signal12";
            var Signal13 = IF(CROSSABOVE(B13, LZ13), 1, IF(CROSSABOVE(B13, UZ13), 2, IF(CROSSABOVE(B13, S13), 3, IF(CROSSABOVE(B13, 1), 4, IF(CROSSBELOW(B13, LZ13), -1, IF(CROSSBELOW(B13, UZ13), -2, IF(CROSSBELOW(B13, S13), -3, IF(CROSSBELOW(B13, 1), -4, 0))))))));
            Signal13.Name = "Signal13";
            var Signal14 = IF(CROSSABOVE(B14, LZ14), 1, IF(CROSSABOVE(B14, UZ14), 2, IF(CROSSABOVE(B14, S14), 3, IF(CROSSABOVE(B14, 1), 4, IF(CROSSBELOW(B14, LZ14), -1, IF(CROSSBELOW(B14, UZ14), -2, IF(CROSSBELOW(B14, S14), -3, IF(CROSSBELOW(B14, 1), -4, 0))))))));
            Signal14.Name = "Signal14";
            // Last signal. Like the others it reads only series built above it, so it must stay
            // after the S and band blocks.
            var Signal15 = IF(CROSSABOVE(B15, LZ15), 1, IF(CROSSABOVE(B15, UZ15), 2, IF(CROSSABOVE(B15, S15), 3, IF(CROSSABOVE(B15, 1), 4, IF(CROSSBELOW(B15, LZ15), -1, IF(CROSSBELOW(B15, UZ15), -2, IF(CROSSBELOW(B15, S15), -3, IF(CROSSBELOW(B15, 1), -4, 0))))))));
            Signal15.Name = "Signal15";

            // Package order is the fifteen B, R1, R2 triples (45), then S1 to S15 (15), then the
            // UZ, LZ pairs (30), then Signal1 to Signal15 (15), for 105 series in all. The second
            // argument is an empty string.
            return new FormulaPackage(new[]
            {
                B1, R1B1, R2B1, B2, R1B2, R2B2, B3, R1B3, R2B3, B4, R1B4, R2B4, B5, R1B5, R2B5,
                B6, R1B6, R2B6, B7, R1B7, R2B7, B8, R1B8, R2B8, B9, R1B9, R2B9, B10, R1B10, R2B10,
                B11, R1B11, R2B11, B12, R1B12, R2B12, B13, R1B13, R2B13, B14, R1B14, R2B14, B15, R1B15, R2B15,
                S1, S2, S3, S4, S5, S6, S7, S8, S9, S10, S11, S12, S13, S14, S15,
                UZ1, LZ1, UZ2, LZ2, UZ3, LZ3, UZ4, LZ4, UZ5, LZ5, UZ6, LZ6, UZ7, LZ7, UZ8, LZ8, UZ9, LZ9, UZ10, LZ10,
                UZ11, LZ11, UZ12, LZ12, UZ13, LZ13, UZ14, LZ14, UZ15, LZ15,
                Signal1, Signal2, Signal3, Signal4, Signal5, Signal6, Signal7, Signal8, Signal9, Signal10,
                Signal11, Signal12, Signal13, Signal14, Signal15
            }, "");
        }
        /// <summary>
        /// LongName is the fixed text Template and Description is empty, so neither depends on the
        /// parameter values.
        /// </summary>
        public override string LongName => "Template";
        public override string Description => "";
    }
}
