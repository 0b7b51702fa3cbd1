/*
 * Scores each bar as +1, 0 or -1 from direction flags over 10 and 50 bars. The score is +1 when
 * PDM exceeds MDM on both periods, -1 when it exceeds on neither, and 0 when the periods disagree.
 * Sys is drawn with the Colorstick attribute.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Dual_Directional_System : FormulaBase
    {

        public HK_Dual_Directional_System()
        {
        }


        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = PDM(HIGH, LOW, 10) > MDM(HIGH, LOW, 10);
            A.Name = "A";
            FormulaData A1 = PDM(HIGH, LOW, 50) > MDM(HIGH, LOW, 50);
            A1.Name = "A1";
            // For example, A = 1 and A1 = 0 make both Long and Short 0, so Sys is 0; PDM equal to
            // MDM counts as a 0 flag.
            FormulaData Long = A1 == 1 & A == 1;
            Long.Name = "Long";
            FormulaData Short = A1 == 0 & A == 0;
            Short.Name = "Short";
            FormulaData Sys = (Long - Short);
            Sys.Name = "Sys";
            Sys.SetAttrs(" Colorstick");


            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Sys });

        }
        public override string LongName
        {
            get { return "System"; }
        }
        public override string Description
        {
            get { return string.Empty; }
        }
    }
}
