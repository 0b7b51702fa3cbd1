/*
 * Computes a z-score of the close against MA(C, LN1), scaled by STD(C, LN1). It flags bars where
 * that score is below -1 while MA(C, LN1) is above MA(C, LN2). Only Event goes into the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Mean_Reversion_Buy_Long : FormulaBase
    {
        public double LN1 = 0.0;
        public double LN2 = 0.0;


        public HK_Mean_Reversion_Buy_Long()
        {
            // LN1 sets both the short average and the deviation window, while LN2 sets only the
            // long average.
            AddParam("LN1", "10", "0", "100", "");
            AddParam("LN2", "100", "0", "300", "");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData SMA = MA(C,LN1);
            SMA.Name = "sma";
            FormulaData LMA = MA(C,LN2);
            LMA.Name = "lma";
            FormulaData STD1 = STD(C,LN1);
            STD1.Name = "dev";
            // Worked case: C 97, SMA 100 and STD1 2 give Z = -1.5, which passes the Z < -1 test.
            FormulaData Z = (C - SMA) / STD1;
            Z.Name = "z";
            Z.SetAttrs("Width2,ColorBlack");
            FormulaData Event = Z < -1 & SMA>LMA;
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event });



        }

        public override string LongName
        {
            get
            {
                return "Event";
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
