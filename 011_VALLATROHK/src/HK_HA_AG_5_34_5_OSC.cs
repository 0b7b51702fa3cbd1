/*
 * Builds the same moving-average difference as the Event formulas, with a 34-bar slow average, and
 * returns it for drawing rather than as an event. The output is a smoothed line data2, four state
 * series that carry data1's value, two band lines and filled regions. Each FILLRGN shades between
 * series computed above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_OSC : FormulaBase
    {
        public HK_HA_AG_5_34_5_OSC()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData length1 = 5;
            length1.Name = "Length1";

            FormulaData length2 = 34;
            length2.Name = "length2";

            FormulaData length3 = 5;
            length3.Name = "length3";

            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";

            FormulaData HO = HC["O"]; HO.Name = "HO";
            HC["H"].Name = "HH"; HC["L"].Name = "HL";


            FormulaData Price = (HO + HC) / 2;
            Price.Name = "Price";

            FormulaData data1 = MA(Price, length1) - MA(Price, length2);
            data1.Name = "data1";

            FormulaData data2 = EMA(MA(Price, length1) - MA(Price, length2), length3);
            data2.Name = "data2"; data2.SetAttrs("colorBlue");

            FormulaData Con1 = data1 >= 0; Con1.Name = "Con1";
            FormulaData Con2 = data1 < 0; Con2.Name = "Con2";
            FormulaData Con3 = data1 > REF(data1, 1); Con3.Name = "Con3";
            FormulaData Con4 = data1 < REF(data1, 1); Con4.Name = "Con4";

            // These return data1 rather than 1, so on any bar at most one of them holds the
            // oscillator value and the rest are 0. For example, data1 = -0.2 after -0.1 sets
            // BearFall to -0.2. When data1 is flat, all four are 0.
            FormulaData BullRise = IF(Con1 & Con3, data1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, data1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, data1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, data1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");

            FormulaData Upper = MA(MA(Price, 5) - MA(Price, 34), 34) + 1.3185 * STD(MA(Price, 5) - MA(Price, 34), 34);
            Upper.Name = "Upper"; Upper.SetAttrs("Width2,colorViolet");
            FormulaData Lower = MA(MA(Price, 5) - MA(Price, 34), 34) - 1.3185 * STD(MA(Price, 5) - MA(Price, 34), 34);
            Lower.Name = "Lower";  Lower.SetAttrs("Width2,ColorViolet");

            // A condition of 1 fills on every bar, shading between each state series and zero.
            FormulaData B = FILLRGN(1, BullRise, 0); B.SetAttrs("Brush#5000FF00");
            FormulaData BF = FILLRGN(1, BullFall, 0); BF.SetAttrs("Brush#50006400");
            FormulaData BR = FILLRGN(1, BearRise, 0); BR.SetAttrs("Brush#508B0000");
            FormulaData BRF = FILLRGN(1, BearFall, 0); BRF.SetAttrs("Brush#50FF0000");
            // These two fills use opposite strict conditions, so bars where data1 equals data2 get
            // neither fill.
            FormulaData OSC = FILLRGN(data1 > data2, data1, data2); OSC.SetAttrs("Brush#550000FF");
            FormulaData OSC1 = FILLRGN(data1 < data2, data1, data2); OSC1.SetAttrs("Brush#55FF0000");

            // data1 itself is not in the output; it shows only through the state series and the
            // fills.
            return new FormulaPackage(new FormulaData[] { data2,
                BullRise, BullFall, BearFall, BearRise, Upper, Lower, B, BF, BR, BRF, OSC, OSC1 }, "");
        }

        public override string LongName { get { return "OSC"; } }
        public override string Description { get { return ""; } }
    };
}
