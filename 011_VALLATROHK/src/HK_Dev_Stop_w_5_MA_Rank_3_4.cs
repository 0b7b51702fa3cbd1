/*
 * Scores how five moving averages of each bar's average price are ordered, then draws a stop band
 * on the side that the score points to. The constructor registers the five average lengths. Run
 * builds every series from the data provider in one pass: first the averages, then one score per
 * listed strict ordering of them, summed into Total. The sign of Total then chooses, bar by bar,
 * whether six stop levels trail below recent highs or above recent lows. Each level is offset by a
 * 20-bar average range plus a multiple of that range's standard deviation, and only the two fills
 * between the third and fourth levels are returned.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_Dev_Stop_w_5_MA_Rank 3-4
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Dev_Stop_w_5_MA_Rank_3_4 : FormulaBase
    {
        /// <summary>
        /// Lengths of the five moving averages built in Run; each name matches a parameter
        /// registered in the constructor, and SMA1 to SMA5 take their lengths from N1 to N5 in that
        /// order.
        /// </summary>
        public double N1, N2, N3, N4, N5;

        /// <summary>
        /// Registers five Double parameters named after the fields; the first number after each
        /// name gives the rising sequence 3, 5, 8, 13, 21, so by default SMA1 is the shortest
        /// average and SMA5 the longest.
        /// </summary>
        public HK_Dev_Stop_w_5_MA_Rank_3_4()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Double);
            AddParam("N2", "5", "0", "200", "", FormulaParamType.Double);
            AddParam("N3", "8", "0", "300", "", FormulaParamType.Double);
            AddParam("N4", "13", "0", "400", "", FormulaParamType.Double);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Name the formula reports; the Description below is left empty.
        /// </summary>
        public override string LongName
        {
            get { return "Dev Stop"; }
        }
        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Sets the series name and hands back the same object, so each formula can be built and
        /// labelled in a single expression instead of a separate assignment after it.
        /// </summary>
        private static FormulaData Named(FormulaData data, string name)
        {
            data.Name = name;
            return data;
        }

        /// <summary>
        /// Each statement yields a whole series over all bars, so later steps such as Total and the
        /// Val levels are computed per bar from the series defined above them. Definitions may be
        /// reordered only as far as those dependencies allow.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider before anything else, ahead of every later read of the bar
            // fields O, H, L and C.
            DataProvider = DP;

            // Common input for all five averages: the mean of open, high, low and close, e.g. O =
            // 10, H = 12, L = 9, C = 11 gives 42 / 4 = 10.5.
            FormulaData Price = Named((O + H + L + C) / 4, "Price");
            // SMA1 to SMA5 average Price over N1 to N5 bars; every rank condition below compares
            // only these five series, so changing a length changes which ordering a bar falls
            // into.
            FormulaData SMA1 = Named(MA(Price, N1), "SMA1");
            FormulaData SMA2 = Named(MA(Price, N2), "SMA2");
            FormulaData SMA3 = Named(MA(Price, N3), "SMA3");
            FormulaData SMA4 = Named(MA(Price, N4), "SMA4");
            FormulaData SMA5 = Named(MA(Price, N5), "SMA5");

            // Each condition joins four strict comparisons with & into one complete ordering of
            // the five averages, and yields its score where that ordering holds and 0 elsewhere.
            // This one, SMA1 highest down to SMA5 lowest, scores 10; e.g. averages 105, 104, 103,
            // 102, 101 make P10 equal 10.
            FormulaData P10 = Named(IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0), "P10");

            // The four orderings scored 9 are exactly the ones reached from the P10 order by
            // swapping one pair of neighbours, here SMA4 and SMA5; the group's terms are added
            // into P9.
            FormulaData Con9A = Named(IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0), "Con9A");
            FormulaData Con9B = Named(IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0), "Con9B");
            FormulaData Con9C = Named(IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0), "Con9C");
            FormulaData Con9D = Named(IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0), "Con9D");
            FormulaData P9 = Named(Con9A + Con9B + Con9C + Con9D, "P9");

            // Within a group every condition carries the same score, so the group sum is that
            // score on bars matching any of its orderings and 0 otherwise.
            FormulaData Con8A = Named(IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0), "Con8A");
            FormulaData Con8B = Named(IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0), "Con8B");
            FormulaData Con8C = Named(IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0), "Con8C");
            FormulaData P8 = Named(Con8A + Con8B + Con8C, "P8");

            FormulaData Con7A = Named(IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0), "Con7A");
            FormulaData Con7B = Named(IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0), "Con7B");
            FormulaData Con7C = Named(IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0), "Con7C");
            FormulaData Con7D = Named(IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0), "Con7D");
            FormulaData Con7E = Named(IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0), "Con7E");
            FormulaData Con7F = Named(IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0), "Con7F");
            FormulaData P7 = Named(Con7A + Con7B + Con7C + Con7D + Con7E + Con7F, "P7");

            FormulaData Con6A = Named(IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0), "Con6A");
            FormulaData Con6B = Named(IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0), "Con6B");
            FormulaData Con6C = Named(IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0), "Con6C");
            FormulaData Con6D = Named(IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0), "Con6D");
            FormulaData Con6E = Named(IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0), "Con6E");
            FormulaData Con6F = Named(IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0), "Con6F");
            FormulaData Con6G = Named(IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0), "Con6G");
            FormulaData P6 = Named(Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G, "P6");

            FormulaData Con5A = Named(IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0), "Con5A");
            FormulaData Con5B = Named(IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0), "Con5B");
            FormulaData Con5C = Named(IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0), "Con5C");
            FormulaData Con5D = Named(IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0), "Con5D");
            FormulaData Con5E = Named(IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0), "Con5E");
            FormulaData Con5F = Named(IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0), "Con5F");
            FormulaData P5 = Named(Con5A + Con5B + Con5C + Con5D + Con5E + Con5F, "P5");

            FormulaData Con4A = Named(IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0), "Con4A");
            FormulaData Con4B = Named(IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0), "Con4B");
            FormulaData Con4C = Named(IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0), "Con4C");
            FormulaData Con4D = Named(IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0), "Con4D");
            FormulaData P4 = Named(Con4A + Con4B + Con4C + Con4D, "P4");

            FormulaData Con3A = Named(IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0), "Con3A");
            FormulaData Con3B = Named(IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0), "Con3B");
            FormulaData Con3C = Named(IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0), "Con3C");
            FormulaData Con3D = Named(IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0), "Con3D");
            FormulaData Con3E = Named(IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0), "Con3E");
            FormulaData Con3F = Named(IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0), "Con3F");
            FormulaData Con3G = Named(IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0), "Con3G");
            FormulaData Con3H = Named(IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0), "Con3H");
            FormulaData Con3I = Named(IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0), "Con3I");
            FormulaData Con3J = Named(IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0), "Con3J");
            FormulaData P3 = Named(Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J, "P3");

            FormulaData Con2A = Named(IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0), "Con2A");
            FormulaData Con2B = Named(IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0), "Con2B");
            FormulaData Con2C = Named(IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0), "Con2C");
            FormulaData Con2D = Named(IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0), "Con2D");
            FormulaData Con2E = Named(IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0), "Con2E");
            FormulaData Con2F = Named(IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0), "Con2F");
            FormulaData P2 = Named(Con2A + Con2B + Con2C + Con2D + Con2E + Con2F, "P2");

            FormulaData Con1A = Named(IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0), "Con1A");
            FormulaData Con1B = Named(IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0), "Con1B");
            FormulaData Con1C = Named(IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0), "Con1C");
            FormulaData Con1D = Named(IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0), "Con1D");
            FormulaData Con1E = Named(IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0), "Con1E");
            FormulaData Con1F = Named(IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0), "Con1F");
            FormulaData Con1G = Named(IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0), "Con1G");
            FormulaData Con1H = Named(IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0), "Con1H");
            FormulaData Con1I = Named(IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0), "Con1I");
            FormulaData Con1J = Named(IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0), "Con1J");
            FormulaData P1 = Named(Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J, "P1");

            // The negative groups run from -1 here down to -10, and each has as many conditions as
            // the positive group of the same size. They pull Total below zero, which later moves
            // the stops to trail above the lows.
            FormulaData ConM1A = Named(IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0), "ConM1A");
            FormulaData ConM1B = Named(IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0), "ConM1B");
            FormulaData ConM1C = Named(IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0), "ConM1C");
            FormulaData ConM1D = Named(IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0), "ConM1D");
            FormulaData ConM1E = Named(IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0), "ConM1E");
            FormulaData ConM1F = Named(IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0), "ConM1F");
            FormulaData ConM1G = Named(IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0), "ConM1G");
            FormulaData ConM1H = Named(IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0), "ConM1H");
            FormulaData ConM1I = Named(IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0), "ConM1I");
            FormulaData ConM1J = Named(IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0), "ConM1J");
            FormulaData M1 = Named(ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J, "M1");

            FormulaData ConM2A = Named(IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0), "ConM2A");
            FormulaData ConM2B = Named(IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0), "ConM2B");
            FormulaData ConM2C = Named(IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0), "ConM2C");
            FormulaData ConM2D = Named(IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0), "ConM2D");
            FormulaData ConM2E = Named(IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0), "ConM2E");
            FormulaData ConM2F = Named(IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0), "ConM2F");
            FormulaData M2 = Named(ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F, "M2");

            FormulaData ConM3A = Named(IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0), "ConM3A");
            FormulaData ConM3B = Named(IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0), "ConM3B");
            FormulaData ConM3C = Named(IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0), "ConM3C");
            FormulaData ConM3D = Named(IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0), "ConM3D");
            FormulaData ConM3E = Named(IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0), "ConM3E");
            FormulaData ConM3F = Named(IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0), "ConM3F");
            FormulaData ConM3G = Named(IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0), "ConM3G");
            FormulaData ConM3H = Named(IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0), "ConM3H");
            FormulaData ConM3I = Named(IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0), "ConM3I");
            FormulaData ConM3J = Named(IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0), "ConM3J");
            FormulaData M3 = Named(ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J, "M3");

            FormulaData ConM4A = Named(IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0), "ConM4A");
            FormulaData ConM4B = Named(IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0), "ConM4B");
            FormulaData ConM4C = Named(IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0), "ConM4C");
            FormulaData ConM4D = Named(IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0), "ConM4D");
            FormulaData M4 = Named(ConM4A + ConM4B + ConM4C + ConM4D, "M4");

            FormulaData ConM5A = Named(IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0), "ConM5A");
            FormulaData ConM5B = Named(IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0), "ConM5B");
            FormulaData ConM5C = Named(IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0), "ConM5C");
            FormulaData ConM5D = Named(IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0), "ConM5D");
            FormulaData ConM5E = Named(IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0), "ConM5E");
            FormulaData ConM5F = Named(IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0), "ConM5F");
            FormulaData M5 = Named(ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F, "M5");

            FormulaData ConM6A = Named(IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0), "ConM6A");
            FormulaData ConM6B = Named(IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0), "ConM6B");
            FormulaData ConM6C = Named(IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0), "ConM6C");
            FormulaData ConM6D = Named(IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0), "ConM6D");
            FormulaData ConM6E = Named(IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0), "ConM6E");
            FormulaData ConM6F = Named(IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0), "ConM6F");
            FormulaData ConM6G = Named(IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0), "ConM6G");
            FormulaData M6 = Named(ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G, "M6");

            FormulaData ConM7A = Named(IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0), "ConM7A");
            FormulaData ConM7B = Named(IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0), "ConM7B");
            FormulaData ConM7C = Named(IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0), "ConM7C");
            FormulaData ConM7D = Named(IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0), "ConM7D");
            FormulaData ConM7E = Named(IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0), "ConM7E");
            FormulaData ConM7F = Named(IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0), "ConM7F");
            FormulaData M7 = Named(ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F, "M7");

            FormulaData ConM8A = Named(IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0), "ConM8A");
            FormulaData ConM8B = Named(IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0), "ConM8B");
            FormulaData ConM8C = Named(IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0), "ConM8C");
            FormulaData M8 = Named(ConM8A + ConM8B + ConM8C, "M8");

            FormulaData ConM9A = Named(IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0), "ConM9A");
            FormulaData ConM9B = Named(IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0), "ConM9B");
            FormulaData ConM9C = Named(IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0), "ConM9C");
            FormulaData ConM9D = Named(IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0), "ConM9D");
            FormulaData M9 = Named(ConM9A + ConM9B + ConM9C + ConM9D, "M9");

            // SMA5 highest down to SMA1 lowest, the exact reverse of the P10 ordering, scores -10.
            FormulaData M10 = Named(IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0), "M10");

            // Adds every group. Because all comparisons are strict, a tie between any two averages
            // fails every condition, and an ordering written in no group also leaves Total at 0.
            // Only the sign of Total is read by the stop levels and fills below.
            FormulaData Total = Named(P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1, "Total");
            Total.SetAttrs("Width2,  ColorBlack");

            // Twenty-bar average of the two-bar range: HHV(H, 2) - LLV(L, 2) spans from the lowest
            // low to the highest high of the current and previous bar, e.g. highs 12 and 13 with
            // lows 10 and 11 give 13 - 10 = 3.
            FormulaData AVTR = Named(MA(HHV(H, 2) - LLV(L, 2), 20), "AVTR");
            // Standard deviation over 20 bars of that same two-bar range; the Val levels step away
            // from AVTR in whole multiples of it.
            FormulaData SD = Named(STD(HHV(H, 2) - LLV(L, 2), 20), "SD");

            // For positive Total each level is the highest of the last 20 values of H - AVTR -
            // k*SD, a stop under recent highs. Otherwise, including Total = 0, it is the lowest of
            // the last 20 values of L + AVTR + k*SD, a stop above recent lows. Val6 uses k = 4,
            // the offset farthest from price.
            FormulaData Val6 = Named(IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)), "Val6");
            Val6.SetAttrs("crossdot");
            FormulaData Val5 = Named(IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)), "Val5");
            Val5.SetAttrs("crossdot");
            FormulaData Val4 = Named(IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)), "Val4");
            Val4.SetAttrs("crossdot");
            // Val3 and Val4 (k = 1 and 2) bound the filled band; e.g. H = 50, AVTR = 2, SD = 0.5
            // give 47.5 and 47 on the long side before the 20-bar maximum is taken.
            FormulaData Val3 = Named(IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)), "Val3");
            Val3.SetAttrs("crossdot");
            // Val2 has no SD term and sits exactly one average range from the high or low.
            FormulaData Val2 = Named(IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)), "Val2");
            Val2.SetAttrs("crossdot");
            // Val1 adds SD back instead of subtracting it, so of the six levels it lies closest to
            // price, inside the plain one-range offset of Val2.
            FormulaData Val1 = Named(IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)), "Val1");
            Val1.SetAttrs("crossdot");

            // Shades the area between Val3 and Val4 only on bars where Total is positive; on bars
            // where Total is exactly 0 neither this fill nor the next is drawn.
            FormulaData FILLRGN1 = FILLRGN(Total > 0, Val3, Val4);
            FILLRGN1.SetAttrs("ExtendLR,Brush#30FFFF00");
            // Same band for negative Total; its brush string differs from the first fill only in
            // the first two hex digits, 50 against 30.
            FormulaData FILLRGN2 = FILLRGN(Total < 0, Val3, Val4);
            FILLRGN2.SetAttrs("ExtendLR,Brush#50FFFF00");

            // Only the two fill series go into the returned package.
            return new FormulaPackage(new FormulaData[] { FILLRGN1, FILLRGN2 }, "");
        }
    }
}
