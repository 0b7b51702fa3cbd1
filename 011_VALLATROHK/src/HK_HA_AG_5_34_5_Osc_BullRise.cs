/*
 * Marks bars where the 5/34 Heikin-Ashi oscillator is at or above zero and higher than on the
 * previous bar. The oscillator subtracts a 34-bar from a 5-bar average of the midpoint of
 * Heikin-Ashi open and close, four 0/1 flags classify each bar by sign and direction, and only the
 * bull-rise flag becomes the returned event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_BullRise : FormulaBase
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

            // DHC is added as it is, so the series itself serves as the close; HO 10 and HC 12
            // give 11.
            FormulaData DPrice = (DHO + DHC) / 2; DPrice.Name = "Price";

            FormulaData DData1 = MA(DPrice, DLength1) - MA(DPrice, DLength2); DData1.Name = "data1";
            FormulaData DData2 = EMA(MA(DPrice, DLength1) - MA(DPrice, DLength2), DLength3); DData2.Name = "data2"; DData2.SetAttrs("colorBlue");

            FormulaData DCon1 = DData1 >= 0; DCon1.Name = "Con1";
            FormulaData DCon2 = DData1 < 0; DCon2.Name = "Con2";
            // Equal consecutive values meet neither Con3 nor Con4, which leaves every flag at 0
            // for that bar.
            FormulaData DCon3 = DData1 > REF(DData1, 1); DCon3.Name = "Con3";
            FormulaData DCon4 = DData1 < REF(DData1, 1); DCon4.Name = "Con4";

            // Example: data1 at 0.3 after 0.1 meets Con1 and Con3, so BullRise is 1; because the
            // flags split by sign and direction, no two of them are 1 together.
            FormulaData DBullRise = IF(DCon1 & DCon3, 1, 0); DBullRise.Name = "BullRise"; DBullRise.SetAttrs("ColorLime");
            FormulaData DBullFall = IF(DCon1 & DCon4, 1, 0); DBullFall.Name = "BullFall"; DBullFall.SetAttrs("ColorGreen");
            FormulaData DBearFall = IF(DCon2 & DCon4, 1, 0); DBearFall.Name = "BearFall"; DBearFall.SetAttrs("ColorRed");
            FormulaData DBearRise = IF(DCon2 & DCon3, 1, 0); DBearRise.Name = "BearRise"; DBearRise.SetAttrs("ColorDarkRed");

            FormulaData DUZ = MA(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34) + 1.3185 * STD(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34); DUZ.Name = "UZ"; DUZ.SetAttrs("Width2,colorViolet");
            FormulaData DLZ = MA(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34) - 1.3185 * STD(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34); DLZ.Name = "LZ"; DLZ.SetAttrs("Width2,ColorViolet");

            // Being a 0/1 flag, BullRise can cross 0.5 only on a bar where it changes value.
            FormulaData HH = CROSS(DBullRise, 0.5); // $signal=CROSS($BullRise,0.5);
            FormulaData Event = HH; Event.Name = "Event";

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
