/*
 * Draws a faster midpoint-price oscillator whose bars are coloured by sign and by whether they
 * rose or fell against the previous bar. Alongside it are an N-bar average, a zero line and a band
 * of 1.3185 standard deviations around a 34-bar mean. DataProvider is assigned at the top of Run
 * because every series is derived from it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Green : FormulaBase
    {
        public double N;

        public HK_ACC_Green()
        {
            this.AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // The gap between the 5- and 17-bar midpoint averages, with its own 5-bar average
            // subtracted, gives a series that oscillates about zero.
            FormulaData osc = (MA((H + L) / 2, 5) - MA((H + L) / 2, 17)) - MA(MA((H + L) / 2, 5) - MA((H + L) / 2, 17), 5); osc.Name = "OST";
            FormulaData con1 = osc >= 0; con1.Name = "Con1";
            FormulaData con2 = osc < 0; con2.Name = "Con2";
            // REF(osc, 1) is the prior bar, so con3 and con4 compare each bar with the one before;
            // a tie meets neither.
            FormulaData con3 = osc > REF(osc, 1); con3.Name = "Con3";
            FormulaData con4 = osc < REF(osc, 1); con4.Name = "Con4";
            // Example: osc -0.2 after -0.5 meets con2 and con3, so only bearRise carries -0.2 on
            // that bar and the other three are NaN.
            FormulaData bullRise = IF(con1 & con3, osc, double.NaN); bullRise.Name = "BullRise"; bullRise.SetAttrs("partline,Width2,ColorLime");
            FormulaData bullFall = IF(con1 & con4, osc, double.NaN); bullFall.Name = "BullFall"; bullFall.SetAttrs("partline,Width2,ColorGreen");
            FormulaData bearFall = IF(con2 & con4, osc, double.NaN); bearFall.Name = "BearFall"; bearFall.SetAttrs("partline,Width2,ColorDarkRed");
            FormulaData bearRise = IF(con2 & con3, osc, double.NaN); bearRise.Name = "BearRise"; bearRise.SetAttrs("partline,Width2,ColorRed");
            FormulaData OSTAvg = MA(osc, N); OSTAvg.Name = "OSTAvg"; OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");
            FormulaData UpperZone = MA(osc, 34) + 1.3185 * STD(osc, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("width2,colorViolet");
            FormulaData LowerZone = MA(osc, 34) - 1.3185 * STD(osc, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("width2,colorViolet");
            FormulaData zone1 = FILLRGN(1, bullRise, 0); zone1.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData zone2 = FILLRGN(1, bullFall, 0); zone2.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData zone3 = FILLRGN(1, bearFall, 0); zone3.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData zone4 = FILLRGN(1, bearRise, 0); zone4.SetAttrs("ExtendLR,Brush#50FF0000");
            return new FormulaPackage(new FormulaData[] { bullRise, bullFall, bearFall, bearRise, OSTAvg, ZeroLine, UpperZone, LowerZone, zone1, zone2, zone3, zone4 }, "");
        }

        public override string LongName => "Osc";
        public override string Description => "";
    }
}
