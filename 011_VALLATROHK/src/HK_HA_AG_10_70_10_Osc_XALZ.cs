/*
 * Builds the Heikin-Ashi oscillator data1, its EMA, the four state flags and a band UZ/LZ around
 * data1. It returns only Event, the CROSS of data1 with the lower band LZ. data1 is the 10-bar
 * minus the 70-bar MA of the midpoint of HO and HC. The band is the 34-bar mean of data1 plus or
 * minus 1.3185 of its 34-bar standard deviation.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    // Cross above LZ
    [UserCategory("HK")]
    public class HK_HA_AG_10_70_10_Osc_XALZ : FormulaBase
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

            // Midpoint of the HO column and HC; HO 100 and HC 104 give 102.
            FormulaData Price = (HO + HC) / 2; Price.Name = "Price";

            // Positive when the 10-bar average of Price exceeds the 70-bar one; 105 and 100 give
            // 5.
            FormulaData data1 = MA(Price, Length1) - MA(Price, length2); data1.Name = "data1";
            FormulaData data2 = EMA(MA(Price, Length1) - MA(Price, length2), length3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");

            FormulaData Con1 = data1 >= 0; Con1.Name = "Con1";

            FormulaData Con2 = data1 < 0; Con2.Name = "Con2";

            // Con3 and Con4 are strict, so an unchanged data1 sets neither.
            FormulaData Con3 = data1 > REF(data1, 1); Con3.Name = "Con3";

            FormulaData Con4 = data1 < REF(data1, 1); Con4.Name = "Con4";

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

            // LZ is computed from the same 34-bar window as UZ; a mean of 2 and a deviation of 4
            // give UZ 7.274 and LZ -3.274.
            FormulaData UZ = MA(MA(Price, Length1) - MA(Price, length2), 34) + 1.3185 * STD(MA(Price, Length1) - MA(Price, length2), 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,colorViolet");

            // LZ sits below the 34-bar mean of data1 whenever the deviation is positive, so a
            // cross of LZ happens in the lower part of data1's recent range.
            FormulaData LZ = MA(MA(Price, Length1) - MA(Price, length2), 34) - 1.3185 * STD(MA(Price, Length1) - MA(Price, length2), 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // Event is the only returned series, and CROSS takes data1 as its first argument and
            // LZ as its second.
            FormulaData Event = CROSS(data1, LZ); Event.Name = "Event";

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
