/*
 * Computes the Awesome Oscillator, the 5-bar minus 34-bar average of the bar midpoint. It is drawn
 * as four segments by sign and direction, with a 5-bar signal line, a zero line and a band around
 * its 34-bar mean. Run assigns DataProvider before any series is read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Awesome_Osc : FormulaBase
    {
        /// <summary>
        /// Registers no parameters, so every period here is fixed.
        /// </summary>
        public HK_Awesome_Osc()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // For example, a 5-bar midpoint average of 101 against a 34-bar one of 100 gives osc =
            // 1, above zero.
            FormulaData osc = MA((H + L) / 2, 5) - MA((H + L) / 2, 34); osc.Name = "OST";
            FormulaData con1 = osc >= 0; con1.Name = "Con1";
            FormulaData con2 = osc < 0; con2.Name = "Con2";
            FormulaData con3 = osc > REF(osc, 1); con3.Name = "Con3";
            FormulaData con4 = osc < REF(osc, 1); con4.Name = "Con4";
            // At most one of the four segments is set per bar; a value repeated from the prior bar
            // meets neither con3 nor con4 and leaves all four NaN.
            FormulaData bullRise = IF(con1 & con3, osc, double.NaN); bullRise.Name = "BullRise"; bullRise.SetAttrs("partline,ColorLime");
            FormulaData bullFall = IF(con1 & con4, osc, double.NaN); bullFall.Name = "BullFall"; bullFall.SetAttrs("partline,ColorGreen");
            FormulaData bearFall = IF(con2 & con4, osc, double.NaN); bearFall.Name = "BearFall"; bearFall.SetAttrs("partline,ColorDarkRed");
            FormulaData bearRise = IF(con2 & con3, osc, double.NaN); bearRise.Name = "BearRise"; bearRise.SetAttrs("partline,ColorRed");
            FormulaData Signal = MA(osc, 5); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");
            FormulaData UpperZone = MA(osc, 34) + 1.3185 * STD(osc, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("width2,colorViolet");
            FormulaData LowerZone = MA(osc, 34) - 1.3185 * STD(osc, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("width2,colorViolet");
            // Each fill reaches zero only along bars where its segment has a value.
            FormulaData zone1 = FILLRGN(1, bullRise, 0); zone1.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData zone2 = FILLRGN(1, bullFall, 0); zone2.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData zone3 = FILLRGN(1, bearFall, 0); zone3.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData zone4 = FILLRGN(1, bearRise, 0); zone4.SetAttrs("ExtendLR,Brush#50FF0000");
            return new FormulaPackage(new FormulaData[] { bullRise, bullFall, bearFall, bearRise, Signal, ZeroLine, UpperZone, LowerZone, zone1, zone2, zone3, zone4 }, "");
        }

        public override string LongName => "Osc";
        public override string Description => "";
    }
}
