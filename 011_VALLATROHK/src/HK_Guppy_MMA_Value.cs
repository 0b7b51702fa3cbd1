/*
 * Computes the same weighted six-gap oscillator as the Butterworth version, but from EMA
 * differences of CLOSE with fixed period pairs. The oscillator is returned with its N-period MA
 * and a zero line.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Guppy_MMA_Value : FormulaBase
    {
        public Double N;

        public HK_Guppy_MMA_Value()
        {
            AddParam("n", "5", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // The period pairs 3/30, 5/35, 8/40, 10/45, 12/50 and 15/60 match the default N1 to
            // N12 pairings in the Butterworth version. Each gap is positive while the short EMA is
            // above the long one.
            FormulaData Str1_OS1 = EMA(CLOSE, 3) - EMA(CLOSE, 30);
            Str1_OS1.Name = "OS1";
            FormulaData Str1_OS2 = EMA(CLOSE, 5) - EMA(CLOSE, 35);
            Str1_OS2.Name = "OS2";
            FormulaData Str1_OS3 = EMA(CLOSE, 8) - EMA(CLOSE, 40);
            Str1_OS3.Name = "OS3";
            FormulaData Str1_OS4 = EMA(CLOSE, 10) - EMA(CLOSE, 45);
            Str1_OS4.Name = "OS4";
            FormulaData Str1_OS5 = EMA(CLOSE, 12) - EMA(CLOSE, 50);
            Str1_OS5.Name = "OS5";
            FormulaData Str1_OS6 = EMA(CLOSE, 15) - EMA(CLOSE, 60);
            Str1_OS6.Name = "OS6";
            // The weights 1 to 6 sum to 21, so equal gaps of 1.5 give a mean of 1.5 before the two
            // MA passes with period 2.
            FormulaData OSC = MA(MA((Str1_OS1 + Str1_OS2 * 2 + Str1_OS3 * 3 + Str1_OS4 * 4 + Str1_OS5 * 5 + Str1_OS6 * 6) / 21, 2), 2);
            OSC.Name = "OST";
            OSC.SetAttrs("Width2,ColorGreen");
            FormulaData OSTAvg = MA(OSC, N);
            OSTAvg.Name = "OSTAvg";
            OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData OSC_Copy_3 = 0;
            OSC_Copy_3.Name = "ZeroLine";
            OSC_Copy_3.SetAttrs("ColorBlack");

            return new FormulaPackage(new[] {OSC, OSTAvg, OSC_Copy_3}, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}
