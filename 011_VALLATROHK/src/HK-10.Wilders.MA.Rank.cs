/*
 * Scores how five moving averages of one price series are ordered against each other, for two sets
 * of periods, and returns the scores as chart series. Run takes the mean of O, H, L and C and
 * builds ten WMA series from it, five over N1 to N5 and five over N6 to N10. For each set of five
 * it tests 114 strict orderings of the averages, and each ordering maps to a fixed score. The
 * first set scores from -10 to 10, and the second set uses the same orderings scored from -100 to
 * 100. The two totals are added into TotalC, and twenty fill regions mark bars where the second
 * set lands on a given group. Only Totalz, TotalC and the fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// MA Rank formula
    /// </summary>
    [UserCategory("HK")]
    public class HK_10_Wilders_MA_Rank : FormulaBase
    {
        /// <summary>
        /// Periods of the first five averages, read only in Run as the length argument to WMA for
        /// sma1 to sma5. The constructor registers each one under the same name string, and the
        /// first values it passes rise from 3 for N1 to 21 for N5, so with those values sma1 has
        /// the shortest period and sma5 the longest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        /// <summary>
        /// Periods of the second five averages, used for sma1z to sma5z. With the first values the
        /// constructor passes (34, 55, 89, 144 and 233), every one of them is longer than every
        /// first-set period, so the z block compares a separate, longer-period set of averages.
        /// </summary>
        public double N6;
        public double N7;
        public double N8;
        public double N9;
        public double N10;
        
        /// <summary>
        /// Registers one parameter per field, each with four string values, an empty string and
        /// FormulaParamType.DEFAULT. Within the shown code, the only link between a call and its
        /// field is the matching name string, so renaming a field means renaming the string in its
        /// AddParam call too.
        /// </summary>
        public HK_10_Wilders_MA_Rank()
        {
            // Across N1 to N10 the first values run 3, 5, 8, 13, 21, 34, 55, 89, 144, 233, and
            // each is the sum of the two before it (8 = 3 + 5, 233 = 89 + 144). The second values
            // rise by one from 2 to 11, and the third values rise from 100 to 750.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.DEFAULT);
            // N10 is registered second because the calls follow the string-sort order of the
            // names, not the numeric order; the values it passes still fit the same per-index
            // pattern as the others.
            AddParam("N10", "233", "11", "750", "", FormulaParamType.DEFAULT);
            AddParam("N2", "5", "3", "200", "", FormulaParamType.DEFAULT);
            AddParam("N3", "8", "4", "300", "", FormulaParamType.DEFAULT);
            AddParam("N4", "13", "5", "400", "", FormulaParamType.DEFAULT);
            AddParam("N5", "21", "6", "500", "", FormulaParamType.DEFAULT);
            AddParam("N6", "34", "7", "550", "", FormulaParamType.DEFAULT);
            AddParam("N7", "55", "8", "600", "", FormulaParamType.DEFAULT);
            AddParam("N8", "89", "9", "650", "", FormulaParamType.DEFAULT);
            AddParam("N9", "144", "10", "700", "", FormulaParamType.DEFAULT);
        }

        /// <summary>
        /// Builds every series for one run against the given provider and returns the ones to be
        /// shown. Control runs straight down with no C# branching: all choices are made inside IF
        /// and FILLRGN. Each local below is a whole series, and the comparisons, &amp; and + here
        /// combine those series rather than single numbers.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before price or any average is built, so O, H, L, C and the WMA calls that
            // follow all run after the provider passed to this call is in place.
            DataProvider = DP;
            // The base price is the plain mean of O, H, L and C; for example, values 10, 14, 8 and
            // 12 give (10 + 14 + 8 + 12) / 4 = 11. All ten averages are taken of this one series,
            // so a change here shifts both score blocks at once.
            var price = (O+H+L+C)/4;
            price.Name = "Price";
            // First block: five WMA series of price over N1 to N5. From here on only their order
            // matters, because every later test compares them with each other and never with price
            // or a constant. The sma prefix in the variable and Name strings does not change the
            // function called, which is WMA.
            var sma1 = WMA(price, N1); sma1.Name = "SMA1";
            var sma2 = WMA(price, N2); sma2.Name = "SMA2";
            var sma3 = WMA(price, N3); sma3.Name = "SMA3";
            var sma4 = WMA(price, N4); sma4.Name = "SMA4";
            var sma5 = WMA(price, N5); sma5.Name = "SMA5";
            // Second block: the same price over N6 to N10. In the z scoring these five take the
            // roles that sma1 to sma5 have in the first block, so the N6 average sits in the first
            // slot of every test and the N10 average in the last.
            var sma1z = WMA(price, N6); sma1z.Name = "SMA1z";
            var sma2z = WMA(price, N7); sma2z.Name = "SMA2z";
            var sma3z = WMA(price, N8); sma3z.Name = "SMA3z";
            var sma4z = WMA(price, N9); sma4z.Name = "SMA4z";
            var sma5z = WMA(price, N10); sma5z.Name = "SMA5z";      
            // Each score test is one strict ordering of all five averages chained with &, here
            // sma1 > sma2 > sma3 > sma4 > sma5, and IF turns it into 10 where it holds and 0
            // elsewhere. Every link is strict, so on a bar where any two of the five are equal,
            // every test in the block fails and the block scores 0.
            var p10 = IF(sma1>sma2 & sma2>sma3 & sma3>sma4 & sma4>sma5 , 10, 0); p10.Name = "P10";
            // The Con tests inside a score group are different orderings that share that group's
            // score, and the letter suffix only tells them apart. This one differs from P10 only
            // in its last two places, with sma5 above sma4.
            var con9a = IF(sma1>sma2 & sma2>sma3 & sma3>sma5 & sma5>sma4 , 9, 0); con9a.Name = "Con9A";
            var con9b = IF(sma1>sma3 & sma3>sma2 & sma2>sma4 & sma4>sma5 , 9, 0); con9b.Name = "Con9B";
            var con9c = IF(sma2>sma1 & sma1>sma3 & sma3>sma4 & sma4>sma5 , 9, 0); con9c.Name = "Con9C";
            var con9d = IF(sma1>sma2 & sma2>sma4 & sma4>sma3 & sma3>sma5 , 9, 0); con9d.Name = "Con9D";
            // The 114 tests in the first block name 114 different orderings, so at most one holds
            // on any bar. A group sum such as P9 is therefore either 0 or its score (here 0 or 9)
            // and can never reach 18.
            var p9 = con9a + con9b +con9c + con9d; p9.Name = "P9";
            var con8a = IF(sma1>sma3 & sma3>sma2 & sma2>sma5 & sma5>sma4 , 8, 0); con8a.Name = "Con8A";
            var con8b = IF(sma2>sma1 & sma1>sma3 & sma3>sma5 & sma5>sma4 , 8, 0); con8b.Name = "Con8B";
            var con8c = IF(sma2>sma1 & sma1>sma4 & sma4>sma3 & sma3>sma5 , 8, 0); con8c.Name = "Con8C";
            // When Con8B's order holds, Con8A and Con8C both fail, because each demands a
            // different order of the same five values; P8 is then 8 from Con8B alone.
            var p8 = con8a + con8b + con8c; p8.Name = "P8";
            var con7a = IF(sma1>sma2 & sma2>sma5 & sma5>sma3 & sma3>sma4 , 7, 0); con7a.Name = "Con7A";
            var con7b = IF(sma2>sma3 & sma3>sma1 & sma1>sma4 & sma4>sma5 , 7, 0); con7b.Name = "Con7B";
            var con7c = IF(sma3>sma1 & sma1>sma2 & sma2>sma4 & sma4>sma5 , 7, 0); con7c.Name = "Con7C";
            var con7d = IF(sma1>sma2 & sma2>sma4 & sma4>sma5 & sma5>sma3 , 7, 0); con7d.Name = "Con7D";
            var con7e = IF(sma1>sma3 & sma3>sma4 & sma4>sma2 & sma2>sma5 , 7, 0); con7e.Name = "Con7E";
            var con7f = IF(sma1>sma4 & sma4>sma2 & sma2>sma3 & sma3>sma5 , 7, 0); con7f.Name = "Con7F";
            // Example for Con7B: with sma2 = 5, sma3 = 4, sma1 = 3, sma4 = 2 and sma5 = 1, all
            // four links hold and P7 is 7. If sma4 and sma5 were both 1, the last link would fail,
            // no other test could hold either, and the bar would score 0.
            var p7 = con7a + con7b + con7c + con7d + con7e + con7f; p7.Name = "P7";
            var con6a = IF(sma2>sma1 & sma1>sma5 & sma5>sma3 & sma3>sma4 , 6, 0); con6a.Name = "Con6A";
            var con6b = IF(sma2>sma3 & sma3>sma1 & sma1>sma5 & sma5>sma4 , 6, 0); con6b.Name = "Con6B";
            var con6c = IF(sma3>sma1 & sma1>sma2 & sma2>sma5 & sma5>sma4, 6, 0); con6c.Name = "Con6C";
            var con6d = IF(sma3>sma2 & sma2>sma1 & sma1>sma4 & sma4>sma5 , 6, 0); con6d.Name = "Con6D";
            var con6e = IF(sma1>sma2 & sma2>sma5 & sma5>sma4 & sma4>sma3 , 6, 0); con6e.Name = "Con6E";
            var con6f = IF(sma1>sma4 & sma4>sma3 & sma3>sma2 & sma2>sma5 , 6, 0); con6f.Name = "Con6F";
            var con6g = IF(sma2>sma1 & sma1>sma4 & sma4>sma5 & sma5>sma3 , 6, 0); con6g.Name = "Con6G";
            // Only the constant passed to IF decides what a group contributes; the order of terms
            // in the sum and the letters carry no weight.
            var p6 = con6a + con6b + con6c + con6d + con6e + con6f + con6g; p6.Name = "P6";
            var con5a = IF(sma1>sma3 & sma3>sma5 & sma5>sma2 & sma2>sma4 , 5, 0); con5a.Name = "Con5A";
            var con5b = IF(sma3>sma2 & sma2>sma1 & sma1>sma5 & sma5>sma4 , 5, 0); con5b.Name = "Con5B";
            var con5c = IF(sma2>sma1 & sma1>sma5 & sma5>sma4 & sma4>sma3 , 5, 0); con5c.Name = "Con5C";
            var con5d = IF(sma3>sma1 & sma1>sma4 & sma4>sma2 & sma2>sma5 , 5, 0); con5d.Name = "Con5D";
            var con5e = IF(sma1>sma4 & sma4>sma2 & sma2>sma5 & sma5>sma3 , 5, 0); con5e.Name = "Con5E";
            var con5f = IF(sma2>sma4 & sma4>sma1 & sma1>sma3 & sma3>sma5 , 5, 0); con5f.Name = "Con5F";
            var p5 = con5a + con5b + con5c + con5d + con5e + con5f; p5.Name = "P5";
            var con4a = IF(sma1>sma5 & sma5>sma2 & sma2>sma3 & sma3>sma4 , 4, 0); con4a.Name = "Con4A";
            var con4b = IF(sma1>sma3 & sma3>sma4 & sma4>sma5 & sma5>sma2 , 4, 0); con4b.Name = "Con4B";
            var con4c = IF(sma2>sma3 & sma3>sma4 & sma4>sma1 & sma1>sma5 , 4, 0); con4c.Name = "Con4C";
            var con4d = IF(sma4>sma1 & sma1>sma2 & sma2>sma3 & sma3>sma5 , 4, 0); con4d.Name = "Con4D";
            var p4 = con4a + con4b + con4c + con4d; p4.Name = "P4";
            var con3a = IF(sma1>sma5 & sma5>sma3 & sma3>sma2 & sma2>sma4 , 3, 0); con3a.Name = "Con3A";
            var con3b = IF(sma3>sma1 & sma1>sma5 & sma5>sma2 & sma2>sma4 , 3, 0); con3b.Name = "Con3B";
            var con3c = IF(sma1>sma5 & sma5>sma2 & sma2>sma4 & sma4>sma3 , 3, 0); con3c.Name = "Con3C";
            var con3d = IF(sma1>sma3 & sma3>sma5 & sma5>sma4 & sma4>sma2 , 3, 0); con3d.Name = "Con3D";
            var con3e = IF(sma3>sma2 & sma2>sma4 & sma4>sma1 & sma1>sma5 , 3, 0); con3e.Name = "Con3E";
            var con3f = IF(sma1>sma4 & sma4>sma3 & sma3>sma5 & sma5>sma2 , 3, 0); con3f.Name = "Con3F";
            var con3g = IF(sma2>sma4 & sma4>sma1 & sma1>sma5 & sma5>sma3 , 3, 0); con3g.Name = "Con3G";
            var con3h = IF(sma2>sma4 & sma4>sma3 & sma3>sma1 & sma1>sma5 , 3, 0); con3h.Name = "Con3H";
            var con3i = IF(sma4>sma1 & sma1>sma3 & sma3>sma2 & sma2>sma5 , 3, 0); con3i.Name = "Con3I";
            var con3j = IF(sma4>sma2 & sma2>sma1 & sma1>sma3 & sma3>sma5 , 3, 0); con3j.Name = "Con3J";
            // Group sizes from P10 down to P1 are 1, 4, 3, 6, 7, 6, 4, 10, 6 and 10, giving 57
            // positive orderings; P3 and P1 are the largest groups with ten each.
            var p3 = con3a + con3b + con3c + con3d + con3e + con3f + con3g + con3h + con3i + con3j; p3.Name = "P3";
            var con2a = IF(sma2>sma5 & sma5>sma1 & sma1>sma3 & sma3>sma4 , 2, 0); con2a.Name = "Con2A";
            var con2b = IF(sma2>sma3 & sma3>sma5 & sma5>sma1 & sma1>sma4 , 2, 0); con2b.Name = "Con2B";
            var con2c = IF(sma3>sma1 & sma1>sma4 & sma4>sma5 & sma5>sma2 , 2, 0); con2c.Name = "Con2C";
            var con2d = IF(sma1>sma4 & sma4>sma5 & sma5>sma2 & sma2>sma3 , 2, 0); con2d.Name = "Con2D";
            var con2e = IF(sma3>sma4 & sma4>sma1 & sma1>sma2 & sma2>sma5 , 2, 0); con2e.Name = "Con2E";
            var con2f = IF(sma4>sma1 & sma1>sma2 & sma2>sma5 & sma5>sma3 , 2, 0); con2f.Name = "Con2F";
            var p2 = con2a + con2b + con2c + con2d + con2e + con2f; p2.Name = "P2";
            var con1a = IF(sma3>sma2 & sma2>sma5 & sma5>sma1 & sma1>sma4 , 1, 0); con1a.Name = "Con1A";
            var con1b = IF(sma1>sma5 & sma5>sma3 & sma3>sma4 & sma4>sma2 , 1, 0); con1b.Name = "Con1B";
            var con1c = IF(sma2>sma5 & sma5>sma1 & sma1>sma4 & sma4>sma3 , 1, 0); con1c.Name = "Con1C";
            var con1d = IF(sma3>sma1 & sma1>sma5 & sma5>sma4 & sma4>sma2 , 1, 0); con1d.Name = "Con1D";
            var con1e = IF(sma1>sma5 & sma5>sma4 & sma4>sma2 & sma2>sma3 , 1, 0); con1e.Name = "Con1E";
            var con1f = IF(sma1>sma4 & sma4>sma5 & sma5>sma3 & sma3>sma2 , 1, 0); con1f.Name = "Con1F";
            var con1g = IF(sma3>sma4 & sma4>sma2 & sma2>sma1 & sma1>sma5 , 1, 0); con1g.Name = "Con1G";
            var con1h = IF(sma4>sma2 & sma2>sma1 & sma1>sma5 & sma5>sma3 , 1, 0); con1h.Name = "Con1H";
            var con1i = IF(sma4>sma2 & sma2>sma3 & sma3>sma1 & sma1>sma5 , 1, 0); con1i.Name = "Con1I";
            var con1j = IF(sma4>sma3 & sma3>sma1 & sma1>sma2 & sma2>sma5 , 1, 0); con1j.Name = "Con1J";
            var p1 = con1a + con1b + con1c + con1d + con1e + con1f + con1g + con1h + con1i + con1j; p1.Name = "P1";
            // The negative groups hold 57 more orderings, scored -1 to -10. Their sizes from M1 to
            // M10 are 10, 6, 10, 4, 6, 7, 6, 3, 4 and 1, the same as P1 to P10.
            var conM1a = IF(sma5>sma1 & sma1>sma3 & sma3>sma2 & sma2>sma4 , -1, 0); conM1a.Name = "ConM1A";
            var conM1b = IF(sma5>sma2 & sma2>sma1 & sma1>sma3 & sma3>sma4 , -1, 0); conM1b.Name = "ConM1B";
            var conM1c = IF(sma3>sma5 & sma5>sma1 & sma1>sma2 & sma2>sma4 , -1, 0); conM1c.Name = "ConM1C";
            var conM1d = IF(sma5>sma1 & sma1>sma2 & sma2>sma4 & sma4>sma3 , -1, 0); conM1d.Name = "ConM1D";
            var conM1e = IF(sma2>sma3 & sma3>sma5 & sma5>sma4 & sma4>sma1 , -1, 0); conM1e.Name = "ConM1E";
            var conM1f = IF(sma3>sma2 & sma2>sma4 & sma4>sma5 & sma5>sma1 , -1, 0); conM1f.Name = "ConM1F";
            var conM1g = IF(sma2>sma4 & sma4>sma5 & sma5>sma1 & sma1>sma3 , -1, 0); conM1g.Name = "ConM1G";
            var conM1h = IF(sma2>sma4 & sma4>sma3 & sma3>sma5 & sma5>sma1 , -1, 0); conM1h.Name = "ConM1H";
            var conM1i = IF(sma3>sma4 & sma4>sma1 & sma1>sma5 & sma5>sma2 , -1, 0); conM1i.Name = "ConM1I";
            var conM1j = IF(sma4>sma1 & sma1>sma5 & sma5>sma2 & sma2>sma3 , -1, 0); conM1j.Name = "ConM1J";
            // Each M group is the reverse of the P group with the same number: for example,
            // Con1J's sma4>sma3>sma1>sma2>sma5 read backwards is ConM1B's
            // sma5>sma2>sma1>sma3>sma4. Reversing the order of the five averages therefore negates
            // the score.
            var M1 = conM1a + conM1b + conM1c + conM1d + conM1e + conM1f + conM1g + conM1h + conM1i + conM1j; M1.Name = "M1";
            var conM2a = IF(sma5>sma2 & sma2>sma1 & sma1>sma4 & sma4>sma3 , -2, 0); conM2a.Name = "ConM2A";
            var conM2b = IF(sma3>sma5 & sma5>sma2 & sma2>sma1 & sma1>sma4 , -2, 0); conM2b.Name = "ConM2B";
            var conM2c = IF(sma3>sma2 & sma2>sma5 & sma5>sma4 & sma4>sma1 , -2, 0); conM2c.Name = "ConM2C";
            var conM2d = IF(sma2>sma5 & sma5>sma4 & sma4>sma1 & sma1>sma3 , -2, 0); conM2d.Name = "ConM2D";
            var conM2e = IF(sma4>sma1 & sma1>sma5 & sma5>sma3 & sma3>sma2 , -2, 0); conM2e.Name = "ConM2E";
            var conM2f = IF(sma4>sma3 & sma3>sma1 & sma1>sma5 & sma5>sma2 , -2, 0); conM2f.Name = "ConM2F";
            var M2 = conM2a + conM2b + conM2c + conM2d + conM2e + conM2f; M2.Name = "M2";
            var conM3a = IF(sma5>sma2 & sma2>sma3 & sma3>sma1 & sma1>sma4 , -3, 0); conM3a.Name = "ConM3A";
            var conM3b = IF(sma5>sma3 & sma3>sma1 & sma1>sma2 & sma2>sma4 , -3, 0); conM3b.Name = "ConM3B";
            var conM3c = IF(sma5>sma1 & sma1>sma3 & sma3>sma4 & sma4>sma2 , -3, 0); conM3c.Name = "ConM3C";
            var conM3d = IF(sma2>sma5 & sma5>sma3 & sma3>sma4 & sma4>sma1 , -3, 0); conM3d.Name = "ConM3D";
            var conM3e = IF(sma3>sma5 & sma5>sma1 & sma1>sma4 & sma4>sma2 , -3, 0); conM3e.Name = "ConM3E";
            var conM3f = IF(sma5>sma1 & sma1>sma4 & sma4>sma2 & sma2>sma3 , -3, 0); conM3f.Name = "ConM3F";
            var conM3g = IF(sma2>sma4 & sma4>sma5 & sma5>sma3 & sma3>sma1 , -3, 0); conM3g.Name = "ConM3G";
            var conM3h = IF(sma3>sma4 & sma4>sma2 & sma2>sma5 & sma5>sma1 , -3, 0); conM3h.Name = "ConM3H";
            var conM3i = IF(sma4>sma2 & sma2>sma5 & sma5>sma1 & sma1>sma3 , -3, 0); conM3i.Name = "ConM3I";
            var conM3j = IF(sma4>sma2 & sma2>sma3 & sma3>sma5 & sma5>sma1 , -3, 0); conM3j.Name = "ConM3J";
            var M3 = conM3a + conM3b + conM3c + conM3d + conM3e + conM3f + conM3g + conM3h + conM3i + conM3j; M3.Name = "M3";
            var conM4a = IF(sma5>sma3 & sma3>sma2 & sma2>sma1 & sma1>sma4 , -4, 0); conM4a.Name = "ConM4A";
            var conM4b = IF(sma5>sma1 & sma1>sma4 & sma4>sma3 & sma3>sma2 , -4, 0); conM4b.Name = "ConM4B";
            var conM4c = IF(sma2>sma5 & sma5>sma4 & sma4>sma3 & sma3>sma1 , -4, 0); conM4c.Name = "ConM4C";
            var conM4d = IF(sma4>sma3 & sma3>sma2 & sma2>sma5 & sma5>sma1 , -4, 0); conM4d.Name = "ConM4D";
            var M4 = conM4a + conM4b + conM4c + conM4d; M4.Name = "M4";
            var conM5a = IF(sma5>sma3 & sma3>sma1 & sma1>sma4 & sma4>sma2 , -5, 0); conM5a.Name = "ConM5A";
            var conM5b = IF(sma3>sma5 & sma5>sma2 & sma2>sma4 & sma4>sma1 , -5, 0); conM5b.Name = "ConM5B";
            var conM5c = IF(sma5>sma2 & sma2>sma4 & sma4>sma1 & sma1>sma3 , -5, 0); conM5c.Name = "ConM5C";
            var conM5d = IF(sma3>sma4 & sma4>sma5 & sma5>sma1 & sma1>sma2 , -5, 0); conM5d.Name = "ConM5D";
            var conM5e = IF(sma4>sma5 & sma5>sma1 & sma1>sma2 & sma2>sma3 , -5, 0); conM5e.Name = "ConM5E";
            var conM5f = IF(sma4>sma2 & sma2>sma5 & sma5>sma3 & sma3>sma1 , -5, 0); conM5f.Name = "ConM5F";
            var M5 = conM5a + conM5b + conM5c + conM5d + conM5e + conM5f; M5.Name = "M5";
            var conM6a = IF(sma5>sma2 & sma2>sma3 & sma3>sma4 & sma4>sma1 , -6, 0); conM6a.Name = "ConM6A";
            var conM6b = IF(sma3>sma5 & sma5>sma4 & sma4>sma1 & sma1>sma2 , -6, 0); conM6b.Name = "ConM6B";
            var conM6c = IF(sma3>sma4 & sma4>sma5 & sma5>sma2 & sma2>sma1 , -6, 0); conM6c.Name = "ConM6C";
            var conM6d = IF(sma5>sma4 & sma4>sma1 & sma1>sma2 & sma2>sma3 , -6, 0); conM6d.Name = "ConM6D";
            var conM6e = IF(sma4>sma5 & sma5>sma1 & sma1>sma3 & sma3>sma2 , -6, 0); conM6e.Name = "ConM6E";
            var conM6f = IF(sma4>sma5 & sma5>sma2 & sma2>sma1 & sma1>sma3 , -6, 0); conM6f.Name = "ConM6F";
            var conM6g = IF(sma4>sma3 & sma3>sma5 & sma5>sma1 & sma1>sma2 , -6, 0); conM6g.Name = "ConM6G";
            var M6 = conM6a + conM6b + conM6c + conM6d + conM6e + conM6f + conM6g; M6.Name = "M6";
            var conM7a = IF(sma5>sma3 & sma3>sma2 & sma2>sma4 & sma4>sma1 , -7, 0); conM7a.Name = "ConM7A";
            var conM7b = IF(sma5>sma2 & sma2>sma4 & sma4>sma3 & sma3>sma1 , -7, 0); conM7b.Name = "ConM7B";
            var conM7c = IF(sma3>sma5 & sma5>sma4 & sma4>sma2 & sma2>sma1 , -7, 0); conM7c.Name = "ConM7C";
            var conM7d = IF(sma5>sma4 & sma4>sma1 & sma1>sma3 & sma3>sma2 , -7, 0); conM7d.Name = "ConM7D";
            var conM7e = IF(sma5>sma4 & sma4>sma2 & sma2>sma1 & sma1>sma3 , -7, 0); conM7e.Name = "ConM7E";
            var conM7f = IF(sma4>sma3 & sma3>sma5 & sma5>sma2 & sma2>sma1 , -7, 0); conM7f.Name = "ConM7F";
            var M7 = conM7a + conM7b + conM7c + conM7d + conM7e + conM7f; M7.Name = "M7";
            var conM8a = IF(sma5>sma3 & sma3>sma4 & sma4>sma1 & sma1>sma2 , -8, 0); conM8a.Name = "ConM8A";
            var conM8b = IF(sma4>sma5 & sma5>sma2 & sma2>sma3 & sma3>sma1 , -8, 0); conM8b.Name = "ConM8B";
            var conM8c = IF(sma4>sma5 & sma5>sma3 & sma3>sma1 & sma1>sma2 , -8, 0); conM8c.Name = "ConM8C";
            var M8 = conM8a + conM8b + conM8c; M8.Name = "M8";
            var conM9a = IF(sma5>sma3 & sma3>sma4 & sma4>sma2 & sma2>sma1 , -9, 0); conM9a.Name = "ConM9A";
            var conM9b = IF(sma5>sma4 & sma4>sma2 & sma2>sma3 & sma3>sma1 , -9, 0); conM9b.Name = "ConM9B";
            var conM9c = IF(sma5>sma4 & sma4>sma3 & sma3>sma1 & sma1>sma2 , -9, 0); conM9c.Name = "ConM9C";
            var conM9d = IF(sma4>sma5 & sma5>sma3 & sma3>sma2 & sma2>sma1 , -9, 0); conM9d.Name = "ConM9D";
            var M9 = conM9a + conM9b + conM9c + conM9d; M9.Name = "M9";
            // M10 is P10 read backwards, with sma5 highest down to sma1 lowest. In the same way,
            // Con9A's sma1>sma2>sma3>sma5>sma4 reversed is ConM9D's sma4>sma5>sma3>sma2>sma1,
            // scored -9 instead of 9.
            var M10 = IF(sma5>sma4 & sma4>sma3 & sma3>sma2 & sma2>sma1 , -10, 0); M10.Name = "M10";
            // Total is the score of whichever ordering holds, or 0 when none does, so it stays
            // within -10 to 10. Six of the 120 possible orderings have no test and give 0, the
            // same as bars with ties: sma1>sma5>sma4>sma3>sma2, sma2>sma3>sma4>sma5>sma1,
            // sma2>sma5>sma3>sma1>sma4, sma4>sma1>sma3>sma5>sma2, sma4>sma3>sma2>sma1>sma5 and
            // sma5>sma1>sma2>sma3>sma4. Total is not returned itself and is used only as the first
            // term of TotalC.
            var Total = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            // Attributes are passed as one comma-separated string; Totalz below receives the same
            // string as Total, and TotalC gets its own.
            Total.SetAttrs("Width2,  ColorBlack");
            
            // The z block repeats the first block's orderings test for test, with sma1z to sma5z
            // in place of sma1 to sma5 and every score multiplied by 10, so P10z is 100 and M10z
            // is -100. The two blocks must keep the same tests for the fills and totals below to
            // mean the same thing.
            var p10z = IF(sma1z>sma2z & sma2z>sma3z & sma3z>sma4z & sma4z>sma5z , 100, 0); p10z.Name = "P10z";
            var con9az = IF(sma1z>sma2z & sma2z>sma3z & sma3z>sma5z & sma5z>sma4z , 90, 0); con9az.Name = "Con9Az";
            var con9bz = IF(sma1z>sma3z & sma3z>sma2z & sma2z>sma4z & sma4z>sma5z , 90, 0); con9bz.Name = "Con9Bz";
            var con9cz = IF(sma2z>sma1z & sma1z>sma3z & sma3z>sma4z & sma4z>sma5z , 90, 0); con9cz.Name = "Con9Cz";
            var con9dz = IF(sma1z>sma2z & sma2z>sma4z & sma4z>sma3z & sma3z>sma5z , 90, 0); con9dz.Name = "Con9Dz";
            // As in the first block, at most one z test holds on a bar, so P9z is either 0 or 90.
            var p9z = con9az + con9bz + con9cz + con9dz; p9z.Name = "P9z";
            var con8az = IF(sma1z>sma3z & sma3z>sma2z & sma2z>sma5z & sma5z>sma4z , 80, 0); con8az.Name = "Con8Az";
            var con8bz = IF(sma2z>sma1z & sma1z>sma3z & sma3z>sma5z & sma5z>sma4z , 80, 0); con8bz.Name = "Con8Bz";
            var con8cz = IF(sma2z>sma1z & sma1z>sma4z & sma4z>sma3z & sma3z>sma5z , 80, 0); con8cz.Name = "Con8Cz";
            var p8z = con8az + con8bz + con8cz; p8z.Name = "P8z";
            var con7az = IF(sma1z>sma2z & sma2z>sma5z & sma5z>sma3z & sma3z>sma4z , 70, 0); con7az.Name = "Con7Az";
            var con7bz = IF(sma2z>sma3z & sma3z>sma1z & sma1z>sma4z & sma4z>sma5z , 70, 0); con7bz.Name = "Con7Bz";
            var con7cz = IF(sma3z>sma1z & sma1z>sma2z & sma2z>sma4z & sma4z>sma5z , 70, 0); con7cz.Name = "Con7Cz";
            var con7dz = IF(sma1z>sma2z & sma2z>sma4z & sma4z>sma5z & sma5z>sma3z , 70, 0); con7dz.Name = "Con7Dz";
            var con7ez = IF(sma1z>sma3z & sma3z>sma4z & sma4z>sma2z & sma2z>sma5z , 70, 0); con7ez.Name = "Con7Ez";
            var con7fz = IF(sma1z>sma4z & sma4z>sma2z & sma2z>sma3z & sma3z>sma5z , 70, 0); con7fz.Name = "Con7Fz";
            // P7z tests the same six orderings as P7 and contributes 70 where P7 would contribute
            // 7.
            var p7z = con7az + con7bz + con7cz + con7dz + con7ez + con7fz; p7z.Name = "P7z";
            var con6az = IF(sma2z>sma1z & sma1z>sma5z & sma5z>sma3z & sma3z>sma4z , 60, 0); con6az.Name = "Con6Az";
            var con6bz = IF(sma2z>sma3z & sma3z>sma1z & sma1z>sma5z & sma5z>sma4z , 60, 0); con6bz.Name = "Con6Bz";
            var con6cz = IF(sma3z>sma1z & sma1z>sma2z & sma2z>sma5z & sma5z>sma4z , 60, 0); con6cz.Name = "Con6Cz";
            var con6dz = IF(sma3z>sma2z & sma2z>sma1z & sma1z>sma4z & sma4z>sma5z , 60, 0); con6dz.Name = "Con6Dz";
            var con6ez = IF(sma1z>sma2z & sma2z>sma5z & sma5z>sma4z & sma4z>sma3z , 60, 0); con6ez.Name = "Con6Ez";
            var con6fz = IF(sma1z>sma4z & sma4z>sma3z & sma3z>sma2z & sma2z>sma5z , 60, 0); con6fz.Name = "Con6Fz";
            var con6gz = IF(sma2z>sma1z & sma1z>sma4z & sma4z>sma5z & sma5z>sma3z , 60, 0); con6gz.Name = "Con6Gz";
            var p6z = con6az + con6bz + con6cz + con6dz + con6ez + con6fz + con6gz; p6z.Name = "P6z";
            var con5az = IF(sma1z>sma3z & sma3z>sma5z & sma5z>sma2z & sma2z>sma4z , 50, 0); con5az.Name = "Con5Az";
            var con5bz = IF(sma3z>sma2z & sma2z>sma1z & sma1z>sma5z & sma5z>sma4z , 50, 0); con5bz.Name = "Con5Bz";
            var con5cz = IF(sma2z>sma1z & sma1z>sma5z & sma5z>sma4z & sma4z>sma3z , 50, 0); con5cz.Name = "Con5Cz";
            var con5dz = IF(sma3z>sma1z & sma1z>sma4z & sma4z>sma2z & sma2z>sma5z , 50, 0); con5dz.Name = "Con5Dz";
            var con5ez = IF(sma1z>sma4z & sma4z>sma2z & sma2z>sma5z & sma5z>sma3z , 50, 0); con5ez.Name = "Con5Ez";
            var con5fz = IF(sma2z>sma4z & sma4z>sma1z & sma1z>sma3z & sma3z>sma5z , 50, 0); con5fz.Name = "Con5Fz";
            var p5z = con5az + con5bz + con5cz + con5dz + con5ez + con5fz; p5z.Name = "P5z";
            var con4az = IF(sma1z>sma5z & sma5z>sma2z & sma2z>sma3z & sma3z>sma4z , 40, 0); con4az.Name = "Con4Az";
            var con4bz = IF(sma1z>sma3z & sma3z>sma4z & sma4z>sma5z & sma5z>sma2z , 40, 0); con4bz.Name = "Con4Bz";
            var con4cz = IF(sma2z>sma3z & sma3z>sma4z & sma4z>sma1z & sma1z>sma5z , 40, 0); con4cz.Name = "Con4Cz";
            var con4dz = IF(sma4z>sma1z & sma1z>sma2z & sma2z>sma3z & sma3z>sma5z , 40, 0); con4dz.Name = "Con4Dz";
            var p4z = con4az + con4bz + con4cz + con4dz; p4z.Name = "P4z";
            var con3az = IF(sma1z>sma5z & sma5z>sma3z & sma3z>sma2z & sma2z>sma4z , 30, 0); con3az.Name = "Con3Az";
            var con3bz = IF(sma3z>sma1z & sma1z>sma5z & sma5z>sma2z & sma2z>sma4z , 30, 0); con3bz.Name = "Con3Bz";
            var con3cz = IF(sma1z>sma5z & sma5z>sma2z & sma2z>sma4z & sma4z>sma3z , 30, 0); con3cz.Name = "Con3Cz";
            var con3dz = IF(sma1z>sma3z & sma3z>sma5z & sma5z>sma4z & sma4z>sma2z , 30, 0); con3dz.Name = "Con3Dz";
            var con3ez = IF(sma3z>sma2z & sma2z>sma4z & sma4z>sma1z & sma1z>sma5z , 30, 0); con3ez.Name = "Con3Ez";
            var con3fz = IF(sma1z>sma4z & sma4z>sma3z & sma3z>sma5z & sma5z>sma2z , 30, 0); con3fz.Name = "Con3Fz";
            var con3gz = IF(sma2z>sma4z & sma4z>sma1z & sma1z>sma5z & sma5z>sma3z , 30, 0); con3gz.Name = "Con3Gz";
            var con3hz = IF(sma2z>sma4z & sma4z>sma3z & sma3z>sma1z & sma1z>sma5z , 30, 0); con3hz.Name = "Con3Hz";
            var con3iz = IF(sma4z>sma1z & sma1z>sma3z & sma3z>sma2z & sma2z>sma5z , 30, 0); con3iz.Name = "Con3Iz";
            var con3jz = IF(sma4z>sma2z & sma2z>sma1z & sma1z>sma3z & sma3z>sma5z , 30, 0); con3jz.Name = "Con3Jz";
            // P3z holds ten orderings, so on a bar it is 30 if any one of them holds, and 0
            // otherwise.
            var p3z = con3az + con3bz + con3cz + con3dz + con3ez + con3fz + con3gz + con3hz + con3iz + con3jz; p3z.Name = "P3z";
            var con2az = IF(sma2z>sma5z & sma5z>sma1z & sma1z>sma3z & sma3z>sma4z , 20, 0); con2az.Name = "Con2Az";
            var con2bz = IF(sma2z>sma3z & sma3z>sma5z & sma5z>sma1z & sma1z>sma4z , 20, 0); con2bz.Name = "Con2Bz";
            var con2cz = IF(sma3z>sma1z & sma1z>sma4z & sma4z>sma5z & sma5z>sma2z , 20, 0); con2cz.Name = "Con2Cz";
            var con2dz = IF(sma1z>sma4z & sma4z>sma5z & sma5z>sma2z & sma2z>sma3z , 20, 0); con2dz.Name = "Con2Dz";
            var con2ez = IF(sma3z>sma4z & sma4z>sma1z & sma1z>sma2z & sma2z>sma5z , 20, 0); con2ez.Name = "Con2Ez";
            var con2fz = IF(sma4z>sma1z & sma1z>sma2z & sma2z>sma5z & sma5z>sma3z , 20, 0); con2fz.Name = "Con2Fz";
            var p2z = con2az + con2bz + con2cz + con2dz + con2ez + con2fz; p2z.Name = "P2z";
            var con1az = IF(sma3z>sma2z & sma2z>sma5z & sma5z>sma1z & sma1z>sma4z , 10, 0); con1az.Name = "Con1Az";
            var con1bz = IF(sma1z>sma5z & sma5z>sma3z & sma3z>sma4z & sma4z>sma2z , 10, 0); con1bz.Name = "Con1Bz";
            var con1cz = IF(sma2z>sma5z & sma5z>sma1z & sma1z>sma4z & sma4z>sma3z , 10, 0); con1cz.Name = "Con1Cz";
            var con1dz = IF(sma3z>sma1z & sma1z>sma5z & sma5z>sma4z & sma4z>sma2z , 10, 0); con1dz.Name = "Con1Dz";
            var con1ez = IF(sma1z>sma5z & sma5z>sma4z & sma4z>sma2z & sma2z>sma3z , 10, 0); con1ez.Name = "Con1Ez";
            var con1fz = IF(sma1z>sma4z & sma4z>sma5z & sma5z>sma3z & sma3z>sma2z , 10, 0); con1fz.Name = "Con1Fz";
            var con1gz = IF(sma3z>sma4z & sma4z>sma2z & sma2z>sma1z & sma1z>sma5z , 10, 0); con1gz.Name = "Con1Gz";
            var con1hz = IF(sma4z>sma2z & sma2z>sma1z & sma1z>sma5z & sma5z>sma3z , 10, 0); con1hz.Name = "Con1Hz";
            var con1iz = IF(sma4z>sma2z & sma2z>sma3z & sma3z>sma1z & sma1z>sma5z , 10, 0); con1iz.Name = "Con1Iz";
            var con1jz = IF(sma4z>sma3z & sma3z>sma1z & sma1z>sma2z & sma2z>sma5z , 10, 0); con1jz.Name = "Con1Jz";
            var p1z = con1az + con1bz + con1cz + con1dz + con1ez + con1fz + con1gz + con1hz + con1iz + con1jz; p1z.Name = "P1z";
            var conM1az = IF(sma5z>sma1z & sma1z>sma3z & sma3z>sma2z & sma2z>sma4z , -10, 0); conM1az.Name = "ConM1Az";
            var conM1bz = IF(sma5z>sma2z & sma2z>sma1z & sma1z>sma3z & sma3z>sma4z , -10, 0); conM1bz.Name = "ConM1Bz";
            var conM1cz = IF(sma3z>sma5z & sma5z>sma1z & sma1z>sma2z & sma2z>sma4z , -10, 0); conM1cz.Name = "ConM1Cz";
            var conM1dz = IF(sma5z>sma1z & sma1z>sma2z & sma2z>sma4z & sma4z>sma3z , -10, 0); conM1dz.Name = "ConM1Dz";
            var conM1ez = IF(sma2z>sma3z & sma3z>sma5z & sma5z>sma4z & sma4z>sma1z , -10, 0); conM1ez.Name = "ConM1Ez";
            var conM1fz = IF(sma3z>sma2z & sma2z>sma4z & sma4z>sma5z & sma5z>sma1z , -10, 0); conM1fz.Name = "ConM1Fz";
            var conM1gz = IF(sma2z>sma4z & sma4z>sma5z & sma5z>sma1z & sma1z>sma3z , -10, 0); conM1gz.Name = "ConM1Gz";
            var conM1hz = IF(sma2z>sma4z & sma4z>sma3z & sma3z>sma5z & sma5z>sma1z , -10, 0); conM1hz.Name = "ConM1Hz";
            var conM1iz = IF(sma3z>sma4z & sma4z>sma1z & sma1z>sma5z & sma5z>sma2z , -10, 0); conM1iz.Name = "ConM1Iz";
            var conM1jz = IF(sma4z>sma1z & sma1z>sma5z & sma5z>sma2z & sma2z>sma3z , -10, 0); conM1jz.Name = "ConM1Jz";
            // M1z holds the reverses of the P1z orderings, each scored -10 where its P1z
            // counterpart gives 10.
            var M1z = conM1az + conM1bz + conM1cz + conM1dz + conM1ez + conM1fz + conM1gz + conM1hz + conM1iz + conM1jz; M1z.Name = "M1z";
            var conM2az = IF(sma5z>sma2z & sma2z>sma1z & sma1z>sma4z & sma4z>sma3z , -20, 0); conM2az.Name = "ConM2Az";
            var conM2bz = IF(sma3z>sma5z & sma5z>sma2z & sma2z>sma1z & sma1z>sma4z , -20, 0); conM2bz.Name = "ConM2Bz";
            var conM2cz = IF(sma3z>sma2z & sma2z>sma5z & sma5z>sma4z & sma4z>sma1z , -20, 0); conM2cz.Name = "ConM2Cz";
            var conM2dz = IF(sma2z>sma5z & sma5z>sma4z & sma4z>sma1z & sma1z>sma3z , -20, 0); conM2dz.Name = "ConM2Dz";
            var conM2ez = IF(sma4z>sma1z & sma1z>sma5z & sma5z>sma3z & sma3z>sma2z , -20, 0); conM2ez.Name = "ConM2Ez";
            var conM2fz = IF(sma4z>sma3z & sma3z>sma1z & sma1z>sma5z & sma5z>sma2z , -20, 0); conM2fz.Name = "ConM2Fz";
            var M2z = conM2az + conM2bz + conM2cz + conM2dz + conM2ez + conM2fz; M2z.Name = "M2z";
            var conM3az = IF(sma5z>sma2z & sma2z>sma3z & sma3z>sma1z & sma1z>sma4z , -30, 0); conM3az.Name = "ConM3Az";
            var conM3bz = IF(sma5z>sma3z & sma3z>sma1z & sma1z>sma2z & sma2z>sma4z , -30, 0); conM3bz.Name = "ConM3Bz";
            var conM3cz = IF(sma5z>sma1z & sma1z>sma3z & sma3z>sma4z & sma4z>sma2z , -30, 0); conM3cz.Name = "ConM3Cz";
            var conM3dz = IF(sma2z>sma5z & sma5z>sma3z & sma3z>sma4z & sma4z>sma1z , -30, 0); conM3dz.Name = "ConM3Dz";
            var conM3ez = IF(sma3z>sma5z & sma5z>sma1z & sma1z>sma4z & sma4z>sma2z , -30, 0); conM3ez.Name = "ConM3Ez";
            var conM3fz = IF(sma5z>sma1z & sma1z>sma4z & sma4z>sma2z & sma2z>sma3z , -30, 0); conM3fz.Name = "ConM3Fz";
            var conM3gz = IF(sma2z>sma4z & sma4z>sma5z & sma5z>sma3z & sma3z>sma1z , -30, 0); conM3gz.Name = "ConM3Gz";
            var conM3hz = IF(sma3z>sma4z & sma4z>sma2z & sma2z>sma5z & sma5z>sma1z , -30, 0); conM3hz.Name = "ConM3Hz";
            var conM3iz = IF(sma4z>sma2z & sma2z>sma5z & sma5z>sma1z & sma1z>sma3z , -30, 0); conM3iz.Name = "ConM3Iz";
            var conM3jz = IF(sma4z>sma2z & sma2z>sma3z & sma3z>sma5z & sma5z>sma1z , -30, 0); conM3jz.Name = "ConM3Jz";
            var M3z = conM3az + conM3bz + conM3cz + conM3dz + conM3ez + conM3fz + conM3gz + conM3hz + conM3iz + conM3jz; M3z.Name = "M3z";
            var conM4az = IF(sma5z>sma3z & sma3z>sma2z & sma2z>sma1z & sma1z>sma4z , -40, 0); conM4az.Name = "ConM4Az";
            var conM4bz = IF(sma5z>sma1z & sma1z>sma4z & sma4z>sma3z & sma3z>sma2z , -40, 0); conM4bz.Name = "ConM4Bz";
            var conM4cz = IF(sma2z>sma5z & sma5z>sma4z & sma4z>sma3z & sma3z>sma1z , -40, 0); conM4cz.Name = "ConM4Cz";
            var conM4dz = IF(sma4z>sma3z & sma3z>sma2z & sma2z>sma5z & sma5z>sma1z , -40, 0); conM4dz.Name = "ConM4Dz";
            var M4z = conM4az + conM4bz + conM4cz + conM4dz; M4z.Name = "M4z";
            var conM5az = IF(sma5z>sma3z & sma3z>sma1z & sma1z>sma4z & sma4z>sma2z , -50, 0); conM5az.Name = "ConM5Az";
            var conM5bz = IF(sma3z>sma5z & sma5z>sma2z & sma2z>sma4z & sma4z>sma1z , -50, 0); conM5bz.Name = "ConM5Bz";
            var conM5cz = IF(sma5z>sma2z & sma2z>sma4z & sma4z>sma1z & sma1z>sma3z , -50, 0); conM5cz.Name = "ConM5Cz";
            var conM5dz = IF(sma3z>sma4z & sma4z>sma5z & sma5z>sma1z & sma1z>sma2z , -50, 0); conM5dz.Name = "ConM5Dz";
            var conM5ez = IF(sma4z>sma5z & sma5z>sma1z & sma1z>sma2z & sma2z>sma3z , -50, 0); conM5ez.Name = "ConM5Ez";
            var conM5fz = IF(sma4z>sma2z & sma2z>sma5z & sma5z>sma3z & sma3z>sma1z , -50, 0); conM5fz.Name = "ConM5Fz";
            var M5z = conM5az + conM5bz + conM5cz + conM5dz + conM5ez + conM5fz; M5z.Name = "M5z";
            var conM6az = IF(sma5z>sma2z & sma2z>sma3z & sma3z>sma4z & sma4z>sma1z , -60, 0); conM6az.Name = "ConM6Az";
            var conM6bz = IF(sma3z>sma5z & sma5z>sma4z & sma4z>sma1z & sma1z>sma2z , -60, 0); conM6bz.Name = "ConM6Bz";
            var conM6cz = IF(sma3z>sma4z & sma4z>sma5z & sma5z>sma2z & sma2z>sma1z , -60, 0); conM6cz.Name = "ConM6Cz";
            var conM6dz = IF(sma5z>sma4z & sma4z>sma1z & sma1z>sma2z & sma2z>sma3z , -60, 0); conM6dz.Name = "ConM6Dz";
            var conM6ez = IF(sma4z>sma5z & sma5z>sma1z & sma1z>sma3z & sma3z>sma2z , -60, 0); conM6ez.Name = "ConM6Ez";
            var conM6fz = IF(sma4z>sma5z & sma5z>sma2z & sma2z>sma1z & sma1z>sma3z , -60, 0); conM6fz.Name = "ConM6Fz";
            var conM6gz = IF(sma4z>sma3z & sma3z>sma5z & sma5z>sma1z & sma1z>sma2z , -60, 0); conM6gz.Name = "ConM6Gz";
            var M6z = conM6az + conM6bz + conM6cz + conM6dz + conM6ez + conM6fz + conM6gz; M6z.Name = "M6z";
            var conM7az = IF(sma5z>sma3z & sma3z>sma2z & sma2z>sma4z & sma4z>sma1z , -70, 0); conM7az.Name = "ConM7Az";
            var conM7bz = IF(sma5z>sma2z & sma2z>sma4z & sma4z>sma3z & sma3z>sma1z , -70, 0); conM7bz.Name = "ConM7Bz";
            var conM7cz = IF(sma3z>sma5z & sma5z>sma4z & sma4z>sma2z & sma2z>sma1z , -70, 0); conM7cz.Name = "ConM7Cz";
            var conM7dz = IF(sma5z>sma4z & sma4z>sma1z & sma1z>sma3z & sma3z>sma2z , -70, 0); conM7dz.Name = "ConM7Dz";
            var conM7ez = IF(sma5z>sma4z & sma4z>sma2z & sma2z>sma1z & sma1z>sma3z , -70, 0); conM7ez.Name = "ConM7Ez";
            var conM7fz = IF(sma4z>sma3z & sma3z>sma5z & sma5z>sma2z & sma2z>sma1z , -70, 0); conM7fz.Name = "ConM7Fz";
            var M7z = conM7az + conM7bz + conM7cz + conM7dz + conM7ez + conM7fz; M7z.Name = "M7z";
            var conM8az = IF(sma5z>sma3z & sma3z>sma4z & sma4z>sma1z & sma1z>sma2z , -80, 0); conM8az.Name = "ConM8Az";
            var conM8bz = IF(sma4z>sma5z & sma5z>sma2z & sma2z>sma3z & sma3z>sma1z , -80, 0); conM8bz.Name = "ConM8Bz";
            var conM8cz = IF(sma4z>sma5z & sma5z>sma3z & sma3z>sma1z & sma1z>sma2z , -80, 0); conM8cz.Name = "ConM8Cz";
            var M8z = conM8az + conM8bz + conM8cz; M8z.Name = "M8z";
            var conM9az = IF(sma5z>sma3z & sma3z>sma4z & sma4z>sma2z & sma2z>sma1z , -90, 0); conM9az.Name = "ConM9Az";
            var conM9bz = IF(sma5z>sma4z & sma4z>sma2z & sma2z>sma3z & sma3z>sma1z , -90, 0); conM9bz.Name = "ConM9Bz";
            var conM9cz = IF(sma5z>sma4z & sma4z>sma3z & sma3z>sma1z & sma1z>sma2z , -90, 0); conM9cz.Name = "ConM9Cz";
            var conM9dz = IF(sma4z>sma5z & sma5z>sma3z & sma3z>sma2z & sma2z>sma1z , -90, 0); conM9dz.Name = "ConM9Dz";
            var M9z = conM9az + conM9bz + conM9cz + conM9dz; M9z.Name = "M9z";
            // M10z is P10z read backwards: sma5z highest down to sma1z lowest, scored -100.
            var M10z = IF(sma5z>sma4z & sma4z>sma3z & sma3z>sma2z & sma2z>sma1z , -100, 0); M10z.Name = "M10z";
            // Totalz lies in -100 to 100 in steps of 10, and is 0 for ties and for the same six
            // untested orderings as the first block. It is returned as one of the two lines.
            var Totalz = p10z + p9z + p8z + p7z + p6z + p5z + p4z + p3z + p2z + p1z + M10z + M9z + M8z + M7z + M6z + M5z + M4z + M3z + M2z + M1z; Totalz.Name = "Totalz";
            Totalz.SetAttrs("Width2,  ColorBlack");
            
            // TotalC adds the two totals and lies within -110 to 110. Example: with the first
            // block in Con7A order (7) and the z block in M10z order (-100), TotalC is 7 + (-100)
            // = -93. With the first block reversed (-7) and the z block in P10z order (100), it is
            // -7 + 100 = 93.
            var TotalC = Total + Totalz; TotalC.Name = "TotalC";
            TotalC.SetAttrs("Width2,ColorBlue");
            
            // Every fill is built from a z group only, never from the first block. The test p1z ==
            // 10 works because p1z can only be 0 or 10. If a test duplicating an ordering already
            // in P1z were added, two tests could hold at once, p1z would reach 20, and this test
            // would no longer match those bars. Positive fills pass the bounds as 0 first, then
            // the group's score.
            var FILL10 = FILLRGN(p1z == 10, 0, 10); FILL10.SetAttrs("ExtendLR,Brush#10006400");
            var FILL20 = FILLRGN(p2z == 20, 0, 20); FILL20.SetAttrs("ExtendLR,Brush#20006400");
            var FILL30 = FILLRGN(p3z == 30, 0, 30); FILL30.SetAttrs("ExtendLR,Brush#30006400");
            var FILL40 = FILLRGN(p4z == 40, 0, 40); FILL40.SetAttrs("ExtendLR,Brush#40006400");
            var FILL50 = FILLRGN(p5z == 50, 0, 50); FILL50.SetAttrs("ExtendLR,Brush#50006400");
            var FILL60 = FILLRGN(p6z == 60, 0, 60); FILL60.SetAttrs("ExtendLR,Brush#60006400");
            var FILL70 = FILLRGN(p7z == 70, 0, 70); FILL70.SetAttrs("ExtendLR,Brush#70006400");
            var FILL80 = FILLRGN(p8z == 80, 0, 80); FILL80.SetAttrs("ExtendLR,Brush#80006400");
            var FILL90 = FILLRGN(p9z == 90, 0, 90); FILL90.SetAttrs("ExtendLR,Brush#90006400");
            var FILL100 = FILLRGN(p10z == 100, 0, 100); FILL100.SetAttrs("ExtendLR,Brush#99006400");
            // Negative fills pass the bounds in the other order, score first and then 0, so both
            // kinds list the lower value before the higher one: -10 then 0 here, and 0 then 10 for
            // FILL10.
            var FILLM10 = FILLRGN(M1z == -10, -10, 0); FILLM10.SetAttrs("ExtendLR,Brush#10800080");
            var FILLM20 = FILLRGN(M2z == -20, -20, 0); FILLM20.SetAttrs("ExtendLR,Brush#20800080");
            var FILLM30 = FILLRGN(M3z == -30, -30, 0); FILLM30.SetAttrs("ExtendLR,Brush#30800080");
            var FILLM40 = FILLRGN(M4z == -40, -40, 0); FILLM40.SetAttrs("ExtendLR,Brush#40800080");
            var FILLM50 = FILLRGN(M5z == -50, -50, 0); FILLM50.SetAttrs("ExtendLR,Brush#50800080");
            var FILLM60 = FILLRGN(M6z == -60, -60, 0); FILLM60.SetAttrs("ExtendLR,Brush#60800080");
            var FILLM70 = FILLRGN(M7z == -70, -70, 0); FILLM70.SetAttrs("ExtendLR,Brush#70800080");
            var FILLM80 = FILLRGN(M8z == -80, -80, 0); FILLM80.SetAttrs("ExtendLR,Brush#80800080");
            var FILLM90 = FILLRGN(M9z == -90, -90, 0); FILLM90.SetAttrs("ExtendLR,Brush#90800080");
            var FILLM100 = FILLRGN(M10z == -100, -100, 0); FILLM100.SetAttrs("ExtendLR,Brush#99800080");        

            // Returns 22 series: the lines Totalz and TotalC, then the ten positive and ten
            // negative fills. Total and every group and Con series stay out of the package, and an
            // empty string goes as the second argument.
            return new FormulaPackage(new[]
            {Totalz, TotalC, //Lines
            FILL10, FILL20, FILL30, FILL40, FILL50, FILL60, FILL70, FILL80, FILL90, FILL100,
            FILLM10, FILLM20, FILLM30, FILLM40, FILLM50, FILLM60, FILLM70, FILLM80, FILLM90, FILLM100// Fills
        }, "");
        }

        /// <summary>
        /// Returns the fixed text "Rank"; it does not depend on the parameters or on any run.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }

        /// <summary>
        /// Always returns an empty string, so the scoring rules are described nowhere outside Run
        /// itself.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
