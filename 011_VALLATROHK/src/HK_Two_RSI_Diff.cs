/*
 * Charts two RSI ratios of the close, RSI(N1)/RSI(N2) as Diff and RSI(N2)/RSI(N3) as Diff2, around
 * a level line at 1, where each pair of RSIs is equal. Diff also gets a 34-bar band of its moving
 * average plus or minus 1.3185 standard deviations. Each ratio is shaded on whichever side of 1 it
 * sits. The three RSI series are only inputs; the package returns the ratios, the band, the line
 * and the fills.
 */
using JalveVel.Edge.Scripting;
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Two_RSI_Diff : FormulaBase
    {
        public HK_Two_RSI_Diff()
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

            // A value above 1 means the shorter RSI is higher; e.g. RSIA 60 over RSIB 50 gives
            // 1.2.
            FormulaData Diff = PlotRSIA / PlotRSIB;
            Diff.Name = "Diff";
            Diff.SetAttrs("Width2,ColorBlue");

            FormulaData Diff2 = PlotRSIB / PlotRSIC;
            Diff2.Name = "Diff2";
            Diff2.SetAttrs("Width2,ColorRed");

            // With a 34-bar MA of 1.02 and a STD of 0.05, the upper edge is 1.02 + 1.3185 * 0.05 =
            // 1.0859, and LowerZone mirrors it at 0.9541.
            FormulaData UpperZone = MA(Diff, 34) + (1.3185 * STD(Diff, 34));
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("width2,colorBlack");

            FormulaData LowerZone = MA(Diff, 34) - (1.3185 * STD(Diff, 34));
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("width2,colorBlack");

            FormulaData ZeroLine = 1;
            ZeroLine.SetAttrs(" Color#808080,NoValueLabel");

            // Each fill pair splits at 1 with strict comparisons, so a bar exactly at 1 is shaded
            // by neither fill.
            FormulaData plusAreaA = FILLRGN(Diff > 1, Diff, 1);
            plusAreaA.SetAttrs("Brush#3000FFFF");

            FormulaData minusAreaA = FILLRGN(Diff < 1, Diff, 1);
            minusAreaA.SetAttrs("Brush#30FF00FF");

            FormulaData plusAreaB = FILLRGN(Diff2 > 1, Diff2, 1);
            plusAreaB.SetAttrs("Brush#6000FFFF");

            FormulaData minusAreaB = FILLRGN(Diff2 < 1, Diff2, 1);
            minusAreaB.SetAttrs("Brush#60FF00FF");

            return new FormulaPackage(new FormulaData[] { Diff, Diff2, UpperZone, LowerZone, ZeroLine, plusAreaA, minusAreaA, plusAreaB, minusAreaB }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
