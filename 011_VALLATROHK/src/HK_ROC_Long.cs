/*
 * Produces a long-side event series from one percentage rate of change of the close over N bars,
 * smoothed by an M-bar moving average. CROSSABOVE marks bars where the rate rises through its
 * average, and only that event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ROC_Long : FormulaBase
    {
        public double M;
        public double N;


        public HK_ROC_Long()
            : base()
        {
            this.AddParam("M", "5", "0", "100", "");
            this.AddParam("N", "5", "0", "300", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // With a close of 105 now and 100 N bars back, the rate is (105-100)/100*100 = 5.
            FormulaData ROC = (CLOSE - REF(CLOSE, N)) / REF(CLOSE, N) * 100; ROC.Name = "ROC";
            ROC.SetAttrs("Width2,ColorBlack");
            FormulaData Sig = MA(ROC, M); Sig.Name = "Sig";
            Sig.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSABOVE(ROC, Sig); Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");

            return new FormulaPackage(new FormulaData[]{ Event }, "");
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
