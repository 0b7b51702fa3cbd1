/*
 * Flags bars on which both the slow and the medium EMA of the close cross the fast simple moving
 * average. The three periods come from parameters defaulting to 10, 20 and 30, and the single
 * output is the combined Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class Bowtie : FormulaBase
	{
		public double FASTPERIOD;

		public double MEDIUMPERIOD;

		public double SLOWPERIOD;

		public Bowtie()
		{
			AddParam("FastPeriod", "10", "0", "100", "", FormulaParamType.GENERAL);
			AddParam("MediumPeriod", "20", "0", "100", "", FormulaParamType.GENERAL);
			AddParam("SlowPeriod", "30", "0", "100", "", FormulaParamType.GENERAL);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// CROSS(a, b) marks the bar where a moves from below b to above it, so each condition
			// fires only on the bar that EMA rises through the fast MA, and Event needs both on
			// one bar.
			var cond1 = CROSS((EMA(C, SLOWPERIOD)), (MA(C, FASTPERIOD)));

			cond1.Name = "Cond1";

			var cond2 = CROSS((EMA(C, MEDIUMPERIOD)), (MA(C, FASTPERIOD)));

			cond2.Name = "Cond2";

			var Event = cond1 & cond2;

			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}
        public override string LongName
        {
            get
            {
                return "Bowtie";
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
