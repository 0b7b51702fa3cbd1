/*
 * Computes four smoothed lines from one symbol's bars. Each bar's open, high, low and close are
 * averaged, and that average is passed through four chains of six exponential moving averages,
 * with periods 3, 5, 8 and 13. Each line is a fixed weighted sum of the third to sixth EMAs of its
 * own chain. The four lines are returned in the order T13, T8, T5, T3, each with its own width and
 * colour. The constructor must register the SYM parameter, because Run fetches all four price
 * series for that symbol.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_SPX_Tilson_4_MA : FormulaBase
    {
        /// <summary>
        /// Symbol whose bars are read; Run passes it to FML for every price series.
        /// </summary>
        public string SYM="";
        public HK_SPX_Tilson_4_MA()
        {
            // Registers SYM as a symbol-type parameter with "$SPX" as its default value.
            AddParam("SYM", "$SPX", "0", "0", "", FormulaParamType.PARAM_SYM);
        }
        //..............................main function...............
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, before any series is fetched, so the FML and EMA calls below use the
            // provider given to this run.
            DataProvider = DP;

            FormulaData symClose = FML(SYM, "C");
            symClose.Name = "SC";
            FormulaData symHigh = FML(SYM, "H");
            symHigh.Name = "SH";
            FormulaData symLow = FML(SYM, "L");
            symLow.Name = "SL";
            FormulaData symOpen = FML(SYM, "O");
            symOpen.Name = "SO";

            // Per-bar mean of the four prices; for example O=10, H=12, L=8, C=11 gives 41/4 =
            // 10.25.
            FormulaData avgPrice = (symOpen + symHigh + symLow + symClose) / (FormulaData)4; avgPrice.Name = "A1";

            // Six EMAs in a chain, each smoothing the one before it, so ema3_6 is the average
            // smoothed six times with period 3; the 5, 8 and 13 chains below repeat this pattern.
            FormulaData ema3_1 = EMA(avgPrice, 3); ema3_1.Name = "e1";
            FormulaData ema3_2 = EMA(ema3_1, 3); ema3_2.Name = "e2";
            FormulaData ema3_3 = EMA(ema3_2, 3); ema3_3.Name = "e3";
            FormulaData ema3_4 = EMA(ema3_3, 3); ema3_4.Name = "e4";
            FormulaData ema3_5 = EMA(ema3_4, 3); ema3_5.Name = "e5";
            FormulaData ema3_6 = EMA(ema3_5, 3); ema3_6.Name = "e6";

            FormulaData ema5_1 = EMA(avgPrice, 5); ema5_1.Name = "e1a";
            FormulaData ema5_2 = EMA(ema5_1, 5); ema5_2.Name = "e2a";
            FormulaData ema5_3 = EMA(ema5_2, 5); ema5_3.Name = "e3a";
            FormulaData ema5_4 = EMA(ema5_3, 5); ema5_4.Name = "e4a";
            FormulaData ema5_5 = EMA(ema5_4, 5); ema5_5.Name = "e5a";
            FormulaData ema5_6 = EMA(ema5_5, 5); ema5_6.Name = "e6a";

            FormulaData ema8_1 = EMA(avgPrice, 8); ema8_1.Name = "e1b";
            FormulaData ema8_2 = EMA(ema8_1, 8); ema8_2.Name = "e2b";
            FormulaData ema8_3 = EMA(ema8_2, 8); ema8_3.Name = "e3b";
            FormulaData ema8_4 = EMA(ema8_3, 8); ema8_4.Name = "e4b";
            FormulaData ema8_5 = EMA(ema8_4, 8); ema8_5.Name = "e5b";
            FormulaData ema8_6 = EMA(ema8_5, 8); ema8_6.Name = "e6b";

            FormulaData ema13_1 = EMA(avgPrice, 13); ema13_1.Name = "e1c";
            FormulaData ema13_2 = EMA(ema13_1, 13); ema13_2.Name = "e2c";
            FormulaData ema13_3 = EMA(ema13_2, 13); ema13_3.Name = "e3c";
            FormulaData ema13_4 = EMA(ema13_3, 13); ema13_4.Name = "e4c";
            FormulaData ema13_5 = EMA(ema13_4, 13); ema13_5.Name = "e5c";
            FormulaData ema13_6 = EMA(ema13_5, 13); ema13_6.Name = "e6c";


            // The four weights add up to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1), so a flat average price gives a line at that same level.
            FormulaData coef1 = (FormulaData)(-0.236029032); coef1.Name = "c1";
            FormulaData coef2 = (FormulaData)(1.8538590959999999); coef2.Name = "c2";
            FormulaData coef3 = (FormulaData)(-4.853631096); coef3.Name = "c3";
            FormulaData coef4 = (FormulaData)(4.2358010320); coef4.Name = "c4";


            // Each line uses only the third to sixth EMAs of its own chain; the attrs set a line
            // width of 2 and a colour for each line.
            FormulaData t13 = coef1 * ema13_6 + coef2 * ema13_5 + coef3 * ema13_4 + coef4 * ema13_3;  t13.Name = "T13"; t13.SetAttrs("Width2,ColorBlue");
            FormulaData t8 = coef1 * ema8_6 + coef2 * ema8_5 + coef3 * ema8_4 + coef4 * ema8_3; t8.Name = "T8"; t8.SetAttrs("Width2,ColorCyan");
            FormulaData t5 = coef1 * ema5_6 + coef2 * ema5_5 + coef3 * ema5_4 + coef4 * ema5_3; t5.Name = "T5"; t5.SetAttrs("Width2,ColorRed");
            FormulaData t3 = coef1 * ema3_6 + coef2 * ema3_5 + coef3 * ema3_4 + coef4 * ema3_3; t3.Name = "T3"; t3.SetAttrs("Width2,ColorGreen");

            // Lines are returned slowest first: T13, T8, T5, T3.
            return new FormulaPackage(new FormulaData[] { 
                t13,
                t8,
                t5,
                t3,
            }, "");
        }

        /// <summary>
        /// Display name listing the four periods.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "T3 T5 T8 T13";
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
