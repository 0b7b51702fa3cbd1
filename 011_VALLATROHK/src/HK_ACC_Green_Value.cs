/*
 * Plots three lines: the median-price oscillator OST, its N-bar average OSTAvg, and a zero line.
 * Run must set the provider before building the series. The report column is named Osc.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Green_Value : FormulaBase
    {
        //参数列表中加菜单
        public double N;

        public HK_ACC_Green_Value()
        {
            AddParam("N", "5", "2", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // OST is the 5/17-bar median-price average gap minus its own 5-bar average.
            FormulaData OST = MA((H + L)/2, 5) - MA((H + L)/2,17) - MA(MA((H + L)/2, 5) - MA((H + L)/2,17), 5);
                OST.Name = "OST";
                OST.SetAttrs("Width2,ColorGreen");
            FormulaData OSTAvg = MA(OST, N);
                OSTAvg.Name = "OSTAvg";
                OSTAvg.SetAttrs("width2,ColorBlue");
            // A constant 0 series marks the level where OST changes sign.
            FormulaData ZeroLine = 0;
                ZeroLine.Name = "ZeroLine";
                ZeroLine.SetAttrs("ColorBlack");

            return new FormulaPackage(new FormulaData[] { OST, OSTAvg, ZeroLine}, "");
        }

        //报表列名
        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        //公式描述
        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
