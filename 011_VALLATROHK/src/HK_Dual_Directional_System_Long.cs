/*
 * Computes the same +1, 0 or -1 direction score as HK_Dual_Directional_System over 10 and 50 bars,
 * and returns only Event. Event is set on bars where that score crosses up through 0.5.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Dual_Directional_System_Long : FormulaBase
    {

        public HK_Dual_Directional_System_Long()
        {
        }


        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = PDM(HIGH, LOW, 10) > MDM(HIGH, LOW, 10);
            A.Name = "A";
            FormulaData A1 = PDM(HIGH, LOW, 50) > MDM(HIGH, LOW, 50);
            A1.Name = "A1";
            FormulaData Long = A1 == 1 & A == 1;
            Long.Name = "Long";
            FormulaData Short = A1 == 0 & A == 0;
            Short.Name = "Short";
            FormulaData Sys = (Long - Short);
            Sys.Name = "Sys";
            Sys.SetAttrs(" Colorstick");
            // Sys only takes -1, 0 or 1, so crossing 0.5 means reaching 1 from 0 or -1. For
            // example, Sys going 0 then 1 fires on the second bar, and staying at 1 does not fire
            // again.
            FormulaData Event = CROSS(Sys, 0.5);
            Event.Name = "Event";


            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Event }) ;
           
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return string.Empty; }
        }
    }
}
