/*
 * Counts down and up closes separately and returns each total minus a baseline that VALUEWHEN
 * draws from it alongside the opposite-direction flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_CC_in_One_Direction : FormulaBase
    {
        public HK_CC_in_One_Direction()
        {
     
        }

 

        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            // Because both tests are strict, a close equal to the previous close sets neither dn
            // nor up, so it adds to neither total.
            FormulaData dn = C - REF(C, 1) < 0; dn.Name = "dn";
            FormulaData up = C - REF(C, 1) > 0; up.Name = "up";
            FormulaData totalcountdn = SUM(dn); totalcountdn.Name = "totalcountdn";
            FormulaData totalcountup = SUM(up); totalcountup.Name = "totalcountup";
            FormulaData countdn = totalcountdn - VALUEWHEN(totalcountdn, up); countdn.Name = "countdn"; countdn.SetAttrs("ColorRed");
            FormulaData countup = totalcountup - VALUEWHEN(totalcountup, dn); countup.Name = "countup"; countup.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { 
                countdn, 
                countup
                });

        }

        public override string LongName
        {
            get { return "Count"; }
        }

        public override string Description
        {
            get { return ""; }
        }


    }
}
