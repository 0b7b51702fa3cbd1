/*
 * Builds the smoothed oscillator OST for display with its N-bar average, a zero line, and upper
 * and lower bands at 1.3185 standard deviations around a 34-bar mean of OST. It also shades the
 * area between OST and its average. Unlike the Event formulas, it returns every series it builds,
 * seven in all. The shading splits on whether OST is above or below the average, and each side
 * gets its own brush.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stoch_Mo_Value : FormulaBase
    {
        /// <summary>
        /// These four lengths are read in Run and are not assigned anywhere in this class.
        /// </summary>
        public double ML;

        public double N;

        public double SL;

        public double STL;

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public HK_Stoch_Mo_Value()
        {
            base.AddParam("ML", "6", "3", "100", "", FormulaParamType.None);
            // In its third argument N passes "3", where the other formulas pass "2" in the same
            // position.
            base.AddParam("N", "5", "3", "100", "", FormulaParamType.None);
            base.AddParam("SL", "2", "2", "100", "", FormulaParamType.None);
            base.AddParam("STL", "12", "3", "100", "", FormulaParamType.None);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // This is the midpoint's smoothed offset from the centre of the STL-bar range, divided
            // by the smoothed half-range and multiplied by 100. A steady midpoint of 15 in a 0–20
            // range yields 50.
            FormulaData formulaDatum = FormulaBase.EMA(FormulaBase.EMA((base.H + base.L) / 2 - 0.5 * (FormulaBase.HHV(base.H, this.STL) + FormulaBase.LLV(base.L, this.STL)), this.ML), this.SL) / (0.5 * FormulaBase.EMA(FormulaBase.EMA(FormulaBase.HHV(base.H, this.STL) - FormulaBase.LLV(base.L, this.STL), this.ML), this.SL)) * 100;
            formulaDatum.Name = "OST";
            formulaDatum.SetAttrs("width2,ColorGreen");
            // OSTAvg is the N-bar average of OST and forms the second boundary of both shaded
            // regions.
            FormulaData formulaDatum1 = FormulaBase.MA(formulaDatum, this.N);
            formulaDatum1.Name = "OSTAvg";
            formulaDatum1.SetAttrs("width2,ColorRed");
            FormulaData formulaDatum2 = 0;
            formulaDatum2.Name = "ZeroLine";
            formulaDatum2.SetAttrs("ColorBlack");
            // With a 34-bar mean of 10 and a standard deviation of 4, UpperZone sits at 10 +
            // 1.3185×4 = 15.274 and LowerZone at 4.726.
            FormulaData formulaDatum3 = FormulaBase.MA(formulaDatum, 34) + 1.3185 * FormulaBase.STD(formulaDatum, 34);
            formulaDatum3.Name = "UpperZone";
            formulaDatum3.SetAttrs("width2,colorViolet");
            FormulaData formulaDatum4 = FormulaBase.MA(formulaDatum, 34) - 1.3185 * FormulaBase.STD(formulaDatum, 34);
            formulaDatum4.Name = "LowerZone";
            formulaDatum4.SetAttrs("width2,colorViolet");
            // FILLRGN takes the condition first and then the two series that bound the region.
            // Bars where OST equals OSTAvg meet neither condition, so neither fill covers them.
            FormulaData formulaDatum5 = base.FILLRGN(formulaDatum > formulaDatum1, formulaDatum, formulaDatum1);
            formulaDatum5.SetAttrs("Brush#50008000");
            FormulaData formulaDatum6 = base.FILLRGN(formulaDatum < formulaDatum1, formulaDatum, formulaDatum1);
            formulaDatum6.SetAttrs("Brush#50800000");
            // The package lists OST, OSTAvg, the zero line, both bands and the two fills, in that
            // order.
            return new FormulaPackage(new FormulaData[] { formulaDatum, formulaDatum1, formulaDatum2, formulaDatum3, formulaDatum4, formulaDatum5, formulaDatum6 }, "");
        }
    }
}
