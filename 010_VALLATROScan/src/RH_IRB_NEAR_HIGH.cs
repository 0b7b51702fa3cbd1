/*
 * Flags bars whose C is at or up to 1% below the H that VALUEWHEN(H,IRB) yields. The IRB test is
 * the same pair of (H-O)/(H-L) and (H-C)/(H-L) ratios at 0.55 that RH_IRB_UP uses. Only the
 * distance test reaches the returned "Event" series.
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Rob Hoffman")]
	public class RH_IRB_NEAR_HIGH : FormulaBase
	{
		public RH_IRB_NEAR_HIGH()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData cond1 = (H-O)/(H-L)>=.55;
			cond1.Name="Cond1";
			FormulaData cond2 = (H-C)/(H-L)>=.55;
			cond2.Name="Cond2";
			FormulaData IRB = cond1 & cond2;
			IRB.Name = "IRB";
			FormulaData BarsSinceIRB = BARSSINCE(IRB);
			BarsSinceIRB.Name = "BS";
			FormulaData HighIRB = VALUEWHEN(H,IRB);
			HighIRB.Name="IRB_HIGH";
			// The gap is measured as a fraction of IRB_HIGH, not of C.
			FormulaData DiffPct = (HighIRB-C)/HighIRB;
			DiffPct.Name="DiffPct";
			// Example: with IRB_HIGH=100, C=99.5 gives 0.005 and is an event; C=100.5 gives -0.005
			// and C=98 gives 0.02, and neither is.
			FormulaData evt = DiffPct <=.01 & DiffPct>=0;
			evt.Name="Event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Near Inventory Retracement Bar High";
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
