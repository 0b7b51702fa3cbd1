/*
 * Republishes the Event output of HK_HA_Bowtie, fetched through FML by a name string, as its
 * single series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_Bowtie_Wkly : FormulaBase
	{
		override public string LongName {get{ return "Bowtie" ;}}
		override public string Description {get{ return "" ;}}

		public HK_HA_Bowtie_Wkly()
		{
		}
		#region IFormula Members
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The lookup is by text, so renaming HK_HA_Bowtie or its HK category is not caught at
			// compile time.
			FormulaData Event = FML("HK.HK_HA_Bowtie#WEEK1");
			var _Event = Event;
			_Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event });
		}
		#endregion
	}
}
