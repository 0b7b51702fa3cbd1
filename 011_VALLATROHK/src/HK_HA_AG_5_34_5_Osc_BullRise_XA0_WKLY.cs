/*
 * Exposes the XA0 event by referencing that formula through FML instead of rebuilding it; the text
 * before # must keep matching its category and class name, and the returned series is named Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_BullRise_XA0_WKLY : FormulaBase
    {
        #region IFormula Members
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData Signal = FML("HK.HK_HA_AG_5_34_5_Osc_BullRise_XA0#WEEK1");
            Signal.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Signal }, "");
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
