/*
 * Flags bars for a scan by comparing H with the series SWINGLINE() returns. A bar where H is below
 * it becomes true, and that single test is the whole result: a one-series FormulaPackage whose
 * series is named "event".
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Ron Black")]
	public class ClearingBarDn : FormulaBase
	{
		public ClearingBarDn()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData evt = H<SWINGLINE();
			evt.Name="event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                // LongName is empty here; the readable text lives in Description.
                return "";
            }
        }
		public override string Description
		{
			get
			{
				return "A bearish clearing bar based on Ron Black's Clear method";
			}
		}
	}
	
}
