/*
 * Produces the exit counterpart of the short entry from the same z-score. Its Event is Z below
 * 0.5, with no condition on the short and long averages.
 */
using System.Security;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Mean_Reversion_Short_Exit: FormulaBase
    {
        public double LN1 = 0.0;
        public double LN2 = 0.0;

        public HK_Mean_Reversion_Short_Exit()
        {
            // The bounds match the entry formula's registrations, so entry and exit can be run
            // with the same LN1 and LN2.
            AddParam("LN1", "10", "0", "100", "");
            AddParam("LN2", "100", "0", "300", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData SMA = MA(C, LN1);
            SMA.Name = "sma";
            FormulaData LMA = MA(C, LN2);
            LMA.Name = "lma";
            FormulaData STD1 = STD(C, LN1);
            STD1.Name = "dev";
            FormulaData Z = (C - SMA) / STD1;
            Z.Name = "z";
            Z.SetAttrs("Width2,ColorBlack");
            // With SMA 100 and STD1 4, closes below 102 qualify. For example, C 101 gives Z =
            // 0.25.
            FormulaData Event = Z < 0.5;
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorViolet");

            return new FormulaPackage(new FormulaData[] { Event });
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
    }
}
