/*
 * Plots two moving-average bands: one of bar highs over HN bars and one of bar lows over LN bars.
 * The two lines can therefore have different lengths.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]	
	public class HK_HL_Bands : JalveVel.Edge.Scripting.FormulaBase
	{
		// parmas are added to the constructor
    	public double HN;
    	public double LN;

	
		public HK_HL_Bands()
		{
			AddParam("HN", "10", "0", "100", "", FormulaParamType.Integer);
			AddParam("LN", "8", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// HB and LB are averaged separately over different windows. In a steep move, the
			// recent lows averaged over LN bars can rise above the highs averaged over HN bars.
			FormulaData Hb = MA(HIGH,HN);	Hb.SetAttrs("width2,ColorGreen"); Hb.Name = "HB";
			FormulaData Lb = MA(LOW,LN);	Lb.SetAttrs("width2,ColorRed"); Lb.Name = "LB"; 
			
			
			return new FormulaPackage(new FormulaData[] { Hb, Lb }, "");
		}

		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }	
	}
}
