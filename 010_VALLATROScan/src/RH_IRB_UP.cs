/*
 * Flags bars where both O and C sit well below H. (H-O)/(H-L) and (H-C)/(H-L) must each be at
 * least 0.55, placing O and C in the lower 45% of the bar's span, and both conditions are ANDed
 * into "Event".
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Rob Hoffman")]
	public class RH_IRB_UP : FormulaBase
	{
		public RH_IRB_UP()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Example: with H=110, L=100 and O=104, the ratio is 0.6, which passes; O=106 gives
			// 0.4, which fails.
			FormulaData cond1 = (H-O)/(H-L)>=.55;
			cond1.Name="Cond1";
			FormulaData cond2 = (H-C)/(H-L)>=.55;
			cond2.Name="Cond2";
			FormulaData evt = cond1 & cond2;
			evt.Name="Event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Inventory Retracement Bar Continuation Up";
		}
        }
		public override string Description
		{
			get
			{
				return "Rob Hoffman's Inventory Retracement Bar occurs when the open and close price are 45% or more off of their high";
			}
		}
	}
	
}
