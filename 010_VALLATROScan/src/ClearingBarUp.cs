/*
 * Mirror of the bearish clearing-bar scan: each bar where L is above the SWINGLINE() series is
 * flagged. That condition alone is returned as the package's single series, named "event".
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Ron Black")]
	public class ClearingBarUp : FormulaBase
	{
		public ClearingBarUp()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData evt = L>SWINGLINE();
			evt.Name="event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                // LongName is left empty; only Description carries readable text.
                return "";
            }
        }
		public override string Description
		{
			get
			{
				return "A bullish clearing bar based on Ron Black's Clear method";
			}
		}
	}
	
}
