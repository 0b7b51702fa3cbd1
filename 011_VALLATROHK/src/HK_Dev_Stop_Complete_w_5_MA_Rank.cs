/*
 * Scores how five moving averages of the bar's OHLC mean are ordered, on a scale from +10 to -10,
 * then draws volatility bands on the side that score points to. Run builds the five averages and
 * tests many strict five-way orderings, each adding either its fixed score or 0, and sums them
 * into one total. A 20-bar mean and standard deviation of the two-bar range then set nine levels.
 * These trail the 20-bar highest highs when the total is positive and the 20-bar lowest lows
 * otherwise. The eight gaps between neighbouring levels are returned as filled regions, with one
 * set gated on a positive total and a mirrored set on a negative total.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// ReSharper disable PossibleMultipleEnumeration

namespace VALLATRO.HK
{
    /// <summary>
    /// The lengths of the five averages are the only user inputs; every other window is fixed at 2
    /// or 20 bars inside Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_Complete_w_5_MA_Rank : FormulaBase
    {
        #region private user parameters
        /// <summary>
        /// Averaging lengths for SMA1 to SMA5. The top score needs SMA1 above SMA2 above SMA3 above
        /// SMA4 above SMA5. With the ascending defaults 3, 5, 8, 13 and 21, that is the layout of a
        /// steady rise, so giving them in another order changes what each score says.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        #endregion

        /// <summary>
        /// Each call gives a field name, its default, then a lower and an upper bound. Each bound
        /// is a string, and the upper bound grows from 100 for N1 to 500 for N5.
        /// </summary>
        public HK_Dev_Stop_Complete_w_5_MA_Rank()
        {
            AddParam("N1", "3", "0", "100");
            AddParam("N2", "5", "0", "200");
            AddParam("N3", "8", "0", "300");
            AddParam("N4", "13", "0", "400");
            AddParam("N5", "21", "0", "500");
        }

        /// <summary>
        /// Builds every series from the bars of dataProvider in one pass and returns only the
        /// sixteen fill regions. The ordering scores and the Val levels are intermediate series
        /// that feed those fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider dataProvider)
        {
            // Stored before any series is built, so that O, H, L and C below are read from this
            // provider's bars.
            DataProvider = dataProvider;

            // The mean of the four prices of each bar, for example O 10, H 12, L 9 and C 11 give
            // 10.5. Every average below is taken of this series, not of the close alone.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            // Five simple averages of the same Price series, differing only in length. With the
            // defaults and a price that rises by 1 each bar, MA3 = p-1, MA5 = p-2, MA8 = p-3.5,
            // MA13 = p-6 and MA21 = p-10, which is strictly descending and scores 10 below.
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            FormulaData SMA5 = MA(Price, N5);
            SMA5.Name = "SMA5";

            // Each IF tests a chain of four strict > comparisons joined with &, covering all five
            // averages once. A true chain therefore fixes one complete order of the five, and two
            // different chains cannot both hold on the same bar. A bar where any two averages are
            // equal fails every chain and scores 0.
            FormulaData DS_10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            DS_10.Name = "P10";
            FormulaData DS_9Up1 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            DS_9Up1.Name = "Con9A";
            FormulaData DS_9Up2 = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            DS_9Up2.Name = "Con9B";
            FormulaData DS_9Up3 = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            DS_9Up3.Name = "Con9C";
            FormulaData DS_9Up4 = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            DS_9Up4.Name = "Con9D";
            // A bar matches at most one of the four orders, so the sum is either 9 or 0, never 18
            // or more.
            FormulaData DS_9 = DS_9Up1 + DS_9Up2 + DS_9Up3 + DS_9Up4;
            DS_9.Name = "P9";

            // The 8 group works like the 9 group, with three orders that each score 8.
            FormulaData DS_8Up1 = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            DS_8Up1.Name = "Con8A";
            FormulaData DS_8Up2 = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            DS_8Up2.Name = "Con8B";
            FormulaData DS_8Up3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            DS_8Up3.Name = "Con8C";
            // Either 8 or 0 on each bar, since the three chains are mutually exclusive.
            FormulaData DS_8 = DS_8Up1 + DS_8Up2 + DS_8Up3;
            DS_8.Name = "P8";

            // Six orders score 7. Each is only a slight rearrangement of the top order, such as
            // SMA5 moving up above SMA3 and SMA4 in the first chain.
            FormulaData DS_7Up1 = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            DS_7Up1.Name = "Con7A";
            FormulaData DS_7Up2 = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            DS_7Up2.Name = "Con7B";
            FormulaData DS_7Up3 = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            DS_7Up3.Name = "Con7C";
            FormulaData DS_7Up4 = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            DS_7Up4.Name = "Con7D";
            FormulaData DS_7Up5 = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            DS_7Up5.Name = "Con7E";
            FormulaData DS_7Up6 = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            DS_7Up6.Name = "Con7F";
            FormulaData DS_7 = DS_7Up1 + DS_7Up2 + DS_7Up3 + DS_7Up4 + DS_7Up5 + DS_7Up6;
            DS_7.Name = "P7";

            // Seven orders score 6. The chains are independent, so adding, removing or editing one
            // only changes the bars in that exact order.
            FormulaData DS_6Up1 = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            DS_6Up1.Name = "Con6A";
            FormulaData DS_6Up2 = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            DS_6Up2.Name = "Con6B";
            FormulaData DS_6Up3 = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            DS_6Up3.Name = "Con6C";
            FormulaData DS_6Up4 = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            DS_6Up4.Name = "Con6D";
            FormulaData DS_6Up5 = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            DS_6Up5.Name = "Con6E";
            FormulaData DS_6Up6 = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            DS_6Up6.Name = "Con6F";
            FormulaData DS_6Up7 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            DS_6Up7.Name = "Con6G";
            FormulaData DS_6 = DS_6Up1 + DS_6Up2 + DS_6Up3 + DS_6Up4 + DS_6Up5 + DS_6Up6 + DS_6Up7;
            DS_6.Name = "P6";

            // Six orders score 5, built the same way as the groups above.
            FormulaData DS_5Up1 = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            DS_5Up1.Name = "Con5A";
            FormulaData DS_5Up2 = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            DS_5Up2.Name = "Con5B";
            FormulaData DS_5Up3 = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            DS_5Up3.Name = "Con5C";
            FormulaData DS_5Up4 = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            DS_5Up4.Name = "Con5D";
            FormulaData DS_5Up5 = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            DS_5Up5.Name = "Con5E";
            FormulaData DS_5Up6 = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            DS_5Up6.Name = "Con5F";
            FormulaData DS_5 = DS_5Up1 + DS_5Up2 + DS_5Up3 + DS_5Up4 + DS_5Up5 + DS_5Up6;
            DS_5.Name = "P5";

            // Four orders score 4. In the last chain, SMA4 has risen to the top while the rest
            // stay in their usual order.
            FormulaData DS_4Up1 = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            DS_4Up1.Name = "Con4A";
            FormulaData DS_4Up2 = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            DS_4Up2.Name = "Con4B";
            FormulaData DS_4Up3 = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            DS_4Up3.Name = "Con4C";
            FormulaData DS_4Up4 = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            DS_4Up4.Name = "Con4D";
            FormulaData DS_4 = DS_4Up1 + DS_4Up2 + DS_4Up3 + DS_4Up4;
            DS_4.Name = "P4";

            // Ten orders score 3, and their sum P3 is 3 or 0.
            FormulaData DS_3Up1 = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            DS_3Up1.Name = "Con3A";
            FormulaData DS_3Up2 = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            DS_3Up2.Name = "Con3B";
            FormulaData DS_3Up3 = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            DS_3Up3.Name = "Con3C";
            FormulaData DS_3Up4 = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            DS_3Up4.Name = "Con3D";
            FormulaData DS_3Up5 = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            DS_3Up5.Name = "Con3E";
            FormulaData DS_3Up6 = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            DS_3Up6.Name = "Con3F";
            FormulaData DS_3Up7 = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            DS_3Up7.Name = "Con3G";
            FormulaData DS_3Up8 = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            DS_3Up8.Name = "Con3H";
            FormulaData DS_3Up9 = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            DS_3Up9.Name = "Con3I";
            FormulaData DS_3Up10 = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            DS_3Up10.Name = "Con3J";
            FormulaData DS_3 = DS_3Up1 + DS_3Up2 + DS_3Up3 + DS_3Up4 + DS_3Up5 + DS_3Up6 + DS_3Up7 + DS_3Up8 + DS_3Up9 + DS_3Up10;
            DS_3.Name = "P3";

            // Six orders score 2.
            FormulaData DS_2Up1 = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            DS_2Up1.Name = "Con2A";
            FormulaData DS_2Up2 = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            DS_2Up2.Name = "Con2B";
            FormulaData DS_2Up3 = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            DS_2Up3.Name = "Con2C";
            FormulaData DS_2Up4 = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            DS_2Up4.Name = "Con2D";
            FormulaData DS_2Up5 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            DS_2Up5.Name = "Con2E";
            FormulaData DS_2Up6 = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            DS_2Up6.Name = "Con2F";
            FormulaData DS_2 = DS_2Up1 + DS_2Up2 + DS_2Up3 + DS_2Up4 + DS_2Up5 + DS_2Up6;
            DS_2.Name = "P2";

            // Ten orders score 1, the weakest positive reading. Several of these put SMA3 or SMA4
            // first.
            FormulaData DS_1Up1 = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            DS_1Up1.Name = "Con1A";
            FormulaData DS_1Up2 = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            DS_1Up2.Name = "Con1B";
            FormulaData DS_1Up3 = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            DS_1Up3.Name = "Con1C";
            FormulaData DS_1Up4 = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            DS_1Up4.Name = "Con1D";
            FormulaData DS_1Up5 = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            DS_1Up5.Name = "Con1E";
            FormulaData DS_1Up6 = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            DS_1Up6.Name = "Con1F";
            FormulaData DS_1Up7 = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            DS_1Up7.Name = "Con1G";
            FormulaData DS_1Up8 = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            DS_1Up8.Name = "Con1H";
            FormulaData DS_1Up9 = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            DS_1Up9.Name = "Con1I";
            FormulaData DS_1Up10 = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            DS_1Up10.Name = "Con1J";
            FormulaData DS_1 = DS_1Up1 + DS_1Up2 + DS_1Up3 + DS_1Up4 + DS_1Up5 + DS_1Up6 + DS_1Up7 + DS_1Up8 + DS_1Up9 + DS_1Up10;
            DS_1.Name = "P1";

            // The negative groups mirror the positive ones. Each chain here reverses a chain of
            // the same absolute score above, and the sign flips. For example, Con1A (SMA3 > SMA2 >
            // SMA5 > SMA1 > SMA4) reversed is ConM1J (SMA4 > SMA1 > SMA5 > SMA2 > SMA3).
            FormulaData DS_min1Down1 = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            DS_min1Down1.Name = "ConM1A";
            FormulaData DS_min1Down2 = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            DS_min1Down2.Name = "ConM1B";
            FormulaData DS_min1Down3 = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            DS_min1Down3.Name = "ConM1C";
            FormulaData DS_min1Down4 = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            DS_min1Down4.Name = "ConM1D";
            FormulaData DS_min1Down5 = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            DS_min1Down5.Name = "ConM1E";
            FormulaData DS_min1Down6 = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            DS_min1Down6.Name = "ConM1F";
            FormulaData DS_min1Down7 = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            DS_min1Down7.Name = "ConM1G";
            FormulaData DS_min1Down8 = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            DS_min1Down8.Name = "ConM1H";
            FormulaData DS_min1Down9 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            DS_min1Down9.Name = "ConM1I";
            FormulaData DS_min1Down10 = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            DS_min1Down10.Name = "ConM1J";
            // Either -1 or 0 per bar. The negative sums are added into Total like the positive
            // ones, with no separate sign handling.
            FormulaData DS_min1 = DS_min1Down1 + DS_min1Down2 + DS_min1Down3 + DS_min1Down4 + DS_min1Down5 + DS_min1Down6 + DS_min1Down7 + DS_min1Down8 + DS_min1Down9 + DS_min1Down10;
            DS_min1.Name = "M1";

            // Six orders score -2, and each is the reversal of one of the six orders in the 2
            // group.
            FormulaData DS_min2Down1 = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            DS_min2Down1.Name = "ConM2A";
            FormulaData DS_min2Down2 = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            DS_min2Down2.Name = "ConM2B";
            FormulaData DS_min2Down3 = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            DS_min2Down3.Name = "ConM2C";
            FormulaData DS_min2Down4 = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            DS_min2Down4.Name = "ConM2D";
            FormulaData DS_min2Down5 = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            DS_min2Down5.Name = "ConM2E";
            FormulaData DS_min2Down6 = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            DS_min2Down6.Name = "ConM2F";
            FormulaData DS_min2 = DS_min2Down1 + DS_min2Down2 + DS_min2Down3 + DS_min2Down4 + DS_min2Down5 + DS_min2Down6;
            DS_min2.Name = "M2";

            // Ten orders score -3, each the reversal of one of the ten orders in the 3 group.
            FormulaData DS_min3Down1 = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            DS_min3Down1.Name = "ConM3A";
            FormulaData DS_min3Down2 = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            DS_min3Down2.Name = "ConM3B";
            FormulaData DS_min3Down3 = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            DS_min3Down3.Name = "ConM3C";
            FormulaData DS_min3Down4 = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            DS_min3Down4.Name = "ConM3D";
            FormulaData DS_min3Down5 = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            DS_min3Down5.Name = "ConM3E";
            FormulaData DS_min3Down6 = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            DS_min3Down6.Name = "ConM3F";
            FormulaData DS_min3Down7 = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            DS_min3Down7.Name = "ConM3G";
            FormulaData DS_min3Down8 = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            DS_min3Down8.Name = "ConM3H";
            FormulaData DS_min3Down9 = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            DS_min3Down9.Name = "ConM3I";
            FormulaData DS_min3Down10 = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            DS_min3Down10.Name = "ConM3J";
            FormulaData DS_min3 = DS_min3Down1 + DS_min3Down2 + DS_min3Down3 + DS_min3Down4 + DS_min3Down5 + DS_min3Down6 + DS_min3Down7 + DS_min3Down8 + DS_min3Down9 + DS_min3Down10;
            DS_min3.Name = "M3";

            // Four orders score -4, reversing the 4 group.
            FormulaData DS_min4Down1 = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            DS_min4Down1.Name = "ConM4A";
            FormulaData DS_min4Down2 = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            DS_min4Down2.Name = "ConM4B";
            FormulaData DS_min4Down3 = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            DS_min4Down3.Name = "ConM4C";
            FormulaData DS_min4Down4 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            DS_min4Down4.Name = "ConM4D";
            FormulaData DS_min4 = DS_min4Down1 + DS_min4Down2 + DS_min4Down3 + DS_min4Down4;
            DS_min4.Name = "M4";

            // Six orders score -5, reversing the 5 group.
            FormulaData DS_min5Down1 = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            DS_min5Down1.Name = "ConM5A";
            FormulaData DS_min5Down2 = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            DS_min5Down2.Name = "ConM5B";
            FormulaData DS_min5Down3 = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            DS_min5Down3.Name = "ConM5C";
            FormulaData DS_min5Down4 = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            DS_min5Down4.Name = "ConM5D";
            FormulaData DS_min5Down5 = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            DS_min5Down5.Name = "ConM5E";
            FormulaData DS_min5Down6 = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            DS_min5Down6.Name = "ConM5F";
            FormulaData DS_min5 = DS_min5Down1 + DS_min5Down2 + DS_min5Down3 + DS_min5Down4 + DS_min5Down5 + DS_min5Down6;
            DS_min5.Name = "M5";

            // Seven orders score -6, reversing the 6 group.
            FormulaData DS_min6Down1 = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            DS_min6Down1.Name = "ConM6A";
            FormulaData DS_min6Down2 = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            DS_min6Down2.Name = "ConM6B";
            FormulaData DS_min6Down3 = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            DS_min6Down3.Name = "ConM6C";
            FormulaData DS_min6Down4 = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            DS_min6Down4.Name = "ConM6D";
            FormulaData DS_min6Down5 = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            DS_min6Down5.Name = "ConM6E";
            FormulaData DS_min6Down6 = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            DS_min6Down6.Name = "ConM6F";
            FormulaData DS_min6Down7 = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            DS_min6Down7.Name = "ConM6G";
            FormulaData DS_min6 = DS_min6Down1 + DS_min6Down2 + DS_min6Down3 + DS_min6Down4 + DS_min6Down5 + DS_min6Down6 + DS_min6Down7;
            DS_min6.Name = "M6";

            // Six orders score -7, reversing the 7 group.
            FormulaData DS_min7Down1 = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            DS_min7Down1.Name = "ConM7A";
            FormulaData DS_min7Down2 = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            DS_min7Down2.Name = "ConM7B";
            FormulaData DS_min7Down3 = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            DS_min7Down3.Name = "ConM7C";
            FormulaData DS_min7Down4 = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            DS_min7Down4.Name = "ConM7D";
            FormulaData DS_min7Down5 = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            DS_min7Down5.Name = "ConM7E";
            FormulaData DS_min7Down6 = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            DS_min7Down6.Name = "ConM7F";
            FormulaData DS_min7 = DS_min7Down1 + DS_min7Down2 + DS_min7Down3 + DS_min7Down4 + DS_min7Down5 + DS_min7Down6;
            DS_min7.Name = "M7";

            // Three orders score -8, reversing the 8 group.
            FormulaData DS_min8Down1 = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            DS_min8Down1.Name = "ConM8A";
            FormulaData DS_min8Down2 = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            DS_min8Down2.Name = "ConM8B";
            FormulaData DS_min8Down3 = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            DS_min8Down3.Name = "ConM8C";
            FormulaData DS_min8 = DS_min8Down1 + DS_min8Down2 + DS_min8Down3;
            DS_min8.Name = "M8";

            // Four orders score -9, reversing the 9 group; for example ConM9A is Con9A (SMA1 >
            // SMA2 > SMA3 > SMA5 > SMA4) reversed.
            FormulaData DS_min9Down1 = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            DS_min9Down1.Name = "ConM9A";
            FormulaData DS_min9Down2 = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            DS_min9Down2.Name = "ConM9B";
            FormulaData DS_min9Down3 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            DS_min9Down3.Name = "ConM9C";
            FormulaData DS_min9Down4 = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            DS_min9Down4.Name = "ConM9D";
            FormulaData DS_min9 = DS_min9Down1 + DS_min9Down2 + DS_min9Down3 + DS_min9Down4;
            DS_min9.Name = "M9";

            // The exact reverse of P10: SMA5 highest down to SMA1 lowest, the layout of a steady
            // fall under the default lengths.
            FormulaData DS_min10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            DS_min10.Name = "M10";

            // Because at most one chain holds on a bar, Total is that chain's score, from -10 to
            // 10, or 0. An order listed in no group, such as SMA1 > SMA5 > SMA4 > SMA3 > SMA2,
            // also gives 0, as do ties. Only the sign of Total is used further down, so a 1 and a
            // 10 produce the same levels and fills.
            FormulaData DS_Five_Dev_Stop = DS_10 + DS_9 + DS_8 + DS_7 + DS_6 + DS_5 + DS_4 + DS_3 + DS_2 + DS_1 + DS_min10 + DS_min9 + DS_min8 + DS_min7 + DS_min6 + DS_min5 + DS_min4 + DS_min3 + DS_min2 + DS_min1;
            DS_Five_Dev_Stop.Name = "Total";
            DS_Five_Dev_Stop.SetAttrs("Width2,  ColorBlack");

            // The range spanned by the current and previous bar, HHV(H, 2) - LLV(L, 2), so a gap
            // between bars widens it. For example, bars with H 10 / L 8 then H 11 / L 9 give 11 -
            // 8 = 3; AVTR is the 20-bar mean of these ranges.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            // The 20-bar standard deviation of the same two-bar range, used as the step between
            // neighbouring levels.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // A positive Total takes the 20-bar highest of H - AVTR - k*SD. A zero or negative
            // Total takes the 20-bar lowest of L + AVTR + k*SD, so a zero Total is computed as the
            // lower-side case. Val9 uses the widest offset of 4 SD. Example with AVTR 2 and SD 0.5
            // held steady: a flat H of 100 gives 96, and a flat L of 95 gives 99.
            FormulaData DS_Val9 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
            DS_Val9.Name = "Val9";
            DS_Val9.SetAttrs("crossdot");
            FormulaData DS_Val8 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
            DS_Val8.Name = "Val8";
            DS_Val8.SetAttrs("crossdot");
            FormulaData DS_Val7 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
            DS_Val7.Name = "Val7";
            DS_Val7.SetAttrs("crossdot");
            FormulaData DS_Val6 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + 1 * SD, 20));
            DS_Val6.Name = "Val6";
            DS_Val6.SetAttrs("crossdot");
            // Val5 carries no SD term, so it is the middle level: H - AVTR on the positive side
            // and L + AVTR otherwise. With AVTR 2, H 100 gives 98 and L 95 gives 97.
            FormulaData DS_Val5 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            DS_Val5.Name = "Val5";
            DS_Val5.SetAttrs("crossdot");
            // From here on, the sign of the SD term flips, so Val4 to Val1 sit on the price side
            // of Val5. On a positive Total, each bar's value for a smaller index is at least that
            // of the next index, so Val1 >= Val2 >= ... >= Val9. On the other side the order runs
            // Val1 <= ... <= Val9.
            FormulaData DS_Val4 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR + 1 * SD, 20), LLV(L + AVTR - 1 * SD, 20));
            DS_Val4.Name = "Val4";
            DS_Val4.SetAttrs("crossdot");
            FormulaData DS_Val3 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR + 2 * SD, 20), LLV(L + AVTR - 2 * SD, 20));
            DS_Val3.Name = "Val3";
            DS_Val3.SetAttrs("crossdot");
            FormulaData DS_Val2 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR + 3 * SD, 20), LLV(L + AVTR - 3 * SD, 20));
            DS_Val2.Name = "Val2";
            DS_Val2.SetAttrs("crossdot");
            // Val1 uses the opposite extreme of 4 SD. With H 100, AVTR 2 and SD 0.5 it gives 100,
            // so it can reach or pass H whenever 4*SD exceeds AVTR.
            FormulaData DS_Val1 = IF(DS_Five_Dev_Stop > 0, HHV(H - AVTR + 4 * SD, 20), LLV(L + AVTR - 4 * SD, 20));
            DS_Val1.Name = "Val1";
            DS_Val1.SetAttrs("crossdot");

            // Each fill spans one pair of neighbouring levels, Val1/Val2 through Val8/Val9, and is
            // gated on a positive Total. Because the levels are ordered, the eight bands stack
            // without overlapping. Bands 1 to 4 lie between Val5 and the price-side extreme, and
            // bands 5 to 8 lie between Val5 and the far extreme.
            FormulaData DS_BULL_1_VAL = FILLRGN(DS_Five_Dev_Stop > 0, DS_Val1, DS_Val2);
            DS_BULL_1_VAL.SetAttrs("ExtendLR,Brush#3500FFFF");
            FormulaData DS_BULL_2_VAL = FILLRGN(DS_Five_Dev_Stop > 0, DS_Val2, DS_Val3);
            DS_BULL_2_VAL.SetAttrs("ExtendLR,Brush#35FF1493");
            FormulaData DS_BULL_3_VAL = FILLRGN(DS_Five_Dev_Stop > 0, DS_Val3, DS_Val4);
            DS_BULL_3_VAL.SetAttrs("ExtendLR,Brush#3500FF00");
            FormulaData DS_BULL_4_VAL = FILLRGN(DS_Five_Dev_Stop > 0, DS_Val4, DS_Val5);
            DS_BULL_4_VAL.SetAttrs("ExtendLR,Brush#35FFD700");
            // The brush strings for bands 5 to 8 start with 70 where those for bands 1 to 4 start
            // with 35; band 5 repeats band 4's remaining digits, and bands 6 to 8 repeat bands 3
            // to 1. The remaining digits are shared in mirror order around Val5.
            FormulaData DS_BULL_5_VAL = FILLRGN(DS_Five_Dev_Stop > 0, DS_Val5, DS_Val6);
            DS_BULL_5_VAL.SetAttrs("ExtendLR,Brush#70FFD700");
            FormulaData DS_BULL_6_VAL = FILLRGN(DS_Five_Dev_Stop > 0, DS_Val6, DS_Val7);
            DS_BULL_6_VAL.SetAttrs("ExtendLR,Brush#7000FF00");
            FormulaData DS_BULL_7_VAL = FILLRGN(DS_Five_Dev_Stop > 0, DS_Val7, DS_Val8);
            DS_BULL_7_VAL.SetAttrs("ExtendLR,Brush#70FF1493");
            FormulaData DS_BULL_8_VAL = FILLRGN(DS_Five_Dev_Stop > 0, DS_Val8, DS_Val9);
            DS_BULL_8_VAL.SetAttrs("ExtendLR,Brush#7000FFFF");

            // The same eight bands with the same brush per band index, gated on a negative Total
            // instead. The side is shown by where the bands sit, not by their colour. A zero Total
            // meets neither gate.
            FormulaData DS_2_BEARS_1_VAL = FILLRGN(DS_Five_Dev_Stop < 0, DS_Val1, DS_Val2);
            DS_2_BEARS_1_VAL.SetAttrs("ExtendLR,Brush#3500FFFF");
            FormulaData DS_2_BEARS_2_VAL = FILLRGN(DS_Five_Dev_Stop < 0, DS_Val2, DS_Val3);
            DS_2_BEARS_2_VAL.SetAttrs("ExtendLR,Brush#35FF1493");
            FormulaData DS_2_BEARS_3_VAL = FILLRGN(DS_Five_Dev_Stop < 0, DS_Val3, DS_Val4);
            DS_2_BEARS_3_VAL.SetAttrs("ExtendLR,Brush#3500FF00");
            FormulaData DS_2_BEARS_4_VAL = FILLRGN(DS_Five_Dev_Stop < 0, DS_Val4, DS_Val5);
            DS_2_BEARS_4_VAL.SetAttrs("ExtendLR,Brush#35FFD700");
            FormulaData DS_2_BEARS_5_VAL = FILLRGN(DS_Five_Dev_Stop < 0, DS_Val5, DS_Val6);
            DS_2_BEARS_5_VAL.SetAttrs("ExtendLR,Brush#70FFD700");
            FormulaData DS_2_BEARS_6_VAL = FILLRGN(DS_Five_Dev_Stop < 0, DS_Val6, DS_Val7);
            DS_2_BEARS_6_VAL.SetAttrs("ExtendLR,Brush#7000FF00");
            FormulaData DS_2_BEARS_7_VAL = FILLRGN(DS_Five_Dev_Stop < 0, DS_Val7, DS_Val8);
            DS_2_BEARS_7_VAL.SetAttrs("ExtendLR,Brush#70FF1493");
            FormulaData DS_2_BEARS_8_VAL = FILLRGN(DS_Five_Dev_Stop < 0, DS_Val8, DS_Val9);
            DS_2_BEARS_8_VAL.SetAttrs("ExtendLR,Brush#7000FFFF");
            // Only the sixteen fill series are returned, bull bands first and then bear bands,
            // each in band order 1 to 8. A series built above but not placed in this array does
            // not appear in the package.
            return new FormulaPackage(new[]{DS_BULL_1_VAL, DS_BULL_2_VAL, DS_BULL_3_VAL, DS_BULL_4_VAL, DS_BULL_5_VAL, DS_BULL_6_VAL, DS_BULL_7_VAL, DS_BULL_8_VAL, DS_2_BEARS_1_VAL, DS_2_BEARS_2_VAL, DS_2_BEARS_3_VAL, DS_2_BEARS_4_VAL, DS_2_BEARS_5_VAL, DS_2_BEARS_6_VAL, DS_2_BEARS_7_VAL, DS_2_BEARS_8_VAL}, "");
        }

        /// <summary>
        /// The display name reported by the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Dev Stop";
            }
        }

        /// <summary>
        /// No description text is provided; the getter returns an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
