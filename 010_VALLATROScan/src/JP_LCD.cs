/*
 * Bearish mirror of the High Close Doji scan: it flags a bar whose C is below the L that VALUEWHEN
 * ties to doji bars, with the doji two or three bars back per BARSSINCE. Both tests are ANDed into
 * "event".
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("John Person")]
	public class JP_LCD : FormulaBase
	{
		public JP_LCD()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Doji = CDL_DOJI()>0;
			Doji.Name = "Doji";
			FormulaData DojiLow = VALUEWHEN(L,Doji);
			DojiLow.Name = "DojiLow";
			FormulaData BSDoji = BARSSINCE(Doji);
			BSDoji.Name = "BSDoji";
			FormulaData cond1 = C<DojiLow;
			cond1.Name = "cond1";
			// Strict on both sides: a count of 0, 1 or 4 and more fails, leaving 2 or 3 for whole
			// counts.
			FormulaData cond2 = BSDoji<4 & BSDoji>1;
			cond2.Name="cond2";
			FormulaData evt = cond1 & cond2;
			evt.Name="event";
			SETNAME("Low Close Doji");
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
				return "Low Close Doji";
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
