/*
 * Emits one event series marking bars where the 5/34 Heikin-Ashi oscillator is below zero but
 * higher than on the bar before. The oscillator subtracts a 34-bar from a 5-bar average of the
 * midpoint of Heikin-Ashi open and close; four 0/1 flags sort each bar by sign and direction, and
 * only the bear-rise flag feeds the returned series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_BearRise : FormulaBase
    {
        #region IFormula Members
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData DLength1 = 5; DLength1.Name = "Length1";
            FormulaData DLength2 = 34; DLength2.Name = "length2";
            FormulaData DLength3 = 5; DLength3.Name = "length3";

            FormulaData DHC = this.STOCKHEIKINASHI; DHC.Name = "HC";
            FormulaData DHO = DHC["O"]; DHO.Name = "HO";
            FormulaData DHH = DHC["H"]; DHH.Name = "HH";
            FormulaData DHL = DHC["L"]; DHL.Name = "HL";

            FormulaData DPrice = (DHO + DHC) / 2; DPrice.Name = "Price";

            FormulaData DData1 = (MA(DPrice, DLength1) - MA(DPrice, DLength2)); DData1.Name = "data1";
            FormulaData DData2 = EMA(MA(DPrice, DLength1) - MA(DPrice, DLength2), DLength3); DData2.Name = "data2"; DData2.SetAttrs("colorBlue");

            // Con1 and Con2 split bars by sign, with zero on the bull side; Con3 and Con4 compare
            // with the prior bar, and a bar equal to its predecessor sets neither, so all four
            // flags are 0 on it.
            FormulaData DCon1 = DData1 >= 0; DCon1.Name = "Con1";
            FormulaData DCon2 = DData1 < 0; DCon2.Name = "Con2";
            FormulaData DCon3 = DData1 > REF(DData1, 1); DCon3.Name = "Con3";
            FormulaData DCon4 = DData1 < REF(DData1, 1); DCon4.Name = "Con4";

            FormulaData DBullRise = IF(DCon1 & DCon3, 1, 0); DBullRise.Name = "BullRise"; DBullRise.SetAttrs("ColorLime");
            FormulaData DBullFall = IF(DCon1 & DCon4, 1, 0); DBullFall.Name = "BullFall"; DBullFall.SetAttrs("ColorGreen");
            FormulaData DBearFall = IF(DCon2 & DCon4, 1, 0); DBearFall.Name = "BearFall"; DBearFall.SetAttrs("ColorRed");
            // No two flags are 1 on the same bar; data1 at -0.3 after -0.5 meets Con2 and Con3, so
            // only BearRise is 1.
            FormulaData DBearRise = IF(DCon2 & DCon3, 1, 0); DBearRise.Name = "BearRise"; DBearRise.SetAttrs("ColorDarkRed");

            FormulaData DUZ = MA(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34) + 1.3185 * STD(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34); DUZ.Name = "UZ"; DUZ.SetAttrs("Width2,colorViolet");
            FormulaData DLZ = MA(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34) - 1.3185 * STD(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34); DLZ.Name = "LZ"; DLZ.SetAttrs("Width2,ColorViolet");

            // BearRise only takes 0 or 1, so crossing 0.5 can happen only on a bar where it
            // switches value.
            FormulaData Event = CROSS(DBearRise, 0.5); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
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
        #endregion
    }
}
