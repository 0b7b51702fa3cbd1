/*
 * Builds the same series as the XAD formula from STOCKHEIKINASHI: Price, data1 as MA(Price, 5)
 * minus MA(Price, 34), and data2 as an EMA of that difference with length 5. It returns a package
 * holding only Event, which is CROSS(data2, data1). The flags and the UZ/LZ bands are built and
 * styled in the same pass but are not put in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_XBD : FormulaBase
    {
        public HK_HA_AG_5_34_5_Osc_XBD()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            var Length1 = (FormulaData)5; Length1.Name = "Length1";
            var length2 = (FormulaData)34; length2.Name = "length2";
            var length3 = (FormulaData)5; length3.Name = "length3";
            var HC      = STOCKHEIKINASHI;                               HC.Name  = "HC";
            var HO      = HC["O"];              HO.Name  = "HO";
            var HH      = HC["H"];              HH.Name  = "HH";
            var HL      = HC["L"];              HL.Name  = "HL";


            var Price = (HO + HC) / 2; Price.Name = "Price";
            var data1 = MA(Price, (double)Length1) - MA(Price, (double)length2); data1.Name = "data1";
            var data2 = EMA(MA(Price, (double)Length1) - MA(Price, (double)length2), (double)length3); data2.Name = "data2"; data2.SetAttrs("colorBlue");

            // A data1 of exactly zero counts as Con1, not Con2.
            var Con1 = data1 >= 0; Con1.Name = "Con1";
            var Con2 = data1 < 0; Con2.Name = "Con2";
            // When data1 equals REF(data1, 1), neither Con3 nor Con4 holds, so all four flags
            // below are 0 on that bar.
            var Con3 = data1 > REF(data1, 1); Con3.Name = "Con3";
            var Con4 = data1 < REF(data1, 1); Con4.Name = "Con4";

            // Each flag pairs one of the exclusive Con1/Con2 with one of the exclusive Con3/Con4,
            // so at most one flag is 1 on a bar.
            var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            // Example: an MA value of 0.2 and an STD of 0.4 give UZ = 0.7274 and LZ = -0.3274.
            var UZ = MA(MA(Price, (double)Length1) - MA(Price, (double)length2), 34) + 1.3185 * STD(MA(Price, (double)Length1) - MA(Price, (double)length2), 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,colorViolet");
            var LZ = MA(MA(Price, (double)Length1) - MA(Price, (double)length2), 34) - 1.3185 * STD(MA(Price, (double)Length1) - MA(Price, (double)length2), 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // Argument order is the only difference from XAD's CROSS(data1, data2). Swapping them
            // back makes the two formulas return the same Event.
            var Event = CROSS(data2, data1); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
