/*
 * Plots a MACD oscillator on a price chosen by TYPE1, made of a fast-minus-slow EMA, its EMA
 * signal line, their difference as a histogram and a simple average of that histogram. Run selects
 * the input, chains EMA, EMA and MA, and then adds shading between MACD and SIGNAL and between the
 * pair and zero.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_MACD_Histogram_w_Signal : FormulaBase
    {   
        public double A;
        public double FN;
        public double M;
        public double SN;
        public double TYPE1;
		
        public HK_MACD_Histogram_w_Signal()
        {
            // The value 4 given for Type1 corresponds to the CLOSE branch in Run.
            AddParam("A", "5", "0", "100", "", FormulaParamType.NONE);
            AddParam("FN", "12", "0", "200", "", FormulaParamType.NONE);
            AddParam("M", "9", "0", "100", "", FormulaParamType.NONE);
            AddParam("SN", "26", "0", "300", "", FormulaParamType.NONE);
            AddParam("Type1", "4", "1", "8", "", FormulaParamType.NONE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            // Any TYPE1 outside 1..7, including 8, falls through to the four-price average. For
            // example, high 12, low 8 and close 10 give 10 for type 7.
            var Data1 = IF(TYPE1 == 1, OPEN,
                        IF(TYPE1 == 2, HIGH,
                        IF(TYPE1 == 3, LOW,
                        IF(TYPE1 == 4, CLOSE,
                        IF(TYPE1 == 5, (OPEN + CLOSE) / 2,
                        IF(TYPE1 == 6, (HIGH + LOW) / 2,
                        IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3,
                        (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Data1.Name = "Data1";	

            var MACD = EMA(Data1, FN) - EMA(Data1, SN);
            MACD.Name = "MACD";
            MACD.SetAttrs("width2,ColorBlue");

            var SIGNAL = EMA(MACD, M);
            SIGNAL.Name = "SIGNAL";
            SIGNAL.SetAttrs("Width2,ColorRed");

            // HIST is MACD minus SIGNAL, for example 0.5 - 0.3 = 0.2, and HistA smooths it with a
            // plain A-bar average.
            var HIST = MACD - SIGNAL;
            HIST.Name = "HIST";
            HIST.SetAttrs("width3,COLORSTICK");

            var HistA = MA(HIST, A);
            HistA.Name = "HistA";
            HistA.SetAttrs("width2,ColorBlack");

            // MACD above SIGNAL uses one brush and MACD below SIGNAL the other; bars where the two
            // are equal get neither.
            var HistP = FILLRGN(MACD > SIGNAL, MACD, SIGNAL);
            HistP.SetAttrs("Brush#750000FF");
            var HistN = FILLRGN(MACD < SIGNAL, MACD, SIGNAL);
            HistN.SetAttrs("Brush#75FF0000");
            var MX = MAX(MACD, SIGNAL);
            MX.Name = "MX";
            var MN = MIN(MACD, SIGNAL);
            MN.Name = "MN";
            // MN > 0 only when both lines are above zero, and MX < 0 only when both are below it.
            // For example, MACD 0.4 and SIGNAL 0.1 shade from 0.1 down to 0.
            var HiP = FILLRGN(MN > 0, MN, 0);
            HiP.SetAttrs("Brush#250000FF");
            var HiN = FILLRGN(MX < 0, MX, 0);
            HiN.SetAttrs("Brush#25FF0000");
            return new FormulaPackage(new FormulaData[8] { MACD, SIGNAL, HIST, HistA, HistP, HistN, HiP, HiN }, "");
        }

        public override String LongName
        {
            get { return "Osc"; }
        }

        public override String Description
        {
            get
            {
                return @"";
            }
        }
    }
}
