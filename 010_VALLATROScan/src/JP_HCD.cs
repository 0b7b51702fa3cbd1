/*
 * Flags a bar whose C is above the H that VALUEWHEN ties to doji bars, provided the doji is two or
 * three bars back. Doji bars come from CDL_DOJI()>0 and BARSSINCE measures the gap. Both
 * conditions are ANDed into the single "event" series.
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("John Person")]
	public class JP_HCD : FormulaBase
	{
		public JP_HCD()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Doji = CDL_DOJI()>0;
			Doji.Name = "Doji";
			FormulaData DojiHigh = VALUEWHEN(H,Doji);
			DojiHigh.Name = "DojiHigh";
			FormulaData BSDoji = BARSSINCE(Doji);
			BSDoji.Name = "BSDoji";
			FormulaData cond1 = C>DojiHigh;
			cond1.Name = "cond1";
			// The bounds are strict, so a bar count of 0, 1, or 4 and more fails; with whole
			// counts only 2 or 3 pass.
			FormulaData cond2 = BSDoji<4 & BSDoji>1;
			cond2.Name="cond2";
			FormulaData evt = cond1 & cond2;
			evt.Name="event";
			// Uses the same text as LongName.
			SETNAME("High Close Doji");
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
				return "High Close Doji";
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
