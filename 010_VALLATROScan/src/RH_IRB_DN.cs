/*
 * Flags bars where both O and C sit in the upper part of the bar's H-to-L span. Each of
 * (O-L)/(H-L) and (C-L)/(H-L) must be at least 0.55, which puts O and C within the top 45% of the
 * span, and both must hold for "Event".
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Rob Hoffman")]
	public class RH_IRB_DN : FormulaBase
	{
		public RH_IRB_DN()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Example: with H=110, L=100 and O=107, the ratio is 0.7, which passes; O=105 gives
			// 0.5, which fails.
			FormulaData cond1 = (O-L)/(H-L)>=.55;
			cond1.Name="Cond1";
			FormulaData cond2 = (C-L)/(H-L)>=.55;
			cond2.Name="Cond2";
			FormulaData evt = cond1 & cond2;
			evt.Name="Event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Inventory Retracement Bar Continuation Down";
		}
        }
		public override string Description
		{
			get
			{
				return "Rob Hoffman's Inventory Retracement Bar Continuation Down occurs when the open and close price are 45% or more off of their low";
			}
		}
	}
	
}
