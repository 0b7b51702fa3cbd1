/*
 * Flags bars where the PercentBChg(20,2) series, built from formula text through FML, falls in the
 * band from -0.40 to -0.24. That band test alone is returned as the "event" series.
 */
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Woodward and Brown")]
	public class WB_LittleKDn : FormulaBase
	{
		public WB_LittleKDn()
		{
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData PBC = FML("PercentBChg(20,2)");
			PBC.Name = "PBC";
			// The lower bound comes first. For example, -0.30 is in the band, while -0.20 and
			// -0.45 are not.
			FormulaData evt=BETWEEN(PBC,-.40,-.24);
			evt.Name="event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
               return "Little Kahuna Down";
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
