/*
 * Emits a single event series from CROSSABOVE. The unshifted 8-period weighted average of (H + L)
 * / 2 is its first argument, and the same average shifted 5 bars is its second.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chaos_Balance_Lines_Red_Long : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Red_Long()
        {
                    }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData cblax1 = WMA((H + L) / 2, 8); cblax1.Name = "A2"; cblax1.SetAttrs("Width2,ColorGreen");
            FormulaData cblax2 = REF(WMA((H + L) / 2, 8), 5); cblax2.Name = "RA2"; cblax2.SetAttrs("Width2,ColorRed");
            // The two lines are named and styled, but only the event goes into the package.
            // Swapping the arguments gives the short variant.
            FormulaData evnt = CROSSABOVE(cblax1,cblax2); evnt.Name = "Event"; evnt.SetAttrs("Width2,ColorGreen");
           
            return new FormulaPackage(new FormulaData[] { evnt}, "");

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
