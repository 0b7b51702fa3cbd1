/*
 * Builds a cycle oscillator from nine look-back windows, 3 to 144 bars, and returns chart series
 * derived from it. For each window, the close's position in that window's high-low range is
 * smoothed. That result is then rescaled within its own range over the same window. The nine
 * results are blended into OST, with heavier weights on longer windows. Run then builds a signal
 * line, four trend-state lines, a 34-bar band and fill regions from OST, and returns them in one
 * FormulaPackage with nothing kept between calls.
 */
using System.Runtime;
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_34_55_89_144 : FormulaBase
    {
        /// <summary>
        /// Long name of indicator, used in library describe in menu
        /// </summary>
        public override string LongName
        {
            get { return "Cycles"; }
        }

        /// <summary>
        /// Detailed exsplaign what script is doing
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Script body (called each time when recalculation is need)
        /// </summary>
        /// <param name="DP">DataProvider class with all for indicator exchange information</param>
        /// <returns>FormulaPackage</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first so that every series built below in this call reads this provider's
            // bars.
            DataProvider = DP;

            // Position of the close in the last 3 bars' range, from 0 at the lowest low to 1 at
            // the highest high, smoothed by a 3-bar EMA; e.g. close 105, low 100 and high 110 give
            // 0.5. When the range is flat the divisor falls back to 1 instead of zero. P1 to P8
            // repeat this for 5, 8, 13, 21, 34, 55, 89 and 144 bars.
            FormulaData price0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            price0.Name = "P0";
            FormulaData price1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            price1.Name = "P1";
            FormulaData price2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            price2.Name = "P2";
            FormulaData price3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            price3.Name = "P3";
            FormulaData price4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            price4.Name = "P4";
            FormulaData price5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            price5.Name = "P5";
            FormulaData price6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            price6.Name = "P6";
            FormulaData price7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
            price7.Name = "P7";
            FormulaData price8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
            price8.Name = "P8";


            // Rescales each P series inside its own range over the same window, so 1 means the P
            // series is at its window high, then smooths it again over 3 bars.
            FormulaData av0 = EMA((price0 - LLV(price0, 3)) / (HHV(price0, 3) - LLV(price0, 3)), 3);
            av0.Name = "A0";
            FormulaData av1 = EMA((price1 - LLV(price1, 5)) / (HHV(price1, 5) - LLV(price1, 5)), 3);
            av1.Name = "A1";
            FormulaData av2 = EMA((price2 - LLV(price2, 8)) / (HHV(price2, 8) - LLV(price2, 8)), 3);
            av2.Name = "A2";
            FormulaData av3 = EMA((price3 - LLV(price3, 13)) / (HHV(price3, 13) - LLV(price3, 13)), 3);
            av3.Name = "A3";
            FormulaData av4 = EMA((price4 - LLV(price4, 21)) / (HHV(price4, 21) - LLV(price4, 21)), 3);
            av4.Name = "A4";
            FormulaData av5 = EMA((price5 - LLV(price5, 34)) / (HHV(price5, 34) - LLV(price5, 34)), 3);
            av5.Name = "A5";
            FormulaData av6 = EMA((price6 - LLV(price6, 55)) / (HHV(price6, 55) - LLV(price6, 55)), 3);
            av6.Name = "A6";
            FormulaData av7 = EMA((price7 - LLV(price7, 89)) / (HHV(price7, 89) - LLV(price7, 89)), 3);
            av7.Name = "A7";
            FormulaData av8 = EMA((price8 - LLV(price8, 144)) / (HHV(price8, 144) - LLV(price8, 144)), 3);
            av8.Name = "A8";

            // Weights 1 to 9 sum to 45, so the division gives a weighted mean in which A8 counts
            // nine times as much as A0. Two 2-bar averages smooth it, and the factor 100 puts it
            // on a 0 to 100 scale while the A series stay within 0..1.
            FormulaData OST = MA(MA((av0 + av1 * 2 + av2 * 3 + av3 * 4 + av4 * 5 + av5 * 6 + av6 * 7 + av7 * 8 + av8 * 9) / 45, 2), 2) * 100;
            OST.Name = "OST";

            FormulaData Sign = MA(OST, 2);
            Sign.Name = "Signal";
            Sign.SetAttrs("width2,ColorBlue");

            FormulaData MaxX = MAX(OST, Sign);
            MaxX.Name = "MaxX";
            FormulaData MinX = MIN(OST, Sign);
            MinX.Name = "MinX";

            FormulaData Con1 = (OST >= 50);
            Con1.Name = "Con1";

            FormulaData Con2 = (OST < 50);
            Con2.Name = "Con2";

            // Con3 and Con4 compare with the previous bar; when OST is unchanged neither holds, so
            // none of the four state series below has a value on that bar.
            FormulaData Con3 = (OST > REF(OST, 1));
            Con3.Name = "Con3";

            FormulaData Con4 = (OST < REF(OST, 1));
            Con4.Name = "Con4";


            // At most one of these four series has a value per bar, since Con1/Con2 and Con3/Con4
            // exclude each other. The bull pair sits on MinX, the lower of OST and Signal, and the
            // bear pair on MaxX; all other bars are NaN and leave gaps.
            FormulaData BR = IF(Con1 & Con3, MinX, NaN);
            BR.Name = "BullRise";
            BR.SetAttrs("Partline,ColorLime");

            FormulaData BF = IF(Con1 & Con4, MinX, NaN);
            BF.Name = "BullFall";
            BF.SetAttrs("Partline,ColorGreen");

            FormulaData Cf = IF(Con2 & Con4, MaxX, NaN);
            Cf.Name = "BearFall";
            Cf.SetAttrs("Partline,ColorDarkRed");

            FormulaData cR = IF(Con2 & Con3, MaxX, NaN);
            cR.Name = "BearRise";
            cR.SetAttrs("Partline,ColorRed");

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");


            FormulaData al1 = FILLRGN(1, BR, 50);
            al1.SetAttrs("ExtendLR,Brush#6000FF00");

            FormulaData al3 = FILLRGN(1, BF, 50);
            al3.SetAttrs("ExtendLR,Brush#60006400");

            FormulaData al2 = FILLRGN(1, Cf, 50);
            al2.SetAttrs("ExtendLR,Brush#608B0000");

            FormulaData al4 = FILLRGN(1, cR, 50);
            al4.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData BCR = FILLRGN(OST > Sign, OST, Sign);
            BCR.SetAttrs("Brush#FF0000FF");

            FormulaData RCB = FILLRGN(OST < Sign, OST, Sign);
            RCB.SetAttrs("Brush#FFFF0000");

            // Only these series are returned; P, A, OST, MaxX, MinX and the Con series feed them
            // but are not themselves in the package.
            return new FormulaPackage(new FormulaData[] {
                Sign,
                BR,
                BF,
                Cf,
                cR,
                UZ,
                LZ,
                al1,
                al3,
                al2,
                al4,
                BCR,
                RCB
            },
            "");

        }

    }
}
