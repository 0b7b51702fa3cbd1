/*
 * Date scan whose single output is the series from LAST_BAR_BEFORE_DATE for the chosen month and
 * day. The parameters are limited to months 1–12 and days 1–31, and the default is the first day
 * of month 10.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Scan
{
    [UserCategoryAttribute("Date Scans")]
    public class LBBD : FormulaBase
    {
        /// <summary>
        /// M is the month and D is the day, passed as they are to LAST_BAR_BEFORE_DATE.
        /// </summary>
        public double M;
        public double D;
        public LBBD()
        {
            AddParam("M", "10", "1", "12", "", FormulaParamType.DOUBLE);
            AddParam("D", "1", "1", "31", "", FormulaParamType.DOUBLE);


        }

 

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData event_ = LAST_BAR_BEFORE_DATE(M, D);event_.Name = "event";

            return new FormulaPackage(new FormulaData[] { event_ }, "");
        }
 

        public override string LongName
        {
            get { return "Last Bar Before Date"; }
        }

 

        public override string Description
        {
            get { return ""; }
        }


     }
}
