/*
 * Computes the same three-term composite as the XA50 class, with an RSI of C over N, an RSI of
 * STREAK(C) over N2 and a 100-bar percent rank of percent change. It signals with CROSS taking 50
 * first and the composite second.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK

{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_XB50 : FormulaBase
    {
        public double N;
        public double N2;
        public HK_Oracle_Bands_Connors_RSI_XB50()
        {
            // N and N2 are registered by name here, and Run reads them as the two RSI periods.
            AddParam("N", "3", "3", "100", "", FormulaParamType.XPlot);
            AddParam("N2", "2", "2", "100", "", FormulaParamType.XPlot);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {

            base.DataProvider = DP;
            FormulaData RSI3Formula = RSI(C, N);
            RSI3Formula.Name = "RSI3";
            FormulaData RSISTREAKFormula = RSI(STREAK(C), N2);
            RSISTREAKFormula.Name = "RSISTREAK";
            // Percent change from the previous close. For example, a move from 40 to 42 gives 5.
            FormulaData PCTCHGFormula = 100 * (C - REF(C, 1)) / REF(C, 1);
            PCTCHGFormula.Name = "PCTCHG";
            FormulaData PRANKFormula = PCTRANK(PCTCHGFormula, 100);
            PRANKFormula.Name = "PRANK";
            // Averages the three terms. Terms of 80, 60 and 40 give 60.
            FormulaData CONNORSRSIFormula = (RSI3Formula + RSISTREAKFormula + PRANKFormula) / 3;
            CONNORSRSIFormula.Name = "CONNORSRSI";
            // The argument order is reversed from the XA50 class: the constant 50 comes first and
            // the composite second.
            FormulaData EventFormula = CROSS(50, CONNORSRSIFormula);
            EventFormula.Name = "Event";
            return new FormulaPackage(new FormulaData[] { EventFormula }, "");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }

    }
}
