/*
 * Re-exposes the output of the Bowtie formula, looked up by name with a WEEK1 suffix, as one
 * series named Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class Bowtie_Wkly : FormulaBase
	{
		public Bowtie_Wkly()
		{}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Depends on the LANDERA.Bowtie script by name; renaming it breaks this lookup.
			var Event = FML("HK.Bowtie#WEEK1");
			// The lookup result is renamed here, so the output label does not depend on the
			// referenced formula's own naming.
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
