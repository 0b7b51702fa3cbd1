/*
 * Flags bars where the formula named ConnorsRSI(3,2,100), evaluated through FML, is below W and
 * the close sits at or under X percent of the bar's high-low range. The two tests are ANDed into
 * one series named event, which is the only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Connors")]
	public class SP500CRSI_Setups : FormulaBase
	{
		public double W = 0;
		public double X = 0;

    public SP500CRSI_Setups()
    {
      AddParam("W", "5", "1","100","",	FormulaParamType.Trigger);
      AddParam("X", "25", "0","100","",	FormulaParamType.Trigger);
    }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// Previous bar close as LC
      		REF(C,1).Name="LC";
			FormulaData cond1 = FML("ConnorsRSI(3,2,100)")<W;
			cond1.Name="cond1";
			// This is the close's position within the bar's range as a percent. For example,
			// H=110, L=100 and C=102 give 100*2/10 = 20, which passes with the default X of 25.
			FormulaData cond2 = 100*(C-L)/(H-L)<=X;
			cond2.Name="cond2";
			FormulaData MainEvent = cond1 & cond2;
			MainEvent.Name="event";
			return new FormulaPackage(new FormulaData[] {MainEvent});
		}

		public override string LongName
		{
			get { return "ConnorsRSI Pullback Setups"; }
		}
		
		public override string Description
		{
			get
			{
				return "Generates an event if the S&P 500 ConnorsRSI setup condition is present based on the passed in parameters. Used by Trade Simulation template and can be dropped into Entries and Exits tab.";
			}
		}
	}
}
