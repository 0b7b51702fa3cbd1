/*
 * Draws the midpoint oscillator, its N-bar average and a flat zero reference as three series. It
 * builds no bands or state flags and returns all three series for plotting.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Red_Value : FormulaBase
    {
        public double N;
        public HK_ACC_Red_Value()
            : base()
        {
            // 參數設定
			AddParam("N","5","2","100","",FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            var Data0 = MA((H + L) / 2, 5) - MA((H + L) / 2, 34) - MA(MA((H + L) / 2, 5) - MA((H + L) / 2, 34), 5);
			Data0.Name = "OST";
			Data0.SetAttrs("Width2,ColorGreen");
			var Data1 = MA(Data0,N);
			Data1.Name = "OSTAvg";
			Data1.SetAttrs("width2,ColorBlue");

			// The constant 0 is converted to a series so it can be packaged beside OST and OSTAvg
			// as a reference line.
			var Data = (FormulaData)0;
			Data.Name = "ZeroLine";
			Data.SetAttrs("ColorBlack");
			return new FormulaPackage(new FormulaData[]{Data0,Data1,Data},String.Empty);
			
        }

        public override string LongName { get { return "Osc"; } }

        public override string Description { get { return "" ; } }
    }
}
