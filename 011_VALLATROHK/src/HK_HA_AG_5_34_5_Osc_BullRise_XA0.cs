/*
 * Marks bull-rise bars of the 5/34 Heikin-Ashi oscillator that come straight after a bar on the
 * bear side. It builds the same midpoint price, oscillator and four 0/1 sign-and-direction flags,
 * then requires the bull-rise crossing on this bar and a bear-fall or bear-rise flag one bar back.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_BullRise_XA0 : FormulaBase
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

            FormulaData DData1 = MA(DPrice, DLength1) - MA(DPrice, DLength2); DData1.Name = "data1";
            FormulaData DData2 = EMA(MA(DPrice, DLength1) - MA(DPrice, DLength2), DLength3); DData2.Name = "data2"; DData2.SetAttrs("colorBlue");

            // Con1 uses >= so zero counts as bull, and Con2 holds only below zero, so the bear
            // flags are set only on negative bars.
            FormulaData DCon1 = DData1 >= 0; DCon1.Name = "Con1";
            FormulaData DCon2 = DData1 < 0; DCon2.Name = "Con2";
            FormulaData DCon3 = DData1 > REF(DData1, 1); DCon3.Name = "Con3";
            FormulaData DCon4 = DData1 < REF(DData1, 1); DCon4.Name = "Con4";

            // With data1 at -0.1 and then 0.2, the earlier bar carries a bear flag (BearFall if it
            // fell, BearRise if it rose) and this bar is BullRise.
            FormulaData DBullRise = IF(DCon1 & DCon3, 1, 0); DBullRise.Name = "BullRise"; DBullRise.SetAttrs("ColorLime");
            FormulaData DBullFall = IF(DCon1 & DCon4, 1, 0); DBullFall.Name = "BullFall"; DBullFall.SetAttrs("ColorGreen");
            FormulaData DBearFall = IF(DCon2 & DCon4, 1, 0); DBearFall.Name = "BearFall"; DBearFall.SetAttrs("ColorRed");
            FormulaData DBearRise = IF(DCon2 & DCon3, 1, 0); DBearRise.Name = "BearRise"; DBearRise.SetAttrs("ColorDarkRed");

            FormulaData DUZ = MA(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34) + 1.3185 * STD(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34); DUZ.Name = "UZ"; DUZ.SetAttrs("Width2,colorViolet");
            FormulaData DLZ = MA(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34) - 1.3185 * STD(MA(DPrice, DLength1) - MA(DPrice, DLength2), 34); DLZ.Name = "LZ"; DLZ.SetAttrs("Width2,ColorViolet");

            // $a0=CROSS($BullRise,0.5) AND (REF($BearFall,1) OR REF($BearRise,1))
            FormulaData HH = CROSS(DBullRise, 0.5); // $signal=CROSS($BullRise,0.5);
            // Together the two terms catch the oscillator moving from below zero to zero or above
            // in one bar; a negative previous bar equal to its own predecessor has both bear flags
            // at 0 and so blocks the event.
            FormulaData Event = HH & (REF(DBearFall, 1) > 0 | REF(DBearRise, 1) > 0); Event.Name = "Event";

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
