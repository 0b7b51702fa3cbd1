/*
 * Scores how five weighted moving averages of the bar's average price are ordered, then draws a
 * volatility stop band whose side follows that score. The constructor registers five period
 * parameters, and Run builds the averages, tests them against many fixed strict orderings, and
 * adds the matched scores into a Total. A positive Total selects levels under price taken from the
 * highest recent highs. Any other Total selects levels over price taken from the lowest recent
 * lows. Only a filled region between two of those levels is returned, shaded one way for positive
 * Total and another for negative.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula built on FormulaBase and grouped under the "HK" user category. Run
    /// overrides the base entry point, takes a data provider, and returns a FormulaPackage holding
    /// two fill series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_Weighted_MA_Rank_1_2 : FormulaBase
    {
        /// <summary>
        /// Registers N1 to N5 as integer parameters. For N1 the strings after the name are 3, 0 and
        /// 100, and for N5 they are 21, 0 and 300. Nothing here forces N1 below N2 and so on. Run
        /// compares SMA1..SMA5 only by position, so swapping period values changes which orders
        /// score high.
        /// </summary>
        public HK_Dev_Stop_w_5_Weighted_MA_Rank_1_2()
        {
            AddParam("N1",  "3", "0", "100", "",FormulaParamType.Integer);
            AddParam("N2",  "5", "0", "200", "",FormulaParamType.Integer);
            AddParam("N3",  "8", "0", "300", "",FormulaParamType.Integer);
            AddParam("N4", "13", "0", "400", "",FormulaParamType.Integer);
            AddParam("N5", "21", "0", "300", "",FormulaParamType.Integer);
            return;
        }

        /// <summary>
        /// Period inputs for the five averages, read in Run and passed as doubles to WEIGHTEDMA.
        /// They share their names with the parameters registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;

        /// <summary>
        /// Builds the series in a fixed chain: Price, then the five averages, then scored ordering
        /// conditions, then tier sums, then Total, then the range statistics, then the Val levels
        /// and finally two fills. Each step depends only on series built above it. The per-bar
        /// logic lives in the series operators and IF calls rather than in C# loops.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first, so every series below that is built from O, H, L and C comes after this
            // assignment.
            DataProvider = DP;
            // Bar price as the mean of open, high, low and close. For example, O=10, H=12, L=9,
            // C=11 gives 42 / 4 = 10.5. All five averages smooth this series rather than the
            // close.
            FormulaData PriceData = (O + H + L + C) / 4;
            PriceData.Name = "Price";
            // Although the SMA prefix suggests simple averages, all five lines call WEIGHTEDMA on
            // the same Price, with periods N1 through N5. Their relative order on each bar is the
            // only thing the score tests.
            FormulaData SMA1Data = WEIGHTEDMA(PriceData, N1);
            SMA1Data.Name = "SMA1";
            FormulaData SMA2Data = WEIGHTEDMA(PriceData, N2);
            SMA2Data.Name = "SMA2";
            FormulaData SMA3Data = WEIGHTEDMA(PriceData, N3);
            SMA3Data.Name = "SMA3";
            FormulaData SMA4Data = WEIGHTEDMA(PriceData, N4);
            SMA4Data.Name = "SMA4";
            FormulaData SMA5Data = WEIGHTEDMA(PriceData, N5);
            SMA5Data.Name = "SMA5";
            // Top score: only the full order SMA1 > SMA2 > SMA3 > SMA4 > SMA5 earns 10. Every
            // condition joins four strict comparisons with &. If any two averages are equal, that
            // condition fails and its series is 0 on that bar.
            FormulaData P10Data = IF(SMA1Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA5Data, 10, 0);
            P10Data.Name = "P10";  
            // Each tier below lists several complete orders worth the same value. For example,
            // SMA2=105, SMA1=104, SMA3=103, SMA4=102, SMA5=101 fails Con9A, Con9B and Con9D but
            // matches Con9C, which gives 9.
            FormulaData Con9AData = IF(SMA1Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA4Data, 9, 0);
            Con9AData.Name = "Con9A";
            FormulaData Con9BData = IF(SMA1Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA5Data, 9, 0);
            Con9BData.Name = "Con9B";
            FormulaData Con9CData = IF(SMA2Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA5Data, 9, 0);
            Con9CData.Name = "Con9C";
            FormulaData Con9DData = IF(SMA1Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA5Data, 9, 0);
            Con9DData.Name = "Con9D";
            // A tier sum adds condition series that each hold either their score or 0. Two
            // conditions naming different orders can't both hold on one bar, because each demands
            // a strict order of all five averages.
            FormulaData P9Data = (Con9AData) + (Con9BData) + (Con9CData) + (Con9DData);
            P9Data.Name = "P9";  
            FormulaData Con8AData = IF(SMA1Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA4Data, 8, 0);
            Con8AData.Name = "Con8A";
            FormulaData Con8BData = IF(SMA2Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA4Data, 8, 0);
            Con8BData.Name = "Con8B";
            FormulaData Con8CData = IF(SMA2Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA5Data, 8, 0);
            Con8CData.Name = "Con8C";
            FormulaData P8Data = (Con8AData) + (Con8BData) + (Con8CData);
            P8Data.Name = "P8";  
            FormulaData Con7AData = IF(SMA1Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA4Data, 7, 0);
            Con7AData.Name = "Con7A";
            FormulaData Con7BData = IF(SMA2Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA5Data, 7, 0);
            Con7BData.Name = "Con7B";
            FormulaData Con7CData = IF(SMA3Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA5Data, 7, 0);
            Con7CData.Name = "Con7C";
            FormulaData Con7DData = IF(SMA1Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA3Data, 7, 0);
            Con7DData.Name = "Con7D";
            FormulaData Con7EData = IF(SMA1Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA5Data, 7, 0);
            Con7EData.Name = "Con7E";
            FormulaData Con7FData = IF(SMA1Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA5Data, 7, 0);
            Con7FData.Name = "Con7F";
            FormulaData P7Data = (Con7AData) + (Con7BData) + (Con7CData) + (Con7DData) + (Con7EData) + (Con7FData);
            P7Data.Name = "P7";  
            FormulaData Con6AData = IF(SMA2Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA4Data, 6, 0);
            Con6AData.Name = "Con6A";
            FormulaData Con6BData = IF(SMA2Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA4Data, 6, 0);
            Con6BData.Name = "Con6B";
            FormulaData Con6CData = IF(SMA3Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA4Data, 6, 0);
            Con6CData.Name = "Con6C";
            FormulaData Con6DData = IF(SMA3Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA5Data, 6, 0);
            Con6DData.Name = "Con6D";
            FormulaData Con6EData = IF(SMA1Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA3Data, 6, 0);
            Con6EData.Name = "Con6E";
            FormulaData Con6FData = IF(SMA1Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA5Data, 6, 0);
            Con6FData.Name = "Con6F";
            FormulaData Con6GData = IF(SMA2Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA3Data, 6, 0);
            Con6GData.Name = "Con6G";
            FormulaData P6Data = (Con6AData) + (Con6BData) + (Con6CData) + (Con6DData) + (Con6EData) + (Con6FData) + (Con6GData);
            P6Data.Name = "P6";  
            FormulaData Con5AData = IF(SMA1Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA4Data, 5, 0);
            Con5AData.Name = "Con5A";
            FormulaData Con5BData = IF(SMA3Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA4Data, 5, 0);
            Con5BData.Name = "Con5B";
            FormulaData Con5CData = IF(SMA2Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA3Data, 5, 0);
            Con5CData.Name = "Con5C";
            FormulaData Con5DData = IF(SMA3Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA5Data, 5, 0);
            Con5DData.Name = "Con5D";
            FormulaData Con5EData = IF(SMA1Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA3Data, 5, 0);
            Con5EData.Name = "Con5E";
            FormulaData Con5FData = IF(SMA2Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA5Data, 5, 0);
            Con5FData.Name = "Con5F";
            FormulaData P5Data = (Con5AData) + (Con5BData) + (Con5CData) + (Con5DData) + (Con5EData) + (Con5FData);
            P5Data.Name = "P5";
            // Con4A puts SMA5 second: SMA1 > SMA5 > SMA2 > SMA3 > SMA4. One line far out of place
            // can pull the score well below 9, even while the other four keep their relative
            // order.
            FormulaData Con4AData = IF(SMA1Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA4Data, 4, 0);
            Con4AData.Name = "Con4A";
            FormulaData Con4BData = IF(SMA1Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA2Data, 4, 0);
            Con4BData.Name = "Con4B";
            FormulaData Con4CData = IF(SMA2Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA5Data, 4, 0);
            Con4CData.Name = "Con4C";
            FormulaData Con4DData = IF(SMA4Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA5Data, 4, 0);
            Con4DData.Name = "Con4D";
            FormulaData P4Data = (Con4AData) + (Con4BData) + (Con4CData) + (Con4DData);
            P4Data.Name = "P4";
            FormulaData Con3AData = IF(SMA1Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA4Data, 3, 0);
            Con3AData.Name = "Con3A";
            FormulaData Con3BData = IF(SMA3Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA4Data, 3, 0);
            Con3BData.Name = "Con3B";
            FormulaData Con3CData = IF(SMA1Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA3Data, 3, 0);
            Con3CData.Name = "Con3C";
            FormulaData Con3DData = IF(SMA1Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA2Data, 3, 0);
            Con3DData.Name = "Con3D";
            FormulaData Con3EData = IF(SMA3Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA5Data, 3, 0);
            Con3EData.Name = "Con3E";
            FormulaData Con3FData = IF(SMA1Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA2Data, 3, 0);
            Con3FData.Name = "Con3F";
            FormulaData Con3GData = IF(SMA2Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA3Data, 3, 0);
            Con3GData.Name = "Con3G";
            FormulaData Con3HData = IF(SMA2Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA5Data, 3, 0);
            Con3HData.Name = "Con3H";
            FormulaData Con3IData = IF(SMA4Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA5Data, 3, 0);
            Con3IData.Name = "Con3I";
            FormulaData Con3JData = IF(SMA4Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA5Data, 3, 0);
            Con3JData.Name = "Con3J";
            // The largest tiers, P3 and P1 here and M1 and M3 below, each add ten orders. P8 and
            // M8 add three, and P9, P4, M4 and M9 add four.
            FormulaData P3Data = (Con3AData) + (Con3BData) + (Con3CData) + (Con3DData) + (Con3EData) + (Con3FData) + (Con3GData) + (Con3HData) + (Con3IData) + (Con3JData);
            P3Data.Name = "P3";
            FormulaData Con2AData = IF(SMA2Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA4Data, 2, 0);
            Con2AData.Name = "Con2A";
            FormulaData Con2BData = IF(SMA2Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA4Data, 2, 0);
            Con2BData.Name = "Con2B";
            FormulaData Con2CData = IF(SMA3Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA2Data, 2, 0);
            Con2CData.Name = "Con2C";
            FormulaData Con2DData = IF(SMA1Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA3Data, 2, 0);
            Con2DData.Name = "Con2D";
            FormulaData Con2EData = IF(SMA3Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA5Data, 2, 0);
            Con2EData.Name = "Con2E";
            FormulaData Con2FData = IF(SMA4Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA3Data, 2, 0);
            Con2FData.Name = "Con2F";
            FormulaData P2Data = (Con2AData) + (Con2BData) + (Con2CData) + (Con2DData) + (Con2EData) + (Con2FData);
            P2Data.Name = "P2";
            // Some orders with SMA1 on top still score only 1, such as Con1B's SMA1 > SMA5 > SMA3
            // > SMA4 > SMA2. The score depends on the whole order, not on which average leads.
            FormulaData Con1AData = IF(SMA3Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA4Data, 1, 0);
            Con1AData.Name = "Con1A";
            FormulaData Con1BData = IF(SMA1Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA2Data, 1, 0);
            Con1BData.Name = "Con1B";
            FormulaData Con1CData = IF(SMA2Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA3Data, 1, 0);
            Con1CData.Name = "Con1C";
            FormulaData Con1DData = IF(SMA3Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA2Data, 1, 0);
            Con1DData.Name = "Con1D";
            FormulaData Con1EData = IF(SMA1Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA3Data, 1, 0);
            Con1EData.Name = "Con1E";
            FormulaData Con1FData = IF(SMA1Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA2Data, 1, 0);
            Con1FData.Name = "Con1F";
            FormulaData Con1GData = IF(SMA3Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA5Data, 1, 0);
            Con1GData.Name = "Con1G";
            FormulaData Con1HData = IF(SMA4Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA3Data, 1, 0);
            Con1HData.Name = "Con1H";
            FormulaData Con1IData = IF(SMA4Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA5Data, 1, 0);
            Con1IData.Name = "Con1I";
            FormulaData Con1JData = IF(SMA4Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA5Data, 1, 0);
            Con1JData.Name = "Con1J";
            FormulaData P1Data = (Con1AData) + (Con1BData) + (Con1CData) + (Con1DData) + (Con1EData) + (Con1FData) + (Con1GData) + (Con1HData) + (Con1IData) + (Con1JData);
            P1Data.Name = "P1";
            // Negative tiers from -1 down to -10 start here and use the same layout: one IF per
            // complete order, then a sum per tier. For example, ConM1A scores -1 for SMA5 > SMA1 >
            // SMA3 > SMA2 > SMA4.
            FormulaData ConM1AData = IF(SMA5Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA4Data, -1, 0);
            ConM1AData.Name = "ConM1A";
            FormulaData ConM1BData = IF(SMA5Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA4Data, -1, 0);
            ConM1BData.Name = "ConM1B";
            FormulaData ConM1CData = IF(SMA3Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA4Data, -1, 0);
            ConM1CData.Name = "ConM1C";
            FormulaData ConM1DData = IF(SMA5Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA3Data, -1, 0);
            ConM1DData.Name = "ConM1D";
            FormulaData ConM1EData = IF(SMA2Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA1Data, -1, 0);
            ConM1EData.Name = "ConM1E";
            FormulaData ConM1FData = IF(SMA3Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA1Data, -1, 0);
            ConM1FData.Name = "ConM1F";
            FormulaData ConM1GData = IF(SMA2Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA3Data, -1, 0);
            ConM1GData.Name = "ConM1G";
            FormulaData ConM1HData = IF(SMA2Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA1Data, -1, 0);
            ConM1HData.Name = "ConM1H";
            FormulaData ConM1IData = IF(SMA3Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA2Data, -1, 0);
            ConM1IData.Name = "ConM1I";
            FormulaData ConM1JData = IF(SMA4Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA3Data, -1, 0);
            ConM1JData.Name = "ConM1J";
            FormulaData M1Data = (ConM1AData) + (ConM1BData) + (ConM1CData) + (ConM1DData) + (ConM1EData) + (ConM1FData) + (ConM1GData) + (ConM1HData) + (ConM1IData) + (ConM1JData);
            M1Data.Name = "M1";
            FormulaData ConM2AData = IF(SMA5Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA3Data, -2, 0);
            ConM2AData.Name = "ConM2A";
            FormulaData ConM2BData = IF(SMA3Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA4Data, -2, 0);
            ConM2BData.Name = "ConM2B";
            FormulaData ConM2CData = IF(SMA3Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA1Data, -2, 0);
            ConM2CData.Name = "ConM2C";
            FormulaData ConM2DData = IF(SMA2Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA3Data, -2, 0);
            ConM2DData.Name = "ConM2D";
            FormulaData ConM2EData = IF(SMA4Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA2Data, -2, 0);
            ConM2EData.Name = "ConM2E";
            FormulaData ConM2FData = IF(SMA4Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA5Data & SMA5Data > SMA2Data, -2, 0);
            ConM2FData.Name = "ConM2F";
            FormulaData M2Data = (ConM2AData) + (ConM2BData) + (ConM2CData) + (ConM2DData) + (ConM2EData) + (ConM2FData);
            M2Data.Name = "M2";
            FormulaData ConM3AData = IF(SMA5Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA4Data, -3, 0);
            ConM3AData.Name = "ConM3A";
            FormulaData ConM3BData = IF(SMA5Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA4Data, -3, 0);
            ConM3BData.Name = "ConM3B";
            FormulaData ConM3CData = IF(SMA5Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA2Data, -3, 0);
            ConM3CData.Name = "ConM3C";
            FormulaData ConM3DData = IF(SMA2Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA1Data, -3, 0);
            ConM3DData.Name = "ConM3D";
            FormulaData ConM3EData = IF(SMA3Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA2Data, -3, 0);
            ConM3EData.Name = "ConM3E";
            FormulaData ConM3FData = IF(SMA5Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA3Data, -3, 0);
            ConM3FData.Name = "ConM3F";
            FormulaData ConM3GData = IF(SMA2Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA1Data, -3, 0);
            ConM3GData.Name = "ConM3G";
            FormulaData ConM3HData = IF(SMA3Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA1Data, -3, 0);
            ConM3HData.Name = "ConM3H";
            FormulaData ConM3IData = IF(SMA4Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA3Data, -3, 0);
            ConM3IData.Name = "ConM3I";
            FormulaData ConM3JData = IF(SMA4Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA1Data, -3, 0);
            ConM3JData.Name = "ConM3J";
            FormulaData M3Data = (ConM3AData) + (ConM3BData) + (ConM3CData) + (ConM3DData) + (ConM3EData) + (ConM3FData) + (ConM3GData) + (ConM3HData) + (ConM3IData) + (ConM3JData);
            M3Data.Name = "M3";
            FormulaData ConM4AData = IF(SMA5Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA4Data, -4, 0);
            ConM4AData.Name = "ConM4A";
            FormulaData ConM4BData = IF(SMA5Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA2Data, -4, 0);
            ConM4BData.Name = "ConM4B";
            FormulaData ConM4CData = IF(SMA2Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA1Data, -4, 0);
            ConM4CData.Name = "ConM4C";
            FormulaData ConM4DData = IF(SMA4Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA1Data, -4, 0);
            ConM4DData.Name = "ConM4D";
            FormulaData M4Data = (ConM4AData) + (ConM4BData) + (ConM4CData) + (ConM4DData);
            M4Data.Name = "M4";
            FormulaData ConM5AData = IF(SMA5Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA4Data & SMA4Data > SMA2Data, -5, 0);
            ConM5AData.Name = "ConM5A";
            FormulaData ConM5BData = IF(SMA3Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA1Data, -5, 0);
            ConM5BData.Name = "ConM5B";
            FormulaData ConM5CData = IF(SMA5Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA3Data, -5, 0);
            ConM5CData.Name = "ConM5C";
            FormulaData ConM5DData = IF(SMA3Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA2Data, -5, 0);
            ConM5DData.Name = "ConM5D";
            FormulaData ConM5EData = IF(SMA4Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA3Data, -5, 0);
            ConM5EData.Name = "ConM5E";
            FormulaData ConM5FData = IF(SMA4Data > SMA2Data & SMA2Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA1Data, -5, 0);
            ConM5FData.Name = "ConM5F";
            FormulaData M5Data = (ConM5AData) + (ConM5BData) + (ConM5CData) + (ConM5DData) + (ConM5EData) + (ConM5FData);
            M5Data.Name = "M5";
            FormulaData ConM6AData = IF(SMA5Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA1Data, -6, 0);
            ConM6AData.Name = "ConM6A";
            FormulaData ConM6BData = IF(SMA3Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA2Data, -6, 0);
            ConM6BData.Name = "ConM6B";
            FormulaData ConM6CData = IF(SMA3Data > SMA4Data & SMA4Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA1Data, -6, 0);
            ConM6CData.Name = "ConM6C";
            FormulaData ConM6DData = IF(SMA5Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA2Data & SMA2Data > SMA3Data, -6, 0);
            ConM6DData.Name = "ConM6D";
            FormulaData ConM6EData = IF(SMA4Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA2Data, -6, 0);
            ConM6EData.Name = "ConM6E";
            FormulaData ConM6FData = IF(SMA4Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA3Data, -6, 0);
            ConM6FData.Name = "ConM6F";
            FormulaData ConM6GData = IF(SMA4Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA1Data & SMA1Data > SMA2Data, -6, 0);
            ConM6GData.Name = "ConM6G";
            FormulaData M6Data = (ConM6AData) + (ConM6BData) + (ConM6CData) + (ConM6DData) + (ConM6EData) + (ConM6FData) + (ConM6GData);
            M6Data.Name = "M6";
            FormulaData ConM7AData = IF(SMA5Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA1Data, -7, 0);
            ConM7AData.Name = "ConM7A";
            FormulaData ConM7BData = IF(SMA5Data > SMA2Data & SMA2Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA1Data, -7, 0);
            ConM7BData.Name = "ConM7B";
            FormulaData ConM7CData = IF(SMA3Data > SMA5Data & SMA5Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA1Data, -7, 0);
            ConM7CData.Name = "ConM7C";
            FormulaData ConM7DData = IF(SMA5Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA3Data & SMA3Data > SMA2Data, -7, 0);
            ConM7DData.Name = "ConM7D";
            FormulaData ConM7EData = IF(SMA5Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA1Data & SMA1Data > SMA3Data, -7, 0);
            ConM7EData.Name = "ConM7E";
            FormulaData ConM7FData = IF(SMA4Data > SMA3Data & SMA3Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA1Data, -7, 0);
            ConM7FData.Name = "ConM7F";
            FormulaData M7Data = (ConM7AData) + (ConM7BData) + (ConM7CData) + (ConM7DData) + (ConM7EData) + (ConM7FData);
            M7Data.Name = "M7";
            FormulaData ConM8AData = IF(SMA5Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA1Data & SMA1Data > SMA2Data, -8, 0);
            ConM8AData.Name = "ConM8A";
            FormulaData ConM8BData = IF(SMA4Data > SMA5Data & SMA5Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA1Data, -8, 0);
            ConM8BData.Name = "ConM8B";
            FormulaData ConM8CData = IF(SMA4Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA2Data, -8, 0);
            ConM8CData.Name = "ConM8C";
            FormulaData M8Data = (ConM8AData) + (ConM8BData) + (ConM8CData);
            M8Data.Name = "M8";
            // ConM9D, SMA4 > SMA5 > SMA3 > SMA2 > SMA1, is the exact reverse of Con9A's order.
            FormulaData ConM9AData = IF(SMA5Data > SMA3Data & SMA3Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA1Data, -9, 0);
            ConM9AData.Name = "ConM9A";
            FormulaData ConM9BData = IF(SMA5Data > SMA4Data & SMA4Data > SMA2Data & SMA2Data > SMA3Data & SMA3Data > SMA1Data, -9, 0);
            ConM9BData.Name = "ConM9B";
            FormulaData ConM9CData = IF(SMA5Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA1Data & SMA1Data > SMA2Data, -9, 0);
            ConM9CData.Name = "ConM9C";
            FormulaData ConM9DData = IF(SMA4Data > SMA5Data & SMA5Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA1Data, -9, 0);
            ConM9DData.Name = "ConM9D";
            FormulaData M9Data = (ConM9AData) + (ConM9BData) + (ConM9CData) + (ConM9DData);
            M9Data.Name = "M9";
            // The exact reverse of P10, SMA5 > SMA4 > SMA3 > SMA2 > SMA1. Like P10, it is a single
            // condition with no tier sum.
            FormulaData M10Data = IF(SMA5Data > SMA4Data & SMA4Data > SMA3Data & SMA3Data > SMA2Data & SMA2Data > SMA1Data, -10, 0);
            M10Data.Name = "M10";

            // Adds all twenty tier series. A bar whose order no condition lists, or where any two
            // averages are equal, adds nothing, so Total is 0 there. The Val lines then take their
            // else branch, and neither fill condition holds.
            FormulaData TotalData = P10Data + P9Data + P8Data + P7Data + P6Data + P5Data + P4Data + P3Data + P2Data + P1Data + M10Data + M9Data + M8Data + M7Data + M6Data + M5Data + M4Data + M3Data + M2Data + M1Data;
            TotalData.Name = "Total";
            // Total is named and styled here, but the package returned at the end of Run holds
            // only the two fills.
            TotalData.SetAttrs("Width2,  ColorBlack");




            // Variables / Setup
            FormulaData AVTRData = MA(HHV(H, 2) - LLV(L, 2), 20);
            // AVTR is the 20-bar mean of the two-bar range HHV(H,2) - LLV(L,2): the higher high of
            // this bar and the previous one, less their lower low. For example, bars with H 12, L
            // 9 and H 13, L 10 give 13 - 9 = 4.
            AVTRData.Name = "AVTR";
            // SD is the 20-bar standard deviation of that same two-bar range. The Val offsets
            // therefore grow with both the typical range and how much it varies.
            FormulaData SDData = STD(HHV(H, 2) - LLV(L, 2), 20);
            SDData.Name = "SD";
            // Each Val line picks its side from Total. Above 0 it takes the 20-bar highest of H -
            // AVTR - k*SD, a level under price. Otherwise it takes the 20-bar lowest of L + AVTR +
            // k*SD, a level over price. Val6 uses k = 4, the widest offset of the set.
            FormulaData Val6Data = IF(TotalData > 0, HHV(H - AVTRData - 4 * SDData, 20), LLV(L + AVTRData + 4 * SDData, 20));
            Val6Data.Name = "Val6";
            Val6Data.SetAttrs("crossdot");

            // Val5, Val4 and Val3 repeat the Val6 pattern with k = 3, 2 and 1, so each sits one SD
            // closer to price than the one before it.
            FormulaData Val5Data = IF(TotalData > 0, HHV(H - AVTRData - 3 * SDData, 20), LLV(L + AVTRData + 3 * SDData, 20));
            Val5Data.Name = "Val5";
            Val5Data.SetAttrs("crossdot");

            FormulaData Val4Data = IF(TotalData > 0, HHV(H - AVTRData - 2 * SDData, 20), LLV(L + AVTRData + 2 * SDData, 20));
            Val4Data.Name = "Val4";
            Val4Data.SetAttrs("crossdot");

            FormulaData Val3Data = IF(TotalData > 0, HHV(H - AVTRData - SDData, 20), LLV(L + AVTRData + SDData, 20));
            Val3Data.Name = "Val3";
            Val3Data.SetAttrs("crossdot");

            // Val2 drops the SD term. For example, with AVTR 2 and SD 0.5, a bar with high 100 in
            // the positive branch contributes 98 here. Before the 20-bar HHV is taken, it would
            // contribute 97.5 to Val3, 96 to Val6 and 98.5 to Val1.
            FormulaData Val2Data = IF(TotalData > 0, HHV(H - AVTRData, 20), LLV(L + AVTRData, 20));
            Val2Data.Name = "Val2";
            Val2Data.SetAttrs("crossdot");

            // Val1 flips the sign of the SD term, adding SD to H - AVTR in the positive branch and
            // subtracting SD from L + AVTR otherwise. Its offsets therefore sit one SD nearer
            // price than Val2's.
            FormulaData Val1Data = IF(TotalData > 0, HHV(H - AVTRData + SDData, 20), LLV(L + AVTRData - SDData, 20));
            Val1Data.Name = "Val1";
            Val1Data.SetAttrs("crossdot");

            // Cloud1 fills between Val1 and Val2 on bars where Total is above 0, shading the two
            // levels nearest price on the under-price side.
            FormulaData Cloud1Data = FILLRGN(TotalData > 0, Val1Data, Val2Data);
            Cloud1Data.SetAttrs("ExtendLR,Brush#3000FFFF");

            // Cloud2 fills between the same two lines where Total is below 0, with its own brush.
            // On bars with Total exactly 0, neither fill applies.
            FormulaData Cloud2Data = FILLRGN(TotalData < 0, Val1Data, Val2Data);
            Cloud2Data.SetAttrs("ExtendLR,Brush#4500FFFF");

            // Returns just the two fill series, so the chart receives the two shaded bands from
            // this formula.
            return new FormulaPackage(new FormulaData[] { Cloud1Data,Cloud2Data }, "");

        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Dev Stop"; }
        }
        public override string Description
        {
            get { return ""; }
        }

    }
}
