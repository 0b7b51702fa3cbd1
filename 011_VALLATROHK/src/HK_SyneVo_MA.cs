/*
 * Draws three pairs of moving-average lines on price bars, with shaded areas between and across
 * the pairs. Each pair averages a price source chosen by a type parameter, once as is and once
 * shifted by a bar offset, and both lines are scaled by a percentage factor. Run builds the source
 * series, the six averages, the fills within each pair and the fills between neighbouring pairs,
 * then returns them all in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_SyneVo_MA : FormulaBase
    {
        #region 变量定义
        /// <summary>
        /// TYPE1 to TYPE3 pick each pair's price source; any value other than 1 to 7 falls through
        /// to the average of open, high, low and close.
        /// </summary>
        public double TYPE1;
        public double TYPE2;
        public double TYPE3;
        /// <summary>
        /// RB1 to RB3 are the bar offsets given to REF for each pair's second line; at zero, both
        /// lines of a pair coincide.
        /// </summary>
        public double RB1;
        public double RB2;
        public double RB3;
        /// <summary>
        /// PCT1 to PCT3 multiply the finished averages, so 1 leaves a line unchanged and 1.1 raises
        /// it by a tenth.
        /// </summary>
        public double PCT1;
        public double PCT2;
        public double PCT3;
        #endregion

        public HK_SyneVo_MA()
        {
            AddParam("Type1", "5", "1", "8", "");
            AddParam("Type2", "5", "1", "8", "");
            AddParam("Type3", "5", "1", "8", "");
            AddParam("RB1", "0", "-10", "10", "");
            AddParam("RB2", "0", "-10", "10", "");
            AddParam("RB3", "0", "-10", "10", "");
            AddParam("pct1", "1", ".8", "1.2", "");
            AddParam("pct2", "1", ".8", "1.2", "");
            AddParam("pct3", "1", ".8", "1.2", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, because the OPEN, HIGH, LOW and CLOSE series used below are read
            // after it.
            DataProvider = DP;

            // Example: with TYPE1 = 5 and a bar that opens at 10 and closes at 12, Data1 is (10 +
            // 12) / 2 = 11.
            FormulaData Data1 = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Data1.Name = "Data1";
            FormulaData Data2 = IF(TYPE2 == 1, OPEN, IF(TYPE2 == 2, HIGH, IF(TYPE2 == 3, LOW, IF(TYPE2 == 4, CLOSE, IF(TYPE2 == 5, (OPEN + CLOSE) / 2, IF(TYPE2 == 6, (HIGH + LOW) / 2, IF(TYPE2 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Data2.Name = "Data2";
            FormulaData Data3 = IF(TYPE3 == 1, OPEN, IF(TYPE3 == 2, HIGH, IF(TYPE3 == 3, LOW, IF(TYPE3 == 4, CLOSE, IF(TYPE3 == 5, (OPEN + CLOSE) / 2, IF(TYPE3 == 6, (HIGH + LOW) / 2, IF(TYPE3 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Data3.Name = "Data3";

            // The pairs use a 3-bar EMA, an 8-bar EMA and a 20-bar simple MA; each R line applies
            // the same average to the shifted source.
            FormulaData MA1 = EMA(Data1, 3) * PCT1; MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            FormulaData MA1R = EMA(REF(Data1, RB1), 3) * PCT1; MA1R.Name = "MA1R"; MA1R.SetAttrs("Width2,ColorOrange");
            FormulaData MA2 = EMA(Data2, 8) * PCT2; MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorBlue");
            FormulaData MA2R = EMA(REF(Data2, RB2), 8) * PCT2; MA2R.Name = "MA2R"; MA2R.SetAttrs("Width2,ColorOrange");
            FormulaData MA3 = MA(Data3, 20) * PCT3; MA3.Name = "MA3"; MA3.SetAttrs("Width2,ColorBlue");
            FormulaData MA3R = MA(REF(Data3, RB3), 20) * PCT3; MA3R.Name = "MA3R"; MA3R.SetAttrs("Width2,ColorOrange");

            // Each pair gets two fills with opposite conditions, so only the side that is on top
            // is shaded, and bars where the lines are equal get no fill.
            FormulaData Down11 = FILLRGN(MA1 > MA1R, MA1, MA1R); Down11.SetAttrs("Brush#650000FF");
            FormulaData Down12 = FILLRGN(MA1R > MA1, MA1R, MA1); Down12.SetAttrs("Brush#FFFF8C00");
            FormulaData Down21 = FILLRGN(MA2 > MA2R, MA2, MA2R); Down21.SetAttrs("Brush#650000FF");
            FormulaData Down22 = FILLRGN(MA2R > MA2, MA2R, MA2); Down22.SetAttrs("Brush#FFFF8C00");
            FormulaData Down31 = FILLRGN(MA3 > MA3R, MA3, MA3R); Down31.SetAttrs("Brush#650000FF");
            FormulaData Down32 = FILLRGN(MA3R > MA3, MA3R, MA3); Down32.SetAttrs("Brush#FFFF8C00");

            // MX and MN are the upper and lower edges of each pair's band, whichever line is
            // higher.
            FormulaData MX1 = MAX(MA1, MA1R); MX1.Name = "MX1";
            FormulaData MN1 = MIN(MA1, MA1R); MN1.Name = "MN1";
            FormulaData MX2 = MAX(MA2, MA2R); MX2.Name = "MX2";
            FormulaData MN2 = MIN(MA2, MA2R); MN2.Name = "MN2";
            FormulaData MX3 = MAX(MA3, MA3R); MX3.Name = "MX3";
            FormulaData MN3 = MIN(MA3, MA3R); MN3.Name = "MN3";

            // These shade the gap only when one band lies wholly above or wholly below the next
            // one, such as MN1 over MX2 or MX1 under MN2.
            FormulaData MX13 = FILLRGN(MN1 > MX2, MN1, MX2); MX13.SetAttrs("Brush#3000FFFF");
            FormulaData MNX3 = FILLRGN(MN2 > MX3, MN2, MX3); MNX3.SetAttrs("Brush#5000FFFF");
            FormulaData MXN1 = FILLRGN(MX1 < MN2, MX1, MN2); MXN1.SetAttrs("Brush#30FF0000");
            FormulaData MXN3 = FILLRGN(MX2 < MN3, MX2, MN3); MXN3.SetAttrs("Brush#50FF0000");

            return new FormulaPackage(new FormulaData[]
                                        {MA1, MA1R,
                                         MA2, MA2R,
                                         MA3, MA3R,
                                         Down11, Down12, //MA1 & MA1R
                                         Down21, Down22, //MA2 & MA2R
                                         Down31, Down32, //MA3 & MA3R
                                         MX13, MNX3, MXN1, MXN3
                                        }
                                        ,"");
        }

        public override string LongName
        {
            get
            {
                return "MA's";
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
