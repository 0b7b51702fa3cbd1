/*
 * Plots two oscillators of the close against an exponential average of the bar midpoint (HIGH +
 * LOW) / 2, one over 8 bars and one over 64 bars, each as a fractional distance. The area between
 * each line and zero is shaded blue above zero and red below.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [global::JalveVel.Edge.UserCategory("HK")]
    public class HK_Raghee_Horner_High_Low : FormulaBase
    {
        /// <summary>
        /// No parameters are registered, so both periods stay fixed at 8 and 64.
        /// </summary>
        public HK_Raghee_Horner_High_Low()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData PD = (HIGH + LOW) / 2; PD.Name = "PD";

            // The result is relative distance, not a price difference. For example, a close of 102
            // against an average of 100 gives 0.02.
            FormulaData RH1 = (CLOSE - EMA(PD, 8)) / EMA(PD, 8); RH1.Name = "RH1"; RH1.SetAttrs("width3,ColorBlue");
            FormulaData RH2 = (CLOSE - EMA(PD, 64)) / EMA(PD, 64); RH2.Name = "RH2"; RH2.SetAttrs("width3,ColorRed");

            // Each oscillator gets two conditional fills, applied only on bars where it is above
            // zero or below zero respectively.
            FormulaData BGR1 = FILLRGN(RH1 > 0, RH1, 0); BGR1.SetAttrs("ExtendLR,Brush#350000FF");
            FormulaData BRR1 = FILLRGN(RH1 < 0, RH1, 0); BRR1.SetAttrs("ExtendLR,Brush#35FF0000");

            FormulaData BGR2 = FILLRGN(RH2 > 0, RH2, 0); BGR2.SetAttrs("ExtendLR,Brush#350000FF");
            FormulaData BRR2 = FILLRGN(RH2 < 0, RH2, 0); BRR2.SetAttrs("ExtendLR,Brush#35FF0000");

            return new FormulaPackage(new FormulaData[]{RH1, RH2, BGR1, BRR1, BGR2, BRR2},"");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
