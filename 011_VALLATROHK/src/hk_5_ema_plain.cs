/*
 * Computes five exponential moving averages of each bar's four-price average and returns them
 * together as one plot package. The constructor registers the parameters N1 to N5. Run then stores
 * the data provider and builds the averaged price series. It smooths that series with each period
 * in turn and packs the results in N1-to-N5 order.
 */
namespace VALLATRO.HK
{
    using System.ComponentModel;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;

    /// <summary>
    /// 说明: 指数移动平均
    ///       EMA((O+H+L+C)/4,N1,N2,N3,N4,N5);
    /// </summary>
    [UserCategory("HK")]
    public class HK_5_EMA_Plain : FormulaBase
    {
        /// <summary>
        /// Periods for the five averages; each is passed as the second argument to EMA in Run.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;


        /// <summary>
        /// 构造函数.
        /// </summary>
        public HK_5_EMA_Plain()
        {
            this.AddParam("N1", "3", "0", "100", "");
            this.AddParam("N2", "5", "0", "200", "");
            this.AddParam("N3", "8", "0", "300", "");
            this.AddParam("N4", "13", "0", "400", "");
            this.AddParam("N5", "21", "0", "500", "");
        }

        /// <summary>
        /// 函数调用入口.
        /// </summary>
        /// <param name="DP"></param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before the O, H, L and C series below are read from this formula.
            this.DataProvider = DP;

            // Mean of open, high, low and close for each bar, e.g. O=10, H=14, L=8, C=12 give 44/4
            // = 11.
            FormulaData price = (this.O + this.H + this.L + this.C) / 4;
            price.Name = "Price";

            // Every average smooths this same four-price series and differs only in its period,
            // label and line colour.
            FormulaData ema1 = EMA(price, N1);
            ema1.Name = "SMA1";
            ema1.SetAttrs("width2,ColorGreen");

            FormulaData ema2 = EMA(price, N2);
            ema2.Name = "SMA2";
            ema2.SetAttrs("Width2,ColorRed");

            FormulaData ema3 = EMA(price, N3);
            ema3.Name = "SMA3";
            ema3.SetAttrs("Width2,ColorBlue");

            FormulaData ema4 = EMA(price, N4);
            ema4.Name = "SMA4";
            ema4.SetAttrs("Width2,ColorBlack");

            FormulaData ema5 = EMA(price, N5);
            ema5.Name = "SMA5";
            ema5.SetAttrs("Width2,ColorGold");


            // 3. 公式定义,返回一个 FormulaPackage

            FormulaData[] result = new FormulaData[5] { ema1, ema2, ema3, ema4, ema5 };


            // Only the five averages go into the package; the averaged price series itself is not
            // plotted.
            return new FormulaPackage(result);

        }

        public override string LongName
        {
            get
            {
                return "Plot";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    };
};
