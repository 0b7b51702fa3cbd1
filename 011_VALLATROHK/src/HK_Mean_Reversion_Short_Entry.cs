/*
 * Mirrors the long entry for the short side. It flags bars where the z-score of the close against
 * MA(C, LN1), scaled by STD(C, LN1), is above 1 while MA(C, LN1) is below MA(C, LN2).
 */
using System.Security;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Mean_Reversion_Short_Entry : FormulaBase
    {
        public double LN1 = 0.0;
        public double LN2 = 0.0;


        public HK_Mean_Reversion_Short_Entry()
        {
            AddParam("LN1", "10", "0", "100", "");
            AddParam("LN2", "100", "0", "300", "");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData SMA = MA(C, LN1);
            SMA.Name = "sma";
            FormulaData LMA = MA(C, LN2);
            LMA.Name = "lma";
            FormulaData STD1 = STD(C, LN1);
            STD1.Name = "dev";
            // Worked case: C 106, SMA 100 and STD1 4 give Z = 1.5.
            FormulaData Z = (C - SMA) / STD1;
            Z.Name = "z";
            Z.SetAttrs("Width2,ColorBlack");
            // Both parts must hold on one bar: the close is stretched above the short average, and
            // the short average is below the long one.
            FormulaData Event = Z > 1 & SMA < LMA;
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");   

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
