/*
 * Computes five rolling alpha lines for the charted instrument against the symbol in SYM, one line
 * per lookback N1 to N5. Run builds one-bar percentage-change series for the instrument and for
 * SYM's C series. It takes a beta series for each lookback from the Beta formula and combines
 * them, so each line is the average excess change over its window. Only the five alpha series are
 * returned.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Alpha_X5 : FormulaBase
    {
        public HK_Alpha_X5()
        {
            // Registers the comparison symbol, defaulting to SPY, and five numeric lookbacks whose
            // defaults rise from 5 to 25 in steps of 5.
            AddParam("Sym", "SPY", "", "", "", FormulaParamType.Symbol);
            AddParam("N1", "5", "2", "100", "", FormulaParamType.Double);
            AddParam("N2", "10", "4", "100", "", FormulaParamType.Double);
            AddParam("N3", "15", "6", "100", "", FormulaParamType.Double);
            AddParam("N4", "20", "8", "100", "", FormulaParamType.Double);
            AddParam("N5", "25", "10", "100", "", FormulaParamType.Double);
        }

        public double      N1 = 0;
        public double       N2 = 0;
        public double N3 = 0;
        public double N4 = 0;
        public double N5 = 0;
        public string SYM = "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // Each beta comes from the Beta formula evaluated with SYM and the matching lookback.
            // These series feed the alpha lines and are not returned themselves.
            FormulaData Beta1 = FML("Beta(SYM, N1)");
            Beta1.Name = "Beta1";
            FormulaData Beta2 = FML("Beta(SYM, N2)");
            Beta2.Name = "Beta2";
            FormulaData Beta3 = FML("Beta(SYM, N3)");
            Beta3.Name = "Beta3";
            FormulaData Beta4 = FML("Beta(SYM, N4)");
            Beta4.Name = "Beta4";
            FormulaData Beta5 = FML("Beta(SYM, N5)");
            Beta5.Name = "Beta5";
            // Percentage change from the previous close: a close of 102 after 100 gives 100 * 2 /
            // 100 = 2.
            FormulaData PctChg1 = 100 * (C - REF(C, 1)) / REF(C, 1);
            PctChg1.Name = "PctChg1";

            // SYM's C series gets the same one-bar percentage change below, so both change series
            // line up bar for bar.
            FormulaData Idx = FML(SYM , "C" );
            Idx.Name = "Idx";
            FormulaData PctChg1Idx = 100 * (Idx - REF(Idx, 1)) / REF(Idx, 1);
            PctChg1Idx.Name = "PctChg1Idx";

            // Alpha over N bars is the sum of own changes minus beta times the sum of SYM changes,
            // divided by N. With N1 = 5, an own sum of 5, a SYM sum of 3 and beta 1.2, this gives
            // (5 - 3.6) / 5 = 0.28.
            FormulaData Alpha1 = (SUM(PctChg1,N1) - Beta1 *  SUM(PctChg1Idx, N1))/N1;
            Alpha1.Name = "Alpha1";
            Alpha1.SetAttrs("width2,ColorGreen");
            FormulaData Alpha2 = (SUM(PctChg1,N2) - Beta2 *  SUM(PctChg1Idx, N2))/N2;
            Alpha2.Name = "Alpha2";
            Alpha2.SetAttrs("Width2,ColorRed");
            FormulaData Alpha3 = (SUM(PctChg1,N3) - Beta3 *  SUM(PctChg1Idx, N3))/N3;
            Alpha3.Name = "Alpha3";
            Alpha3.SetAttrs("Width2,ColorCyan");
            FormulaData Alpha4 = (SUM(PctChg1,N4) - Beta4 *  SUM(PctChg1Idx, N4))/N4;
            Alpha4.Name = "Alpha4";
            Alpha4.SetAttrs("width2,ColorBlue");
            FormulaData Alpha5 = (SUM(PctChg1,N5) - Beta5 *  SUM(PctChg1Idx, N5))/N5;
            Alpha5.Name = "Alpha5";
            Alpha5.SetAttrs("Width2,ColorBlack");

            return new FormulaPackage(new FormulaData[]{Alpha1,Alpha2, Alpha3, Alpha4, Alpha5}, "");
        }

        public override String LongName
        {
            get { return "osc"; }
        }

        public override String Description
        {
            get { return ""; }
        }

    }
}
