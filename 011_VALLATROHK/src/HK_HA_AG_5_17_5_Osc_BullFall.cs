/*
 * Builds an oscillator from Heikin-Ashi bars and flags the bar where it starts falling while still
 * at or above zero. Run binds the provider and averages the Heikin-Ashi open and close into a
 * price. It then takes the gap between the 5- and 17-bar averages of that price and sorts each bar
 * into four 0/1 state flags. Only the crossing of the BullFall flag is returned, as the single
 * Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_17_5_Osc_BullFall : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_HA_AG_5_17_5_Osc_BullFall()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Bound first so that every series call below reads this provider's bars.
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
            // Midpoint of the Heikin-Ashi open and the series itself; e.g. HO 10 and HC 12 give
            // 11.
            FormulaData price = (haOpen + heikinAshi) / 2;
            price.Name = "Price";
            // Oscillator value; e.g. MA5 11.2 and MA17 10.8 give 0.4, which counts as bullish
            // because con1 also accepts exactly zero.
            FormulaData data1 = MA(price, length1) - MA(price, length2);
            data1.Name = "data1";
            FormulaData data2 = EMA(MA(price, length1) - MA(price, length2), length3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");
            FormulaData con1 = data1 >= 0;
            con1.Name = "Con1";
            FormulaData con2 = data1 < 0;
            con2.Name = "Con2";
            // Strict comparisons: a bar equal to the previous one sets neither con3 nor con4, so
            // all four flags are 0 on that bar.
            FormulaData con3 = data1 > REF(data1, 1);
            con3.Name = "Con3";
            FormulaData con4 = data1 < REF(data1, 1);
            con4.Name = "Con4";
            FormulaData bullRise = IF(con1 & con3, 1, 0);
            bullRise.Name = "BullRise";
            bullRise.SetAttrs("ColorLime");
            FormulaData bullFall = IF(con1 & con4, 1, 0);
            bullFall.Name = "BullFall";
            bullFall.SetAttrs("ColorGreen");
            FormulaData bearFall = IF(con2 & con4, 1, 0);
            bearFall.Name = "BearFall";
            bearFall.SetAttrs("ColorRed");
            FormulaData bearRise = IF(con2 & con3, 1, 0);
            bearRise.Name = "BearRise";
            bearRise.SetAttrs("ColorDarkRed");
            // Band at 1.3185 standard deviations around the oscillator's 34-bar mean; e.g. mean
            // 0.2 and deviation 0.5 give 0.859 here and -0.459 below.
            FormulaData upperZone = MA(MA(price, length1) - MA(price, length2), 34) + ((FormulaData)1.3185 * STD(MA(price, length1) - MA(price, length2), 34));
            upperZone.Name = "UZ";
            upperZone.SetAttrs("Width2,colorViolet");
            FormulaData lowerZone = MA(MA(price, length1) - MA(price, length2), 34) - ((FormulaData)1.3185 * STD(MA(price, length1) - MA(price, length2), 34));
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("Width2,ColorViolet");
            // Testing against 0.5 picks the bar where the 0/1 flag switches from 0 to 1, not every
            // bar it stays at 1.
            FormulaData eventSignal = CROSS(bullFall, 0.5);
            eventSignal.Name = "Event";
            return new FormulaPackage(new FormulaData[] { eventSignal }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
