/*
 * Returns the Event series of HK_3_Bar_Net_Binary_Long through its Week1 reference rather than
 * recomputing the chain here.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Bar_Net_Binary_Long_WKLY : FormulaBase
    {
        public HK_3_Bar_Net_Binary_Long_WKLY()
        {
  
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // The string must match that formula's HK category and class name.
            var Event = FML("HK.HK_3_Bar_Net_Binary_Long#Week1");
            Event.Name = "Event";

            

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

        public override String LongName
        {
            get { return "Event"; }
        }

        public override String Description
        {
            get { return ""; }
        }


    }
}
