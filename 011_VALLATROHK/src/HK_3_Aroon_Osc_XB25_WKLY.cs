/*
 * Re-exposes the Event series of HK_3_Aroon_Osc_XB25 evaluated on the weekly cycle named after the
 * # in the reference string.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategoryAttribute("HK")]
    public class HK_3_Aroon_Osc_XB25_WKLY : FormulaBase
    {

        /// <summary>
        /// No parameters are registered here, and the reference string passes none to the formula
        /// it calls.
        /// </summary>
        public HK_3_Aroon_Osc_XB25_WKLY()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //---------------------------------------------------------------
            FormulaData Event = FML("HK.HK_3_Aroon_Osc_XB25#WEEK1");Event.Name = "Event";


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
