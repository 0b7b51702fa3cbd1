/*
 * Emits an event on bars where the rank score of three shifted weighted averages of (H + L) / 2
 * drops from 2 to 1. At that point the order A1 > A2 > A3 has given way to one of the two mixed
 * orderings scoring 1. The score is built exactly as in the 3MA Rank indicator.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chaos_Balance_Lines_Ref_3_MA_Rank_Falling_1 : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Ref_3_MA_Rank_Falling_1()
        {
                    }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData bcl1 = REF(WMA((H + L) / 2, 5), 3); bcl1.Name = "A1"; bcl1.SetAttrs("ColorGreen");
            FormulaData bcl2 = REF(WMA((H + L) / 2, 8), 5); bcl2.Name = "A2"; bcl2.SetAttrs("ColorRed");
            FormulaData bcl3 = REF(WMA((H + L) / 2, 13), 8); bcl3.Name = "A3"; bcl3.SetAttrs("ColorBlue");
            FormulaData a1 = IF(bcl1 > bcl2 & bcl2 > bcl3, 2, 0); a1.Name = "P2";
            FormulaData a2 = IF(bcl1 > bcl3 & bcl3 > bcl2 | bcl2 > bcl1 & bcl1 > bcl3, 1, 0); a2.Name = "P1";
            FormulaData a4 = IF(bcl2 > bcl3 & bcl3 > bcl1 | bcl3 > bcl1 & bcl1 > bcl2, -1, 0); a4.Name = "M1";
            FormulaData a6 = IF(bcl3 > bcl2 & bcl2 > bcl1, -2, 0); a6.Name = "M2";
            FormulaData sum = a1 + a2 + a6 + a4; sum.Name = "Total"; sum.SetAttrs("ColorBlack");
            // Total 2 then 1 sets the event, while 2 then 0, or 1 then 1, does not, because both
            // the current value and the previous value must match.
            FormulaData evnt = sum == 1 & REF(sum, 1) == 2; evnt.Name = "Event";

            return new FormulaPackage(new FormulaData[] { evnt }, "");
        }

        public override string LongName
        {
            get
            {  return "Event";}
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
