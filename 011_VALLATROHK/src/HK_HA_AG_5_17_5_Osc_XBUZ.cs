/*
 * Computes a difference of two moving averages of a per-bar price midpoint taken from the
 * STOCKHEIKINASHI series, derives state flags and two band lines from it, and returns one series,
 * Event, from the cross of the upper band UZ and that difference. Every series is built in one
 * pass inside Run, each from series defined above it, so the statement order follows the data
 * dependencies.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_17_5_Osc_XBUZ : FormulaBase
    {
        public HK_HA_AG_5_17_5_Osc_XBUZ()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData length1 = 5;
            length1.Name = "Length1";

            FormulaData length2 = 17;
            length2.Name = "length2";

            FormulaData length3 = 5;
            length3.Name = "length3";

            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";

            FormulaData HO = HC["O"]; HO.Name = "HO";
            HC["H"].Name = "HH"; HC["L"].Name = "HL";


            // Price averages the O column with HC itself on each bar; for example, 10 and 12 give
            // 11.
            FormulaData Price = (HO + HC) / 2;
            Price.Name = "Price";

            FormulaData data1 = MA(Price, length1) - MA(Price, length2);
            data1.Name = "data1";

            FormulaData data2 = EMA(MA(Price, length1) - MA(Price, length2), length3);
            data2.Name = "data2"; data2.SetAttrs("colorBlue");

            FormulaData Con1 = data1 >= 0; Con1.Name = "Con1";
            FormulaData Con2 = data1 < 0; Con2.Name = "Con2";
            // Con3 and Con4 compare each bar with the previous one. When data1 is unchanged, both
            // are false, so none of the four flags below is 1 on that bar.
            FormulaData Con3 = data1 > REF(data1, 1); Con3.Name = "Con3";
            FormulaData Con4 = data1 < REF(data1, 1); Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            // The 5 and 17 here are literals, so editing length1 or length2 leaves UZ and LZ, and
            // therefore Event, unchanged.
            FormulaData UZ = MA(MA(Price, 5) - MA(Price, 17), 34) + 1.3185 * STD(MA(Price, 5) - MA(Price, 17), 34);
            UZ.Name = "UZ"; UZ.SetAttrs("Width2,colorViolet");
            FormulaData LZ = MA(MA(Price, 5) - MA(Price, 17), 34) - 1.3185 * STD(MA(Price, 5) - MA(Price, 17), 34);
            LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            FormulaData Event = CROSS(UZ, data1); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    };
}
