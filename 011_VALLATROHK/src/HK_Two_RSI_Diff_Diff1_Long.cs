/*
 * Reduces the RSI(N1)/RSI(N2) ratio of the close to an event series. The series is 1 on a bar
 * where the ratio crosses above 1, -1 where it crosses below, and 0 otherwise. Only Event is
 * returned, so the RSI and ratio series serve as intermediates.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Two_RSI_Diff_Diff1_Long : FormulaBase
    {
        public HK_Two_RSI_Diff_Diff1_Long()
        {
            AddParam("N1", "10", "0", "200", "");
            AddParam("N2", "40", "0", "500", "");
            AddParam("N3", "120", "0", "500", "");
        }

        public double N1;
        public double N2;
        public double N3;

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData PlotRSIA = RSI(CLOSE, N1);
            PlotRSIA.Name = "PlotRSIA";
            PlotRSIA.SetAttrs("Width2,ColorBlue");
            SETNAME(PlotRSIA, "RSIA");

            FormulaData PlotRSIB = RSI(CLOSE, N2);
            PlotRSIB.Name = "PlotRSIB";
            PlotRSIB.SetAttrs("width2,ColorRed");
            SETNAME(PlotRSIB, "RSIB");

            FormulaData PlotRSIC = RSI(CLOSE, N3);
            PlotRSIC.Name = "PlotRSIC";
            PlotRSIC.SetAttrs("width2,ColorRed");
            SETNAME(PlotRSIC, "RSIC");

            FormulaData Diff = PlotRSIA / PlotRSIB;
            Diff.Name = "Diff";
            Diff.SetAttrs("Width2,ColorBlue");

            // The nested IF tests the upward cross first, then the downward cross, then falls back
            // to 0; e.g. a ratio of 0.98 followed by 1.03 yields 1.
            FormulaData Event = IF(CROSSABOVE(Diff, 1), 1, IF(CROSSBELOW(Diff, 1), -1, 0));
            Event.Name = "Event";
            Event.SetAttrs("Width1,ColorCyan");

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
