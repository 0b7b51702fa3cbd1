/*
 * Computes a Heikin-Ashi based oscillator and returns a single series, Event, that marks its move
 * into a positive and rising state. Price averages the HO column with HC, and data1 subtracts the
 * 70-bar MA of Price from its 10-bar MA. Con1 to Con4 then split data1 by its sign and by its
 * change from the prior bar into four 0/1 states. Only Event, the CROSS of BullRise against 0.5,
 * goes into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_10_70_10_Osc_BullRise : FormulaBase
    {
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Stores the supplied provider on the instance before any series below is built.
            this.DataProvider = DP;

            FormulaData Length1 = 10;
            Length1.Name = "Length1";

            FormulaData length2 = 70;
            length2.Name = "length2";

            FormulaData length3 = 10;
            length3.Name = "length3";

            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";

            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";

            FormulaData HL = HC["L"];
            HL.Name = "HL";

            // Price is the midpoint of HO and HC; HO 100 and HC 104 give 102.
            FormulaData Price = (HO + HC) / 2; Price.Name = "Price";

            // With a 10-bar average of 105 and a 70-bar average of 100, data1 is 5, so it is
            // positive while the short average is above the long one.
            FormulaData data1 = MA(Price, Length1) - MA(Price, length2); data1.Name = "data1";
            FormulaData data2 = EMA(MA(Price, Length1) - MA(Price, length2), length3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");

            // Con1 and Con2 are exact complements, so a data1 of exactly 0 counts as Con1.
            FormulaData Con1 = data1 >= 0; Con1.Name = "Con1";

            FormulaData Con2 = data1 < 0; Con2.Name = "Con2";

            // Con3 and Con4 are both strict, so on a bar whose data1 equals the previous one
            // neither holds and all four state flags are 0.
            FormulaData Con3 = data1 > REF(data1, 1); Con3.Name = "Con3";

            FormulaData Con4 = data1 < REF(data1, 1); Con4.Name = "Con4";

            // At most one of the four state flags is 1 on a bar; data1 of 5 after 4 sets BullRise.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";

            BullRise.SetAttrs("ColorLime");

            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");

            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");

            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            FormulaData UZ = MA(MA(Price, Length1) - MA(Price, length2), 34) + 1.3185 * STD(MA(Price, Length1) - MA(Price, length2), 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,colorViolet");

            FormulaData LZ = MA(MA(Price, Length1) - MA(Price, length2), 34) - 1.3185 * STD(MA(Price, Length1) - MA(Price, length2), 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // BullRise takes only 0 or 1, so the 0.5 level sits between its two values and is
            // passed by any switch of the flag.
            FormulaData Event = CROSS(BullRise,0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]{ Event }, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
    }
}
