/*
 * Mirrors the long event. The same two series are built, but CROSSABOVE gets the 5-bar-shifted
 * average first, so the event follows the shifted line crossing the unshifted 8-period weighted
 * average of (H + L) / 2.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chaos_Balance_Lines_Red_Short : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Red_Short()
        {
                    }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData cblax1 = WMA((H + L) / 2, 8); cblax1.Name = "A2"; cblax1.SetAttrs("Width2,ColorGreen");
            FormulaData cblax2 = REF(WMA((H + L) / 2, 8), 5); cblax2.Name = "RA2"; cblax2.SetAttrs("Width2,ColorRed");
            // Only this series is returned, and it shares the LongName "Event" with the long
            // variant.
            FormulaData evnt = CROSSABOVE(cblax2, cblax1); evnt.Name = "Event"; evnt.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { evnt }, "");
        }

        public override string LongName
        {
            get
            { return "Event"; }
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
