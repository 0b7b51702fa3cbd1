/*
 * Plots a midpoint-price oscillator split into four coloured segments by sign and by bar-to-bar
 * direction. It also draws an N-bar average, a zero line and a band around the oscillator's 34-bar
 * mean. Run must set DataProvider before reading any price series, and the array it returns
 * decides which series are drawn and in what order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ACC_Blue : FormulaBase
    {
        public double N;

        public HK_ACC_Blue()
        {
            this.AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // The gap between the 10- and 70-bar averages of (H+L)/2, minus that gap's own 10-bar
            // average, so osc swings around zero.
            FormulaData osc = (MA((H + L) / 2, 10) - MA((H + L) / 2, 70)) - MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10); osc.Name = "Ost";
            FormulaData con1 = osc >= 0; con1.Name = "Con1";
            FormulaData con2 = osc < 0; con2.Name = "Con2";
            FormulaData con3 = osc > REF(osc, 1); con3.Name = "Con3";
            FormulaData con4 = osc < REF(osc, 1); con4.Name = "Con4";
            // At most one of the four segments holds a value per bar. For example, osc 0.4 after
            // 0.3 meets con1 and con3, so only bullRise is 0.4 and the other three are NaN. If osc
            // equals its prior value, none of the four is set.
            FormulaData bullRise = IF(con1 & con3, osc, double.NaN); bullRise.Name = "BullRise"; bullRise.SetAttrs("partline,Width2,ColorLime");
            FormulaData bullFall = IF(con1 & con4, osc, double.NaN); bullFall.Name = "BullFall"; bullFall.SetAttrs("partline,Width2,ColorGreen");
            FormulaData bearFall = IF(con2 & con4, osc, double.NaN); bearFall.Name = "BearFall"; bearFall.SetAttrs("partline,Width2,ColorDarkRed");
            FormulaData bearRise = IF(con2 & con3, osc, double.NaN); bearRise.Name = "BearRise"; bearRise.SetAttrs("partline,Width2,ColorRed");
            FormulaData OSTAvg = MA(osc, N); OSTAvg.Name = "OSTAvg"; OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");
            FormulaData UpperZone = MA(osc, 34) + 1.3185 * STD(osc, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("width2,colorViolet");
            FormulaData LowerZone = MA(osc, 34) - 1.3185 * STD(osc, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("width2,colorViolet");
            // Each fill shades between its segment and zero, only on bars where that segment has a
            // value.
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
