/*
 * Plots the Heikin-Ashi oscillator itself. It returns two series: the gap between the 5- and
 * 17-bar averages of the Heikin-Ashi midpoint price, and a 5-bar EMA of that gap as a signal line.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_17_5_Osc_Value : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_HA_AG_5_17_5_Osc_Value()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series call so they read this provider's bars.
            this.DataProvider = DP;
            FormulaData length1 = 5;
            length1.Name = "Length1";
            FormulaData length2 = 17;
            length2.Name = "length2";
            FormulaData length3 = 5;
            length3.Name = "length3";
            FormulaData heikinAshi = STOCKHEIKINASHI;
            heikinAshi.Name = "HC";
            FormulaData haOpen = heikinAshi["O"];
            haOpen.Name = "HO";
            FormulaData haHigh = heikinAshi["H"];
            haHigh.Name = "HH";
            FormulaData haLow = heikinAshi["L"];
            haLow.Name = "HL";
            FormulaData price = (haOpen + heikinAshi) / 2;
            price.Name = "Price";
            // E.g. MA5 of 50.4 and MA17 of 50.9 give -0.5, below the zero line.
            FormulaData data1 = MA(price, length1) - MA(price, length2);
            data1.Name = "data1";
            data1.SetAttrs("Width2,ColorGreen");
            // Same gap recomputed and smoothed over length3 bars.
            FormulaData data2 = EMA(MA(price, length1) - MA(price, length2), length3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");
            // Order fixes plotting: data1 first as the wide green line, data2 second in blue.
            return new FormulaPackage(new FormulaData[] { data1, data2 }, "");
        }

        public override string LongName
        {
            get
            {
                return "OSC";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
