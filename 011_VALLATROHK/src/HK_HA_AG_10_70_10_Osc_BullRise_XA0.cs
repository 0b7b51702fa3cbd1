/*
 * Uses the same Heikin-Ashi oscillator and four 0/1 states as the plain BullRise event. It narrows
 * that event to bars whose previous bar was BullFall or BearRise. data1 is the 10-bar minus the
 * 70-bar MA of the HO/HC midpoint, and its sign and bar-to-bar change choose the state. Event is
 * the only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_10_70_10_Osc_BullRise_XA0 : FormulaBase
    {
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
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

            // Midpoint of the Heikin-Ashi HO column and HC, the input to every moving average
            // below.
            FormulaData Price = (HO + HC) / 2; Price.Name = "Price";

            FormulaData data1 = MA(Price, Length1) - MA(Price, length2); data1.Name = "data1";
            FormulaData data2 = EMA(MA(Price, Length1) - MA(Price, length2), length3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");

            // data1 of exactly 0 is treated as the positive side, since Con2 needs it strictly
            // below 0.
            FormulaData Con1 = data1 >= 0; Con1.Name = "Con1";

            FormulaData Con2 = data1 < 0; Con2.Name = "Con2";

            // A flat data1, equal to the previous bar's value, satisfies neither Con3 nor Con4.
            FormulaData Con3 = data1 > REF(data1, 1); Con3.Name = "Con3";

            FormulaData Con4 = data1 < REF(data1, 1); Con4.Name = "Con4";

            // Each flag is 1 only when both its sign condition and its direction condition hold.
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

            // A 34-bar mean of data1 of 2 with a standard deviation of 4 puts UZ at 7.274 and LZ
            // at -3.274.
            FormulaData UZ = MA(MA(Price, Length1) - MA(Price, length2), 34) + 1.3185 * STD(MA(Price, Length1) - MA(Price, length2), 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,colorViolet");

            FormulaData LZ = MA(MA(Price, Length1) - MA(Price, length2), 34) - 1.3185 * STD(MA(Price, Length1) - MA(Price, length2), 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // The previous bar must have been BullFall or BearRise; for example data1 going 3, 2,
            // 4 qualifies on the third bar because the second bar was BullFall. A prior BearFall
            // or flat bar blocks the event even where the BullRise crossing occurs.
            FormulaData Event = CROSS(BullRise,0.5)&(REF(BullFall,1)>0|REF(BearRise,1)>0);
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
