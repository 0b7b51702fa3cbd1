/*
 * Returns the BullRise event via a formula reference, so it follows any change to that formula;
 * the name before # must match its UserCategory and class, and the series is renamed Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_BullRise_WKLY : FormulaBase
    {
        #region IFormula Members
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData Signal = FML("HK.HK_HA_AG_5_34_5_Osc_BullRise#WEEK1");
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
