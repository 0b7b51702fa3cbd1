/*
 * Produces a short-side event series. Three percentage rates of change of the close, over N1, N2
 * and N3 bars, are averaged with equal weights, and the average is smoothed by an M-bar moving
 * average. CROSSBELOW then flags bars where the average falls under that smoothed line, and only
 * the event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ROC_Avg_Short : FormulaBase
    {
        public double M;
        public double N1;
        public double N2;
        public double N3;

        public HK_ROC_Avg_Short()
            : base()
        {
            this.AddParam("M", "5", "0", "100", "");
            this.AddParam("N1", "5", "0", "300", "");
            this.AddParam("N2", "20", "0", "350", "");
            this.AddParam("N3", "65", "0", "400", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Each rate is the percentage move against the close that many bars back; with 110 now
            // and 100 then, (110-100)/100*100 = 10.
            FormulaData ROC1 = (CLOSE - REF(CLOSE, N1)) / REF(CLOSE, N1) * 100;
            ROC1.Name = "ROC1";
            FormulaData ROC2 = (CLOSE - REF(CLOSE, N2)) / REF(CLOSE, N2) * 100;
            ROC2.Name = "ROC2";
            FormulaData ROC3 = (CLOSE - REF(CLOSE, N3)) / REF(CLOSE, N3) * 100;
            ROC3.Name = "ROC3";

            // Equal weights, so rates of 6, 3 and 0 give (6+3+0)/3 = 3.
            FormulaData ROCA = (ROC1 + ROC2 + ROC3) / 3; ROCA.Name = "ROCA"; ROCA.SetAttrs("Width2,ColorBlack");
            FormulaData Sig = MA(ROCA, M); Sig.Name = "Sig"; Sig.SetAttrs("Width2,ColorRed");
            // ROCA and Sig only feed this crossing; neither is placed in the returned package.
            FormulaData Event = CROSSBELOW(ROCA, Sig); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");


            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
